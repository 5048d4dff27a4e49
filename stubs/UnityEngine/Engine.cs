// Stand-in for the Unity engine's services: camera, screen, touch input, stored preferences,
// application and device details, time, random numbers, logging, sound sources and scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    /// <summary>Orthographic, world y from -5 to 5 across the screen's height.</summary>
    public class Camera : Behaviour
    {
        const float PixelsPerUnit = 1080 / 10f;

        /// <summary>
        /// Picks the first enabled camera on an active object, while Unity picks the camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main => Host.objects.Where(o => o && o.activeInHierarchy).SelectMany(o => o.components.OfType<Camera>()).FirstOrDefault(c => c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) / PixelsPerUnit, c.y + (position.y - Screen.height / 2f) / PixelsPerUnit, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) * PixelsPerUnit + Screen.width / 2f, (position.y - c.y) * PixelsPerUnit + Screen.height / 2f, position.z - c.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size in this stub, unlike Unity, which reports the actual window or display.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Touches set by the host each frame.</summary>
    public static class Input
    {
        internal static List<Touch> touchList = new List<Touch>();

        public static int touchCount => touchList.Count;
        public static Touch[] touches => touchList.ToArray();
        public static Touch GetTouch(int index) => touchList[index];

        internal static void Advance()
        {
            touchList.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < touchList.Count; i++)
            {
                touchList[i] = new Touch { position = touchList[i].position, phase = TouchPhase.Stationary };
            }
        }
    }

    /// <summary>Kept in memory: each start is a fresh install.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> prefs = new Dictionary<string, string>();

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static string GetString(string key) => prefs.TryGetValue(key, out string value) ? value : "";
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public enum SystemLanguage { English }

    public static class Application
    {
        public static string version => "1.0";
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static void OpenURL(string url) { Host.Out.WriteLine($"(open {url})"); }

        public static void Quit()
        {
            Host.Out.WriteLine("(quit)");
            Host.Quit = true;
        }
    }

    public static class SystemInfo
    {
        public static string deviceName => Environment.MachineName;
        /// <summary>
        /// Gives the OS architecture, not the device model Unity reports.
        /// </summary>
        public static string deviceModel => RuntimeInformation.OSArchitecture.ToString();
        public static string operatingSystem => RuntimeInformation.OSDescription;

        /// <summary>Stable for this machine.</summary>
        public static string deviceUniqueIdentifier =>
            Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
    }

    public static class Time
    {
        public static float deltaTime => Host.Step;
        /// <summary>
        /// Frames run times 0.02, not elapsed seconds; Host.Reset sets it back to zero.
        /// </summary>
        public static float time => Host.frame * Host.Step;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// The max is never returned here, unlike Unity's float Range, which includes it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Out.WriteLine($"(log {message})"); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    /// <summary>Plays nothing; keeps its state.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool mute;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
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
        /// <summary>At the end of the frame, destroys every object not kept and builds the named scene.</summary>
        public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }
        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}
