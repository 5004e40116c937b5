using UnityEngine;

/// <summary>
/// The bus's door button: each press opens or closes the doors.
/// </summary>
public class ChangeDoorButton : MonoBehaviour
{
    public bool DoorsOpened { get; set; }

    // The engine sends this when the player presses and releases the button.
    void OnMouseUpAsButton()
    {
        DoorsOpened = !DoorsOpened;
    }
}
