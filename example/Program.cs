// The example: plays the engine's part. It builds the menu and level scenes from the game's classes, steps
// frames, delivers what the engine, the player and the ad SDK would, and prints what the game does.
using System;
using ParkingGame;
using ParkingGame.Gameplay;
using ParkingGame.Levels;
using ParkingGame.Scoring;
using ParkingGame.Waypoints;
using PM.RateThisApp;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Gives each component its own new GameObject; with a parent, the object goes under that
    /// component's transform, as the rate dialog's stars and the gear stick do.
    /// </summary>
    static T Add<T>(string name, Component parent = null) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
        {
            gameObject.transform.parent = parent.transform;
        }
        return gameObject.AddComponent<T>();
    }

    static void Run(float seconds)
    {
        // Steps the engine in 0.1 s frames; rounding makes Run(6f) 60 frames and Run(1.5f) 15,
        // even where float division lands just short of the whole number.
        for (int i = (int)Math.Round(seconds / 0.1f); i > 0; i--)
        {
            EngineHost.Frame(0.1f);
        }
    }

    static void Say(string line)
    {
        Console.WriteLine("> " + line);
    }

    static void Main()
    {
        Say("engine loads the game: logger set-up");
        EngineHost.Load(typeof(AOLManager).Assembly);
        // Both scenes are built from scratch, but Time.timeScale is static and carries over, so
        // Menu sets it back to 1 before returning.
        Menu();
        EngineHost.UnloadScene();
        Level();
    }

    static void ShowStars(AnimatedStarDisplay display)
    {
        for (int i = 0; i < display.transform.childCount; i++)
        {
            // Expects a StarDisplay on every child of the display; its labels give the title, the
            // count text and the opacity.
            StarDisplay label = display.transform.GetChild(i).GetComponent<StarDisplay>();
            Say("star label " + label.Title + " " + label.countLabel.text + " opacity " + label.Opacity);
        }
    }

    static void Menu()
    {
        Say("menu scene");
        // LevelDataManager must exist with its lists set before LevelScoreDataManager wakes, since
        // that Awake reads every mode's level list.
        LevelDataManager levels = Add<LevelDataManager>("LevelData");
        levels.levelLists = new[] { new LevelDataManager.LevelList { gameMode = GameMode.Bus, levels = new[] { "Bus1", "Bus2", "Bus3" } } };
        // Saved before LevelScoreDataManager is added, because its Awake loads the stars once.
        // With these keys StoreManager sums 2 Bus stars on Normal, 6 on Kids, and 0 on Fun and
        // Baby.
        PlayerPrefs.SetInt(LevelScoreDataManager.ScoreKey(GameMode.Bus, GameDifficulty.Normal, VehicleType.Bus, "Bus1"), 2);
        PlayerPrefs.SetInt(LevelScoreDataManager.ScoreKey(GameMode.Bus, GameDifficulty.Kids, VehicleType.Bus, "Bus1"), 3);
        PlayerPrefs.SetInt(LevelScoreDataManager.ScoreKey(GameMode.Bus, GameDifficulty.Kids, VehicleType.Bus, "Bus2"), 3);
        Add<LevelScoreDataManager>("LevelScores");
        StarDisplay prefab = Add<StarDisplay>("StarDisplay");
        prefab.titleLabel = Add<exSpriteFont>("Title", prefab);
        prefab.countLabel = Add<exSpriteFont>("Count", prefab);
        AnimatedStarDisplay display = Add<AnimatedStarDisplay>("Stars");
        display.starDisplay = prefab;
        display.gameMode = GameMode.Bus;
        display.vehicleType = VehicleType.Bus;

        PMRTA rateDialog = Add<PMRTA>("RateThisApp");
        rateDialog.storeUrl = "market://details?id=game";
        rateDialog.stars = new Image[5];
        PMRTAStar[] stars = new PMRTAStar[5];
        for (int i = 0; i < 5; i++)
        {
            rateDialog.stars[i] = Add<Image>("Star" + (i + 1), rateDialog);
            stars[i] = rateDialog.stars[i].gameObject.AddComponent<PMRTAStar>();
            stars[i].RTA = rateDialog;
            stars[i].starNo = (byte)(i + 1);
        }

        AOLManager ads = Add<AOLManager>("AOLManager");
        ads.AOLInterstitialAdDidDisplayEvent += () => Say("event: interstitial displayed");
        ads.AOLInterstitialAdTappedEvent += () => Say("event: interstitial tapped");
        ads.AOLVideoEndEvent += () => Say("event: video ended");
        Say("AdBuddiz listener enabled");
        Add<AdBuddizListener>("AdBuddiz");

        Run(0.1f);
        ShowStars(display);
        Say("game paused; the stars fade in real time");
        // With the time scale at zero, code driven by Time.deltaTime stands still over the 60
        // frames; only code timed by Time.realtimeSinceStartup, such as
        // Util.WaitForSecondsRealTime, can move on.
        Time.timeScale = 0f;
        Run(6f);
        ShowStars(display);
        Time.timeScale = 1f;

        Say("ad SDK messages");
        // SendMessage calls the method of that name on every component of the object, passing the
        // empty string as its argument.
        ads.gameObject.SendMessage("InterstitialAdDidDisplay", "");
        ads.gameObject.SendMessage("InterstitialAdTapped", "");
        ads.gameObject.SendMessage("VideoAdDidDismiss", "");
        GameObject.FindObjectOfType<AdBuddizListener>().gameObject.SendMessage("failToLoadAd", "NO_FILL");

        Say("pointer over star 4, then released");
        stars[3].OnPointerEnter(new PointerEventData());
        // Compares with litColor: SetVisibleStarsNumber(4) would light indices 0 to 3, leaving
        // star 4 lit and star 5 dim.
        Say("star 4 lit: " + rateDialog.stars[3].color.Equals(rateDialog.litColor) + ", star 5 lit: " + rateDialog.stars[4].color.Equals(rateDialog.litColor));
        stars[3].OnPointerUp(new PointerEventData());
        // HandleStarClicked deactivates the dialog for any rating, and opens storeUrl only for
        // ratings at or above rateThreshold, which is 4 by default.
        Say("rate dialog open: " + rateDialog.gameObject.activeSelf);
    }

    static void Level()
    {
        Say("level scene");
        GameManager game = Add<GameManager>("GameManager");
        game.LevelLoaded += () => Say("event: level loaded");
        Vehicle bus = Add<Vehicle>("Bus");
        // Puts the bus on the layer that Waypoint.Awake stores as vehicleLayer.
        bus.gameObject.layer = LayerMask.NameToLayer("Vehicle");
        bus.gameObject.AddComponent<Rigidbody>();
        Collider body = bus.gameObject.AddComponent<BoxCollider>();
        TouchScreenCarController car = bus.gameObject.AddComponent<TouchScreenCarController>();
        Add<PlayerInput>("PlayerInput");
        SteeringOptionsManager steering = Add<SteeringOptionsManager>("Steering");
        steering.steeringSetups = new[] { new GameObject("Buttons") };
        // Placed under the first steering setup, the one CurrentSteeringSetupObject returns while
        // currentSetup stays 0.
        Add<GearStick>("GearStick", steering.steeringSetups[0].transform).StateChanged += state => Say("event: gear stick state " + state);

        GameObject tutorialMenu = new GameObject("Tutorial_1");
        // Starts inactive so its later state shows whether the trigger opened it;
        // MenuManager.OpenMenu finds it only by this exact name.
        tutorialMenu.SetActive(false);
        Add<MenuManager>("Menus").menus = new[] { tutorialMenu };
        TutorialTrigger tutorial = Add<TutorialTrigger>("Tutorial");
        tutorial.tutorialIndex = 1;

        ComfortPoints comfort = Add<ComfortPoints>("ComfortPoints");
        comfort.ChangeDoorButton = Add<ChangeDoorButton>("DoorButton");
        comfort.ChangeDoorButton.gameObject.SetActive(false);
        BusStop[] busStops = { Add<BusStop>("BusStop1"), Add<BusStop>("BusStop2") };
        busStops[1].timeToGetThere = 8f;
        // WaypointManager.Start makes BusStop1, the first unvisited stop, the active waypoint on
        // the first frame.
        Add<WaypointManager>("Waypoints").waypoints = busStops;

        exSpriteFont font = Add<exSpriteFont>("CheckpointText");
        font.gameObject.AddComponent<GameObjectAnimation>();
        CheckPointCounter checkpointText = font.gameObject.AddComponent<CheckPointCounter>();

        // The collider, ObserverCollider and ScreenTapInput share one object, so an OnMouseDown
        // sent to it reaches ObserverCollider, which raises TouchDown.
        ScreenTapInput tapInput = Add<BoxCollider>("TapArea").gameObject.AddComponent<ObserverCollider>().gameObject.AddComponent<ScreenTapInput>();
        Add<FuelTankObject>("FuelTank");
        FuelTankCheckpointExtension fuelStep = Add<FuelTankCheckpointExtension>("Checkpoint");
        // If these reach FuelTankObject.SetupTargetValues, the fuel decays by 0.05 over the 0.5 s
        // between taps. Tap one gives 0.3, falling to 0.25; tap two gives 0.55, falling to 0.5;
        // tap three gives 0.8, falling to 0.75. The fourth tap reaches 1.05 and ends the round.
        fuelStep.fuelTankTapStep = 0.3f;
        fuelStep.fuelTankIdleStep = 0.1f;
        fuelStep.fuelTankDesiredValue = 1f;
        fuelStep.ExtensionStarted += () => Say("event: fuel step started");
        fuelStep.ExtensionEnded += () => Say("event: fuel step ended");

        // Ten frames: the first runs every Start, then GameManager's first Update finds the bus
        // and raises VehicleLoaded and LevelLoaded.
        Run(1f);
        Say("next bus stop due at " + comfort.NextBusStopTime);

        Say("bus enters the tutorial trigger");
        tutorial.gameObject.SendMessage("OnTriggerEnter", body);
        Say("menu " + tutorialMenu.name + " open: " + tutorialMenu.activeSelf + ", paused: " + game.IsPaused);
        tutorialMenu.SetActive(false);
        // PauseLevel(false) also sets Time.timeScale back to 1, so the level's time and the fuel
        // decay run again.
        game.PauseLevel(false);

        Say("bus stops at bus stop 1");
        busStops[0].gameObject.SendMessage("OnTriggerEnter", body);
        busStops[0].gameObject.SendMessage("OnTriggerStay", body);
        Say("door button shown: " + comfort.ChangeDoorButton.gameObject.activeSelf);
        comfort.ChangeDoorButton.gameObject.SendMessage("OnMouseUpAsButton");
        Say("player presses the door button; doors open: " + comfort.ChangeDoorButton.DoorsOpened);
        bus.Rigidbody.velocity = new Vector3(0, 0, 3);
        busStops[0].gameObject.SendMessage("OnTriggerStay", body);
        Say("bus drives off with open doors; comfort " + comfort.points + ", door button shown: " + comfort.ChangeDoorButton.gameObject.activeSelf);
        busStops[0].ActivateNextBusStop();
        Say("bus stop 1 visited at " + game.ElapsedTime + "; next bus stop due at " + comfort.NextBusStopTime);

        checkpointText.SetMessage(new Color(1, 1, 0), "Checkpoint 1/2", 1f);
        Say("checkpoint text: " + checkpointText.GetText());
        Run(1.5f);
        Say("after 1.5 s the checkpoint text is on: " + checkpointText.GetFontActive());

        fuelStep.StartExtension();
        Say("bus speed " + bus.Velocity + ", can drive " + car.canDrive + ", input " + PlayerInput.Instance.IsEnabled);
        // Stops after four taps or as soon as the fuel step is no longer active, whichever comes
        // first.
        for (int tap = 1; tap <= 4 && fuelStep.IsActive; tap++)
        {
            tapInput.gameObject.SendMessage("OnMouseDown");
            Say("tap " + tap + ": fuel " + FuelTankObject.Instance.Fuel);
            // Five 0.1 s frames between taps let FuelTankObject.Update drain 0.05 while the round
            // runs.
            Run(0.5f);
        }
        Say("can drive " + car.canDrive + ", input " + PlayerInput.Instance.IsEnabled);
    }
}
