using System;
using System.Collections.Generic;
using ParkingGame.Levels;
using UnityEngine;

namespace ParkingGame.Scoring
{
    /// <summary>
    /// Keeps the saved stars of each level, per game mode, difficulty and vehicle, as PlayerPrefs hold them.
    /// Loads them on Awake, so LevelDataManager must be awake before it.
    /// </summary>
    public class LevelScoreDataManager : MonoBehaviour
    {
        public static LevelScoreDataManager Instance { get; private set; }
        public event Action ScoreReloadHandler;

        private Dictionary<string, int> levelStars = new Dictionary<string, int>();

        void Awake()
        {
            Instance = this;
            ReloadScores();
        }

        // The PlayerPrefs key of a level's stars.
        public static string ScoreKey(GameMode gameMode, GameDifficulty difficulty, VehicleType vehicleType, string level)
        {
            return "Stars_" + gameMode + "_" + difficulty + "_" + vehicleType + "_" + level;
        }

        /// <summary>
        /// Reads the saved stars of every level anew, then raises ScoreReloadHandler.
        /// </summary>
        public void ReloadScores()
        {
            levelStars.Clear();
            foreach (GameMode gameMode in Enum.GetValues(typeof(GameMode)))
            {
                foreach (string level in LevelDataManager.Instance.GetLevelList(gameMode))
                {
                    foreach (GameDifficulty difficulty in Enum.GetValues(typeof(GameDifficulty)))
                    {
                        foreach (VehicleType vehicleType in Enum.GetValues(typeof(VehicleType)))
                        {
                            string key = ScoreKey(gameMode, difficulty, vehicleType, level);
                            levelStars[key] = PlayerPrefs.GetInt(key, 0);
                        }
                    }
                }
            }
            if (ScoreReloadHandler != null)
            {
                ScoreReloadHandler();
            }
        }

        public int GetStars(GameMode gameMode, GameDifficulty difficulty, VehicleType vehicleType, string level)
        {
            int stars;
            levelStars.TryGetValue(ScoreKey(gameMode, difficulty, vehicleType, level), out stars);
            return stars;
        }
    }
}
