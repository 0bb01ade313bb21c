/*
 * Drives one shop button. The GameObject's name selects a branch of upgrades, and the unlocked
 * flags select which tier the button offers now. The button's name, description and price labels
 * are then filled in. The button offers the first locked tier of its branch. Once the last tier is
 * owned, it becomes non-interactable and points at the sold-out index 26. Buying spends credits,
 * marks the offered index unlocked, saves the flags, reruns Check to move to the next tier, and
 * raises achievements by purchase count. All buttons share Upgrade's static lists and the
 * Player_Stat on the main camera.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Upgradechecker : MonoBehaviour
{

    /// <summary>
    /// Index into Upgrade's lists for the upgrade this button sells now; 26 means the branch is
    /// sold out. Check overwrites it for every name it recognises.
    /// </summary>
    public int linkedupgrade;

    /// <summary>
    /// Player_Stat from the main camera. It is assigned at the start of Check, so Check must run
    /// before anything that reads it.
    /// </summary>
    Player_Stat PS;
    
    void Awake()
    {
        // Must run first because it assigns PS, which the next line reads.
        Check();
       PS.CT.text = Upgrade.Credits.ToString();
        // Reopening the shop after 25 or more purchases shows the bomb panel. Its intro animation
        // plays only if the panel was hidden.
        if (Upgrade.upgradebuyed >= 25)
        {
            if (PS.BP.activeSelf == false)
            {
                PS.BP.SetActive(true);
                PS.BP.GetComponent<Animator>().Play("Bomb_Panel");
            }
        }
    }

    /// <summary>
    /// Walks the tier chain for this button's name. Example: for "Give A Heart" with 2 and 3 owned
    /// but not 4, linkedupgrade ends at 4 and the button shows "Give a heart III" for 110000. A
    /// name matching no branch leaves linkedupgrade as it was, and the labels use that value.
    /// </summary>
    void Check()
    {
        PS = Camera.main.GetComponent<Player_Stat>();
        // Two tiers, indices 0 and 1.
        if (name == "Resistance")
        {
            if (Upgrade.Haveupgrade(0))
            {
                linkedupgrade = 1;

                if (Upgrade.Haveupgrade(1))
                {
                    GetComponent<Button>().interactable = false;
                    linkedupgrade = 26;
                }
            }
            else
            {
                linkedupgrade = 0;
            }
        }
        else if (name == "Give A Heart")
        {
            if (Upgrade.Haveupgrade(2))
            {
                linkedupgrade = 3;
                if (Upgrade.Haveupgrade(3))
                {
                    linkedupgrade = 4;
                    if (Upgrade.Haveupgrade(4))
                    {
                        GetComponent<Button>().interactable = false;
                        linkedupgrade = 26;
                    }
                }
            }
            else
            {
                linkedupgrade = 2;
            }
        }
        else if (name == "Speed Up!")
        {
            if (Upgrade.Haveupgrade(5))
            {
                linkedupgrade = 6;
                if (Upgrade.Haveupgrade(6))
                {
                    linkedupgrade = 7;
                    if (Upgrade.Haveupgrade(7))
                    {
                        GetComponent<Button>().interactable = false;
                        linkedupgrade = 26;
                    }
                }
            }
            else
            {
                linkedupgrade = 5;
            }
        }
        else if (name == "Better Brake")
        {
            if (Upgrade.Haveupgrade(8))
            {
                linkedupgrade = 9;
                if (Upgrade.Haveupgrade(9))
                {
                    linkedupgrade = 10;
                    if (Upgrade.Haveupgrade(10))
                    {
                        GetComponent<Button>().interactable = false;
                        linkedupgrade = 26;
                    }
                }
            }
            else
            {
                linkedupgrade = 8;
            }
        }
        else if (name == "Credit Machine")
        {
            // Four tiers, indices 11 to 14, one more than the other tiered branches.
            if (Upgrade.Haveupgrade(11))
            {
                linkedupgrade = 12;
                if (Upgrade.Haveupgrade(12))
                {
                    linkedupgrade = 13;
                    if (Upgrade.Haveupgrade(13))
                    {
                        linkedupgrade = 14;
                        if (Upgrade.Haveupgrade(14))
                        {
                            GetComponent<Button>().interactable = false;
                            linkedupgrade = 26;
                        }
                    }
                }
            }
            else
            {
                linkedupgrade = 11;
            }
        }
        else if (name == "A pouch of Credits")
        {
            if (Upgrade.Haveupgrade(15))
            {
                linkedupgrade = 16;
                if (Upgrade.Haveupgrade(16))
                {
                    linkedupgrade = 17;
                    if (Upgrade.Haveupgrade(17))
                    {
                        GetComponent<Button>().interactable = false;
                        linkedupgrade = 26;
                    }
                }
            }
            else
            {
                linkedupgrade = 15;
            }
        }
        else if (name == "Recovery")
        {
            if (Upgrade.Haveupgrade(18))
            {
                linkedupgrade = 19;
                if (Upgrade.Haveupgrade(19))
                {
                    linkedupgrade = 20;
                    if (Upgrade.Haveupgrade(20))
                    {
                        GetComponent<Button>().interactable = false;
                        linkedupgrade = 26;
                    }
                }
            }
            else
            {
                linkedupgrade = 18;
            }
        }
        else if (name == "For GLORY!")
        {
            // Owning index 21 pops achievement 39, turns on the hard-mode button and shows the
            // hard-mode panel if it is hidden. This runs on every Check of this button while the
            // upgrade is owned, not only at purchase.
            if (Upgrade.Haveupgrade(21))
            {
                GetComponent<Button>().interactable = false;
                linkedupgrade = 26;
                Succes.succesPop(39);
                Camera.main.GetComponent<Player_Stat>().hardmodeButton.SetActive(true);
                if (PS.HMP.activeSelf == false)
                {
                    PS.HMP.SetActive(true);
                    PS.HMP.GetComponent<Animator>().Play("Hard_panel_arrive");
                }
            }
            else
            {
                linkedupgrade = 21;
            }
        }
        else if (name == "Hard Crate")
        {
            // The saved price replaces the list's default, because CheckHardB raises and saves
            // these three prices.
            Upgrade.Price[22] = ES3.Load<int>("22price");
            linkedupgrade = 22;
            if (Upgrade.Haveupgrade(22))
            {
                linkedupgrade = 22;
                GetComponent<Button>().interactable = false;
                linkedupgrade = 26;
            }
        }
        else if (name == "Hard Recovery")
        {
            Upgrade.Price[23] = ES3.Load<int>("23price");
            linkedupgrade = 23;
            if (Upgrade.Haveupgrade(23))
            {
                GetComponent<Button>().interactable = false;
                linkedupgrade = 26;
            }
        }
        else if (name == "Iron Heart")
        {
            Upgrade.Price[24] = ES3.Load<int>("24price");
            linkedupgrade = 24;
            Debug.Log(linkedupgrade);
            if (Upgrade.Haveupgrade(24))
            {
                GetComponent<Button>().interactable = false;
                linkedupgrade = 26;
            }
        }
        else if (name == "Ultimate defence")
        {
            // No saved price is loaded here, so the price stays at the list's 3000000.
            linkedupgrade = 25;
            if (Upgrade.Haveupgrade(25))
            {
                GetComponent<Button>().interactable = false;
                linkedupgrade = 26;
            }
        }
       

        // The children are read by position: 0 is the name text, 1 the description, 2 the price.
        transform.GetChild(0).GetComponent<Text>().text = Upgrade.UpradeName[linkedupgrade];
        transform.GetChild(1).GetComponent<Text>().text = Upgrade.DescriptionUpgrade[linkedupgrade];

        // A zero price, as for the sold-out entry 26, hides the price label instead of showing 0.
        if (Upgrade.Price[linkedupgrade] == 0)
        {
            transform.GetChild(2).gameObject.SetActive(false);
        }
        else
        {
            transform.GetChild(2).GetComponent<Text>().text = Upgrade.Price[linkedupgrade].ToString();

        }
        
    }

    /// <summary>
    /// Click handler. The test allows spending down to exactly zero: with 15000 credits and a price
    /// of 15000, the purchase goes through and leaves 0.
    /// </summary>
    public void Buying()
    {

        if (Upgrade.Credits - Upgrade.Price[linkedupgrade] >= 0)
        {
            Upgrade.upgradebuyed++;
            Debug.LogWarning("Upgrade buyed : "+ Upgrade.upgradebuyed);
            Camera.main.GetComponent<audio>().Playsound("Confirm");
            Upgrade.Credits -= Upgrade.Price[linkedupgrade];
            // Setting the flag before Check lets Check advance the button to the next tier or to
            // 26. After Check, linkedupgrade no longer names the upgrade just bought.
            Upgrade.UpgradeUnlocked[linkedupgrade] = true;
            Check();
            Debug.Log(Upgrade.Credits);
            // The whole flag list is saved after every purchase.
            ES3.Save<List<bool>>("Upgrade", Upgrade.UpgradeUnlocked);
            if(Upgrade.upgradebuyed == 1)
            {
                Succes.succesPop(5);
            }
            if (Upgrade.upgradebuyed == 5)
            {
                Succes.succesPop(6);
            }
            if (Upgrade.upgradebuyed == 10)
            {
                Succes.succesPop(7);
            }
            if (Upgrade.upgradebuyed == 15)
            {
                Succes.succesPop(8);
            }
            // 26 matches the number of buyable entries, indices 0 to 25.
            if (Upgrade.upgradebuyed == 26)
            {
                Succes.succesPop(9);
            }
            // Fires only when the count reaches 26 while Succes.succesunlocked is exactly 46.
            if (Upgrade.upgradebuyed == 26 && Succes.succesunlocked == 46)
            {
                Succes.succesPop(45);
            }
            // Saved after the flag list, once credits and flags are both updated.
            PS.SaveData();
        }
        else
        {
            // A refused purchase only plays a sound; credits, flags and linkedupgrade stay as they
            // were.
            Camera.main.GetComponent<audio>().Playsound("back");
        }


        // This runs whether or not the purchase succeeded. Below 25 purchases, a hard-mode button
        // that was just bought (Check moved it to 26, sold out) calls CheckHardB, so a refused
        // click leaves the prices.
        if (Upgrade.upgradebuyed >= 25)
        {

            if (PS.BP.activeSelf == false)
            {
                PS.BP.SetActive(true);
                PS.BP.GetComponent<Animator>().Play("Bomb_Panel");
            }

        }
        else if (linkedupgrade == 26)
        {
            if (name == "Hard Crate")
            {
                CheckHardB();
            }
            else if (name == "Hard Recovery")
            {
                CheckHardB();
            }
            else if (name == "Iron Heart")
            {
                CheckHardB();
            }
        }
        
        // Refreshed on both the success and refusal paths.
        PS.CT.text = Upgrade.Credits.ToString();
    }

    /// <summary>
    /// Buying any one of the three hard-mode upgrades raises all three prices by 250000 and saves
    /// them. Example: from 500000 each, buying Hard Crate leaves the other two at 750000, and after
    /// a second purchase the last one costs 1000000. GameObject.Find returns only active objects
    /// with these exact names. The bought button's own price label was hidden by Check, so its new
    /// text is not shown.
    /// </summary>
    public void CheckHardB()
    {
        Upgrade.Price[22] += 250000;
        Upgrade.Price[23] += 250000;
        Upgrade.Price[24] += 250000;
        ES3.Save<int>("22price", Upgrade.Price[22]);
        ES3.Save<int>("23price", Upgrade.Price[23]);
        ES3.Save<int>("24price", Upgrade.Price[24]);

        GameObject.Find("Hard Crate").transform.GetChild(2).GetComponent<Text>().text = Upgrade.Price[22].ToString();
        GameObject.Find("Hard Recovery").transform.GetChild(2).GetComponent<Text>().text = Upgrade.Price[23].ToString();
        GameObject.Find("Iron Heart").transform.GetChild(2).GetComponent<Text>().text = Upgrade.Price[24].ToString();
    }
}
