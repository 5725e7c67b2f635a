// The start: does the engine's part and no more. Runs the [RuntimeInitializeOnLoadMethod] methods,
// puts each named MonoBehaviour on its own GameObject in one scene, steps the frames and prints what
// the game's code logs.   dotnet run --project play -- [--frames N] TypeName...
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        int frames = 600;
        var names = new List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--frames" && i + 1 < args.Length && int.TryParse(args[i + 1], out frames)) i++;
            else if (args[i] == "--frames") { Console.Error.WriteLine("--frames needs a whole number"); return 2; }
            else names.Add(args[i]);
        }
        var game = typeof(RuntimeResetManager).Assembly;
        var types = new List<Type>();
        foreach (var name in names)
        {
            var type = game.GetTypes().FirstOrDefault(t => t.FullName == name || t.Name == name);
            if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type) || type.IsAbstract)
            {
                Console.Error.WriteLine($"error: '{name}' is not a MonoBehaviour of the game");
                return 2;
            }
            types.Add(type);
        }
        EngineHost.Boot(game, () =>
        {
            foreach (var type in types) new GameObject(type.Name).AddComponent(type);
        });
        EngineHost.Step(frames);
        EngineHost.Reset();
        return 0;
    }
}
