using UnityEngine;

/// <summary>
/// The player's driving input; while disabled the controls take no input.
/// </summary>
public class PlayerInput : MonoBehaviour
{
    public static PlayerInput Instance { get; private set; }
    public bool IsEnabled { get; set; }

    void Awake()
    {
        Instance = this;
        IsEnabled = true;
    }
}
