using System;
using UnityEngine;

/// <summary>
/// The steering setup's gear stick; its event tells the vehicle the selected state.
/// </summary>
public class GearStick : MonoBehaviour
{
    public event Action<int> StateChanged;
    public int State { get; private set; }

    public void IncreaseState()
    {
        State++;
        CallEvent();
    }

    public void CallEvent()
    {
        if (StateChanged != null)
        {
            StateChanged(State);
        }
    }
}
