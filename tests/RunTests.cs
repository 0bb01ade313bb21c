/*
 * Drives whole runs from Start to game over. It covers the countdown, upgrade tiers against hard
 * mode, the ad needed when no free run is left, movement and spawning, achievements over time and
 * distance, joystick steering, the speed slider, the game over text, credits and saved totals, and
 * hard mode's separate totals. The helpers jump the camera to a distance mark, take all lives at
 * once, and measure invulnerability in frames. Several tests start with ES3.Save before
 * Launch.Again, so the run begins from chosen totals.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using Xunit;

public class RunTests
{
    /// <summary>How long the ship's collider stays off after a hit.</summary>
    static float Invulnerability(GameScene s)
    {
        Launch.Hit(s, s.Obstacle);
        float off = 0;
        for (; !s.Player.GetComponent<BoxCollider>().enabled; off += Launch.Frame) Engine.Frame(Launch.Frame);
        return off;
    }

    /// <summary>Puts the camera just short of the mark; the next frame crosses it.</summary>
    static void Reach(GameScene s, float meter)
    {
        s.Cam.transform.position = new Vector3(0, 0, meter - 0.1f);
        Engine.Frame(Launch.Frame);
    }

    static void Die(GameScene s)
    {
        // Minus 10 is more than any life count these tests reach, which is at most 5, so one call
        // always ends the run.
        s.PS.ChangeLife(-10);
        Engine.Frame(Launch.Frame);
    }

    [Fact]
    public void StartCountsDownThenTheRunBegins()
    {
        GameScene s = Launch.Fresh();
        // A prop added before Start must be cleared within the first 0.1 s of the countdown.
        Object.Instantiate(s.Obstacle).transform.SetParent(s.PropsList.transform);
        Upgrade.Creditswinthisrun = 500;
        Succes.CratePicked = Succes.Obstacleavoided = 3;
        s.PS.Startgame();
        // Startgame zeroes the run's credits, crates and dodges at once, before any frame runs.
        Assert.Equal(0, Upgrade.Creditswinthisrun + Succes.CratePicked + Succes.Obstacleavoided);
        Assert.Equal("TA", Launch.Last(s.Au.AM));
        Assert.Equal("Life : 3", s.Live.text);
        Launch.Play(0.1f);
        Assert.Equal("Warning!", s.CDT.text);
        Assert.Empty(s.PropsList.transform);
        // The countdown timeline is Warning at 0.1 s, Good luck at 5.4 s, not yet on at 6.0 s and
        // on at 6.2 s. This is why Launch.Run waits 6.2 s.
        Launch.Play(5.3f);
        Assert.Equal("Good luck!", s.CDT.text);
        Launch.Play(0.6f);
        Assert.False(s.PS.GameOn);
        Launch.Play(0.2f);
        Assert.True(s.PS.GameOn);
    }

    [Fact]
    public void StartgameAppliesTheUpgradeTiersAndHardModeOnlyItsOwn()
    {
        GameScene s = Launch.Fresh();
        // With upgrades 0 to 20 a normal run gets 5 lives, a 25 to 75 slider and about 2.5 s of
        // invulnerability.
        for (int i = 0; i <= 20; i++) Upgrade.UpgradeUnlocked[i] = true;
        Launch.Run(s);
        Assert.Equal("Life : 5", s.Live.text);
        Assert.Equal(25f, s.SpeedSlid.minValue);
        Assert.Equal(75f, s.SpeedSlid.maxValue);
        Assert.InRange(Invulnerability(s), 2.45f, 2.6f);
        // A frame that steps over the 1500 m mark still gives the life.
        Reach(s, 1510);
        Assert.Equal("Life : 5", s.Live.text);
        s.PS.score = 3000;
        Die(s);
        // Compare GameOverShowsTheRun: a 5000 score there, without upgrades 0 to 20, pays 100
        // rather than 200.
        Assert.EndsWith(" Credits win : " + (200 + Upgrade.Creditswinthisrun), s.CDT.text);

        s.PS.Hardmode(true);
        Launch.Run(s);
        Assert.Equal("Life : 3", s.Live.text);
        Assert.InRange(Invulnerability(s), 0.45f, 0.6f);
        Reach(s, 1500);
        // In hard mode the normal tiers give 3 lives and about 0.5 s. The hit takes life to 2, and
        // the 1500 m mark gives nothing back.
        Assert.Equal("Life : 2", s.Live.text);
        Upgrade.UpgradeUnlocked[23] = Upgrade.UpgradeUnlocked[24] = true;
        Die(s);
        Launch.Run(s);
        Assert.InRange(Invulnerability(s), 2.45f, 2.6f);
        Reach(s, 1500);
        // With upgrades 23 and 24, hard mode gets 2.5 s, and the mark restores the life lost to
        // the hit, from 2 back to 3.
        Assert.Equal("Life : 3", s.Live.text);

        // A normal run after it, without 18-20, is back to 1 s.
        for (int i = 18; i <= 20; i++) Upgrade.UpgradeUnlocked[i] = false;
        s.PS.Hardmode(false);
        // The hard run is still going, so it is ended before the next Start.
        Die(s);
        Launch.Run(s);
        Assert.InRange(Invulnerability(s), 0.95f, 1.1f);
    }

    [Fact]
    public void WithNoFreeRunLeftAWatchedAdStartsTheRun()
    {
        Launch.Fresh();
        // The saved free run count PBR is set to 0 and then loaded by relaunching. Fresh has left
        // the ad result at Finished.
        ES3.Save("PBR", 0);
        GameScene s = Launch.Again();
        s.PS.Hardmode(true);
        Launch.Run(s);
        Assert.True(s.PS.GameOn);
        Assert.Equal("TB", Launch.Last(s.Au.AM));
        s.PS.SaveData();
        // The run that followed the watched ad leaves PBR saved as 5.
        Assert.Equal(5, ES3.Load<int>("PBR"));
    }

    [Fact]
    public void ASkippedOrFailedAdStartsNoRunAndOnlyAFinishedOrFailedOneQuits()
    {
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            Launch.Fresh();
            ES3.Save("PBR", 0);
            // Each result gets its own fresh launch, so the previous pass's quit flag and statics
            // do not carry over.
            GameScene s = Launch.Again();
            Advertisement.result = result;
            Upgrade.UpgradeUnlocked[21] = true;
            Launch.Run(s);
            Assert.False(s.PS.GameOn);
            Assert.True(s.Canvas.transform.Find("Main_MENU").gameObject.activeSelf && s.Canvas.transform.Find("Start").gameObject.activeSelf);
            Assert.True(s.PS.hardmodeButton.activeSelf);
            s.PS.Quit();
            Engine.Frame(Launch.Frame);
            // Quit is expected to end the game after a Failed ad and not after a Skipped one.
            Assert.Equal(result == ShowResult.Failed, Engine.quit);
        }
    }

    [Fact]
    public void ARunMovesAheadScoresSpawnsAndTightensAtOneMinute()
    {
        GameScene s = Launch.Fresh();
        Launch.Run(s);
        // With the collider off, spawned props cannot cost lives while the run keeps going.
        s.Player.GetComponent<BoxCollider>().enabled = false;
        float z = s.Cam.transform.position.z;
        Launch.Play(1);
        // One second moves the camera 45 m, which is the default speed.
        Assert.InRange(s.Cam.transform.position.z - z, 44.9f, 45.1f);
        Assert.Equal((int)s.Cam.transform.position.z, s.PS.meter);
        Assert.NotEmpty(s.PropsList.transform);
        foreach (Transform prop in s.PropsList.transform) Assert.InRange(prop.position.x, -60, 60);
        // This makes 59.9 s after the countdown, and the harder message must not be shown yet. 0.2
        // s later it must be.
        Launch.Play(58.9f);
        // The Pop zone spawns every few metres ahead of the ship: its props keep the prefab's scale, the Pop2 zone's do not.
        Assert.InRange(s.PropsList.transform.Cast<Transform>().Count(p => p.localScale.Equals(s.Obstacle.transform.localScale) && p.position.z > s.Bound.transform.position.z), 6, 20);
        Assert.NotEqual("The game just got harder!", s.CDT.text);
        Launch.Play(0.2f);
        Assert.Equal("The game just got harder!", s.CDT.text);
        Assert.True(s.PS.score > 0);
    }

    [Fact]
    public void TimeSpeedAndDistanceAchievementsPopDuringARun()
    {
        GameScene s = Launch.Fresh();
        Launch.Run(s);
        s.Player.GetComponent<BoxCollider>().enabled = false;
        // One jump to 50000 m must unlock the four distance achievements, 10 to 13, in a single
        // frame.
        Reach(s, 50000);
        for (int i = 10; i <= 13; i++) Assert.True(Succes.SuccesUnlocked[i]);
        // maxValue is raised first because the Slider clamps any value into its current range.
        s.SpeedSlid.maxValue = 75;
        s.SpeedSlid.value = 75;
        s.PS.Speed(s.SpeedSlid);
        Launch.Play(60.1f);
        Assert.True(Succes.SuccesUnlocked[0] && Succes.SuccesUnlocked[1] && Succes.SuccesUnlocked[20]);
        s.SpeedSlid.minValue = 15;
        // 45 comes before 15, and the speed is left at 15. Achievement 21 must then stay locked at
        // 59.5 s and unlock by 60.1 s.
        foreach (float speed in new[] { 45f, 15f })
        {
            s.SpeedSlid.value = speed;
            s.PS.Speed(s.SpeedSlid);
            Engine.Frame(Launch.Frame);
        }
        Launch.Play(59.5f);
        Assert.False(Succes.SuccesUnlocked[21]);
        Launch.Play(0.6f);
        Assert.True(Succes.SuccesUnlocked[21]);
        Launch.Play(15);
        Assert.True(Succes.SuccesUnlocked[2]);
    }

    [Fact]
    public void TheJoystickSteersTheShipInItsSquare()
    {
        GameScene s = Launch.Fresh();
        foreach (bool hard in new[] { false, true })
        {
            s.PS.Hardmode(hard);
            Launch.Run(s);
            s.Player.GetComponent<BoxCollider>().enabled = false;
            // Pressing at (200,150) gives a horizontal input of 0.5. Dragging to (900,150) pushes
            // the input to length 1, full right.
            s.Joystick.OnPointerDown(new PointerEventData { position = new Vector2(200, 150) });
            Assert.Equal(0.5f, s.Joystick.Horizontal, 3);
            s.Joystick.OnDrag(new PointerEventData { position = new Vector2(900, 150) });
            Assert.Equal(1f, s.Joystick.inputVector.magnitude, 3);
            Launch.Play(5);
            // After 5 s of full right input, x settles at 3.2 in a normal run and 13.2 in hard
            // mode. The ship stays 10 m ahead of the camera, rolled by -20 degrees.
            Assert.Equal(hard ? 13.2f : 3.2f, s.Player.transform.position.x, 3);
            Assert.Equal(s.Cam.transform.position.z + 10, s.Player.transform.position.z, 2);
            Assert.Equal(Quaternion.Euler(0, 0, -20).z, s.Player.transform.rotation.z, 4);
            s.Joystick.OnPointerUp(new PointerEventData());
            Assert.Equal(0f, s.Joystick.Horizontal);
            Assert.Equal(0f, s.Joystick.handle.anchoredPosition.x);
        }
    }

    [Fact]
    public void TheSliderSetsTheSpeedButHardModeFliesAt50()
    {
        GameScene s = Launch.Fresh();
        s.SpeedSlid.value = 50;
        s.PS.Speed(s.SpeedSlid);
        // Outside a run the slider sets the speed directly. In a hard run, 41 still leaves it at
        // 50.
        Assert.Equal(50f, s.PS.speed);
        s.PS.Hardmode(true);
        Launch.Run(s);
        s.SpeedSlid.value = 41;
        s.PS.Speed(s.SpeedSlid);
        Engine.Frame(Launch.Frame);
        Assert.Equal(50f, s.PS.speed);
    }

    [Fact]
    public void GameOverShowsTheRunAddsItsCreditsAndSaves()
    {
        GameScene s = Launch.Fresh();
        Upgrade.UpgradeUnlocked[21] = true;
        Upgrade.Credits = 10000;
        Launch.Run(s);
        Launch.Play(2);
        s.PS.score = 5000;
        Die(s);
        // The text shows the metres, whole seconds rounded with RoundToInt, the score, and the
        // credits: 100 plus the run's crate credits. The total before the run was 10000.
        Assert.Equal("You travel : " + s.PS.meter + " m\n in 0min " + Mathf.RoundToInt(s.PS.sec) + "sec\n scoring : 5000\n Credits win : "
            + (100 + Upgrade.Creditswinthisrun), s.CDT.text);
        Assert.Equal(10100 + Upgrade.Creditswinthisrun, Upgrade.Credits);
        Assert.True(Succes.SuccesUnlocked[4]);
        Assert.False(Upgrade.UpgradeUnlocked[4]);
        Assert.Equal("Retry?", Launch.Child(s.Canvas.transform.Find("Start").gameObject, 0).text);
        Assert.True(s.PS.ReturnMM.activeSelf && s.PS.hardmodeButton.activeSelf);
        Assert.Equal(Upgrade.Credits, ES3.Load<int>("Credits"));
        // Only the 2 s of this run are in sec, because Fresh started the totals at 0. The next 1 s
        // run raises sec to 3.
        Assert.Equal(2, ES3.Load<int>("sec"));

        Launch.Run(s);
        Launch.Play(1);
        Die(s);
        Assert.Contains(" in 0min 1sec", s.CDT.text);
        Assert.Equal(3, ES3.Load<int>("sec"));
    }

    [Fact]
    public void GameOverPopsTheTotalsAchievementsAndAllTheSuccesOnceEveryOtherIsUnlocked()
    {
        Launch.Fresh();
        // The totals are saved just short of their marks. The 5 s run carries 1 h 59 min 55 s to 2
        // h 0 min 0 s.
        ES3.Save("MeterTotal", 50000);
        ES3.Save("sec", 55);
        ES3.Save("min", 59);
        ES3.Save("hour", 1);
        ES3.Save("hardmin", 14);
        ES3.Save("hardhour", 1);
        GameScene s = Launch.Again();
        Launch.Run(s);
        s.Player.GetComponent<BoxCollider>().enabled = false;
        Launch.Play(4.6f);
        Die(s);
        // The run's 5 s carry into the minutes and the hours.
        Assert.StartsWith("You've played a total of : 2h 0min 0sec", s.Stat.text);
        for (int i = 10; i <= 19; i++) Assert.True(Succes.SuccesUnlocked[i]);
        Assert.True(Succes.SuccesUnlocked[43]);
        Assert.False(Succes.SuccesUnlocked[44]);

        // Every achievement but 44 is set, and then a run that dies at once must unlock 44.
        for (int i = 0; i < 46; i++) Succes.SuccesUnlocked[i] = i != 44;
        Launch.Run(s);
        Die(s);
        Assert.True(Succes.SuccesUnlocked[44]);
    }

    [Fact]
    public void ReturnMMShowsTheMenuAndASubmenuSavesTheVolumes()
    {
        GameScene s = Launch.Fresh();
        Succes.SuccesUnlocked[0] = true;
        Launch.Run(s);
        Die(s);
        GameObject menu = s.Canvas.transform.Find("Main_MENU").gameObject;
        Assert.False(menu.activeSelf);
        // Game over hides the main menu, so the test shows it itself before calling Mainmenu.
        menu.SetActive(true);
        s.PS.Mainmenu(false);
        Assert.Equal("MM", Launch.Last(s.Au.AM));
        Assert.False(s.Score.transform.parent.gameObject.activeSelf);
        Assert.True(menu.transform.Find("Succes").gameObject.activeSelf);
        Launch.Play(1);
        s.Au.AM.volume = 0.25f;
        s.Au.AS.volume = 0.75f;
        // Mainmenu(true) must save the two volumes under MV and SV.
        s.PS.Mainmenu(true);
        Assert.Equal(0.25f, ES3.Load<float>("MV"));
        Assert.Equal(0.75f, ES3.Load<float>("SV"));
    }

    [Fact]
    public void HardModeFliesTheHardObstaclesWithItsOwnTotals()
    {
        GameScene s = Launch.Fresh();
        Upgrade.UpgradeUnlocked[22] = true;
        // SaveData runs before the two ES3.Save calls, so its write of the totals cannot overwrite
        // the chosen 59 s and 59 min.
        s.PS.SaveData();
        ES3.Save("hardsec", 59);
        ES3.Save("hardmin", 59);
        s = Launch.Again();
        s.PS.Hardmode(true);
        Launch.Run(s);
        s.Player.GetComponent<BoxCollider>().enabled = false;
        Assert.True(s.HMC.activeSelf);
        Assert.False(s.Cam.GetComponent<AudioListener>().enabled);
        Assert.Equal(1.22f, s.Au.AM.pitch);
        Assert.Contains(s.Crate, s.PS.ObstacleHard);
        Launch.Play(60.8f);
        Assert.True(Succes.SuccesUnlocked[40]);
        Assert.False(Succes.SuccesUnlocked[0]);
        foreach (Transform prop in s.PropsList.transform) Assert.Contains(prop.name, new[] { "Asteroid(Clone)", "Crate(Clone)" });
        Die(s);
        Assert.Equal(0, ES3.Load<int>("hardsec"));
        // 59 min 59 s plus a run of about 61 s gives 1 h 1 min 0 s.
        Assert.Equal(1, ES3.Load<int>("hardmin"));
        Assert.Equal(1, ES3.Load<int>("hardhour"));
        Assert.True(s.Cam.GetComponent<AudioListener>().enabled);
    }
}
