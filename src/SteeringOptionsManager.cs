using UnityEngine;

/// <summary>
/// Holds the steering setups the player chooses from.
/// </summary>
public class SteeringOptionsManager : MonoBehaviour
{
    public static SteeringOptionsManager Instance { get; private set; }
    public GameObject[] steeringSetups;
    public int currentSetup;

    // The GameObject of the steering setup in use, which holds the gear stick.
    public GameObject CurrentSteeringSetupObject
    {
        get { return steeringSetups[currentSetup]; }
    }

    void Awake()
    {
        Instance = this;
    }
}
