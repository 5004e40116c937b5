/*
 * The player's vehicle kinds; each is part of every saved-stars key in LevelScoreDataManager.
 */
namespace ParkingGame
{
    public enum VehicleType
    {
        Car,
        Bus
    }
}
