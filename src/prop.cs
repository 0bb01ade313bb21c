/*
 * When a trigger is entered while the game is running, this object either counts as an avoided
 * obstacle or hurts the player. An avoided obstacle updates counters on the static Succes class
 * and unlocks milestone achievements before the object destroys itself. Contact with the player,
 * for objects tagged Props, plays a hit sound and removes one life. Start fetches Player_Stat from
 * the main camera, and OnTriggerEnter depends on that reference.
 */
using UnityEngine;

public class prop : MonoBehaviour {

    #region private
    Player_Stat PS;
    #endregion

    // Use this for initialization
    void Start ()
    {
        // OnTriggerEnter dereferences PS, so if the main camera has no Player_Stat, the first
        // contact throws.
        PS = Camera.main.GetComponent<Player_Stat>();
    }

    void OnTriggerEnter(Collider other)
    {
        #region Get InBound
        // All contacts are ignored while GameOn is false.
        if (PS.GameOn)
        {
            // A collider named exactly "Bound_" means the obstacle was passed. Both
            // Obstacleavoided and ObstacleavoidedTOTAL grow by one and are checked against
            // separate thresholds.
            if (other.name == "Bound_")
            {
                Succes.Obstacleavoided++;
                Succes.ObstacleavoidedTOTAL++;

                #region Avoid ~ succes handle
                // Thresholds are nested, so a higher milestone is tested only once the lower ones
                // are met. For example, at 300, ids 22, 23 and 24 are checked, and 25 is not. Each
                // call to succesPop is guarded by its SuccesUnlocked flag.
                if (Succes.Obstacleavoided >= 100)
                {
                    if (!Succes.SuccesUnlocked [22])
                    {
                        Succes.succesPop(22);
                    }

                    if (Succes.Obstacleavoided >= 200)
                    {
                        if (!Succes.SuccesUnlocked [23])
                        {
                            Succes.succesPop(23);
                        }

                        if (Succes.Obstacleavoided >= 300)
                        {
                            if (!Succes.SuccesUnlocked [24])
                            {
                                Succes.succesPop(24);
                            }

                            if (Succes.Obstacleavoided >= 500)
                            {
                                if (!Succes.SuccesUnlocked[25])
                                {
                                    Succes.succesPop(25);
                                }
                            }
                        }
                    }
                }

                // The same ladder applies to the total counter: 1000, 1500, 2500, 3500 and 5000
                // map to ids 26 through 30.
                if (Succes.ObstacleavoidedTOTAL >= 1000)
                {
                    if (!Succes.SuccesUnlocked [26])
                    {
                        Succes.succesPop(26);
                    }

                    if (Succes.ObstacleavoidedTOTAL >= 1500)
                    {
                        if (!Succes.SuccesUnlocked [27])
                        {
                            Succes.succesPop(27);
                        }

                        if (Succes.ObstacleavoidedTOTAL >= 2500)
                        {
                            if (!Succes.SuccesUnlocked [28])
                            {
                                Succes.succesPop(28);
                            }

                            if (Succes.ObstacleavoidedTOTAL >= 3500)
                            {
                                if (!Succes.SuccesUnlocked [29])
                                {
                                    Succes.succesPop(29);
                                }

                                if (Succes.ObstacleavoidedTOTAL >= 5000)
                                {
                                    if (!Succes.SuccesUnlocked[30])
                                    {
                                        Succes.succesPop(30);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                // The object is removed once its avoidance has been counted.
                Destroy (gameObject);
            }
            #endregion

            #region Avoid
            else if (other.name == "Player")
            {
                // Only objects tagged Props cost a life, and other tags pass through the player
                // harmlessly.
                if (tag == "Props")
                {
                    // The integer Random.Range excludes its maximum, so rando is 1 or 2 and the
                    // sound played is "E1" or "E2".
                    int rando = Random.Range(1, 3);
                    Camera.main.GetComponent<audio>().Playsound("E" + rando);
                    PS.ChangeLife(-1);
                }
            }
            #endregion
        }
    }
}
