// Stand-in for Unity's player loop: the host program registers its scenes, presses keys and runs frames here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static readonly List<string> log = new List<string>();
        public static bool quit;
        internal static int pendingScene = -1;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static double clock;

        // Everything back to a fresh start: no objects, no saved values, time running.
        public static void Reset()
        {
            foreach (Object o in objects.SelectMany(o => o.components.Prepend<Object>(o))) o.destroyed = true;
            objects.Clear(); kept.Clear(); toDestroy.Clear(); invokes.Clear(); scenes.Clear();
            prefs.Clear(); log.Clear(); pressed.Clear(); keysDown.Clear();
            quit = false; pendingScene = -1; clock = 0;
            Time.timeScale = 1f; AudioListener.volume = 1f;
            Advertisements.Advertisement.isInitialized = false;
            Advertisements.Advertisement.result = Advertisements.ShowResult.Finished;
        }

        public static void Press(KeyCode key) { pressed.Add(key); }

        // One frame of that many seconds: Awake, Start, Update, the Invokes that are due, then destroys and a scene load.
        public static void Frame(float seconds)
        {
            keysDown.Clear(); keysDown.UnionWith(pressed); pressed.Clear();
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            // Awake runs here, in the first Frame after a component is added or a scene is built,
            // not during AddComponent or the load itself as in Unity.
            foreach (MonoBehaviour b in behaviours().Where(b => !b.awoken)) { b.awoken = true; call(b, "Awake"); }
            foreach (MonoBehaviour b in behaviours().Where(b => b.awoken && b.enabled && !b.started)) { b.started = true; call(b, "Start"); }
            foreach (MonoBehaviour b in behaviours().Where(b => b.enabled && b.started && !toDestroy.Contains(b) && !toDestroy.Contains(b.gameObject)))
                call(b, "Update");
            while (true)
            {
                var due = invokes.Where(i => i.due <= clock + 1e-4).OrderBy(i => i.due).FirstOrDefault();
                if (due.target is null) break;
                invokes.Remove(due);
                call(due.target, due.method);
            }
            foreach (Object o in toDestroy.ToList()) remove(o);
            toDestroy.Clear();
            keysDown.Clear();
            if (pendingScene >= 0) load();
        }

        static IEnumerable<MonoBehaviour> behaviours()
        {
            return objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
        }

        static void load()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (GameObject o in objects.Where(o => !kept.Contains(o)).ToList()) remove(o);
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].name;
            scenes[index].build();
        }

        internal static void destroy(Object obj) { toDestroy.Add(obj); }

        internal static void keep(Object target) { kept.Add(target is Component c ? c.gameObject : (GameObject)target); }

        /// <summary>
        /// No OnDestroy is sent to the removed scripts, unlike Unity, which calls OnDestroy on each
        /// script of a destroyed object.
        /// </summary>
        static void remove(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (GameObject child in objects.Where(o => o.transform.parent == go.transform).ToList()) remove(child);
                objects.Remove(go);
                kept.Remove(go);
                foreach (Component c in go.components) c.destroyed = true;
            }
            else ((Component)obj).gameObject.components.Remove((Component)obj);
            invokes.RemoveAll(i => i.target.destroyed || ReferenceEquals(i.target, obj));
            obj.destroyed = true;
        }

        internal static void invoke(MonoBehaviour target, string method, float time) { invokes.Add((target, method, clock + time)); }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Calls the named method of any visibility, with the argument when it takes one.
        internal static void call(object target, string method, object arg = null)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo m))
                methods[(type, method)] = m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }
    }
}
