/*
 * Persistent singleton registry that maps names to prefabs. Awake builds the dictionary from
 * prefabsList, keeping the first entry for a repeated name and warning about the rest. GetPrefab
 * looks up a name and returns null with a logged error when it is missing.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrefabManager : MonoBehaviour
{
    public static PrefabManager Instance { get; private set; }

    [System.Serializable]
    public class PrefabEntry
    {
        public string name;
        public GameObject prefab;
    }

    public List<PrefabEntry> prefabsList;
    private Dictionary<string, GameObject> prefabsDictionary;

    private void Awake()
    {
        if (Instance == null || Instance == this)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            InitializePrefabsDictionary();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void InitializePrefabsDictionary()
    {
        prefabsDictionary = new Dictionary<string, GameObject>();
        foreach (var entry in prefabsList)
        {
            if (!prefabsDictionary.ContainsKey(entry.name))
            {
                prefabsDictionary[entry.name] = entry.prefab;
            }
            else
            {
                Debug.LogWarning("Duplicate prefab name detected: " + entry.name + ". Only the first occurrence has been added.");
            }
        }
    }

    public GameObject GetPrefab(string name)
    {
        // Lookups are case-sensitive because the dictionary uses the default string comparer, so
        // "Enemy" and "enemy" are different keys.
        if (prefabsDictionary.ContainsKey(name))
        {
            return prefabsDictionary[name];
        }
        else
        {
            Debug.LogError("Prefab not found: " + name);
            return null;
        }
    }
}
