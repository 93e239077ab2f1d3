using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does, with GameContants and PlayerPrefs as on a first
/// launch, and reads what the game prints.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly Dictionary<FieldInfo, object> firstLaunch = Snapshot();
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Restart();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    static Dictionary<FieldInfo, object> Snapshot()
    {
        Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
        foreach (FieldInfo field in typeof(GameContants).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            if (!field.IsLiteral)
            {
                values[field] = field.GetValue(null);
            }
        }
        return values;
    }

    /// <summary>
    /// A new launch of the start: the saved prefs stay.
    /// </summary>
    protected static void Restart()
    {
        Engine.Reset();
        foreach (KeyValuePair<FieldInfo, object> pair in firstLaunch)
        {
            pair.Key.SetValue(null, pair.Value);
        }
        Host.Start();
    }

    protected string Output
    {
        get { return output.ToString(); }
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command);
        }
    }

    protected static GameObject Find(string path)
    {
        return Engine.Find(path);
    }

    protected static bool Shown(string path)
    {
        return Engine.Find(path).activeInHierarchy;
    }

    protected static T Get<T>(string path)
    {
        return Engine.Find(path).GetComponent<T>();
    }

    /// <summary>
    /// From the menu into an episode level with a vehicle, up to the objective dialog.
    /// </summary>
    protected static void EnterLevel(int level, int vehicle = 0)
    {
        PlayerPrefs.SetInt("1:" + GameContants.PlayPrefNames.UNLOCK_LEVEL, Math.Max(level, PlayerPrefs.GetInt("1:UNLOCK_LEVEL", 0)));
        Run("tap MainMenus PlayGame", "tap MainMenus ModeSelection 1", "tap MainMenus PlayLevel " + level, "tap MainMenus SelectHero " + vehicle, "wait 0.5");
    }

    /// <summary>
    /// Skips the cut scene, taps Start and waits out the countdown.
    /// </summary>
    protected static void StartRace()
    {
        Run("tap CutScene SkipCutScene", "wait 2", "tap HUD HideObjectiveDialog", "wait 6");
    }
}
