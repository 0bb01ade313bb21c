/*
 * Tests the props: obstacles, crates, tunnel segments, prop colours and spinning. Most tests use a
 * run whose speed is set to 0 after the countdown. They then put clones of a prefab either on the
 * ship (Launch.Hit) or at Bound (Dodge), and run one frame. The results are read from the life
 * text, the sounds played, the animator state, the collider and the static counters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PropTests
{
    /// <summary>A run whose camera stands still, so that only the props that a test places touch anything.</summary>
    static GameScene StillRun()
    {
        GameScene s = Launch.Fresh();
        Launch.Run(s);
        // The speed is set to 0 only after Launch.Run has waited out the countdown, so the run is
        // on but nothing comes at the ship on its own.
        s.PS.speed = 0;
        return s;
    }

    static GameObject Dodge(GameScene s)
    {
        // One frame at Bound's position is enough for the obstacle to be counted as dodged and
        // removed.
        GameObject rock = Object.Instantiate(s.Obstacle, s.Bound.transform.position, Quaternion.identity);
        Engine.Frame(Launch.Frame);
        return rock;
    }

    [Fact]
    public void AnObstacleOnTheShipCostsALifeAndGivesInvulnerability()
    {
        GameScene s = StillRun();
        // The obstacle is destroyed after its frame, so it is not around to strike again when the
        // collider comes back.
        Object.Destroy(Launch.Hit(s, s.Obstacle));
        Assert.Equal("Life : 2", s.Live.text);
        Assert.Contains(Launch.Last(s.Au.AS), new[] { "E1", "E2" });
        Assert.Equal("Flash", s.Shield.GetComponent<Animator>().state);
        Assert.False(s.Player.GetComponent<BoxCollider>().enabled);
        // With no upgrades the collider is off for at most about one second. RunTests measures
        // this as 0.95 to 1.1 s.
        Launch.Play(1.05f);
        Assert.True(s.Player.GetComponent<BoxCollider>().enabled);

        Upgrade.UpgradeUnlocked[25] = true;
        // The props are copied into an array before the hit, because destroyed props leave
        // PropsList. Each one then reads false through Object's bool conversion.
        Transform[] props = s.PropsList.transform.Cast<Transform>().ToArray();
        Assert.NotEmpty(props);
        // With upgrade 25 unlocked, this hit must play the Die state on the shield and destroy
        // every prop listed above.
        Launch.Hit(s, s.Obstacle);
        Assert.Equal("Life : 1", s.Live.text);
        Assert.Equal("Die", s.Shield.GetComponent<Animator>().state);
        Assert.All(props, p => Assert.False(p));
    }

    [Fact]
    public void AnObstacleReachingBoundIsCountedAndRemoved()
    {
        GameScene s = StillRun();
        GameObject rock = Dodge(s);
        Assert.False(rock);
        Assert.Equal(1, Succes.Obstacleavoided);
        Assert.Equal(1, Succes.ObstacleavoidedTOTAL);
        Assert.Equal("Life : 3", s.Live.text);
    }

    [Fact]
    public void ACrateOnTheShipPaysItsCreditsAndUpgradesRaiseThem()
    {
        GameScene s = StillRun();
        GameObject crate = Launch.Hit(s, s.Crate);
        Assert.False(crate);
        // One crate with no credit upgrades pays 100 to 249. The run total matches because Fresh
        // started both at 0.
        Assert.InRange(Upgrade.Credits, 100, 249);
        Assert.Equal(Upgrade.Credits, Upgrade.Creditswinthisrun);
        Assert.Equal("PickUp", Launch.Last(s.Au.AS));
        Assert.Equal(1, Succes.CratePicked);
        Assert.Equal("Life : 3", s.Live.text);
        Launch.Hit(s, s.PS.InvuGO);
        // Only the sum is checked, so the test does not fix which counter the InvuGO pickup
        // raises.
        Assert.Equal(2, Succes.CratePicked + Succes.CratePickedTOTAL);

        // Upgrades 15, 16 and 17 stay unlocked as the loop goes on, so each tier is tested with
        // the lower ones on. For example, tier 2 must pay 1200 to 1499.
        int[] lowest = { 250, 500, 1200 };
        for (int tier = 0; tier < 3; tier++)
        {
            Upgrade.UpgradeUnlocked[15 + tier] = true;
            int before = Upgrade.Credits;
            Launch.Hit(s, s.Crate);
            Assert.InRange(Upgrade.Credits - before, lowest[tier], lowest[tier] + (tier == 2 ? 299 : 249));
        }
    }

    [Fact]
    public void DodgeAndCrateAchievementsPopAtTheirThresholds()
    {
        GameScene s = StillRun();
        // Achievement indices run on from first. Dodges in a run are 22 to 25, dodges in total are
        // 26 to 30, crates in a run are 31 to 34, and crates in total are 35 to 38.
        PopsAt(new[] { 100, 200, 300, 500 }, 22, n => Succes.Obstacleavoided = n, () => Dodge(s));
        PopsAt(new[] { 1000, 1500, 2500, 3500, 5000 }, 26, n => Succes.ObstacleavoidedTOTAL = n, () => Dodge(s));
        PopsAt(new[] { 5, 10, 15, 20 }, 31, n => Succes.CratePicked = n, () => Launch.Hit(s, s.Crate));
        PopsAt(new[] { 50, 100, 150, 200 }, 35, n => Succes.CratePickedTOTAL = n, () => Launch.Hit(s, s.Crate));
    }

    /// <summary>Each achievement stays locked one short of its threshold and pops on reaching it.</summary>
    static void PopsAt(int[] thresholds, int first, System.Action<int> set, System.Action once)
    {
        // Each event is expected to raise the counter by one. For threshold 100, the counter is
        // set to 98. The first dodge makes it 99 and leaves the achievement locked, and the second
        // makes it 100 and unlocks it.
        for (int i = 0; i < thresholds.Length; i++)
        {
            set(thresholds[i] - 2);
            once();
            Assert.False(Succes.SuccesUnlocked[first + i]);
            once();
            Assert.True(Succes.SuccesUnlocked[first + i]);
        }
    }

    [Fact]
    public void TheTunnelPutsTheNextSegmentAheadAndRemovesThePassedOne()
    {
        // No run is started. The camera is moved by hand to z 15, where a second segment must
        // appear at z 200, and then to z 185, where the first segment is gone and the second has
        // become child 0.
        GameScene s = Launch.Fresh();
        GameObject first = s.Tunnel.transform.GetChild(0).gameObject;
        s.Cam.transform.position = new Vector3(0, 0, 15);
        Engine.Frame(Launch.Frame);
        Transform next = s.Tunnel.transform.GetChild(1);
        Assert.Equal(200f, next.position.z, 3);
        s.Cam.transform.position = new Vector3(0, 0, 185);
        Engine.Frame(Launch.Frame);
        Assert.False(first);
        Assert.Equal(next, s.Tunnel.transform.GetChild(0));
    }

    [Fact]
    public void PropsTakeTheColourModeOfPlayerStat()
    {
        GameScene s = Launch.Fresh();
        // Clones an obstacle, lets one frame colour it and reads each part's material colour.
        // Color.red marks an inactive part. Reading material gives each renderer its own copy, so
        // the prefab's shared colour is left alone.
        Color[] Colours()
        {
            GameObject rock = Object.Instantiate(s.Obstacle);
            Engine.Frame(Launch.Frame);
            return rock.transform.Cast<Transform>().Select(part => part.gameObject.activeSelf ? part.GetComponent<Renderer>().material.color : Color.red).ToArray();
        }
        Color[] random = Colours();
        Assert.NotEqual(random[0], random[1]);
        // The product r×g×b must round to 0 at four decimals, so every part has at least one
        // channel near zero.
        Assert.All(random, c => Assert.Equal(0f, Mathf.Clamp(c.r * c.g * c.b, 0, 1), 4));
        // Each mode flag is cleared before the next is set, so only one mode is on at a time.
        // Transition gives all parts one colour that is not white.
        s.PS.Rand_Col = false;
        s.PS.Transition = true;
        Color[] shared = Colours();
        Assert.Equal(shared[0], shared[1]);
        Assert.NotEqual(Color.white, shared[0]);
        s.PS.Transition = false;
        s.PS.Black_White = true;
        Color[] grey = Colours();
        Assert.NotEqual(grey[0], grey[1]);
        Assert.All(grey, c => Assert.True(c.r == c.g && c.g == c.b));
        s.PS.Black_White = false;
        s.PS.NONE = true;
        // Red also stands for an inactive part, so this expects every part hidden, unless an
        // active one were coloured exactly red.
        Assert.All(Colours(), c => Assert.Equal(Color.red, c));
    }

    [Fact]
    public void ARotatorSpinsItsSpeedInDegreesASecondAboutUp()
    {
        GameScene s = Launch.Fresh();
        GameObject rock = Object.Instantiate(s.Obstacle);
        // Sixty frames of 1/60 s give 30 degrees about y. For a pure y turn, x and z are 0, so y
        // and w decide the match.
        Launch.Play(1);
        Quaternion expected = Quaternion.Euler(0, 30, 0);
        Assert.Equal(expected.y, rock.transform.rotation.y, 3);
        Assert.Equal(expected.w, rock.transform.rotation.w, 3);
    }
}
