/*
 * Device performance classes; PedestrianPool pairs each with a pedestrian pool size.
 */
namespace Performance
{
    public enum DevicePerformanceClass
    {
        Low,
        Medium,
        High
    }
}
