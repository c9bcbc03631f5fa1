/*
 * Tests drive the shop scene from ShopScene.Build with the same text messages the console program
 * reads, seeding PlayerPrefs before each scene so saved coins and ownership flags decide what the
 * shop shows. Start wipes PlayerPrefs, saves the given ints, builds a fresh scene and sends Start.
 * Send forwards lines as messages, and Shown lists the active UI objects by name. Assertions check
 * shown UI, coin text, saved ints, vehicle transforms and sounds.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;
using Xunit;

// One class, since PlayerPrefs is static and the tests must not run side by side.
public class ShopTests
{
    /// <summary>
    /// Set only by Start, so each test calls Start before Send or Shown.
    /// </summary>
    RecoveryShop shop;

    void Start(params (string key, int value)[] saved)
    {
        // Clearing first keeps keys saved by an earlier test, or an earlier Start in the same
        // test, from reaching the new scene.
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved)
            PlayerPrefs.SetInt(key, value);
        // Prefs are saved before the scene is built and sent Start, so the shop can read them on
        // Start; a second Start in one test gets new objects.
        shop = ShopScene.Build();
        shop.gameObject.SendMessage("Start");
    }

    void Send(params string[] lines)
    {
        foreach (var line in lines)
            ShopScene.Send(shop, line);
    }

    /// <summary>
    /// Names follow the order of ShopScene.Ui, not the order in which objects were shown, so
    /// expected arrays list them in that order.
    /// </summary>
    string[] Shown() => ShopScene.Ui(shop).Where(ui => ui.activeSelf).Select(ui => ui.name).ToArray();

    [Fact]
    public void TriggerPlaysVoiceAndShowsButtonForPlayerOnly()
    {
        Start();
        var voice = shop.GetComponent<ShopVoiceTrigger>().VoiceTrigger.GetComponent<AudioSource>();
        // An Enemy-tagged collider must neither start the voice nor show the button; exiting with
        // Enemy at 204 must not hide it either.
        Send("OnTriggerEnter Enemy");
        Assert.False(voice.isPlaying);
        Assert.Empty(Shown());
        Send("OnTriggerEnter Player");
        Assert.True(voice.isPlaying);
        Assert.Equal(new[] { "OpenShopBtn" }, Shown());
        Send("OnTriggerExit Enemy");
        Assert.Equal(new[] { "OpenShopBtn" }, Shown());
        Send("OnTriggerExit Player");
        Assert.Empty(Shown());
        // After the Player enters, the one-word "close" message is sent with no collider, and the
        // button is expected hidden again.
        Send("OnTriggerEnter Player", "close");
        Assert.Empty(Shown());
    }

    [Fact]
    public void StartShowsSavedCoinsOrInspectorDefault()
    {
        Start();
        Assert.Equal("100", shop.CoinsText.text);
        // A saved 0 must show "0", so a saved zero is expected to replace the default of 100 set
        // by Build.
        Start((RecoveryShop.COINS, 0));
        Assert.Equal("0", shop.CoinsText.text);
    }

    [Fact]
    public void MenuOpensAndClosesAroundTheOpenButton()
    {
        Start((RecoveryShop.COINS, 400));
        // With no OwnsTruck saved, choosing the truck shows NoVehicleTxt, even with the menu
        // closed.
        Send("OnTriggerEnter Player", "RecoverTruck");
        Assert.Equal(new[] { "OpenShopBtn", "NoVehicleTxt" }, Shown());
        // Coins saved after Start are expected on screen once the menu opens, so opening rereads
        // PlayerPrefs.
        PlayerPrefs.SetInt(RecoveryShop.COINS, 500);
        Send("OpenShopMenu");
        Assert.Equal(new[] { "RecoveryShopMenu" }, Shown());
        Assert.Equal("500", shop.CoinsText.text);
        shop.RecoverySucces.text = "old";
        Send("CloseShopMenu");
        Assert.Equal(new[] { "OpenShopBtn" }, Shown());
        Assert.Equal(string.Empty, shop.RecoverySucces.text);
    }

    [Theory]
    [InlineData("RecoverTruck", "OwnsTruck", "RecoverTruckCheck", "RecoverTruckCancel")]
    [InlineData("RecoverAirPlane", "OwnsAirplane", "RecoverAirplaneCheck", "RecoverAirplaneCancel")]
    [InlineData("RecoverBoat", "OwnsBoat", "RecoverBoatCheck", "RecoverBoatCancel")]
    public void ChoosingShowsConfirmOnlyForOwnedVehicle(string message, string ownsKey, string check, string cancel)
    {
        // A saved ownership value of 2 is expected to show NoVehicleTxt; only 1 is expected to
        // show the confirm pair.
        Start((ownsKey, 2));
        Send("OpenShopMenu", message);
        Assert.Equal(new[] { "RecoveryShopMenu", "NoVehicleTxt" }, Shown());
        // Ownership bought after the menu opened is seen on the next select.
        PlayerPrefs.SetInt(ownsKey, 1);
        shop.RecoverySucces.text = "old";
        Send(message);
        Assert.Equal(new[] { "RecoveryShopMenu", check, cancel }.OrderBy(n => n), Shown().OrderBy(n => n));
        Assert.Equal(string.Empty, shop.RecoverySucces.text);
    }

    [Fact]
    public void TruckRecoveryWithExactlyThePrice()
    {
        // Each recovery costs 250 by these tests: 250 leaves 0, 400 leaves 150 for the boat, 300
        // leaves 50 for the plane.
        Start((RecoveryShop.COINS, 250), ("OwnsTruck", 1));
        Send("BuyRecoverTruck");
        AssertRecovered(shop.Truck, shop.TruckPos, 0, "Truck Recovered / Your Truck is parked outside the shop ");
    }

    [Fact]
    public void BoatRecovery()
    {
        Start((RecoveryShop.COINS, 400), ("OwnsBoat", 1));
        Send("BuyRecoverBoat");
        AssertRecovered(shop.Boat, shop.BoatPos, 150, "Boat Recovered / Your Boat is parked at the docks");
    }

    [Theory]
    [InlineData("BuyRecoverTruck")]
    [InlineData("BuyRecoverBoat")]
    [InlineData("BuyRecoverAirPlane")]
    public void TooFewCoinsChangeNothing(string message)
    {
        // 249 is one coin below that price; isplaneactive is saved as 1 so a failed plane purchase
        // can be seen not to clear it.
        Start((RecoveryShop.COINS, 249), ("isplaneactive", 1));
        var vehicles = new[] { shop.Truck, shop.AirPlane, shop.Boat };
        var positions = vehicles.Select(v => v.transform.position).ToArray();
        Send(message);
        Assert.Equal("You Dont Have Enough Coins", shop.RecoverySucces.text);
        Assert.Equal(249, PlayerPrefs.GetInt(RecoveryShop.COINS));
        Assert.Equal("249", shop.CoinsText.text);
        Assert.Equal(positions, vehicles.Select(v => v.transform.position));
        Assert.False(shop.CashSound.GetComponent<AudioSource>().isPlaying);
        Assert.False(shop.AirPlane.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("isplaneactive"));
    }

    [Fact]
    public void PlaneRecoveryResetsTheLostPlane()
    {
        // Build leaves the plane switched off, moving, with its engine sound on and the player
        // inside; each assertion below checks one of these undone.
        Start((RecoveryShop.COINS, 300), ("OwnsAirplane", 1), ("isplaneactive", 1));
        Send("BuyRecoverAirPlane");
        var plane = shop.AirPlane;
        AssertRecovered(plane, shop.AirPlanePos, 50, "AirPlane Recovered / Your AirPlane is parked outside the shop ");
        Assert.True(plane.activeSelf);
        Assert.True(plane.GetComponent<AeroplaneAudio>().enabled);
        Assert.False(plane.GetComponent<AudioSource>().isPlaying);
        Assert.False(plane.GetComponent<AeroplaneController>().isinplane);
        Assert.Equal(Vector3.zero, plane.GetComponent<Rigidbody>().velocity);
        Assert.Equal(Vector3.zero, plane.GetComponent<Rigidbody>().angularVelocity);
        Assert.False(plane.GetComponent<AeroplanePropellerAnimator>().PropellerBlur.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("isplaneactive"));
    }

    /// <summary>
    /// Coins are checked both in PlayerPrefs and on screen, and the vehicle must match its marker's
    /// position and rotation exactly.
    /// </summary>
    void AssertRecovered(GameObject vehicle, GameObject marker, int coinsLeft, string result)
    {
        Assert.Equal(coinsLeft, PlayerPrefs.GetInt(RecoveryShop.COINS));
        Assert.Equal(coinsLeft.ToString(), shop.CoinsText.text);
        Assert.Equal(marker.transform.position, vehicle.transform.position);
        Assert.Equal(marker.transform.rotation, vehicle.transform.rotation);
        Assert.True(shop.CashSound.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(result, shop.RecoverySucces.text);
    }

    [Fact]
    public void ClosingBuyButtons()
    {
        // All three vehicles are owned so every choice shows its pair; each single close hides
        // only its own pair and keeps the result text, while CloseAllbuybtns hides all pairs and
        // clears it.
        Start(("OwnsTruck", 1), ("OwnsAirplane", 1), ("OwnsBoat", 1));
        Send("OpenShopMenu", "RecoverTruck", "RecoverAirPlane", "RecoverBoat");
        shop.RecoverySucces.text = "result";
        Send("Closetruckbuybtns");
        Assert.Equal(new[] { "RecoveryShopMenu", "RecoverAirplaneCheck", "RecoverBoatCheck", "RecoverAirplaneCancel", "RecoverBoatCancel" }, Shown());
        Send("Closeplanebuybtns");
        Assert.Equal(new[] { "RecoveryShopMenu", "RecoverBoatCheck", "RecoverBoatCancel" }, Shown());
        Send("Closeboatbuybtns");
        Assert.Equal(new[] { "RecoveryShopMenu" }, Shown());
        Assert.Equal("result", shop.RecoverySucces.text);
        Send("RecoverTruck", "RecoverAirPlane", "RecoverBoat");
        shop.RecoverySucces.text = "result";
        Send("CloseAllbuybtns");
        Assert.Equal(new[] { "RecoveryShopMenu" }, Shown());
        Assert.Equal(string.Empty, shop.RecoverySucces.text);
    }
}
