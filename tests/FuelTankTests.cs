/*
 * Tests the fuel-tank checkpoint step in a level scene that has a car moving at 4, a gear stick, a
 * tap collider and a fuel tank, recording extension and gear events in one list. A tap is an
 * OnMouseDown message sent to the tap object, and each tap adds 0.4 toward a desired value of 1,
 * so three taps reach it. The tests cover stopping the car and giving control back, idle drain,
 * rewind and reset, a level load clearing the tap receiver, and saving the step values.
 */
using System.Collections.Generic;
using ParkingGame.Gameplay;
using UnityEngine;
using Xunit;

public class FuelTankTests
{
    private Vehicle vehicle;
    private FuelTankCheckpointExtension extension;
    private ScreenTapInput tapInput;
    private GearStick gearStick;
    private List<string> events = new List<string>();

    public FuelTankTests()
    {
        Scene.New();
        vehicle = Scene.Level();
        vehicle.gameObject.AddComponent<TouchScreenCarController>();
        vehicle.Rigidbody.velocity = new Vector3(0, 0, 4);
        Scene.Add<PlayerInput>("PlayerInput");
        SteeringOptionsManager steering = Scene.Add<SteeringOptionsManager>("Steering");
        steering.steeringSetups = new[] { new GameObject("Buttons") };
        gearStick = Scene.Add<GearStick>("GearStick", steering.steeringSetups[0].transform);
        gearStick.StateChanged += state => events.Add("gear " + state);
        tapInput = Scene.Add<BoxCollider>("TapArea").gameObject.AddComponent<ObserverCollider>().gameObject.AddComponent<ScreenTapInput>();
        Scene.Add<FuelTankObject>("FuelTank");
        extension = Scene.Add<FuelTankCheckpointExtension>("Checkpoint");
        extension.fuelTankTapStep = 0.4f;
        extension.fuelTankDesiredValue = 1f;
        extension.ExtensionStarted += () => events.Add("started");
        extension.ExtensionEnded += () => events.Add("ended");
    }

    private void Tap()
    {
        tapInput.gameObject.SendMessage("OnMouseDown");
    }

    [Fact]
    public void AStartedStepStopsTheCarAndTapsFillingTheTankGiveDrivingBack()
    {
        // One frame first lets the level and its components start before the step begins.
        Scene.Run(0.1f);
        extension.StartExtension();
        TouchScreenCarController car = vehicle.GetComponent<TouchScreenCarController>();
        Assert.False(car.canDrive);
        Assert.False(PlayerInput.Instance.IsEnabled);
        Assert.Equal(0f, vehicle.Velocity);
        Assert.True(tapInput.GetComponent<BoxCollider>().enabled);

        // With no time passing, the OnMouseUpAsButton message has to count as the second tap,
        // because the next OnMouseDown already ends the step: three messages at 0.4 pass 1.
        Tap();
        tapInput.gameObject.SendMessage("OnMouseUpAsButton");
        Assert.True(extension.IsActive);
        Tap();
        Assert.Equal(new[] { "started", "ended", "gear 1" }, events);
        Assert.True(car.canDrive);
        Assert.True(PlayerInput.Instance.IsEnabled);
        Assert.False(extension.IsActive);
        Assert.False(tapInput.GetComponent<BoxCollider>().enabled);

        // After ResetObjectState the same extension can start again; three taps end it again,
        // giving a second started, ended and gear 1, six events in all.
        extension.ResetObjectState();
        extension.StartExtension();
        Tap();
        Tap();
        Tap();
        Assert.Equal("gear 1", events[events.Count - 1]);
        Assert.Equal(6, events.Count);
    }

    [Fact]
    public void TheTankFallsWhileIdleButNotBelowEmpty()
    {
        Scene.Run(0.1f);
        // After the target values are set and three taps are made, one idle second leaves the fuel
        // at 1, and the next second takes it to 0, where it stops.
        FuelTankObject.Instance.SetupTargetValues(1f, 2f, 10f);
        Tap();
        Tap();
        Tap();
        Scene.Run(1f);
        Assert.Equal(1f, FuelTankObject.Instance.Fuel, 3);
        Scene.Run(1f);
        Assert.Equal(0f, FuelTankObject.Instance.Fuel);
    }

    [Fact]
    public void ARewindEndsTheRoundWithoutGivingDrivingBackAndAResetStartsItAgain()
    {
        Scene.Run(0.1f);
        extension.StartExtension();
        // CleanForRewind ends the round without an ended event and without giving driving back,
        // and it turns the tap collider off.
        extension.CleanForRewind();
        Assert.False(vehicle.GetComponent<TouchScreenCarController>().canDrive);
        Assert.False(tapInput.GetComponent<BoxCollider>().enabled);
        Assert.Equal(new[] { "started" }, events);

        // ResetState raises started again, and three taps then end the round as usual.
        extension.ResetState();
        Tap();
        Tap();
        Tap();
        Assert.Equal(new[] { "started", "started", "ended", "gear 1" }, events);
    }

    [Fact]
    public void ALevelLoadClearsTheTapReceiverSoTapsAreDropped()
    {
        // The receiver set before the first frame is cleared when that frame loads the level,
        // which also disables the collider, so the later tap leaves the fuel at 0.
        tapInput.EnableTappingCollider(FuelTankObject.Instance);
        Scene.Run(0.1f);
        Assert.False(tapInput.GetComponent<BoxCollider>().enabled);
        Tap();
        Assert.Equal(0f, FuelTankObject.Instance.Fuel);
    }

    [Fact]
    public void TheStepsValuesAreSavedAndLoaded()
    {
        // Only the idle step is changed here; the save must still carry all three values into a
        // fresh extension.
        extension.fuelTankIdleStep = 0.2f;
        Dictionary<object, object> parameters = new Dictionary<object, object>();
        extension.ElementParametersSaving(parameters);
        FuelTankCheckpointExtension loaded = Scene.Add<FuelTankCheckpointExtension>("Loaded");
        loaded.ElementParametersLoaded(parameters);
        Assert.Equal(0.4f, loaded.fuelTankTapStep);
        Assert.Equal(0.2f, loaded.fuelTankIdleStep);
        Assert.Equal(1f, loaded.fuelTankDesiredValue);
    }
}
