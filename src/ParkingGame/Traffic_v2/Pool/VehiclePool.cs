/*
 * Serializable traffic vehicle pool settings: each VehiclePool pairs a DevicePerformanceClass with
 * a pool size, default 10, and TrafficVehiclePoolData lists these per vehicle type with a prefab
 * and a default size.
 */
using System.Collections.Generic;
using UnityEngine;
using ParkingGame.TrafficCommon;
using Performance;
using ParkingGame.Traffic_v2.Pool;

namespace ParkingGame.Traffic_v2.Pool
{
    [System.Serializable]
    public class VehiclePool
    {
        public DevicePerformanceClass devicePerformance;
        public int vehiclePoolSize = 10;
    }

    [System.Serializable]
    public class TrafficVehiclePoolData
    {
        public TrafficVehicleType vehicleType;
        public GameObject vehiclePrefab;
        public int defaultVehiclePool;
        public List<VehiclePool> vehiclePool = new List<VehiclePool>();
    }
}
