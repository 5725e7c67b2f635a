using System;
using UnityEngine;

/// <summary>
/// Relay placed where animation events fire, usually on the animated child, that forwards spawn
/// requests to an ABPRoseFlurry found elsewhere in the hierarchy.
/// </summary>
public class ABPRoseFlurryRemote : MonoBehaviour
{
    [Header("Target Reference")]
    [Tooltip("Direct reference to ABPRoseFlurry. If not assigned, will search for it.")]
    [SerializeField] private ABPRoseFlurry targetFlurry;

    [Header("Search Settings")]
    [Tooltip("If true, searches in parent hierarchy. If false, searches in children or scene.")]
    [SerializeField] private bool searchInParent = true;
    [Tooltip("Tag to search for if target is not assigned. Leave empty to search entire scene.")]
    [SerializeField] private string searchTag = "";

    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = false;

    private void Awake()
    {
        // Find target if not manually assigned
        if (targetFlurry == null)
        {
            FindTargetFlurry();
        }

        // Validate target
        if (targetFlurry == null)
        {
            Debug.LogError($"❌ ABPRoseFlurryRemote ({gameObject.name}): Could not find ABPRoseFlurry component!");
            return;
        }

        if (enableDebugLogs)
        {
            Debug.Log($"✅ ABPRoseFlurryRemote ({gameObject.name}): Successfully found ABPRoseFlurry target!");
        }
    }

    /// <summary>
    /// Search order is parent (when enabled), then children, then the same object, then by tag,
    /// then the whole scene. GetComponentInParent and GetComponentInChildren already include this
    /// object, so the same-object step only matters when the parent search is disabled. The first
    /// match wins.
    /// </summary>
    private void FindTargetFlurry()
    {
        // Strategy 1: Look in parent hierarchy
        if (searchInParent)
        {
            targetFlurry = GetComponentInParent<ABPRoseFlurry>();
            if (targetFlurry != null)
            {
                if (enableDebugLogs)
                    Debug.Log("ABPRoseFlurryRemote: Found target in parent hierarchy.");
                return;
            }
        }

        // Strategy 2: Look in children
        targetFlurry = GetComponentInChildren<ABPRoseFlurry>();
        if (targetFlurry != null)
        {
            if (enableDebugLogs)
                Debug.Log("ABPRoseFlurryRemote: Found target in children.");
            return;
        }

        // Strategy 3: Look on the same GameObject
        targetFlurry = GetComponent<ABPRoseFlurry>();
        if (targetFlurry != null)
        {
            if (enableDebugLogs)
                Debug.Log("ABPRoseFlurryRemote: Found target on same GameObject.");
            return;
        }

        // Strategy 4: Search by tag
        if (!string.IsNullOrEmpty(searchTag))
        {
            // Checks only the first object with this tag; other objects with the same tag are not
            // searched.
            GameObject taggedObject = GameObject.FindGameObjectWithTag(searchTag);
            if (taggedObject != null)
            {
                targetFlurry = taggedObject.GetComponent<ABPRoseFlurry>();
                if (targetFlurry != null)
                {
                    if (enableDebugLogs)
                        Debug.Log($"ABPRoseFlurryRemote: Found target on GameObject with tag '{searchTag}'.");
                    return;
                }
            }
        }

        // Strategy 5: Search entire scene (last resort)
        targetFlurry = FindObjectOfType<ABPRoseFlurry>();
        if (targetFlurry != null)
        {
            if (enableDebugLogs)
                Debug.Log("ABPRoseFlurryRemote: Found target in scene.");
        }
    }

    /// <summary>
    /// Manually set the target ABPRoseFlurry to trigger
    /// </summary>
    /// <param name="flurry">The ABPRoseFlurry instance to target</param>
    public void SetTarget(ABPRoseFlurry flurry)
    {
        targetFlurry = flurry;
        if (enableDebugLogs)
            Debug.Log("ABPRoseFlurryRemote: Target manually set.");
    }

    /// <summary>
    /// Get the current target ABPRoseFlurry
    /// </summary>
    /// <returns>The current ABPRoseFlurry target (or null if none found)</returns>
    public ABPRoseFlurry GetTarget()
    {
        return targetFlurry;
    }

    /// <summary>
    /// Triggers the target's SpawnProjectile method with a specific projectile index
    /// </summary>
    /// <param name="projectileIndex">Index of the projectile prefab to use (-1 for random/default)</param>
    public void SpawnProjectile(int projectileIndex = -1)
    {
        if (ValidateTarget())
        {
            targetFlurry.SpawnProjectile(projectileIndex);
            if (enableDebugLogs)
                Debug.Log($"🌹 Remote: Spawned projectile (index: {projectileIndex})");
        }
    }

    /// <summary>
    /// Triggers the target's SpawnProjectileBurst method with specific projectile index
    /// </summary>
    /// <param name="count">Number of projectiles to spawn</param>
    /// <param name="projectileIndex">Index of the projectile prefab to use (-1 for random)</param>
    public void SpawnBurst(int count, int projectileIndex = -1)
    {
        if (ValidateTarget())
        {
            targetFlurry.SpawnProjectileBurst(count, projectileIndex);
            if (enableDebugLogs)
                Debug.Log($"🌹 Remote: Spawned burst of {count} projectiles (index: {projectileIndex})");
        }
    }

    /// <summary>
    /// Alternative method name for easier use in UnityEvents (backwards compatible)
    /// </summary>
    public void SpawnProjectile()
    {
        SpawnProjectile(-1);
    }

    /// <summary>
    /// Validates that we have a target ABPRoseFlurry
    /// </summary>
    /// <returns>True if target is valid, false otherwise</returns>
    private bool ValidateTarget()
    {
        // Retries the full search on every call while no target is found, so it logs and scans the
        // scene again each time.
        if (targetFlurry == null)
        {
            Debug.LogWarning($"⚠️ ABPRoseFlurryRemote ({gameObject.name}): Target ABPRoseFlurry is null! Attempting to find it...");
            FindTargetFlurry();
            
            if (targetFlurry == null)
            {
                Debug.LogError($"❌ ABPRoseFlurryRemote ({gameObject.name}): Cannot trigger - no ABPRoseFlurry target found!");
                return false;
            }
        }
        return true;
    }
}
