/*
 * Watches a PlayerMovement found in the scene and instantiates a configured prefab near the player
 * as a dash runs out or ends. Update polls IsDashing every frame and compares it with the previous
 * frame's value to find where a dash starts and stops, with wasDashing and hasSpawnedThisDash
 * carrying that state between frames. Each automatic spawn runs through a coroutine that waits the
 * extra delay, then reads the player position and dash direction at that moment to place, rotate
 * and optionally time-destroy the copy. ManualSpawn and the setters let other scripts spawn at
 * once or change settings at runtime.
 */
using UnityEngine;

/// <summary>
/// Gimmick that spawns a prefab at the end of each player dash/dodge
/// </summary>
public partial class DashSpawnGimmick : MonoBehaviour
{
    [Header("Spawn Settings")]
    [Tooltip("The prefab to spawn at the end of each dash")]
    public GameObject spawnPrefab;
    
    [Tooltip("Static offset from player position when spawning (in world units)")]
    public Vector3 spawnOffset = Vector3.zero;
    
    [Tooltip("Forward offset: How far ahead in the dash direction to spawn (in world units)")]
    public float forwardOffset = 0f;
    
    [Tooltip("Should the spawned object face the same direction as the dash?")]
    public bool faceDashDirection = true;
    
    [Tooltip("Should the spawned object be destroyed after a certain time?")]
    public bool autoDestroy = true;
    
    [Tooltip("Time before destroying the spawned object (in seconds)")]
    public float destroyTime = 5f;
    
    [Header("Timing")]
    [Tooltip("Spawn the prefab X seconds before the dash ends (0 = spawn exactly at dash end)")]
    public float spawnBeforeDashEnds = 0f;
    
    [Tooltip("Additional delay after calculating the spawn time (in seconds)")]
    public float additionalSpawnDelay = 0f;
    
    [Header("Debug")]
    [Tooltip("Enable debug logging for dash spawn gimmick")]
    public bool enableDebugLogging = true;
    
    /// <summary>
    /// Resolved once in Start, and every spawn path reads the player's position and dash direction
    /// from it.
    /// </summary>
    private PlayerMovement playerMovement;
    /// <summary>
    /// IsDashing from the previous Update, so false then true marks a dash start and true then
    /// false marks its end.
    /// </summary>
    private bool wasDashing = false;
    /// <summary>
    /// Set when the early check starts a spawn and cleared on a new dash, which keeps the early
    /// check from starting a coroutine on every remaining frame of the dash.
    /// </summary>
    private bool hasSpawnedThisDash = false;

    void Start()
    {
        // FindObjectOfType returns the first active instance it finds, so with several players
        // only one is watched.
        playerMovement = FindObjectOfType<PlayerMovement>();
        if (playerMovement == null)
        {
            Debug.LogError("DashSpawnGimmick: PlayerMovement not found in the scene!");
            // A disabled component gets no Update calls, so the gimmick stays idle without a
            // player.
            enabled = false;
            return;
        }

        if (enableDebugLogging)
        {
            Debug.Log("DashSpawnGimmick: Initialized. Spawn prefab: " + (spawnPrefab != null ? spawnPrefab.name : "Not assigned"));
        }
    }

    void Update()
    {
        if (!enabled || playerMovement == null) return;

        bool isDashing = playerMovement.IsDashing();
        
        // Reset the flag when a new dash starts
        if (!wasDashing && isDashing)
        {
            // The reset comes before the early check, so a dash whose remaining time is already
            // within spawnBeforeDashEnds on its first frame spawns in that same frame.
            hasSpawnedThisDash = false;
        }
        
        // Check if we should spawn early
        if (isDashing && !hasSpawnedThisDash)
        {
            float remainingDashTime = playerMovement.GetRemainingDashTime();
            
            // With spawnBeforeDashEnds 0.2, a frame reporting 0.25 waits, and the next frame
            // reporting 0.18 spawns.
            if (remainingDashTime <= spawnBeforeDashEnds)
            {
                // Time to spawn!
                hasSpawnedThisDash = true;
                // This path does not check spawnPrefab first, and the coroutine's own null check
                // after the delay covers it.
                StartCoroutine(SpawnPrefabDelayed());
            }
        }
        
        // Check if dash just ended
        if (wasDashing && !isDashing)
        {
            // Only spawn if we haven't spawned early (e.g., if spawnBeforeDashEnds = 0)
            if (!hasSpawnedThisDash || spawnBeforeDashEnds <= 0f)
            {
                OnDashEnded();
            }
        }

        // Must run last so the edge checks above compare against the previous frame.
        wasDashing = isDashing;
    }

    void OnDashEnded()
    {
        if (spawnPrefab == null)
        {
            if (enableDebugLogging)
            {
                Debug.LogWarning("DashSpawnGimmick: Spawn prefab not assigned!");
            }
            return;
        }

        StartCoroutine(SpawnPrefabDelayed());
    }

    System.Collections.IEnumerator SpawnPrefabDelayed()
    {
        // With no wait the coroutine runs straight through inside StartCoroutine, spawning in the
        // calling frame.
        if (additionalSpawnDelay > 0)
        {
            yield return new WaitForSeconds(additionalSpawnDelay);
        }

        // Checked again after the wait because SetSpawnPrefab may have cleared the prefab
        // meanwhile.
        if (spawnPrefab == null)
        {
            yield break;
        }

        // Get dash direction
        Vector2 dashDirection = playerMovement.GetDashDirection();
        
        // Calculate spawn position: player position + static offset + forward offset
        Vector3 spawnPosition = playerMovement.transform.position + spawnOffset;
        
        // Add forward offset based on dash direction
        if (forwardOffset != 0f && dashDirection.sqrMagnitude > 0f)
        {
            // The direction is not normalized here, so its length scales the offset: player at
            // (2,1,0), spawnOffset (0,0.5,0), direction (1,0) and forwardOffset 1.5 give
            // (3.5,1.5,0).
            Vector3 forwardDirection = new Vector3(dashDirection.x, dashDirection.y, 0f) * forwardOffset;
            spawnPosition += forwardDirection;
        }

        // Instantiate the prefab
        GameObject spawnedObject = Instantiate(spawnPrefab, spawnPosition, Quaternion.identity);

        // Orient the spawned object if requested
        if (faceDashDirection && dashDirection.sqrMagnitude > 0f)
        {
            // Atan2 measures from the +X axis, so (0,1) gives 90 and (-1,-1) gives -135, and
            // rotating about Z points the object's local +X along the dash.
            float angle = Mathf.Atan2(dashDirection.y, dashDirection.x) * Mathf.Rad2Deg;
            spawnedObject.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }

        // Auto-destroy if enabled
        if (autoDestroy && destroyTime > 0)
        {
            // With autoDestroy on but destroyTime zero or negative, the object is never scheduled
            // for removal.
            Destroy(spawnedObject, destroyTime);
        }

        if (enableDebugLogging)
        {
            Debug.Log($"DashSpawnGimmick: Spawned '{spawnPrefab.name}' at position {spawnPosition} with direction {dashDirection}");
        }
    }

    /// <summary>
    /// Call this to manually spawn the prefab
    /// </summary>
    public void ManualSpawn()
    {
        // Uses the same position rules as the coroutine but with no delay and no rotation, logs
        // even with enableDebugLogging off, and relies on playerMovement from Start.
        if (spawnPrefab == null)
        {
            Debug.LogWarning("DashSpawnGimmick: Cannot manually spawn - prefab not assigned!");
            return;
        }

        // Calculate spawn position: player position + static offset + forward offset
        Vector3 spawnPosition = playerMovement.transform.position + spawnOffset;
        
        // Add forward offset based on current dash direction
        Vector2 dashDirection = playerMovement.GetDashDirection();
        // The direction is read now rather than at a dash end, and a zero direction skips the
        // forward offset.
        if (forwardOffset != 0f && dashDirection.sqrMagnitude > 0f)
        {
            Vector3 forwardDirection = new Vector3(dashDirection.x, dashDirection.y, 0f) * forwardOffset;
            spawnPosition += forwardDirection;
        }
        
        GameObject spawnedObject = Instantiate(spawnPrefab, spawnPosition, Quaternion.identity);

        if (autoDestroy && destroyTime > 0)
        {
            Destroy(spawnedObject, destroyTime);
        }

        Debug.Log($"DashSpawnGimmick: Manually spawned '{spawnPrefab.name}' at position {spawnPosition}");
    }

    /// <summary>
    /// Set a new prefab to spawn
    /// </summary>
    public void SetSpawnPrefab(GameObject newPrefab)
    {
        // Also affects a coroutine still waiting out its delay, since that reads spawnPrefab only
        // afterward.
        spawnPrefab = newPrefab;
        if (enableDebugLogging)
        {
            Debug.Log($"DashSpawnGimmick: Spawn prefab changed to: {(spawnPrefab != null ? spawnPrefab.name : "null")}");
        }
    }

    /// <summary>
    /// Change auto-destroy settings
    /// </summary>
    public void SetAutoDestroy(bool enabled, float time = 5f)
    {
        // The parameter hides the component's enabled property here, so this sets autoDestroy only
        // and the component keeps running.
        autoDestroy = enabled;
        destroyTime = time;
        
        if (enableDebugLogging)
        {
            Debug.Log($"DashSpawnGimmick: Auto-destroy {(enabled ? "enabled" : "disabled")} with time {time}s");
        }
    }
}
