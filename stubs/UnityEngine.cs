// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, run by Host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static void Destroy(Object obj) { Host.destroy(obj); }
        public static void DontDestroyOnLoad(Object target) { Host.keep(target); }
        public static T FindObjectOfType<T>() where T : Object { return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).FirstOrDefault(); }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only stores the flag; Unity's SetActive also runs OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            // Matches whole names only; Unity's Find also accepts a hierarchy path.
            return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToList())
                Host.call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Host.invoke(this, methodName, time); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
    }

    // Material colours are plain names here; there is no renderer.
    public class Material
    {
        public string color;
        public Material(string color) { this.color = color; }
        /// <summary>
        /// Copies only the colour name; Unity copies every shader property.
        /// </summary>
        public void CopyPropertiesFromMaterial(Material mat) { color = mat.color; }
    }

    public class Renderer : Component { public Material[] materials = new Material[0]; }
    public class Collider : Component { }
    public class Rigidbody : Component { public Vector3 velocity; }
    public struct RaycastHit { }
    public class Animator : Behaviour { }

    public class Animation : Behaviour
    {
        /// <summary>
        /// Only logs; Unity's Play starts the clip and returns whether it could.
        /// </summary>
        public void Play(string animation) { Debug.Log(name + " plays " + animation); }
    }

    public class AudioSource : Behaviour
    {
        public void Play() { Debug.Log(name + " sound plays"); }
    }

    public static class AudioListener { public static float volume = 1f; }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue = 0) { return Host.prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { Host.prefs[key] = value; }
        public static void SetString(string key, string value) { Host.prefs[key] = value; }
        public static bool HasKey(string key) { return Host.prefs.ContainsKey(key); }
        /// <summary>
        /// Does nothing; Unity writes the prefs to disk here.
        /// </summary>
        public static void Save() { }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(string name) { Host.pendingScene = Host.scenes.FindIndex(s => s.name == name); }
        public static void LoadLevel(int index) { Host.pendingScene = index; }
        public static void Quit() { Host.quit = true; }
    }

    public enum KeyCode { Escape, U }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
    }

    public static class Mathf
    {
        public static float Round(float f) { return (float)Math.Round(f); }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.log.Add("" + message);
            Console.WriteLine("  log: " + message);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280x720 here; Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }
}
