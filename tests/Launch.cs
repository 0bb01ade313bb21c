using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The tests share the game's statics and the scene, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a test as a launch would: a fresh scene from the example, a fresh save folder and the
/// statics as they are at launch; then the first frame wakes the scene.
/// </summary>
public static class Launch
{
    public const float Frame = 1f / 60;
    static readonly List<int> Prices = new List<int>(Upgrade.Price);

    public static GameScene Fresh(string folder = null)
    {
        Engine.Clear();
        if (folder == null)
        {
            folder = Path.Combine(Path.GetTempPath(), "tunnel-tests");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
        Application.persistentDataPath = folder;
        Upgrade.Credits = Upgrade.Creditswinthisrun = Upgrade.upgradebuyed = 0;
        Upgrade.UpgradeUnlocked = new List<bool>(new bool[27]);
        Upgrade.Price = new List<int>(Prices);
        Succes.SuccesUnlocked = new List<bool>(new bool[46]);
        Succes.Obstacleavoided = Succes.ObstacleavoidedTOTAL = Succes.CratePicked = Succes.CratePickedTOTAL = 0;
        Advertisement.result = ShowResult.Finished;
        Random.InitState(7);
        GameScene scene = GameScene.Build();
        Engine.Frame(Frame);
        return scene;
    }

    /// <summary>A later launch, from the save that the last one left.</summary>
    public static GameScene Again() { return Fresh(Application.persistentDataPath); }

    public static void Play(float seconds) { Engine.Run(seconds, Frame); }

    /// <summary>Clicks Start and waits out the countdown.</summary>
    public static void Run(GameScene s)
    {
        s.PS.Startgame();
        Play(6.2f);
    }

    /// <summary>An object of the prefab placed on the ship, for one frame.</summary>
    public static GameObject Hit(GameScene s, GameObject prefab)
    {
        GameObject o = Object.Instantiate(prefab, s.Player.transform.position, Quaternion.identity);
        Engine.Frame(Frame);
        return o;
    }

    public static string Last(AudioSource source) { return source.played[source.played.Count - 1].name; }

    public static Text Child(GameObject g, int index) { return g.transform.GetChild(index).GetComponent<Text>(); }
}
