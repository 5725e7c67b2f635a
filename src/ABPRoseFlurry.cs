using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the Flurry animation bool and the particle object on for patternDuration. Projectiles come
/// only from external calls to SpawnProjectile or SpawnProjectileBurst, typically made by
/// ABPRoseFlurryRemote from animation events.
/// </summary>
public class ABPRoseFlurry : AdvancedBossPattern
{
    [SerializeField] private string animationBool = "Flurry";
    [Header("Animation")]
    [SerializeField] private Animator animator;

    [Header("Projectile Settings")]
    [SerializeField] private GameObject[] projectilePrefabs;
    [SerializeField] private Transform[] spawnPoints;
    [Header("Spawn Settings")]
    [SerializeField] private Vector2 spawnOffset = Vector2.zero;

    [Header("Legacy Support")]
    [Tooltip("Legacy single prefab support. If projectilePrefabs array is empty, this will be used.")]
    [SerializeField] private GameObject projectilePrefab;

    [Header("Visual Effects")]
    [Tooltip("GameObject with Particle System that will be enabled when pattern starts and disabled when pattern ends.")]
    [SerializeField] private GameObject particleSystemObject;

    protected override void OnPatternStart()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"🌹 Starting Rose Flurry pattern (duration: {patternDuration}s)");
        }

        // Get animator if not assigned
        if (animator == null)
        {
            animator = GetComponent<Animator>();
            if (animator == null)
            {
                animator = GetComponentInParent<Animator>();
            }
        }

        // Set animator bool parameter
        if (animator != null && !string.IsNullOrEmpty(animationBool))
        {
            // Check if parameter exists and is a bool type
            bool parameterExists = false;
            bool isBoolType = false;

            // SetBool on a missing parameter would only produce a runtime warning from Unity. This
            // scan reports a missing name and a wrong type as separate cases.
            foreach (AnimatorControllerParameter param in animator.parameters)
            {
                if (param.name == animationBool)
                {
                    parameterExists = true;
                    isBoolType = param.type == AnimatorControllerParameterType.Bool;
                    break;
                }
            }

            if (parameterExists && isBoolType)
            {
                animator.SetBool(animationBool, true);
                if (enableDebugLogs)
                {
                    Debug.Log($"✓ Set animator bool parameter '{animationBool}' to true");
                }
            }
            else if (parameterExists && !isBoolType)
            {
                Debug.LogWarning($"ABPRoseFlurry: Animator parameter '{animationBool}' exists but is not a bool type!");
            }
            else
            {
                Debug.LogWarning($"ABPRoseFlurry: Animator parameter '{animationBool}' does not exist!");
            }
        }

        // Enable particle system
        if (particleSystemObject != null)
        {
            particleSystemObject.SetActive(true);
            if (enableDebugLogs)
            {
                Debug.Log($"✓ Enabled particle system object: {particleSystemObject.name}");
            }
        }
    }

    /// <summary>
    /// No spawning happens here; the duration alone decides how long the animation and particles
    /// stay on.
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Wait for the pattern duration
        // This pattern doesn't spawn projectiles itself - it relies on remote triggers
        yield return new WaitForSeconds(patternDuration);

        if (enableDebugLogs)
        {
            Debug.Log("🌹 Rose Flurry pattern completed");
        }
    }

    /// <summary>
    /// Clears the bool without the parameter check done at start, so a missing parameter produces
    /// Unity's own warning here.
    /// </summary>
    protected override void OnPatternEnd()
    {
        // Reset animator bool parameter
        if (animator != null && !string.IsNullOrEmpty(animationBool))
        {
            animator.SetBool(animationBool, false);
            if (enableDebugLogs)
            {
                Debug.Log($"✓ Set animator bool parameter '{animationBool}' to false");
            }
        }

        // Disable particle system
        if (particleSystemObject != null)
        {
            particleSystemObject.SetActive(false);
            if (enableDebugLogs)
            {
                Debug.Log($"✓ Disabled particle system object: {particleSystemObject.name}");
            }
        }

        if (enableDebugLogs)
        {
            Debug.Log("🌹 Ending Rose Flurry pattern");
        }
    }

    protected override void OnPatternInterrupt()
    {
        // Reset animator bool parameter even on interrupt
        if (animator != null && !string.IsNullOrEmpty(animationBool))
        {
            animator.SetBool(animationBool, false);
            if (enableDebugLogs)
            {
                Debug.Log($"✓ Set animator bool parameter '{animationBool}' to false (interrupted)");
            }
        }

        // Disable particle system even on interrupt
        if (particleSystemObject != null)
        {
            particleSystemObject.SetActive(false);
            if (enableDebugLogs)
            {
                Debug.Log($"✓ Disabled particle system object: {particleSystemObject.name} (interrupted)");
            }
        }

        if (enableDebugLogs)
        {
            Debug.Log("🌹 Rose Flurry pattern interrupted");
        }
    }

    /// <summary>
    /// Public method to be called by animation events or remote triggers to spawn curving projectiles
    /// Call this from animation events or other patterns
    /// </summary>
    /// <param name="projectileIndex">Index of the projectile prefab to use (-1 for default/random)</param>
    public void SpawnProjectile(int projectileIndex = -1)
    {
        SpawnCurvingProjectile(-1, projectileIndex);
    }

    /// <summary>
    /// Spawns a curving projectile from the specified spawn point
    /// </summary>
    /// <param name="spawnPointIndex">Index of spawn point to use (-1 for random)</param>
    /// <param name="projectileIndex">Index of the projectile prefab to use (-1 for default/random)</param>
    private void SpawnCurvingProjectile(int spawnPointIndex = -1, int projectileIndex = -1)
    {
        // Get the projectile prefab to use
        GameObject prefabToSpawn = GetProjectilePrefab(projectileIndex);
        
        if (prefabToSpawn == null)
        {
            Debug.LogWarning("ABPRoseFlurry: No projectile prefab available!");
            return;
        }

        // Calculate spawn position
        Vector3 spawnPosition = transform.position; // Default to boss position

        // If spawn points are available, use them
        if (spawnPoints != null && spawnPoints.Length > 0)
        {
            // An index of -1 or any out-of-range value falls back to a random spawn point instead
            // of failing.
            if (spawnPointIndex >= 0 && spawnPointIndex < spawnPoints.Length)
            {
                spawnPosition = spawnPoints[spawnPointIndex].position;
            }
            else
            {
                // Random spawn point
                int randomIndex = spawnPoints.Length > 1 ? UnityEngine.Random.Range(0, spawnPoints.Length) : 0;
                // The offset is in world space and is added even when there are no spawn points,
                // in which case the base is the boss position.
                spawnPosition = spawnPoints[randomIndex].position;
            }
        }

        // Apply spawn offset
        spawnPosition += (Vector3)spawnOffset;

        // Spawn the projectile (rotation is handled by the prefab itself)
        Instantiate(prefabToSpawn, spawnPosition, Quaternion.identity);

        if (enableDebugLogs)
        {
            Debug.Log($"🌹 Spawned curving projectile (index: {projectileIndex}) at {spawnPosition}");
        }
    }

    /// <summary>
    /// Gets a projectile prefab based on index or returns a random one
    /// </summary>
    /// <param name="projectileIndex">Index of the projectile prefab to get (-1 for random/default)</param>
    /// <returns>Projectile prefab to spawn</returns>
    private GameObject GetProjectilePrefab(int projectileIndex)
    {
        // If we have multiple prefabs, use those
        if (projectilePrefabs != null && projectilePrefabs.Length > 0)
        {
            // Filter out null entries
            GameObject[] validPrefabs = Array.FindAll(projectilePrefabs, p => p != null);
            
            if (validPrefabs.Length == 0)
            {
                // Fallback to legacy prefab
                return projectilePrefab;
            }

            // If specific index requested
            if (projectileIndex >= 0)
            {
                if (projectileIndex < validPrefabs.Length)
                {
                    return validPrefabs[projectileIndex];
                }
                else
                {
                    // An out-of-range request degrades to the first valid prefab instead of
                    // failing.
                    Debug.LogWarning($"ABPRoseFlurry: Projectile index {projectileIndex} is out of range (max: {validPrefabs.Length - 1}). Using first available.");
                    return validPrefabs[0];
                }
            }
            else
            {
                // Random selection
                int randomIndex = validPrefabs.Length > 1 ? UnityEngine.Random.Range(0, validPrefabs.Length) : 0;
                return validPrefabs[randomIndex];
            }
        }

        // Fallback to legacy single prefab
        return projectilePrefab;
    }

    /// <summary>
    /// Alternative method to spawn multiple projectiles in a burst
    /// </summary>
    /// <param name="count">Number of projectiles to spawn</param>
    /// <param name="projectileIndex">Index of the projectile prefab to use (-1 for random)</param>
    public void SpawnProjectileBurst(int count, int projectileIndex = -1)
    {
        // A count of zero or less spawns nothing. Each projectile picks its own random spawn point
        // and, with index -1, its own random prefab.
        for (int i = 0; i < count; i++)
        {
            SpawnCurvingProjectile(-1, projectileIndex); // Random spawn point
        }
    }
}
