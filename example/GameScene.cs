/*
 * Builds, in one static call, the object tree that the game scripts find at run time. A main
 * camera carries the player stats, the audio and the canvas, with the player and ship beneath it;
 * loose UI objects, panels, the shop and the achievement list follow, and last come inactive
 * prefabs and a first tunnel segment. Small helpers make named objects, text labels, named audio
 * clips and animator clips that hold one event each. Build wires what it makes straight into the
 * fields of Player_Stat and audio. Engine.Frame sends Awake on its first frame, and only to
 * components whose objects are active in the hierarchy at that moment.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part, in place of the engine's scene: builds the objects that the scripts look up,
/// with the fields that the scene would set and blank placeholders for art. The example and the
/// tests run through it.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Shop gets one button per name, twelve in all, each with Name, Description and Price labels
    /// as children 0, 1 and 2.
    /// </summary>
    public static readonly string[] UpgradeButtons = { "Resistance", "Give A Heart", "Speed Up!", "Better Brake", "Credit Machine",
        "A pouch of Credits", "Recovery", "For GLORY!", "Hard Crate", "Hard Recovery", "Iron Heart", "Ultimate defence" };
    /// <summary>
    /// Succes panel gets one entry per name, seventeen in all, each with a Succes_display and Name,
    /// Description, Tier and Next labels as children 0 to 3.
    /// </summary>
    public static readonly string[] SuccesEntries = { "Tab_unlocked", "FalltimeONERUN", "UpgradeUnlocked", "UpgradeBuyed",
        "KmfallONERUN", "FalltimeTOTAL", "Fall1mINFULLSPEED", "Fall1mINLOWESTSPEED", "avoidObstacleONERUN", "avoidObstacleTOTAL",
        "GetbonusONERUN", "GetbonusTOTAL", "HARDMODE", "SURVIVEHARDMODE", "15minHARDMODE", "ALLTHESUCCES", "EVERYTHING!" };

    /// <summary>
    /// Only Build fills these; a GameScene made with new has every field null.
    /// </summary>
    public GameObject Cam, Canvas, Player, Ship, Shield, Bound, PropsList, Speed, SBP, HMC, HMP, BP, BC, OptionT, Options, Im, Shop, SuccesPanel, Tunnel;
    public Player_Stat PS;
    public audio Au;
    public FixedJoystick Joystick;
    public Text CDT, Score, Live, CT, Stat, Fps;
    public Slider SpeedSlid, S_S, S_M;
    public GameObject Obstacle, Crate, Invu, Segment;

    /// <summary>
    /// With no parent the object stays at the root of the scene.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform);
        return g;
    }

    /// <summary>
    /// A null parent is allowed and gives a root object, as CT and stat use.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "")
    {
        Text t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    /// <summary>
    /// Each clip holds exactly one event, which calls the method named by function at the given
    /// time in seconds.
    /// </summary>
    static void AddClip(Animator animator, string name, float time, string function)
    {
        AnimationClip clip = new AnimationClip { name = name };
        clip.AddEvent(new AnimationEvent { time = time, functionName = function });
        animator.clips.Add(clip);
    }

    /// <summary>
    /// The panel is deactivated after its components are added, so the first Engine.Frame does not
    /// wake Launchsound or the Animator while the panel stays hidden.
    /// </summary>
    static GameObject Panel(string name, string clip)
    {
        GameObject g = Make(name);
        AddClip(g.AddComponent<Animator>(), clip, 0.5f, "_Play_AUDIO");
        g.AddComponent<Launchsound>();
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// Order matters. Components reach Engine's list in the order they are added, and the first
    /// frame wakes them in that order, so Player_Stat, added right after the Camera, gets Awake
    /// first.
    /// </summary>
    public static GameScene Build()
    {
        GameScene s = new GameScene();
        // Main camera: Player_Stat is the first script, so its Awake runs before any other.
        s.Cam = Make("Main Camera");
        s.Cam.tag = "MainCamera";
        s.Cam.AddComponent<Camera>();
        s.PS = s.Cam.AddComponent<Player_Stat>();
        s.Au = s.Cam.AddComponent<audio>();
        s.Cam.AddComponent<Animator>();
        s.Cam.AddComponent<AudioListener>();
        s.Au.AS = s.Cam.AddComponent<AudioSource>();
        s.Au.AM = s.Cam.AddComponent<AudioSource>();
        s.Au.C1 = Clip("C1"); s.Au.Confirm = Clip("Confirm"); s.Au.back = Clip("back"); s.Au.E1 = Clip("E1"); s.Au.E2 = Clip("E2");
        s.Au.inv1 = Clip("inv1"); s.Au.TA = Clip("TA"); s.Au.TB = Clip("TB"); s.Au.Panel_App = Clip("Panel_App");
        s.Au.PickUp = Clip("PickUp"); s.Au.MM = Clip("MM");

        s.Canvas = Make("Canvas", s.Cam);
        Make("ReturnMM", s.Canvas);
        GameObject menu = Make("Main_MENU", s.Canvas);
        Make("Succes", menu);
        Make("Upgrade", menu);
        Make("Hard mode ON", s.Canvas);
        s.CDT = Label("CDT", s.Canvas);
        Label("Text", Make("Start", s.Canvas), "Start");
        GameObject ui = Make("UI", s.Canvas);
        s.Score = Label("Score", ui);
        s.Live = Label("Live", ui);
        s.SpeedSlid = Make("SpeedSlid", ui).AddComponent<Slider>();
        // The slider range is 40 to 53. Its value and PS.speed are both set to 45 so that the bar
        // and the stat agree before any script runs.
        s.SpeedSlid.maxValue = 53;
        s.SpeedSlid.minValue = 40;
        s.SpeedSlid.value = 45;
        s.PS.speed = 45;

        // Spawn zones ahead of the ship; x and y of the scale are the half-extents of the area.
        Transform zone = Make("Pop", s.Cam).transform;
        // Pop covers x and y from -3 to 3 at 60 m ahead of the camera.
        zone.localPosition = new Vector3(0, 0, 60);
        zone.localScale = new Vector3(3, 3, 1);
        zone = Make("Pop2", s.Cam).transform;
        zone.localPosition = new Vector3(0, 0, 80);
        // Pop2 covers -60 to 60 on x and y at 80 m ahead.
        zone.localScale = new Vector3(60, 60, 1);

        s.Player = Make("Player", s.Cam);
        s.Player.transform.localPosition = new Vector3(0, 0, 10);
        s.Player.AddComponent<BoxCollider>();
        PlayerExample pilot = s.Player.AddComponent<PlayerExample>();
        s.Ship = Make("Ship", s.Player);
        s.Ship.AddComponent<Animator>();
        s.Shield = Make("Shield", s.Ship);
        s.Shield.AddComponent<Animator>();

        // Behind the ship, wide and deep enough to sweep every spawn zone and the tunnel's marks.
        s.Bound = Make("Bound_", s.Cam);
        s.Bound.transform.localPosition = new Vector3(0, 0, 5);
        // At unit scale this box spans -200 to 200 on x and y and 4 to 6 on z. Its 200 half-extent
        // is wider than Pop2's 60, so every spawn point passes through it.
        s.Bound.AddComponent<BoxCollider>().size = new Vector3(400, 400, 2);

        s.PropsList = Make("PropsList");
        s.Speed = Make("Speed");
        s.Speed.AddComponent<Animator>();

        GameObject stick = Make("Joystick");
        s.Joystick = stick.AddComponent<FixedJoystick>();
        s.Joystick.background = Make("Background", stick).AddComponent<RectTransform>();
        // Program presses at 150 plus or minus 100 on each axis, which keeps its presses inside
        // this 200 by 200 square.
        s.Joystick.background.position = new Vector3(150, 150, 0);
        s.Joystick.background.sizeDelta = new Vector2(200, 200);
        s.Joystick.handle = Make("Handle", s.Joystick.background.gameObject).AddComponent<RectTransform>();
        pilot.joystick = s.Joystick;

        s.SBP = Make("SBP");
        // The list must exist before any unlock, because Succes.succesPop adds ids to it.
        s.SBP.AddComponent<Cleaner>().Succestoshow = new List<int>();
        AddClip(s.SBP.AddComponent<Animator>(), "toscene", 2.4f, "_ADVANCE");
        // Child order counts: Program reads child 0 as the banner name and child 1 as its
        // description.
        Label("Name", s.SBP);
        Label("Description", s.SBP);

        s.CT = Label("CT", null);
        s.Stat = Label("stat", null);
        s.HMC = Make("HMC");
        s.HMP = Panel("HMP", "Hard_panel_arrive");
        s.BP = Panel("BP", "Bomb_Panel");
        s.BC = Make("BC");
        // BC starts inactive, so it gets no Awake at the first frame.
        s.BC.SetActive(false);

        s.OptionT = Make("OptionT");
        s.OptionT.AddComponent<Option_AnimationSystem>();
        s.OptionT.AddComponent<Animator>();
        Label("Text", s.OptionT, "Option");

        s.Options = Make("Options");
        s.S_S = Make("S_S", s.Options).AddComponent<Slider>();
        s.S_S.gameObject.AddComponent<volumeslider>();
        s.S_M = Make("S_M", s.Options).AddComponent<Slider>();
        s.S_M.gameObject.AddComponent<volumeslider>();
        // Options is deactivated after both sliders and their volumeslider scripts exist, so those
        // scripts are not woken at the first frame.
        s.Options.SetActive(false);
        // S_S is wired as the sound slider and S_M as the music slider.
        s.Au.SoundS = s.S_S;
        s.Au.MusicS = s.S_M;

        s.Fps = Make("fps").AddComponent<Text>();
        // The fps script writes into the Text on its own object.
        s.Fps.gameObject.AddComponent<fps>().T = s.Fps;
        s.Im = Make("Im");

        s.Shop = Make("Shop");
        foreach (string name in UpgradeButtons)
        {
            GameObject button = Make(name, s.Shop);
            button.AddComponent<Button>();
            button.AddComponent<Upgradechecker>();
            Label("Name", button);
            Label("Description", button);
            Label("Price", button);
        }
        s.Shop.SetActive(false);

        s.SuccesPanel = Make("Succes panel");
        s.SuccesPanel.AddComponent<succes_handler>();
        foreach (string name in SuccesEntries)
        {
            GameObject entry = Make(name, s.SuccesPanel);
            entry.AddComponent<Succes_display>();
            Label("Name", entry);
            Label("Description", entry);
            Label("Tier", entry);
            Label("Next", entry);
        }
        s.SuccesPanel.SetActive(false);

        // Prefabs: under an inactive holder they get no messages and Find does not see them.
        GameObject prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        s.Obstacle = Make("Asteroid", prefabs);
        s.Obstacle.tag = "Props";
        s.Obstacle.AddComponent<prop>();
        s.Obstacle.AddComponent<BoxCollider>();
        s.Obstacle.AddComponent<random_col>();
        s.Obstacle.AddComponent<rotator>().Speed = 30;
        // The asteroid gets two Rock children, each with a Renderer.
        for (int i = 0; i < 2; i++) Make("Rock", s.Obstacle).AddComponent<Renderer>();
        s.Crate = Make("Crate", prefabs);
        s.Crate.AddComponent<bonus>();
        s.Crate.AddComponent<BoxCollider>();
        s.Invu = Make("Invu", prefabs);
        s.Invu.AddComponent<bonus>();
        s.Invu.AddComponent<BoxCollider>();
        // The asteroid appears three times and the crate once. All four entries are references to
        // the same two prefab objects.
        s.PS.Obstacle = new List<GameObject> { s.Obstacle, s.Obstacle, s.Obstacle, s.Crate };
        s.PS.ObstacleHard = new List<GameObject> { s.Obstacle };
        s.PS.CreditsGO = new List<GameObject> { s.Crate };
        s.PS.InvuGO = s.Invu;
        s.PS.Shield = s.Shield;
        s.PS.SBP = s.SBP;
        s.PS.CT = s.CT;
        s.PS.stat = s.Stat;
        s.PS.OptionT = s.OptionT;
        s.PS.HMC = s.HMC;
        s.PS.HMP = s.HMP;
        s.PS.BP = s.BP;
        s.PS.BC = s.BC;

        // The tunnel: a segment of 200 m; its "Pop" mark puts the next one at its child 0.
        s.Segment = Make("Segment", prefabs);
        GameObject pop = Make("Pop", s.Segment);
        // Pop sits at z 20 in the segment, and Next sits 180 further along inside it, so Next
        // lands at z 200, the end of the 200 m segment.
        pop.transform.localPosition = new Vector3(0, 0, 20);
        pop.AddComponent<Cleantunnel>().TunnelP = s.Segment;
        pop.AddComponent<BoxCollider>();
        Make("Next", pop).transform.localPosition = new Vector3(0, 0, 180);
        GameObject delete = Make("Delete", s.Segment);
        // Delete sits at z 190, just short of the segment's end.
        delete.transform.localPosition = new Vector3(0, 0, 190);
        delete.AddComponent<Cleantunnel>().TunnelP = s.Segment;
        delete.AddComponent<BoxCollider>();
        s.Tunnel = Make("Tunnel");
        // The copy comes from a prefab whose holder is inactive. The Segment prefab itself stays
        // under Prefabs, and only this copy goes under Tunnel.
        Object.Instantiate(s.Segment).transform.SetParent(s.Tunnel.transform);
        return s;
    }
}
