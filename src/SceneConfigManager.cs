/*
 * Persistent singleton holding a list of SceneConfiguration assets. SetConfiguration picks one by
 * index, stores it as CurrentConfig and notifies subscribers.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneConfigManager : MonoBehaviour
{
    public static SceneConfigManager Instance { get; private set; }
    public List<SceneConfiguration> configurations;
    public SceneConfiguration CurrentConfig { get; private set; }

    public event System.Action<SceneConfiguration> OnConfigurationChanged;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void SetConfiguration(int index)
    {
        // An out-of-range index only logs an error. CurrentConfig keeps its previous value, which
        // is null before the first valid call, and no event fires.
        if (index >= 0 && index < configurations.Count)
        {
            CurrentConfig = configurations[index];
            OnConfigurationChanged?.Invoke(CurrentConfig);
        }
        else
        {
            Debug.LogError("Configuration index out of range");
        }
    }
}
