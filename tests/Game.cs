using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the start does (player/), in a fresh data folder, and runs typed commands.</summary>
public static class Game
{
    public static string DataFolder { get; private set; }

    /// <summary>A new player: an empty data folder, then boot and wait for the first scene.</summary>
    public static void StartNew(float seconds = 5)
    {
        DataFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Restart(seconds);
    }

    /// <summary>Boots again on the same data folder, as a second start of the app.</summary>
    public static void Restart(float seconds = 5)
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataFolder);
        Environment.SetEnvironmentVariable("GAME_WWW_ROOT", Path.Combine(RepoRoot(), "stubs", "www"));
        Statics.Restore();   // as a fresh process: the game's static fields back to their first values
        Commands.Boot();
        Engine.Run(seconds);
    }

    /// <summary>A returning player whose tutorial is done: the game scene with the table running.</summary>
    public static void StartFinished()
    {
        StartNew();
        TutorialManager.SetScene(TutorialManager.Scene.Completed);
        SystemManager.SetSaveData();
        PlayerPrefs.SetString("PrefKey.Informations", DateTime.Now.ToShortDateString());
        PlayerPrefs.SetString("PrefKey.Tips", DateTime.Now.ToShortDateString());
        Restart(10);
    }

    /// <summary>Runs the commands and returns what the game printed meanwhile.</summary>
    public static string Run(params string[] lines)
    {
        var saved = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (var line in lines) Commands.Run(line);
        }
        finally { Console.SetOut(saved); }
        return output.ToString();
    }

    public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    static string RepoRoot()
    {
        var dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "Game.slnx"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }
}
