using UnityEngine;

/// <summary>
/// Drives the vehicle from the touch screen's controls while canDrive is set.
/// </summary>
public class TouchScreenCarController : MonoBehaviour
{
    public bool canDrive = true;
}
