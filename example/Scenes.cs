// The game's four scenes, in build order, built in code as their scene files would hold them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // The truck's colours: the store's and the gameplay truck's, in the same order.
    public static readonly string[] colours = { "yellow", "red", "blue", "green" };

    // Each level's point scripts in order, with the name of the field that holds the script's marker.
    static readonly (Type script, string marker)[][] points =
    {
        new[] { (typeof(colliderscriptl1p1), "point1") },
        new[] { (typeof(colliderscriptl2p1), "point1"), (typeof(colliderscriptl2p2), "point2") },
        new[] { (typeof(colliderscriptllevel3p222), "point1"), (typeof(colliderscriptllevel3p333), "point2"), (typeof(colliderscriptlv3p2), "point3") },
        new[] { (typeof(colliderscriptllevel4p11), "point1"), (typeof(colliderscriptllevel4p22), "point2"), (typeof(colliderscriptllevel4p33), "point3"), (typeof(colliderscriptllevel4p44), "point4") },
        new[] { (typeof(colliderscriptllevel5p1), "level4"), (typeof(colliderscriptllevel5p2), "point2"), (typeof(colliderscriptllevel5p3), "point3"), (typeof(colliderscriptllevel5p4), "point4"), (typeof(colliderscriptllevel5p5), "point5") },
        new[] { (typeof(colliderscriptl6p1), "level6"), (typeof(colliderscriptl6p2), "point1"), (typeof(colliderscriptl6p3), "point3") },
        new[] { (typeof(colliderscriptl7p1), "level6"), (typeof(colliderscriptl7p2), "point2"), (typeof(colliderscriptl7p3), "point3") },
        new[] { (typeof(colliderscriptl8p1), "level6"), (typeof(colliderscriptl8p2), "point2"), (typeof(colliderscriptl8p3), "point3") },
    };

    // The objects the point scripts look up by name, each with the animation it plays.
    static readonly string[] animations =
    {
        "Animation-l1p1", "Animation-l2p1", "Animation-l2p2", "Animation33", "Animation11", "Animation-l3p2",
        "Animation-l4p1", "Animation-l4p22", "Animation-l4p3", "Animation-l4p4",
        "Animation-l5p1", "Animation-l5p2", "Animation-l5p3", "Animation-l5p4", "Animation1-l5p5",
        "Animation-l6p1", "Animation-l6p2", "Animation-l6p3", "Animation-l7p1", "Animation-l7p2", "Animation-l7p3",
        "Animation-l8p1", "Animation-l8p2", "Animation-l8p3",
    };

    /// <summary>
    /// This order is the build index a scene load looks up: Mainmenu 0, levelselection 1, store 2,
    /// gameplay 3; Play.start loads index 0.
    /// </summary>
    public static void register()
    {
        Host.scenes.Add(("Mainmenu", mainmenu));
        Host.scenes.Add(("levelselection", levelselect));
        Host.scenes.Add(("store", store));
        Host.scenes.Add(("gameplay", gameplay));
    }

    static void mainmenu()
    {
        GameObject menu = make("MainMenu");
        menu.AddComponent<AudioSource>();
        // wire fills the script's unset GameObject fields whose names match these objects and
        // gives any unset Toggle field the sound toggle; the settings and quit panels start
        // inactive.
        wire(menu.AddComponent<MainMenuScript>(), named(make("menupanel"), panel("settingpanel"), panel("quitdialog"), make("settingpanelclose"), make("soundOnOff")),
            make("sound toggle").AddComponent<Toggle>());
        make("AdsManager").AddComponent<AdsManager>();
    }

    static void levelselect()
    {
        levelselection script = make("levelselection").AddComponent<levelselection>();
        // Range(2, 7) yields 2 to 8, so lockimges holds lock2 to lock8, seven objects in order.
        script.lockimges = Enumerable.Range(2, 7).Select(i => make("lock" + i)).ToArray();
        wire(script, named(make("lockpanel", false), make("scrolling")));
    }

    static void store()
    {
        GameObject truck = make("store truck");
        // Two materials, both in the first colour; Mymaterials holds one material for each entry
        // of colours, in the same order.
        truck.AddComponent<Renderer>().materials = new[] { new Material(colours[0]), new Material(colours[0]) };
        movetowards script = truck.AddComponent<movetowards>();
        // Three stops on the x axis, at 0, 10 and 20.
        script.destinations = new[] { place("place1", 0), place("place2", 10), place("place3", 20) };
        script.speed = 10;
        script.Mymaterials = colours.Select(c => new Material(c)).ToArray();
        script.abc = truck;
        script.truck2 = make("truck2");
    }

    static void gameplay()
    {
        GameObject manager = make("LevelManager");
        LevelManager levelManager = manager.AddComponent<LevelManager>();
        manager.AddComponent<freemodepoints>();

        GameObject truck = make("truck");
        truck.tag = "Player";
        truck.AddComponent<Collider>();
        truck.AddComponent<Renderer>().materials = new[] { new Material(colours[0]), new Material(colours[0]) };
        RCCCarControllerV2 controller = truck.AddComponent<RCCCarControllerV2>();

        // The objects made with false, and every panel, start inactive; scripts reach all of these
        // by field name when wired.
        Dictionary<string, GameObject> shared = named(make("maincamera"), make("animationcamera", false), make("missioncontrolls"), make("fillimg"), make("trashcan"),
            make("selectcarcontrol", false), make("gamecontrolls", false), make("watchvideo", false), make("timer"), make("timeupimg", false),
            make("flatbed"), make("rcccanvas"), make("menu"), make("retry"), make("resume"),
            panel("pausedialogs"), panel("faileddialogs"), panel("completedialogs"), make("lastpoint", false));
        // Both field names lead to the same truck object.
        shared["truck"] = shared["truckBody"] = truck;
        GameObject pickupbtn = shared["pickupbtn"] = make("pickupbtn", false);
        pickupgarbage pickup = pickupbtn.AddComponent<pickupgarbage>();

        missioncomplete missionComplete = make("missioncomplete").AddComponent<missioncomplete>();
        // lastpoint starts inactive and carries the Collider and trashthrow that end the mission.
        shared["lastpoint"].AddComponent<Collider>();
        trashthrow trash = shared["lastpoint"].AddComponent<trashthrow>();
        // One material per colour, offered by type to any unset Material[] field.
        Material[] materials = colours.Select(c => new Material(c)).ToArray();
        levelManager.txt = make("points").AddComponent<Text>();
        levelManager.text = make("time").AddComponent<Text>();

        var markers = new List<GameObject>();
        var scripts = new List<(MonoBehaviour script, string marker, GameObject point)>();
        // Each level root starts inactive, with its points as children and only the first point
        // active; level 3 gives level3p1 on and level3p2, level3p3 off, carrying the table's level
        // 3 scripts in that order.
        for (int level = 1; level <= 8; level++)
        {
            GameObject root = shared["level" + level] = make("level" + level, false);
            for (int p = 1; p <= points[level - 1].Length; p++)
            {
                GameObject marker = shared["level" + level + "p" + p] = make("level" + level + "p" + p, p == 1, root);
                marker.AddComponent<Collider>();
                markers.Add(marker);
                var (type, field) = points[level - 1][p - 1];
                // The script type is known only at run time, so the generic AddComponent is closed
                // over it by reflection; each script is kept with its marker field name and its
                // point object.
                scripts.Add(((MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(marker, null), field, marker));
            }
        }
        // The levels hold 1+2+3+4+5+3+3+3 = 24 points, so Take(23) gives LevelManager every point
        // except level8p3.
        levelManager.levelspoints = markers.Take(23).ToArray();

        // wire takes the first candidate of a field's type, so these come ahead of the point
        // scripts; a field typed as one point script class finds that script in the list after
        // them.
        var byType = new List<object> { controller, missionComplete, trash, materials, pickup, make("rightarrow").AddComponent<moveright>() };
        byType.AddRange(scripts.Select(s => s.script));
        foreach (var (script, marker, point) in scripts)
        {
            // Each point script sees its own point under its marker field name and a new active
            // child cube as collidercube; colliderscriptl2p2 gets point2 = level2p2 and
            // collidercube = "level2p2 cube".
            var own = new Dictionary<string, GameObject>(shared) { [marker] = point, ["collidercube"] = make(point.name + " cube", true, point) };
            wire(script, own, byType.ToArray());
        }
        // These three are wired with the shared names only, after the point scripts, from the same
        // candidates.
        wire(levelManager, shared, byType.ToArray());
        wire(missionComplete, shared, byType.ToArray());
        wire(trash, shared, byType.ToArray());
        foreach (string name in animations) make(name).AddComponent<Animation>();
        traffic();
    }

    // One traffic car on a loop of waypoints, with the cars its levels turn on.
    static void traffic()
    {
        GameObject car = make("traffic car");
        car.tag = "Traffic";
        car.transform.position = new Vector3(0, 0, -10);
        car.AddComponent<Rigidbody>();
        car.AddComponent<Collider>();
        waypoints script = car.AddComponent<waypoints>();
        script.waypoint = 0;
        // The corners of a 20 by 20 square on the ground plane, each with a Collider; the car
        // itself starts at (0, 0, -10), outside that square.
        script.target = new[] { new Vector3(20, 0, 0), new Vector3(20, 0, 20), new Vector3(0, 0, 20), new Vector3(0, 0, 0) }
            .Select((p, i) => { GameObject t = make("waypoint" + (i + 1)); t.transform.position = p; t.AddComponent<Collider>(); return t.transform; }).ToArray();
        // Four wheel objects become children of the car; wheelCollders is set to an empty array,
        // so wire leaves it alone.
        script.Wheelmesh = Enumerable.Range(1, 4).Select(i => make("wheel" + i, true, car).transform).ToArray();
        script.wheelCollders = new Transform[0];
        // car1 to car11 without car6, matched by name to the script's GameObject fields.
        wire(script, named(new[] { 1, 2, 3, 4, 5, 7, 8, 9, 10, 11 }.Select(i => make("car" + i)).ToArray()));
    }

    /// <summary>
    /// Only SetActive and the parent are set here; a child of an inactive parent, as every level
    /// point is, stays inactive in the hierarchy even when made active.
    /// </summary>
    static GameObject make(string name, bool on = true, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.SetActive(on);
        if (parent != null) o.transform.parent = parent.transform;
        return o;
    }

    /// <summary>
    /// A panel starts inactive with a disabled Animator.
    /// </summary>
    static GameObject panel(string name)
    {
        GameObject o = make(name, false);
        o.AddComponent<Animator>().enabled = false;
        return o;
    }

    static Transform place(string name, float x)
    {
        GameObject o = make(name);
        o.transform.position = new Vector3(x, 0, 0);
        return o.transform;
    }

    /// <summary>
    /// Keys are object names, so two objects with the same name would make ToDictionary throw.
    /// </summary>
    static Dictionary<string, GameObject> named(params GameObject[] objects) { return objects.ToDictionary(o => o.name); }

    // Sets the script's unset public fields: the object of the field's name, else the first of the field's type.
    static void wire(object script, Dictionary<string, GameObject> byName, params object[] byType)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Fields already set keep their value; a value-type field boxes to a non-null value,
            // so it is never changed here.
            if (f.GetValue(script) != null) continue;
            // Names are tried only for GameObject fields: trashthrow.lastpoint gets
            // shared["lastpoint"], while its missionComplete field, of type missioncomplete, falls
            // through to the candidates by type.
            if (f.FieldType == typeof(GameObject) && byName.TryGetValue(f.Name, out GameObject o)) f.SetValue(script, o);
            else if (byType.FirstOrDefault(f.FieldType.IsInstanceOfType) is object value) f.SetValue(script, value);
        }
    }
}
