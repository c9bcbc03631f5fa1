/*
 * Plays a voice clip and shows the shop-open button while a Player-tagged collider is inside this
 * trigger; leaving the trigger or calling close hides the button again.
 */
using UnityEngine;

public class ShopVoiceTrigger : MonoBehaviour
{
    // VARS
    public GameObject LeaveVoice;
    public GameObject VoiceTrigger;
    public GameObject OpenShopBtn;

    void Start()
    {

    }

    public void close()
    {
        
            OpenShopBtn.SetActive(false);

    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
                // VoiceTrigger must carry an AudioSource, and the clip restarts on every entry.
                VoiceTrigger.GetComponent<AudioSource>().Play();
                OpenShopBtn.SetActive(true);
        }

    }
    
    private void OnTriggerExit(Collider other)
    {

        if (other.tag == "Player")
        {
            
            OpenShopBtn.SetActive(false);
        }

    }
}
