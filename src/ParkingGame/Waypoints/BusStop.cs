/*
 * Bus stop waypoint where the player must stop and use the door button. Entering its trigger while
 * it is the active waypoint and the game is not paused sets playerInside. While inside, the door
 * button appears only at near-zero speed. Leaving faster than 2 with doors open costs comfort
 * points and resets the door state. Becoming active sets ComfortPoints' next-stop deadline, and
 * timeToGetThere is saved and loaded under the "time" key.
 */
using UnityEngine;
using System.Collections.Generic;
using ParkingGame;
using ParkingGame.Waypoints;
using ParkingGame.Gameplay;
using ParkingGame.VehicleSettings;
using ParkingGame.Scoring;
namespace ParkingGame.Waypoints
{
	public class BusStop : Waypoint
	{
		public bool playerInside;
		public bool DoorsOpened
        {
            get;
            set;
        }
		public Traffic_v2.TrafficPointData pointData;

		public Transform CamPos
        {
            get;
            set;
        }

		public float timeToGetThere = 5.0f;
		public float busOutsideCameraPich = 35.0f;
		public float busOutsideCameraYaw = -150.0f;
		public float busOutsideCameraDistance = 25.0f;

        public OutsideCameraSetting outsideCameraSetting;

		protected override void Awake()
		{
			base.Awake();
			CamPos = transform.Find("CamPos");
		}

		public override void OnTriggerEnter(Collider collider)
		{
			// Grouping is (vehicle layer and not paused and active) or IsVisited, so a visited
			// stop marks playerInside for any collider.
			if ((collider.gameObject.layer == vehicleLayer && !GameManager.Instance.IsPaused && WaypointManager.Instance.ActiveWaypoint == this) || IsVisited)
			{
				playerInside = true;
			}
		}

        public void OnTriggerStay(Collider collider)
        {
            if (playerInside && GameManager.Instance.Vehicle != null)
            {
                if (!IsVisited && !ComfortPoints.Instance.ChangeDoorButton.DoorsOpened && WaypointManager.Instance.ActiveWaypoint == this)
                {
                    // Re-evaluated each physics step: shown below speed 0.2 and hidden again at or
                    // above it.
                    ComfortPoints.Instance.ChangeDoorButton.gameObject.SetActive(GameManager.Instance.Vehicle.Velocity < 0.2f);
                }
                else if(ComfortPoints.Instance.ChangeDoorButton.DoorsOpened && GameManager.Instance.Vehicle.Velocity > 2.0f)
                {
                    // Clearing playerInside below means the penalty of 1.0 is taken once per stay
                    // until the trigger is entered again.
                    ComfortPoints.Instance.DecreasePoints(ComfortPoints.ComfortPointsType.Doors, 1.0f);
					

                    DoorsOpened = false;
                    ComfortPoints.Instance.ChangeDoorButton.gameObject.SetActive(false);
                    ComfortPoints.Instance.ChangeDoorButton.DoorsOpened = false;
                    playerInside = false;
                }
            }
            
        }

        public override void OnBecameActive()
        {
            ResetTargeTime();
        }

		public void ResetTargeTime()
        {
            if (ComfortPoints.Instance != null)
            {

                // Example: ElapsedTime 40 and timeToGetThere 5 give a deadline of 45.
                ComfortPoints.Instance.NextBusStopTime =
                    GameManager.Instance.ElapsedTime + timeToGetThere;
            }
        }

		public void ActivateNextBusStop()
        {
			VisitWaypoint();
        }

		protected override void ElementParametersLoaded()
		{
			base.ElementParametersLoaded();
			if (elementParameters != null)
			{
				// The stored value must exist and be a boxed float; unboxing another numeric type
				// throws InvalidCastException.
				timeToGetThere = (float)elementParameters["time"];
			}
		}

		protected override void ElementParametersSaving()
		{
			base.ElementParametersSaving();
			if (elementParameters == null)
			{
				elementParameters = new Dictionary<object, object>();
			}
			 elementParameters["time"] = timeToGetThere;
		}		
	}
}
