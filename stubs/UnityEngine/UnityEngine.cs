// A plain stand-in for the Unity engine, not the engine: only the members that the scripts in src/ call,
// and a few for the host (host/) that does Unity's part. There is no renderer and no sound device: sounds,
// scene loads, quitting and script errors are printed, and objects keep their values for the host to show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public enum KeyCode { Minus, RightBracket }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Abs(float f) => Math.Abs(f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Random
    {
        // As in Unity, the upper bound of the int form is excluded.
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1f;
        // A frame is 1/60 s of game time, scaled.
        public static float deltaTime => timeScale / 60f;
    }

    public static class Input
    {
        internal static string[] pressed = new string[0];
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key.ToString());
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    public class AudioClip
    {
        public readonly string name;
        public readonly float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Transform parent;

        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public void Play() => PlayOneShot(clip, 1f);
        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine("sound " + clip.name + (loop ? " loop" : ""));
    }

    public class LineRenderer : Component
    {
        public Color startColor = new Color(1, 1, 1, 1), endColor = new Color(1, 1, 1, 1);
        public float widthMultiplier = 1f;
    }

    public class GameObject
    {
        public string name;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        // Inactive when it or any parent is.
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the named method up to its first yield at once; the rest comes once a frame after the Updates.
        public void StartCoroutine(string methodName)
        {
            if (Engine.Call(this, methodName) is IEnumerator routine && Engine.Safely(routine.MoveNext))
                Engine.routines.Add(routine);
        }

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.clock + time));
    }

    // Host side: the scene builders, the objects of the scene and the frames, Unity's part.
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        public static int frame;
        public static bool quit;
        internal static string next;
        internal static double clock;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<IEnumerator> routines = new List<IEnumerator>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();

        public static List<GameObject> Active => objects.Where(o => o.activeInHierarchy).ToList();

        // Drops every object of the scene and builds the named one.
        public static void Load(string name)
        {
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            scene = name;
            next = null;
            scenes[name]();
        }

        // One frame of 1/60 s with these buttons or keys pressed in it.
        public static void RunFrame(params string[] pressed)
        {
            frame++;
            clock += Time.deltaTime;
            Input.pressed = pressed;
            var behaviours = Active.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            var resumed = routines.ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours) Call(behaviour, "Update");
            foreach (var invoke in invokes.Where(i => i.due <= clock + 1e-9).ToList())
            {
                invokes.Remove(invoke);
                Call(invoke.target, invoke.method);
            }
            foreach (var routine in resumed)
                if (!Safely(routine.MoveNext)) routines.Remove(routine);
            Input.pressed = new string[0];
            if (next != null) Load(next);
        }

        internal static object Call(MonoBehaviour target, string method)
        {
            var found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Safely(() => found?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null));
        }

        // As Unity logs a script's exception and goes on with the frame.
        internal static T Safely<T>(Func<T> run)
        {
            try { return run(); }
            catch (Exception e)
            {
                Console.WriteLine("error " + e.Message);
                return default;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is swapped at the end of this frame.
        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("scene " + sceneName);
            Engine.next = sceneName;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
