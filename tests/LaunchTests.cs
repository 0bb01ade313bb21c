/*
 * Checks what one launch leaves for the next. Each test starts with Launch.Fresh, changes the
 * static progress or the saved keys, and then calls Launch.Again. Again reopens the same save
 * folder, and Fresh only clears a folder when it is given none. Because Fresh also zeroes the
 * statics, whatever the second launch shows has to come from the save.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LaunchTests
{
    /// <summary>
    /// Follows a slash-separated path one child at a time with Transform.Find. A misspelt name
    /// gives null, and the next step throws, so the test fails instead of reading false. It reads
    /// activeSelf, so an entry counts as shown even while its menu holder is hidden.
    /// </summary>
    static bool Shown(GameScene s, string path)
    {
        Transform t = s.Canvas.transform;
        foreach (string name in path.Split('/')) t = t.Find(name);
        return t.gameObject.activeSelf;
    }

    [Fact]
    public void AFirstLaunchWritesTheDefaultsAndALaterOneShowsTheUnlockedMenus()
    {
        GameScene s = Launch.Fresh();
        Assert.Equal(0, ES3.Load<int>("Credits"));
        Assert.Equal(500000, ES3.Load<int>("24price"));
        Assert.True(s.BC.activeSelf);
        Assert.Equal("MM", Launch.Last(s.Au.AM));
        Assert.False(Shown(s, "Main_MENU/Succes") || Shown(s, "Main_MENU/Upgrade") || Shown(s, "Hard mode ON"));
        Assert.StartsWith("You've played a total of : 0h 0min 0sec", s.Stat.text);
        // On a first launch, BC must be gone within 3.1 s of frames and the music volume must be
        // at the default of 1.
        Launch.Play(3.1f);
        Assert.False(s.BC.activeSelf);
        Assert.Equal(1f, s.Au.AM.volume);

        // Two achievement flags and upgrade 21 are set together. After a save and a relaunch all
        // three menu entries are expected to appear, and the stat line counts the two achievements
        // as 2.
        Succes.SuccesUnlocked[0] = Succes.SuccesUnlocked[4] = Upgrade.UpgradeUnlocked[21] = true;
        s.Au.AM.volume = 0.5f;
        // Without this save, Again would load only the first launch's defaults and none of the
        // flags or the 0.5 volume.
        s.PS.SaveData();
        s = Launch.Again();
        Assert.True(Shown(s, "Main_MENU/Succes") && Shown(s, "Main_MENU/Upgrade") && Shown(s, "Hard mode ON"));
        Assert.EndsWith("So far you find 2 succes !", s.Stat.text);
        Launch.Play(1);
        Assert.Equal(0.5f, s.Au.AM.volume);
    }

    [Fact]
    public void EveryKeySavedIsReadBackOnTheNextLaunch()
    {
        Launch.Fresh();
        // Every key has its own value, so a value loaded into the wrong key fails the comparison
        // made after the second save.
        var ints = new Dictionary<string, int> { { "Credits", 321 }, { "sec", 4 }, { "min", 5 }, { "hour", 6 }, { "PBR", 2 },
            { "hardsec", 7 }, { "hardmin", 8 }, { "hardhour", 9 }, { "Upgrab", 3 }, { "MeterTotal", 1234 },
            { "22price", 750000 }, { "23price", 1000000 }, { "24price", 1250000 } };
        foreach (var pair in ints) ES3.Save(pair.Key, pair.Value);
        ES3.Save("MV", 0.5f);
        ES3.Save("SV", 0.25f);
        Succes.SuccesUnlocked[3] = true;
        ES3.Save("SuccesBool", Succes.SuccesUnlocked);
        Upgrade.UpgradeUnlocked[2] = true;
        ES3.Save("Upgrade", Upgrade.UpgradeUnlocked);

        GameScene s = Launch.Again();
        Launch.Play(1);
        // Fresh has just reset both lists to all false, so these flags can only have come from the
        // ES3 keys saved above.
        Assert.True(Succes.SuccesUnlocked[3] && Upgrade.UpgradeUnlocked[2]);
        Assert.Equal(321, Upgrade.Credits);
        Assert.Equal(0.25f, s.Au.AS.volume);
        // Saving right after loading and then reading every key back shows that one load and save
        // cycle keeps each value unchanged.
        s.PS.SaveData();
        foreach (var pair in ints) Assert.Equal(pair.Value, ES3.Load<int>(pair.Key));
        Assert.Equal(0.5f, ES3.Load<float>("MV"));
    }

    [Fact]
    public void QuitSavesAndQuitsAndResetClearsTheProgress()
    {
        GameScene s = Launch.Fresh();
        Upgrade.Credits = 500;
        s.PS.Quit();
        // Quit is checked after one frame: the quit flag is set, BC is shown and the credits are
        // already in the save.
        Engine.Frame(Launch.Frame);
        Assert.True(Engine.quit && s.BC.activeSelf);
        Assert.Equal(500, ES3.Load<int>("Credits"));

        s = Launch.Again();
        Succes.SuccesUnlocked[0] = Upgrade.UpgradeUnlocked[3] = true;
        Upgrade.upgradebuyed = 4;
        // Reset gets the Im object, which it is expected to hide, and it ends the game like Quit
        // does.
        s.PS.Reset(s.Im);
        Assert.True(Engine.quit);
        Assert.False(s.Im.activeSelf);
        Launch.Again();
        // Fresh zeroes these statics anyway, so the checks show that the save left by Reset brings
        // no progress back.
        Assert.Equal(0, Upgrade.Credits);
        Assert.Equal(0, Upgrade.upgradebuyed);
        Assert.DoesNotContain(true, Succes.SuccesUnlocked);
        Assert.DoesNotContain(true, Upgrade.UpgradeUnlocked);
    }
}
