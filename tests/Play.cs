using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one world per process, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the game afresh with the start's own scenes and plays it through the start's commands.
/// </summary>
public static class Play
{
    public static StringWriter Log { get; private set; }

    public static GameManager Game => Singleton<GameManager>.Instance;

    /// <summary>A fresh launch: no objects, prefs or shared state; then the scene opens.</summary>
    public static void Launch(string scene, params string[] commands)
    {
        EngineHost.Reset();
        Relaunch(scene, commands);
    }

    /// <summary>A player who has unlocked that level launches the game again at level selection.</summary>
    public static void Unlocked(int level)
    {
        EngineHost.Reset();
        PlayerPrefs.SetInt(AppConstants.LEVEL_COUNTER_TO_UNLOCK, level);
        Relaunch("LevelSelection");
    }

    /// <summary>A launch with the prefs saved before it: no objects or shared state; then the scene opens.</summary>
    private static void Relaunch(string scene, params string[] commands)
    {
        foreach (Type shared in new[] { typeof(Singleton<GameManager>), typeof(Singleton<GameSaveData>) })
        {
            shared.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        Log = new StringWriter();
        Console.SetOut(Log);
        Scenes.Register();
        Do("scene " + scene);
        Do(commands);
    }

    /// <summary>Opens that level from level selection, with the levels up to it unlocked.</summary>
    public static void StartLevel(int level)
    {
        Unlocked(level);
        if (level > 1)
        {
            Do("click RightNav");
        }
        Do("click Level" + level, "wait 0.06");
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Execute(command);
        }
    }

    public static GameObject Find(string name) => EngineHost.Objects.FirstOrDefault(o => o.name == name);

    public static T Get<T>(string name) => Find(name).GetComponent<T>();

    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

    public static bool Shown(string name) => Find(name)?.activeInHierarchy == true;
}
