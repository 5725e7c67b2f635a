/*
 * Spawns configured prefabs when the object dies, listening to EnemyStats.OnDeathEvent when that
 * component is present and otherwise falling back to OnDestroy. HandleDeath rolls each SpawnConfig
 * on its own and SpawnObjects places a random count of copies around a single captured origin. Two
 * static flags, shared by every instance, suppress spawning while the application quits, and they
 * are reset on subsystem registration and whenever a scene loads or unloads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpawnOnDeath : MonoBehaviour
{
    [System.Serializable]
    public class SpawnConfig
    {
        public GameObject prefabToSpawn;

        [Tooltip("If enabled, spawned prefabs will face the exact same direction as the object that spawns them")]
        public bool inheritRotation = false;

        [Range(0, 1)]
        public float spawnChance = 1f;

        [Range(1, 10)]
        public int minCount = 1;

        [Range(1, 10)]
        public int maxCount = 1;

        public float spreadRadius = 0.5f;
    }

    [Header("Spawn Settings")]
    [SerializeField] private List<SpawnConfig> spawnConfigs = new List<SpawnConfig>();

    [Header("Spawn Offset")]
    [SerializeField] private Vector2 spawnOffset = Vector2.zero;

    private EnemyStats enemyStats;
    private bool hasEnemyStats;
    private static bool isQuitting = false;
    private static bool isChangingScene = false;

    void Start()
    {
        enemyStats = GetComponent<EnemyStats>();
        hasEnemyStats = enemyStats != null;

        if (hasEnemyStats)
        {
            Debug.Log($"🎯 SpawnOnDeath found EnemyStats on {gameObject.name}, using OnDeathEvent");
            // Switched on before subscribing so this enemy's death goes through the instant-death
            // path that raises OnDeathEvent.
            enemyStats.useInstantDeath = true;
            enemyStats.OnDeathEvent.AddListener(HandleDeath);
        }
        else
        {
            Debug.Log($"ℹ️ No EnemyStats found on {gameObject.name}, will spawn on Destroy");
        }
    }

    void OnDestroy()
    {
        // Only used when there is no EnemyStats, so a death is never handled twice. An object
        // destroyed while its scene is being unloaded has an unloaded scene here, which keeps
        // scene teardown from spawning objects.
        if (!hasEnemyStats && gameObject.scene.isLoaded)
        {
            Debug.Log($"🔥 {gameObject.name} destroyed, triggering spawn");
            HandleDeath();
        }
    }

    private void HandleDeath()
    {
        // Don't spawn if the application is quitting or scene is changing
        if (isQuitting || isChangingScene)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log($"🛑 Skipping spawn for {gameObject.name} - application is quitting or scene is changing");
            }
            return;
        }
        
        // Store the spawn position and rotation right away to prevent issues
        Vector3 spawnOrigin = transform.position;
        // Captured once so every config and every copy shares the same origin and facing.
        Quaternion originalRotation = transform.rotation;

        foreach (var config in spawnConfigs)
        {
            if (config.prefabToSpawn == null)
            {
                Debug.LogWarning($"⚠️ Null prefab in SpawnConfig on {gameObject.name}");
                continue;
            }

            // Each config is rolled independently; Random.value never exceeds 1, so a spawnChance
            // of 1 always passes.
            if (Random.value <= config.spawnChance)
            {
                SpawnObjects(config, spawnOrigin, originalRotation);
            }
        }
    }

    private void SpawnObjects(SpawnConfig config, Vector3 spawnOrigin, Quaternion originalRotation)
    {
        // The int overload of Random.Range excludes its upper bound, hence the +1: minCount 1 and
        // maxCount 3 yield 1, 2 or 3.
        int count = Random.Range(config.minCount, config.maxCount + 1);

        for (int i = 0; i < count; i++)
        {
            // Calculate random position within spread radius
            Vector2 randomCircle = Random.insideUnitCircle * config.spreadRadius;
            // The offset is added in world axes and is not rotated with the object; z keeps the
            // origin's value. For example, origin (2, 3), spawnOffset (0, 1) and a disk sample of
            // (0.2, -0.1) give (2.2, 3.9).
            Vector3 spawnPosition = spawnOrigin + new Vector3(
                randomCircle.x + spawnOffset.x,
                randomCircle.y + spawnOffset.y,
                0
            );

            // Spawn the prefab
            GameObject spawnedObj = Instantiate(
                config.prefabToSpawn,
                spawnPosition,
                config.inheritRotation ? originalRotation : Quaternion.identity
            );

            // Make sure the spawned object is in the scene root
            // rather than being parented to persist after this object is destroyed
            spawnedObj.transform.parent = null;
        }
    }
    
    /// <summary>
    /// SubsystemRegistration runs before the first scene loads, so the static flags start false
    /// even when the editor keeps statics alive between play sessions.
    /// </summary>
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.SubsystemRegistration)]
    private static void ResetStatic()
    {
        isQuitting = false;
        isChangingScene = false;
    }

    /// <summary>
    /// The events are static, so every enabled instance subscribes and OnDisable must remove the
    /// same handlers or a destroyed instance would still be called.
    /// </summary>
    private void OnEnable()
    {
        // Register for application quitting event
        Application.quitting += OnApplicationQuitting;
        // Register for scene changes
        SceneManager.sceneUnloaded += OnSceneUnloaded;
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void OnDisable()
    {
        // Unregister from events
        Application.quitting -= OnApplicationQuitting;
        SceneManager.sceneUnloaded -= OnSceneUnloaded;
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    private void OnApplicationQuitting()
    {
        isQuitting = true;
    }

    private void OnSceneUnloaded(Scene scene)
    {
        // The unload has finished by now; objects destroyed during it were skipped because their
        // scene was no longer loaded.
        isChangingScene = false;
    }

    /// <summary>
    /// Loading a scene clears the flag as well.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        isChangingScene = false;
    }

    void OnDrawGizmosSelected()
    {
        if (spawnConfigs == null)
            return;

        Gizmos.color = new Color(1, 0.5f, 0, 0.3f);
        foreach (var config in spawnConfigs)
        {
            if (config.prefabToSpawn != null)
            {
                // Draws one circle per config that has a prefab, centred on the offset spawn
                // point, with that config's spreadRadius as its radius.
                Gizmos.DrawWireSphere(transform.position + (Vector3)spawnOffset, config.spreadRadius);
            }
        }
    }
}
