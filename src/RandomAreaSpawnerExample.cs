/*
 * Drives a RandomAreaSpawner for testing: it can spawn once on Start, on each press of a chosen
 * key, on a fixed interval, or through its public methods, and it can add a runtime SpawnConfig.
 * When no spawner is assigned, it uses one on the same object if there is one.
 */
using UnityEngine;

public class RandomAreaSpawnerExample : MonoBehaviour
{
    [Header("References")]
    [SerializeField] private RandomAreaSpawner areaSpawner;
    [SerializeField] private bool spawnOnStart = false;
    /// <summary>
    /// Any value above 0 turns on interval spawning in Update.
    /// </summary>
    [SerializeField] private float autoSpawnInterval = 0f; // 0 = no auto spawning
    
    [Header("Test Settings")]
    [SerializeField] private KeyCode spawnKey = KeyCode.Space;

    /// <summary>
    /// Starts at 0, so with an interval of 5 the first auto spawn fires once Time.time reaches 5
    /// seconds, and then every 5 seconds after that.
    /// </summary>
    private float lastSpawnTime;

    void Start()
    {
        // Auto-find spawner if not assigned
        if (areaSpawner == null)
        {
            areaSpawner = GetComponent<RandomAreaSpawner>();
        }

        if (spawnOnStart && areaSpawner != null)
        {
            areaSpawner.SpawnAll();
            Debug.Log("🎯 Auto-spawned on Start");
        }
    }

    void Update()
    {
        if (areaSpawner == null) return;

        // Manual spawn with key press
        if (Input.GetKeyDown(spawnKey))
        {
            areaSpawner.SpawnAll();
            Debug.Log($"🎯 Manual spawn triggered with {spawnKey}");
        }

        // Auto spawn at interval
        if (autoSpawnInterval > 0f && Time.time - lastSpawnTime >= autoSpawnInterval)
        {
            // This check runs separately from the key check, so a key press and an interval spawn
            // can both happen in the same frame.
            areaSpawner.SpawnAll();
            lastSpawnTime = Time.time;
            Debug.Log($"🔄 Auto-spawn triggered (interval: {autoSpawnInterval}s)");
        }
    }

    // Public method for InstantEvent or other systems
    public void TriggerSpawn()
    {
        if (areaSpawner != null)
        {
            areaSpawner.SpawnAll();
            Debug.Log("🎯 Spawn triggered via public method");
        }
    }

    // Example method showing how to spawn specific configurations
    public void SpawnFirstConfig()
    {
        if (areaSpawner != null && areaSpawner.GetConfigurationCount() > 0)
        {
            areaSpawner.SpawnConfiguration(0);
            Debug.Log("🎯 First configuration spawned");
        }
    }

    // Example method to add runtime configurations
    public void AddRuntimeConfiguration(GameObject prefab)
    {
        if (areaSpawner != null && prefab != null)
        {
            // Fields not set here keep their SpawnConfig defaults: no offset, no spacing and no
            // layer avoidance.
            var config = new RandomAreaSpawner.SpawnConfig
            {
                prefabToSpawn = prefab,
                minSpawnCount = 1,
                maxSpawnCount = 3,
                spawnRadius = 2f,
                spawnChance = 1f,
                inheritRotation = false,
                randomRotation = true
            };
            
            areaSpawner.AddSpawnConfiguration(config);
            Debug.Log($"✅ Added runtime configuration for {prefab.name}");
        }
    }
}
