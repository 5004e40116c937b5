/*
 * Three directions in the traffic system: straight ahead, left or right.
 */
namespace ParkingGame.Traffic_v2
{
    public enum Direction
    {
        Forward,
        Left,
        Right
    }
}
