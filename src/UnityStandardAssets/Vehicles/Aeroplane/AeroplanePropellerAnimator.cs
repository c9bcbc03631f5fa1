namespace UnityStandardAssets.Vehicles.Aeroplane
{
    using UnityEngine;

    /// <summary>
    /// The propeller's speed blur, shown while the propeller spins fast.
    /// </summary>
    public class AeroplanePropellerAnimator : MonoBehaviour
    {
        public GameObject PropellerBlur;

        // Execute on plane recovery - the recovered plane's propeller shows no speed blur
        public void Resetblur()
        {
            PropellerBlur.SetActive(false);
        }
    }
}
