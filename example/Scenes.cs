/*
 * Builds each of the three scenes in code and registers the builders with the host by name. Each
 * builder creates named objects, adds the game's scripts, fills their public fields and sets which
 * objects start active. The host sends Awake as soon as a script lands on an active object, so
 * Awake runs before the fields set on the following lines. Start is sent on the next frame and
 * sees them all.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Invector.CharacterController;

/// <summary>
/// The three scenes, built as the scene files would hold them. An empty object stands where art
/// would.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // These names are what SceneManager.LoadScene and Program's first argument hand to the
        // host; registering a name again replaces its builder.
        Host.Register("Loading", Loading);
        Host.Register("MainMenu", MainMenu);
        Host.Register("Game", Game);
    }

    /// <summary>
    /// The parent is set before SetActive, so the host's Wake already sees whether the parent is
    /// active. An object made under an inactive parent wakes only when that parent is switched on.
    /// </summary>
    static GameObject Make(string name, bool active = true, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        if (parent)
        {
            made.transform.SetParent(parent.transform);
        }
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// The index is appended to each name: MakeAll("Screen", 5, false) gives Screen0 to Screen4,
    /// the names that tests and GameObject.Find look up.
    /// </summary>
    static GameObject[] MakeAll(string name, int count, bool active, GameObject parent = null)
    {
        GameObject[] made = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            made[i] = Make(name + i, active, parent);
        }
        return made;
    }

    static void Loading()
    {
        loadingMainMenu loading = Make("LoadingMainMenu").AddComponent<loadingMainMenu>();
        loading.loadingbar = Make("LoadingBar").AddComponent<Image>();
        // A new Image starts full (fillAmount 1), so the bar is emptied here; Program prints this
        // value as the bar's state.
        loading.loadingbar.fillAmount = 0;
        loading.counterText = Make("CounterText").AddComponent<Text>();
    }

    static void Sound()
    {
        SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
        sound.SoundClips = sound.gameObject.AddComponent<AudioSource>();
        sound.musicClips = sound.gameObject.AddComponent<AudioSource>();
        sound.mainMenuClip = new AudioClip { name = "main menu" };
        sound.letsRockClip = new AudioClip { name = "lets rock" };
        sound.increasingAgressionClip = new AudioClip { name = "increasing agression" };
        sound.buttonClip = new AudioClip { name = "button" };
        sound.transformClip = new AudioClip { name = "transform" };
    }

    static void MainMenu()
    {
        // Building the SoundManager first lets its Awake set SoundManager.instance before the
        // menu's script is added.
        Sound();
        MainMenuUIHandler menu = Make("MainMenuUIHandler").AddComponent<MainMenuUIHandler>();
        menu.AllScreens = MakeAll("Screen", 5, false);
        menu.AllScreens[0].SetActive(true);
        menu.MenuItems = Make("MenuItems");
        menu.vehicles = Make("Vehicles", false);
        menu.storeCam = Make("StoreCam");
        menu.QuitPanel = Make("QuitPanel", false);
        menu.RateUsPanel = Make("RateUsPanel", false);
        menu.soundON = Make("SoundON");
        menu.soundOFF = Make("SoundOFF", false);
        menu.countText = Make("CountText").AddComponent<Text>();
        menu.videoCounterText = Make("VideoCounterText").AddComponent<Text>();
        menu.watchButton = Make("WatchButton");
        menu.LockImage = Make("LockImage");
        menu.practiceModeButton = Make("PracticeModeButton");
        // The Button is made non-interactable, while the field keeps the GameObject, not the
        // Button.
        menu.practiceModeButton.AddComponent<Button>().interactable = false;
        menu.levelStarts = new MainMenuUIHandler.LevelsStar[10];
        for (int j = 0; j < 10; j++)
        {
            // Entries Level0 to Level9, each with three hidden stars, e.g. Level3Star0 to
            // Level3Star2.
            menu.levelStarts[j] = new MainMenuUIHandler.LevelsStar { name = "Level" + j, stars = MakeAll("Level" + j + "Star", 3, false) };
        }
        Make("OpenIAB").AddComponent<InAppBtn>();
    }

    static void Game()
    {
        Sound();
        Make("GameManager").AddComponent<GameManager>();
        GamePlayController gamePlay = Make("GamePlayController").AddComponent<GamePlayController>();
        gamePlay.gameOverPanel = Make("GameOverPanel", false);
        Make("PlayerHealthManager").AddComponent<PlayerHealthManager>();

        GameObject robot = Make("Robot");
        robot.AddComponent<Animator>();
        robot.AddComponent<CapsuleCollider>();
        robot.AddComponent<vThirdPersonMotor>();
        MakeAll("RobotPart", 3, true, robot);
        GameObject vehicle = Make("FlyingVehicle", false);
        vehicle.AddComponent<PlayerDead>();

        PlayerControlsByPrivelix controls = Make("PlayerControls").AddComponent<PlayerControlsByPrivelix>();
        controls.PlayerRobot = controls.RobotPlayer = controls.CurrentPlayer = robot;
        controls.FlyingCarPlayer = vehicle;
        controls.PlayerRobotControls = new[] { robot, Make("RobotControls") };
        controls.PlayerFlyingCarControls = new[] { vehicle, Make("FlyingCarControls", false) };
        // Five hidden models sit under the vehicle. GameTests expects a saved SelectedVehicle of 2
        // to leave only VehicleModel2 shown.
        controls.flyingCarModel = MakeAll("VehicleModel", 5, false, vehicle);
        controls.RobotsAnims = MakeAll("RobotAnim", 5, false);
        controls.jetRotateAnims = MakeAll("JetRotateAnim", 5, false);
        foreach (GameObject anim in controls.RobotsAnims.Concat(controls.jetRotateAnims))
        {
            // The ten animation objects are inactive, so these scripts get Awake only when shown.
            anim.AddComponent<RobotToBikeTransform>();
        }

        Image healthbar = Make("HealthBar").AddComponent<Image>();
        GameObject fire = Make("OnFire", false);
        GameObject deadPlayer = Make("DeadPlayer", false);
        foreach (GameObject player in new[] { robot, vehicle })
        {
            // Robot and vehicle each get a PlayerHealth, wired to one shared bar, fire,
            // dead-player object and controller. The vehicle's copy, being inactive, wakes only
            // once the vehicle is shown.
            PlayerHealth health = player.AddComponent<PlayerHealth>();
            health.healthbar = healthbar;
            health.gamePlayController = gamePlay;
            health.DeadPlayer = deadPlayer;
            health.OrignalPlayer = new[] { robot, vehicle };
            health.Onfire = fire;
        }
        // Two EnemiesController objects and one FlyingCarEnemies object; GameTests switches
        // FlyingEnemy off by this name.
        Make("GroundEnemy1").AddComponent<EnemiesController>();
        Make("GroundEnemy2").AddComponent<EnemiesController>();
        Make("FlyingEnemy").AddComponent<FlyingCarEnemies>();
    }
}
