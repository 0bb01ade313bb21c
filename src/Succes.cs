/*
 * Holds the achievement text, the unlocked flags and the run counters as static state that every
 * script reads and writes. The lists share one index, the achievement id, so changing one list's
 * order or length means changing all of them. succesPop is the single place in this class that
 * unlocks an id. It marks the id, then hands it to the Cleaner on SBP, which shows queued ids one
 * at a time. SBP must therefore be set, and must carry a Cleaner with a non-null list, before the
 * first unlock.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static achievement state shared by every script. The lists are parallel and indexed by
/// achievement id 0 to 45; SuccesName[46] is the name shown for a hidden entry.
/// </summary>
public class Succes
{
    /// <summary>
    /// These four counters start at zero; nothing in this class changes or resets them.
    /// </summary>
    public static int Obstacleavoided = 0;
    public static int ObstacleavoidedTOTAL = 0;
    public static int CratePicked = 0;
    public static int CratePickedTOTAL = 0;
    /// <summary>
    /// succesPop reads the Cleaner from this object. A null value makes the first unlock throw a
    /// NullReferenceException after the flag is already set.
    /// </summary>
    public static GameObject SBP;

    /// <summary>
    /// Counted from the list, so it stays right after LoadData replaces it.
    /// </summary>
    public static int succesunlocked
    {
        // FindAll builds a new list on each read, so the count is recomputed every time. With ids
        // 0 and 4 unlocked, it gives 2.
        get { return SuccesUnlocked.FindAll(unlocked => unlocked).Count; }
    }

    /// <summary>
    /// This list has 47 entries and the other lists have 46. Only index 46, the hidden name, has no
    /// match in them.
    /// </summary>
    public static List<string> SuccesName = new List<string>()
    {
        "A new tab",
        "Falling I",
        "Falling II",
        "Falling III",
        "Shopping time",
        "Customer I",
        "Customer II",
        "Customer III",
        "Customer IV",
        "Customer V",
        "Traveler I",
        "Traveler II",
        "Traveler III",
        "Traveler IV",
        "Veteran I",
        "Veteran II",
        "Veteran III",
        "Veteran IV",
        "Veteran V",
        "Veteran VI",
        "Full throttle",
        "Sunday driver",
        "Dodger I",
        "Dodger II",
        "Dodger III",
        "Dodger IV",
        "Survivor I",
        "Survivor II",
        "Survivor III",
        "Survivor IV",
        "Survivor V",
        "Collector I",
        "Collector II",
        "Collector III",
        "Collector IV",
        "Hoarder I",
        "Hoarder II",
        "Hoarder III",
        "Hoarder IV",
        "FOR GLORY!",
        "Hardcore I",
        "Hardcore II",
        "Hardcore III",
        "Glory seeker",
        "All the succes",
        "EVERYTHING!",
        "???"
    };

    /// <summary>
    /// Text shown while an id is still locked. For example, id 9 reads "Buy 26 upgrades".
    /// </summary>
    public static List<string> Descriptionlocked = new List<string>()
    {
        "Survive 15 sec in a run",
        "Survive 15 sec in one run",
        "Survive 2 min in one run",
        "Survive 5 min in one run",
        "End a run with 10 000 credits",
        "Buy 1 upgrade",
        "Buy 5 upgrades",
        "Buy 10 upgrades",
        "Buy 15 upgrades",
        "Buy 26 upgrades",
        "Travel 10 000 m in one run",
        "Travel 15 000 m in one run",
        "Travel 25 000 m in one run",
        "Travel 50 000 m in one run",
        "Play 5 min in total",
        "Play 10 min in total",
        "Play 20 min in total",
        "Play 30 min in total",
        "Play 1 h in total",
        "Play 2 h in total",
        "Fly 1 min at full speed (75)",
        "Fly 1 min at the lowest speed (15)",
        "Avoid 100 obstacles in one run",
        "Avoid 200 obstacles in one run",
        "Avoid 300 obstacles in one run",
        "Avoid 500 obstacles in one run",
        "Avoid 1 000 obstacles in total",
        "Avoid 1 500 obstacles in total",
        "Avoid 2 500 obstacles in total",
        "Avoid 3 500 obstacles in total",
        "Avoid 5 000 obstacles in total",
        "Collect 5 crates in one run",
        "Collect 10 crates in one run",
        "Collect 15 crates in one run",
        "Collect 20 crates in one run",
        "Collect 50 crates in total",
        "Collect 100 crates in total",
        "Collect 150 crates in total",
        "Collect 200 crates in total",
        "Buy 'FOR GLORY!'",
        "Survive 1 min in one hard mode run",
        "Survive 3 min in one hard mode run",
        "Survive 5 min in one hard mode run",
        "Play 15 min in hard mode in total",
        "Unlock every other succes",
        "Unlock every succes and buy every upgrade"
    };

    /// <summary>
    /// Text shown once an id is unlocked, at the same index. For example, id 9 reads "You bought
    /// every upgrade".
    /// </summary>
    public static List<string> DescriptionUnlocked = new List<string>()
    {
        "You survived 15 sec, the succes tab is open",
        "You survived 15 sec in one run",
        "You survived 2 min in one run",
        "You survived 5 min in one run",
        "You ended a run with 10 000 credits, the upgrade shop is open",
        "You bought your first upgrade",
        "You bought 5 upgrades",
        "You bought 10 upgrades",
        "You bought 15 upgrades",
        "You bought every upgrade",
        "You traveled 10 000 m in one run",
        "You traveled 15 000 m in one run",
        "You traveled 25 000 m in one run",
        "You traveled 50 000 m in one run",
        "You played 5 min in total",
        "You played 10 min in total",
        "You played 20 min in total",
        "You played 30 min in total",
        "You played 1 h in total",
        "You played 2 h in total",
        "You flew 1 min at full speed",
        "You flew 1 min at the lowest speed",
        "You avoided 100 obstacles in one run",
        "You avoided 200 obstacles in one run",
        "You avoided 300 obstacles in one run",
        "You avoided 500 obstacles in one run",
        "You avoided 1 000 obstacles in total",
        "You avoided 1 500 obstacles in total",
        "You avoided 2 500 obstacles in total",
        "You avoided 3 500 obstacles in total",
        "You avoided 5 000 obstacles in total",
        "You collected 5 crates in one run",
        "You collected 10 crates in one run",
        "You collected 15 crates in one run",
        "You collected 20 crates in one run",
        "You collected 50 crates in total",
        "You collected 100 crates in total",
        "You collected 150 crates in total",
        "You collected 200 crates in total",
        "The hard mode is yours",
        "You survived 1 min in one hard mode run",
        "You survived 3 min in one hard mode run",
        "You survived 5 min in one hard mode run",
        "You played 15 min in hard mode in total",
        "You unlocked every other succes",
        "You did EVERYTHING!"
    };

    /// <summary>
    /// Saved and loaded whole under "SuccesBool".
    /// </summary>
    public static List<bool> SuccesUnlocked = new List<bool>()
    {
        false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,
        false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,
        false,false,false,false,false,false
    };

    /// <summary>
    /// Unlocks n once and queues it on the banner; an idle banner (empty queue) is started.
    /// </summary>
    public static void succesPop(int n)
    {
        // A repeated unlock returns here, so an id is never queued twice. An n outside 0 to 45
        // throws from the list indexer before anything changes.
        if (SuccesUnlocked[n] == true)
        {
            return;
        }
        SuccesUnlocked[n] = true;
        Cleaner banner = SBP.GetComponent<Cleaner>();
        banner.Succestoshow.Add(n);
        // A count of 1 means the queue was empty before this add, so no banner is running and this
        // call starts one. If ids 3 and 5 unlock in the same frame, 3 starts the banner and 5 only
        // waits behind it.
        if (banner.Succestoshow.Count == 1)
        {
            banner._Tonextsucces();
        }
    }
}
