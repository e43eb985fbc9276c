// Stand-in for the Unity engine (UnityEngine.dll): the frame loop, scenes, time, input, saved
// preferences and logging. The host (example/) registers the scenes and calls one Step a frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// What Unity itself does with the scripts: builds a scene, then each frame sends Awake, Start,
    /// the trigger messages and Update, runs the due Invokes and makes a scene load asked for.
    /// </summary>
    public static class Engine
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour behaviour, string method, float due, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static HashSet<(Collider trigger, Collider other)> touching = new HashSet<(Collider, Collider)>();
        static string pendingScene;
        static string lastLogged;

        public static IReadOnlyList<GameObject> Objects => objects;
        internal static int SceneIndex { get; private set; } = -1;
        public static string SceneName => scenes[SceneIndex].name;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Destroys every object of the scene that is open and builds the named one.</summary>
        public static void Load(string name)
        {
            // Load switches the current culture to invariant, which Unity does not do, so number
            // formatting and parsing in scripts ignore the machine's locale here.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            int index = IndexOf(name);
            foreach (GameObject o in objects) o.destroyed = true;
            objects = new List<GameObject>();
            invokes.Clear();
            touching.Clear();
            pendingScene = null;
            SceneIndex = index;
            scenes[index].build();
        }

        internal static void LoadAtEndOfFrame(string name)
        {
            IndexOf(name);
            pendingScene = name;
        }

        static int IndexOf(string scene)
        {
            int index = scenes.FindIndex(s => s.name == scene);
            return index >= 0 ? index : throw new ArgumentException("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
        }

        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            for (bool awoke = true; awoke;)
            {
                awoke = false;
                foreach (MonoBehaviour b in Behaviours(false).Where(b => !b.awoken).ToList())
                {
                    b.awoken = awoke = true;
                    Call(b, "Awake");
                }
            }
            foreach (MonoBehaviour b in Behaviours(true).Where(b => !b.started).ToList())
            {
                b.started = true;
                Call(b, "Start");
            }
            Triggers();
            foreach (MonoBehaviour b in Behaviours(true).Where(b => b.started).ToList()) Call(b, "Update");
            for (int i = 0; i < invokes.Count; i++)
            {
                var (behaviour, method, due, rate) = invokes[i];
                if (due > Time.time) continue;
                if (rate > 0) invokes[i] = (behaviour, method, due + rate, rate);
                else invokes.RemoveAt(i--);
                if (behaviour == null) continue;
                Call(behaviour, method);
            }
            if (pendingScene != null) Load(pendingScene);
        }

        static IEnumerable<MonoBehaviour> Behaviours(bool enabledOnly) =>
            objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled || !enabledOnly);

        // Two boxes begin to overlap, stay overlapping or part: both objects are told, each with
        // the other's collider. One of the two is a trigger, the other's object has a Rigidbody.
        static void Triggers()
        {
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            // Only the Rigidbody on the non-trigger side counts here; Unity also reports the pair
            // when the trigger's own object carries the Rigidbody.
            foreach (Collider trigger in colliders.Where(c => c.isTrigger))
                foreach (Collider other in colliders)
                    if (other.gameObject != trigger.gameObject && other.GetComponent<Rigidbody>() != null && trigger.bounds.Intersects(other.bounds))
                        now.Add((trigger, other));
            foreach (var pair in now) Tell(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Tell(pair, "OnTriggerExit");
            touching = now;
        }

        static void Tell((Collider trigger, Collider other) pair, string message)
        {
            foreach (var (to, with) in new[] { (pair.trigger, pair.other), (pair.other, pair.trigger) })
                if (to != null && to.gameObject.activeInHierarchy)
                    foreach (MonoBehaviour b in to.GetComponents<MonoBehaviour>()) Call(b, message, with);
        }

        internal static void Schedule(MonoBehaviour behaviour, string method, float delay, float rate) =>
            invokes.Add((behaviour, method, Time.time + delay, rate));

        internal static void Cancel(MonoBehaviour behaviour, string method) =>
            invokes.RemoveAll(i => i.behaviour == behaviour && i.method == method);

        /// <summary>
        /// Calls the named method of a component if it has one; like Unity, an exception it throws
        /// is logged and the frame goes on.
        /// </summary>
        internal static bool Call(Component component, string method, object argument = null)
        {
            MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null) return false;
            try
            {
                info.Invoke(component, info.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Exception error = e.InnerException;
                Log(error.GetType().Name + ": " + error.Message + " (" + component.GetType().Name + "." + method + ")");
            }
            return true;
        }

        // A message repeated right after itself (a script failing every frame) is printed once.
        internal static void Log(string message)
        {
            // Unity prints every Debug.Log call; this stub drops a message that is identical to
            // the one logged just before it.
            if (message == lastLogged) return;
            lastLogged = message;
            Console.WriteLine(message);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message?.ToString());
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Application
    {
        /// <summary>Where preferences and saves are kept: a Data folder in the current directory unless the host sets another.</summary>
        public static string dataPath { get; set; } = Path.GetFullPath("Data");
        public static event Action quitting;
        /// <summary>
        /// Quit only raises quitting here, and Host stops reading commands on that event; Unity's
        /// Quit also shuts down the player.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
        public static void LoadLevel(string name) => Engine.LoadAtEndOfFrame(name);
        public static int loadedLevel => Engine.SceneIndex;
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    /// <summary>Preferences in a JSON file under Application.dataPath, written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, double> values;
        static string loadedFrom;

        static Dictionary<string, double> Values
        {
            get
            {
                string file = Path.Combine(Application.dataPath, "PlayerPrefs.json");
                if (loadedFrom != file)
                {
                    loadedFrom = file;
                    values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, double>>(File.ReadAllText(file)) : new Dictionary<string, double>();
                }
                return values;
            }
        }

        /// <summary>
        /// Each change writes the whole file at once, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save is called or the application quits.
        /// </summary>
        static void Set(string key, double value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Application.dataPath);
            File.WriteAllText(loadedFrom, JsonSerializer.Serialize(values));
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out double v) ? (int)v : 0;
        public static void SetInt(string key, int value) => Set(key, value);
        public static float GetFloat(string key) => Values.TryGetValue(key, out double v) ? (float)v : 0;
        public static void SetFloat(string key, float value) => Set(key, value);

        public static void DeleteAll()
        {
            Values.Clear();
            if (File.Exists(loadedFrom)) File.Delete(loadedFrom);
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// System.Text.Json also writes public properties, which Unity's JsonUtility leaves out
        /// because it serializes fields only.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), fields);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, fields);
    }

    public struct Touch
    {
        public Vector2 deltaPosition;
    }

    /// <summary>The player's input; the host sets the touches and the mouse.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static bool mouseButton0;
        public static float mouseX;

        public static Touch GetTouch(int index) =>
            index >= 0 && index < touches.Length ? touches[index] : throw new ArgumentException("Index out of bounds.");
        public static bool GetMouseButton(int button) => button == 0 && mouseButton0;
        /// <summary>
        /// Every axis other than Mouse X reads 0 here, and Mouse X is the value the host last set,
        /// not the movement since the previous frame as in Unity.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : 0;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadAtEndOfFrame(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.SceneName };
    }
}
