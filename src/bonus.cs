/*
 * A collectable whose GameObject name sets its reward in Awake. When the "Player" touches it, it
 * plays the pickup sound, adds credits, counts crates, unlocks crate achievements and destroys
 * itself.
 */
using UnityEngine;

public class bonus : MonoBehaviour
{
    /// <summary>
    /// Stays 0 for any object whose name doesn't contain "Crate", so those pickups add no credits.
    /// </summary>
    int giveCredits;
    int invu;

    void Awake()
    {
        if (name.Contains("Crate"))
        {
            // Random.Range with ints excludes the upper bound. The base range is 100–249; with
            // upgrade 15 it is 250–499, with 16 too 500–749, and with 17 too 1200–1499. Upgrades
            // 16 and 17 count only when the tiers before them are owned.
            if (Upgrade.Haveupgrade(15))
            {
                giveCredits = Random.Range(250, 500);
                if (Upgrade.Haveupgrade(16))
                {
                    giveCredits = Random.Range(500, 750);
                    if (Upgrade.Haveupgrade(17))
                    {
                        giveCredits = Random.Range(1200, 1500);
                    }
                }
            }
            else
            {
                giveCredits = Random.Range(100, 250);
            }
        }
        else if (name == "Invu")
        {
            if (Upgrade.Haveupgrade(20))
            {
                // invu is set to 20 only for an object named exactly "Invu" that has upgrade 20;
                // otherwise it stays 0.
                invu = 20;
            }
        }

    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.name=="Player"){
            Camera.main.GetComponent<audio>().Playsound("PU");
            // Credits are added to the saved total and to the current run's tally.
            Upgrade.Credits += giveCredits;
            Upgrade.Creditswinthisrun += giveCredits;
            Debug.Log(giveCredits);
            Debug.Log(Upgrade.Creditswinthisrun);
            Debug.Log(Upgrade.Credits);
            if (name.Contains("Crate"))
            {
                Succes.CratePicked++;
                Succes.CratePickedTOTAL++;
            }
            // These checks run on every pickup, but the counts change only on crates. Thresholds
            // 5/10/15/20 in a run unlock ids 31–34. They are nested, so one pickup can unlock
            // several at once if earlier ones were still locked, for example ids 31 and 32 at a
            // count of 10.
            if (Succes.CratePicked >= 5)
            {
                if (!Succes.SuccesUnlocked[31])
                {
                    Succes.succesPop(31);
                }
                if (Succes.CratePicked >= 10)
                {
                    if (!Succes.SuccesUnlocked[32])
                    {
                        Succes.succesPop(32);
                    }

                    if (Succes.CratePicked >= 15)
                    {
                        if (!Succes.SuccesUnlocked[33])
                        {
                            Succes.succesPop(33);
                        }
                        if (Succes.CratePicked >= 20)
                        {
                            if (!Succes.SuccesUnlocked[34])
                            {
                                Succes.succesPop(34);
                            }
                        }
                    }
                }

            }

            // The all-time crate count unlocks ids 35–38 at 50, 100, 150 and 200 in the same
            // nested way. Each id is popped only while still locked, so it doesn't repeat.
            if (Succes.CratePickedTOTAL >= 50)
            {
                if (!Succes.SuccesUnlocked[35])
                {
                    Succes.succesPop(35);
                }
                if (Succes.CratePickedTOTAL >= 100)
                {
                    if (!Succes.SuccesUnlocked[36])
                    {
                        Succes.succesPop(36);
                    }
                    if (Succes.CratePickedTOTAL >= 150)
                    {
                        if (!Succes.SuccesUnlocked[37])
                        {
                            Succes.succesPop(37);
                        }
                        if (Succes.CratePickedTOTAL >= 200)
                        {
                            if (!Succes.SuccesUnlocked[38])
                            {
                                Succes.succesPop(38);
                            }
                        }
                    }
                }
            }
            // The pickup is destroyed only after it touches the "Player", so any other collider
            // leaves it in place.
            Destroy(gameObject);
        }
    }
}
