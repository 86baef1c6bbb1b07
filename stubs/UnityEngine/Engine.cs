// Stand-in for the Unity engine: the frame loop that runs the scripts, time, input, log, random numbers, the system language and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invoke
        {
            public MonoBehaviour target;
            public string method;
            public float next, repeat;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<GameObject> toDestroy = new HashSet<GameObject>();
        internal static List<Invoke> invokes = new List<Invoke>();
        internal static bool building;

        // Awake, once, for every script of an active object, unless the scene is being built
        internal static void AwakeActive()
        {
            if (building)
            {
                return;
            }
            foreach (var script in Object.FindObjectsOfType<MonoBehaviour>().Where(s => !s.awoken))
            {
                script.awoken = true;
                script.Send("Awake");
            }
        }

        // one frame of dt seconds of real time; a scene asked for in the frame before is loaded first
        public static void Step(float dt)
        {
            SceneManager.LoadPending();
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.Frame();
            Physics.Step();
            var scripts = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (var script in scripts.Where(s => !s.started && s.enabled))
            {
                script.started = true;
                script.Send("Start");
            }
            foreach (var script in scripts.Where(s => s.started && s.enabled && s.gameObject.activeInHierarchy))
            {
                script.Send("Update");
            }
            foreach (var invoke in invokes.ToArray().Where(i => i.target && Time.time >= i.next))
            {
                invoke.next += invoke.repeat;
                invoke.target.Send(invoke.method);
            }
            _DestroyMarked();
        }

        static void _DestroyMarked()
        {
            var dead = objects.Where(o => _IsMarked(o.transform)).ToList();
            toDestroy.Clear();
            foreach (var obj in dead)
            {
                obj.destroyed = true;
                obj.components.ForEach(c => c.destroyed = true);
                objects.Remove(obj);
                foreach (var script in obj.components.OfType<MonoBehaviour>().Where(s => s.awoken))
                {
                    script.Send("OnDestroy");
                }
            }
            invokes.RemoveAll(i => !i.target);
        }

        // marked itself, or through a parent
        static bool _IsMarked(Transform transform)
        {
            return transform != null && (toDestroy.Contains(transform.gameObject) || _IsMarked(transform.parent));
        }

        internal static void Load(Action build)
        {
            toDestroy.UnionWith(objects);
            _DestroyMarked();
            building = true;
            build();
            building = false;
            AwakeActive();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Input
    {
        static bool held, wasHeld, touching;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// The button argument is ignored here: every button reads the one touch, where Unity keeps
        /// left, right and middle apart.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => held && !wasHeld;
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonUp(int button) => !held && wasHeld;

        // the host: a finger down or lifted at this screen point, from the next frame
        public static void Touch(bool down, Vector3 position)
        {
            touching = down;
            mousePosition = position;
        }

        internal static void Frame()
        {
            wasHeld = held;
            held = touching;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception exception) => Console.WriteLine(exception);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);

        // max excluded
        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>
    /// Only two values in this stub, while Unity's SystemLanguage lists many more languages.
    /// </summary>
    public enum SystemLanguage
    {
        English,
        Russian
    }

    public static class Application
    {
        // the machine's language, from LANG
        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English;
    }

    // kept in a small file under the user's application-data folder, written on Save
    public static class PlayerPrefs
    {
        static readonly string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Policeman on duty", "PlayerPrefs.json");
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(path)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;
        public static void SetInt(string key, int value) => Prefs[key] = value.ToString();
        public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Prefs[key] = value;
        public static void DeleteAll() => Prefs.Clear();

        /// <summary>
        /// Unity also writes the preferences when the application quits; this stub writes the file
        /// only when Save is called.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonSerializer.Serialize(Prefs));
        }
    }
}
