/*
 * Difficulty levels; LevelScoreDataManager keys and reloads the saved stars per value.
 */
namespace ParkingGame
{
    public enum GameDifficulty
    {
        Normal,
        Fun,
        Kids,
        Baby
    }
}
