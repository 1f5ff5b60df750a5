// Stand-in for Unity (not the engine): time, input, PlayerPrefs, the application, the console and the
// built-in components the game's scripts call. Nothing is rendered or simulated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's length times timeScale, set by Engine.Frame.</summary>
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForFixedUpdate { }

    public enum KeyCode { None, C, G, I, O, R, Escape }

    public class Gyroscope
    {
        public Quaternion attitude = Quaternion.identity;
    }

    public static class Input
    {
        public static readonly Gyroscope gyro = new Gyroscope();
        public static Vector3 acceleration;
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Engine.up.Contains(key);
        public static float GetAxis(string axisName) => Engine.axes.GetValueOrDefault(axisName);
    }

    /// <summary>Kept in the file that PLAYERPREFS_FILE names (default: PlayerPrefs.txt in the user's local data folder).</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ??
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PlayerPrefs.txt");

        internal static void Load() => values = File.Exists(FilePath)
            ? File.ReadLines(FilePath).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        static string Get(string key)
        {
            if (values == null) Load();
            return values.GetValueOrDefault(key);
        }

        static void Set(string key, string value)
        {
            if (Get(key) == value) return;
            values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            // Rewrites the whole file on every changed value, whereas Unity holds changes in
            // memory until PlayerPrefs.Save or the application quits.
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + p.Value));
        }

        /// <summary>
        /// Values are untyped strings here, so a key holding non-numeric text makes GetInt throw
        /// FormatException, where Unity returns the default for a key stored as another type.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => Get(key) is string s ? int.Parse(s) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Get(key) is string s ? float.Parse(s, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key) ?? defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static void SetFloat(string key, float value) => Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, value);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loadedLevel;
        public static void LoadLevel(int index) => Engine.pendingLoad = index;
        /// <summary>
        /// Only logs the address, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Open URL: " + url);
        public static void Quit() => Engine.quit = true;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, where Unity reports the real screen width.
        /// </summary>
        public static int width = 1280;
        public static int sleepTimeout;
        public static bool lockCursor;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message + "");
        /// <summary>
        /// Empty, where Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class SerializeField : Attribute { }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public enum RigidbodyInterpolation { None, Interpolate }

    public class Rigidbody : Component
    {
        public bool useGravity = true, freezeRotation;
        public RigidbodyConstraints constraints;
        public RigidbodyInterpolation interpolation;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Material
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Camera : Behaviour { }

    public class Animation : Behaviour
    {
        public void Stop() { }
    }

    /// <summary>Walks straight toward its destination at its speed; there is no navigation mesh.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public float remainingDistance => destination is Vector3 d ? (d - transform.position).magnitude : 0;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            float left = remainingDistance, step = speed * Time.deltaTime;
            if (left > 0) transform.position += (destination.Value - transform.position) * Math.Min(1, step / left);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name => Engine.SceneName(buildIndex);
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingLoad = sceneBuildIndex;
        public static void LoadScene(string sceneName) => LoadScene(Engine.SceneIndex(sceneName));
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.loadedLevel };
        /// <summary>
        /// The index is ignored and the active scene comes back, where Unity returns the loaded
        /// scene at that index.
        /// </summary>
        public static Scene GetSceneAt(int index) => GetActiveScene();
    }
}
