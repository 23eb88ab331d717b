// Stand-in for the Unity engine's services: saved values, time, keys, the application and the console.
namespace UnityEngine
{
    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        /// <summary>
        /// Nothing reaches disk: values last for this run only, unlike Unity, where saved values
        /// outlive the app.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() => values.Clear();
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>The last frame's seconds, scaled by timeScale.</summary>
        public static float deltaTime;
        internal static float time;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static KeyCode? down, up;

        public static bool GetKeyDown(KeyCode key) => down == key;
        public static bool GetKeyUp(KeyCode key) => up == key;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string version => "1.0";

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) => Host.pending = index;
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Host.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    /// <summary>
    /// main ignores tags and whether the camera is enabled, unlike Unity, which returns an enabled
    /// camera tagged MainCamera.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>The first camera on an active object.</summary>
        public static Camera main => FindObjectOfType<Camera>();
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Plain fields: no physics moves the body, unlike Unity.
        /// </summary>
        public Vector3 velocity, angularVelocity;
    }

    public class Collider : Component { }

    public class AudioSource : Component
    {
        public void Play() => Debug.Log("AudioSource.Play " + gameObject.name);
    }
}
