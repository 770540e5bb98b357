// A stand-in for the Unity engine, not Unity's code: time, input, the display, settings and saved preferences.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>deltaTime is the frame's scaled time, the physics step inside FixedUpdate and trigger calls.</summary>
        public static float deltaTime, time, timeScale = 1f, fixedDeltaTime = 0.02f;
        public static int frameCount;
    }

    public enum KeyCode { P, Escape }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<string> next = new HashSet<string>(), down = new HashSet<string>();
        /// <summary>
        /// An axis never set reads 0 here, where Unity throws for a name missing from its input
        /// settings; values also come back with none of Unity's keyboard smoothing.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public struct Resolution
    {
        public int width, height;
    }

    /// <summary>A plain display with a few resolutions.</summary>
    public static class Screen
    {
        /// <summary>
        /// Three fixed sizes here, where Unity lists the modes the display supports.
        /// </summary>
        public static Resolution[] resolutions => new[] { new Resolution { width = 1280, height = 720 }, new Resolution { width = 1600, height = 900 }, new Resolution { width = 1920, height = 1080 } };
        public static Resolution currentResolution { get; private set; }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height };
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        public static readonly string[] names = { "Low", "Medium", "High" };
        static int level;
        public static int vSyncCount = 1;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>Runs OnApplicationQuit on every script, then the game ends.</summary>
        public static void Quit()
        {
            foreach (var g in Host.Live())
                foreach (var b in g.components.ToArray())
                    if (b is MonoBehaviour m) Host.Call(m, "OnApplicationQuit");
            Host.Quitting = true;
        }
    }

    /// <summary>Kept in memory for the run; a missing key gives 0 or "".</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
    }
}
