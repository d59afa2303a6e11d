// A stand-in for the Unity engine: the frame loop, scenes, time, input, saved prefs and the
// application, in memory. The host registers the scene builders, calls Frame and sets the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public double due;
            public string method;
            public IEnumerator routine;
        }

        /// <summary>
        /// Builders of the scenes by name, as the build list holds them.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene { get; private set; }

        internal static string pending;
        internal static double now;
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<(GameObject obj, double due)> destroys = new List<(GameObject, double)>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        // Summed float steps fall just short of whole seconds.
        const double Slack = 1e-4;

        // The physics step, in game time, and when the last one ran.
        const float FixedStep = 0.02f;
        static double physics;

        /// <summary>
        /// One frame of step seconds: Update, then FixedUpdate for each physics step that falls
        /// due in it (none in a frame shorter than the step), due Invokes and coroutines, due
        /// Destroys and a pending scene load, then Start for the scripts that are new, so that each
        /// has started before its first Update and before the player can press anything.
        /// </summary>
        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            now += Time.deltaTime;
            var running = Scripts().Where(started.Contains).ToList();
            foreach (var script in running)
            {
                Call(script, "Update");
            }
            float frame = Time.deltaTime;
            Time.deltaTime = FixedStep;
            for (; physics + FixedStep <= now + Slack; physics += FixedStep)
            {
                foreach (var script in running)
                {
                    Call(script, "FixedUpdate");
                }
            }
            Time.deltaTime = frame;
            foreach (var timer in timers.ToList())
            {
                GameObject owner = timer.owner.gameObject;
                if (owner.destroyed || !owner.activeInHierarchy)
                {
                    timers.Remove(timer);
                }
                else if (timer.due <= now + Slack)
                {
                    timers.Remove(timer);
                    if (timer.method != null)
                    {
                        Call(timer.owner, timer.method);
                    }
                    else
                    {
                        Resume(timer);
                    }
                }
            }
            foreach (var destroy in destroys.ToList().Where(d => d.due <= now + Slack))
            {
                destroys.Remove(destroy);
                Remove(destroy.obj);
            }
            Input.keysDown.Clear();
            if (pending != null)
            {
                Load();
            }
            foreach (var script in Scripts().Where(s => !started.Contains(s)).ToList())
            {
                started.Add(script);
                Call(script, "Start");
            }
        }

        /// <summary>
        /// Delivers a contact message (OnTriggerEnter, OnTriggerExit, OnCollisionEnter or
        /// OnCollisionExit) from other to the scripts of receiver that declare it.
        /// </summary>
        public static void Contact(GameObject receiver, string message, GameObject other)
        {
            object with = message.StartsWith("OnCollision") ? new Collision(other) : other.GetComponent<Collider>() ?? other.Attach(new Collider());
            foreach (var script in receiver.components.OfType<MonoBehaviour>().ToList())
            {
                Call(script, message, with);
            }
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        internal static void Call(Component target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void Resume(Timer timer)
        {
            if (timer.routine.MoveNext())
            {
                timer.due = now + ((timer.routine.Current as WaitForSeconds)?.seconds ?? 0);
                timers.Add(timer);
            }
        }

        static void Remove(GameObject obj)
        {
            obj.destroyed = true;
            objects.Remove(obj);
            obj.transform.parent = null;
            foreach (Transform child in obj.transform)
            {
                Remove(child.gameObject);
            }
        }

        static void Load()
        {
            string name = pending;
            pending = null;
            foreach (var obj in objects)
            {
                obj.destroyed = true;
            }
            objects.Clear();
            timers.Clear();
            destroys.Clear();
            started.Clear();
            scene = name;
            scenes[name]();
            Console.WriteLine("scene " + name + " loaded");
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum TouchPhase { Began, Ended }

    public enum KeyCode { LeftShift, LeftControl }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>
    /// Input state that the host sets; a key is down for the one frame after it is pressed, and held
    /// until it is let go.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Vector3 acceleration { get; set; }
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> keysDown = new HashSet<string>();
        public static readonly HashSet<string> keysHeld = new HashSet<string>();

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        public static bool GetKeyDown(string name)
        {
            return keysDown.Contains(name);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return GetKeyDown(key.ToString());
        }

        public static bool GetKey(KeyCode key)
        {
            return keysHeld.Contains(key.ToString());
        }
    }

    /// <summary>
    /// Saved values, kept in memory for the life of the process.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
        public static IReadOnlyDictionary<string, int> all => values;

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform =>
            OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer :
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer;

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
        }
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Loads the scene at the end of the current frame; static fields live on.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }
    }
}
