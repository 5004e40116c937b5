using System;
using UnityEngine;

namespace ParkingGame.Gameplay
{
    /// <summary>
    /// Runs the level: starts it once the scene has started, counts its time, pauses and restarts it.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public static GameManager Instance { get; private set; }

        public event Action GameRestart;
        public event Action LevelLoaded;
        public event Action VehicleLoaded;

        public Vehicle Vehicle { get; private set; }
        public bool IsPaused { get; private set; }
        public float ElapsedTime { get; private set; }

        private bool levelStarted = false;

        void Awake()
        {
            Instance = this;
        }

        void Update()
        {
            // The engine runs every Start before the first Update, so the scene's objects have subscribed
            // by the time the level starts.
            if (!levelStarted)
            {
                levelStarted = true;
                Vehicle = FindObjectOfType<Vehicle>();
                if (VehicleLoaded != null)
                {
                    VehicleLoaded();
                }
                if (LevelLoaded != null)
                {
                    LevelLoaded();
                }
            }
            // Paused time does not count: the time scale is zero then.
            ElapsedTime += Time.deltaTime;
        }

        public void PauseLevel(bool pause)
        {
            IsPaused = pause;
            Time.timeScale = pause ? 0f : 1f;
        }

        /// <summary>
        /// What the restart button calls: the level's time starts again, unpaused.
        /// </summary>
        public void RestartLevel()
        {
            ElapsedTime = 0f;
            PauseLevel(false);
            if (GameRestart != null)
            {
                GameRestart();
            }
        }
    }
}
