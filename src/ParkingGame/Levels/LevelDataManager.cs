using UnityEngine;

namespace ParkingGame.Levels
{
    /// <summary>
    /// Holds the level lists of each game mode, as the scene gives them.
    /// </summary>
    public class LevelDataManager : MonoBehaviour
    {
        [System.Serializable]
        public class LevelList
        {
            public GameMode gameMode;
            public string[] levels;
        }

        public static LevelDataManager Instance { get; private set; }
        public LevelList[] levelLists;

        void Awake()
        {
            Instance = this;
        }

        // The mode's level names; none when the scene gives no list for it.
        public string[] GetLevelList(GameMode gameMode)
        {
            foreach (LevelList levelList in levelLists)
            {
                if (levelList.gameMode == gameMode)
                {
                    return levelList.levels;
                }
            }
            return new string[0];
        }
    }
}
