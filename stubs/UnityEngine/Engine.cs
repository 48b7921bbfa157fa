// Stand-in for the Unity engine's player loop and services: the host-facing Engine (scene builders,
// frames, messages, Invoke, Destroy, Instantiate), Time, Application, Input, PlayerPrefs, Screen,
// Debug and AudioListener. No rendering, sound or physics simulation.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: it keeps the scene builders by name, loads the first scene and
    /// runs frames. While a builder runs no message is sent; then Awake and OnEnable run on the
    /// active objects, Start before a behaviour's first Update, and each frame Update, the due
    /// Invokes and LateUpdate.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<GameObject> in_scene = new HashSet<GameObject>();
        static readonly Dictionary<string, System.Action> builders = new Dictionary<string, System.Action>();
        static bool building;
        static string level_to_load;
        static double now;

        class Invocation { public MonoBehaviour target; public string method; public double due; public long seq; }
        static readonly List<Invocation> invokes = new List<Invocation>();
        static long next_seq;
        static readonly List<KeyValuePair<Object, double>> to_destroy = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        public static void Scene(string name, System.Action build) { builders[name] = build; }

        /// <summary>
        /// Loads a scene at once: every object of the current scene goes and the builder makes the
        /// next one.
        /// </summary>
        public static void Load(string name)
        {
            level_to_load = null;
            // Old objects are only marked destroyed, so no OnDisable or OnDestroy reaches them,
            // whereas Unity sends both when a scene unloads.
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            in_scene.Clear();
            invokes.Clear();
            to_destroy.Clear();
            Application.loadedLevelName = name;
            building = true;
            try { builders[name](); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray()) SyncOne(go);
        }

        /// <summary>
        /// Takes an object out of the scene, as a prefab asset that Instantiate copies.
        /// </summary>
        public static void Asset(GameObject go)
        {
            objects.Remove(go);
            in_scene.Remove(go);
            foreach (Transform child in go.transform.children) Asset(child.gameObject);
        }

        /// <summary>
        /// Every component of that type in the scene, active or not.
        /// </summary>
        public static List<T> Components<T>()
        {
            List<T> found = new List<T>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components)
                    if (c is T t) found.Add(t);
            return found;
        }

        /// <summary>
        /// Runs one frame of step seconds (scaled by Time.timeScale).
        /// </summary>
        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;

            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour b && b.enabled) live.Add(b);

            // No FixedUpdate, physics step, trigger or collision message is ever sent here, while
            // Unity runs these on its physics steps; the host sends such messages itself.
            foreach (MonoBehaviour b in live)
                if (!b.started && Alive(b)) { b.started = true; Send(b, "Start", null); }
            foreach (MonoBehaviour b in live)
                if (b.started && Alive(b)) Send(b, "Update", null);

            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is Animation a) a.Advance(Time.deltaTime);

            long last = next_seq;
            while (true)
            {
                Invocation first = null;
                foreach (Invocation i in invokes)
                    if (i.due <= now && i.seq < last && (first == null || i.due < first.due || (i.due == first.due && i.seq < first.seq))) first = i;
                if (first == null) break;
                invokes.Remove(first);
                if (!first.target.destroyed) Send(first.target, first.method, null);
            }

            foreach (MonoBehaviour b in live)
                if (b.started && Alive(b)) Send(b, "LateUpdate", null);

            foreach (KeyValuePair<Object, double> d in to_destroy.ToArray())
                if (d.Value <= now)
                {
                    to_destroy.Remove(d);
                    DestroyNow(d.Key);
                }

            Input.Clear();
            if (level_to_load != null) Load(level_to_load);
        }

        /// <summary>
        /// Runs frames of step seconds for the given time.
        /// </summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (float t = 0; t < seconds - step / 2; t += step) Frame(step);
        }

        static bool Alive(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.owner.activeInHierarchy && in_scene.Contains(b.owner);
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            in_scene.Add(go);
        }

        internal static void LoadLevel(string name) { level_to_load = name; }

        /// <summary>
        /// Sends Awake, OnEnable and OnDisable to the behaviours of an object and its children
        /// whose active or enabled state has changed.
        /// </summary>
        internal static void Sync(GameObject go)
        {
            if (building || go == null) return;
            SyncOne(go);
            foreach (Transform child in go.transform.children.ToArray()) Sync(child.gameObject);
        }

        static void SyncOne(GameObject go)
        {
            if (!in_scene.Contains(go)) return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null) continue;
                if (go.activeInHierarchy && !b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake", null);
                }
                bool live = go.activeInHierarchy && b.enabled && !b.destroyed;
                if (live && !b.on_enabled)
                {
                    b.on_enabled = true;
                    Send(b, "OnEnable", null);
                }
                else if (!live && b.on_enabled)
                {
                    b.on_enabled = false;
                    Send(b, "OnDisable", null);
                }
            }
        }

        /// <summary>
        /// Calls a method by name, public or not; one taking an argument gets value.
        /// </summary>
        internal static void Send(MonoBehaviour b, string name, object value)
        {
            System.Type type = b.GetType();
            string key = type.FullName + "." + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (System.Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo found in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (found.Name == name && found.GetParameters().Length <= 1) { m = found; break; }
                methods[key] = m;
            }
            if (m == null) return;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                // logged, and the frame goes on, as in the engine
                System.Exception inner = e.InnerException;
                System.Console.Error.WriteLine("[error] " + type.Name + "." + name + ": " + inner.GetType().Name + ": " + inner.Message);
            }
        }

        internal static void AddInvoke(MonoBehaviour b, string method, float time)
        {
            invokes.Add(new Invocation { target = b, method = method, due = now + time, seq = next_seq++ });
        }

        internal static void CancelInvokes(MonoBehaviour b, string method)
        {
            invokes.RemoveAll(i => i.target == (object)b && i.method == method);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            to_destroy.Add(new KeyValuePair<Object, double>(obj, now + t));
        }

        static void DestroyNow(Object obj)
        {
            // Neither a component nor an object and its children get OnDisable or OnDestroy when
            // destroyed here, though Unity sends both.
            if (obj is Component c)
            {
                c.destroyed = true;
                c.owner.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)obj;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            Gone(go);
        }

        static void Gone(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
            in_scene.Remove(go);
            invokes.RemoveAll(i => (object)i.target.owner == go);
            foreach (Transform child in go.transform.children) Gone(child.gameObject);
        }

        /// <summary>
        /// Copies an object with its children and components; references inside the copy point
        /// at the copy.
        /// </summary>
        internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool was_building = building;
            building = true;
            GameObject root = CopyTree(source, null, map);
            building = was_building;
            foreach (Object copy in map.Values)
                if (copy is Component k && !(k is Transform))
                    for (System.Type t = k.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(k, Remap(f.GetValue(k), map));
            if (position != null)
            {
                root.transform.position = position.Value;
                root.transform.rotation = rotation.Value;
            }
            Sync(root);
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy's root keeps the source's name, whereas Unity's Instantiate appends (Clone)
            // to it.
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.SetActive(source.activeSelf);
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component k = (Component)c.Clone();
                k.owner = go;
                k.destroyed = false;
                k.Copied();
                go.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>
        /// Only a single Object field or an Object array is remapped; references held in lists keep
        /// pointing at the original, whereas Unity also remaps serialized lists.
        /// </summary>
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy)) return copy;
            if (value is Object[] array)
            {
                Object[] copied = (Object[])array.Clone();
                for (int i = 0; i < copied.Length; i++)
                    if (copied[i] != null && map.TryGetValue(copied[i], out Object c)) copied[i] = c;
                return copied;
            }
            return value;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static string loadedLevelName = "";

        /// <summary>
        /// Set by Quit, for the host to read.
        /// </summary>
        public static bool quitRequested;

        /// <summary>
        /// What OpenURL was asked to open, for the host to read.
        /// </summary>
        public static readonly List<string> openedURLs = new List<string>();

        /// <summary>
        /// The scene changes at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
        public static void Quit() { quitRequested = true; }
        public static void OpenURL(string url) { openedURLs.Add(url); }
    }

    public enum KeyCode { None, Escape }

    /// <summary>
    /// Set by the host for one frame.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys_down = new HashSet<KeyCode>();
        public static int touchCount;
        public static Vector3 acceleration;

        public static bool GetKeyDown(KeyCode key) { return keys_down.Contains(key); }
        public static void SetKeyDown(KeyCode key) { keys_down.Add(key); }

        internal static void Clear()
        {
            keys_down.Clear();
            touchCount = 0;
            acceleration = Vector3.zero;
        }
    }

    /// <summary>
    /// Held in memory; DeleteAll clears it.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        /// <summary>
        /// Save does nothing and no value outlives the process, whereas Unity writes the prefs to
        /// disk.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine("  (log) " + message); }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}
