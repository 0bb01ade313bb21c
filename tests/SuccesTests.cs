/*
 * Checks the achievement store Succes through three views: the banner s.SBP with its Cleaner
 * queue, the achievements menu with succes_handler, and the stats text built by s.PS.Refreshstat.
 * All three share the same achievement indices. Each menu entry covers a run of consecutive
 * indices, and secret entries show the placeholder name at index 46 until they are unlocked.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SuccesTests
{
    [Fact]
    public void AnAchievementUnlocksOnceAndTheBannerShowsTheQueueInTurn()
    {
        GameScene s = Launch.Fresh();
        Cleaner banner = s.SBP.GetComponent<Cleaner>();
        // Popping 5 twice counts only once, so succesunlocked ends at 2 and the queue holds 5 and
        // then 6.
        Succes.succesPop(5);
        Succes.succesPop(6);
        Succes.succesPop(5);
        Assert.Equal(2, Succes.succesunlocked);
        Assert.Equal(new List<int> { 5, 6 }, banner.Succestoshow);
        Assert.Equal(Succes.SuccesName[5], Launch.Child(s.SBP, 0).text);
        Assert.Equal(Succes.DescriptionUnlocked[5], Launch.Child(s.SBP, 1).text);
        // The first queued entry appears at once, with the toscene state and the C1 sound.
        Assert.Equal("toscene", s.SBP.GetComponent<Animator>().state);
        Assert.Equal("C1", Launch.Last(s.Au.AS));
        // Each entry stays about 2.5 s: the banner has moved to 6 by 2.55 s, and the queue is
        // empty 2.5 s after that.
        Launch.Play(2.55f);
        Assert.Equal(Succes.SuccesName[6], Launch.Child(s.SBP, 0).text);
        Launch.Play(2.5f);
        Assert.Empty(banner.Succestoshow);
        // An achievement popped while the queue is empty is shown immediately again.
        Succes.succesPop(7);
        Assert.Equal(Succes.SuccesName[7], Launch.Child(s.SBP, 0).text);
    }

    [Fact]
    public void TheAchievementsMenuFillsEveryEntryWhenOpened()
    {
        GameScene s = Launch.Fresh();
        // The fall-time entry covers indices 1 to 3, so with 1 and 2 unlocked it shows tier 2's
        // name and text, 2 / 3, and the locked hint of tier 3.
        Succes.SuccesUnlocked[1] = Succes.SuccesUnlocked[2] = true;
        s.SuccesPanel.SetActive(true);
        GameObject fall = s.SuccesPanel.transform.Find("FalltimeONERUN").gameObject;
        Assert.Equal(Succes.SuccesName[2], Launch.Child(fall, 0).text);
        Assert.Equal(Succes.DescriptionUnlocked[2], Launch.Child(fall, 1).text);
        Assert.Equal("2 / 3", Launch.Child(fall, 2).text);
        Assert.Equal(Succes.Descriptionlocked[3], Launch.Child(fall, 3).text);
        GameObject secret = s.SuccesPanel.transform.Find("HARDMODE").gameObject;
        // HARDMODE is secret: while locked it shows the name at 46 and the locked text of 39.
        Assert.Equal(Succes.SuccesName[46], Launch.Child(secret, 0).text);
        Assert.Equal(Succes.Descriptionlocked[39], Launch.Child(secret, 1).text);
    }

    [Fact]
    public void EachEntryShowsItsTierAndNextHintAndHidesTheSecretNames()
    {
        // Each tuple gives an entry name, its first index and its tier count. Together with the
        // secrets and Tab_unlocked at 0, the entries cover every index from 0 to 45 exactly once;
        // 46 serves only as the hidden name.
        var tiers = new (string name, int first, int count)[] { ("FalltimeONERUN", 1, 3), ("UpgradeBuyed", 5, 5),
            ("KmfallONERUN", 10, 4), ("FalltimeTOTAL", 14, 6), ("avoidObstacleONERUN", 22, 4), ("avoidObstacleTOTAL", 26, 5),
            ("GetbonusONERUN", 31, 4), ("GetbonusTOTAL", 35, 4), ("SURVIVEHARDMODE", 40, 3) };
        var secrets = new (string name, int id)[] { ("UpgradeUnlocked", 4), ("Fall1mINFULLSPEED", 20), ("Fall1mINLOWESTSPEED", 21),
            ("HARDMODE", 39), ("15minHARDMODE", 43), ("ALLTHESUCCES", 44), ("EVERYTHING!", 45) };
        GameScene s = Launch.Fresh();
        s.SuccesPanel.SetActive(true);
        succes_handler handler = s.SuccesPanel.GetComponent<succes_handler>();
        GameObject tab = s.SuccesPanel.transform.Find("Tab_unlocked").gameObject;
        // On a fresh game Tab_unlocked already reads 1 / 1, yet child 1 still holds the locked
        // description of index 0.
        Assert.Equal("1 / 1", Launch.Child(tab, 2).text);
        Assert.Equal(Succes.Descriptionlocked[0], Launch.Child(tab, 1).text);
        foreach (var t in tiers)
        {
            GameObject entry = s.SuccesPanel.transform.Find(t.name).gameObject;
            // k is the number of unlocked tiers, from 0 up to all of them; each step unlocks one
            // more index and refreshes the menu.
            for (int k = 0; k <= t.count; k++)
            {
                if (k > 0) Succes.SuccesUnlocked[t.first + k - 1] = true;
                handler.SuccesRefresh();
                // The entry shows the last unlocked tier, or the first tier when none is unlocked.
                // For UpgradeBuyed at k = 3 that is index 7, with 3 / 5 and the locked hint of 8
                // in child 3.
                int shown = t.first + System.Math.Max(k - 1, 0);
                Assert.Equal(k == 0 ? "0 / ???" : k + " / " + t.count, Launch.Child(entry, 2).text);
                Assert.Equal(Succes.SuccesName[shown], Launch.Child(entry, 0).text);
                Assert.Equal(k == 0 ? Succes.Descriptionlocked[shown] : Succes.DescriptionUnlocked[shown], Launch.Child(entry, 1).text);
                // Child 3 stays empty before any tier is unlocked and reads Unlocked! once the
                // last tier is.
                Assert.Equal(k == 0 ? "" : k == t.count ? "Unlocked!" : Succes.Descriptionlocked[t.first + k], Launch.Child(entry, 3).text);
            }
        }
        foreach (var secret in secrets)
        {
            GameObject entry = s.SuccesPanel.transform.Find(secret.name).gameObject;
            // A secret shows 0 / ??? until its single index is set, then its real name, 1 / 1 and
            // Unlocked!.
            Assert.Equal(Succes.SuccesName[46], Launch.Child(entry, 0).text);
            Assert.Equal("0 / ???", Launch.Child(entry, 2).text);
            Succes.SuccesUnlocked[secret.id] = true;
            handler.SuccesRefresh();
            Assert.Equal(Succes.SuccesName[secret.id], Launch.Child(entry, 0).text);
            Assert.Equal(Succes.DescriptionUnlocked[secret.id], Launch.Child(entry, 1).text);
            Assert.Equal("1 / 1", Launch.Child(entry, 2).text);
            Assert.Equal("Unlocked!", Launch.Child(entry, 3).text);
        }
    }

    [Fact]
    public void TheStatsTextGrowsWithTheAchievementsMenuAndTheShop()
    {
        GameScene s = Launch.Fresh();
        Upgrade.Credits = 42;
        Upgrade.upgradebuyed = 3;
        // A fresh game has no play time and no avoided obstacles, so the first two lines are
        // fixed.
        string played = "You've played a total of : 0h 0min 0sec\nAvoiding 0 Obstacle in total\n";
        s.PS.Refreshstat();
        Assert.Equal(played + "Collecting 42 Credits... but for what?", s.Stat.text);
        // The achievement count line appears only once one achievement is unlocked. Index 4, the
        // UpgradeUnlocked secret, switches the credits line to the version that mentions the 3
        // purchases.
        Succes.SuccesUnlocked[0] = true;
        s.PS.Refreshstat();
        Assert.Equal(played + "Collecting 42 Credits... but for what?\nSo far you find 1 succes !", s.Stat.text);
        Succes.SuccesUnlocked[4] = true;
        s.PS.Refreshstat();
        Assert.Equal(played + "Collecting 42 Credits, and buy 3 neat upgrade ! \nSo far you find 2 succes !", s.Stat.text);
    }
}
