// Stand-in for Unity's engine (the host, not available here): time, input, saved prefs, resources,
// the application, the log and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double timeValue;

        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time => (float)timeValue;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only a few keys are listed, numbered in order from zero; Unity's KeyCode values differ
        /// (Escape is 27 there), so they must not be stored or compared as numbers.
        /// </summary>
        None, Escape, Space, Return, Backspace, LeftArrow, RightArrow, UpArrow, DownArrow
    }

    public static class Input
    {
        internal static HashSet<KeyCode> pending = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    /// <summary>
    /// Saved settings, held in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public static IEnumerable<KeyValuePair<string, object>> Entries => values.ToList();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>
    /// Assets the host registers by path; they are never awake and outlive scene loads.
    /// </summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Register(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject go)
            {
                go.isAsset = true;
                go.transform.SetParent(null);
            }
        }

        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type type) => assets.TryGetValue(path, out var o) && type.IsInstanceOfType(o) ? o : null;

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>
        /// Loads at the end of the frame, or when the host applies it.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Debug.Log("Application.LoadLevel " + name);
            Host.RequestLoad(name);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Host.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            // Only logs the address; Unity opens it in the browser or the handler the device has
            // for it.
            Debug.Log("Application.OpenURL " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message?.ToString() ?? "Null");

        /// <summary>
        /// Severity is written into the text as a "Warning: " or "Error: " prefix, where Unity
        /// keeps it as the entry's log type and leaves the message as given.
        /// </summary>
        public static void LogWarning(object message) => Write("Warning: " + message);

        public static void LogError(object message) => Write("Error: " + message);

        static void Write(string line)
        {
            Host.Logs.Add(line);
            Console.WriteLine(line);
        }
    }

    public enum AndroidActivityIndicatorStyle
    {
        DontShow, Large, InversedLarge, Small, InversedSmall
    }

    /// <summary>
    /// No device here: these do nothing.
    /// </summary>
    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
        }

        public static void StartActivityIndicator()
        {
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height = 8)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }
}
