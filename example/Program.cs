// Starts the game in Mainmenu and plays the commands typed on standard input, one a line, printing what each changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // With the invariant culture, "wait 0.5" parses with a dot and printed floats such as
        // Time.timeScale use a dot on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Taken before any scene exists, so the first report lists every non-empty text, every
        // renderer colour and every saved pref the start produced, but no on/off lines, which need
        // an object present in both snapshots.
        var before = snapshot();
        Play.start();
        report(before);
        string line;
        // Stops at end of input or as soon as Host.quit is set.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank or all-space lines are skipped with no echo and no report.
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line);
            before = snapshot();
            // Reflection wraps a game method's exception in a TargetInvocationException, so the
            // inner message is printed; the report below still runs and shows what changed before
            // the failure.
            try { run(words); }
            catch (Exception e) { Console.WriteLine("  error: " + (e.InnerException ?? e).Message); }
            report(before);
        }
    }

    static void run(string[] words)
    {
        // "tap Type.method 3" gives target ["Type", "method"] and ["3"] as arguments; with only
        // one word target is empty and indexing it throws, which Main prints as an error.
        string[] target = words.Length > 1 ? words[1].Split('.') : new string[0];
        switch (words[0])
        {
            case "tap": Play.tap(target[0], target[1], words.Skip(2).ToArray()); break;
            case "toggle": Play.toggle(target[0], target[1]); break;
            case "key": Play.key(Enum.Parse<KeyCode>(words[1])); break;
            // The words after the first are joined back with single spaces, so object names
            // containing spaces can be given.
            case "enter": Play.enter(string.Join(" ", words.Skip(1))); break;
            case "leave": Play.leave(string.Join(" ", words.Skip(1))); break;
            case "wait": Play.wait(float.Parse(words[1])); break;
            default: Console.WriteLine("  commands: tap Type.method [args] | toggle Type.field | key Name | enter name | leave name | wait seconds"); break;
        }
    }

    class State
    {
        public string scene;
        public Dictionary<GameObject, bool> objects;
        public Dictionary<Text, string> texts;
        public Dictionary<Renderer, string> colours;
        public Dictionary<string, object> prefs;
        public float timeScale, volume;
    }

    /// <summary>
    /// Material colours become one string per renderer, so a change in any material shows as a
    /// changed string; prefs are copied, so later writes to Host.prefs leave this snapshot as it
    /// was.
    /// </summary>
    static State snapshot()
    {
        return new State
        {
            scene = Application.loadedLevelName,
            objects = Host.objects.ToDictionary(o => o, o => o.activeSelf),
            texts = Host.objects.SelectMany(o => o.GetComponents<Text>()).ToDictionary(t => t, t => t.text),
            colours = Host.objects.SelectMany(o => o.GetComponents<Renderer>()).ToDictionary(r => r, r => string.Join(", ", r.materials.Select(m => m.color))),
            prefs = new Dictionary<string, object>(Host.prefs),
            timeScale = Time.timeScale,
            volume = AudioListener.volume,
        };
    }

    /// <summary>
    /// Objects made since the snapshot are never reported as turned on; new texts show only when
    /// non-empty, while new renderers and new prefs always show.
    /// </summary>
    static void report(State before)
    {
        State now = snapshot();
        if (now.scene != before.scene) Console.WriteLine("  scene: " + now.scene);
        foreach (var o in now.objects)
            if (before.objects.TryGetValue(o.Key, out bool was) && was != o.Value) Console.WriteLine("  " + (o.Value ? "on: " : "off: ") + o.Key.name);
        foreach (var t in now.texts)
            if (before.texts.TryGetValue(t.Key, out string was) ? was != t.Value : t.Value != "") Console.WriteLine("  text " + t.Key.gameObject.name + ": " + t.Value);
        foreach (var r in now.colours)
            if (!before.colours.TryGetValue(r.Key, out string was) || was != r.Value) Console.WriteLine("  colour " + r.Key.name + ": " + r.Value);
        foreach (var p in now.prefs)
            if (!before.prefs.TryGetValue(p.Key, out object was) || !was.Equals(p.Value)) Console.WriteLine("  PlayerPrefs \"" + p.Key + "\" = " + p.Value);
        if (now.timeScale != before.timeScale) Console.WriteLine("  Time.timeScale = " + now.timeScale);
        if (now.volume != before.volume) Console.WriteLine("  AudioListener.volume = " + now.volume);
    }
}
