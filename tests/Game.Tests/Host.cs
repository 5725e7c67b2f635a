// The tests' part of the host: one data folder for the run, the game's assembly, and a log capture.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
    public static readonly Assembly Game = typeof(RuntimeResetManager).Assembly;
    public static readonly List<string> Log = new List<string>();

    // Runs when the test assembly loads, before any test touches the game's save paths.
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Setup()
    {
        var root = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
        Environment.SetEnvironmentVariable(Application.PersistentDataPathVariable, Path.Combine(root, "Company", "Product"));
        Debug.writeToConsole = false;
        Application.logMessageReceived += (text, stack, type) => Log.Add(text);
    }

    /// <summary>A new start of the game: a fresh world, the load-time methods, the first scene built by <paramref name="scene"/>.</summary>
    public static void Boot(Action scene = null, string sceneName = null)
    {
        EngineHost.Boot(Game, scene, sceneName);
        Log.Clear();
    }

    public static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();
}
