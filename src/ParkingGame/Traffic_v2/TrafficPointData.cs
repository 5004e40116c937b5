/*
 * Serializable data of a traffic point: one stored world-space position.
 */
using UnityEngine;

namespace ParkingGame.Traffic_v2
{
    [System.Serializable]
    public class TrafficPointData
    {
        public Vector3 cachedGlobalPosition;
    }
}
