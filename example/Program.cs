using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Does Unity's part for the game's scripts: builds the scene as the editor's scene holds it,
/// then reads one command a line and runs the frames (see README.md).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Build(args.Length > 0 ? args[0] : "");
        // ReadLine gives null at the end of input, which ends the program; a blank line is still
        // passed to Run, which ignores it.
        for (string line; (line = Console.ReadLine()) != null;) Run(line);
    }

    // Builds the scene, every field set as the inspector sets it; pageAddress is Application.absoluteURL.
    public static void Build(string pageAddress)
    {
        // Reset has to come first: it clears the object list, saved preferences, pressed keys and
        // frame count, so a second Build starts from nothing instead of adding a second scene.
        Engine.Reset();
        Application.absoluteURL = pageAddress;
        // Integer division puts the pointer at the screen's centre; with an 800 by 600 screen that
        // is (400, 300, 0).
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);

        // The GUI: a panel an object under MainMenu/Camera, the main menu shown first.
        GameObject gui = Make("Camera", Make("MainMenu"));
        P_MainMenu menu = Panel<P_MainMenu>(gui);
        Panel<P_Levels>(gui);
        Panel<P_Tutorial>(gui);
        Panel<P_Credits>(gui);
        GameObject options = Panel<P_Options>(gui).gameObject;
        // The options panel's widget fields are non-public, so Set writes them by reflection,
        // while the other panels' fields are assigned directly.
        Set(options, "_volumeSlider", Slider(options, "VolumeSlider", 0));
        Set(options, "_volumeSliderLabel", Label(options, "VolumeValue"));
        Set(options, "_qualitySlider", Slider(options, "QualitySlider", 6));
        Set(options, "_qualitySliderLabel", Label(options, "QualityValue"));
        // Panel runs before the right side is evaluated, because C# evaluates the field's owner
        // first, so the panel's Awake has already set PT when Label reads it.
        Panel<P_HighscoreTable>(gui).scoreLabel = Label(P_HighscoreTable.PT.gameObject, "HighScore");
        Panel<P_LoadingScreen>(gui);
        P_ScoreScreen score = Panel<P_ScoreScreen>(gui);
        // The score label sits three levels down, at Centre/Text/ScoreTitle/Score under the score
        // panel, while the grade label is a direct child.
        score.scoreLabel = Label(Make("ScoreTitle", Make("Text", Make("Centre", score.gameObject))), "Score");
        score.gradeText = Label(score.gameObject, "Grade");
        score.scoreSound = new AudioClip { name = "ScoreSound" };
        // The fields star1 to star3 are non-public, hence Set; each gets the UISprite on object
        // Star1 to Star3.
        for (int i = 1; i <= 3; i++) Set(score.gameObject, "star" + i, Make("Star" + i, score.gameObject).AddComponent<UISprite>());
        Panel<P_YouLostScreen>(gui);
        P_HUD hud = Panel<P_HUD>(gui);
        hud._healthBar = Slider(hud.gameObject, "PlayerHealthBar", 0);
        hud.ReverseParkingGameObject = Make("ReverseParking", hud.gameObject);
        hud.steeringWheel = Make("SteeringWheel", hud.gameObject).AddComponent<TouchWheel>();
        hud.soundOnButton = Make("SoundOn", hud.gameObject);
        hud.soundOffButton = Make("SoundOff", hud.gameObject);
        // Only the sound-on button starts visible.
        hud.soundOffButton.SetActive(false);
        hud.HudScoreLabel = Label(hud.gameObject, "HudScore");
        hud.PickedUpPatientLabel = Label(hud.gameObject, "PickedUpPatient");
        // FindObjectsOfType sees only active objects, which is why the panels were made active:
        // each has already woken and set its statics before it is hidden here. Deactivating sends
        // OnDisable to its behaviours, and the main menu panel stays the one shown.
        foreach (GuiPanel panel in Object.FindObjectsOfType<GuiPanel>().Where(p => p != menu)) panel.gameObject.SetActive(false);

        Make("GuiManager").AddComponent<GuiManager>();
        Make("ScoreSystem").AddComponent<ScoreSystem>();
        Make("Player_Health").AddComponent<Player_Health>();
        Make("PatientLauncher").AddComponent<PatientLauncher>();
        Make("ChartboostInit").AddComponent<ChartboostInitOld>();
        LinkManager links = Make("LinkManager").AddComponent<LinkManager>();
        // GetFields with no binding flags returns public fields only. Every public string field
        // except currentURL gets an address ending in its own name, so an address passed to
        // OpenURL prints which field it came from.
        foreach (FieldInfo field in typeof(LinkManager).GetFields().Where(f => f.FieldType == typeof(string) && f.Name != "currentURL"))
            field.SetValue(links, "https://example.com/" + field.Name);
        links.BratalinLogos = new[] { Make("MenuLogo", menu.gameObject), Make("ScoreLogo", score.gameObject) };

        // The level.
        Box(Make("Floor", null, 0, -0.5f, 0, "Floor"), 200, 1, 200, false);
        GameObject explosion = Make("Explosion", null, 0, -1000, 0, "Explosion");   // the prefab, out of the way
        Box(explosion, 4, 4, 4, true);

        // The ambulance root is tagged RealPlayer, while its Body child, which holds the solid 2
        // by 2 by 4 box, is tagged Player.
        GameObject ambulance = Make("Ambulance", null, 0, 1, -20, "RealPlayer");
        PoliceLights police = ambulance.AddComponent<PoliceLights>();
        // The lamps sit 2 units up and 1 unit to either side. The siren is read back from the
        // source's clip, so both fields hold the same clip.
        police.flash = Lamp("FlashLeft", ambulance, -1);
        police.flash1 = Lamp("FlashRight", ambulance, 1);
        police.audioSource = Sound(ambulance, "Siren");
        police.siren = police.audioSource.clip;
        Lamp("AmbulanceLight", ambulance, 1).AddComponent<AmbulanceLight>();
        Box(Make("Body", ambulance, 0, 0, 0, "Player"), 2, 2, 4, false);
        Make("Arrow", ambulance, 0, 3, 0).AddComponent<LookAtTargetSpot>();

        GameObject patient = Make("Patient", null, 10, 1, 0);
        patient.AddComponent<PickUpPatient>();
        Box(patient, 4, 2, 4, true);
        patient.AddComponent<PatientsHealth>().HealthBar = Slider(patient, "PatientHealthBar", 0);
        Make("TargetSpot[S]", null, -30, 0.5f, 30).AddComponent<TargetSpot>();

        GameObject tankObject = Make("Tank", null, 0, 1, 30);
        Tank tank = tankObject.AddComponent<Tank>();
        tank.turret = Make("Turret", tankObject, 0, 1, 0);
        tank.turnSpeed = 90f;
        tank.explosion = explosion;
        tank.explosionSound = new AudioClip { name = "ExplosionSound" };
        for (int i = 1; i <= 2; i++)
        {
            // Car1 stands at x = 20 and Car2 at x = -20, both at z = 20; each holds an inactive
            // Flames child through VehicleHealth.
            GameObject car = Make("Car" + i, null, i == 1 ? 20 : -20, 1, 20);
            Box(car, 2, 2, 4, false);
            GameObject flames = Make("Car" + i + "Flames", car);
            flames.SetActive(false);
            car.AddComponent<VehicleHealth>().flames = flames;
        }
        GameObject mine = Make("Mine", null, 0, 0.2f, -10);
        mine.AddComponent<Mine>().explosion = explosion;
        Box(mine, 1, 0.5f, 1, false);

        GameObject powerUp = Make("PowerUp", null, -10, 1, 0);
        powerUp.AddComponent<Renderer>();
        powerUp.AddComponent<PUBeepers>().beep = Sound(powerUp, "Beep");
        powerUp.AddComponent<PowerUpCollider>();
        Box(powerUp, 2, 2, 2, true);

        // Make's coordinates are local, so the rotor sits 2 units above the helicopter at (0, 20,
        // 0), which puts it at world (0, 22, 0).
        Make("Rotor", Make("Helicopter", null, 0, 20, 0), 0, 2, 0).AddComponent<HelicopterRotar>();

        GameObject rig = Make("Cameras");
        // All three cameras carry the MainCamera tag; FindGameObjectWithTag returns the first
        // active match in creation order, which is MainCamera while it is active.
        GameObject[] cams = { Make("MainCamera", rig, 0, 40, -40, "MainCamera"), Make("Camera2", rig, 0, 10, -35, "MainCamera"), Make("Camera3", rig, 40, 30, 0, "MainCamera") };
        // A 45 degree turn about x points the view at (0, -0.71, 0.71), so from (0, 40, -40) it
        // meets y = 0 at the origin. Camera2 reaches the ground near z = 2.3, and Camera3, turned
        // to face -x, near x = -2.8.
        cams[0].transform.rotation = Quaternion.Euler(45, 0, 0);
        cams[1].transform.rotation = Quaternion.Euler(15, 0, 0);
        cams[2].transform.rotation = Quaternion.Euler(35, -90, 0);
        // Select runs once, inside ToArray, adding one Camera to each object; CurrentCamera gets
        // those components and SwitchCamera gets the objects, in the same order.
        rig.AddComponent<CurrentCamera>().cameras = cams.Select(c => c.AddComponent<Camera>()).ToArray();
        rig.AddComponent<SwitchCamera>().cams = cams;
    }

    // Does one command; each but show is followed by one frame.
    public static void Run(string line)
    {
        // Runs of spaces count as one separator, so a blank line yields no words.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // The name is matched over every object, active or not, and the first one made wins when
        // names repeat.
        GameObject target = w.Length > 1 ? Engine.objects.FirstOrDefault(o => o.name == w[1]) : null;
        // These four commands need an object; when none is found, no frame runs. With no second
        // word, ElementAtOrDefault gives null and the message ends after "named".
        if (target == null && new[] { "click", "slide", "move", "show" }.Contains(w[0]))
        {
            Console.WriteLine("No object named " + w.ElementAtOrDefault(1));
            return;
        }
        // A malformed command, such as a missing word, a bad number or an unknown key name, throws
        // here and is reported without a frame. Exceptions inside methods reached through
        // SendMessage are caught and logged by Engine.Send instead.
        try
        {
            switch (w[0])
            {
                case "wait":
                    // The frame after the switch is the last one.
                    for (int i = (int)Math.Round(Number(w[1]) / Time.deltaTime); i > 1; i--) Engine.Frame();
                    break;
                case "key":
                    // Frame clears keysDown at its end, so a key pressed here is down only during
                    // the one frame this command runs.
                    Input.keysDown.Add(Enum.Parse<KeyCode>(w[1]));
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(Number(w[2]), Number(w[3]), 0);
                    // The first word is the button number counted from Mouse0: "mouse 1 400 300"
                    // presses Mouse1 with the pointer at (400, 300).
                    Input.keysDown.Add(KeyCode.Mouse0 + int.Parse(w[1]));
                    break;
                case "click":
                    // An optional fourth word is passed as a float, and Engine.Send converts it to
                    // the method's parameter type, for example 2 for an int parameter. A method
                    // name that no behaviour answers is logged, not thrown.
                    target.SendMessage(w[2], w.Length > 3 ? Number(w[3]) : null);
                    break;
                case "slide":
                    // The slider runs its onChange delegates only when the value actually changes,
                    // so setting the value it already holds triggers nothing.
                    target.GetComponent<UISlider>().value = Number(w[2]);
                    break;
                case "move":
                    // This sets the world position; for a child it is converted into a local
                    // position under the parent.
                    target.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
                    break;
                case "show":
                    Console.WriteLine(target.name + ": position " + target.transform.position + ", rotation " + target.transform.rotation);
                    // IsChildOf counts an object as its own child, so the target is listed first.
                    // Its descendants follow in creation order, inactive ones included.
                    foreach (GameObject o in Engine.objects.Where(o => o.transform.IsChildOf(target.transform)))
                        Console.WriteLine("  " + o.name + ": " + (o.activeSelf ? "active" : "inactive") + string.Concat(o.GetComponents<Component>().Select(Shows)));
                    return;
                default:
                    Console.WriteLine("Unknown command " + w[0]);
                    return;
            }
        }
        catch (Exception)
        {
            Console.WriteLine("Cannot do: " + line);
            return;
        }
        Engine.Frame();
    }

    /// <summary>
    /// The first matching case wins, and any other component adds nothing. "0.##" drops trailing
    /// zeros, so 0.5 prints as 0.5 and 1 as 1.
    /// </summary>
    static string Shows(Component c) => c switch
    {
        UILabel label => ", text " + label.text,
        UISlider slider => ", value " + slider.value.ToString("0.##"),
        UISprite sprite => ", sprite " + sprite.spriteName,
        UIPanel panel => ", alpha " + panel.alpha.ToString("0.##"),
        AudioSource audio => (audio.isPlaying ? ", playing " : ", silent ") + audio.clip.name,
        Light light => ", light " + (light.enabled ? "on" : "off"),
        Camera camera => ", camera " + (camera.enabled ? "on" : "off"),
        Renderer renderer => ", renderer " + (renderer.enabled ? "on" : "off"),
        _ => "",
    };

    /// <summary>
    /// Invariant culture makes the decimal separator a dot on any locale; text that is not a number
    /// throws FormatException, which Run reports.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        // This is set after the parent, so x, y and z are offsets in the parent's space; it
        // overwrites the world origin that the parent setter kept.
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static T Panel<T>(GameObject parent) where T : GuiPanel, new()
    {
        // The object takes the type's name, such as P_HUD, which commands use to find it. The
        // UIPanel is added first, so it exists before T's Awake and OnEnable run.
        GameObject go = Make(typeof(T).Name, parent);
        go.AddComponent<UIPanel>();
        return go.AddComponent<T>();
    }

    static GameObject Lamp(string name, GameObject parent, float x)
    {
        GameObject go = Make(name, parent, x, 2, 0);
        go.AddComponent<Light>();
        return go;
    }

    static AudioSource Sound(GameObject go, string clip)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        // Each source gets its own new clip with the given name, which show prints.
        source.clip = new AudioClip { name = clip };
        return source;
    }

    static UILabel Label(GameObject parent, string name) => Make(name, parent).AddComponent<UILabel>();

    static UISlider Slider(GameObject parent, string name, int steps)
    {
        UISlider slider = Make(name, parent).AddComponent<UISlider>();
        slider.numberOfSteps = steps;
        return slider;
    }

    static void Box(GameObject go, float x, float y, float z, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
    }

    // Sets a serialized private field of the object's panel, as the inspector does.
    static void Set(GameObject go, string field, object value)
    {
        GuiPanel panel = go.GetComponent<GuiPanel>();
        // GetField with NonPublic and Instance finds only fields declared on the panel's own
        // class, not private ones of its bases. A wrong name makes it return null, and the call
        // throws, ending Build.
        panel.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, value);
    }
}
