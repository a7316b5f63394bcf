// Stand-in for the Unity engine: Time, Input, Debug, Application, SystemInfo, Screen, Resources,
// TextAsset and WWW (local files only).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        static float TimeScale_ = 1f;
        public static float deltaTime { get; private set; }
        /// <summary>
        /// Read-only here and multiplied by timeScale, whereas in Unity fixedDeltaTime is a
        /// settable step that timeScale does not change.
        /// </summary>
        public static float fixedDeltaTime { get { return Engine.FrameTime * TimeScale_; } }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return TimeScale_; } set { TimeScale_ = Math.Max(0f, value); } }

        internal static void Advance(float frame)
        {
            frameCount++;
            deltaTime = frame * TimeScale_;
            time += deltaTime;
        }
        internal static void Reset() { TimeScale_ = 1f; deltaTime = 0; time = 0; frameCount = 0; }
    }

    public static class Input
    {
        static bool Held_, WasHeld_, Pressed_;
        public static Vector3 mousePosition { get; set; }
        /// <summary>Touches or lets go of the screen (mouse button 0), as the host and tests do.</summary>
        public static void SetMouseButton(bool held) { Held_ = held; }
        internal static void BeginFrame() { Pressed_ = WasHeld_; WasHeld_ = Held_; }
        internal static void Reset() { Held_ = WasHeld_ = Pressed_ = false; mousePosition = Vector3.zero; }
        /// <summary>
        /// Only button 0 can ever read as held, whereas Unity also tracks the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && WasHeld_; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && WasHeld_ && !Pressed_; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !WasHeld_ && Pressed_; }
        /// <summary>
        /// Here a held mouse counts as one touch, whereas Unity's touchCount counts only real
        /// touches.
        /// </summary>
        public static int touchCount { get { return WasHeld_ ? 1 : 0; } }
    }



    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
    }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    // Unity's numbers: a SystemLanguage field left at 0 is none of these.
    public enum SystemLanguage { Arabic = 1, Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41 }

    public static class Application
    {
        static string Persistent_;
        /// <summary>The Assets folder the host copies beside its binary.</summary>
        public static string dataPath { get; } = Path.Combine(AppContext.BaseDirectory, "Assets");
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        /// <summary>Writable folder; a test points it elsewhere.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (Persistent_ == null) Persistent_ = Path.Combine(AppContext.BaseDirectory, "persistent");
                Directory.CreateDirectory(Persistent_);
                return Persistent_;
            }
            set { Persistent_ = value; }
        }
        /// <summary>
        /// Fixed values, whereas Unity reports the player settings and the device it runs on.
        /// </summary>
        public static string productName { get { return "Runner"; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return false; } }
        /// <summary>The machine's language (.NET takes it from LANG), as Unity gives the device's.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                var culture = CultureInfo.CurrentUICulture;
                if (culture.TwoLetterISOLanguageName == "ar") return SystemLanguage.Arabic;
                for (; culture.Name != ""; culture = culture.Parent)
                {
                    if (culture.Name == "zh-Hans") return SystemLanguage.ChineseSimplified;
                    if (culture.Name == "zh-Hant") return SystemLanguage.ChineseTraditional;
                }
                return SystemLanguage.English;
            }
        }
        /// <summary>No renderer here: the screenshot is an empty file.</summary>
        public static void CaptureScreenshot(string filename)
        {
            var path = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
            File.WriteAllBytes(path, new byte[0]);
        }
    }

    public static class SystemInfo
    {
        /// <summary>Stable per machine: a hash of the machine name.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                using (var sha = SHA1.Create())
                    return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName)).Select(b => b.ToString("x2")));
            }
        }
        public static bool supportsImageEffects { get { return true; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, whereas Unity gives the current resolution.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public class TextAsset : Object
    {
        readonly byte[] Bytes_;
        public TextAsset(byte[] bytes) { Bytes_ = bytes; }
        public string text { get { return Encoding.UTF8.GetString(Bytes_); } }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> Cache_ = new Dictionary<string, Object>();

        static string Folder { get { return Path.Combine(Application.dataPath, "Resources"); } }

        /// <summary>
        /// A text file under Assets/Resources loads as a TextAsset; a prefab, whose art is not
        /// here, loads as a blank GameObject named after it (the same one on every load).
        /// </summary>
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            string key = path;
            Object cached;
            if (Cache_.TryGetValue(key, out cached) && cached && type.IsInstanceOfType(cached)) return cached;
            Object result = null;
            var dir = Path.GetDirectoryName(Path.Combine(Folder, path));
            var file = Directory.Exists(dir)
                ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault(f => !f.EndsWith(".meta"))
                : null;
            if (file != null && type.IsAssignableFrom(typeof(TextAsset)))
                result = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            else if (type.IsAssignableFrom(typeof(GameObject)))
                result = GameObject.Asset(Path.GetFileName(path));
            if (result != null) Cache_[key] = result;
            return result;
        }
        public static ResourceRequest LoadAsync(string path)
        {
            // Loads synchronously and is already done on return, whereas Unity loads in the
            // background.
            return new ResourceRequest { asset = Load(path), isDone = true };
        }
        /// <summary>
        /// Always empty, whereas Unity returns every matching asset under the path.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
        internal static void Clear() { Cache_.Clear(); }
    }

    /// <summary>Reads local files (file:// or a plain path); there is no network here.</summary>
    public class WWW : IDisposable
    {
        public WWW(string url)
        {
            var path = url.StartsWith("file://") ? url.Substring(7) : url;
            try { bytes = File.ReadAllBytes(path); }
            catch (Exception e) { error = e.Message; }
            isDone = true;
        }
        public bool isDone { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        public void Dispose() { }
    }
}
