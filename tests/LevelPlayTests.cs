/*
 * Plays short level scenarios on the GameManager and vehicle from Scene.Level: bus stops with
 * comfort points and a door button, a tutorial trigger, and the checkpoint message counter.
 * Contact is simulated by sending OnTriggerEnter and OnTriggerStay with the vehicle's collider,
 * and time passes through Scene.Run in 0.1 s frames. Each helper builds its set-up and runs the
 * first frames, so start-up code has run before the test acts. The last test saves each element's
 * parameters and loads them into a fresh copy.
 */
using ParkingGame.Gameplay;
using ParkingGame.Scoring;
using ParkingGame.Waypoints;
using UnityEngine;
using Xunit;

public class LevelPlayTests
{
    private Vehicle vehicle;
    private Collider body;

    public LevelPlayTests()
    {
        Scene.New();
        vehicle = Scene.Level();
        body = vehicle.GetComponent<Collider>();
    }

    /// <summary>
    /// Two stops, the second taking 7 s to reach; the door button starts hidden, and one second of
    /// frames makes the first stop the active waypoint.
    /// </summary>
    private BusStop[] BusStops()
    {
        ComfortPoints comfort = Scene.Add<ComfortPoints>("ComfortPoints");
        comfort.ChangeDoorButton = Scene.Add<ChangeDoorButton>("DoorButton");
        comfort.ChangeDoorButton.gameObject.SetActive(false);
        BusStop[] stops = { Scene.Add<BusStop>("Stop1"), Scene.Add<BusStop>("Stop2") };
        stops[1].timeToGetThere = 7f;
        Scene.Add<WaypointManager>("Waypoints").waypoints = stops;
        Scene.Run(1f);
        return stops;
    }

    [Fact]
    public void AtTheActiveStopTheDoorButtonShowsAndDrivingOffWithOpenDoorsCostsAPoint()
    {
        BusStop[] stops = BusStops();
        ComfortPoints comfort = ComfortPoints.Instance;
        Assert.Equal(5f, comfort.NextBusStopTime);

        // At the active stop with the car at rest, Enter then Stay shows the button; opening the
        // doors and staying while moving at 3 costs one of the 100 points and closes and hides the
        // button.
        stops[0].gameObject.SendMessage("OnTriggerEnter", body);
        stops[0].gameObject.SendMessage("OnTriggerStay", body);
        Assert.True(comfort.ChangeDoorButton.gameObject.activeSelf);

        comfort.ChangeDoorButton.gameObject.SendMessage("OnMouseUpAsButton");
        Assert.True(comfort.ChangeDoorButton.DoorsOpened);
        vehicle.Rigidbody.velocity = new Vector3(0, 0, 3);
        stops[0].gameObject.SendMessage("OnTriggerStay", body);
        Assert.Equal(99f, comfort.points);
        Assert.False(comfort.ChangeDoorButton.DoorsOpened);
        Assert.False(comfort.ChangeDoorButton.gameObject.activeSelf);

        // Moving on makes stop 2 active and sets the next stop time to the elapsed time plus its 7
        // s.
        stops[0].ActivateNextBusStop();
        Assert.Same(stops[1], WaypointManager.Instance.ActiveWaypoint);
        Assert.Equal(GameManager.Instance.ElapsedTime + 7f, comfort.NextBusStopTime, 4);
    }

    [Fact]
    public void TheDoorButtonWaitsForTheActiveStopAndANearStopAndSlowDrivingCostsNothing()
    {
        BusStop[] stops = BusStops();
        ChangeDoorButton button = ComfortPoints.Instance.ChangeDoorButton;
        // Stop 2 is not the active stop, so staying there never shows the button; at stop 1 a
        // speed of 1.5 also keeps it hidden, while the first test shows it at rest.
        stops[1].gameObject.SendMessage("OnTriggerEnter", body);
        stops[1].gameObject.SendMessage("OnTriggerStay", body);
        Assert.False(button.gameObject.activeSelf);

        vehicle.Rigidbody.velocity = new Vector3(0, 0, 1.5f);
        stops[0].gameObject.SendMessage("OnTriggerEnter", body);
        stops[0].gameObject.SendMessage("OnTriggerStay", body);
        Assert.False(button.gameObject.activeSelf);

        // Open doors cost nothing at 1.5 and stay open, so the penalty seen at 3 needs a higher
        // speed.
        button.DoorsOpened = true;
        stops[0].gameObject.SendMessage("OnTriggerStay", body);
        Assert.Equal(100f, ComfortPoints.Instance.points);
        Assert.True(button.DoorsOpened);
    }

    /// <summary>
    /// Builds a MenuManager whose only menu is the inactive Tutorial_2 object and a trigger with
    /// index 2, runs a frame so both start, and then sends the vehicle's entry.
    /// </summary>
    private GameObject TutorialMenu(bool repeat)
    {
        GameObject menu = new GameObject("Tutorial_2");
        menu.SetActive(false);
        Scene.Add<MenuManager>("Menus").menus = new[] { menu };
        TutorialTrigger trigger = Scene.Add<TutorialTrigger>("Tutorial");
        trigger.tutorialIndex = 2;
        trigger.repeatAfterRestart = repeat;
        Scene.Run(0.1f);
        trigger.gameObject.SendMessage("OnTriggerEnter", body);
        return menu;
    }

    /// <summary>
    /// Hides the menu and unpauses through the GameManager by hand, so that later entries happen
    /// with time running.
    /// </summary>
    private static void CloseMenu(GameObject menu)
    {
        menu.SetActive(false);
        GameManager.Instance.PauseLevel(false);
    }

    [Fact]
    public void TheVehiclesFirstEntryOpensTheTutorialAndPausesLaterEntriesDoNothing()
    {
        // The first entry shows the menu and pauses with timeScale 0; after it is closed, a second
        // entry neither reopens the menu nor pauses.
        GameObject menu = TutorialMenu(false);
        Assert.True(menu.activeSelf);
        Assert.True(GameManager.Instance.IsPaused);
        Assert.Equal(0f, Time.timeScale);

        CloseMenu(menu);
        GameObject.FindObjectOfType<TutorialTrigger>().gameObject.SendMessage("OnTriggerEnter", body);
        Assert.False(menu.activeSelf);
        Assert.False(GameManager.Instance.IsPaused);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ARestartReArmsTheTutorialOnlyWhenItRepeats(bool repeat)
    {
        GameObject menu = TutorialMenu(repeat);
        CloseMenu(menu);
        // RestartLevel re-arms the trigger only when repeatAfterRestart is set, so the menu
        // reopens for true and stays hidden for false.
        GameManager.Instance.RestartLevel();
        GameObject.FindObjectOfType<TutorialTrigger>().gameObject.SendMessage("OnTriggerEnter", body);
        Assert.Equal(repeat, menu.activeSelf);
    }

    /// <summary>
    /// The counter shares its object with an exSpriteFont and a GameObjectAnimation; one frame lets
    /// it start.
    /// </summary>
    private static CheckPointCounter Counter()
    {
        exSpriteFont font = Scene.Add<exSpriteFont>("CheckpointText");
        font.gameObject.AddComponent<GameObjectAnimation>();
        CheckPointCounter counter = font.gameObject.AddComponent<CheckPointCounter>();
        Scene.Run(0.1f);
        return counter;
    }

    [Fact]
    public void ATimedMessageStaysThenHidesAndTurnsTheFontOff()
    {
        CheckPointCounter counter = Counter();
        // A message given 1 s is still shown after 1 s and gone by 1.5 s, with the font off and
        // the scale shrunk below 1.
        counter.SetMessage(new Color(1, 1, 0), "Checkpoint 1/3", 1f);
        Scene.Run(1f);
        Assert.Equal("Checkpoint 1/3", counter.GetText());
        Assert.True(counter.GetFontActive());

        Scene.Run(0.5f);
        Assert.False(counter.GetFontActive());
        Assert.True(counter.transform.localScale.x < 1f);
    }

    [Fact]
    public void ANewMessageReplacesABlinkAndARestartClearsOne()
    {
        CheckPointCounter counter = Counter();
        // The overload with the number before the text blinks: after 0.6 s the text is empty; a
        // plain message then replaces the blink and still shows after 1.2 s, and a restart clears
        // a pending blink.
        counter.SetMessage(new Color(1, 0, 0), 0.5f, "Hurry");
        Scene.Run(0.6f);
        Assert.Equal("", counter.GetText());

        counter.SetMessage(new Color(1, 1, 1), "Steady");
        Scene.Run(1.2f);
        Assert.Equal("Steady", counter.GetText());

        counter.SetMessage(new Color(1, 0, 0), 0.5f, "Hurry");
        GameManager.Instance.RestartLevel();
        Scene.Run(1.2f);
        Assert.Equal("", counter.GetText());
    }

    [Fact]
    public void LevelElementsSaveAndLoadTheirParameters()
    {
        // Saving and loading must carry timeToGetThere, tutorialIndex and repeatAfterRestart into
        // fresh components.
        BusStop stop = Scene.Add<BusStop>("Stop");
        stop.timeToGetThere = 12f;
        BusStop loadedStop = Scene.Add<BusStop>("Loaded stop");
        loadedStop.LoadElementParameters(stop.SaveElementParameters());
        Assert.Equal(12f, loadedStop.timeToGetThere);

        TutorialTrigger trigger = Scene.Add<TutorialTrigger>("Tutorial");
        trigger.tutorialIndex = 4;
        trigger.repeatAfterRestart = true;
        TutorialTrigger loadedTrigger = Scene.Add<TutorialTrigger>("Loaded tutorial");
        loadedTrigger.LoadElementParameters(trigger.SaveElementParameters());
        Assert.Equal(4, loadedTrigger.tutorialIndex);
        Assert.True(loadedTrigger.repeatAfterRestart);
    }
}
