// Stand-in for the Unity engine's Time, Input, Screen, Application, PlayerPrefs, Debug, Resources,
// SceneManager and the script attributes. Written from what the scripts in src/ call; not Unity's
// own code. Time advances one fixed frame per EngineHost.Step, so runs repeat.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Time, Input and the other classes here are statics whose state EngineHost drives.
    /// Time.BeginFrame adds EngineHost.FrameTime, scaled by timeScale, to the clocks.
    /// Input.BeginFrame moves what PressKey and ReleaseMouse queued into the frame that reads it.
    /// Reset returns its class to its start values.
    /// </summary>
    public static class Time
    {
        static float scale = 1f;
        internal static float fixedAccum;
        internal static bool inFixed;
        public static int frameCount { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        static float frameDelta;
        public static float deltaTime => inFixed ? fixedDeltaTime : frameDelta;
        public static float timeScale
        {
            get => scale;
            set { if (value < 0) throw new ArgumentException("Time.timeScale is out of range."); scale = value; }
        }
        internal static void BeginFrame()
        {
            frameCount++;
            unscaledDeltaTime = EngineHost.FrameTime;
            unscaledTime += unscaledDeltaTime;
            realtimeSinceStartup += unscaledDeltaTime;
            frameDelta = unscaledDeltaTime * scale;
            time += frameDelta;
        }
        internal static void Reset()
        {
            scale = 1f; fixedAccum = 0; inFixed = false; frameCount = 0; time = unscaledTime = realtimeSinceStartup = 0;
            unscaledDeltaTime = frameDelta = 0; fixedTime = 0; fixedDeltaTime = 0.02f;
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> downNext = new HashSet<KeyCode>(), downNow = new HashSet<KeyCode>();
        static readonly bool[] mouseUpNow = new bool[3], mouseUpNext = new bool[3];
        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get; set; }

        /// <summary>Host: a key goes down on the next frame.</summary>
        public static void PressKey(KeyCode k) => downNext.Add(k);
        /// <summary>Host: the mouse button is released at pos on the next frame.</summary>
        public static void ReleaseMouse(int button, Vector3 pos) { mousePosition = pos; mouseUpNext[button] = true; }

        public static bool GetKeyDown(KeyCode k) => downNow.Contains(k);
        public static bool GetMouseButtonUp(int b) => mouseUpNow[b];

        internal static void BeginFrame()
        {
            downNow.Clear();
            downNow.UnionWith(downNext);
            downNext.Clear();
            for (int i = 0; i < 3; i++) { mouseUpNow[i] = mouseUpNext[i]; mouseUpNext[i] = false; }
        }
        internal static void Reset()
        {
            downNext.Clear(); downNow.Clear();
            for (int i = 0; i < 3; i++) mouseUpNow[i] = mouseUpNext[i] = false;
            mousePosition = Vector3.zero; multiTouchEnabled = true;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        /// <summary>
        /// Only width and height change here, and the full-screen and refresh-rate arguments are
        /// ignored, whereas Unity applies them.
        /// </summary>
        public static void SetResolution(int w, int h, bool full, int rate) { width = w; height = h; }
    }

    public enum SystemLanguage { English, Japanese, Unknown }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static string persistentDataPath => System.IO.Path.Combine(System.IO.Path.GetTempPath(), "standin-data");
        public static string loadedLevelName => SceneManagement.SceneManager.GetActiveScene().name;
        /// <summary>Every screenshot asked for; nothing is rendered.</summary>
        public static readonly List<string> screenshots = new List<string>();
        public static bool quitCalled;
        public static void CaptureScreenshot(string filename) => screenshots.Add(filename);
        public static void Quit() => quitCalled = true;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
        /// <summary>
        /// Save does nothing, and values live only in memory, whereas Unity writes PlayerPrefs to
        /// storage.
        /// </summary>
        public static void Save() { }
    }

    public static class Debug
    {
        // The scripts' log lines are not printed: a run's figures come from what the scripts compute.
        public static void Log(object message) { }
        public static void LogError(object message) => Console.Error.WriteLine("[error] " + message);
    }

    /// <summary>
    /// isDone is true at once, unlike Unity, where an operation finishes over later frames.
    /// </summary>
    public class AsyncOperation : YieldInstruction { public bool isDone => true; }

    /// <summary>Assets by path under a Resources folder; the host registers them (blank art, plain prefabs).</summary>
    public static class Resources
    {
        public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static T Load<T>(string path) where T : Object => assets.TryGetValue(path, out var o) ? o as T : null;
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type t) { m_Type0 = t; }
        public RequireComponent(Type t, Type t1) { m_Type0 = t; m_Type1 = t1; }
    }
    public abstract class PropertyAttribute : Attribute { }
    public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string h) { } }
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    public sealed class MultilineAttribute : PropertyAttribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
    public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int a, int b) { } }
    public sealed class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }
    public static class SceneManager
    {
        internal static string activeName = "";
        public static Scene GetActiveScene() => new Scene { name = activeName };
        /// <summary>The load happens at the end of the frame: the old scene's objects end and the name changes.</summary>
        public static void LoadScene(string name) => EngineHost.pendingScene = name;
        /// <summary>Host: names the scene that the host has just built.</summary>
        public static void SetLoaded(string name) => activeName = name;
    }
}
