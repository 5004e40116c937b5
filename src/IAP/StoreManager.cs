using ParkingGame;
using ParkingGame.Levels;
using ParkingGame.Scoring;

namespace IAP
{
    public class StoreManager
    {
        public static readonly StoreManager Instance = new StoreManager();

        /// <summary>
        /// The saved stars of a game mode, difficulty and vehicle, summed over the mode's levels.
        /// </summary>
        public int GetCurrentStarCount(GameMode gameMode, GameDifficulty difficulty, VehicleType vehicleType)
        {
            int stars = 0;
            foreach (string level in LevelDataManager.Instance.GetLevelList(gameMode))
            {
                stars += LevelScoreDataManager.Instance.GetStars(gameMode, difficulty, vehicleType, level);
            }
            return stars;
        }
    }
}
