// Stand-in of the Unity engine: a plain stand-in, not a rebuild. It holds only the engine calls that
// src/ makes, and Player, the host's side of the engine: the frame loop, scenes, resources and taps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            GameObject copy = Copy((GameObject)original, map);
            // References that point inside the copied object now point at their copies.
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.FieldType.IsValueType && f.GetValue(c) is object v && map.TryGetValue(v, out object n))
                            f.SetValue(c, n);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.Awaken(true);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name) { activeSelf = original.activeSelf };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                clone.awoken = clone.started = false;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        // Destroyed at the end of the frame.
        public static void Destroy(Object obj)
        {
            Player.destroys.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true, kept, destroyed;

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Player.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public AudioSource audio => GetComponent<AudioSource>();

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (!Player.loading)
                Awaken(false);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            bool was = activeInHierarchy;
            if (!value)
                foreach (MonoBehaviour b in Behaviours(true))
                    Player.Call(b, "OnDisable");
            activeSelf = value;
            if (!was && activeInHierarchy)
                Awaken(true);
        }

        // Awake for what has not woken yet; an animator that becomes active plays its opening clip.
        internal void Awaken(bool opening)
        {
            foreach (GameObject g in Subtree().Where(g => g.activeInHierarchy).ToList())
            {
                if (opening)
                    g.GetComponent<Animator>()?.Open();
                foreach (Component c in g.components.Where(c => !c.awoken).ToList())
                {
                    c.awoken = true;
                    Player.Call(c, "Awake");
                }
            }
        }

        internal IEnumerable<GameObject> Subtree() => new[] { this }.Concat(transform.children.ToList().SelectMany(t => t.gameObject.Subtree()));

        // The behaviours that are running: awake, enabled and active.
        internal IEnumerable<MonoBehaviour> Behaviours(bool subtree) =>
            (subtree ? Subtree() : new[] { this }).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken && b.enabled).ToList();

        /// <summary>
        /// A method that no MonoBehaviour here has is skipped silently, unlike Unity, whose default
        /// SendMessage logs an error when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                Player.Call(b, methodName);
        }

        /// <summary>
        /// Matches the whole name only; unlike Unity, a name holding a slash is not read as a path
        /// through parents.
        /// </summary>
        public static GameObject Find(string name) => Player.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Player.Schedule(gameObject, time, () => Player.Call(this, methodName));
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }

        public void SetParent(Transform parent) => SetParent(parent, true);

        /// <summary>
        /// Positions here are not relative to parents: worldPositionStays is ignored, and moving a
        /// parent leaves its children where they are, unlike Unity, where a child follows its
        /// parent.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];

        // In the object's own axes unless told World: turned by its rotation about z, the only turn the code makes.
        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            float angle = relativeTo == Space.Self ? rotation.eulerAngles.z * Mathf.PI / 180 : 0;
            position += new Vector3(translation.x * Mathf.Cos(angle) - translation.y * Mathf.Sin(angle),
                                    translation.x * Mathf.Sin(angle) + translation.y * Mathf.Cos(angle), translation.z);
        }

        public void Rotate(Vector3 eulers) => rotation.eulerAngles += eulers;
    }

    public enum Space { World, Self }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
    }

    // Held as Euler angles: enough for the turns that the code makes.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);

        public static float PingPong(float t, float length)
        {
            // For a negative t the result is negative here, unlike Unity, whose PingPong stays
            // between 0 and length.
            float r = t % (2 * length);
            return r <= length ? r : 2 * length - r;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        // The maximum is excluded.
        public static int Range(int min, int max) => random.Next(min, max);

        /// <summary>
        /// The maximum is never returned here, unlike Unity's float Range, which includes it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts exactly 1/60 second here; in Unity deltaTime is the measured time of
        /// the last frame.
        /// </summary>
        public static float deltaTime => Player.FrameTime;
        public static float time => (float)Player.time;
    }

    public static class Application
    {
        /// <summary>
        /// Stored but unused: the frame length here never changes.
        /// </summary>
        public static int targetFrameRate;

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name)
        {
            Player.pendingScene = name;
        }
    }

    // Kept in a plain text file, a key and its value a line, read at the first call and written when
    // the app closes.
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value.ToString();
        public static void SetFloat(string key, float value) => Values[key] = value.ToString("R", CultureInfo.InvariantCulture);

        public static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + " " + p.Value));

        internal static void Forget() => values = null;
    }

    public static class Resources
    {
        static Dictionary<string, Object[]> registered = new Dictionary<string, Object[]>();

        // For the host: what the project's Resources folder holds under that path.
        public static void Register(string path, params Object[] assets) => registered[path] = assets;

        public static T[] LoadAll<T>(string path) where T : Object =>
            registered.TryGetValue(path, out Object[] assets) ? assets.OfType<T>().ToArray() : new T[0];
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public AudioClip lastOneShot;

        /// <summary>
        /// No sound plays: Play only sets isPlaying, which stays true until Pause or Stop, where in
        /// Unity it turns false when the clip ends; PlayOneShot only records the clip.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
    }

    // Runs the animation events that the host wired to a trigger, or to the opening clip that plays
    // when the object becomes active, once the clip's time has passed.
    public class Animator : Behaviour
    {
        public Dictionary<string, (float time, Action events)> clips = new Dictionary<string, (float, Action)>();
        public (float time, Action events)? opening;

        public void SetTrigger(string name)
        {
            if (gameObject.activeInHierarchy && clips.TryGetValue(name, out var clip))
                Player.Schedule(gameObject, clip.time, clip.events);
        }

        internal void Open()
        {
            if (opening is var (time, events))
                Player.Schedule(gameObject, time, events);
        }
    }

    // The player's part, for the host: scenes by name, the frame loop, taps, and closing the app.
    public static class Player
    {
        public const float FrameTime = 1 / 60f;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroys = new List<Object>();
        internal static string pendingScene;
        internal static bool loading;
        internal static double time;
        static List<(double due, GameObject owner, Action action)> schedule = new List<(double, GameObject, Action)>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static string scene { get; private set; }

        public static IEnumerable<GameObject> Objects => objects.Where(g => g.activeInHierarchy).ToList();

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        // Takes the object out of the scene: a prefab, or an asset that Resources holds.
        public static GameObject Prefab(GameObject go)
        {
            var subtree = go.Subtree().ToList();
            objects.RemoveAll(subtree.Contains);
            return go;
        }

        public static void Start(string firstScene)
        {
            Load(firstScene);
        }

        internal static void Schedule(GameObject owner, float delay, Action action)
        {
            schedule.Add((time + delay - 1e-6, owner, action));
        }

        internal static void Call(Component c, string method)
        {
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(c, null);
                    return;
                }
            }
        }

        // One frame of game time: due Invokes and animation events, Start, Update, then the
        // end-of-frame destroys and scene load. A due call on an inactive object is not run.
        public static void Frame()
        {
            time += FrameTime;
            var due = schedule.Where(s => s.due <= time).OrderBy(s => s.due).ToList();
            schedule.RemoveAll(due.Contains);
            foreach (var s in due)
                if (s.owner.activeInHierarchy)
                    s.action();

            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                if (!b.enabled || !b.gameObject.activeInHierarchy)
                    continue;
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
                if (b.enabled && b.gameObject.activeInHierarchy)
                    Call(b, "Update");

            foreach (Object o in destroys.ToList())
                Remove(o);
            destroys.Clear();
            if (pendingScene != null)
                Load(pendingScene);
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
                Frame();
        }

        // A tap runs what the object's Button is wired to, while it is active and interactable.
        public static bool Tap(GameObject go)
        {
            UI.Button button = go?.GetComponent<UI.Button>();
            if (button == null || !go.activeInHierarchy || !button.interactable)
                return false;
            Call(button.target, button.method);
            return true;
        }

        // The app closes: what is loaded is disabled and PlayerPrefs are written.
        public static void Quit()
        {
            foreach (MonoBehaviour b in Behaviours())
                Call(b, "OnDisable");
            PlayerPrefs.Save();
        }

        // A new run: nothing loaded, registered or read.
        public static void Reset()
        {
            objects.Clear();
            destroys.Clear();
            schedule.Clear();
            scenes.Clear();
            pendingScene = scene = null;
            time = 0;
            PlayerPrefs.Forget();
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.Behaviours(false)).ToList();

        static void Remove(Object o)
        {
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            var go = (GameObject)o;
            if (go.destroyed)
                return;
            foreach (MonoBehaviour b in go.Behaviours(true))
                Call(b, "OnDisable");
            go.transform.SetParent(null);
            foreach (GameObject g in go.Subtree())
            {
                g.destroyed = true;
                objects.Remove(g);
            }
        }

        static void Load(string name)
        {
            pendingScene = null;
            foreach (GameObject g in objects.Where(g => !g.kept && g.transform.parent == null).ToList())
                Remove(g);
            loading = true;
            scenes[name]();
            loading = false;
            scene = name;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList())
                g.Awaken(true);
        }
    }
}
