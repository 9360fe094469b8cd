// The host's stand-in for the two engine scenes: each level is built in code from just the objects
// and fields that the scripts look up or bind. Sounds, particles and models are blank placeholders.
using UnityEngine;

/// <summary>
/// Engine.Load runs each builder with loading set, so no script added here wakes until its whole
/// level exists. Awake and OnEnable therefore already see every field assigned below, in whatever
/// order the builder wires them.
/// </summary>
static class Levels
{
    /// <summary>
    /// Level 0, the main menu.
    /// </summary>
    public static void MainMenu()
    {
        GameObject gui = Make("GUI", null, 0f, 1000f, 0f);
        MainUImanager menu = gui.AddComponent<MainUImanager>();
        gui.AddComponent<AudioSource>().clip = new AudioClip("click");
        // The popup is a child of GUI and is switched off straight away. It exists for the menu
        // script but stays hidden, and Load does not wake it.
        menu.PopupWindow = Make("PopupWindow", gui, 0f, 0f, 0f);
        menu.PopupWindow.SetActive(false);

        GameObject services = Make("GooglePlayServices", null, 0f, 0f, 0f);
        services.AddComponent<GooglePlayServicesManager>();
        services.AddComponent<GoogleMobileAdsDemoScript>();
        services.AddComponent<Dontdestroy>();
    }

    /// <summary>
    /// Level 1, the game. The court runs along +z: the player's first spot is (0, 0, 33.5) and the
    /// hoop is 23 further on, 9.1 up; the GUI sits far above it, out of the ball's way.
    /// </summary>
    public static void Game()
    {
        GameObject sound = Make("tk2dCamera0", null, 0f, 0f, 0f);
        AudioController audioController = sound.AddComponent<AudioController>();
        audioController.BackgroundMusic = new AudioClip("music");
        // Clip order follows the names given: index 0 is "hit" and index 1 is "miss".
        audioController.Audios = new[] { new AudioClip("hit"), new AudioClip("miss") };
        sound.AddComponent<AudioSource>();

        // The MainCamera tag lets Camera.main, which looks up that tag, return this camera. At z
        // 19.66 it stands about 13.85 behind the player's first spot at z 33.5.
        GameObject camera = Make("Main Camera", null, 0.8482191f, 4.709958f, 19.65528f, "MainCamera");
        camera.transform.localEulerAngles = new Vector3(353.1534f, 358.5572f, 0f);
        camera.AddComponent<Camera>();
        camera.AddComponent<MyCamera>();

        GameObject target = Make("Target", null, 0f, 9.1f, 56.5f);
        target.AddComponent<Target>();
        // The trigger box spans x −0.75..0.75, y 8.5..9.3 and z 56.55..58.05, so it lies just
        // under and past the target point at (0, 9.1, 56.5).
        BoxCollider net = Make("Net", null, 0f, 8.9f, 57.3f, "Net").AddComponent<BoxCollider>();
        net.isTrigger = true;
        net.size = new Vector3(1.5f, 0.8f, 1.5f);
        BoxCollider floor = Make("Floor", null, 0f, 0f, 0f, "Floor").AddComponent<BoxCollider>();
        // A box 100 high with its centre 50 down has its top face at y 0. The floor surface is
        // therefore y 0 over x and z from −200 to 200.
        floor.center = new Vector3(0f, -50f, 0f);
        floor.size = new Vector3(400f, 100f, 400f);

        // Its SpawnPool registers in PoolManager.Pools under the object's name, Ball, when it
        // wakes.
        Make("Ball", null, 0f, 0f, 0f).AddComponent<SpawnPool>();
        GameObject particle = Make("Particle", null, 0f, 0f, 0f);
        particle.SetActive(false);
        // The particle and the ball stay inactive, so Load does not wake their scripts. The ball
        // reaches other scripts only through the ballRef fields set below.
        GameObject ball = Make("Basketball", null, 0f, 0f, 0f);
        ball.SetActive(false);
        ball.AddComponent<BallScript>().ParticleEffect = particle;
        ball.AddComponent<Rigidbody>().isKinematic = true;

        // At y 1000 the GUI is far clear of the court, whose floor top is y 0 and whose target is
        // at y 9.1.
        GameObject gui = Make("GUI", null, 0f, 1000f, 0f);
        GameObject play = Make("UI_PlayScreen", gui, 0f, 0f, 0f);
        // The labels sit at x −3, 0 and 3 on the play screen, and their texts are only starting
        // values.
        Label("Score", play, -3f, "0");
        TextMesh time = Label("Time", play, 0f, "60");
        TextMesh ballLeft = Label("BallLeft", play, 3f, "0");
        UISlider slider = Make("PowerSlider", play, 0f, -3f, 0f).AddComponent<UISlider>();

        LevelManager level = Make("LevelManager", null, 0f, 0f, 0f).AddComponent<LevelManager>();
        level.BallLeft = ballLeft;
        level.TimerControl = time;
        level.ballRef = ball.transform;

        // Program.Show finds the player by its BasketBallPlayer2 tag. The Hand is placed by a
        // local offset, so it moves with the player.
        GameObject player = Make("Player", null, 0f, 0f, 33.5f, "BasketBallPlayer2");
        BasketBallPlayer2 thrower = player.AddComponent<BasketBallPlayer2>();
        thrower.initialBallTransform = Make("Hand", player, 0.5f, 5.5f, 0.5f).transform;
        thrower.Target = target.transform;
        // The first spot repeats the start position, from which the target is 23 away along z.
        // From (−5, 30) the target is sqrt(5² + 26.5²) ≈ 27.0 away on the ground.
        thrower.BBPlayerPositions = new[] { Spot(0f, 33.5f), Spot(-5f, 30f), Spot(5f, 30f), Spot(-8f, 27f), Spot(-3f, 38f) };
        thrower.powerSlider = slider;
        thrower.ballRef = ball.transform;
        player.AddComponent<Animator>();
        player.AddComponent<Test>();

        gui.AddComponent<Levelfalse>();
        gui.AddComponent<uimode>();
        UIManager ui = gui.AddComponent<UIManager>();
        ui.UI_Home = Make("UI_Home", gui, 0f, 0f, 0f).transform;
        // Window children start hidden: UI_Mode, UI_Pause, UI_OnGameComplete and PopupWindow.
        // UI_Home, UI_PlayScreen, UI_Scoring, Tute_Window and PanelTouch start shown, and
        // Program.Show lists the shown ones as windows.
        ui.UI_Mode = Window("UI_Mode", gui).transform;
        ui.UI_Play = play.transform;
        ui.UIScoring = Make("UI_Scoring", gui, 0f, 0f, 0f);
        // TndScore is the ScoreNo label's object, two levels down: UI_Scoring, then Score, then
        // ScoreNo.
        ui.TndScore = Label("ScoreNo", Make("Score", ui.UIScoring, 0f, 0f, 0f), 0f, "0").gameObject;
        ui.UI_Pause = Window("UI_Pause", gui).transform;
        // Each Restart child sits in its own hidden window, so it is active only once that window
        // is shown.
        ui.restart = Make("Restart", ui.UI_Pause.gameObject, 0f, 0f, 0f);
        ui.UI_GameComplete = Window("UI_OnGameComplete", gui).transform;
        ui.restart1 = Make("Restart", ui.UI_GameComplete.gameObject, 0f, 0f, 0f);
        ui.Tute_Window = Make("Tute_Window", gui, 0f, 0f, 0f);
        ui.PopupWindow = Window("PopupWindow", gui);
        // TouchInput reads this object's BoxCollider every frame and ignores drags while the
        // collider is off.
        ui.PanelTouch = Make("PanelTouch", gui, 0f, 0f, 0f, "TouchInput");
        ui.PanelTouch.AddComponent<BoxCollider>();
        ui.PanelTouch.AddComponent<TouchInput>();
        ui.myplayer = player;
        ui.RealPlayer = player.transform;
        ui.OriginalScore = ballLeft.gameObject;
        ui.scoreToUpload = ballLeft.gameObject;
    }

    /// <summary>
    /// The object is parented before localPosition is set, so x, y and z are offsets from the
    /// parent. With no parent the object sits at the root and the offsets are world coordinates.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, float z, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.parent = parent ? parent.transform : null;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    static GameObject Window(string name, GameObject gui)
    {
        GameObject window = Make(name, gui, 0f, 0f, 0f);
        window.SetActive(false);
        return window;
    }

    /// <summary>
    /// The label sits x along its parent at height 0. The TextMesh is returned so callers can keep
    /// it or reach its object.
    /// </summary>
    static TextMesh Label(string name, GameObject parent, float x, string text)
    {
        TextMesh label = Make(name, parent, x, 0f, 0f).AddComponent<TextMesh>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Each spot is a separate root object named Spot at ground height 0.
    /// </summary>
    static Transform Spot(float x, float z)
    {
        return Make("Spot", null, x, 0f, z).transform;
    }
}
