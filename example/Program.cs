// Does the engine's part for the two scripts: builds the scene that Unity would load, sends Start,
// then one message a line of standard input, and prints what the scene shows after each.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;

public static class ShopScene
{
    // The shop holds RecoveryShop and ShopVoiceTrigger on one GameObject; every GameObject and Text
    // field gets an object named after it. Returns the shop, from which the rest is reached.
    public static RecoveryShop Build()
    {
        var root = new GameObject("Shop");
        var shop = root.AddComponent<RecoveryShop>();
        var trigger = root.AddComponent<ShopVoiceTrigger>();
        foreach (MonoBehaviour script in new MonoBehaviour[] { shop, trigger })
            foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                if (field.FieldType == typeof(GameObject))
                    field.SetValue(script, new GameObject(field.Name));
                else if (field.FieldType == typeof(Text))
                    field.SetValue(script, new GameObject(field.Name).AddComponent<Text>());
        trigger.OpenShopBtn = shop.OpenShopBtn;
        foreach (var ui in Ui(shop))
            ui.SetActive(false);
        shop.Coins = 100;
        shop.CashSound.AddComponent<AudioSource>();
        trigger.VoiceTrigger.AddComponent<AudioSource>();

        Place(shop.TruckPos, new Vector3(10, 0, 5), new Quaternion(0, 0.7071f, 0, 0.7071f));
        Place(shop.AirPlanePos, new Vector3(-30, 0, 20), new Quaternion(0, 1, 0, 0));
        Place(shop.BoatPos, new Vector3(0, -1, 80), new Quaternion(0, -0.7071f, 0, 0.7071f));
        Place(shop.Truck, new Vector3(400, 12, -250), new Quaternion(0.3827f, 0, 0, 0.9239f));
        Place(shop.Boat, new Vector3(-600, -1, 900), new Quaternion(0, 0, 0, 1));
        Place(shop.AirPlane, new Vector3(1500, 300, 2200), new Quaternion(0, 0, 0.2588f, 0.9659f));

        // The plane is one lost in flight: switched off while moving, engine sound on, player inside.
        var plane = shop.AirPlane;
        plane.SetActive(false);
        plane.AddComponent<Rigidbody>().velocity = new Vector3(0, -5, 60);
        plane.GetComponent<Rigidbody>().angularVelocity = new Vector3(0.5f, 0, 0);
        plane.AddComponent<AudioSource>().Play();
        plane.AddComponent<AeroplaneAudio>().enabled = false;
        plane.AddComponent<AeroplaneController>().isinplane = true;
        plane.AddComponent<AeroplanePropellerAnimator>().PropellerBlur = new GameObject("PropellerBlur");
        return shop;
    }

    static void Place(GameObject target, Vector3 position, Quaternion rotation)
    {
        target.transform.position = position;
        target.transform.rotation = rotation;
    }

    public static GameObject[] Ui(RecoveryShop shop) => new[]
    {
        shop.RewardIcon, shop.FailedIcon, shop.GetCoins, shop.GetCoinsConfirmed, shop.GetCoinsCancel,
        shop.RecoveryShopMenu, shop.OpenShopBtn, shop.RecoverTruckCheck, shop.RecoverAirplaneCheck,
        shop.RecoverBoatCheck, shop.RecoverTruckCancel, shop.RecoverAirplaneCancel, shop.RecoverBoatCancel,
        shop.NoVehicleTxt,
    };

    // A line is a message for the shop's GameObject; a second word is the tag of the Collider passed
    // along, as the engine passes the one that enters or leaves the trigger.
    public static void Send(RecoveryShop shop, string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        var other = words.Length > 1 ? new GameObject(words[1]) { tag = words[1] }.AddComponent<Collider>() : null;
        shop.gameObject.SendMessage(words[0], other);
    }

    static void Print(RecoveryShop shop)
    {
        var plane = shop.AirPlane;
        Console.WriteLine("coins: " + shop.CoinsText.text + " | result: " + shop.RecoverySucces.text);
        Console.WriteLine("shown: " + string.Join(", ", Ui(shop).Where(ui => ui.activeSelf).Select(ui => ui.name)));
        foreach (var vehicle in new[] { shop.Truck, plane, shop.Boat })
            Console.WriteLine(vehicle.name + ": " + vehicle.transform.position + " " + vehicle.transform.rotation);
        Console.WriteLine("voice playing: " + shop.GetComponent<ShopVoiceTrigger>().VoiceTrigger.GetComponent<AudioSource>().isPlaying
            + " | cash sound playing: " + shop.CashSound.GetComponent<AudioSource>().isPlaying);
        Console.WriteLine("plane: active " + plane.activeSelf + ", AeroplaneAudio enabled " + plane.GetComponent<AeroplaneAudio>().enabled
            + ", engine playing " + plane.GetComponent<AudioSource>().isPlaying + ", isinplane " + plane.GetComponent<AeroplaneController>().isinplane
            + ", velocity " + plane.GetComponent<Rigidbody>().velocity + ", blur shown " + plane.GetComponent<AeroplanePropellerAnimator>().PropellerBlur.activeSelf);
        Console.WriteLine("PlayerPrefs: PLAYER_COINS=" + PlayerPrefs.GetInt(RecoveryShop.COINS) + " isplaneactive=" + PlayerPrefs.GetInt("isplaneactive"));
        Console.WriteLine();
    }

    // Arguments are saved PlayerPrefs ints, KEY=VALUE.
    public static void Main(string[] args)
    {
        foreach (var pair in args.Select(arg => arg.Split('=')))
            PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
        var shop = Build();
        shop.gameObject.SendMessage("Start");
        Print(shop);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Send(shop, line);
            Print(shop);
        }
    }
}
