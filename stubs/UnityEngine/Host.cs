// Stand-in for the part of the Unity engine that runs a game: scene loading, the frame loop,
// messages, Invoke, coroutines and input. The host program (the example or a test) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        class Timer { public MonoBehaviour owner; public IEnumerator routine; public string method; public Object victim; public double due; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        internal static string level = "", pendingLevel;
        internal static double time;
        static double fixedTime;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static GameObject pressed;

        /// <summary>True once Application.Quit was called; Run stops there.</summary>
        public static bool Quitted { get; internal set; }
        public static SystemLanguage Language { set => Application.systemLanguage = value; }

        public static void Register(string scene, Action builder) => builders[scene] = builder;

        /// <summary>Marks an object built for a scene as a prefab: not found, woken or updated until instantiated.</summary>
        public static void Prefab(GameObject prefab)
        {
            prefab.prefab = true;
            foreach (var child in prefab.transform.children) Prefab(child.gameObject);
        }

        public static void Mouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);
        public static void Press(KeyCode key) { if (Input.held.Add(key)) Input.down.Add(key); }
        public static void Release(KeyCode key) { if (Input.held.Remove(key)) Input.up.Add(key); }

        public static void Reset()
        {
            foreach (var g in objects) { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); }
            objects.Clear(); builders.Clear(); timers.Clear(); Physics2D.contacts.Clear();
            level = ""; pendingLevel = null; time = fixedTime = 0; Quitted = false; pressed = null;
            Time.timeScale = 1; AudioListener.volume = 1; PlayerPrefs.values.Clear();
            Input.held.Clear(); Input.down.Clear(); Input.up.Clear(); Mouse(0, 0);
            Screen.width = 1280; Screen.height = 720; Application.systemLanguage = SystemLanguage.English;
            // A fixed seed makes every run draw the same random numbers, unlike Unity, where each
            // run differs.
            Random.random = new System.Random(1);
            Fabric.EventManager.Instance = new Fabric.EventManager();
            GooglePlayConnection.Reset();
            GooglePlayManager.Instance = new GooglePlayManager();
            AndroidNotificationManager.instance = new AndroidNotificationManager();
        }

        /// <summary>Loads a scene at once, as Application.LoadLevel does at the end of a frame.</summary>
        public static void Load(string scene)
        {
            foreach (var g in objects.ToArray()) if (!g.kept && g.transform.parent == null) DestroyNow(g);
            if (!builders.TryGetValue(scene, out var build)) throw new ArgumentException("Scene '" + scene + "' couldn't be loaded");
            level = scene;
            building = true;
            try { build(); } finally { building = false; }
            foreach (var g in objects.ToArray()) if (!g.prefab && g.transform.parent == null) WakeTree(g);
        }

        /// <summary>Runs frames of 1/60 s for the given time, or until Application.Quit.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60) && !Quitted; i++) Frame();
        }

        public static void Frame()
        {
            // Every frame lasts exactly 1/60 s scaled by timeScale, where Unity's frame time
            // follows the real clock.
            Time.deltaTime = Time.timeScale / 60f;
            time += Time.deltaTime;
            if (Input.GetKeyDown(KeyCode.Mouse0)) pressed = Clicked();
            if (Input.GetKeyUp(KeyCode.Mouse0) && pressed) { SendAll(pressed, "OnMouseUp"); pressed = null; }
            foreach (var b in Behaviours()) if (b.enabled && !b.started && !b.destroyed) { b.started = true; Send(b, "Start"); }
            for (fixedTime += Time.deltaTime; fixedTime >= 0.02 - 1e-6; fixedTime -= 0.02)
            {
                foreach (var b in Behaviours()) if (b.enabled && b.started) Send(b, "FixedUpdate");
                Physics2D.Simulate(0.02f);
            }
            foreach (var b in Behaviours()) if (b.enabled && b.started && !b.destroyed) Send(b, "Update");
            foreach (var t in timers.ToArray())
            {
                if (t.due > time + 1e-6) continue;
                timers.Remove(t);
                if (t.victim != null) DestroyNow(t.victim);
                else if (t.owner.destroyed) continue;
                else if (t.method != null) Send(t.owner, t.method);
                else Step(t.owner, t.routine);
            }
            Input.down.Clear(); Input.up.Clear();
            if (pendingLevel != null) { var next = pendingLevel; pendingLevel = null; Load(next); }
        }

        static MonoBehaviour[] Behaviours() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && !g.prefab && g.activeInHierarchy).ToArray();

        static GameObject Clicked()
        {
            var cam = Camera.main;
            if (cam == null) return null;
            var p = cam.ScreenToWorldPoint(Input.mousePosition);
            // Takes the first live object, in creation order, whose collider box holds the point.
            // Unity instead takes the nearest object hit by a ray from the camera.
            return Live().FirstOrDefault(g => g.GetComponent<Collider>() is Collider c && c.enabled && Collider.Box(g.transform).Contains(p));
        }

        internal static void SendAll(GameObject g, string method, params object[] args)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToArray()) Send(b, method, args);
        }

        /// <summary>Calls a message on a behaviour, private too, like the engine does by name.</summary>
        internal static bool Send(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return false;
            try { if (m.Invoke(b, args) is IEnumerator routine) Step(b, routine); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            return true;
        }

        internal static void Later(MonoBehaviour owner, IEnumerator routine, string method, float seconds) =>
            timers.Add(new Timer { owner = owner, routine = routine, method = method, due = time + seconds });

        /// <summary>Runs a coroutine to its next yield and schedules the rest.</summary>
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner.destroyed || !routine.MoveNext()) return;
            Later(owner, routine, null, routine.Current is WaitForSeconds w ? w.seconds : 0);
        }

        internal static void Destroy(Object obj, float t)
        {
            // A component is removed at once, whatever delay is given, and gets no OnDestroy.
            // Unity waits for the delay and the end of the frame, and does send OnDestroy.
            if (obj is Component c && !(obj is Transform)) { c.destroyed = true; c.gameObject.components.Remove(c); return; }
            timers.Add(new Timer { victim = obj, due = time + t });
        }

        static void DestroyNow(Object obj)
        {
            var g = (GameObject)obj;
            if (g.destroyed) return;
            foreach (var child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (var b in g.components.OfType<MonoBehaviour>().ToArray()) if (b.awoken) Send(b, "OnDestroy");
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            g.transform.parent = null;
            objects.Remove(g);
        }

        internal static void Keep(Transform t)
        {
            t.gameObject.kept = true;
            foreach (var child in t.children) Keep(child);
        }

        internal static void WakeTree(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            g.awoken = true;
            foreach (var c in g.components.ToArray()) Wake(g, c);
            foreach (var child in g.transform.children.ToArray()) WakeTree(child.gameObject);
        }

        internal static void Wake(GameObject g, Component c)
        {
            if (c is MonoBehaviour b && !b.awoken && g.activeInHierarchy && !g.prefab) { b.awoken = true; Send(b, "Awake"); }
        }

        /// <summary>Copies an object, its children and their components; references inside the copy point at the copy.</summary>
        internal static GameObject Clone(GameObject original, Vector3? position)
        {
            var map = new Dictionary<Object, Object>();
            var go = CloneTree(original, map);
            // Only fields holding a single Object are pointed at the copy. References inside
            // arrays or lists still point at the original's members, unlike Unity's Instantiate.
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var copy)) f.SetValue(c, copy);
            go.name = original.name + "(Clone)";
            if (position.HasValue) go.transform.position = position.Value;
            if (!building) WakeTree(go);
            return go;
        }

        static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name, false) { tag = original.tag, active = original.active, awoken = false };
            map[original] = go;
            foreach (var c in original.components)
            {
                var copy = (Component)c.Copy();
                copy.gameObject = go;
                copy.Cloned();
                go.components.Add(copy);
                map[c] = copy;
                if (copy is Transform t) go.transform = t;
            }
            foreach (var child in original.transform.children.ToArray()) CloneTree(child.gameObject, map).transform.parent = go.transform;
            return go;
        }
    }
}
