// A plain stand-in for the Unity engine, not the engine itself: only the members these scripts
// call, and Engine.Frame for a host to drive frames. It draws nothing and reads no input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        class Routine { public IEnumerator body; public float wake; }

        readonly List<Routine> routines = new List<Routine>();
        bool awoken, started;

        /// <summary>
        /// This returns nothing here, unlike Unity, where StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Step(new Routine { body = routine }); }

        public void StopAllCoroutines() { routines.Clear(); }

        void Step(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext()) return;
            var wait = routine.body.Current as WaitForSeconds;
            routine.wake = Engine.time + (wait == null ? 0 : wait.seconds);
            routines.Add(routine);
        }

        internal void Call(string method)
        {
            var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (found != null) found.Invoke(this, null);
        }

        internal void Enable()
        {
            if (!awoken) { awoken = true; Call("Awake"); }
            Call("OnEnable");
        }

        internal void Frame()
        {
            if (!started) { started = true; Call("Start"); }
            // FixedUpdate runs exactly once per Frame call, whatever the seconds. Unity instead
            // runs it on a fixed timestep, zero or several times a frame.
            Call("FixedUpdate");
            Call("Update");
            foreach (var routine in routines.FindAll(r => r.wake <= Engine.time))
                if (routines.Contains(routine)) Step(routine);
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) { this.name = name; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            if (activeSelf && component is MonoBehaviour behaviour) behaviour.Enable();
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            foreach (var behaviour in Behaviours())
                if (value) behaviour.Enable(); else behaviour.Call("OnDisable");
        }

        public void SendMessage(string methodName)
        {
            // A message that no script answers is ignored silently here. Unity by default logs an
            // error when a SendMessage has no receiver.
            foreach (var behaviour in Behaviours()) behaviour.Call(methodName);
        }

        internal List<MonoBehaviour> Behaviours() { return components.OfType<MonoBehaviour>().ToList(); }
    }

    /// <summary>
    /// The host's side of the engine: each call is one frame after the given seconds have passed.
    /// </summary>
    public static class Engine
    {
        internal static float time;

        public static void Frame(float seconds, params GameObject[] scene)
        {
            time += seconds;
            foreach (var gameObject in scene)
                foreach (var behaviour in gameObject.Behaviours())
                    if (gameObject.activeSelf) behaviour.Frame();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public class Sprite : Object { }

    public static class Application
    {
        // No player window to close and no browser: each call says what it would do.
        public static void Quit() { Console.WriteLine("Application.Quit"); }

        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
    }

    /// <summary>
    /// Held in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { return values.TryGetValue(key, out var value) && value is int number ? number : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out var value) && value is string text ? text : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Random
    {
        public static int Range(int min, int max) { return System.Random.Shared.Next(min, max); }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Slider : MonoBehaviour
    {
        public float maxValue = 1;
        public float value;
    }
}
