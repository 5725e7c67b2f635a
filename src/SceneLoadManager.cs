/*
 * Groups SpawnCharacter loaders by integer priority. ExecuteLoaders calls their OnSceneLoaded in
 * ascending priority, because SortedDictionary enumerates keys in order, and in registration order
 * within one priority.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class SceneLoadManager
{
    private static SortedDictionary<int, List<SpawnCharacter>> loaders = new SortedDictionary<int, List<SpawnCharacter>>();

    public static void RegisterLoader(SpawnCharacter loader, int priority)
    {
        if (!loaders.ContainsKey(priority))
        {
            loaders[priority] = new List<SpawnCharacter>();
        }
        // A repeat within the same priority is ignored, but one loader registered under two
        // priorities is stored and called twice.
        if (!loaders[priority].Contains(loader))
        {
            loaders[priority].Add(loader);
        }
    }

    public static void UnregisterLoader(SpawnCharacter loader)
    {
        foreach (var list in loaders.Values)
        {
            // Removes the loader from every priority; lists that become empty stay in the
            // dictionary.
            list.Remove(loader);
        }
    }

    // Called by our system when a new scene is activated.
    public static void ExecuteLoaders(Scene scene, LoadSceneMode mode)
    {
        foreach (var kvp in loaders)
        {
            foreach (var loader in kvp.Value)
            {
                // Unity's null check also skips loaders that were destroyed but never
                // unregistered.
                if (loader != null)
                {
                    loader.OnSceneLoaded(scene, mode);
                }
            }
        }
    }
}
