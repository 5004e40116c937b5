/*
 * Tracks which waypoint of the ordered list is active. Start picks the first unvisited one, and
 * each Waypoint.VisitWaypoint calls back here to move on to the next. OnBecameActive runs only
 * when the active waypoint changes. Once every waypoint is visited, ActiveWaypoint becomes null.
 */
using UnityEngine;

namespace ParkingGame.Waypoints
{
    public class WaypointManager : MonoBehaviour
    {
        public static WaypointManager Instance { get; private set; }
        public Waypoint[] waypoints;

        public Waypoint ActiveWaypoint { get; private set; }

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            UpdateActiveWaypoint();
        }

        /// <summary>
        /// The first unvisited waypoint, in order, becomes the active one.
        /// </summary>
        public void UpdateActiveWaypoint()
        {
            Waypoint next = null;
            foreach (Waypoint waypoint in waypoints)
            {
                if (!waypoint.IsVisited)
                {
                    next = waypoint;
                    break;
                }
            }
            if (next != ActiveWaypoint)
            {
                ActiveWaypoint = next;
                if (next != null)
                {
                    next.OnBecameActive();
                }
            }
        }
    }
}
