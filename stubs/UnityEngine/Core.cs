// Stands in for the Unity engine: time, input, screen, application, logging, resources, JSON, camera, scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Returns the raw deltaTime of the frame, unlike Unity, where smoothDeltaTime is smoothed
        /// over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }

        internal static void Advance(float unscaled)
        {
            unscaledDeltaTime = unscaled;
            deltaTime = unscaled * timeScale;
        }
        internal static void Reset() { timeScale = 1; deltaTime = unscaledDeltaTime = 0; }
    }

    public enum KeyCode { None = 0, Space = 32, Escape = 27, LeftArrow = 276, RightArrow = 275 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>Input queued by the host shows in the next frame only.</summary>
    public static class Input
    {
        static readonly List<KeyCode> QueuedKeys = new List<KeyCode>(), Keys = new List<KeyCode>();
        static readonly List<Touch> QueuedTouches = new List<Touch>();
        static Touch[] Current = new Touch[0];
        static int NextFinger;

        public static bool GetKeyDown(KeyCode key) { return Keys.Contains(key); }
        public static int touchCount { get { return Current.Length; } }
        public static Touch[] touches { get { return (Touch[])Current.Clone(); } }

        public static void QueueKey(KeyCode key) { QueuedKeys.Add(key); }
        /// <summary>A finger touching down at screen fraction x of the width, at mid height.</summary>
        public static void QueueTap(float x)
        {
            QueuedTouches.Add(new Touch { fingerId = NextFinger++, phase = TouchPhase.Began, position = new Vector2(x * Screen.width, Screen.height / 2f) });
        }
        internal static void BeginFrame()
        {
            Keys.Clear(); Keys.AddRange(QueuedKeys); QueuedKeys.Clear();
            Current = QueuedTouches.ToArray(); QueuedTouches.Clear();
        }
        internal static void Clear() { QueuedKeys.Clear(); Keys.Clear(); QueuedTouches.Clear(); Current = new Touch[0]; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed, writable fields that default to a 1080 by 1920 portrait screen, unlike
        /// Unity, where Screen.width and Screen.height are read-only and report the real screen
        /// size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>The PERSISTENT_DATA_PATH environment variable, or a folder set by the host.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = DataPath ?? Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
                    ?? Path.Combine(Path.GetTempPath(), "rhythm-save");
                Directory.CreateDirectory(path);
                return path;
            }
        }
        public static string DataPath;
    }

    public static class Debug
    {
        static void Write(string kind, object message) { Engine.Log.WriteLine(kind + message); }
        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
    }

    public static class Resources
    {
        /// <summary>Null when nothing is registered at the path or it is of another type.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            return Engine.ResourceTable.TryGetValue(path, out Object o) && systemTypeInstance.IsInstanceOfType(o) ? o : null;
        }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
    }

    /// <summary>Public and [SerializeField] fields only; reading replaces lists the constructor filled.</summary>
    public static class JsonUtility
    {
        class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<MemberInfo> members = new List<MemberInfo>();
                foreach (FieldInfo f in objectType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), false)) members.Add(f);
                return members;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }
        static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsOnly(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };
        public static string ToJson(object obj) { return JsonConvert.SerializeObject(obj, Settings); }
        public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json, Settings); }
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.SceneObjects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        /// <summary>
        /// Every camera is treated as orthographic and its rotation is ignored, with p.z simply
        /// added to the camera's z. Unity also handles perspective and rotated cameras, and reads z
        /// as a distance in front of the camera.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - 0.5f) * 2f * orthographicSize * aspect, c.y + (p.y - 0.5f) * 2f * orthographicSize, c.z + p.z);
        }
        /// <summary>
        /// This is the same simplification in reverse: no rotation or perspective. The returned z
        /// is the plain z difference, not Unity's distance along the camera's view direction.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
                ((p.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
        }
    }

    public sealed class Canvas : Behaviour
    {
        public float scaleFactor = 1f;
    }

    public sealed class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool blocksRaycasts = true;
    }

    public static class ScreenCapture
    {
        /// <summary>Nothing is drawn here, so the file is a blank PNG of the screen times superSize, in the save folder.</summary>
        public static void CaptureScreenshot(string filename, int superSize)
        {
            int w = Screen.width * superSize, h = Screen.height * superSize;
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), Png.Blank(w, h));
        }
    }

    /// <summary>Cached remote values from a JSON file (REMOTE_SETTINGS_FILE or set by the host); 0 when missing.</summary>
    public static class RemoteSettings
    {
        public delegate void UpdatedEventHandler();
        public static event UpdatedEventHandler Updated;
        public static string FilePath;

        /// <summary>
        /// The whole file is read again on every call, so edits show at once. In Unity, values
        /// change only when fetched from the server, which raises Updated; nothing in this class
        /// ever raises Updated.
        /// </summary>
        static double Read(string key)
        {
            string path = FilePath ?? Environment.GetEnvironmentVariable("REMOTE_SETTINGS_FILE");
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return 0;
            var values = JsonConvert.DeserializeObject<Dictionary<string, double>>(File.ReadAllText(path));
            return values != null && values.TryGetValue(key, out double v) ? v : 0;
        }
        public static float GetFloat(string key) { return (float)Read(key); }
        public static int GetInt(string key) { return (int)Read(key); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
        /// <summary>The scene is rebuilt at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>Named by a script's using directive only.</summary>
    internal static class Unused { }
}
