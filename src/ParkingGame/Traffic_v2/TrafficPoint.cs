using UnityEngine;

namespace ParkingGame.Traffic_v2
{
    /// <summary>
    /// A point of a traffic line in the scene, which connections lead to.
    /// </summary>
    public class TrafficPoint : MonoBehaviour
    {
    }
}
