// Small working replacement for Easy Save 3: each key's value is stored as JSON in one file,
// "Saveddata.FG", in Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class ES3
{
    const string file = "Saveddata.FG";

    static string PathOf(string name) { return Path.Combine(Application.persistentDataPath, name); }

    static JsonObject Read()
    {
        if (!File.Exists(PathOf(file))) throw new FileNotFoundException("File \"" + PathOf(file) + "\" could not be found.");
        return JsonNode.Parse(File.ReadAllText(PathOf(file))).AsObject();
    }

    public static void Save<T>(string key, T value)
    {
        JsonObject data = File.Exists(PathOf(file)) ? Read() : new JsonObject();
        data[key] = JsonSerializer.SerializeToNode(value);
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(PathOf(file), data.ToJsonString());
    }

    /// <summary>Throws when the file or the key is missing.</summary>
    public static T Load<T>(string key)
    {
        if (!Read().TryGetPropertyValue(key, out JsonNode node)) throw new KeyNotFoundException("Key \"" + key + "\" was not found in file \"" + file + "\".");
        return node.Deserialize<T>();
    }

    public static bool FileExists(string filePath) { return File.Exists(PathOf(filePath)); }
}
