using System.Linq;
using UnityEngine;

// The engine's state is static, as Unity's is: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    /// <summary>
    /// Takes the first object of that name, active or not, and throws if there is none.
    /// </summary>
    public static GameObject obj(string name) { return Host.objects.First(o => o.name == name); }
    public static bool on(string name) { return obj(name).activeInHierarchy; }
    public static T script<T>() { return Host.objects.SelectMany(o => o.GetComponents<T>()).First(); }
    public static int pref(string key) { return PlayerPrefs.GetInt(key); }
    public static bool logged(string line) { return Host.log.Contains(line); }
    public static string colour(string name) { return string.Join(",", obj(name).GetComponent<Renderer>().materials.Select(m => m.color)); }

    // From the menu through level selection and the store into the level, as a player whose level is unlocked.
    public static void toLevel(int level, int colour = 0)
    {
        PlayerPrefs.SetInt("level" + level + " unlock", 1);
        Play.tap("MainMenuScript", "playbtn");
        Play.tap("levelselection", "levelselect", "" + level);
        // Colour 0 taps no Move, so the truck keeps whatever colour the store starts with.
        if (colour > 0) Play.tap("movetowards", "Move", "" + colour);
        Play.tap("movetowards", "playbtn");
        Play.wait(0.1f);
    }

    public static void collect(int level, int point)
    {
        Play.enter("level" + level + "p" + point);
        Play.tap("pickupgarbage", "pickup");
        // 16 seconds cover the unload: about 3.1 before it starts, 11 of it, and 1 more before the
        // next point opens.
        Play.wait(16);
    }
}
