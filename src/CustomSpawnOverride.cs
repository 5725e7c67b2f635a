/*
 * Shows a freshly instantiated enemy on screen. HandleSpawnSequence hides the object and waits for
 * the end of the frame. For enemies whose data asks for on-screen spawning, it then draws random
 * points inside the main orthographic camera's view until one passes validation or the attempt
 * budget runs out. Other spawn behaviours keep the caller's target position. If no point is found,
 * the enemy is destroyed instead of shown.
 */
using UnityEngine;
using System.Collections;

public class CustomSpawnOverride : MonoBehaviour
{
    [Header("Spawn Settings")]
    [Tooltip("Set how many times this enemy will try to find a valid spawn position")]
    [SerializeField] private int maxSpawnAttempts = 15;

    private EnemyStats enemyStats;
    private bool hasInitialized = false;

    void Awake()
    {
        // Cached once. If it is missing, the null-conditional reads below make the behaviour check
        // false, fall back to a radius of 1 and skip the player-distance check.
        enemyStats = GetComponent<EnemyStats>();
    }

    public IEnumerator HandleSpawnSequence(Vector3 targetPosition)
    {
        // Phase 1: Disable and reset position
        gameObject.SetActive(false);
        transform.position = Vector3.zero;

        yield return new WaitForEndOfFrame();
        
        Vector3 finalSpawnPosition = targetPosition;

        // Phase 2: Custom position logic using retry system
        if (enemyStats?.enemyData?.SpawnBehavior == EnemySpawnBehavior.OnScreen)
        {
            // Only OnScreen enemies are repositioned. A null enemyStats or enemyData makes the
            // comparison false, so targetPosition is used unchanged.
            Vector3? spawnPosition = AttemptSpawnWithRetries();
            
            if (spawnPosition == null)
            {
                Debug.LogWarning($"⚠️ {gameObject.name}: Failed to find valid spawn position after {maxSpawnAttempts} attempts - terminating spawn sequence");
                // The sequence ends here with the object still inactive and scheduled for
                // destruction, so it never appears.
                Destroy(gameObject); // Clean up the disabled GameObject
                yield break;
            }
            
            finalSpawnPosition = spawnPosition.Value;
            Debug.Log($"✅ {gameObject.name}: Successfully found spawn position at {finalSpawnPosition}");
        }

        // Phase 3: Enable and set final position
        gameObject.SetActive(true);
        transform.position = finalSpawnPosition;

        // Phase 4: Mark the spawn sequence as done
        hasInitialized = true;
    }

    private Vector3? AttemptSpawnWithRetries()
    {
        for (int attempt = 1; attempt <= maxSpawnAttempts; attempt++)
        {
            Vector3? position = AttemptSpawn();
            
            if (position != null)
            {
                Debug.Log($"✅ {gameObject.name}: Found valid position on attempt {attempt}/{maxSpawnAttempts}");
                return position;
            }
            
            Debug.Log($"🔄 {gameObject.name}: Spawn attempt {attempt}/{maxSpawnAttempts} failed, retrying...");
        }
        
        return null; // All attempts failed
    }

    public Vector3? AttemptSpawn()
    {
        Camera mainCamera = Camera.main;
        if(mainCamera == null) return null;

        float spawnZPosition = -1f;
        
        // Get spawn radius from EnemyData, default to 1 if no radius specified
        float spawnRadius = enemyStats?.enemyData?.SpawnSettings?.spawnRadius ?? 1f;
        
        // For an orthographic size of 5 and an aspect of 16/9, the view is 10 units high and about
        // 17.8 wide. With a radius of 1, the point lands within about ±7.9 of the camera's x and
        // ±4 of its y, so the radius stays inside the screen edge.
        float height = 2f * mainCamera.orthographicSize;
        float width = height * mainCamera.aspect;

        Vector3 cameraPosition = mainCamera.transform.position;

        // Get valid spawn position within camera view
        Vector3 spawnPosition = new Vector3(
            cameraPosition.x + UnityEngine.Random.Range(-width / 2f + spawnRadius, width / 2f - spawnRadius),
            cameraPosition.y + UnityEngine.Random.Range(-height / 2f + spawnRadius, height / 2f - spawnRadius),
            spawnZPosition
        );

        if (!IsValidSpawnPosition(spawnPosition))
        {
            return null; // Position failed validation
        }

        return spawnPosition; // Successfully found valid position
    }

    /// <summary>
    /// With no SpawnManager instance, the null-conditional yields null, which is not equal to
    /// false, so that check passes. The player check runs only for a positive minPlayerDistance,
    /// passes when no Player-tagged object exists, and measures in 2D, ignoring z.
    /// </summary>
    private bool IsValidSpawnPosition(Vector3 position)
    {
        // Check with SpawnManager validation
        if (SpawnManager.Instance?.ValidateSpawnPosition(position, gameObject.tag) == false)
        {
            return false;
        }

        // Minimum player distance check if enabled
        if (enemyStats?.enemyData?.SpawnSettings?.minPlayerDistance > 0)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null && Vector2.Distance(position, player.transform.position) < enemyStats.enemyData.SpawnSettings.minPlayerDistance)
            {
                return false;
            }
        }

        return true;
    }
}
