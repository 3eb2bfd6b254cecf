// The engine's part: builds the levels in code as their scenes would, runs their scripts and turns
// typed commands into button clicks, sticks and contacts.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

// Starts at the menu and prints its state before any command is read.
Host.Load(0);
Console.WriteLine(Host.Show());
// Ends when input ends, when ReadLine gives null.
for (string line; (line = Console.ReadLine()) != null;)
{
    // RemoveEmptyEntries makes repeated spaces give no empty arguments, so "drive  1 0 5" still
    // has four parts.
    Console.WriteLine(Host.Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
}

public static class Host
{
    /// <summary>
    /// The built level's index, 0 or 1; Run prefixes it to each command, so a command only works in
    /// its own level.
    /// </summary>
    public static int level;
    public static MM mm;
    public static GM gm;
    /// <summary>
    /// Built once, when Host is first used; Load puts its object back into each new level.
    /// </summary>
    public static LANRIDORFlurry flurry = Obj("Flurry").AddComponent<LANRIDORFlurry>();

    static GameObject Obj(string name, GameObject parent = null, bool on = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform);
        g.SetActive(on);
        return g;
    }

    /// <summary>
    /// Objs("Icon", 7) gives Icon0 to Icon6, with only Icon0 active.
    /// </summary>
    static GameObject[] Objs(string name, int count, GameObject parent = null) =>
        Enumerable.Range(0, count).Select(i => Obj(name + i, parent, i == 0)).ToArray();

    // Builds level 0 (the menu) or 1 (the match) in place of the old one, then calls Start.
    public static void Load(int index)
    {
        level = index;
        GameObject.all.Clear();
        // Clearing the list stops the old level's objects from getting messages or being found.
        // Only the analytics object is put back, so its event list carries over level loads.
        GameObject.all.Add(flurry.gameObject);
        if (index == 0)
        {
            mm = Obj("MM").AddComponent<MM>();
            mm.cars_icones = Objs("Icon", 7);
            foreach (var icon in mm.cars_icones) Obj("Lock", icon);
            mm.PrevArrow = Obj("Prev");
            mm.NextArrow = Obj("Next");
            mm.btn_Play = Obj("Play");
            mm.btn_Buy = Obj("Buy");
            mm.text_Money = Obj("Money").AddComponent<Text>();
            mm.Tank_cost = Obj("Cost").AddComponent<Text>();
            mm.Text_bestScore = Obj("Best").AddComponent<Text>();
            mm.MusicLicens = Obj("Music").AddComponent<Button>();
            // Starts hidden, so Start skips it and the music button's first click shows it.
            mm.TextMus = Obj("Licence", null, false);
            mm.adds = Obj("Ads").AddComponent<GBNHZshow>();
        }
        else
        {
            gm = Obj("GM").AddComponent<GM>();
            gm.tanks = Objs("Tank", 7);
            foreach (var tank in gm.tanks)
            {
                tank.AddComponent<Rigidbody>();
                var p = tank.AddComponent<PlayerController>();
                p.WheelR = new[] { Wheel(tank), Wheel(tank) };
                p.WheelL = new[] { Wheel(tank), Wheel(tank) };
                p.trac = new[] { Obj("TrackR", tank), Obj("TrackL", tank) };
                foreach (var t in p.trac) t.AddComponent<Renderer>();
                p.Wheels = p.WheelR.Concat(p.WheelL).Select(w => w.transform).ToArray();
                p.cameras = Objs("Camera", 3, tank);
                // These come after the 4 wheels, 2 tracks and 3 cameras, so marker k is child 8 +
                // k (marker 1 is child 9). Adding a child earlier would shift the index the in and
                // out commands use.
                for (int k = 1; k <= 4; k++) Obj(k.ToString(), tank).AddComponent<Collider>();
            }
            gm.parkings = Objs("Parking", 3);
            foreach (var place in gm.parkings) place.AddComponent<colliders>();
        }
        // GM is built before the tanks and parkings, and Send checks activeSelf as it reaches each
        // object. So GM's Start picks the active tank first: with curr_car 1, Tank0 is switched
        // off before the loop gets to it, and only Tank1 gets Start.
        Send("Start");
    }

    static WheelCollider Wheel(GameObject tank) => Obj("Wheel", tank).AddComponent<WheelCollider>();

    // Calls a Unity message on every active object of the level.
    static void Send(string message)
    {
        // Loops over a copy, so objects made while the messages run don't disturb the loop.
        foreach (var g in GameObject.all.ToArray())
            if (g.activeSelf) g.SendMessage(message);
    }

    /// <summary>
    /// Index of the first active object, or -1 if none is active.
    /// </summary>
    static int On(GameObject[] objects) => Array.FindIndex(objects, g => g.activeSelf);

    static PlayerController Tank() => gm.tanks[On(gm.tanks)].GetComponent<PlayerController>();

    static GameObject Parking() => gm.parkings[On(gm.parkings)];

    // One typed command, as the level's buttons, sticks and contacts would call; then what is shown.
    public static string Run(params string[] c)
    {
        // Level 1 and "drive" give "1drive"; a menu command typed during the match falls to the
        // usage text.
        switch (level + c[0])
        {
            case "0next": mm.CarSwitcher(1); break;
            case "0prev": mm.CarSwitcher(0); break;
            case "0buy": mm.BuyACar(); break;
            case "0play": mm.Game(); break;
            case "0ads": mm.ShowAdds(); break;
            case "0music": mm.MusicLicens.onClick.Invoke(); break;
            case "0channel": mm.Click_YoutubeButton(); break;
            case "0exit": mm.Exit(); break;
            case "0wait": Time.Pass(float.Parse(c[1])); break;
            case "1drive":
                CrossPlatformInputManager.SetAxis("Vertical_R", float.Parse(c[1]));
                CrossPlatformInputManager.SetAxis("Vertical_L", float.Parse(c[2]));
                // The axes stay at these values after the command; N fixed steps run at them.
                for (int i = int.Parse(c[3]); i > 0; i--) Send("FixedUpdate");
                break;
            case "1cam": Tank().CamerasSwitcher(); break;
            case "1in":
            case "1out":
                // markers "1" to "4" follow the 4 wheels, 2 tracks and 3 cameras
                var marker = Tank().transform.GetChild(8 + int.Parse(c[1])).GetComponent<Collider>();
                // The contact goes to the active parking's scripts, with the chosen marker's
                // collider as the argument.
                Parking().SendMessage(c[0] == "in" ? "OnTriggerEnter" : "OnTriggerExit", marker);
                // A frame's Update follows the contact, as in the engine, where trigger messages
                // come before Update.
                Send("Update");
                break;
            case "1hit": Tank().gameObject.SendMessage("OnCollisionEnter", new Collision()); break;
            default:
                return "usage: menu: next | prev | buy | play | ads | music | channel | exit | wait S; match: drive R L N | cam | in K | out K | hit";
        }
        // LoadLevel only records the request, so the calling script finishes before the new level
        // is built. For example, "play" leaves level 1 asked, and the match is built before Show
        // runs.
        if (Application.levelAsked is int asked)
        {
            // Cleared before Load, so a request made by the new level's Start waits for the next
            // command instead of being wiped.
            Application.levelAsked = null;
            Load(asked);
        }
        return Show();
    }

    public static string Show()
    {
        if (level == 0)
        {
            var shown = new[] { mm.btn_Play, mm.btn_Buy, mm.PrevArrow, mm.NextArrow }.Where(g => g.activeSelf).Select(g => g.name);
            return $"tank {On(mm.cars_icones)} | money {mm.text_Money.text}" +
                (mm.Tank_cost.gameObject.activeSelf ? $" | price {mm.Tank_cost.text}" : "") +
                $" | on: {string.Join(" ", shown)} | {mm.Text_bestScore.text} | licence {(mm.TextMus.activeSelf ? "shown" : "hidden")}";
        }
        var p = Tank();
        // Shows the first wheel of each side and the x offset of each track, right first.
        return $"tank {On(gm.tanks)} | camera {On(p.cameras)} | torque R {p.WheelR[0].motorTorque} L {p.WheelL[0].motorTorque}" +
            $" | tracks {p.trac[0].GetComponent<Renderer>().material.mainTextureOffset.x} {p.trac[1].GetComponent<Renderer>().material.mainTextureOffset.x}" +
            $" | parking {On(gm.parkings)} | coins {PlayerPrefs.GetInt("Money")}";
    }
}
