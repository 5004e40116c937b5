/*
 * Game modes; each may have its own level list in LevelDataManager.
 */
namespace ParkingGame
{
    public enum GameMode
    {
        Parking,
        Bus
    }
}
