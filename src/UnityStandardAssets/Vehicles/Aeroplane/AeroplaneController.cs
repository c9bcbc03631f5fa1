namespace UnityStandardAssets.Vehicles.Aeroplane
{
    using UnityEngine;

    /// <summary>
    /// Flight state of the plane: whether the player is in it, and its Rigidbody's motion.
    /// </summary>
    public class AeroplaneController : MonoBehaviour
    {
        public bool isinplane;

        // Execute on plane recovery - the recovered plane stands still at its marker
        public void Reset()
        {
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        }
    }
}
