using System;
using UnityEngine;

/// <summary>
/// A touch or click on the object's collider.
/// </summary>
public class ObserverTouch
{
}

/// <summary>
/// Turns the engine's mouse messages on its collider, which touches raise too, into events.
/// </summary>
public class ObserverCollider : MonoBehaviour
{
    public event Action<ObserverTouch> TouchDown;
    public event Action<ObserverTouch> Click;

    void OnMouseDown()
    {
        if (TouchDown != null)
        {
            TouchDown(new ObserverTouch());
        }
    }

    // Sent when the touch is released over the collider it went down on.
    void OnMouseUpAsButton()
    {
        if (Click != null)
        {
            Click(new ObserverTouch());
        }
    }
}
