// Stand-in for the Unity engine's built-in components (physics, camera, animator, renderers, audio)
// and its services (Time, Input, Debug, Application, Screen, QualitySettings, PlayerPrefs), plainly:
// nothing is drawn or heard, and each keeps what a script sets so it can be read back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Acceleration, VelocityChange }

    public class Rigidbody : Component
    {
        internal const float gravity = -9.81f;
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;
        public float drag;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity = velocity + (mode == ForceMode.VelocityChange ? force : force * Time.deltaTime);
        }
    }

    // A box of the given size around its transform's position.
    public class Collider : Behaviour
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Overlaps(Collider o)
        {
            Vector3 d = transform.position - o.transform.position;
            return Math.Abs(d.x) * 2 < size.x + o.size.x && Math.Abs(d.y) * 2 < size.y + o.size.y && Math.Abs(d.z) * 2 < size.z + o.size.z;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    // An orthographic camera; the screen's origin is at the bottom left.
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                return GameObject.all.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float pixels = Screen.height / (2 * orthographicSize);
            Vector3 d = p - transform.position;
            return new Vector3(Screen.width / 2f + d.x * pixels, Screen.height / 2f + d.y * pixels, d.z);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        // The state that Play last started.
        public string state;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
        public void Play(string stateName, int layer) { state = stateName; }
    }

    public class Renderer : Behaviour { }
    public class SpriteRenderer : Renderer { public Color color = Color.white; }
    public class TextMesh : Component { }

    public class GUITexture : Behaviour
    {
        public Color color = Color.black;
        public Rect pixelInset;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // Plays for its clip's length; no sound is made.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;
        float played;

        public void Play() { played = 0; isPlaying = true; }
        public void Stop() { isPlaying = false; }

        void Update()
        {
            played += Time.deltaTime;
            if (played >= clip.length) Stop();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Unlike Unity, where the frame time varies, every frame here lasts exactly 0.02 s.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
    }

    // The host presses a key for one frame.
    public static class Input
    {
        internal static string pressed;
        public static void Press(string button) { pressed = button; }
        public static bool anyKey { get { return pressed != null; } }
        /// <summary>
        /// A button is down only if its name matches the string given to Press, unlike Unity, which
        /// maps buttons through its input settings.
        /// </summary>
        public static bool GetButtonDown(string buttonName) { return pressed == buttonName; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        // Loaded at the end of the frame.
        public static void LoadLevel(string name) { Engine.levelToLoad = name; }
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
        /// <summary>
        /// This only prints and the program goes on running, unlike a Unity player, which closes.
        /// </summary>
        public static void Quit() { Console.WriteLine("Application.Quit"); }
    }

    public static class Screen
    {
        public static int width = 1024, height = 768;
    }

    public static class QualitySettings
    {
        internal static int level;
        public static int GetQualityLevel() { return level; }
        /// <summary>
        /// The second argument is ignored, unlike Unity, which uses it to decide whether to apply
        /// costly changes.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }

    // Saved to a file beside the program, which the next run reads.
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        internal static readonly Dictionary<string, object> prefs = Load();

        static Dictionary<string, object> Load()
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (File.Exists(file))
                foreach (string[] l in File.ReadAllLines(file).Select(l => l.Split('\t')))
                    d[l[0]] = l[1] == "int" ? (object)int.Parse(l[2]) : float.Parse(l[2], CultureInfo.InvariantCulture);
            return d;
        }

        public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static float GetFloat(string key, float defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }

        public static void Save()
        {
            File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t"
                + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }
}
