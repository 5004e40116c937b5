/*
 * Passes touches on this object's collider to whichever ITapObject is registered at the moment.
 * The first instance to run Awake becomes the static Instance. TouchDown and Click from the
 * ObserverCollider both go to the same handler, and each one calls CountTap. Registering a
 * non-null receiver turns the BoxCollider on. DisableTappingCollider or a level load turns it off
 * and drops the receiver.
 */
using UnityEngine;

public class ScreenTapInput : MonoBehaviour
{
    public static ScreenTapInput Instance;
    BoxCollider myCollider;
    ObserverCollider myObserverCollider;

    private ITapObject tapReceiver;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        // If there is no BoxCollider, myCollider stays null and every EnableTappingCollider call
        // throws.
        myCollider = GetComponent<BoxCollider>();
        myObserverCollider = GetComponent<ObserverCollider>();

        if (myObserverCollider != null)
        {
            myObserverCollider.TouchDown += MyObserverCollider_TouchDown;
            myObserverCollider.Click += MyObserverCollider_TouchDown;
        }
    }

    void Start()
    {
        if (ParkingGame.Gameplay.GameManager.Instance != null)
        {
            ParkingGame.Gameplay.GameManager.Instance.LevelLoaded += Instance_LevelLoaded;
        }
    }

    void OnDestroy()
    {
        if (ParkingGame.Gameplay.GameManager.Instance != null)
        {
            ParkingGame.Gameplay.GameManager.Instance.LevelLoaded -= Instance_LevelLoaded;
        }

        if (myObserverCollider != null)
        {
            myObserverCollider.TouchDown -= MyObserverCollider_TouchDown;
            myObserverCollider.Click -= MyObserverCollider_TouchDown;
        }
    }

    void EnableTappingCollider(bool val)
    {
        myCollider.enabled = val;
    }

    public void EnableTappingCollider(ITapObject tapReceiverInstance)
    {
        tapReceiver = tapReceiverInstance;
        // A null receiver is stored but leaves the collider enabled or disabled as it was.
        if (tapReceiver != null)
        {
            EnableTappingCollider(true);
        }
    }

    public void DisableTappingCollider()
    {
        tapReceiver = null;
        EnableTappingCollider(false);
    }

    void MyObserverCollider_TouchDown(ObserverTouch touch)
    {
        // Touches that arrive with no receiver are ignored.
        if (tapReceiver != null)
        {
            tapReceiver.CountTap();
        }
    }

    private void Instance_LevelLoaded()
    {
        // Each level load starts with tapping off and no receiver.
        EnableTappingCollider(false);
        tapReceiver = null;
    }
}
