using System;
using UnityEngine;

/// <summary>
/// The fuel tank the player fills by tapping the screen: each tap adds tapStep, the fuel falls by idleStep
/// each second, and the round ends when it reaches desiredValue.
/// </summary>
public class FuelTankObject : MonoBehaviour, ITapObject
{
    public static FuelTankObject Instance { get; private set; }
    public event Action TapTargetCompleted;

    public float Fuel { get; private set; }

    private float tapStep;
    private float idleStep;
    private float desiredValue;
    private bool tapping = false;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Starts a round with an empty tank; the screen's taps come here until it ends.
    /// </summary>
    public void SetupTargetValues(float tapStep, float idleStep, float desiredValue)
    {
        this.tapStep = tapStep;
        this.idleStep = idleStep;
        this.desiredValue = desiredValue;
        Fuel = 0f;
        tapping = true;
        ScreenTapInput.Instance.EnableTappingCollider(this);
    }

    public void CountTap()
    {
        Fuel += tapStep;
        if (Fuel >= desiredValue)
        {
            EndTapping();
        }
    }

    public void EndTappingPrematurely()
    {
        EndTapping();
    }

    void Update()
    {
        if (tapping)
        {
            Fuel = Mathf.Max(0f, Fuel - idleStep * Time.deltaTime);
        }
    }

    private void EndTapping()
    {
        tapping = false;
        ScreenTapInput.Instance.DisableTappingCollider();
        if (TapTargetCompleted != null)
        {
            TapTargetCompleted();
        }
    }
}
