/*
 * Fills one achievement entry of a UI list from the static Succes tables. Check matches the
 * GameObject's name to pick an index into Succes.SuccesUnlocked, DescriptionUnlocked,
 * Descriptionlocked and SuccesName, along with a "tier / total" label. It then writes four child
 * Text components. Multi-tier entries walk nested unlock flags and stop at the first locked tier.
 * Check runs from Awake and is public so it can be called again after unlocks change, and fields
 * set by one call carry into the next unless a branch overwrites them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each entry needs at least four children, each with a Text at child indices 0 to 3: name,
/// description, tier label and next-tier hint.
/// </summary>
public class Succes_display : MonoBehaviour {
    /// <summary>
    /// When true, child 0 shows the placeholder name SuccesName[46] instead of the entry's own.
    /// Only the single-tier branches assign it, so a multi-tier entry keeps whatever an earlier
    /// call left, which is false on the first call.
    /// </summary>
    bool namemustbehidded;
    /// <summary>
    /// Rebuilt on every call from Suclink's unlock flag and written to child 1.
    /// </summary>
    string textdesc;
    /// <summary>
    /// Index shared by all four Succes tables. For a multi-tier entry it ends on the highest tier
    /// whose whole chain of earlier tiers is unlocked, or on the first tier's index when none is.
    /// </summary>
    int Suclink;
    /// <summary>
    /// Label for child 2. "0 / ???" is used while nothing is unlocked, which hides the tier count.
    /// </summary>
    string TextLevel;

    /// <summary>
    /// Fills in the texts on Awake, so Succes data has to be loaded before this entry is enabled.
    /// </summary>
    void Awake()
    {
        Check();
    }

    /// <summary>
    /// Chooses this entry's achievement index and tier text from the GameObject name, then writes
    /// child 0 (name), 1 (description), 2 (tier) and 3 (next-tier hint). An unmatched name leaves
    /// Suclink at its last value, which is 0 on the first call.
    /// </summary>
    public void Check()
    {
        #region Awarness
        // Index 0 gets a fixed "1 / 1" label and "Unlocked!" hint whatever SuccesUnlocked[0]
        // holds. The description and name below still follow that flag.
        if (name.Equals("Tab_unlocked"))
        {
            Suclink = 0;
            TextLevel = "1 / 1";
            transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
        }

     else if (name.Equals("FalltimeONERUN"))
        {
            // Multi-tier pattern: each nested if moves to the next tier only when the current one
            // is unlocked, and child 3 gets the locked description of the next tier as a hint.
            // Example: SuccesUnlocked[1] true and [2] false gives Suclink 1, "1 / 3" and hint
            // Descriptionlocked[2]. With all three set, the result is Suclink 3, "3 / 3" and
            // "Unlocked!".
            Suclink = 1;
            TextLevel = "0 / ???";
            // Clears the hint first, so a hint from an earlier call does not stay when no tier is
            // unlocked.
            transform.GetChild(3).GetComponent<Text>().text = string.Empty;
            if (Succes.SuccesUnlocked[1])
            {
                transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[2];
                TextLevel = "1 / 3";
                if (Succes.SuccesUnlocked[2])
                {
                    TextLevel = "2 / 3";
                    Suclink = 2;
                    transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[3];
                    if (Succes.SuccesUnlocked[3])
                    {
                        Suclink = 3;
                        TextLevel = "3 / 3";
                        transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
                    }
                }
            }
        }

    else if (name.Equals("UpgradeUnlocked"))
        {
            // Single-tier hidden entries show the placeholder name at index 46 until they are
            // unlocked.
            TextLevel = "0 / ???";
            namemustbehidded = true;
            // Suclink is assigned before the test, because the test reads SuccesUnlocked through
            // it, here at index 4.
            Suclink = 4;
            // These single-tier branches never clear child 3, so text from an earlier call stays
            // while the entry is locked.
            if (Succes.SuccesUnlocked [Suclink])
            {
                TextLevel = "1 / 1";
                transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
                namemustbehidded = false;
            }
        }

        else if (name.Equals("UpgradeBuyed"))
        {
            // Five tiers at indices 5 to 9. Example: 5, 6 and 7 unlocked and 8 locked stops at "3
            // / 5", Suclink 7, with hint Descriptionlocked[8]. A set flag at 9 is never read
            // unless 8 is set too.
            Suclink = 5;
            TextLevel = "0 / ???";
            transform.GetChild(3).GetComponent<Text>().text = string.Empty;
            if (Succes.SuccesUnlocked[5])
            {
                transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[6];
                TextLevel = "1 / 5";
                Suclink = 5; 
                if (Succes.SuccesUnlocked[6])
                {
                    TextLevel = "2 / 5";
                    Suclink = 6;
                    transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[7];
                    if (Succes.SuccesUnlocked[7])
                    {
                        TextLevel = "3 / 5";
                        Suclink = 7;
                        transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[8];
                        if (Succes.SuccesUnlocked[8])
                        {
                            TextLevel = "4 / 5";
                            Suclink = 8;
                            transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[9];
                            if (Succes.SuccesUnlocked[9])
                            {
                                TextLevel = "5 / 5";
                                Suclink = 9;
                                transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
                            }
                        }
                    }
                }
            }
        }

    else if (name.Equals("KmfallONERUN"))
        {
            // Four tiers at indices 10 to 13. This follows the same nested walk as the entries
            // above, so reaching tier 4 needs 10, 11, 12 and 13 all set.
            Suclink = 10;
        TextLevel = "0 / ???";
        transform.GetChild(3).GetComponent<Text>().text = string.Empty;
            if (Succes.SuccesUnlocked[10])
            {
                transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[11];
                TextLevel = "1 / 4";
                Suclink = 10;
                if (Succes.SuccesUnlocked[11])
                {
                    TextLevel = "2 / 4";
                    Suclink = 11;
                    transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[12];
                    if (Succes.SuccesUnlocked[12])
                    {
                        TextLevel = "3 / 4";
                        Suclink = 12;
                        transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[13];
                        if (Succes.SuccesUnlocked[13])
                        {
                            TextLevel = "4 / 4";
                            Suclink = 13;
                            transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
                        }
                    }
                }
            }
        }

    else if (name.Equals("FalltimeTOTAL"))
        {
            // Six tiers at indices 14 to 19. Example: 14 and 15 unlocked and 16 locked gives "2 /
            // 6", Suclink 15, and hint Descriptionlocked[16].
            Suclink = 14;
            TextLevel = "0 / ???";
            transform.GetChild(3).GetComponent<Text>().text = string.Empty;
            if (Succes.SuccesUnlocked[14])
            {
                transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[15];
                TextLevel = "1 / 6";
                Suclink = 14;
                if (Succes.SuccesUnlocked[15])
                {
                    transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[16];
                    TextLevel = "2 / 6";
                    Suclink = 15;
                    if (Succes.SuccesUnlocked[16])
                    {
                        TextLevel = "3 / 6";
                        Suclink = 16;
                        transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[17];
                        if (Succes.SuccesUnlocked[17])
                        {
                            TextLevel = "4 / 6";
                            Suclink = 17;
                            transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[18];
                            if (Succes.SuccesUnlocked[18])
                            {
                                TextLevel = "5 / 6";
                                Suclink = 18;
                                transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[19];
                                if (Succes.SuccesUnlocked[19])
                                {
                                    TextLevel = "6 / 6";
                                    Suclink = 19;
                                    transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region special mods
        // This if begins a new chain, so the else-if branches below are tested even when a name
        // already matched above. Names have to stay unique for that to be harmless.
        if (name.Equals("Fall1mINFULLSPEED"))
        {
            // Single-tier entry at index 20. Its name stays hidden until SuccesUnlocked[20] is
            // set.
            TextLevel = "0 / ???";
            namemustbehidded = true;
            Suclink = 20;
            if (Succes.SuccesUnlocked[Suclink])
            {
                TextLevel = "1 / 1";
                transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
                namemustbehidded = false;
            }
        }

        // Every else-if down to "EVERYTHING!" hangs off this test. So those later names are tested
        // after any earlier match, and they are skipped only when the name is
        // "Fall1mINLOWESTSPEED".
        if (name.Equals("Fall1mINLOWESTSPEED"))
        {
            TextLevel = "0 / ???";
            namemustbehidded = true;
            Suclink = 21;
            if (Succes.SuccesUnlocked[Suclink])
            {
                TextLevel = "1 / 1";
                transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
                namemustbehidded = false;
            }
        }
        #endregion

        #region Good Survival

        else if (name.Equals("avoidObstacleONERUN"))
        {
            // Four tiers at indices 22 to 25. Tier 3 is reached only through 22, 23 and 24 in
            // turn.
            Suclink = 22;
            TextLevel = "0 / ???";
            transform.GetChild(3).GetComponent<Text>().text = string.Empty;
            if (Succes.SuccesUnlocked[22])
            {
                transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[23];
                TextLevel = "1 / 4";
                Suclink = 22;
                if (Succes.SuccesUnlocked[23])
                {
                    TextLevel = "2 / 4";
                    Suclink = 23;
                    transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[24];
                    if (Succes.SuccesUnlocked[24])
                    {
                        TextLevel = "3 / 4";
                        Suclink = 24;
                        transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[25];
                    }
                    // This check sits outside the tier-24 block, so it runs whenever tier 23 is
                    // unlocked.
                    if (Succes.SuccesUnlocked[25])
                    {
                        // Example: 22 and 23 unlocked, 24 locked, 25 unlocked. The hint
                        // Descriptionlocked[24] set just above is replaced here, giving "4 / 4",
                        // Suclink 25 and "Unlocked!".
                        TextLevel = "4 / 4";
                        Suclink = 25;
                        transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
                    }
                }
            }
        }

    else if (name.Equals("avoidObstacleTOTAL"))
        {
            // Five tiers at indices 26 to 30. The labels run from "1 / 5" to "5 / 5" as each
            // nested flag is found set.
            Suclink = 26;
            TextLevel = "0 / ???";
            transform.GetChild(3).GetComponent<Text>().text = string.Empty;
            if (Succes.SuccesUnlocked[26])
            {
                transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[27];
                TextLevel = "1 / 5";
                Suclink = 26;
                if (Succes.SuccesUnlocked[27])
                {
                    TextLevel = "2 / 5";
                    Suclink = 27;
                    transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[28];
                    if (Succes.SuccesUnlocked[28])
                    {
                        TextLevel = "3 / 5";
                        Suclink = 28;
                        transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[29];
                        if (Succes.SuccesUnlocked[29])
                        {
                            TextLevel = "4 / 5";
                            Suclink = 29;
                            transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[30];
                            if (Succes.SuccesUnlocked[30])
                            {
                                TextLevel = "5 / 5";
                                Suclink = 30;
                                transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Bonus
        else if (name.Equals("GetbonusONERUN"))
        {
            // Four tiers at indices 31 to 34, with the same nested walk. The next tier's locked
            // text is the hint until index 34 is set.
            Suclink = 31;
            TextLevel = "0 / ???";
            transform.GetChild(3).GetComponent<Text>().text = string.Empty;
            if (Succes.SuccesUnlocked[31])
            {
                transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[32];
                TextLevel = "1 / 4";
                Suclink = 31;
                if (Succes.SuccesUnlocked[32])
                {
                    TextLevel = "2 / 4";
                    Suclink = 32;
                    transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[33];
                    if (Succes.SuccesUnlocked[33])
                    {
                        TextLevel = "3 / 4";
                        Suclink = 33;
                        transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[34];
                        if (Succes.SuccesUnlocked[34])
                        {
                            TextLevel = "4 / 4";
                            Suclink = 34;
                            transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
                        }
                    }
                }
            }
        }

    else if (name.Equals("GetbonusTOTAL"))
        {
            // Four tiers at indices 35 to 38. Example: only 35 unlocked gives "1 / 4", Suclink 35,
            // and hint Descriptionlocked[36].
            Suclink = 35;
            TextLevel = "0 / ???";
            transform.GetChild(3).GetComponent<Text>().text = string.Empty;
            if (Succes.SuccesUnlocked[35])
            {
                transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[36];
                TextLevel = "1 / 4";
                Suclink = 35;
                if (Succes.SuccesUnlocked[36])
                {
                    TextLevel = "2 / 4";
                    Suclink = 36;
                    transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[37];
                    if (Succes.SuccesUnlocked[37])
                    {
                        TextLevel = "3 / 4";
                        Suclink = 37;
                        transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[38];
                        if (Succes.SuccesUnlocked[38])
                        {
                            TextLevel = "4 / 4";
                            Suclink = 38;
                            transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
                        }
                    }
                }
            }
        }
        #endregion

        else if (name.Equals("HARDMODE"))
        {
            // Single-tier entry at index 39. The placeholder name is used until it is unlocked.
            TextLevel = "0 / ???";
            namemustbehidded = true;
            Suclink = 39;
            if (Succes.SuccesUnlocked[Suclink])
            {
                TextLevel = "1 / 1";
                transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
                namemustbehidded = false;
            }
        }

    else if (name.Equals("SURVIVEHARDMODE"))
        {
        // Three tiers at indices 40 to 42. Example: 40 and 41 unlocked gives "2 / 3", Suclink 41,
        // and hint Descriptionlocked[42].
        Suclink = 40;
        TextLevel = "0 / ???";
        transform.GetChild(3).GetComponent<Text>().text = string.Empty;
        if (Succes.SuccesUnlocked[40])
        {
            transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[41];
            TextLevel = "1 / 3";
            Suclink = 40;
            if (Succes.SuccesUnlocked[41])
            {
                TextLevel = "2 / 3";
                Suclink = 41;
                transform.GetChild(3).GetComponent<Text>().text = Succes.Descriptionlocked[42];
                if (Succes.SuccesUnlocked[42])
                {
                    TextLevel = "3 / 3";
                    Suclink = 42;
                    transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
                }
            }
        }
    }
        else if (name.Equals("15minHARDMODE"))
        {
            // Single-tier entry at index 43, which follows the same hidden-name rule as the other
            // single-tier branches.
            TextLevel = "0 / ???";
            namemustbehidded = true;
            Suclink = 43;
            if (Succes.SuccesUnlocked[Suclink])
            {
                TextLevel = "1 / 1";
                transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
                namemustbehidded = false;
            }
        }
        else if (name.Equals("ALLTHESUCCES"))
        {
            // Single-tier entry at index 44. Like the others, it only writes child 3 once
            // unlocked.
            TextLevel = "0 / ???";
            namemustbehidded = true;
            Suclink = 44;
            if (Succes.SuccesUnlocked[Suclink])
            {
                TextLevel = "1 / 1";
                transform.GetChild(3).GetComponent<Text>().text = "Unlocked!";
                namemustbehidded = false;
            }
        }
        else if (name.Equals("EVERYTHING!"))
        {
            // Single-tier entry at index 45, the last index any branch assigns. Index 46 is
            // reserved for the placeholder name.
            TextLevel = "0 / ???";
            namemustbehidded = true;
            Suclink = 45;
            if (Succes.SuccesUnlocked[Suclink])
            {
                TextLevel = "1 / 1";
                transform.GetChild (3).GetComponent<Text> ().text = "Unlocked!";
                namemustbehidded = false;
            }
        }

        ///////////////////////////////DISPLAY/DESC//////////////////////////////
        if (Succes.SuccesUnlocked[Suclink])
        {
            // Because Suclink sits on the highest tier reached, a partly finished entry shows that
            // tier's unlocked description. Example: UpgradeBuyed at "3 / 5" shows
            // DescriptionUnlocked[7].
            textdesc = Succes.DescriptionUnlocked[Suclink];
        }
        else
        {
            // Reached when even the first tier is locked, so the locked text of that first tier is
            // shown. A name that matches no branch also lands here or above with Suclink from the
            // previous call.
            textdesc = Succes.Descriptionlocked[Suclink];
        }

        // Written on every call, so child 1 always matches the current Suclink.
        transform.GetChild(1).GetComponent<Text>().text = textdesc;
        //^TextDesc

        /////////////////////////////TEXT LEVEL //////////////////////////////////
        transform.GetChild(2).GetComponent<Text>().text = TextLevel;

        /////////////////////////////////SUCCESNAME//////////////////////////////
        if (namemustbehidded)
        {
            // SuccesName must hold more than 46 entries, or this indexing fails for every hidden
            // entry.
            transform.GetChild(0).GetComponent<Text>().text = Succes.SuccesName[46];
        }
        else
        {
            // The name follows the current tier. For example, KmfallONERUN at "3 / 4" shows
            // SuccesName[12].
            transform.GetChild(0).GetComponent<Text>().text = Succes.SuccesName[Suclink];
        }
    }
}
