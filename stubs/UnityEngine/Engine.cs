// Stand-in for the Unity engine (no engine here): the frame loop that the host steps, time, input,
// scenes, saved settings, resources and the log. Only the members that src/, stubs/ and the example call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;
        public static bool quit;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();

        // One frame: Awake on each new component of an active object (a scene's load), then Start
        // on each, then Update, then LateUpdate; what was destroyed goes after the Awakes and at
        // the end.
        public static void Frame()
        {
            // Each frame adds a fixed 0.02 s: scaled by timeScale for deltaTime and time, unscaled
            // for realtimeSinceStartup. Unity measures real elapsed time instead.
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += frameTime;

            List<MonoBehaviour> all = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            // Awake runs here, on the next Frame after AddComponent. Unity calls it at once when
            // the component is added to an active object.
            foreach (MonoBehaviour b in all.Where(b => !b.awoken && b.gameObject.activeInHierarchy).ToList())
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            Flush();
            foreach (MonoBehaviour b in all.Where(b => b.awoken && !b.started && Live(b)).ToList())
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (string message in new[] { "Update", "LateUpdate" })
            {
                foreach (MonoBehaviour b in all.Where(b => b.started))
                {
                    if (Live(b)) Send(b, message);
                }
            }
            Flush();
        }

        static void Flush()
        {
            foreach (Object obj in destroyQueue.ToList()) Kill(obj);
            destroyQueue.Clear();
        }

        // A restart of the program: every object goes, time and input start over, and the saved
        // settings are read again.
        public static void Restart()
        {
            destroyQueue.AddRange(objects);
            Flush();
            Input.axes.Clear();
            Time.timeScale = 1f;
            Time.time = 0f;
            AudioListener.volume = 1f;
            Application.loadedLevelName = "";
            quit = false;
            PlayerPrefs.Load();
        }

        internal static void Unload()
        {
            foreach (GameObject obj in objects.Where(o => !Root(o).keep).ToList()) Kill(obj);
        }

        static GameObject Root(GameObject obj)
        {
            return obj.transform.parent == null ? obj : Root(obj.transform.parent.gameObject);
        }

        static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)obj;
            objects.Remove(go);
            go.components.ForEach(c => c.destroyed = true);
            foreach (GameObject child in objects.Where(o => (object)o.transform.parent == go.transform).ToList()) Kill(child);
        }

        static void Send(MonoBehaviour b, string message)
        {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception in " + b.GetType().Name + "." + message + ": " + e.InnerException.Message);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static readonly string persistentDataPath = AppContext.BaseDirectory;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Engine.Unload();
        }

        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Debug.Log("Application.Quit");
            Engine.quit = true;
        }
    }

    public static class Input
    {
        // The axes that the host holds down.
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// An axis the host never set reads as 0 here, while Unity throws an ArgumentException for
        /// an axis that is not set up.
        /// </summary>
        public static float GetAxisRaw(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }
    }

    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        static Dictionary<string, int> values = new Dictionary<string, int>();

        static PlayerPrefs() { Load(); }

        internal static void Load()
        {
            values = File.Exists(file)
                ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static void Save() { File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value)); }
    }

    public static class Resources
    {
        // Each file under Resources/<path>/ of the build output, as an AudioClip named after it.
        public static Object[] LoadAll(string path)
        {
            // Every file in the folder is read as a WAV clip, while Unity loads assets of any type
            // from the project's Resources folders.
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(dir)) return new Object[0];
            return Directory.GetFiles(dir).OrderBy(f => f).Select(f => (Object)AudioClip.FromWav(f)).ToArray();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}
