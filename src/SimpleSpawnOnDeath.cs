using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns selected prefabs when this object is destroyed, with improved cleanup on quit
/// </summary>
public class SimpleSpawnOnDeath : MonoBehaviour
{
    [Header("Spawn Settings")]
    [SerializeField] private List<GameObject> prefabsToSpawn = new List<GameObject>();

    [Header("Spawn Offset")]
    [SerializeField] private Vector2 spawnOffset = Vector2.zero;

    [Header("Spawn Spread")]
    [SerializeField] private float spreadRadius = 0.5f;

    [Tooltip("If enabled, spawned prefab will face the exact same direction as the object that spawns it")]
    [SerializeField] private bool inheritRotation = false;

    // Reference to EnemyStats if this is an enemy
    private EnemyStats enemyStats;
    /// <summary>
    /// Chooses one drop path per object: the death event, or OnDestroy.
    /// </summary>
    private bool hasEnemyStats;

    // Flag to track if we're in the process of quitting
    private static bool isQuitting = false;
    /// <summary>
    /// Shared by all instances, since quitting and scene changes affect every object at once.
    /// </summary>
    private static bool isChangingScene = false;

    private void Start()
    {
        // Check if this is an enemy
        enemyStats = GetComponent<EnemyStats>();
        hasEnemyStats = enemyStats != null;

        if (hasEnemyStats)
        {
            Debug.Log($"🎯 SimpleSpawnOnDeath found EnemyStats on {gameObject.name}, using OnDeathEvent");
            // Set on every enemy that has this component.
            enemyStats.useInstantDeath = true;
            // Subscribe to death event instead
            enemyStats.OnDeathEvent.AddListener(HandleDeath);
        }
        else
        {
            Debug.Log($"ℹ️ No EnemyStats found on {gameObject.name}, will spawn on Destroy");
        }
    }

    // Keep this in case the object is destroyed without going through EnemyStats
    private void OnDestroy()
    {
        // Enemies are skipped here, so one death never spawns twice.
        if (!hasEnemyStats)
        {
            Debug.Log($"🔥 {gameObject.name} destroyed, triggering spawn");
            HandleDeath();
        }
    }

    private void HandleDeath()
    {
        // Don't spawn anything if we're quitting or changing scenes
        if (isQuitting || isChangingScene || !gameObject.scene.isLoaded)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log($"🛑 Skipping spawn for {gameObject.name} - application is quitting or scene is changing");
            }
            return;
        }

        if (prefabsToSpawn == null || prefabsToSpawn.Count == 0)
        {
            Debug.LogWarning("⚠️ No prefabs in prefabsToSpawn list on " + gameObject.name);
            return;
        }

        // Store position and rotation before potential destruction
        Vector3 spawnOrigin = transform.position;
        Quaternion originalRotation = transform.rotation;

        // Select a random prefab
        GameObject prefabToSpawn = prefabsToSpawn[Random.Range(0, prefabsToSpawn.Count)];

        // A null entry skips this drop only; it is not retried with another pick.
        if (prefabToSpawn == null)
        {
            Debug.LogWarning("⚠️ Selected prefab is null on " + gameObject.name);
            return;
        }

        // Spawn the selected prefab
        SpawnObject(prefabToSpawn, spawnOrigin, originalRotation);
    }

    private void SpawnObject(GameObject prefab, Vector3 spawnOrigin, Quaternion originalRotation)
    {
        // Add random offset within a circle
        Vector2 randomCircle = Random.insideUnitCircle * spreadRadius;

        // Calculate final position
        Vector3 spawnPosition = spawnOrigin + new Vector3(
            randomCircle.x + spawnOffset.x,
            randomCircle.y + spawnOffset.y,
            0
        );

        // Choose rotation behavior
        Quaternion rotationToUse = inheritRotation ? originalRotation : Quaternion.identity;

        // Instantiate the prefab at the calculated position with chosen rotation
        GameObject spawnedObj = Instantiate(prefab, spawnPosition, rotationToUse);

        // Set the spawned object to not be a child of anything
        spawnedObj.transform.parent = null;
    }

    // Reset static flags when the game starts or restarts
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.SubsystemRegistration)]
    private static void ResetStatic()
    {
        isQuitting = false;
        isChangingScene = false;
    }

    // Setup event handlers to track app quitting and scene changes
    private void OnEnable()
    {
        // Every instance adds its own handlers, but they only set shared flags, so repeat calls do
        // no harm.
        Application.quitting += OnApplicationQuitting;
        UnityEngine.SceneManagement.SceneManager.sceneUnloaded += OnSceneUnloaded;
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void OnDisable()
    {
        Application.quitting -= OnApplicationQuitting;
        UnityEngine.SceneManagement.SceneManager.sceneUnloaded -= OnSceneUnloaded;
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    private void OnApplicationQuitting()
    {
        isQuitting = true;
    }

    private void OnSceneUnloaded(UnityEngine.SceneManagement.Scene scene)
    {
        // The unload has finished by now; objects destroyed during it were skipped because their
        // scene was no longer loaded.
        isChangingScene = false;
    }

    private void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
    {
        isChangingScene = false;
    }

    // Visual debugging in editor
    private void OnDrawGizmosSelected()
    {
        if (prefabsToSpawn == null || prefabsToSpawn.Count == 0) return;

        // Draw spread area
        Gizmos.color = new Color(1f, 0.5f, 0f, 0.3f);
        Gizmos.DrawWireSphere(transform.position + (Vector3)spawnOffset, spreadRadius);
    }
}
