// What Unity passes on from the player: taps on buttons, a toggle, keys, the truck driving into triggers, and time going by.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Play
{
    public const float step = 0.05f;

    // The handler the scene binds to each toggle.
    static readonly Dictionary<string, string> toggleHandlers = new Dictionary<string, string> { ["MainMenuScript.soundOnOffToggle"] = "soundOnOffAction" };

    // A fresh run: the scenes registered, Mainmenu loaded and started.
    public static void start()
    {
        Host.Reset();
        Scenes.register();
        Application.LoadLevel(0);
        Host.Frame(step);
        Host.Frame(step);
    }

    // The scene's active component of that type.
    public static Component find(string type)
    {
        return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == type)
            ?? throw new ArgumentException("no active " + type);
    }

    public static void tap(string type, string method, params string[] args)
    {
        Component target = find(type);
        MethodInfo m = target.GetType().GetMethod(method) ?? throw new ArgumentException("no " + type + "." + method);
        m.Invoke(target, m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray());
        Host.Frame(step);
    }

    public static void toggle(string type, string field)
    {
        Component target = find(type);
        Toggle t = (Toggle)target.GetType().GetField(field).GetValue(target);
        t.isOn = !t.isOn;
        target.GetType().GetMethod(toggleHandlers[type + "." + field]).Invoke(target, null);
        Host.Frame(step);
    }

    public static void key(KeyCode key)
    {
        Host.Press(key);
        Host.Frame(step);
    }

    public static void enter(string name) { trigger(name, "OnTriggerEnter"); }
    public static void leave(string name) { trigger(name, "OnTriggerExit"); }

    static void trigger(string name, string message)
    {
        GameObject truck = Host.objects.First(o => o.tag == "Player");
        (GameObject.Find(name) ?? throw new ArgumentException("no active " + name)).SendMessage(message, truck.GetComponent<Collider>());
        Host.Frame(step);
    }

    public static void wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / step); i > 0 && !Host.quit; i--) Host.Frame(step);
    }
}
