/*
 * Drives the shop through its Upgradechecker buttons and checks spending, unlocking, saving and
 * sold-out states. Each test starts from Launch.Fresh, sets Upgrade.Credits and activates s.Shop
 * before pressing any button, so the prices and credit text read afterwards reflect those credits.
 * The first test follows one branch through two tiers and then a refused and a bought hard-mode
 * button. The second buys every branch to its end while checking achievements 5 to 9 and the
 * panels. The third checks the panel sound from the clip event and the panel's return on a later
 * launch.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Finds a shop button by its child name under s.Shop; Unity's Find returns null for an unknown
    /// name, so a wrong name fails with a null reference rather than an assertion.
    /// </summary>
    static Upgradechecker Button(GameScene s, string name) { return s.Shop.transform.Find(name).GetComponent<Upgradechecker>(); }

    [Fact]
    public void BuyingSpendsUnlocksMovesToTheNextTierAndSaves()
    {
        GameScene s = Launch.Fresh();
        Upgrade.Credits = 20000;
        s.Shop.SetActive(true);
        Upgradechecker resistance = Button(s, "Resistance");
        // Child 2 holds the price: the first Resistance tier costs 5000, so 20000 credits buy it
        // and leave 15000.
        Assert.Equal("5000", Launch.Child(resistance.gameObject, 2).text);
        Assert.Equal("20000", s.CT.text);
        resistance.Buying();
        Assert.Equal(15000, Upgrade.Credits);
        // Index 0 is this first tier, and achievement 5 is the first purchase milestone.
        Assert.True(Upgrade.UpgradeUnlocked[0] && Succes.SuccesUnlocked[5]);
        Assert.Contains(s.Au.Confirm, s.Au.AS.played);
        // Child 2 now shows the next tier's price, 15000, which the second buy spends down to
        // exactly 0.
        Assert.Equal("15000", Launch.Child(resistance.gameObject, 2).text);
        Assert.Equal("15000", s.CT.text);
        // The purchase is persisted through ES3 right away, under the keys Credits and Upgrade.
        Assert.Equal(15000, ES3.Load<int>("Credits"));
        Assert.True(ES3.Load<List<bool>>("Upgrade")[0]);
        resistance.Buying();
        Assert.Equal(0, Upgrade.Credits);
        // Once the branch has nothing left, child 0 reads SOLD OUT!, the button is no longer
        // interactable and price child 2 is hidden.
        Assert.Equal("SOLD OUT!", Launch.Child(resistance.gameObject, 0).text);
        Assert.False(resistance.GetComponent<Button>().interactable);
        Assert.False(resistance.transform.GetChild(2).gameObject.activeSelf);

        // At 0 credits, Give A Heart plays the back sound and leaves index 2 locked.
        Button(s, "Give A Heart").Buying();
        Assert.Equal("back", Launch.Last(s.Au.AS));
        Assert.False(Upgrade.UpgradeUnlocked[2]);
        // A refused hard-mode button leaves the prices; a bought one raises the other two.
        Button(s, "Iron Heart").Buying();
        // The refused Iron Heart leaves 22price at 500000; with 500000 credits the purchase raises
        // it to 750000, and Hard Recovery's price child shows that new value.
        Assert.Equal(500000, ES3.Load<int>("22price"));
        Upgrade.Credits = 500000;
        Button(s, "Iron Heart").Buying();
        Assert.Equal(750000, ES3.Load<int>("22price"));
        Assert.Equal("750000", Launch.Child(Button(s, "Hard Recovery").gameObject, 2).text);
    }

    [Fact]
    public void EveryBranchWalksToSoldOutWithThePurchaseMilestonesAndPanels()
    {
        GameScene s = Launch.Fresh();
        Upgrade.Credits = 100000000;
        s.Shop.SetActive(true);
        var bought = new List<int>();
        // Purchase counts that unlock achievements 5 to 9, matched by position: milestones[i]
        // guards SuccesUnlocked[5 + i].
        int[] milestones = { 1, 5, 10, 15, 26 };
        foreach (string name in GameScene.UpgradeButtons)
        {
            Upgradechecker button = Button(s, name);
            // linkedupgrade is the index the button will sell next, and 26 marks a sold-out
            // branch, so each loop keeps paying until that value is reached.
            while (button.linkedupgrade != 26)
            {
                bought.Add(button.linkedupgrade);
                button.Buying();
                // For example, at upgradebuyed 5, achievements 5 and 6 must be set and 7 to 9 not;
                // BP shows only from 25 purchases on.
                for (int i = 0; i < 5; i++) Assert.Equal(Upgrade.upgradebuyed >= milestones[i], Succes.SuccesUnlocked[5 + i]);
                Assert.Equal(Upgrade.upgradebuyed >= 25, s.BP.activeSelf);
            }
            Assert.Equal("SOLD OUT!", Launch.Child(button.gameObject, 0).text);
            // Finishing For GLORY! shows the hard-mode button and HMP, unlocks achievement 39 and
            // starts Hard_panel_arrive.
            if (name == "For GLORY!")
            {
                Assert.True(s.PS.hardmodeButton.activeSelf && s.HMP.activeSelf && Succes.SuccesUnlocked[39]);
                Assert.Equal("Hard_panel_arrive", s.HMP.GetComponent<Animator>().state);
            }
        }
        // Taken in the order of GameScene.UpgradeButtons, the branches must sell indices 0 to 25
        // once each, in sequence and without gaps.
        Assert.Equal(Enumerable.Range(0, 26), bought);
        Assert.Equal("Bomb_Panel", s.BP.GetComponent<Animator>().state);
        Assert.Equal(1000000, ES3.Load<int>("24price"));
    }

    [Fact]
    public void ThePanelsClipEventPlaysThePanelSound()
    {
        GameScene s = Launch.Fresh();
        // Setting index 21 before the shop opens is enough for HMP to show on activation, with no
        // purchase needed.
        Upgrade.UpgradeUnlocked[21] = true;
        s.Shop.SetActive(true);
        Assert.True(s.HMP.activeSelf);
        // Activation alone must not play Panel_App; the sound comes 0.6 s later from the
        // animation's clip event.
        Assert.NotEqual("Panel_App", Launch.Last(s.Au.AS));
        Launch.Play(0.6f);
        Assert.Equal("Panel_App", Launch.Last(s.Au.AS));

        // A later launch with 25 purchases brings BP in as Buying does.
        Upgrade.UpgradeUnlocked[21] = false;
        // Index 21 is cleared first so that only BP can explain the later Panel_App sound.
        // SaveData runs before Launch.Again so the 25 purchases carry over to the new launch.
        Upgrade.upgradebuyed = 25;
        s.PS.SaveData();
        s = Launch.Again();
        s.Shop.SetActive(true);
        Assert.True(s.BP.activeSelf);
        Assert.Equal("Bomb_Panel", s.BP.GetComponent<Animator>().state);
        Launch.Play(0.6f);
        Assert.Equal("Panel_App", Launch.Last(s.Au.AS));
    }
}
