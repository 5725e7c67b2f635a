using UnityEngine;

/// <summary>
/// Centralized manager for handling despawn visual effects.
/// This component should be placed in every level/scene to automatically handle VFX spawning for despawning objects.
/// </summary>
public class DespawnVFXManager : MonoBehaviour
{
    private static DespawnVFXManager instance;
    /// <summary>
    /// Lazily finds or creates the manager, so callers never get null here; a created one has no
    /// prefab and spawns nothing until configured.
    /// </summary>
    public static DespawnVFXManager Instance 
    { 
        get 
        {
            if (instance == null)
            {
                // Try to find existing instance in scene
                instance = FindObjectOfType<DespawnVFXManager>();
                
                if (instance == null)
                {
                    // Create a new instance if none exists
                    var go = new GameObject("DespawnVFXManager");
                    instance = go.AddComponent<DespawnVFXManager>();
                    Debug.LogWarning("[DespawnVFXManager] No instance found in scene. Created a new one. Please configure it in the Inspector.");
                }
            }
            return instance;
        }
    }

    [Header("VFX Settings")]
    [SerializeField] private bool enableDespawnVFX = true;
    [SerializeField] private GameObject despawnVFXPrefab;
    [SerializeField] private bool useBoundsCenter = true;
    
    [Header("Debug")]
    [SerializeField] private bool showDebugLogs = false;

    void Awake()
    {
        // Ensure only one instance exists
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Debug.LogWarning("[DespawnVFXManager] Multiple instances detected. Destroying duplicate.");
            // Destroy removes the whole GameObject, including any other components on it.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Static method to easily spawn despawn VFX from anywhere in code.
    /// Usage: DespawnVFXManager.SpawnVFX(gameObject);
    /// </summary>
    /// <param name="obj">The GameObject for which to spawn the despawn VFX</param>
    public static void SpawnVFX(GameObject obj)
    {
        if (Instance != null)
        {
            Instance.SpawnVFXInternal(obj);
        }
    }

    /// <summary>
    /// Internal method to spawn the VFX.
    /// </summary>
    /// <param name="obj">The GameObject for which to spawn the despawn VFX</param>
    private void SpawnVFXInternal(GameObject obj)
    {
        // Disabled, unconfigured or null input is a silent no-op.
        if (!enableDespawnVFX || despawnVFXPrefab == null || obj == null)
            return;

        Vector3 spawnPosition = GetVFXSpawnPosition(obj);
        Quaternion spawnRotation = obj.transform.rotation;

        // The spawned effect is not tracked here; its cleanup depends on a component on the
        // prefab.
        GameObject vfxInstance = Instantiate(despawnVFXPrefab, spawnPosition, spawnRotation);
        
        // Check whether the VFX has a SelfDestroyParticle component
        SelfDestroyParticle destroyComponent = vfxInstance.GetComponent<SelfDestroyParticle>();
        // Only a diagnostic; the effect is kept either way.
        if (destroyComponent == null)
        {
            if (showDebugLogs)
                Debug.LogWarning($"[DespawnVFXManager] VFX prefab '{despawnVFXPrefab.name}' doesn't have SelfDestroyParticle component. Consider adding it for automatic cleanup.");
        }
        else
        {
            if (showDebugLogs)
                Debug.Log($"[DespawnVFXManager] Spawned VFX at {spawnPosition} for object '{obj.name}'");
        }
    }

    /// <summary>
    /// Determines the spawn position for the VFX based on settings.
    /// </summary>
    /// <param name="obj">The source GameObject</param>
    /// <returns>The world position where the VFX should be spawned</returns>
    private Vector3 GetVFXSpawnPosition(GameObject obj)
    {
        // Checks Renderer, then 2D collider, then 3D collider; the first found wins.
        if (useBoundsCenter)
        {
            // Try to get bounds from various components
            var renderer = obj.GetComponent<Renderer>();
            if (renderer != null)
            {
                return renderer.bounds.center;
            }

            var collider2D = obj.GetComponent<Collider2D>();
            if (collider2D != null)
            {
                return collider2D.bounds.center;
            }

            var collider3D = obj.GetComponent<Collider>();
            if (collider3D != null)
            {
                return collider3D.bounds.center;
            }
        }

        // Fallback to object position
        return obj.transform.position;
    }

    /// <summary>
    /// Check if VFX is currently enabled and properly configured.
    /// </summary>
    /// <returns>True if VFX can be spawned, false otherwise</returns>
    public static bool IsVFXEnabled()
    {
        // Each Instance access can create the manager if none exists yet.
        return Instance != null && Instance.enableDespawnVFX && Instance.despawnVFXPrefab != null;
    }

    /// <summary>
    /// Enable or disable VFX spawning globally.
    /// </summary>
    /// <param name="enabled">Whether VFX spawning should be enabled</param>
    public static void SetVFXEnabled(bool enabled)
    {
        if (Instance != null)
        {
            Instance.enableDespawnVFX = enabled;
        }
    }
}
