// The host's part, played by this example: it builds each scene the scripts load, as a scene file would,
// and turns typed commands into what the engine would deliver (clicks, contacts, input, time). See README.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static readonly string[] soundNames = { "ButtonCartoon", "WoodButton", "EvilLaugh", "GameOver", "Level", "MissionCompleted",
        "Mud", "GetHit", "GetItem", "Throw", "Jump", "GetStar", "TrueAnswer", "FalseAnswer", "TantanThrow", "Rock" };
    static Sound[] sounds;
    static bool quit;

    public static void Main()
    {
        Start();
        Run(Console.In);
    }

    // Creates the AudioManager object, then loads "Instansi".
    public static void Start()
    {
        // Clears objects left by an earlier run before the new game is built.
        Engine.Reset();
        quit = false;
        // Removing before adding keeps one handler each when Start runs again, as tests do; a
        // second Build handler would build every scene twice.
        Application.quitting -= Quit;
        Application.quitting += Quit;
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
        // Blank clips: one second each, the background thirty.
        sounds = soundNames.Select(n => new Sound { name = n, clip = AudioClip.Create(n, n == "Level" ? 30 * 44100 : 44100, 1, 44100, false) }).ToArray();
        var audio = new GameObject("AudioManager");
        // Inactive while its sounds are set, so the manager's start-up code sees them, as with a
        // field filled in a scene file.
        audio.SetActive(false);
        Add<AudioManager>(audio, ("sounds", sounds));
        audio.SetActive(true);
        SceneManager.LoadScene("Instansi");
        Engine.Frame();
    }

    static void Quit() => quit = true;

    public static void Run(TextReader input)
    {
        // Reads until input ends or the game quits; lines left after a quit are not run.
        string line;
        while (!quit && (line = input.ReadLine()) != null) Do(line);
    }

    public static void Do(string line)
    {
        // Text after '#' is a comment and runs of spaces count as one: "touch Player Star1 # x"
        // gives three words.
        var w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            switch (w[0])
            {
                // All words but the first and last name the object, so names with spaces work:
                // "send Main Camera Foo" calls Foo on "Main Camera". An object not found is logged
                // and nothing is sent.
                case "send": Need(string.Join(" ", w[1..^1]))?.SendMessage(w[^1]); break;
                case "touch": Touch(Need(w[1]), Need(w[2])); break;
                case "key":
                    // Fire1 is a button name, not a KeyCode, so it is let through by name.
                    if (Enum.TryParse<KeyCode>(w[1], out _) || w[1] == "Fire1") Input.Press(w[1]);
                    else Debug.Log("no key: " + w[1]);
                    break;
                case "axis": Input.SetAxis(w[1], Num(w[2])); break;
                case "mouse": Input.mousePosition = new Vector3(Num(w[1]), Num(w[2])); break;
                case "wait":
                    // Sixty frames a second, rounded: "wait 0.1" steps 6 frames and "wait 44.9"
                    // steps 2694. It stops early once the game quits.
                    for (int i = (int)Math.Round(Num(w[1]) * 60); i > 0 && !quit; i--) Engine.Frame();
                    break;
                case "look": Look(); break;
                default: Debug.Log("unknown command: " + w[0]); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentException || e is FormatException)
        {
            // Reached for a missing word, a "send" with nothing after it (the range 1..0 throws
            // ArgumentOutOfRangeException) or an unparsable number; other exceptions propagate.
            Debug.Log("bad command: " + line);
        }
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same whatever the machine's locale.
    /// </summary>
    static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    /// <summary>
    /// At most two decimals with trailing zeros dropped: 2.999 gives "3" and -0.5 gives "-0.5". The
    /// tests match this text.
    /// </summary>
    static string F(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);

    static GameObject Need(string name)
    {
        // Only active objects are searched; a miss is logged here and null returned, which every
        // caller has to allow for.
        var o = GameObject.Find(name);
        if (o == null) Debug.Log("no object: " + name);
        return o;
    }

    // Both get OnTriggerEnter2D if either collider is a trigger, else OnCollisionEnter2D.
    static void Touch(GameObject a, GameObject b)
    {
        // A missing object was already logged by Need.
        if (a == null || b == null) return;
        Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
        if (ca == null || cb == null)
        {
            Debug.Log("no collider: " + (ca == null ? a : b).name);
            return;
        }
        bool trigger = ca.isTrigger || cb.isTrigger;
        var message = trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
        // A trigger handler gets the other's collider, a collision handler a Collision2D around
        // it; objects with no handler log nothing.
        a.SendMessage(message, trigger ? cb : new Collision2D(cb), SendMessageOptions.DontRequireReceiver);
        b.SendMessage(message, trigger ? ca : new Collision2D(ca), SendMessageOptions.DontRequireReceiver);
    }

    static void Look()
    {
        // The tests read this output, so its format is part of what they check: one line per
        // active object, newlines in text escaped to keep it on that line, a position only for
        // objects with a Rigidbody2D.
        Debug.Log("scene: " + SceneManager.GetActiveScene().name);
        foreach (var o in Engine.Active)
        {
            var s = o.name;
            if (o.GetComponent<Rigidbody2D>() != null) s += " pos=(" + F(o.transform.position.x) + ", " + F(o.transform.position.y) + ")";
            if (o.GetComponent<Text>() is Text t) s += " text=\"" + t.text.Replace("\n", "\\n") + "\"";
            var sprite = o.GetComponent<Image>()?.sprite ?? o.GetComponent<SpriteRenderer>()?.sprite;
            if (sprite != null) s += " sprite=" + sprite.name;
            if (o.GetComponent<Slider>() is Slider slider) s += " slider=" + F(slider.value);
            Debug.Log(s);
        }
        // Sounds are listed in soundNames order, as in "playing: ButtonCartoon MissionCompleted".
        Debug.Log("playing:" + string.Concat(sounds.Where(x => x.isPlay()).Select(x => " " + x.name)));
    }

    // Sets a field as a scene file would, [SerializeField] private ones and those of base classes included.
    static void Set(object target, string field, object value)
    {
        // Walks up from the most derived type, since a base class's private field is found only by
        // asking that class; where names repeat, the most derived one wins.
        for (var t = target.GetType(); t != null; t = t.BaseType)
            if (t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo f)
            {
                f.SetValue(target, value);
                return;
            }
        // An unknown name throws instead of leaving the field at its default, so a wrong field
        // name in a scene below shows at once.
        throw new MissingFieldException(target.GetType().Name, field);
    }

    static T Add<T>(GameObject o, params (string field, object value)[] fields) where T : Component, new()
    {
        var c = o.AddComponent<T>();
        foreach (var (field, value) in fields) Set(c, field, value);
        return c;
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        if (parent != null) o.transform.SetParent(parent.transform);
        // Set after parenting, so x and y are relative to the parent.
        o.transform.localPosition = new Vector3(x, y);
        return o;
    }

    static GameObject Panel(string name, GameObject parent = null)
    {
        var o = Obj(name, parent);
        // Panels start hidden; the scripts show them.
        o.SetActive(false);
        return o;
    }

    static List<GameObject> Panels(params string[] names) => names.Select(n => Panel(n)).ToList();
    /// <summary>
    /// Numbered from 1: Sprites("Logo", 3) gives Logo1, Logo2, Logo3.
    /// </summary>
    static List<Sprite> Sprites(string name, int count) => Enumerable.Range(1, count).Select(i => new Sprite(name + i)).ToList();
    static Text Txt(string name, GameObject parent = null) => Add<Text>(Obj(name, parent));

    static void Fader()
    {
        var o = Obj("LevelChanger");
        Add<LevelChanger>(o, ("animator", Add<Animator>(o)));
    }

    static Loading Loader()
    {
        var panel = Panel("LoadingPanel");
        var loading = Add<Loading>(Obj("Loading"));
        loading.slider = Add<Slider>(Obj("Slider", panel));
        loading.progressText = Txt("Progress", panel);
        loading.loadingPanel = panel;
        return loading;
    }

    static void Materi(GameObject holder) => Add<MateriManager>(holder, ("MateriImage", Add<Image>(Obj("MateriImage", holder))),
        ("SpriteIdn", Sprites("MateriIdn", 3)), ("SpriteEng", Sprites("MateriEng", 3)), ("pages", Txt("Pages", holder)));

    static AnimManager Step(string name, Animator animator, string parameter)
    {
        var step = new AnimManager { name = name, parameter = parameter, delayTime = 3f };
        Set(step, "animator", animator);
        return step;
    }

    static GameObject Trigger(string name, float x, string tag = "Untagged")
    {
        var o = Obj(name, x: x, tag: tag);
        Add<Collider2D>(o).isTrigger = true;
        return o;
    }

    static GameObject Body(GameObject o, bool trigger = false)
    {
        Add<Rigidbody2D>(o);
        Add<Collider2D>(o).isTrigger = trigger;
        return o;
    }

    static GameObject Shot<T>(string name, params (string field, object value)[] fields) where T : Component, new()
    {
        var o = Body(Engine.Prefab(name), true);
        o.tag = name;
        Add<T>(o, fields);
        return o;
    }

    // Level1..Level3 differ in QuestionController.level and the win tag.
    static void Level(int level)
    {
        var player = Body(Obj("Player", tag: "Player"));
        player.GetComponent<Collider2D>().size = new Vector2(1, 2);
        var anim = Add<Animator>(player);
        var arm = Obj("Arm", player, 0, 0.5f);
        Add<ArmRotation>(arm);
        // The mask has only bit 8 set, 1 << 8 = 256, matching ground.layer = 8 below.
        var pc = Add<PlayerController>(player, ("rb", player.GetComponent<Rigidbody2D>()), ("anim", anim), ("foot", Obj("Foot", player, 0, -1).transform),
            ("mask", new LayerMask { value = 1 << 8 }), ("arm", arm.transform));
        Add<Player>(player, ("pc", pc), ("anim", anim), ("beingDamageCD", 0.5f),
            ("mushroomPrefabs", Shot<Mushroom>("MushroomShot", ("speed", 600f))), ("firePoint", Obj("FirePoint", player, 1).transform),
            ("bananaPrefabs", Shot<Banana>("BananaShot")), ("bananaFirePoint", Obj("BananaFirePoint", arm, 1).transform),
            ("rockPrefabs", Shot<Rock>("RockShot", ("speed", 600f))), ("rockPoint", Obj("RockPoint", player, 1).transform));
        var camera = Obj("Main Camera", tag: "MainCamera");
        Add<Camera>(camera);
        Add<CameraFollower>(camera, ("offset", new Vector3(0, 0, -10)));
        var ground = Obj("Ground", y: -1.5f);
        ground.layer = 8;
        Add<Collider2D>(ground).size = new Vector2(300, 1);
        Add<UIController>(Obj("UIController"), ("Shield", Txt("Shield")), ("Mushroom", Txt("Mushroom")), ("Banana", Txt("Banana")),
            ("Rock", Txt("Rock")), ("Coin", Txt("Coin")));

        // Index 0 is the player, so paused[i] is Star i for i from 1 to 8; the stars stand at x
        // 10, 20, up to 80.
        var paused = new List<GameObject> { player };
        for (int i = 1; i <= 8; i++)
        {
            paused.Add(Trigger("Star" + i, 10 * i));
            Add<Star>(paused[i]);
        }
        // All four pickups stand at x 5, each tagged by what it gives.
        foreach (var (item, tag) in new[] { ("MushroomItem", "Mushroom"), ("BananaItem", "Banana"), ("RockItem", "Rock"), ("Elixir", "Elixir") })
            paused.Add(Trigger(item, 5, tag));
        paused.Add(Body(Obj("Goomba", x: 20, tag: "Enemy")));
        Add<Goomba>(paused[^1]);
        paused.Add(Body(Obj("Titan", x: 40, tag: "Enemy")));
        Add<Titan>(paused[^1]);
        Trigger("TurnFlag", 30, "turnFlag");
        paused.Add(Body(Obj("Tantan", x: 10, tag: "Tantan")));
        // paused[^1] is the Tantan just added; its fire point is its child.
        Add<Tantan>(paused[^1], ("bananaPrefabs", Shot<BananaTantan>("BananaTantan")), ("firepoint", Obj("TantanFirePoint", paused[^1]).transform));
        // Tagged Win1, Win2 or Win3 after the level.
        Trigger("Win", 90, "Win" + level);

        var plank = Panel("QuestionPlank");
        var home = Obj("Home");
        Add<GoBack>(home, ("areYouSure", Panel("AreYouSure")));
        Add<GameMaster>(Obj("GameMaster"), ("QuestionPlank", plank), ("GameOverHandling", Panel("GameOver")),
            ("missionCompleteHandling", Panel("MissionComplete")), ("whatToDisable", paused), ("number", Txt("Stars")), ("home", home));
        Add<Explanation>(Obj("Explanation"), ("Panel", Panels("ExplanationIdn1", "ExplanationIdn2")), ("PanelEng", Panels("Explanation1", "Explanation2")));
        var materi = Panel("MateriPanel");
        Materi(materi);
        Add<QuestionController>(Obj("QuestionController"), ("question", Add<Image>(Obj("Question", plank))), ("timeLimit", Txt("TimeLimit", plank)),
            ("WrongAnswer", Panel("WrongAnswer")), ("Excellent", Panel("Excellent")), ("FalseThreeTimes", Panel("FalseThreeTimes")), ("materi", materi),
            ("QuestionIndonesia", Questions("Soal")), ("QuestionEnglish", Questions("Question")), ("level", level));
    }

    // Five questions a language; their answers are A, B, C, D, E in that order.
    static List<Question> Questions(string name) =>
        Enumerable.Range(1, 5).Select(i => new Question { imageQuestion = new Sprite(name + i), answer = "ABCDE"[i - 1].ToString() }).ToList();

    /// <summary>
    /// Runs on every scene load; a name not listed builds nothing.
    /// </summary>
    static void Build(Scene scene, LoadSceneMode mode)
    {
        switch (scene.name)
        {
            case "Instansi":
                var changer = Obj("InstansiChanger");
                Add<InstansiChanger>(changer, ("animator", Add<Animator>(changer)), ("sprite", Sprites("Logo", 3)),
                    ("image", Add<Image>(Obj("Logo"))), ("nameToScene", "Opening"));
                break;
            case "Opening":
                Add<ButtonManager>(Obj("ButtonManager"));
                Fader();
                break;
            case "Language":
                Add<LanguageManager>(Obj("LanguageManager"), ("panel", Panels("Welcome", "ChooseLanguage", "SelenaIdn", "SelenaEng")));
                Fader();
                break;
            case "Story":
                var krypton = Obj("Krypton");
                var kryptonAnimator = Add<Animator>(krypton);
                Add<StoryFunction>(krypton, ("krypAnim", kryptonAnimator));
                var morroc = Obj("Morroc");
                var morrocAnimator = Add<Animator>(morroc);
                Add<StoryMoronic>(morroc, ("sprites", Add<SpriteRenderer>(morroc)), ("morroc", new[] { new Sprite("MorrocIdn"), new Sprite("MorrocEng") }));
                Add<StoryManager>(Obj("StoryManager"), ("whatToDisable", new List<Behaviour> { kryptonAnimator }), ("queue", new[] { 0, 1, 2 }),
                    ("anim", new[] { Step("KryptonRun", kryptonAnimator, "Run"), Step("MorrocLaugh", morrocAnimator, "Laugh"), Step("ChallangeMorroc", morrocAnimator, "Challange") }));
                Fader();
                break;
            case "Menu":
                Add<MenuMaster>(Obj("MenuMaster"), ("Menu", new[] { Panel("MenuIdn"), Panel("MenuEng") }));
                var panels = new[] { "Indicator", "IndicatorIdn", "Instruction", "InstructionIdn", "Rules", "RulesIdn" };
                Add<MenuButtonManager>(Obj("MenuButtonManager"), ("krypton", Add<Animator>(Obj("Krypton"))),
                    ("Panel", panels.Select(n => new PanelManager { image = Panel(n), name = n }).ToArray()), ("instance", Loader()));
                break;
            case "StageSelection":
                var materi = Panel("Materi");
                Materi(materi);
                Add<StageButtonManager>(Obj("StageButtonManager"), ("playAndLearnIdn", Panel("PlayAndLearnIdn")), ("playAndLearnEng", Panel("PlayAndLearnEng")),
                    ("Materi", materi), ("LockedLv2", Obj("LockedLv2")), ("LockedLv3", Obj("LockedLv3")), ("instance", Loader()));
                break;
            case "Level1":
            case "Level2":
            case "Level3":
                // The last character is the digit: "Level2" gives '2' - '0' = 2.
                Level(scene.name[^1] - '0');
                break;
            case "End":
                Add<Score>(Obj("Score"), ("scoreText", Txt("ScoreText")), ("predicate", Txt("Predicate")));
                break;
        }
    }
}
