/*
 * Runs one endless-runner session along with its menus, adverts and saved progress. Awake caches
 * scene objects, loads the ES3 save or writes a first one, extends the obstacle lists from owned
 * upgrades and shows the main menu. Startgame resets the run and applies upgrade tiers, then
 * starts CountDown (or an advert every few runs, whose callback starts it). CountDown sets GameOn,
 * and Update then moves this object forward, advances the clock, meter and score, and spawns
 * obstacles under PropsList. When Life drops to zero, GameOver folds the run into lifetime totals,
 * awards credits and achievements through the static Succes and Upgrade classes, and saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Player_Stat : MonoBehaviour
{
    /// <summary>
    /// Audio helper on this object. AM is the music source, whose volume, pitch and playback this
    /// class drives. AS is the effects source, whose pitch CountDown bends before each Playsound.
    /// </summary>
    audio Au;
    /// <summary>
    /// Holds the most recently spawned obstacle and is reused by both spawn paths in Update.
    /// </summary>
    GameObject NP;
    //for the shield 
    public GameObject Shield;
    public bool InputKey;
    //all prefabs put here will spawn in the world
    public List<GameObject> Obstacle;
    /// <summary>
    /// Update spawns from ObstacleHard in hard mode and from Obstacle otherwise. Initialize may
    /// append to either list.
    /// </summary>
    public List<GameObject> ObstacleHard;
    
    /// <summary>
    /// Appended to the normal list by Initialize when upgrade 20 is owned.
    /// </summary>
    public GameObject InvuGO;
    /// <summary>
    /// Each entry is appended to the hard-mode list by Initialize when upgrade 22 is owned.
    /// </summary>
    public List<GameObject> CreditsGO;

    /// <summary>
    /// Awake replaces any inspector value with the Canvas/ReturnMM child.
    /// </summary>
    public GameObject ReturnMM;

    /// <summary>
    /// Handed to Succes.SBP in Awake.
    /// </summary>
    public GameObject SBP;
    /// <summary>
    /// Forward movement in units per second. In normal mode it comes from the slider via Speed, and
    /// in hard mode Update forces it to 50 every frame.
    /// </summary>
    public float speed;
    /// <summary>
    /// Meters between bonus lives, compared against meter rather than score. The huge value means
    /// no bonus is reached without upgrades; Startgame lowers it to 4000, 3000 or 1500.
    /// </summary>
    int scoretobonus = 999999999;
    /// <summary>
    /// Divisor turning score into credits at GameOver, using integer division. Startgame sets it
    /// between 50 and 15; for example, a score of 1234 at 50 gives 24 credits.
    /// </summary>
    int scoretoCredit = 999999999;
    /// <summary>
    /// Number of 0.1 s waits in Invulnerable, so 10 gives about 1 s and 25 gives about 2.5 s
    /// without a collider.
    /// </summary>
    int frameinvul = 10;
    /// <summary>
    /// True from the end of CountDown until lives run out. Update only moves, scores and spawns
    /// while it is set.
    /// </summary>
    public bool GameOn;
    /// <summary>
    /// Startgame sets this to 3, 4 or 5, so the initial 5 only matters before the first run.
    /// </summary>
    int Life = 5;
    /// <summary>
    /// Next meter mark at which Update grants a life.
    /// </summary>
    int disttobonus;
    Slider Sli_speed;
    /// <summary>
    /// Seconds spent continuously at slider speed 75 or 15. It is cleared as soon as speed leaves
    /// both values.
    /// </summary>
    private float timetotalinspeed = 0f;
    private bool beingatspeed;
    /// <summary>
    /// Meter mark for the next main spawn. Update spawns once meter reaches futurpop + 3.
    /// </summary>
    float futurpop = 150;
    public Text CT;
    float Timepassed;
    GameObject Player;
    /// <summary>
    /// Pop and Pop2 each define a spawn rectangle: their localScale x and y give the half-width and
    /// half-height around the origin, and their world z gives the spawn depth.
    /// </summary>
    GameObject Pop;
    GameObject Pop2;
    Vector3 CamMoving;
    Vector3 Moving;
    public bool Rand_Col = true;
    Color Col;
    public int score;
    public int meter;
    /// <summary>
    /// Run clock. sec is a float that rolls into min at 60, and min rolls into hour at 60.
    /// </summary>
    int hour = 0;
    int min = 0;
    public float sec;
    Text Text_;
    Text Score_UI;
    Text Live_UI;
    GameObject Button_;
    /// <summary>
    /// Lifetime play time, kept normalised so seconds and minutes stay below 60 after each
    /// GameOver. Runs in both modes add to these.
    /// </summary>
    int sectotal;
    int mintotal;
    int hourtotal;
    /// <summary>
    /// Lifetime play time for hard-mode runs only, normalised the same way.
    /// </summary>
    int hardmodesectotal;
    int hardmodemintotal;
    int hardmodehourtotal;
    public int metertotal;
    int Cursuccshowing;
    int placeinqueue;
    /// <summary>
    /// Parent of every spawned obstacle, so clearing its children removes them all.
    /// </summary>
    Transform ListProps;
    GameObject MM;
    GameObject SuccesMen;
    public GameObject hardmodeButton;
    GameObject UpgradeMen;
    public Text stat;
    public bool Black_White;
    public bool Transition;
    public GameObject OptionT;
    public GameObject HMC;
    public GameObject HMP;
    /// <summary>
    /// Largest meter gap between main spawns; each gap is drawn between half of this and this.
    /// Startgame sets it to 5 (normal) or 1 (hard), and Update tightens it at minutes 1, 4 and 6.
    /// </summary>
    float Futpopmax = 150;
    public GameObject BP;
    /// <summary>
    /// Shown for three seconds at startup by Pub and activated before each Application.Quit call.
    /// </summary>
    public GameObject BC;
    /// <summary>
    /// Runs left before an advert. Startgame decrements it after every call, so starting from 5 the
    /// runs at 5, 4, 3, 2 and 1 play directly and the sixth call, at 0, shows an advert instead. A
    /// finished advert resets it to 5.
    /// </summary>
    int playbeforead = 5;
    public bool NONE;
    public bool hardmode;

    /// <summary>
    /// Writes every persistent value under a fixed ES3 key. LoadData reads the same keys back, so a
    /// key added here must be added there too.
    /// </summary>
    public void SaveData()
    {
        ES3.Save<List<bool>>("SuccesBool", Succes.SuccesUnlocked);
        ES3.Save<List<bool>>("Upgrade", Upgrade.UpgradeUnlocked);

        ES3.Save<int>("Credits", Upgrade.Credits);
        ES3.Save<int>("sec", sectotal);
        ES3.Save<int>("min", mintotal);
        ES3.Save<int>("hour", hourtotal);
        ES3.Save<int>("PBR", playbeforead);
        ES3.Save<int>("hardsec", hardmodesectotal);
        ES3.Save<int>("hardmin", hardmodemintotal);
        ES3.Save<int>("hardhour", hardmodehourtotal);
        ES3.Save<int>("Upgrab", Upgrade.upgradebuyed);

        ES3.Save<float>("MV", Au.AM.volume);
        ES3.Save<float>("SV", Au.AS.volume);
        ES3.Save<int>("MeterTotal", metertotal);
        // Only prices 22, 23 and 24 persist; other entries keep whatever the Upgrade class starts
        // with.
        ES3.Save<int>("22price", Upgrade.Price[22]);
        ES3.Save<int>("23price", Upgrade.Price[23]);
        ES3.Save<int>("24price", Upgrade.Price[24]);
        Refreshstat();
    }
    /// <summary>
    /// Mirror of SaveData. It runs from Awake only when the save file exists, and Au must already
    /// be assigned because volumes are written straight onto the sources.
    /// </summary>
    public void LoadData()
    {
        // Replaces the static achievement and upgrade lists wholesale with the loaded ones.
        Succes.SuccesUnlocked = ES3.Load<List<bool>>("SuccesBool");
        Upgrade.UpgradeUnlocked = ES3.Load<List<bool>>("Upgrade");

        Upgrade.Credits = ES3.Load<int>("Credits");
        sectotal = ES3.Load<int>("sec");
        mintotal = ES3.Load<int>("min");
        hourtotal = ES3.Load<int>("hour");
        playbeforead = ES3.Load<int>("PBR");
        hardmodesectotal = ES3.Load<int>("hardsec");
        hardmodemintotal = ES3.Load<int>("hardmin");
        hardmodehourtotal = ES3.Load<int>("hardhour");
        Upgrade.upgradebuyed = ES3.Load<int>("Upgrab");
        Au.AM.volume = ES3.Load<float>("MV");
        Au.AS.volume = ES3.Load<float>("SV");
        metertotal = ES3.Load<int>("MeterTotal");
        Upgrade.Price[22] = ES3.Load<int>("22price");
        Upgrade.Price[23] = ES3.Load<int>("23price");
        Upgrade.Price[24] = ES3.Load<int>("24price");
        Refreshstat();
    }
    /// <summary>
    /// Sets the mode flag that Startgame, ChangeLife, Update and the advert callback read on their
    /// next use.
    /// </summary>
    public void Hardmode(bool O)
    {
        hardmode = O;
    }

    /// <summary>
    /// Saves first, then shows an advert. HandleShowResult quits only when the advert finishes or
    /// fails, so a skipped advert leaves the game running.
    /// </summary>
    public void Quit()
    {
        SaveData();
        launchad("Quit");
    }

    /// <summary>
    /// Starts the advert whose callback, Adandstart, begins the run in place of Startgame's direct
    /// countdown.
    /// </summary>
    public void Adtime()
    {
        launchad("autre");
    }
    /// <summary>
    /// "Quit" routes the result to HandleShowResult, and any other string routes it to Adandstart.
    /// Both paths show the same rewarded placement.
    /// </summary>
    void launchad(string Type)
    {
        if (Type == "Quit")
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;

            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = Adandstart;

            Advertisement.Show("rewardedVideo", options);
        }
    }
    /// <summary>
    /// On a finished advert, resets the advert counter and starts the run as Startgame would. In
    /// hard mode it plays track "TB" at the current pitch rather than "TA".
    /// </summary>
    void Adandstart(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");
            playbeforead = 5;
            StartCoroutine(CountDown());
            Au.AM.Stop();
            if (hardmode)
            {
                Au.PlayMusic("TB");
            }
            else
            {
                Au.PlayMusic("TA");
            }
            StartCoroutine(fade(true));

        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");

        }
        if (result != ShowResult.Finished)
        {
            // Startgame hid the menu, so it is shown again.
            MM.SetActive(true);
            Button_.SetActive(true);
            CheckMenuUnlock();
        }
    }
    /// <summary>
    /// Activates BC and quits after a finished or failed advert. A skipped advert does nothing.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");
            BC.SetActive(true);
            Application.Quit();
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
            BC.SetActive(true);
            Application.Quit();
        }
    }
    /// <summary>
    /// Clears every achievement and upgrade flag, credits, distance and play-time totals, then
    /// saves and quits. The advert counter, prices 22–24 and Succes.ObstacleavoidedTOTAL are left
    /// untouched and are saved as they stand.
    /// </summary>
    public void Reset(GameObject Im)
    {
        BC.SetActive(true);
        for (int i = 0; i < Succes.SuccesUnlocked.Count; i++)
        {
            // Indexes SuccesName with the SuccesUnlocked count, so the name list must be at least
            // as long.
            Debug.Log(Succes.SuccesName[i]);
            Succes.SuccesUnlocked[i] = false;
        }
        for (int i = 0; i < Upgrade.UpgradeUnlocked.Count; i++)
        {
            Debug.Log(Upgrade.UpradeName[i]);

            Upgrade.UpgradeUnlocked[i] = false;
        }
        Upgrade.Credits = 0;
        Upgrade.upgradebuyed = 0;
        metertotal = 0;
        sectotal = 0;
        mintotal = 0;
        hourtotal = 0;
        hardmodesectotal = 0;
        hardmodemintotal = 0;
        hardmodehourtotal = 0;
        SuccesMen.SetActive(false);
        UpgradeMen.SetActive(false);
        hardmodeButton.SetActive(false);
        Im.SetActive(false);
        SaveData();
        Application.Quit();
    }

    /// <summary>
    /// Keeps BC visible for the first three seconds after Awake.
    /// </summary>
    IEnumerator Pub()
    {
        BC.SetActive(true);
        yield return new WaitForSeconds(3f);
        BC.SetActive(false);
    }

    /// <summary>
    /// Lookup order matters: Au must be assigned before LoadData or SaveData touch the volumes, and
    /// every Find depends on the exact child names under this object's Canvas.
    /// </summary>
    void Awake()
    {
        Advertisement.Initialize("YOUR_GAME_ID");
        StartCoroutine(Pub());
        Au = GetComponent<audio>();
        Succes.SBP = SBP;
        // Overrides any inspector reference with the child found by name.
        ReturnMM = this.transform.Find("Canvas").Find("ReturnMM").gameObject;
        ReturnMM.SetActive(false);
        MM = this.transform.Find("Canvas").Find("Main_MENU").gameObject;
        SuccesMen = MM.transform.Find("Succes").gameObject;
        UpgradeMen = MM.transform.Find("Upgrade").gameObject;
        hardmodeButton = this.transform.Find("Canvas").Find("Hard mode ON").gameObject;
        // Found by global name. Later code relies on its parent, its first child's Animator and
        // its BoxCollider.
        Player = GameObject.Find("Player");
        Pop = this.transform.Find("Pop").gameObject;
        Pop2 = this.transform.Find("Pop2").gameObject;
        Text_ = this.transform.Find("Canvas").Find("CDT").GetComponent<Text>();
        Button_ = this.transform.Find("Canvas").Find("Start").gameObject;
        ListProps = GameObject.Find("PropsList").transform;
        Score_UI = this.transform.Find("Canvas").Find("UI").Find("Score").GetComponent<Text>();
        Live_UI = this.transform.Find("Canvas").Find("UI").Find("Live").GetComponent<Text>();
        Sli_speed = this.transform.Find("Canvas").Find("UI").Find("SpeedSlid").GetComponent<Slider>();
        // Hides the in-run UI panel, which is the parent of the score text, until CountDown shows
        // it.
        Score_UI.transform.parent.gameObject.SetActive(false);
        HMC.SetActive(false);
        // A first launch writes the default values, so every key that LoadData and fade read
        // exists from then on.
        if (ES3.FileExists("Saveddata.FG"))
        {
            LoadData();
        }
        else
        {
            SaveData();
        }
        Initialize();
        Mainmenu(false);

    }

    /// <summary>
    /// Builds the stats text in three tiers, each assignment replacing the last. The base text is
    /// always shown, the achievement count is added once achievement 0 is unlocked, and the upgrade
    /// count is added once achievement 4 is unlocked as well.
    /// </summary>
    public void Refreshstat()
    {

        stat.text = "You've played a total of : " + hourtotal + "h " + mintotal + "min " + sectotal + "sec" + "\n" +
                                "Avoiding " + Succes.ObstacleavoidedTOTAL + " Obstacle in total" + "\n" +
                                "Collecting " + Upgrade.Credits + " Credits... but for what?";

        if (Succes.SuccesUnlocked[0] == true)
        {

            stat.text = "You've played a total of : " + hourtotal + "h " + mintotal + "min " + sectotal + "sec" + "\n" +
                              "Avoiding " + Succes.ObstacleavoidedTOTAL + " Obstacle in total" + "\n" +
                              "Collecting " + Upgrade.Credits + " Credits... but for what?" + "\n" +
                              "So far you find " + Succes.succesunlocked + " succes !";
            if (Succes.SuccesUnlocked[4] == true)
            {

                stat.text = "You've played a total of : " + hourtotal + "h " + mintotal + "min " + sectotal + "sec" + "\n" +
                                   "Avoiding " + Succes.ObstacleavoidedTOTAL + " Obstacle in total" + "\n" +
                                   "Collecting " + Upgrade.Credits + " Credits, and buy " + Upgrade.upgradebuyed + " neat upgrade ! " + "\n" +
                                   "So far you find " + Succes.succesunlocked + " succes !";


            }

        }
    }

    /// <summary>
    /// With false (startup or after a run), it hides the run UI and restarts menu music with a
    /// fade-in. With true, it only saves the current volumes so that fade picks them up. Both paths
    /// refresh which menu buttons are visible.
    /// </summary>
    public void Mainmenu(bool fromothermenu)
    {
        if (fromothermenu == false)
        {
            Au.AM.pitch = 1;
            Score_UI.transform.parent.gameObject.SetActive(false);
            Au.AM.Stop();
            Au.PlayMusic("MM");
            StartCoroutine(fade(true));

            Au.AM.pitch = 1f;
            Refreshstat();
        }
        else
        {
            ES3.Save<float>("MV", Au.AM.volume);
            ES3.Save<float>("SV", Au.AS.volume);
        }

        CheckMenuUnlock();
    }
    /// <summary>
    /// Appends to the spawn lists permanently. It runs from Awake with the loaded upgrade state, so
    /// upgrades bought later in the session are not added here, and a second call would add
    /// duplicate entries.
    /// </summary>
    public void Initialize()
    {
        if (hardmode == false)
        {
            if (Upgrade.Haveupgrade(20) == true)
            {
                Obstacle.Add(InvuGO);
            }
        }

        if (Upgrade.Haveupgrade(22) == true)
        {
            foreach (GameObject Poscred in CreditsGO)
            {
                ObstacleHard.Add(Poscred);
            }

        }

        Refreshstat();

    }
    /// <summary>
    /// Shows the achievement menu after achievement 0, the upgrade menu after achievement 4 and the
    /// hard-mode button after upgrade 21.
    /// </summary>
    public void CheckMenuUnlock()
    {
        if (Succes.SuccesUnlocked[0] == false)
        {
            SuccesMen.SetActive(false);
        }
        else
        {

            SuccesMen.SetActive(true);

        }
        if (Succes.SuccesUnlocked[4] == false)
        {
            UpgradeMen.SetActive(false);
        }
        else
        {
            UpgradeMen.SetActive(true);
        }
        if (Upgrade.UpgradeUnlocked[21] == false)
        {
            hardmodeButton.SetActive(false);

        }
        else
        {
            hardmodeButton.SetActive(true);
        }

    }
    /// <summary>
    /// Adds LTC to Life. A loss then starts an invulnerability window: in normal mode with upgrade
    /// 25, every prop is also cleared; hard mode uses the full frameinvul only with upgrade 23 and
    /// 5 steps (0.5 s) otherwise.
    /// </summary>
    public void ChangeLife(int LTC)
    {


        Life += LTC;
        if (LTC < 0)
        {

            if (Upgrade.UpgradeUnlocked[25] == true && hardmode == false)
            {
                foreach (Transform child in ListProps)
                {
                    Destroy(child.gameObject);
                    // Assigned inside the loop, so the next spawn mark moves to 150 m ahead only
                    // when at least one prop existed.
                    futurpop = 150 + meter;
                }
                StartCoroutine(Invulnerable(frameinvul, true));

            }
            else
            {



                if (hardmode == false)
                {
                    StartCoroutine(Invulnerable(frameinvul, false));
                }
                else
                {
                    if (Upgrade.Haveupgrade(23) == true)
                    {
                        StartCoroutine(Invulnerable(frameinvul, false));
                    }
                    else
                    {
                        StartCoroutine(Invulnerable(5, false));
                    }
                }
            }

        }
        // Refreshed for gains from the distance bonus as well as for losses.
        Live_UI.text = "Life : " + Life.ToString();
    }
    /// <summary>
    /// Life has already been changed by ChangeLife here. From 3 lives, a hit leaves 2 and plays
    /// Flash; from 2, a hit leaves 1 and plays Die; at 0, neither plays. The collider is off for
    /// repetition × 0.1 s.
    /// </summary>
    IEnumerator Invulnerable(int repetition, bool ud)
    {

        Player.GetComponent<BoxCollider>().enabled = false;
        if (Life > 1)
        {
            Shield.GetComponent<Animator>().Play("Flash");
        }
        else if (Life == 1)
        {
            Shield.GetComponent<Animator>().Play("Die");
        }



        for (int i = 0; i < repetition; i++)
        {
            yield return new WaitForSeconds(0.1f);
        }
        Player.GetComponent<BoxCollider>().enabled = true;
        yield break;
    }
    /// <summary>
    /// "UNPARENT" detaches the player and turns off root motion on the camera Animator. Any other
    /// string reattaches the player under this object and turns root motion back on.
    /// </summary>
    public void Unparent(string T)
    {

        if (T == "UNPARENT")
        {
            Camera.main.GetComponent<Animator>().applyRootMotion = false;
            Player.transform.parent = null;
        }
        else
        {
            Player.transform.SetParent(this.transform);
            Camera.main.GetComponent<Animator>().applyRootMotion = true;
        }
    }
    /// <summary>
    /// Lowers music pitch by 0.02 every 0.08 s. GameOver passes 10, which drops the pitch by 0.2
    /// over about 0.8 s.
    /// </summary>
    IEnumerator SlowTempo(int fade)
    {
        for (int i = 0; i < fade; i++)
        {
            yield return new WaitForSeconds(0.08f);
            Au.AM.pitch -= 0.02f;
        }
    }

    public void Fadeout()
    {
        StartCoroutine(fade(false));
    }

    /// <summary>
    /// Steps music volume in 0.1 s increments using the saved "MV" value rather than the live
    /// volume. With MV = 0.6, a fade-in goes 0, 0.1, 0.12, 0.15, 0.2, 0.3, 0.4, 0.6.
    /// </summary>
    public IEnumerator fade(bool fadein)
    {
        if (fadein == true)
        {
            Au.AM.volume = 0;
            yield return new WaitForSeconds(0.1f);

            Au.AM.volume = ES3.Load<float>("MV") / 6;
            yield return new WaitForSeconds(0.1f);

            Au.AM.volume = ES3.Load<float>("MV") / 5;
            yield return new WaitForSeconds(0.1f);

            Au.AM.volume = ES3.Load<float>("MV") / 4;
            yield return new WaitForSeconds(0.1f);

            Au.AM.volume = ES3.Load<float>("MV") / 3;
            yield return new WaitForSeconds(0.1f);

            Au.AM.volume = ES3.Load<float>("MV") / 2;
            yield return new WaitForSeconds(0.1f);

            Au.AM.volume = ES3.Load<float>("MV") / 1.5f;
            yield return new WaitForSeconds(0.1f);

            Au.AM.volume = ES3.Load<float>("MV");

        }
        else
        {
            yield return new WaitForSeconds(0.1f);

            Au.AM.volume = ES3.Load<float>("MV") / 1.5f;
            yield return new WaitForSeconds(0.1f);

            Au.AM.volume = ES3.Load<float>("MV") / 2;
            yield return new WaitForSeconds(0.1f);

            Au.AM.volume = ES3.Load<float>("MV") / 3;
            yield return new WaitForSeconds(0.1f);

            Au.AM.volume = ES3.Load<float>("MV") / 4;
            yield return new WaitForSeconds(0.1f);

            Au.AM.volume = ES3.Load<float>("MV") / 5;
            yield return new WaitForSeconds(0.1f);

            Au.AM.volume = ES3.Load<float>("MV") / 6;

            // Set to zero and stopped in the same frame as the MV/6 step, so that step is never
            // held.
            Au.AM.volume = 0;
            Au.AM.Stop();

        }


    }
    /// <summary>
    /// Runs once when Life reaches zero. It restores the camera listener that hard mode disables,
    /// slows the music, shows the result text, then updates credits, totals and achievements before
    /// saving.
    /// </summary>
    void GameOver()
    {
        HMC.SetActive(false);
        Camera.main.GetComponent<AudioListener>().enabled = true;

        StartCoroutine(SlowTempo(10));

        Player.transform.GetChild(0).GetComponent<Animator>().Play("GameOver");
        GameOn = false;
        Text_.gameObject.SetActive(true);
        // The hour field appears in the result only for runs of an hour or more.
        if (hour >= 1)
        {
            Text_.text = "You travel : " + meter + " m" + "\n" +
                            " in " + hour + "h " + min + "min " + Mathf.RoundToInt(sec) + "sec" + "\n" +
                            " scoring : " + score + "\n" +
                            " Credits win : " + (score / scoretoCredit + Upgrade.Creditswinthisrun);
            Upgrade.Credits += score / scoretoCredit;
        }
        else
        {
            Text_.text = "You travel : " + meter + " m" + "\n" +
                            " in " + min + "min " + Mathf.RoundToInt(sec) + "sec" + "\n" +
                            " scoring : " + score + "\n" +
                            " Credits win : " + ((score / scoretoCredit + Upgrade.Creditswinthisrun));
            Upgrade.Credits += score / scoretoCredit;
        }



        if (hardmode == true)
        {
            // Seconds carry into minutes and minutes into hours.
            hardmodesectotal += Mathf.RoundToInt(sec);
            // For example, 50 saved seconds plus a 25.4 s run gives 75, which carries 1 into
            // minutes and leaves 15 after the modulo.
            hardmodemintotal += min + hardmodesectotal / 60;
            hardmodehourtotal += hour + hardmodemintotal / 60;
            hardmodesectotal %= 60;
            hardmodemintotal %= 60;
        }

        // Lifetime distance thresholds; each higher tier is checked only once the lower one is
        // passed.
        metertotal += meter;
        if (metertotal >= 10000)
        {
            print(metertotal);
            Succes.succesPop(10);
            if (metertotal >= 15000)
            {
                Succes.succesPop(11);
                if (metertotal >= 25000)
                {
                    Succes.succesPop(12);
                    if (metertotal >= 50000)
                    {
                        Succes.succesPop(13);

                    }
                }
            }
        }


        // Same carry as hard mode, applied to the overall totals for every run.
        sectotal += Mathf.RoundToInt(sec);
        mintotal += min + sectotal / 60;
        hourtotal += hour + mintotal / 60;
        sectotal %= 60;
        mintotal %= 60;
        Button_.GetComponentInChildren<Text>().text = "Retry?";
        Button_.SetActive(true);
        // Sets flag 4 directly as well, which lets CheckMenuUnlock show the upgrade menu.
        if (Upgrade.Credits >= 10000)
        {
            Succes.succesPop(4);
            Succes.SuccesUnlocked[4] = true;

        }
        // Lifetime minutes are compared as mintotal + hourtotal × 60. For example, 1 h 5 min
        // counts as 65 and passes every check down to achievement 18.
        if (mintotal + hourtotal * 60 >= 5)
        {
            if (Succes.SuccesUnlocked[14] == false)
            {
                Succes.succesPop(14);
            }

            if (mintotal + hourtotal * 60 >= 10)
            {
                if (Succes.SuccesUnlocked[15] == false)
                {
                    Succes.succesPop(15);
                }

                if (mintotal + hourtotal * 60 >= 20)
                {
                    if (Succes.SuccesUnlocked[16] == false)
                    {
                        Succes.succesPop(16);
                    }

                    if (mintotal + hourtotal * 60 >= 30)
                    {
                        if (Succes.SuccesUnlocked[17] == false)
                        {
                            Succes.succesPop(17);
                        }

                        if (hourtotal >= 1)
                        {
                            if (Succes.SuccesUnlocked[18] == false)
                            {
                                Succes.succesPop(18);
                            }

                            if (hourtotal >= 2)
                            {
                                if (Succes.SuccesUnlocked[19] == false)
                                {
                                    Succes.succesPop(19);

                                }

                            }

                        }

                    }
                }
            }

        }

        // Fires once 15 lifetime minutes have been played in hard mode.
        if (hardmodemintotal + hardmodehourtotal * 60 >= 15 && Succes.SuccesUnlocked[43] == false)
        {
            Succes.succesPop(43);
        }

        // Requires the unlocked count to equal exactly 45.
        if (Succes.succesunlocked == 45)
        {
            Succes.succesPop(44);
        }
        ReturnMM.SetActive(true);

        if (Upgrade.UpgradeUnlocked[21] == true)
        {
            hardmodeButton.SetActive(true);
        }

        SaveData();

    }
    /// <summary>
    /// Resets the per-run counters, transforms and UI, then rebuilds lives, bonus interval, slider
    /// range, credit rate, invulnerability length and spawn gap from owned upgrades and the mode.
    /// </summary>
    public void Startgame()
    {
        Succes.CratePicked = 0;
        Succes.Obstacleavoided = 0;
        Upgrade.Creditswinthisrun = 0;
        sec = 0;
        min = 0;
        hour = 0;
        this.transform.position = new Vector3(0f, 0f, 0f);
        Player.transform.parent.position = new Vector3(0f, 0f, 0f);
        Player.transform.position = new Vector3(0f, -0.73f, 3.92f);
        Player.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        Player.transform.GetChild(0).GetComponent<Animator>().Play("Zeroing");
        Au.AM.pitch = 1;
        // Plays immediately while the advert counter is positive; otherwise Adtime starts the run
        // from its callback once the advert finishes.
        if (playbeforead > 0)
        {
            StartCoroutine(CountDown());
            Au.AM.Stop();
            // Hard mode reuses "TA" at pitch 1.22 here, unlike Adandstart.
            Au.PlayMusic("TA");
            if (hardmode == true)
            {
                Au.AM.pitch = 1.22f;
            }
            else
            {
                Au.AM.pitch = 1f;
            }
            StartCoroutine(fade(true));

        }
        else
        {
            Adtime();

        }
        // Decremented on both branches, including the one that just showed an advert.
        playbeforead--;
        Debug.Log(playbeforead);


        if (ReturnMM.activeSelf == true)
        {
            ReturnMM.SetActive(false);

        }

        // Applied after the world position set above, so this local position is the one that
        // stays.
        Player.transform.localPosition = new Vector3(0f, 0f, 10f);
        Camera.main.transform.position = new Vector3(0f, 0f, 0f);
        score = 0;
        meter = 0;
        // Base of 3 lives. In normal mode, upgrade 0 raises it to 4 and upgrade 1 on top of that
        // to 5.
        Life = 3;
        scoretoCredit = 50;
        scoretobonus = 999999999;
        frameinvul = 10;

        if (Upgrade.Haveupgrade(0) == true && hardmode == false)
        {

            Life = 4;
            if (Upgrade.Haveupgrade(1) == true && hardmode == false)
            {
                Life = 5;
            }
        }
        // GameObject.Find only returns active objects, hence the activeSelf guard.
        if (MM.activeSelf == true)
        {

            GameObject.Find("Main_MENU").SetActive(false);
        }
        Button_.SetActive(false);
        hardmodeButton.SetActive(false);
        Player.transform.GetChild(0).GetComponent<Animator>().Play("Zeroing");
        Player.transform.GetChild(0).transform.position = new Vector3(0f, 0f, 0f);
        Player.transform.GetChild(0).transform.rotation = Quaternion.Euler(0f, 0f, 0f);


        // Normal mode walks upgrades 2, 3 and 4 to reach 4000, 3000 and 1500 m. Hard mode with
        // upgrade 24 passes all three conditions and lands on 1500.
        if ((Upgrade.Haveupgrade(2) == true && hardmode == false) || (hardmode == true && Upgrade.Haveupgrade(24) == true))
        {
            scoretobonus = 4000;
            if ((Upgrade.Haveupgrade(3) == true && hardmode == false) || (hardmode == true && Upgrade.Haveupgrade(24) == true))
            {
                scoretobonus = 3000;
                if ((Upgrade.Haveupgrade(4) == true && hardmode == false) || (hardmode == true && Upgrade.Haveupgrade(24) == true))
                {
                    scoretobonus = 1500;
                }
            }
        }
        Live_UI.text = "Life : " + Life.ToString();
        // The first bonus life comes at scoretobonus meters.
        disttobonus = scoretobonus;

        // Slider ceiling tiers of 58, 65 and 75. Without upgrade 5, the slider keeps its previous
        // limits.
        if (Upgrade.Haveupgrade(5) == true)
        {
            Sli_speed.maxValue = 58f;

            if (Upgrade.Haveupgrade(6) == true)
            {

                Sli_speed.maxValue = 65f;
                if (Upgrade.Haveupgrade(7) == true)
                {
                    Sli_speed.maxValue = 75f;
                }
            }

        }

        // Slider floor tiers of 35, 30 and 25.
        if (Upgrade.Haveupgrade(8) == true)
        {
            Sli_speed.minValue = 35f;
            if (Upgrade.Haveupgrade(9) == true)
            {

                Sli_speed.minValue = 30f;
                if (Upgrade.Haveupgrade(10) == true)
                {

                    Sli_speed.minValue = 25f;
                }
            }

        }

        // Credit divisor tiers of 45, 30, 25 and 15; a lower divisor gives more credits per point.
        if (Upgrade.Haveupgrade(11) == true)
        {

            scoretoCredit = 45;
            if (Upgrade.Haveupgrade(12) == true)
            {
                scoretoCredit = 30;
                if (Upgrade.Haveupgrade(13) == true)
                {
                    scoretoCredit = 25;
                    if (Upgrade.Haveupgrade(14) == true)
                    {
                        scoretoCredit = 15;
                    }
                }

            }
        }

        // The upgrade 20 check sits beside the upgrade 19 check, not inside it, so upgrades 18 and
        // 20 alone give 25. Hard mode with upgrade 23 always ends at 25.
        if ((Upgrade.Haveupgrade(18) == true && hardmode == false) || (hardmode == true && Upgrade.Haveupgrade(23) == true))
        {
            frameinvul = 15;
            if ((Upgrade.Haveupgrade(19) == true && hardmode == false) || (hardmode == true && Upgrade.Haveupgrade(23) == true))
            {
                frameinvul = 20;
            }
            if ((Upgrade.Haveupgrade(20) == true && hardmode == false) || (hardmode == true && Upgrade.Haveupgrade(23) == true))
            {
                frameinvul = 25;
            }
        }


        // Clears the previous run's obstacles; Unity's Destroy removes them at the end of the
        // frame.
        foreach (Transform child in ListProps)
        {
            Destroy(child.gameObject);
        }
        // Hard mode spawns far more densely, shows the HMC overlay and turns off the camera's
        // listener until GameOver.
        if (hardmode == true)
        {
            Futpopmax = 1f;
            HMC.SetActive(true);
            Camera.main.GetComponent<AudioListener>().enabled = false;

        }
        else{
            Futpopmax = 5f;
        }



    }

    /// <summary>
    /// Runs about 6.12 s: a 0.02 s wait, six messages of 0.9 s each followed by a 0.1 s blank, then
    /// 0.1 s more before GameOn is set. The effects pitch first drops by 1 and then rises by 0.25
    /// four times, so from 1 the five beeps play at 0, 0.25, 0.5, 0.75 and 1.
    /// </summary>
    IEnumerator CountDown()
    {
        yield return new WaitForSeconds(0.02f);
        Score_UI.transform.parent.gameObject.SetActive(true);

        Text_.color = Color.red;

        Text_.fontSize = 50;
        Text_.text = "Warning!";
        yield return new WaitForSeconds(0.9f);
        Text_.text = " ";
        yield return new WaitForSeconds(0.1f);
        Au.AS.pitch--;
        Au.Playsound("C1");

        Text_.fontSize = 50;
        Text_.text = "Warning!";
        yield return new WaitForSeconds(0.9f);
        Text_.text = " ";
        yield return new WaitForSeconds(0.1f);
        Au.AS.pitch += 0.25f;
        Au.Playsound("C1");

        Text_.fontSize = 40;
        Text_.text = "Asteroids Inbound!";
        yield return new WaitForSeconds(0.9f);
        Text_.text = " ";
        yield return new WaitForSeconds(0.1f);
        Au.AS.pitch += 0.25f;
        Au.Playsound("C1");
        // Found by global name, so an object named "Speed" with that Animator state must exist.
        GameObject.Find("Speed").GetComponent<Animator>().Play("Vanishing");
        Text_.fontSize = 35;
        Text_.text = "Multiple aliens relic detected!";
        yield return new WaitForSeconds(0.9f);
        Text_.text = " ";
        yield return new WaitForSeconds(0.1f);
        Au.AS.pitch += 0.25f;
        Au.Playsound("C1");

        Text_.fontSize = 35;
        Text_.text = "Collect as many as you can";
        yield return new WaitForSeconds(0.9f);
        Text_.text = " ";
        yield return new WaitForSeconds(0.1f);
        Au.AS.pitch += 0.25f;
        Au.Playsound("C1");

        Text_.fontSize = 50;
        Text_.text = "Good luck!";
        yield return new WaitForSeconds(0.9f);
        Text_.text = " ";
        yield return new WaitForSeconds(0.1f);

        yield return new WaitForSeconds(0.1f);
        GameOn = true;
        Text_.text = string.Empty;

    }

    /// <summary>
    /// Shows a fixed message for two seconds, then hides the shared text object.
    /// </summary>
    IEnumerator TextPOP(string text)
    {
        Text_.text = "The game just got harder!";
        Text_.gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        Text_.gameObject.SetActive(false);
    }
    /// <summary>
    /// Slider callback. It is ignored in hard mode, where Update holds speed at 50.
    /// </summary>
    public void Speed(Slider S)
    {
        if (hardmode == false)
        {
            speed = S.value;
        }
    }

    /// <summary>
    /// Run logic runs only while GameOn is set. The achievement and speed checks below run every
    /// frame, in menus as well, using the last run's clock and meter.
    /// </summary>
    void Update()
    {


        if (GameOn == true)
        {

            // Moves this object forward by speed × deltaTime; meter below is read from the main
            // camera's z.
            CamMoving = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + speed * Time.deltaTime);
            this.transform.position = CamMoving;
            if (hardmode == true)
            {
                speed = 50f;

            }
            // sec is exactly 0 only in the frame after a minute rollover, before the += below, so
            // each tightening fires once.
            if (min == 1 && sec == 0)
            {

                StartCoroutine(TextPOP("More obstacles inbound!"));
                if (hardmode == true)
                {
                    Futpopmax = 0.75f;
                }
                else
                {
                    Futpopmax = 4f;
                }



            }

            if (min == 4 && sec == 0)
            {
                StartCoroutine(TextPOP("More obstacles inbound!"));
                if (hardmode == true)
                {
                    Futpopmax = 0.25f;
                }
                else
                {
                    Futpopmax = 3f;
                }


            }
            if (min == 6 && sec == 0)
            {
                StartCoroutine(TextPOP("More obstacles inbound!"));
                if (hardmode == true)
                {
                    Futpopmax = 0.2f;
                }
                else
                {
                    Futpopmax = 2f;
                }
            }
            sec += Time.deltaTime;

            if (sec >= 60)
            {
                min += 1;
                sec = 0;
            }
            // Minutes roll into hours at 60.
            if (min == 60)
            {
                hour += 1;
                min = 0;
            }
            // Truncates the camera's z; Startgame puts the camera at 0 so each run starts from 0.
            meter = (int)Camera.main.transform.position.z;


            // The math is mostly integer. At meter 1000, speed 50 and minute 0: 1000/50 = 20, 20 ×
            // 50 / 80 = 12.5, which truncates to 12, then 12 × 1 / 10 = 1 point this frame. Below
            // 50 m nothing is added.
            score += (int)(((meter / 50) * speed / 80)) * (min + 1) / 10;

            Score_UI.text = "Score :" + score.ToString();

            // A life is granted once meter reaches the mark.
            if (meter >= disttobonus)
            {
                ChangeLife(1);
                // The next mark counts from the current meter. With an interval of 1500, lives
                // come at 1500 and 3000.
                disttobonus = scoretobonus + meter;

            }

           






            // At most one main spawn per frame. The next mark is drawn between meter + Futpopmax/2
            // and meter + Futpopmax; with 5 at meter 200, the next spawn comes between about 205.5
            // and 208 m.
            if (meter >= futurpop + 3)
            {
                int pr = 0;
                if (hardmode == true)
                {
                    pr = Random.Range(0, ObstacleHard.Count);
                    NP = Instantiate(ObstacleHard[pr]);
                }else{
                    pr = Random.Range(0, Obstacle.Count);
                    NP = Instantiate(Obstacle[pr]);
                }
                
                NP.transform.SetParent(ListProps);
                float RandPosX = Random.Range(-Pop.transform.localScale.x, Pop.transform.localScale.x);
                float RandPosY = Random.Range(-Pop.transform.localScale.y, Pop.transform.localScale.y);
                NP.transform.position = new Vector3(RandPosX, RandPosY, Pop.transform.position.z);
                futurpop = Random.Range(Futpopmax / 2 + meter, Futpopmax + meter);

            }
            // Random.Range(0, 2) returns 0 or 1, so roughly every other frame also spawns a
            // randomly scaled obstacle in Pop2's rectangle. This rate follows the frame rate, not
            // distance.
            int RandomZon = Random.Range(0, 2);
            if (RandomZon == 0)
            {
                print("POP IN ZONE");
                int Otherpr = 0;
                if (hardmode == true)
                {
                    float RandSize = Random.Range(0.25f, 3f);
                    Otherpr = Random.Range(0, ObstacleHard.Count);
                    NP = Instantiate(ObstacleHard[Otherpr]);
                    NP.transform.localScale = new Vector3(RandSize, RandSize, RandSize);
                }
                else
                {
                    float RandSize = Random.Range(1f, 5f);
                    Otherpr = Random.Range(0, Obstacle.Count);
                    NP = Instantiate(Obstacle[Otherpr]);
                    NP.transform.localScale = new Vector3(RandSize, RandSize, RandSize);
                }
                
                NP.transform.SetParent(ListProps);
                float RandPosX = Random.Range(-Pop2.transform.localScale.x, Pop2.transform.localScale.x);
                float RandPosY = Random.Range(-Pop2.transform.localScale.y, Pop2.transform.localScale.y);
                NP.transform.position = new Vector3(RandPosX, RandPosY, Pop2.transform.position.z);

            }
            // GameOn is cleared before GameOver so this branch cannot repeat.
            if (Life <= 0 && GameOn == true)
            {
                GameOn = false;
                GameOver();


            }

        }

        // Minute checks sit inside the sec ≥ 15 check, so achievement 2 fires at 2 min 15 s at the
        // earliest.
        if (hardmode == false)
        {
            if (sec >= 15)
            {
                if (Succes.SuccesUnlocked[0] == false)
                {
                    Succes.succesPop(0);
                    Succes.succesPop(1);
                }
                if (min >= 2)
                {

                    if (Succes.SuccesUnlocked[2] == false)
                    {

                        Succes.succesPop(2);
                    }
                }

                if (min >= 5)
                {
                    if (Succes.SuccesUnlocked[3] == false)
                    {
                        Succes.succesPop(3);
                    }

                }
            }
        }


        // Hard-mode milestones at 1, 3 and 5 minutes of the current run.
        if (hardmode)
        {
            if (min >= 1)
            {
                if (Succes.SuccesUnlocked[40] == false)
                {
                    Succes.succesPop(40);
                }
                if (min >= 3)
                {
                    if (Succes.SuccesUnlocked[41] == false)
                    {
                        Succes.succesPop(41);
                    }
                }
                if (min >= 5)
                {
                    if (Succes.SuccesUnlocked[42] == false)
                    {
                        Succes.succesPop(42);
                    }
                }
            }
        }

        // The deeper tiers are checked only in frames where flag 10 is still false; GameOver
        // repeats these tiers against lifetime distance.
        if (meter >= 10000 && Succes.SuccesUnlocked[10] == false)
        {
            Succes.succesPop(10);
            if (meter >= 15000 && Succes.SuccesUnlocked[11] == false)
            {
                Succes.succesPop(11);
                if (meter >= 25000 && Succes.SuccesUnlocked[12] == false)
                {
                    Succes.succesPop(12);
                    if (meter >= 50000 && Succes.SuccesUnlocked[13] == false)
                    {
                        Succes.succesPop(13);

                    }
                }

            }

        }
        // Exact float comparison. It counts only during a run while the slider sits exactly at 75
        // or 15, and any other value resets the timer below.
        if (speed == 75f && hardmode == false && GameOn == true)
            {
                beingatspeed = true;

                timetotalinspeed+= Time.deltaTime;
                Debug.Log(timetotalinspeed);
                // Past 60 s, the achievement call repeats every frame for as long as the condition
                // holds.
                if (timetotalinspeed >= 60f)
                {

                    Succes.succesPop(20);


                }
            }
        // Same timer as for 75, for the other extreme, awarding achievement 21.
        if (speed == 15f && hardmode == false && GameOn == true)
            {
                beingatspeed = true;

                timetotalinspeed+= Time.deltaTime;
                Debug.Log(timetotalinspeed);
                if (timetotalinspeed >= 60f)
                {

                    Succes.succesPop(21);


                }
            }
        // Leaving both exact values restarts the shared timer from zero.
        if(beingatspeed == true)
            {
                if (speed != 75f && speed != 15f)
                {
                    timetotalinspeed = 0;
                    beingatspeed =false;
                    Debug.Log(timetotalinspeed);
                }
            }
    
       




    }


}
