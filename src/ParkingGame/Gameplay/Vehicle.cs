using UnityEngine;

namespace ParkingGame.Gameplay
{
    /// <summary>
    /// The player's car or bus.
    /// </summary>
    public class Vehicle : MonoBehaviour
    {
        public Rigidbody Rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        // The speed: the length of the body's velocity.
        public float Velocity
        {
            get { return Rigidbody.velocity.magnitude; }
        }
    }
}
