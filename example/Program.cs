// The start: it does Unity's part for the game's scripts and no more. It builds the three scenes in code,
// with the objects the scripts are wired with or look up (models and art are plain empty objects), runs the
// frames, and turns typed commands into the player's taps, keys, axes and contacts.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using EVP;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Vehicles.Aeroplane;

/// <summary>
/// Holds no state of its own: scenes, objects, input and the log all live in Engine. Game only
/// builds scenes and turns text into Engine calls, so Start has to run once before any Do.
/// </summary>
public static class Game
{
    public static void Main()
    {
        Console.Write(Start());
        // The quit flag is checked before reading, so once a command makes the game quit, the loop
        // ends without waiting for another line.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Console.Write(Do(line));
    }

    /// <summary>Registers the scenes, loads the menu and runs its first frame; returns what was printed.</summary>
    public static string Start()
    {
        // Engine.Load takes these indices 0 to 2. Both level scenes share one builder and differ
        // only in the car flag.
        Engine.AddScene(0, "menu", Menu);
        Engine.AddScene(1, "flyingLevels", () => Level(false));
        Engine.AddScene(2, "carLevels", () => Level(true));
        // Load builds the menu and runs Awake, OnEnable and Start, and the Frame after it runs the
        // first Update, so the startup output is already in the returned log.
        Engine.Load(0);
        Engine.Frame();
        return Engine.TakeLog();
    }

    /// <summary>Runs one command; returns what the game printed and the command's answer.</summary>
    public static string Do(string command)
    {
        // Repeated spaces are dropped, so a blank line gives an empty array and FirstOrDefault
        // gives null; the command then only returns what the log holds.
        string[] w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string reply = "";
        try
        {
            switch (w.FirstOrDefault())
            {
                case null: break;
                // One frame follows each tap (and each slide, touch and leave) so that Update, and
                // a scene load queued for the end of the frame, happen before the answer is
                // printed.
                case "click": reply = Click(w[1]); Engine.Frame(); break;
                case "slide": reply = Slide(w[1], Number(w[2])); Engine.Frame(); break;
                // PressKey makes the key down in the next frame and up in the one after, so two
                // frames give scripts both. A name that is not a KeyCode makes Enum.Parse throw
                // ArgumentException.
                case "key": Engine.PressKey(Enum.Parse<KeyCode>(w[1])); Engine.Frame(); Engine.Frame(); break;
                // Every word between the command and the last one forms the name, so "axis Mouse X
                // 0.5" sets "Mouse X" to 0.5. No frame runs, and the value stays set for later
                // frames until changed.
                case "axis": Engine.SetAxis(string.Join(" ", w[1..^1]), Number(w[^1])); break;
                case "touch": reply = Contact(w[1], w[2], true); Engine.Frame(); break;
                case "leave": reply = Contact(w[1], w[2], false); Engine.Frame(); break;
                // At 60 frames a second, "wait 2.5" runs 150 frames. The cast truncates, so "wait
                // 0.01" runs none, and so does a negative time.
                case "wait": for (int i = (int)(Number(w[1]) * 60); i > 0 && !Engine.quit; i--) Engine.Frame(); break;
                case "show": reply = Show(); break;
                // An unknown word throws so that it reaches the same catch as a bad argument.
                default: throw new FormatException();
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // A missing argument (w[1] on a one-word command) throws IndexOutOfRangeException and
            // a bad number throws FormatException. Any other exception is not caught here and ends
            // the run.
            reply = "commands: click <button>, slide <name> <value>, key <KeyCode>, axis <name> <value>, touch <a> <b>, leave <a> <b>, wait <seconds>, show";
        }
        // The game's log lines come first and the reply last; an empty reply adds no line.
        return Engine.TakeLog() + (reply == "" ? "" : reply + "\n");
    }

    /// <summary>
    /// With the invariant culture, "0.5" parses the same on any system, whatever the system's
    /// decimal separator.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static string Click(string name)
    {
        // A missing object and an object without a Button give the same answer, because the
        // null-conditional turns both into null.
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null) return "no active button named " + name;
        if (!button.interactable) return name + " is not interactable";
        // onClick is the plain Action that Btn stored. The ad buttons call their method through
        // MethodInfo.Invoke, which wraps a thrown exception in TargetInvocationException, so the
        // inner exception is logged when there is one. Either way the handler's failure is logged,
        // not thrown, and the frame after it still runs.
        try { button.onClick(); }
        catch (Exception e) { Debug.Log($"{(e.InnerException ?? e).GetType().Name}: {(e.InnerException ?? e).Message}"); }
        return "";
    }

    static string Slide(string name, float value)
    {
        GameObject go = GameObject.Find(name);
        // A Slider is tried first; a Scrollbar, such as the level HUD's Throttle, is used only
        // when there is no Slider.
        if (go?.GetComponent<Slider>() is Slider slider) slider.value = value;
        else if (go?.GetComponent<Scrollbar>() is Scrollbar bar) bar.value = value;
        else return "no active slider named " + name;
        return "";
    }

    static string Contact(string a, string b, bool touch)
    {
        GameObject first = GameObject.Find(a), second = GameObject.Find(b);
        // When both names are missing, the answer names a, because a is checked first.
        if (first == null || second == null) return "no active object named " + (first == null ? a : b);
        // Leave with no matching contact does nothing and reports nothing; only Touch checks for
        // colliders.
        if (!touch) Engine.Leave(first, second);
        else if (!Engine.Touch(first, second)) return "both need a collider";
        return "";
    }

    /// <summary>
    /// Only active roots start a tree; Describe walks their children.
    /// </summary>
    static string Show() => string.Concat(Engine.Objects.Where(o => o.transform.parent == null && o.activeSelf).Select(o => Describe(o, "")));

    /// <summary>
    /// Each line is the indent and name plus what a player could read or use, e.g. "  play
    /// [button]" under Canvas. An inactive child is skipped with its whole subtree, so closed
    /// dialogs never appear.
    /// </summary>
    static string Describe(GameObject go, string indent)
    {
        string line = indent + go.name;
        if (go.GetComponent<Text>() is Text text) line += $" \"{text.text}\"";
        if (go.GetComponent<Slider>() is Slider slider) line += " = " + slider.value.ToString(CultureInfo.InvariantCulture);
        if (go.GetComponent<Scrollbar>() is Scrollbar bar) line += " = " + bar.value.ToString(CultureInfo.InvariantCulture);
        if (go.GetComponent<Button>() is Button button) line += button.interactable ? " [button]" : " [button, not interactable]";
        return line + "\n" + string.Concat(Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject)
            .Where(c => c.activeSelf).Select(c => Describe(c, indent + "  ")));
    }

    /// <summary>
    /// A null parent leaves the object a root. Engine.Load unloads roots on the next scene change
    /// and activates the new active roots after a build.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each component gets its own named object, so GameObject.Find and show reach it by that name.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true, string tag = "Untagged") where T : Component, new() =>
        Obj(name, parent, active, tag).AddComponent<T>();

    static GameObject Btn(string name, GameObject parent, Action click, bool active = true)
    {
        Button button = Add<Button>(name, parent, active);
        button.onClick = click;
        return button.gameObject;
    }

    /// <summary>
    /// The BoxCollider lets touch and leave use the object. The tag is what a touched script can
    /// test, e.g. "ring" on hoops and "opponentCollider" on opponent bodies.
    /// </summary>
    static GameObject Trigger(string name, GameObject parent = null, string tag = "Untagged")
    {
        GameObject go = Obj(name, parent, true, tag);
        go.AddComponent<BoxCollider>();
        return go;
    }

    /// <summary>Sets fields by name, private ones too, as Unity's serializer does.</summary>
    static void Wire(object target, object fields)
    {
        // Each property name has to match an instance field on the target's own type. A name with
        // no such field makes GetField return null, and the SetValue call then throws
        // NullReferenceException.
        foreach (PropertyInfo p in fields.GetType().GetProperties())
            target.GetType().GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, p.GetValue(fields));
    }

    /// <summary>
    /// Passes 1 to count, so "car" + (i - 1) gives car0 to car3, while "level" + i gives level1 to
    /// level9.
    /// </summary>
    static GameObject[] Many(int count, Func<int, GameObject> make) => Enumerable.Range(1, count).Select(make).ToArray();

    static void Menu()
    {
        MenuController menu = Add<MenuController>("MenuController");
        adInitialize ads = Add<adInitialize>("adInitialize");
        Wire(ads, new
        {
            BannerId = "banner-0001", InterstitialId = "interstitial-0001", unityid = "1000001", heyzappid = "heyzap-0001",
            admobRewardedVideo = "rewarded-0001", AppLovin_sdk_Key = "applovin-key-0001", smallNativeID = "native-small-0001",
            mediumNativeID = "native-medium-0001", largeNativeID = "native-large-0001", smallNativePosition = AdPosition.Bottom,
            mediumNativePosition = AdPosition.Center, largeNativePosition = AdPosition.Center
        });
        GameObject ui = Obj("Canvas"), adButtons = Obj("adButtons", ui);
        // One button for each public instance method declared on adInitialize itself (DeclaredOnly
        // leaves out inherited ones), named after the method, so "click <method>" calls it with no
        // arguments. Each foreach iteration has its own m, so each button keeps its own method.
        foreach (MethodInfo m in typeof(adInitialize).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            Btn(m.Name, adButtons, () => m.Invoke(ads, null));
        Add<Text>("totalCoinsText", ui);
        // Seven buttons in this order: six pass their own name to menuButtons, and promotion opens
        // a link instead.
        GameObject[] mainButtons = new[] { "play", "setting", "quit", "more", "rateUs", "getCoins" }
            .Select(n => Btn(n, ui, () => menu.menuButtons(n))).Append(Btn("promotion", ui, () => menu.promotionLink("https://example.com/promotion"))).ToArray();
        // Made inactive, so show leaves it out until a script activates it.
        GameObject rewardButton = Btn("rewardButton", ui, () => menu.menuButtons("rewardButton"), false);

        GameObject vehicleDg = Obj("vehicleSelection", ui, false);
        // car0 to car3 are inactive models; their index lines up with the four entries of
        // carSpeed, carbrake, carSteer and carsPrice wired below.
        GameObject[] cars = Many(4, i => Obj("car" + (i - 1), vehicleDg, false));
        Btn("left", vehicleDg, () => menu.leftRightButton("left"));
        Btn("right", vehicleDg, () => menu.leftRightButton("right"));
        Btn("select", vehicleDg, () => menu.menuButtons("carSelect"));
        GameObject buy = Btn("buy", vehicleDg, menu.buyCar);
        Text price = Add<Text>("price", vehicleDg);
        // back and ok occur in several dialogs, and close in the social dialog also sends "back".
        // Each copy sends the same string to menuButtons, so whichever copy a click finds does the
        // same thing.
        Btn("back", vehicleDg, () => menu.menuButtons("back"));
        ColorPickerBySliders picker = Add<ColorPickerBySliders>("colorPicker", vehicleDg);
        // The sliders are children of the picker's object, so "slide red 0.5" moves the picker's
        // redSlider.
        Wire(picker, new { redSlider = Add<Slider>("red", picker.gameObject), greenSlider = Add<Slider>("green", picker.gameObject), blueSlider = Add<Slider>("blue", picker.gameObject) });

        GameObject settingDg = Obj("settings", ui, false);
        Slider volume = Add<Slider>("volume", settingDg);
        Btn("joystick", settingDg, () => menu.menuButtons("joystick"));
        Btn("tilt", settingDg, () => menu.menuButtons("tilt"));
        Image tick = Add<Image>("tick", settingDg);
        Btn("ok", settingDg, () => menu.menuButtons("ok"));

        GameObject quitDg = Obj("quitDialog", ui, false);
        Btn("yes", quitDg, () => menu.menuButtons("yes"));
        Btn("no", quitDg, () => menu.menuButtons("no"));

        GameObject socialMediaDg = Obj("socialMedia", ui, false);
        GameObject fb = Btn("fb", socialMediaDg, () => menu.promotionLink("https://example.com/social"));
        Btn("close", socialMediaDg, () => menu.menuButtons("back"));

        GameObject levelDg = Obj("levelSelection", ui, false);
        // level copies i for each button. Without the copy, every lambda would share the one loop
        // variable, which is 10 once the loop ends, and every button would call
        // levelSelection(10).
        for (int i = 1; i <= 9; i++) { int level = i; Btn("level" + i, levelDg, () => menu.levelSelection(level)); }
        GameObject levelSelect = Btn("levelSelect", levelDg, menu.selectScene);
        Btn("back", levelDg, () => menu.menuButtons("back"));

        GameObject notEnoughCoins = Obj("notEnoughCoins", ui, false);
        Btn("ok", notEnoughCoins, () => menu.menuButtons("ok"));

        // Filled last, once every object it points to exists. With carsPrice, car0 is free and
        // car3 costs 5000; valume gets the settings slider; lock1 to lock10 and objective1 to
        // objective10 sit under the level dialog.
        Wire(menu, new
        {
            mainMenuButtons = mainButtons, sounds = new GameObject[0], vehicles = cars, carSpeed = new[] { 60, 70, 80, 90 },
            carbrake = new[] { 30, 35, 40, 45 }, carSteer = new[] { 20, 25, 30, 35 }, tick, socialMediaRewardButtons = new[] { fb },
            dashBoardFillBars = new Image[0], vehicleSelectionDg = vehicleDg, settingDg, quitDg, socialMediaDg, levelSelectionDg = levelDg,
            fb, timerText = Add<Text>("timerText", ui), notEnoughCoins, valume = volume,
            levelLockButtons = Many(10, i => Obj("lock" + i, levelDg)), levelObjective = Many(10, i => Obj("objective" + i, levelDg)),
            buyButton = buy, carsPrice = new[] { 0, 1000, 2500, 5000 }, carsPriceText = price, levelSelectButton = levelSelect,
            rewardButton, loadingImage = Obj("loadingImage", ui, false)
        });
    }

    /// <summary>
    /// The player, HUD, dialogs, cameras and level content are common to both scenes; car picks the
    /// driving parts (agent, pedal, parking trigger) or the flying ones (engine, control switches,
    /// hint).
    /// </summary>
    static void Level(bool car)
    {
        gamePlayController game = Add<gamePlayController>("gamePlayController");
        GameObject ui = Obj("Canvas"), hud = Obj("hud", ui), flightUI = Obj("flightUI", hud), gunUI = Obj("gunUI", hud);
        // Tagged Player and given a collider, so "touch Player <trigger>" works.
        GameObject player = Obj("Player", tag: "Player");
        Obj("boostFlame", player, false);
        player.AddComponent<BoxCollider>();
        player.AddComponent<Rigidbody>().useGravity = false;
        GameObject[] models = Many(4, i => Obj("model" + (i - 1), player, false));

        // Explosion and Bullet leave the scene through Engine.Prefab before their components are
        // added. The launcher clones the bullet on each shot, and the bullet holds the explosion
        // prefab in its explosion field.
        GameObject explosion = Engine.Prefab(Obj("Explosion"));
        explosion.AddComponent<TimedObjectDestructor>();
        GameObject bullet = Engine.Prefab(Obj("Bullet", tag: "Bullet"));
        bullet.AddComponent<BoxCollider>();
        bullet.AddComponent<flyingCarBullet>().explosion = explosion;
        WeaponLauncher launcher = Add<WeaponLauncher>("gun", player);
        launcher.bullet = bullet;
        Btn("fire", gunUI, launcher.Shoot);
        Btn("pause", hud, () => game.functionName("pause"));
        Btn("promotion", hud, () => game.promotionLink("https://example.com/promotion"));
        // Not wired to any field; "slide Throttle <value>" sets it.
        Add<Scrollbar>("Throttle", hud);

        GameObject taskPanel = Obj("taskPanel", ui, false), timePanel = Obj("timePanel", ui, false);
        Text taskText = Add<Text>("taskText", taskPanel);
        Btn("taskResume", taskPanel, () => game.functionName("taskResume"));
        // Each dialog starts inactive, and its buttons are named after the string they pass to
        // functionName, so the restart and home buttons of any dialog act alike.
        GameObject pauseDg = Dialog(game, "pauseDialog", ui, "resume", "restart", "home");
        GameObject gameOverDg = Dialog(game, "gameOverDialog", ui, "restart", "home", "more");
        GameObject levelCompleteDg = Dialog(game, "levelCompleteDialog", ui, "next", "restart", "home");

        Obj("3darrow");
        Obj("c130");
        GameObject camRig = Obj("camRig");
        // SmoothLookAt gets no target here, so it turns nothing until one is set.
        Camera actionCamForL7 = Add<Camera>("actionCamL7", camRig);
        actionCamForL7.gameObject.AddComponent<SmoothLookAt>();
        Camera mainCam = Add<Camera>("mainCamera");
        Wire(mainCam.gameObject.AddComponent<SmoothFollow>(), new { target = player.transform, rotationDamping = 3f, heightDamping = 2f });

        // level1 to level9 start inactive; levels[0] is level1 and levels[6] is level7.
        GameObject[] levels = Many(9, i => Obj("level" + i, active: false));
        GameObject controls;
        if (car)
        {
            controls = Btn("controls", hud, game.changeController);
            NavMeshAgent agent = Add<NavMeshAgent>("driverAgent");
            agent.transform.position = new Vector3(12, 0, 0);
            agent.gameObject.AddComponent<Animation>();
            agent.gameObject.AddComponent<movTarget>();
            Camera secondaryCam = Add<Camera>("secondaryCamera");
            secondaryCam.enabled = false;
            Wire(player.AddComponent<playerCollider>(), new
            {
                agent, carcontrol = Add<RCC_UIController>("brakePedal", hud), mainCam, secondaryCam,
                seatedModel = Obj("seatedDriver", player, false), arrow = Obj("parkArrow"), taskPanel, nextTask = taskText
            });
            Trigger("agentStop", tag: "agentStop");
            // A root, not under a level object, so it is active in every car level.
            Trigger("c130Parking").AddComponent<leveCompleteTrigger>();
            Add<Rigidbody>("hoodCamera", player).gameObject.AddComponent<RCC_HoodCamera>();
            Add<RCC_ResetScene>("resetScene");
        }
        else
        {
            EngineScript engine = player.AddComponent<EngineScript>();
            Wire(engine, new { playerCar = player, controlText = Add<Text>("controlLabel", hud), currentSpeed = 0f });
            player.AddComponent<aeroplaneTrigging>();
            // Disabled at first; Engine sends no messages to a disabled behaviour.
            player.AddComponent<AeroplaneAiControl>().enabled = false;
            Btn("joystickSide", hud, engine.changeJoyStick);
            changeControls changer = Add<changeControls>("controlsUI", hud);
            Wire(changer, new { hori = Obj("tiltLeftRight", changer.gameObject), verti = Obj("tiltUpDown", changer.gameObject), joyControls = Obj("joystick", changer.gameObject) });
            controls = Btn("controls", hud, changer.changeController);
            Add<MouseLook>("lookCamera");
            Add<move>("cloud");
            Text hint = Add<Text>("hint", ui);
            hint.text = "Follow the arrow";
            // Set to deactivate the hint 5 seconds in, which is "wait 5", or 300 frames.
            Add<TimedObjectActivator>("hintTimer").entries.entries = new[] { new TimedObjectActivator.Entry { target = hint.gameObject, action = TimedObjectActivator.Action.Deactivate, delay = 5 } };
            Add<RCCResetScene>("resetScene");
            Trigger("ground");
        }

        // Under level1, so it gets messages only while that level is active. Its five canvas
        // panels each have an instructionOk button; the lambdas read instructions only when
        // clicked, after it is assigned.
        level1Instruction instructions = Add<level1Instruction>("instructions", levels[0]);
        Wire(instructions, new
        {
            instruction = Many(5, i => { GameObject panel = Obj("instruction" + i, ui, false); Btn("instructionOk", panel, () => instructions.buttonName("resume")); return panel; }),
            controlsButton = controls
        });
        GameObject[] racers = Opponents("racer", levels[0]);
        Trigger("finish", levels[0]).AddComponent<leveCompleteTrigger>();
        Hoops(levels[1]);
        // gate1 and gate2 are triggers tagged ring1, each under its own frame in level2.
        for (int i = 1; i <= 2; i++) Trigger("gate" + i, Obj("gateFrame" + i, levels[1]), "ring1");
        Trigger("speedUp", levels[1], "speedUp").AddComponent<rotation>();
        Opponents("enemy", levels[3]);
        Hoops(levels[4]);
        Opponents("rival", levels[4]);
        Trigger("c130Landing", levels[4]).AddComponent<leveCompleteTrigger>();
        foreach (string name in new[] { "walkingChar", "driver", "Trails" }) Obj(name, levels[6]);
        // The monster in level7 has its body trigger as a child, tagged like the opponents'
        // bodies.
        Trigger("monsterBody", Add<monsterHealth>("monster", levels[6]).gameObject, "opponentCollider");

        // spawn1 to spawn9 are roots; their transforms make playerTransform, one for each level
        // object.
        Wire(game, new
        {
            opponentFlyingCars = racers, gameOverDg, levelCompleteDg, levelObjects = levels, pauseDg, player,
            playerTransform = Many(9, i => Obj("spawn" + i)).Select(s => s.transform).ToArray(), taskPanel, timePanel,
            taskPanelText = taskText, aeroplaneUI = new[] { flightUI, gunUI }, gunShooter = launcher.gameObject,
            FadeInOutImage = Add<Image>("fade", ui), actionCamForL7, gameOverReasonText = Add<Text>("gameOverReason", gameOverDg),
            camPivot = Obj("camPivot"), timerText = Add<Text>("timer", timePanel), allUI = new[] { hud }, playerSelectedCar = models,
            actionCam = Add<Camera>("introCamera")
        });
    }

    static GameObject Dialog(gamePlayController game, string name, GameObject parent, params string[] buttons)
    {
        GameObject dialog = Obj(name, parent, false);
        // The foreach gives each lambda its own button string.
        foreach (string button in buttons) Btn(button, dialog, () => game.functionName(button));
        return dialog;
    }

    /// <summary>
    /// Makes name1 to name3, each with a child trigger tagged opponentCollider, e.g. racer2 and
    /// racer2Body.
    /// </summary>
    static GameObject[] Opponents(string name, GameObject level) => Many(3, i =>
    {
        GameObject plane = Add<AeroplaneController>(name + i, level).gameObject;
        Trigger(name + i + "Body", plane, "opponentCollider");
        return plane;
    });

    static void Hoops(GameObject level)
    {
        for (int i = 1; i <= 3; i++)
        {
            GameObject hoop = Trigger("hoop" + i, level, "ring");
            hoop.AddComponent<Renderer>();
            hoop.AddComponent<ring>();
        }
    }
}
