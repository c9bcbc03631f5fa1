namespace UnityStandardAssets.Vehicles.Aeroplane
{
    using UnityEngine;

    /// <summary>
    /// The plane's engine sound, played by the AudioSource on the plane.
    /// </summary>
    public class AeroplaneAudio : MonoBehaviour
    {
        // Execute on plane recovery - the recovered plane starts with its engine sound stopped
        public void resetaudio()
        {
            GetComponent<AudioSource>().Stop();
        }
    }
}
