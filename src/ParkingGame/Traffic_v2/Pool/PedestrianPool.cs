using Performance;

namespace ParkingGame.Traffic_v2.Pool
{
    /// <summary>
    /// Pedestrian pool size chosen per device performance class.
    /// </summary>
    [System.Serializable]
    public class PedestrianPool
    {
        public DevicePerformanceClass devicePerformance;
        public int pedestrianPoolSize = 10;
    }
}
