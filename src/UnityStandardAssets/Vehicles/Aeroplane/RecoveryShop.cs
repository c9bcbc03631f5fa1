namespace UnityStandardAssets.Vehicles.Aeroplane
{
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Shop that spends coins to move an owned vehicle back to a fixed spot; coins and ownership
    /// live in PlayerPrefs, the fields only mirror them.
    /// </summary>
    public class RecoveryShop : MonoBehaviour
    {
        [Header("Coins / Coins UI Text")]
        [Space(10)]
        public int Coins;
        public Text CoinsText;
        public Text RecoverySucces;
        public GameObject CashSound;

        [Space(10)]
        [Header("Reward Faled Icons")]
        [Space(5)]
        public GameObject RewardIcon;
        public GameObject FailedIcon;

        [Space(10)]
        [Header("Get Coins UI Buttons")]
        [Space(5)]
        public GameObject GetCoins;
        public GameObject GetCoinsConfirmed;
        public GameObject GetCoinsCancel;
            
        [Space(10)]
        [Header("Check If Player Owns a Vehicle to recover")]
        [Space(5)]
        public int OwnsTruck;
        public int OwnsAirplane;
        public int OwnsBoat;

        [Space(10)]
        [Header("Recover Vehicles Position Transforms")]
        [Space(5)]

        [Space(5)]
        [Space(10)]
        [Header("Menu / Buy Buttons")]
        public GameObject TruckPos;
        public GameObject AirPlanePos;
        public GameObject BoatPos;
        public int isplaneactive;
        public GameObject RecoveryShopMenu;
        public GameObject OpenShopBtn;
        public GameObject RecoverTruckCheck;
        public GameObject RecoverAirplaneCheck;
        public GameObject RecoverBoatCheck;
        public GameObject RecoverTruckCancel;
        public GameObject RecoverAirplaneCancel;
        public GameObject RecoverBoatCancel;
        public GameObject NoVehicleTxt;

        [Space(10)]
        [Header("Vehicles To Recover")]
        [Space(5)]
        public GameObject Truck;
        public GameObject AirPlane;
        public GameObject Boat;

        public const string COINS = "PLAYER_COINS";

        // Use this for initialization
        void Start()
        {
            // The inspector value of Coins is only the default when no saved coins exist yet.
            Coins = PlayerPrefs.GetInt(COINS, Coins);
            CoinsText.text = Coins.ToString();

            // Missing ownership keys read as 0, so a vehicle counts as owned only when its key is
            // exactly 1.
            OwnsBoat = PlayerPrefs.GetInt("OwnsBoat");
            OwnsAirplane = PlayerPrefs.GetInt("OwnsAirplane");
            OwnsTruck = PlayerPrefs.GetInt("OwnsTruck");
        }

        // Execute on shop menu open
        public void OpenShopMenu()
        {
            // Get Coins & Check Owned Vehicles
            Coins = PlayerPrefs.GetInt(COINS, Coins);
            CoinsText.text = Coins.ToString();
            OwnsBoat = PlayerPrefs.GetInt("OwnsBoat");
            OwnsAirplane = PlayerPrefs.GetInt("OwnsAirplane");
            OwnsTruck = PlayerPrefs.GetInt("OwnsTruck");

            RecoveryShopMenu.SetActive(true);
            NoVehicleTxt.SetActive(false);
            // The open button is hidden while the menu is up and brought back by CloseShopMenu.
            OpenShopBtn.SetActive(false);
        }

        // Execute on shop menu close
        public void CloseShopMenu()
        {
            OpenShopBtn.SetActive(true);
            // Clears the last result so reopening the menu does not show an old message.
            RecoverySucces.text = string.Empty;
            RecoveryShopMenu.SetActive(false);
        }

        // Execute on truck select - check if player owns truck / Show confirm button if player owns
        public void RecoverTruck()
        {
            RecoverySucces.text = string.Empty;

            // Ownership is re-read on every select so a purchase made since the menu opened is
            // seen here.
            OwnsTruck = PlayerPrefs.GetInt("OwnsTruck");
            if (OwnsTruck == 1)
            {
                RecoverTruckCheck.SetActive(true);
                RecoverTruckCancel.SetActive(true);
                NoVehicleTxt.SetActive(false);
            }
            else
                NoVehicleTxt.SetActive(true);
        }

        // Execute on airplane select - check if player owns airplane / Show confirm button if player owns
        public void RecoverAirPlane()
        {
            RecoverySucces.text = string.Empty;
            OwnsAirplane = PlayerPrefs.GetInt("OwnsAirplane");
            if (OwnsAirplane == 1)
            {
                RecoverAirplaneCheck.SetActive(true);
                RecoverAirplaneCancel.SetActive(true);
                NoVehicleTxt.SetActive(false);
            }
            else
                NoVehicleTxt.SetActive(true);
        }

        // Execute on boat select - check if player owns boat / Show confirm button if player owns
        public void RecoverBoat()
        {
            RecoverySucces.text = string.Empty;
            OwnsBoat = PlayerPrefs.GetInt("OwnsBoat");
            if (OwnsBoat == 1)
            {
                RecoverBoatCheck.SetActive(true);
                RecoverBoatCancel.SetActive(true);
                NoVehicleTxt.SetActive(false);
            }
            else
                NoVehicleTxt.SetActive(true);
        }

        // Execute on confirm truck select - check if player has enough coins, move truck to pos transform - if no enough say not enough coins
        public void BuyRecoverTruck()
        {
            Coins = PlayerPrefs.GetInt(COINS, Coins);
            // Price is 250 coins; exactly 250 is enough and leaves 0, less shows the not-enough
            // text and changes nothing.
            if (Coins >= 250)
            {
                Coins = Coins - 250;
                PlayerPrefs.SetInt(COINS, Coins);
                // Re-reads the stored value so the field and the label match what PlayerPrefs now
                // holds, e.g. 400 becomes 150.
                Coins = PlayerPrefs.GetInt(COINS, Coins);
                CoinsText.text = Coins.ToString();
                CashSound.GetComponent<AudioSource>().Play();
                RecoverySucces.text = "Truck Recovered / Your Truck is parked outside the shop ";

                // Position and rotation are copied from the marker, so the vehicle faces the way
                // the marker does.
                Truck.transform.position = TruckPos.transform.position;
                Truck.transform.rotation = TruckPos.transform.rotation;
            }
            else
                RecoverySucces.text = "You Dont Have Enough Coins";


        }
        // Execute on confirm airplane select - check if player has enough coins, move plane to pos transform - if no enough say not enough coins (ALSO RESET EXTRA COMPONETS LIKE SPEED BLUR AND AUDIO)
        public void BuyRecoverAirPlane()
        {
            // This read is overwritten by the reset below and does not affect the charge.
            isplaneactive = PlayerPrefs.GetInt("isplaneactive");
            Coins = PlayerPrefs.GetInt(COINS, Coins);
            if (Coins >= 250)
            {
                Coins = Coins - 250;
                PlayerPrefs.SetInt(COINS, Coins);
                Coins = PlayerPrefs.GetInt(COINS, Coins);
                CoinsText.text = Coins.ToString();
                CashSound.GetComponent<AudioSource>().Play();
                RecoverySucces.text = "AirPlane Recovered / Your AirPlane is parked outside the shop ";

                AirPlane.transform.position = AirPlanePos.transform.position;
                AirPlane.transform.rotation = AirPlanePos.transform.rotation;
                // The plane may have been deactivated, so it is turned back on before its
                // components are reset.
                AirPlane.SetActive(true);
                // Audio is enabled before resetaudio runs so the reset applies to an active
                // component.
                AirPlane.GetComponent<AeroplaneAudio>().enabled = true;
                AirPlane.GetComponent<AeroplaneAudio>().resetaudio();
                // Marks the player as out of the plane before the controller reset, so the
                // recovered plane sits unpiloted.
                AirPlane.GetComponent<AeroplaneController>().isinplane = false;
                AirPlane.GetComponent<AeroplaneController>().Reset();
                AirPlane.GetComponent<AeroplanePropellerAnimator>().Resetblur();
                // Saved as 0 so later loads see the plane as not active, matching the cleared
                // isinplane.
                isplaneactive = 0;
                PlayerPrefs.SetInt("isplaneactive", isplaneactive);
            }
            else
                RecoverySucces.text = "You Dont Have Enough Coins";


        }
        // Execute on confirm boat select - check if player has enough coins, move boat to pos transform - if no enough say not enough coins
        public void BuyRecoverBoat()
        {
            Coins = PlayerPrefs.GetInt(COINS, Coins);
            if (Coins >= 250)
            {
                Coins = Coins - 250;
                PlayerPrefs.SetInt(COINS, Coins);
                Coins = PlayerPrefs.GetInt(COINS, Coins);
                CoinsText.text = Coins.ToString();
                CashSound.GetComponent<AudioSource>().Play();
                RecoverySucces.text = "Boat Recovered / Your Boat is parked at the docks";

                Boat.transform.position = BoatPos.transform.position;
                Boat.transform.rotation = BoatPos.transform.rotation;
            }
            else
                RecoverySucces.text = "You Dont Have Enough Coins";
        }

        // Execute on recover truck select - Close Buy Buttons UI
        public void Closetruckbuybtns()
        {
            RecoverTruckCheck.SetActive(false);
            RecoverTruckCancel.SetActive(false);
        }

        // Execute on recover plane select - Close Buy Buttons UI
        public void Closeplanebuybtns()
        {
            RecoverAirplaneCheck.SetActive(false);
            RecoverAirplaneCancel.SetActive(false);
        }
        // Execute on recover boat select - Close Buy Buttons UI
        public void Closeboatbuybtns()
        {
            RecoverBoatCheck.SetActive(false);
            RecoverBoatCancel.SetActive(false);
        }

        // Close all Buy Buttons UI 
        public void CloseAllbuybtns()
        {
            RecoverBoatCheck.SetActive(false);
            RecoverBoatCancel.SetActive(false);
            RecoverAirplaneCheck.SetActive(false);
            RecoverAirplaneCancel.SetActive(false);
            RecoverTruckCheck.SetActive(false);
            RecoverTruckCancel.SetActive(false);
            // Also clears the result text, unlike the single-vehicle close methods.
            RecoverySucces.text = string.Empty;
        }

    }
}
