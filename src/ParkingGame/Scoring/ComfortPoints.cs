using UnityEngine;

namespace ParkingGame.Scoring
{
    /// <summary>
    /// The passengers' comfort on a bus level, and what the bus stops share: the door button and the time
    /// by which the next stop is due.
    /// </summary>
    public class ComfortPoints : MonoBehaviour
    {
        public enum ComfortPointsType
        {
            Doors
        }

        public static ComfortPoints Instance { get; private set; }
        public ChangeDoorButton ChangeDoorButton { get; set; }
        public float NextBusStopTime { get; set; }
        public float points = 100f;

        void Awake()
        {
            Instance = this;
        }

        public void DecreasePoints(ComfortPointsType type, float amount)
        {
            points = Mathf.Max(0f, points - amount);
        }
    }
}
