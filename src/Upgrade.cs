/*
 * Holds the shop's shared static state: the credit balance, a purchase counter, and four lists
 * that line up by upgrade index (name, unlocked flag, description, price). One index picks the
 * same upgrade in every list, so an entry must be added or removed at the same position in all
 * four. Index 26 is the sold-out entry, with price 0. Upgradechecker reads and writes these lists
 * directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class Upgrade
{
    /// <summary>
    /// Credit balance. Upgradechecker.Buying subtracts a price only when the balance would stay at
    /// or above zero.
    /// </summary>
    public static int Credits = 0;
    public static int Creditswinthisrun = 0;
    /// <summary>
    /// Count of completed purchases. Buying increments it, raises achievements at 1, 5, 10, 15 and
    /// 26, and shows the bomb panel from 25 on.
    /// </summary>
    public static int upgradebuyed = 0;
    /// <summary>
    /// Display names, written to a button's first child. The tiers of a branch sit at consecutive
    /// indices, for example 2, 3 and 4 for the heart branch.
    /// </summary>
    public static List<string> UpradeName = new List<string>() 
    {
        "resistance",
        "resistance",
        "Give a heart I",
        "Give a heart II",
        "Give a heart III",
        "Speed up! I ",
        "Speed up! II",
        "Speed King! ",
        "Better brake I",
        "Better brake II",
        "Better brake III",
        "Credits Machine I",
        "Credits Machine II",
        "Credits Machine III",
        "Credits Machine III",
        "A pouch of credits I",
        "A pouch of credits II",
        "A pouch of credits III",
        "Recovery I",
        "Recovery II",
        "Recovery III",
        "FOR GLORY!",
        "Hard crate",
        "Hard Recovery",
        "Iron Heart",
        "Ultimate defense",
        "SOLD OUT!"
    };



    /// <summary>
    /// This list is saved whole under "Upgrade", so its length has to match the other lists.
    /// </summary>
    public static List<bool> UpgradeUnlocked = new List<bool>() 
    {
        false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,
        false,false,false,false,false,false,false
    };


    /// <summary>
    /// Descriptions, written to a button's second child, using the same index as the names.
    /// </summary>
    public static List<string> DescriptionUpgrade = new List<string>() 
    { 
        "Give one more heart at the start of each run",
        "Give one more heart at the start of each run",
        "During a run, collecting 4 000 point will give you another heart",
        "You'll only need 3 000 point to have a new heart",
        "You'll only need 1 500 point to have a new heart",
        "Augment the Max speed by 5 ,you can now reach :  58",
        "Augment the Max speed by 7  you can now reach :  65",
        "Augment the Max speed by 10 you can now reach :  75",
        "Reduce the minimal speed by 5, you can now brake to : 35 ",
        "Reduce the minimal speed by 5, you can now brake to : 30 ",
        "Reduce the minimal speed by 5, you can now brake to : 25 ",
        "Your score grant you more point (score / 45)",
        "Your score grant you more point (score / 30)",
        "Your score grant you more point (score / 25)",
        "Your score grant you more point (score / 15)",
        "Crate credits will give two time more credits (250 up to 500)",
        "Crate credits will give more credits (500 up to 750)",
        "Crate credits will give more credits (1200 up to 1500)",
        "Your recover time (Invulnerabily after being hit) last now 3 sec",
        "Your recover time (Invulnerabily after being hit) last now 4 sec",
        "Your recover time (Invulnerabily after being hit) last now 5 sec",
        "It's just the warm up...",
        "The score crate bonus are now in the Hard mode",
        "BUYED 'Recovery Time' upgrade now apply in the Hard mode",
        "BUYED 'Give a Heart' upgrade now apply in the Hard mode",
        "Attack on hit.",
        " You've buy every upgrade on this branch!"
    };
    /// <summary>
    /// Prices in credits. Entries 22 to 24 are replaced by saved values in Upgradechecker.Check and
    /// raised by CheckHardB, so the values here are only their starting prices. A price of 0 hides
    /// the price label.
    /// </summary>
    public static List<int> Price = new List<int>() 
    {
        5000, // 0
        15000,// 1
        50000,// 2
        80000,// 3
        110000,// 4
        10000,// 5
        30000,// 6
        80000,// 7
        20000,// 8
        40000,// 9
        80000,// 10
        50000,// 11
        90000,// 12
        100000,// 13
        130000,// 14
        100000,// 15
        150000,// 16
        250000,// 17
        100000,// 18
        125000,// 19
        300000,// 20
        1000000,// 21
        500000,// 22
        500000,// 23
        500000,// 24
        3000000,// 25
        0 // 26
    };

    /// <summary>
    /// Returns the stored flag for an upgrade index. An index outside 0 to 26 throws
    /// ArgumentOutOfRangeException from the list indexer.
    /// </summary>
    public static bool Haveupgrade(int UP_tocheck)
    {
        return UpgradeUnlocked[UP_tocheck];
    }
}
