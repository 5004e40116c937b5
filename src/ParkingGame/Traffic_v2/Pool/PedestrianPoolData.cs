/*
 * Serializable pedestrian pool settings: a prefab, a default pool size, and a list of
 * PedestrianPool entries.
 */
using System.Collections.Generic;
using UnityEngine;
using ParkingGame.TrafficCommon;
using ParkingGame.Traffic_v2.Pool;

namespace ParkingGame.Traffic_v2.Pool
{
    [System.Serializable]
    public class PedestrianPoolData
    {
        public GameObject pedestrianPrefab;
        public int defaultPedestrianPool;
        public List<PedestrianPool> pedestrianPool = new List<PedestrianPool>();
    }
}
