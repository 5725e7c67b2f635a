/*
 * Spawns random batches of prefabs around the owning object, using a serializable list of
 * per-prefab settings. Each public entry point rolls a config's spawn chance and passes it to
 * SpawnPrefabs. SpawnPrefabs picks a count, then asks GetValidSpawnPosition and GetSpawnRotation
 * for each instance. Positions lie in the XY plane around the object's position plus the config
 * offset, and are retried against a minimum spacing and a 2D layer overlap test before a fallback
 * is used. The config list can be grown or cleared at runtime, and a gizmo shows each config's
 * area while the object is selected.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomAreaSpawner : MonoBehaviour
{
    /// <summary>
    /// One spawn rule: minSpawnCount and maxSpawnCount are both inclusive bounds of the count drawn
    /// per spawn, and spawnRadius is the radius of the XY circle sampled around the centre.
    /// </summary>
    [System.Serializable]
    public class SpawnConfig
    {
        [Header("Prefab Settings")]
        public GameObject prefabToSpawn;
        
        [Header("Spawn Count")]
        [Range(1, 50)]
        public int minSpawnCount = 1;
        [Range(1, 50)]
        public int maxSpawnCount = 5;

        [Header("Spawn Area")]
        [Range(0.1f, 20f)]
        public float spawnRadius = 2f;
        
        [Header("Spawn Chance")]
        [Range(0f, 1f)]
        public float spawnChance = 1f;
        
        [Header("Rotation Settings")]
        public bool inheritRotation = false;
        /// <summary>
        /// Takes precedence over inheritRotation when both are set, as ordered in GetSpawnRotation.
        /// </summary>
        public bool randomRotation = false;

        [Header("Optional Settings")]
        public Vector3 spawnOffset = Vector3.zero;
        /// <summary>
        /// Checked only against positions placed in the same SpawnPrefabs call, so spacing is not
        /// kept between configs or between separate spawn calls; 0 turns the check off.
        /// </summary>
        public float minDistanceBetweenSpawns = 0f;
        /// <summary>
        /// At 0 the overlap test is skipped; otherwise a candidate point inside any 2D collider on
        /// these layers is rejected.
        /// </summary>
        public LayerMask avoidLayers = 0; // Optional: avoid spawning on certain layers
    }

    [Header("Spawn Configuration")]
    [SerializeField] private List<SpawnConfig> spawnConfigs = new List<SpawnConfig>();
    
    [Header("Debug Settings")]
    [SerializeField] private bool enableDebugLogging = false;
    [SerializeField] private bool showGizmos = true;

    /// <summary>
    /// Spawns all configured prefabs based on their settings.
    /// Call this method from InstantEvent or other systems.
    /// </summary>
    public void SpawnAll()
    {
        if (spawnConfigs == null || spawnConfigs.Count == 0)
        {
            if (enableDebugLogging)
                Debug.LogWarning($"⚠️ No spawn configurations found on {gameObject.name}");
            return;
        }

        // Origin and rotation are read once, so every config in this call spawns around the same
        // pose.
        Vector3 spawnOrigin = transform.position;
        Quaternion originalRotation = transform.rotation;

        foreach (var config in spawnConfigs)
        {
            if (config.prefabToSpawn == null) 
            {
                if (enableDebugLogging)
                    Debug.LogWarning($"⚠️ Null prefab in SpawnConfig on {gameObject.name}");
                continue;
            }

            // Random.value lies in [0,1] inclusive, so a chance of 1 always passes; a chance of
            // 0.25 succeeds about one call in four.
            if (Random.value <= config.spawnChance)
            {
                SpawnPrefabs(config, spawnOrigin, originalRotation);
            }
            else if (enableDebugLogging)
            {
                Debug.Log($"🎲 Spawn chance failed for {config.prefabToSpawn.name} on {gameObject.name}");
            }
        }
    }

    /// <summary>
    /// Spawns a specific configuration by index
    /// </summary>
    public void SpawnConfiguration(int configIndex)
    {
        // A bad index logs a warning (if enabled) and spawns nothing.
        if (spawnConfigs == null || configIndex < 0 || configIndex >= spawnConfigs.Count)
        {
            if (enableDebugLogging)
                Debug.LogWarning($"⚠️ Invalid configuration index {configIndex} on {gameObject.name}");
            return;
        }

        var config = spawnConfigs[configIndex];
        if (config.prefabToSpawn == null)
        {
            if (enableDebugLogging)
                Debug.LogWarning($"⚠️ Null prefab in SpawnConfig at index {configIndex} on {gameObject.name}");
            return;
        }

        Vector3 spawnOrigin = transform.position;
        Quaternion originalRotation = transform.rotation;

        if (Random.value <= config.spawnChance)
        {
            SpawnPrefabs(config, spawnOrigin, originalRotation);
        }
        else if (enableDebugLogging)
        {
            Debug.Log($"🎲 Spawn chance failed for {config.prefabToSpawn.name} on {gameObject.name}");
        }
    }

    private void SpawnPrefabs(SpawnConfig config, Vector3 spawnOrigin, Quaternion originalRotation)
    {
        // The int overload of Random.Range excludes its upper bound, hence the +1: with min 1 and
        // max 5 the count is one of 1 through 5.
        int spawnCount = Random.Range(config.minSpawnCount, config.maxSpawnCount + 1);
        // Created fresh on each call, so it holds only this batch's positions, and it stays empty
        // when minDistanceBetweenSpawns is 0.
        List<Vector3> existingPositions = new List<Vector3>();
        
        if (enableDebugLogging)
        {
            Debug.Log($"🎯 Spawning {spawnCount} {config.prefabToSpawn.name}(s) in radius {config.spawnRadius} around {gameObject.name}");
        }
        
        for (int i = 0; i < spawnCount; i++)
        {
            Vector3 spawnPosition = GetValidSpawnPosition(config, spawnOrigin, existingPositions);
            Quaternion spawnRotation = GetSpawnRotation(config, originalRotation);
            
            GameObject spawnedObject = Instantiate(config.prefabToSpawn, spawnPosition, spawnRotation);
            
            // Unparent the spawned object
            spawnedObject.transform.parent = null;
            
            // Store position for minimum distance checking
            if (config.minDistanceBetweenSpawns > 0)
            {
                existingPositions.Add(spawnPosition);
            }
            
            if (enableDebugLogging)
            {
                Debug.Log($"✅ Spawned {config.prefabToSpawn.name} at {spawnPosition}");
            }
        }
    }

    private Vector3 GetValidSpawnPosition(SpawnConfig config, Vector3 spawnOrigin, List<Vector3> existingPositions)
    {
        Vector3 centerPosition = spawnOrigin + config.spawnOffset;
        // Caps the rejection sampling; with tight spacing or crowded layers all 30 tries can fail,
        // and then the fallback below is used.
        int maxAttempts = 30;
        
        for (int attempt = 0; attempt < maxAttempts; attempt++)
        {
            // Generate random position within circle
            Vector2 randomCircle = Random.insideUnitCircle * config.spawnRadius;
            // The circle maps to X and Y with nothing added to Z, so spawns spread on the XY plane
            // at the centre's depth.
            Vector3 randomPosition = centerPosition + new Vector3(randomCircle.x, randomCircle.y, 0f);
            
            // Check minimum distance from existing positions
            bool validDistance = true;
            // With spacing 1 and an earlier spawn at (0,0,0), a candidate at (0.5,0.5,0) is about
            // 0.71 away and is rejected.
            if (config.minDistanceBetweenSpawns > 0f && existingPositions.Count > 0)
            {
                foreach (Vector3 existingPos in existingPositions)
                {
                    if (Vector3.Distance(randomPosition, existingPos) < config.minDistanceBetweenSpawns)
                    {
                        validDistance = false;
                        break;
                    }
                }
            }
            
            // Check layer avoidance
            bool validLayer = true;
            if (config.avoidLayers != 0)
            {
                // Returns a collider on the masked layers that contains the point, or null when
                // none does.
                Collider2D hit = Physics2D.OverlapPoint(randomPosition, config.avoidLayers);
                if (hit != null)
                {
                    validLayer = false;
                }
            }
            
            // If valid, return this position
            if (validDistance && validLayer)
            {
                return randomPosition;
            }
        }
        
        // Fallback: return random position anyway if we couldn't find a perfect spot
        if (enableDebugLogging)
        {
            Debug.LogWarning($"⚠️ Could not find valid spawn position after {maxAttempts} attempts, using fallback position");
        }
        
        // Simple fallback - just use random position without strict validation
        Vector2 fallbackCircle = Random.insideUnitCircle * config.spawnRadius;
        return centerPosition + new Vector3(fallbackCircle.x, fallbackCircle.y, 0f);
    }

    private Quaternion GetSpawnRotation(SpawnConfig config, Quaternion originalRotation)
    {
        // Only the Z angle is randomised, which fits the XY-plane layout.
        if (config.randomRotation)
        {
            float randomZ = Random.Range(0f, 360f);
            return Quaternion.Euler(0f, 0f, randomZ);
        }
        else if (config.inheritRotation)
        {
            return originalRotation;
        }
        else
        {
            return Quaternion.identity;
        }
    }

    /// <summary>
    /// Trigger spawn with default settings (convenient for InstantEvent)
    /// </summary>
    public void TriggerSpawn()
    {
        SpawnAll();
    }

    /// <summary>
    /// Spawn using the first configuration whose prefab matches and whose spawn chance succeeds
    /// </summary>
    public void SpawnSpecificPrefab(GameObject prefabToMatch)
    {
        if (prefabToMatch == null) return;
        
        // Find a config that matches the prefab
        foreach (var config in spawnConfigs)
        {
            // If the first matching config fails its roll, the loop moves on to a later config
            // with the same prefab, so at most one config spawns per call.
            if (config.prefabToSpawn == prefabToMatch && Random.value <= config.spawnChance)
            {
                SpawnPrefabs(config, transform.position, transform.rotation);
                return;
            }
        }
    }

    void OnDrawGizmosSelected()
    {
        // Runs only in the editor while the object is selected.
        if (!showGizmos || spawnConfigs == null) return;
        
        // Draw spawn areas for each configuration
        Color[] gizmoColors = { Color.red, Color.green, Color.blue, Color.yellow, Color.magenta, Color.cyan };
        
        for (int i = 0; i < spawnConfigs.Count; i++)
        {
            var config = spawnConfigs[i];
            if (config.prefabToSpawn == null) continue;
            
            // Colours cycle through six entries by list index, so index 7 uses 7 % 6 = 1, which is
            // green; configs skipped above still use up their slot.
            Color gizmoColor = gizmoColors[i % gizmoColors.Length];
            gizmoColor.a = 0.3f;
            Gizmos.color = gizmoColor;
            
            Vector3 center = transform.position + config.spawnOffset;
            
            // Draw spawn radius
            Gizmos.DrawWireSphere(center, config.spawnRadius);
            
            // Draw solid sphere for visibility
            Gizmos.color = new Color(gizmoColor.r, gizmoColor.g, gizmoColor.b, 0.1f);
            // Drawn as spheres on position plus offset, while the samples themselves cover only
            // the XY circle.
            Gizmos.DrawSphere(center, config.spawnRadius);
            
            // Draw center point
            Gizmos.color = Color.white;
            Gizmos.DrawWireCube(center, Vector3.one * 0.2f);
            
            // Draw minimum distance radius if enabled
            if (config.minDistanceBetweenSpawns > 0f)
            {
                Gizmos.color = new Color(1f, 0.5f, 0f, 0.5f); // Orange
                // Drawn around the area centre as a size reference; the spacing itself is measured
                // between spawned positions.
                Gizmos.DrawWireSphere(center, config.minDistanceBetweenSpawns);
            }
        }
        
        // Draw parent transform gizmo
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(transform.position, Vector3.one * 0.5f);
    }

    // Public method to add configurations at runtime
    public void AddSpawnConfiguration(SpawnConfig newConfig)
    {
        // Recreates the list when it is null, so adding still works.
        if (spawnConfigs == null)
            spawnConfigs = new List<SpawnConfig>();
        
        spawnConfigs.Add(newConfig);
    }

    // Public method to clear all configurations
    public void ClearConfigurations()
    {
        // Keeps the list instance, so later SpawnAll calls take the empty-list warning path.
        if (spawnConfigs != null)
            spawnConfigs.Clear();
    }

    // Get the number of configured spawns
    public int GetConfigurationCount()
    {
        // Returns 0 when the list is null.
        return spawnConfigs?.Count ?? 0;
    }
}
