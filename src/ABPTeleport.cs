using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Advanced Boss Pattern that teleports the boss to a position around the player.
/// The teleport position is a fixed distance from the player and must not overlap with any designated wall colliders.
/// When pattern starts, boss disappears and reappears at a valid position after a delay.
/// </summary>
public class ABPTeleport : AdvancedBossPattern
{
  [Header("Teleport Configuration")]
  [SerializeField, Tooltip("Fixed distance from player to teleport to")]
  private float teleportDistance = 5f;
  
  [SerializeField, Tooltip("Delay between boss disappearing and reappearing")]
  private float teleportDelay = 0.5f;
  
  [Header("Wall Detection")]
  [SerializeField, Tooltip("Designated GameObject(s) with colliders to check for collision. Teleport destination MUST be within these colliders")]
  private GameObject[] wallColliderObjects;
  
  [SerializeField, Tooltip("Distance margin to ensure teleport position is not too close to the edge of the collider")]
  private float wallDistanceMargin = 0.5f;
  
  [SerializeField, Tooltip("Number of retries to find a valid position before giving up")]
  [Range(1, 50)]
  private int maxRetries = 10;
  
  [Header("Teleport Effects")]
  [SerializeField, Tooltip("Effect object to spawn when boss disappears and reappears")]
  private GameObject teleportEffectPrefab;
  
  private Transform playerTransform;
  
  // Wall colliders (collected from assigned GameObjects)
  private List<Collider2D> wallColliders = new List<Collider2D>();
  private Vector3 originalPosition;
  private Vector3 teleportDestination;
  private bool teleportSuccessful;

  protected override void OnPatternStart()
  {
    // Colliders are gathered again on every start, so wall objects enabled or disabled since the
    // last run are picked up.
    InitializeComponents();
    
    // Store original position
    originalPosition = transform.position;
    
    // Find valid teleport destination
    teleportDestination = FindValidTeleportPosition();
    
    // Vector3.zero is the "not found" sentinel from FindValidTeleportPosition. A valid candidate
    // that lands exactly on the origin (zero Z included) is also taken as a failure here.
    if (teleportDestination == Vector3.zero)
    {
      // No valid position found after retries - end pattern immediately
      if (enableDebugLogs)
      {
        Debug.LogWarning($"ABPTeleport '{patternName}': Could not find valid teleport position after {maxRetries} retries. Pattern will end immediately.");
      }
      teleportSuccessful = false;
      // The execute coroutine ends immediately in this case
      return;
    }
    
    teleportSuccessful = true;
    
    if (enableDebugLogs)
    {
      Debug.Log($"ABPTeleport '{patternName}' started - Teleporting from {originalPosition} to {teleportDestination} (distance: {Vector3.Distance(originalPosition, teleportDestination):F2})");
    }
  }

  protected override void OnPatternEnd()
  {
    if (enableDebugLogs)
    {
      Debug.Log($"ABPTeleport '{patternName}' ended - Teleport successful: {teleportSuccessful}");
    }
  }

  protected override void OnPatternInterrupt()
  {
    // If interrupted, ensure boss stays at original position (don't teleport)
    if (teleportSuccessful && transform.position != originalPosition)
    {
      // Boss has left its original position, restore it
      transform.position = originalPosition;
      if (enableDebugLogs)
      {
        Debug.Log($"ABPTeleport '{patternName}' interrupted - Restored to original position");
      }
    }
  }

  protected override IEnumerator ExecutePatternCoroutine()
  {
    // If teleport wasn't successful, end immediately
    if (!teleportSuccessful)
    {
      if (enableDebugLogs)
      {
        Debug.LogWarning($"ABPTeleport '{patternName}': Ending pattern early - no valid teleport position found");
      }
      
      // End pattern immediately
      yield break;
    }
    
    float elapsedTime = 0f;
    
    // Spawn disappear effect at original position before teleporting
    if (teleportEffectPrefab != null)
    {
      Instantiate(teleportEffectPrefab, originalPosition, Quaternion.identity);
      if (enableDebugLogs)
      {
        Debug.Log($"ABPTeleport '{patternName}': Spawned disappear effect at {originalPosition}");
      }
    }
    
    // Wait for teleport delay (boss has disappeared)
    yield return new WaitForSeconds(teleportDelay);
    // The delay is counted as elapsed without measuring time. The total wait then comes out at
    // about patternDuration, e.g. 2s duration with 0.5s delay waits a further 1.5s.
    elapsedTime += teleportDelay;
    
    // Teleport to destination
    transform.position = teleportDestination;
    
    if (enableDebugLogs)
    {
      Debug.Log($"ABPTeleport '{patternName}': Teleported to {teleportDestination}");
    }
    
    // Spawn reappear effect at new position
    if (teleportEffectPrefab != null)
    {
      Instantiate(teleportEffectPrefab, teleportDestination, Quaternion.identity);
      if (enableDebugLogs)
      {
        Debug.Log($"ABPTeleport '{patternName}': Spawned reappear effect at {teleportDestination}");
      }
    }
    
    // Wait for remaining pattern duration (minus teleport delay)
    float remainingTime = patternDuration - elapsedTime;
    // If the duration is no longer than the delay, the move ends right after reappearing, and the
    // total time is teleportDelay.
    if (remainingTime > 0f)
    {
      if (enableDebugLogs)
      {
        Debug.Log($"ABPTeleport '{patternName}': Waiting for remaining duration: {remainingTime:F2}s (total: {patternDuration}s, elapsed: {elapsedTime:F2}s)");
      }
      yield return new WaitForSeconds(remainingTime);
    }
    else
    {
      if (enableDebugLogs)
      {
        Debug.LogWarning($"ABPTeleport '{patternName}': Pattern duration ({patternDuration}s) is less than or equal to teleport delay ({teleportDelay}s). No additional wait time.");
      }
    }
    
    if (enableDebugLogs)
    {
      Debug.Log($"ABPTeleport '{patternName}': Pattern completed successfully after {patternDuration}s");
    }
  }
  
  /// <summary>
  /// Initialize required components (find player, collect wall colliders, etc.)
  /// </summary>
  private void InitializeComponents()
  {
    // Find player
    if (playerTransform == null)
    {
      // The lookup happens only while no player is cached. A destroyed player compares equal to
      // null in Unity, so a new lookup follows.
      GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
      if (playerObject != null)
      {
        playerTransform = playerObject.transform;
      }
      else
      {
        Debug.LogError($"ABPTeleport '{patternName}': Player not found! Teleport will not work correctly.");
      }
    }
    
    // Collect wall colliders from assigned GameObjects
    CollectWallColliders();
  }
  
  /// <summary>
  /// Collects all Collider2D components from the assigned wall collider GameObjects
  /// </summary>
  private void CollectWallColliders()
  {
    // Clearing first stops repeated calls from adding the same collider twice.
    wallColliders.Clear();
    
    if (wallColliderObjects != null && wallColliderObjects.Length > 0)
    {
      foreach (GameObject obj in wallColliderObjects)
      {
        if (obj == null) continue;
        
        // Get all Collider2D components from this GameObject and its children
        Collider2D[] colliders = obj.GetComponentsInChildren<Collider2D>();
        foreach (Collider2D col in colliders)
        {
          // Colliders disabled at gather time are skipped. The validity check also skips any that
          // were disabled later.
          if (col != null && col.enabled)
          {
            wallColliders.Add(col);
          }
        }
      }
      
      if (enableDebugLogs)
      {
        Debug.Log($"ABPTeleport '{patternName}': Collected {wallColliders.Count} wall collider(s) from {wallColliderObjects.Length} object(s)");
      }
    }
    else
    {
      if (enableDebugLogs)
      {
        Debug.LogWarning($"ABPTeleport '{patternName}': No wall collider objects assigned! Wall checking will be disabled.");
      }
    }
  }

  /// <summary>
  /// Finds a valid teleport position around the player at a fixed distance.
  /// Returns Vector3.zero if no valid position found after all retries.
  /// </summary>
  private Vector3 FindValidTeleportPosition()
  {
    if (playerTransform == null)
    {
      Debug.LogError($"ABPTeleport '{patternName}': Cannot find teleport position - player transform is null!");
      return Vector3.zero;
    }
    
    Vector3 playerPosition = playerTransform.position;
    
    // Try to find a valid position with retries
    for (int attempt = 0; attempt < maxRetries; attempt++)
    {
      // Generate random angle (full 360 degrees)
      float randomAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
      
      // Calculate teleport position at fixed distance
      Vector3 direction = new Vector3(
        Mathf.Cos(randomAngle),
        Mathf.Sin(randomAngle),
        0f
      );
      
      // Every candidate lies on a circle of radius teleportDistance around the player. With 5 at
      // angle 90° the candidate is the player position plus (0, 5).
      Vector3 candidatePosition = playerPosition + direction * teleportDistance;
      
      // Preserve boss's Z position
      candidatePosition.z = transform.position.z;
      
      if (enableDebugLogs && attempt == 0)
      {
        Debug.Log($"ABPTeleport '{patternName}': Attempting to find valid position. Angle: {randomAngle * Mathf.Rad2Deg:F1}°, Direction: {direction}, Candidate: {candidatePosition}");
      }
      
      // Check if position is valid
      if (IsValidTeleportPosition(candidatePosition))
      {
        if (enableDebugLogs)
        {
          Debug.Log($"ABPTeleport '{patternName}': Found valid position on attempt {attempt + 1}/{maxRetries} at angle {randomAngle * Mathf.Rad2Deg:F1}°");
        }
        return candidatePosition;
      }
      else if (enableDebugLogs)
      {
        Debug.Log($"ABPTeleport '{patternName}': Attempt {attempt + 1}/{maxRetries} failed - position {candidatePosition} is invalid");
      }
    }
    
    // No valid position found after all retries
    if (enableDebugLogs)
    {
      Debug.LogWarning($"ABPTeleport '{patternName}': Could not find valid teleport position after {maxRetries} attempts");
    }
    
    return Vector3.zero; // Signal to end pattern immediately
  }

  /// <summary>
  /// Checks if a position is valid (within one of the designated wall colliders and not too close to edges)
  /// </summary>
  private bool IsValidTeleportPosition(Vector3 position)
  {
    // With no wall colliders collected, every candidate passes, so the first random angle is
    // always used.
    if (wallColliders == null || wallColliders.Count == 0)
    {
      // No walls defined, position is always valid
      return true;
    }
    
    Vector2 position2D = new Vector2(position.x, position.y);
    
    // Create a contact filter that includes all layers and both collider types
    ContactFilter2D filter = new ContactFilter2D();
    // NoFilter clears layer, depth and normal limits, so walls on any layer are found. The match
    // below is by collider identity, so other colliders in the result do no harm beyond filling
    // buffer slots.
    filter.NoFilter(); // Check all layers
    filter.useTriggers = true; // Include trigger colliders
    
    // Check if position is within any of the designated wall colliders
    foreach (Collider2D wallCollider in wallColliders)
    {
      if (wallCollider == null || !wallCollider.enabled)
        continue;
      
      // Check if the position is within the bounds of this collider
      Bounds bounds = wallCollider.bounds;
      // The AABB test is only a cheap pre-check; a point inside the bounds of a concave or rotated
      // shape may still lie outside it, so the OverlapPoint pass below decides.
      if (bounds.Contains(position))
      {
        // Use Physics2D.OverlapPoint with filter to verify point is actually inside collider geometry
        Collider2D[] overlaps = new Collider2D[10]; // Buffer for multiple overlaps
        // OverlapPoint fills at most the 10 slots of the buffer. If more than 10 colliders cover
        // the point, the wall collider may be cut off and the candidate rejected even though it
        // lies inside.
        int overlapCount = Physics2D.OverlapPoint(position2D, filter, overlaps);
        
        // Check if the overlapping collider is the expected one
        for (int i = 0; i < overlapCount; i++)
        {
          if (overlaps[i] == wallCollider)
          {
            // Check distance margin to avoid spawning too close to edges
            if (wallDistanceMargin > 0f)
            {
              // Use an 8-directional point check to see if position is not too close to any edge
              // This ensures the position has enough clearance in all directions
              
              bool tooCloseToEdge = false;
              
              // Check 8 directions (cardinal + diagonal)
              int directionCount = 8;
              for (int dir = 0; dir < directionCount; dir++)
              {
                // Samples at 0°, 45°, 90° and so on. With margin 0.5 the diagonal checks land at
                // about (0.354, 0.354) from the point. A thin spike of outside area between two
                // samples is not caught.
                float angle = dir * (360f / directionCount) * Mathf.Deg2Rad;
                Vector2 checkOffset = new Vector2(
                  Mathf.Cos(angle) * wallDistanceMargin,
                  Mathf.Sin(angle) * wallDistanceMargin
                );
                
                Vector2 checkPosition = position2D + checkOffset;
                
                // Check if the offset position is still within the collider
                Collider2D[] checkOverlaps = new Collider2D[10];
                int checkCount = Physics2D.OverlapPoint(checkPosition, filter, checkOverlaps);
                
                bool stillInside = false;
                for (int j = 0; j < checkCount; j++)
                {
                  // Each offset point must fall inside the same collider as the centre. A
                  // neighbouring wall collider covering the offset does not count, so two touching
                  // areas still need the margin on their shared seam.
                  if (checkOverlaps[j] == wallCollider)
                  {
                    stillInside = true;
                    break;
                  }
                }
                
                if (!stillInside)
                {
                  tooCloseToEdge = true;
                  break;
                }
              }
              
              if (tooCloseToEdge)
              {
                if (enableDebugLogs)
                {
                  Debug.Log($"ABPTeleport '{patternName}': Position {position} is invalid - too close to edge of collider: {wallCollider.name} (margin: {wallDistanceMargin})");
                }
                // Don't return true - continue checking the remaining overlaps and colliders
                continue;
              }
            }
            
            // Position is valid - within collider geometry and has enough margin
            if (enableDebugLogs)
            {
              Debug.Log($"ABPTeleport '{patternName}': Position {position} is valid - within collider: {wallCollider.name} (isTrigger: {wallCollider.isTrigger})");
            }
            return true;
          }
        }
      }
    }
    
    // Position not within any designated collider
    if (enableDebugLogs)
    {
      Debug.Log($"ABPTeleport '{patternName}': Position {position} is invalid - not within any designated collider");
    }
    return false;
  }
  
  /// <summary>
  /// Sets the teleport distance from player
  /// </summary>
  public void SetTeleportDistance(float distance)
  {
    teleportDistance = distance;
    
    if (enableDebugLogs)
    {
      Debug.Log($"ABPTeleport '{patternName}': Teleport distance set to {distance}");
    }
  }
  
  /// <summary>
  /// Sets the teleport delay
  /// </summary>
  public void SetTeleportDelay(float delay)
  {
    teleportDelay = delay;
    
    if (enableDebugLogs)
    {
      Debug.Log($"ABPTeleport '{patternName}': Teleport delay set to {delay}s");
    }
  }
  
  /// <summary>
  /// Sets the maximum retry attempts
  /// </summary>
  public void SetMaxRetries(int retries)
  {
    // This mirrors the inspector Range(1, 50), so at least one attempt is always made.
    maxRetries = Mathf.Clamp(retries, 1, 50);
    
    if (enableDebugLogs)
    {
      Debug.Log($"ABPTeleport '{patternName}': Max retries set to {maxRetries}");
    }
  }
  
  /// <summary>
  /// Sets the teleport effect prefab
  /// </summary>
  public void SetTeleportEffectPrefab(GameObject prefab)
  {
    teleportEffectPrefab = prefab;
    
    if (enableDebugLogs)
    {
      Debug.Log($"ABPTeleport '{patternName}': Teleport effect prefab set");
    }
  }
  
  /// <summary>
  /// Sets the wall collider GameObjects
  /// </summary>
  public void SetWallColliderObjects(GameObject[] wallObjects)
  {
    wallColliderObjects = wallObjects;
    // Re-gathering here makes the new objects take effect without waiting for the next pattern
    // start.
    CollectWallColliders();
    
    if (enableDebugLogs)
    {
      Debug.Log($"ABPTeleport '{patternName}': Wall collider objects set ({wallObjects?.Length ?? 0} objects, {wallColliders.Count} colliders)");
    }
  }
  
  /// <summary>
  /// Sets the wall distance margin
  /// </summary>
  public void SetWallDistanceMargin(float margin)
  {
    wallDistanceMargin = margin;
    
    if (enableDebugLogs)
    {
      Debug.Log($"ABPTeleport '{patternName}': Wall distance margin set to {margin}");
    }
  }

  /// <summary>
  /// Debug method to display current teleport configuration
  /// </summary>
  public void LogPatternConfiguration()
  {
    LogPatternInfo();
    
    Debug.Log($"Teleport Distance: {teleportDistance}");
    Debug.Log($"Teleport Delay: {teleportDelay}s");
    Debug.Log($"Max Retries: {maxRetries}");
    Debug.Log($"Wall Distance Margin: {wallDistanceMargin}");
    Debug.Log($"Wall Collider Objects Count: {wallColliderObjects?.Length ?? 0}");
    Debug.Log($"Wall Colliders Count: {wallColliders.Count}");
    Debug.Log($"Teleport Effect Prefab: {(teleportEffectPrefab != null ? teleportEffectPrefab.name : "None")}");
  }

  // Gizmo drawing to visualize teleport range and wall colliders (runs in editor)
  private void OnDrawGizmosSelected()
  {
    // The player is cached only once a pattern has started, so no gizmos are drawn until then.
    if (playerTransform == null)
      return;
    
    // Draw circle at teleport distance from player
    Gizmos.color = Color.cyan;
    Vector3 playerPos = playerTransform.position;
    playerPos.z = transform.position.z;
    
    int segments = 32;
    float angleStep = 360f / segments;
    
    Vector3 lastPoint = playerPos + new Vector3(teleportDistance, 0, 0);
    for (int i = 1; i <= segments; i++)
    {
      float angle = i * angleStep * Mathf.Deg2Rad;
      Vector3 newPoint = playerPos + new Vector3(
        Mathf.Cos(angle) * teleportDistance,
        Mathf.Sin(angle) * teleportDistance,
        0
      );
      Gizmos.DrawLine(lastPoint, newPoint);
      lastPoint = newPoint;
    }
    
    // Draw margin circle if set
    if (wallDistanceMargin > 0f)
    {
      Gizmos.color = Color.yellow;
      // This outer circle shows the margin distance only next to the teleport ring. The real edge
      // check is made against the wall colliders.
      lastPoint = playerPos + new Vector3(teleportDistance + wallDistanceMargin, 0, 0);
      for (int i = 1; i <= segments; i++)
      {
        float angle = i * angleStep * Mathf.Deg2Rad;
        Vector3 newPoint = playerPos + new Vector3(
          Mathf.Cos(angle) * (teleportDistance + wallDistanceMargin),
          Mathf.Sin(angle) * (teleportDistance + wallDistanceMargin),
          0
        );
        Gizmos.DrawLine(lastPoint, newPoint);
        lastPoint = newPoint;
      }
    }
  }
}
