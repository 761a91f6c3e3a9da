// Stand-in for the Unity engine's runtime services (UnityEngine, UnityEngine.SceneManagement):
// time, saved preferences (kept in memory), log, input set by the host, and scene switching.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class HideInInspector : Attribute { }

    public enum KeyCode { U }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Debug
    {
        /// <summary>The stand-in host runs the scripts as a release build.</summary>
        public static bool isDebugBuild => false;
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        /// <summary>Host: the key is released during the next frame.</summary>
        public static void SetKeyUp(KeyCode key) => keysUp.Add(key);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    /// <summary>A scene change takes effect at the end of the frame, as in Unity. Scenes hold no
    /// objects here: the host builds them.</summary>
    public static class SceneManager
    {
        static Scene active;
        static int? pending;
        internal static readonly Dictionary<int, string> names = new Dictionary<int, string>();

        public static Scene GetActiveScene() => active;
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => new AsyncOperation();

        internal static void SetActive(int buildIndex, string name)
        {
            names[buildIndex] = name;
            active = new Scene { buildIndex = buildIndex, name = name };
            pending = null;
        }

        internal static void ApplyPending()
        {
            if (pending is int index)
                SetActive(index, names.TryGetValue(index, out string name) ? name : "");
        }
    }
}
