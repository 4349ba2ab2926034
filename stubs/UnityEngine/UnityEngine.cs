// Stands in for the engine: only the members that the scripts and the start call, with frames run by
// the host through Engine. It draws nothing and plays no sound: each Play prints a line instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { None, Q, W, E, A, S, D, Z, X, C, J, K, L, Colon }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    /// <summary>
    /// Here == is plain reference comparison, so a destroyed object still differs from null, unlike
    /// Unity, where a destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>
        /// A new "(Clone)" object at the position with a copy of each of the original's components.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation argument is ignored and children are not copied, unlike Unity, which
            // copies the whole hierarchy and applies the rotation.
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.localScale = source.transform.localScale;
            Object result = copy;
            foreach (Component c in source.components.Skip(1))
            {
                Component clone = copy.Add((Component)c.MemberwiseClone());
                if (c == (Object)original) result = clone;
            }
            return (T)result;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }

        /// <summary>
        /// Removes the object and its children at the end of the frame in which t seconds have passed.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            // Only a GameObject can be destroyed here, because a Component makes the cast throw,
            // while Unity removes just that component.
            if (obj != null) Engine.destroys.Add(((GameObject)obj, Engine.clock + t));
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            Engine.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Engine.Call(c, "Awake");
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public new string name => gameObject.name;
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Any yield other than WaitForSeconds waits no time, so a routine started in Update
        /// resumes later in that same frame; Unity resumes a yield return null on the next frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Input
    {
        internal static KeyCode pressed;
        // A click counts as a key too, as in the engine; the stand-in clicks with the left button.
        public static bool anyKeyDown => pressed != KeyCode.None || Engine.clicked != null;
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.clicked != null; }
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == pressed; }
        /// <summary>
        /// True only in the frame the key is given, unlike Unity, where GetKey stays true while the
        /// key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) { return GetKeyDown(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 600, unlike Unity, which reports the real window size.
        /// </summary>
        public static int width => 800;
        public static int height => 600;
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text)
        {
            // The rect is ignored, so any button whose label matches the click returns true, while
            // Unity checks the pointer against the rect.
            Engine.Buttons.Add(text);
            return text == Engine.clicked;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void Quit() { Engine.Quit = true; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    /// <summary>
    /// Kept in a file of the working folder, one "type+key, tab, value" a line.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";

        static Dictionary<string, string> Read()
        {
            if (!File.Exists(file)) return new Dictionary<string, string>();
            return File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]);
        }

        static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key, int defaultValue = 0) { return Read().TryGetValue("i" + key, out string v) ? int.Parse(v) : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Read().TryGetValue("s" + key, out string v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Write("i" + key, value.ToString()); }
        public static void SetString(string key, string value) { Write("s" + key, value); }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { PlayOneShot(clip); }
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("(sound: " + clip?.name + ")"); }
    }

    public class ParticleSystem : Component
    {
        public float startLifetime;
        public void Play() { Console.WriteLine("(effect: " + gameObject.name + ")"); }
    }

    /// <summary>
    /// The host's side: it registers the scenes and runs the frames, with the key and the click of each.
    /// </summary>
    public static class Engine
    {
        public static string Scene;
        public static bool Quit;
        /// <summary>The labels of the GUI buttons drawn in the last frame.</summary>
        public static readonly List<string> Buttons = new List<string>();
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        internal static readonly List<(GameObject obj, double at)> destroys = new List<(GameObject, double)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        internal static string loading, clicked;
        internal static double clock;

        public static IEnumerable<GameObject> Objects => scene;

        public static void Register(string name, Action build) { scenes[name] = build; }

        /// <summary>
        /// Takes a prefab out of the scene, as an asset that no frame runs and no scene load destroys.
        /// </summary>
        public static T Asset<T>(T prefab) where T : Component
        {
            scene.Remove(prefab.gameObject);
            return prefab;
        }

        /// <summary>
        /// Lets that much game time pass in frames of 1/64 second.
        /// </summary>
        public static void Run(float seconds)
        {
            for (; seconds > 0 && !Quit; seconds -= 1 / 64f) Frame(Math.Min(seconds, 1 / 64f));
        }

        public static void Frame(float seconds, KeyCode key = KeyCode.None, string click = null)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            Input.pressed = key;
            clicked = click;
            Buttons.Clear();
            List<MonoBehaviour> live = scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour m in live.Where(m => m.gameObject.name == click)) Call(m, "OnMouseDown");
            foreach (MonoBehaviour m in live.Where(Runs))
            {
                Begin(m);
                Call(m, "Update");
            }
            foreach (var r in routines.Where(r => clock >= r.at).ToList())
            {
                routines.Remove(r);
                if (!r.owner.gameObject.destroyed) Step(r.owner, r.routine);
            }
            foreach (MonoBehaviour m in live.Where(Runs)) Call(m, "OnGUI");
            foreach (var d in destroys.Where(d => clock >= d.at).ToList())
            {
                destroys.Remove(d);
                Remove(d.obj);
            }
            if (loading != null)
            {
                foreach (GameObject go in scene.ToList()) Remove(go);
                Scene = loading;
                loading = null;
                scenes[Scene]();
                foreach (MonoBehaviour m in scene.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(Runs).ToList()) Begin(m);
            }
            Input.pressed = KeyCode.None;
            clicked = null;
        }

        static bool Runs(MonoBehaviour m) { return m.enabled && m.gameObject.activeSelf && !m.gameObject.destroyed; }

        static void Begin(MonoBehaviour m)
        {
            if (m.started) return;
            m.started = true;
            Call(m, "Start");
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            scene.Remove(go);
            foreach (GameObject child in scene.Where(o => o.transform.parent == go.transform).ToList()) Remove(child);
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((owner, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        /// <summary>
        /// Calls a script's message by name, as the engine does; an error is printed and the frame goes on.
        /// </summary>
        internal static void Call(Component c, string message)
        {
            try { c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null); }
            catch (TargetInvocationException e) { Console.WriteLine("Error: " + e.InnerException.Message); }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The load completes at the end of the frame; scene names are case-insensitive.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            // An unregistered name throws here, whereas Unity logs an error instead.
            if (!Engine.scenes.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' is not registered");
            Engine.loading = sceneName;
        }
    }
}
