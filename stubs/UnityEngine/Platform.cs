// Stand-in for the Unity engine's platform services that are not rebuilt here: ads
// (UnityEngine.Advertisements), Game Center (UnityEngine.SocialPlatforms / Social) and Android
// calls (AndroidJavaClass/AndroidJavaObject). They let the game's code run and start nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    /// <summary>
    /// No ad service: once initialised every placement is ready, and Show calls back at once with
    /// NextResult (Finished unless a test sets another).
    /// </summary>
    public static class Advertisement
    {
        public static ShowResult NextResult = ShowResult.Finished;
        public static bool isInitialized { get; private set; }
        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
        public static bool IsReady(string placementId) { return isInitialized; }
        public static void Show(string placementId, ShowOptions options)
        {
            if (options != null && options.resultCallback != null) options.resultCallback(NextResult);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>The signed-in player of a social platform; nobody signs in here.</summary>
    public interface ILocalUser { }
}

namespace UnityEngine
{
    /// <summary>No Game Center here: nobody is signed in and nothing is reported.</summary>
    public static class Social
    {
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
    }

    /// <summary>Remembers the calls made on it (for the tests); starts nothing.</summary>
    public class AndroidJavaObject
    {
        public static readonly List<string> Calls = new List<string>();
        readonly string ClassName_;
        readonly object[] Args_;
        public AndroidJavaObject(string className, params object[] args)
        {
            ClassName_ = className;
            Args_ = args;
            Calls.Add("new " + className + "(" + string.Join(", ", args) + ")");
        }
        public void Call(string method, params object[] args) { Record(method, args); }
        public T Call<T>(string method, params object[] args) { Record(method, args); return Result<T>(method); }
        public T CallStatic<T>(string method, params object[] args) { Record(method, args); return Result<T>(method); }
        public T GetStatic<T>(string field) { return Result<T>(field); }
        void Record(string method, object[] args) { Calls.Add(ClassName_ + "." + method + "(" + string.Join(", ", args) + ")"); }
        T Result<T>(string name)
        {
            if (typeof(T) == typeof(string)) return (T)(object)name;
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(ClassName_ + "." + name);
            // java.io.File.exists(): whether the file named when it was made is there.
            if (ClassName_ == "java.io.File" && name == "exists") return (T)(object)System.IO.File.Exists((string)Args_[0]);
            return default(T);
        }
        public override string ToString() { return ClassName_; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
