using ParkingGame.Levels;
using UnityEngine;

namespace ParkingGame.Waypoints
{
    /// <summary>
    /// A point of the level's route; the WaypointManager makes them active one after another.
    /// </summary>
    public class Waypoint : LevelElement
    {
        protected int vehicleLayer;

        public bool IsVisited { get; private set; }

        protected virtual void Awake()
        {
            vehicleLayer = LayerMask.NameToLayer("Vehicle");
        }

        public virtual void OnTriggerEnter(Collider collider)
        {
        }

        public virtual void OnBecameActive()
        {
        }

        public void VisitWaypoint()
        {
            IsVisited = true;
            WaypointManager.Instance.UpdateActiveWaypoint();
        }
    }
}
