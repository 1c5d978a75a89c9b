// Stand-in for the Unity engine's runtime services: Time, PlayerPrefs (typed, kept in a file),
// the legacy Input class, Cursor, Application, Debug, yield instructions, scene loading and the
// serialization attributes. Nothing here draws, plays or opens anything.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// time and deltaTime are plain fields that any code may assign, unlike Unity, where both
        /// are read-only properties set by the engine each frame.
        /// </summary>
        public static float time;
        public static float deltaTime = Engine.FrameTime;
        public static float timeScale = 1f;
        internal static int frameCountInternal;
        public static int frameCount => frameCountInternal;
    }

    /// <summary>Typed keys: a key stored as one type reads as the default through another.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, (char type, string value)> values = new Dictionary<string, (char, string)>();
        static string file;

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] p = line.Split('\t');
                if (p.Length == 3) values[p[0]] = (p[1][0], p[2]);
            }
        }

        static T Get<T>(string key, char type, Func<string, T> parse, T fallback) =>
            values.TryGetValue(key, out var v) && v.type == type ? parse(v.value) : fallback;

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Get(key, 'i', int.Parse, defaultValue);
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Get(key, 'f', s => float.Parse(s, CultureInfo.InvariantCulture), defaultValue);
        public static void SetInt(string key, int value) => values[key] = ('i', value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => values[key] = ('f', value.ToString("R", CultureInfo.InvariantCulture));
        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, values.Select(v => v.Key + "\t" + v.Value.type + "\t" + v.Value.value));
        }
    }

    public static class Input
    {
        public static bool GetButtonDown(string buttonName) => Engine.ButtonDown(buttonName);
        public static bool GetKeyDown(string name) => Engine.ButtonDown(name);
        public static bool GetKeyDown(KeyCode key) => Engine.ButtonDown(key.ToString());
    }

    public enum KeyCode { LeftArrow, RightArrow }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    /// <summary>Records a quit or an opened link; it ends nothing and opens nothing.</summary>
    public static class Application
    {
        public static int quitCount;
        public static readonly List<string> openedUrls = new List<string>();
        public static void Quit() => quitCount++;
        public static void OpenURL(string url) => openedUrls.Add(url);
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public class UnityException : SystemException
    {
        public UnityException(string message) : base(message) { }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A scene load in progress: progress rises to 0.9 over a few frames, and the load
    /// completes on the next frame once allowSceneActivation is true.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal int scene;
        public float progress { get; private set; }
        public bool isDone { get; private set; }
        public bool allowSceneActivation = true;

        internal void Advance()
        {
            if (progress < 0.9f)
            {
                progress = Math.Min(0.9f, progress + 0.3f);
                return;
            }
            if (!allowSceneActivation) return;
            Engine.loading.Remove(this);
            Engine.LoadScene(scene);
            progress = 1f;
            isDone = true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    public class PropertyAttribute : Attribute { }

    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class RangeAttribute : PropertyAttribute
    {
        /// <summary>
        /// The limits are dropped here; Unity's RangeAttribute keeps them in its min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is dropped, and AddComponent here adds nothing for it, whereas Unity
        /// adds the required component to the object when the class is added.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    /// <summary>Scenes are the host's registered builders (Engine.RegisterScene); a load destroys
    /// every object not kept by DontDestroyOnLoad, then builds the new scene.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };

        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation { scene = sceneBuildIndex };
            Engine.loading.Add(op);
            return op;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(Engine.IndexOf(sceneName));
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}

namespace UnityEngine.Events
{
    public abstract class UnityEventBase { }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase { }
}
