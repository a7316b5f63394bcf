using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Starts the game as the host does, with the save in the given folder, and drives it.
/// </summary>
public static class GameRun
{
    public static string NewSaveFolder()
    {
        return Path.Combine(Path.GetTempPath(), "runner-" + Guid.NewGuid().ToString("N"));
    }

    public static void Start(string saveFolder)
    {
        Application.persistentDataPath = saveFolder;
        Advertisement.NextResult = ShowResult.Finished;
        AndroidJavaObject.Calls.Clear();
        GameScene.Build();
        Engine.Step();
    }

    /// <summary>
    /// A later start (the first ran in a process of its own, and saved the levels passed and the
    /// coins given), waiting on the menu.
    /// </summary>
    public static string StartAtMenu(int passedLevel = 1, int coins = 0)
    {
        var folder = NewSaveFolder();
        Isolated(new Action<string, int, int>(FirstStart), folder, passedLevel, coins);
        Start(folder);
        Engine.Run(8f);
        return folder;
    }

    static void FirstStart(string folder, int passedLevel, int coins)
    {
        Start(folder);
        Engine.Run(1f);
        ArchiveManager.Instance.GetArchiveData(0).PassedLevel = passedLevel;
        PlayerSys.AddCoin(coins);
        ArchiveManager.Instance.SaveArchive();
    }

    /// <summary>From the menu into an Endless run, past the mask, the missions and the first rune.</summary>
    public static void EnterEndless()
    {
        Click("UIRoot/PanelCanvas/GameReadyPanel/ModeButton");
        Click("UIRoot/PanelCanvas/ChooseModePanel/Endless");
        Engine.Run(12f);
    }

    /// <summary>From the menu to a level's cell in the level choice, tapped.</summary>
    public static void ChooseLevel(int level)
    {
        Click("UIRoot/PanelCanvas/GameReadyPanel/ModeButton");
        Click("UIRoot/PanelCanvas/ChooseModePanel/Dramatic");
        Click("UIRoot/PanelCanvas/ChooseLevelPanel/LevelPanel/LevelItem(Clone)#" + (level - 1));
    }

    /// <summary>From the menu into a level, past the mask.</summary>
    public static void EnterLevel(int level)
    {
        ChooseLevel(level);
        Engine.Run(9f);
    }

    /// <summary>Runs frames until the condition holds; false if it never did within the seconds.</summary>
    public static bool RunUntil(Func<bool> condition, float seconds)
    {
        for (float t = 0; t < seconds; t += Engine.FrameTime)
        {
            if (condition()) return true;
            Engine.Step();
        }
        return condition();
    }

    public static Player Player
    {
        get { return MainController.Instance.MyPlayer; }
    }

    public static void Click(string path)
    {
        if (!Program.Click(path)) throw new InvalidOperationException("no object at " + path);
        Engine.Step();
    }

    public static string Text(string path)
    {
        var go = GameObject.Find(path);
        if (go == null) return null;
        var text = go.GetComponents<UnityEngine.UI.Text>().FirstOrDefault();
        return text != null ? text.text : go.GetComponents<TextMesh>().FirstOrDefault()?.text;
    }

    public static bool Active(string path)
    {
        return GameObject.Find(path) != null;
    }

    /// <summary>Puts a tagged object with a collider where the player is; the next frame's trigger step delivers the contact.</summary>
    public static GameObject Touch(string tag, string name)
    {
        var go = new GameObject(name);
        go.tag = tag;
        go.transform.position = MainController.Instance.MyPlayer.transform.Find("BodyCollider").position;
        go.AddComponent<BoxCollider2D>();
        Engine.Step();
        return go;
    }

    /// <summary>
    /// Runs the body (a lambda that captures nothing) with its own copy of the game, the engine
    /// stand-in and the host, loaded afresh: every static starts as in a new process.
    /// </summary>
    public static void Isolated(Delegate body, params object[] args)
    {
        var context = new FreshContext();
        try
        {
            var module = context.LoadFromAssemblyPath(typeof(GameRun).Assembly.Location).ManifestModule;
            var method = module.ResolveMethod(body.Method.MetadataToken);
            var target = method.IsStatic ? null : Activator.CreateInstance(method.DeclaringType, true);
            method.Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
        finally
        {
            context.Unload();
        }
    }

    class FreshContext : AssemblyLoadContext
    {
        static readonly string[] Fresh_ = { "Game", "UnityEngine", "Host", "Game.Tests", "protobuf-net" };

        public FreshContext() : base(true) { }

        protected override Assembly Load(AssemblyName name)
        {
            return Fresh_.Contains(name.Name) ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
        }
    }
}
