// The tests' part of the host: one data folder for the run, the game's assembly, and a log capture.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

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

    /// <summary>A new child object of <paramref name="parent"/> holding a T.</summary>
    public static T Child<T>(Component parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go.AddComponent<T>();
    }

    /// <summary>Sets a serialized field (declared on the class or a base class) as the inspector would.</summary>
    public static T Set<T>(T target, string field, object value)
    {
        Field(target, field).SetValue(target, value);
        return target;
    }

    /// <summary>Reads a field that the game keeps to itself.</summary>
    public static T Get<T>(object target, string field) => (T)Field(target, field).GetValue(target);

    static FieldInfo Field(object target, string field)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null) return f;
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    /// <summary>A left click on a UI object, as the pointer input module sends it.</summary>
    public static void Click(Component target) =>
        ExecuteEvents.Execute(target.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);

    /// <summary>
    /// A battle ground: BaseMapGenerator lays 40 x 20 tiles under a grid at (-20, -10), and the main
    /// camera (orthographic, size 5) follows the player inside them.
    /// </summary>
    public static CameraMovement FollowCameraOverMap(Transform player)
    {
        var grid = new GameObject("Grid").AddComponent<Grid>();
        grid.transform.position = new Vector3(-20f, -10f, 0f);
        var map = new GameObject("Ground");
        map.transform.SetParent(grid.transform, false);
        var generator = Add<BaseMapGenerator>("Generator");
        generator.tilemapObject = map;
        generator.baseTile = ScriptableObject.CreateInstance<UnityEngine.Tilemaps.Tile>();
        generator.mapSize = new Vector2Int(40, 20);
        generator.GenerateTilemap();
        var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = 5f;
        var follow = camera.gameObject.AddComponent<CameraMovement>();
        follow.target = player;
        follow.tilemaps = new[] { map.GetComponent<UnityEngine.Tilemaps.Tilemap>() };
        return follow;
    }
}
