// Stand-in for Unity (not the engine): the player loop. The host (example/) registers a builder for each
// scene, then runs frames and reports the player's keys, axes and trigger contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string method;
            public double at;
            public float repeat = -1;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
        static readonly List<(Collider a, Collider b)> contacts = new List<(Collider, Collider)>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly OrderedDictionary<string, int> log = new OrderedDictionary<string, int>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static double time;
        static int frame;
        internal static bool loading;
        internal static int loadedLevel, pendingLoad = -1;

        /// <summary>Set by Application.Quit: the host ends its loop.</summary>
        public static bool quit;

        public static IEnumerable<GameObject> Objects => objects;
        public static void AddScene(int index, string name, Action build) => scenes[index] = (name, build);
        internal static string SceneName(int index) => scenes[index].name;
        internal static int SceneIndex(string name) => scenes.First(s => s.Value.name == name).Key;

        /// <summary>The key is down in the next frame and up in the one after.</summary>
        public static void PressKey(KeyCode key) => pressed.Add(key);
        public static void SetAxis(string name, float value) => axes[name] = value;

        /// <summary>Takes a prefab out of the scene: it is neither updated nor found, only cloned.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        public static void Frame(float seconds = 1 / 60f)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            (up, down, pressed) = (down, pressed, new HashSet<KeyCode>());
            StartAll();
            foreach (Behaviour b in Live()) if (Alive(b) && b.started) Send(b, "Update");
            // A coroutine here keeps being resumed after its owner's object is deactivated, as
            // long as the object is not destroyed. Unity stops a GameObject's coroutines when it
            // is deactivated.
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r) || r.frame == frame || time + 1e-9 < r.at) continue;
                if (r.steps != null) Step(r);
                else if (r.repeat < 0) { routines.Remove(r); Send(r.owner, r.method); }
                else { r.at += r.repeat; Send(r.owner, r.method); }
            }
            foreach (Behaviour b in Live()) if (Alive(b) && b.started) Send(b, "LateUpdate");
            // OnTriggerStay goes out once per Frame call, after LateUpdate, for each recorded
            // contact. Unity sends it from the physics step, which can run no times or several
            // times in one frame.
            foreach ((Collider a, Collider b) in contacts.ToList()) if (Touching(a, b)) Meet(a, b, "OnTriggerStay");
            foreach (var d in destroys.Where(d => time + 1e-9 >= d.at).ToList())
            {
                destroys.Remove(d);
                if (d.target is GameObject go) Unload(go);
                else if (d.target is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            if (pendingLoad >= 0) Load(pendingLoad);
        }

        /// <summary>Loads a scene now: every object not kept goes, the builder runs, then Awake, OnEnable and Start.</summary>
        public static void Load(int index)
        {
            pendingLoad = -1;
            objects.Where(o => !o.keep && o.transform.parent == null).ToList().ForEach(Unload);
            loadedLevel = index;
            int first = objects.Count;
            loading = true;
            try { scenes[index].build(); }
            finally { loading = false; }
            objects.Skip(first).Where(o => o.transform.parent == null && o.activeSelf).ToList().ForEach(Activate);
            StartAll();
        }

        /// <summary>The two objects' colliders meet: each side's scripts get OnTriggerEnter. False when one has no collider.</summary>
        public static bool Touch(GameObject a, GameObject b)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (ca == null || cb == null) return false;
            // A contact comes only from this call and needs only a collider on each side. Unity
            // finds contacts from positions and sends OnTriggerEnter only when one collider is a
            // trigger and a Rigidbody is involved.
            contacts.Add((ca, cb));
            if (Touching(ca, cb)) Meet(ca, cb, "OnTriggerEnter");
            return true;
        }

        public static void Leave(GameObject a, GameObject b)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (contacts.RemoveAll(c => c.a == ca && c.b == cb || c.a == cb && c.b == ca) > 0 && Touching(ca, cb)) Meet(ca, cb, "OnTriggerExit");
        }

        /// <summary>The lines printed since the last call, a line printed again shown once with its count.</summary>
        public static string TakeLog()
        {
            string text = string.Concat(log.Select(l => l.Value > 1 ? $"{l.Key} (x{l.Value})\n" : l.Key + "\n"));
            log.Clear();
            return text;
        }

        /// <summary>A fresh engine: no objects, routines or contacts, and PlayerPrefs read again from their file.</summary>
        public static void Reset()
        {
            objects.ToList().ForEach(Unload);
            (pendingLoad, quit, time, Time.timeScale) = (-1, false, 0, 1);
            routines.Clear();
            destroys.Clear();
            contacts.Clear();
            axes.Clear();
            log.Clear();
            PlayerPrefs.Load();
        }

        internal static void Log(string line) => log[line] = log.GetValueOrDefault(line) + 1;

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelfValue = original.activeSelf };
            copy.components.AddRange(original.components.Skip(1).Select(c => c.CloneTo(copy)));
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.parent = parent;
            foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform);
            return copy;
        }

        internal static void Activate(GameObject go)
        {
            go.components.ToList().ForEach(Wake);
            foreach (Transform child in go.transform.children.ToList()) if (child.gameObject.activeSelf) Activate(child.gameObject);
        }

        internal static void Wake(Component c)
        {
            // While a scene builder runs, Awake and OnEnable wait until Load activates the new
            // roots. Unity calls Awake as soon as a component is added to an active object.
            if (loading || !(c is Behaviour b)) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static Coroutine Run(Routine r)
        {
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        internal static object Send(Component c, string message, params object[] args)
        {
            if (!methods.TryGetValue((c.GetType(), message), out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == message);
                methods[(c.GetType(), message)] = m;
            }
            try { return m?.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { LogException(e.InnerException, c, message); return null; }
        }

        static void Step(Routine r)
        {
            r.frame = frame;
            bool more;
            try { more = r.steps.MoveNext(); }
            catch (Exception e) { LogException(e, r.owner, "coroutine"); more = false; }
            if (!more) routines.Remove(r);
            else r.at = r.steps.Current is WaitForSeconds w ? time + w.seconds : time;
        }

        static void LogException(Exception e, Component c, string where) => Debug.Log($"{e.GetType().Name}: {e.Message} ({c.GetType().Name}.{where})");

        static void Unload(GameObject go)
        {
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
            foreach (Transform child in go.transform.children.ToList()) Unload(child.gameObject);
            routines.RemoveAll(r => r.owner.destroyed);
            contacts.RemoveAll(c => c.a.destroyed || c.b.destroyed);
        }

        static void StartAll()
        {
            foreach (Behaviour b in Live()) if (Alive(b) && !b.started) { b.started = true; Send(b, "Start"); }
        }

        static List<Behaviour> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Behaviour>().ToList();
        static bool Alive(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        static bool Touching(Collider a, Collider b) => a && b && a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy;

        static void Meet(Collider a, Collider b, string message)
        {
            a.gameObject.components.ToList().ForEach(c => Send(c, message, b));
            b.gameObject.components.ToList().ForEach(c => Send(c, message, a));
        }
    }
}
