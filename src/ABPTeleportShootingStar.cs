using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Boss pattern that teleports the boss to a random position at the configured distance from the player that is within designated wall collider bounds,
/// then spawns a shooting star attack. The teleport position must be inside the bounds of the designated colliders with a distance margin.
/// </summary>
public class ABPTeleportShootingStar : AdvancedBossPattern
{
    [Header("Animator Configuration")]
    [SerializeField] private Animator bossAnimator;
    
    [SerializeField, Tooltip("Animator trigger parameter name to call at the start of the pattern")]
    private string startTriggerParameter = "TeleportShootingStarStart";
    
    [SerializeField, Tooltip("Animator trigger parameter name to call after teleportation is completed")]
    private string postTeleportTriggerParameter = "TeleportShootingStarPostTeleport";

    [Header("Teleport Configuration")]
    [SerializeField, Tooltip("Distance from player to teleport to")]
    private float teleportDistance = 5f;
    
    [SerializeField, Tooltip("Time to wait after first animator trigger before teleporting")]
    private float teleportDelayAfterStart = 1f;

    [Header("Wall Detection")]
    [SerializeField, Tooltip("Designated GameObject(s) with colliders to check for collision. Teleport destination MUST be within the bounds of these colliders")]
    private GameObject[] wallColliderObjects;
    
    [SerializeField, Tooltip("Distance margin to ensure teleport position is not too close to the edge of the collider bounds")]
    private float wallDistanceMargin = 0.5f;
    
    [SerializeField, Tooltip("Number of retries to find a valid position before giving up")]
    [Range(1, 50)]
    private int maxRetries = 10;

    [Header("Shooting Star Configuration")]
    [SerializeField, Tooltip("Prefab for the shooting star attack")]
    private GameObject shootingStarPrefab;
    
    [SerializeField, Tooltip("Time to wait after post-teleport trigger before spawning shooting star")]
    private float spawnDelayAfterPostTeleport = 0.5f;
    
    [SerializeField, Tooltip("Distance offset behind the boss where the shooting star will spawn. The shooting star spawns this distance away from the boss in the opposite direction from the player.")]
    private float spawnOffsetBehindBoss = 1f;

    [Header("Pattern End Configuration")]
    [SerializeField, Tooltip("Time to wait after shooting star is spawned before pattern ends")]
    private float endDelayAfterSpawn = 2f;

    [Header("Components")]
    [SerializeField] private FaceDirectionChecker faceDirectionChecker;

    // Internal state
    private Transform playerTransform;
    private Vector3 originalPosition;
    private Vector3 teleportDestination;
    private bool teleportSuccessful = false;
    private bool isCurrentlyActivePattern = false;
    private List<Collider2D> wallColliders = new List<Collider2D>();

    /// <summary>
    /// Called when the pattern starts execution
    /// </summary>
    protected override void OnPatternStart()
    {
        // Runs on every pattern start, so the wall collider list is recollected each time.
        // References that were already found are kept.
        InitializeComponents();
        // Recorded before any teleport so an interrupt can move the boss back.
        originalPosition = transform.position;
        isCurrentlyActivePattern = true;
        teleportSuccessful = false;

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}' started");
    }

    /// <summary>
    /// Called when the pattern ends naturally
    /// </summary>
    protected override void OnPatternEnd()
    {
        isCurrentlyActivePattern = false;

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}' ended");
    }

    /// <summary>
    /// Called when the pattern is interrupted
    /// </summary>
    protected override void OnPatternInterrupt()
    {
        isCurrentlyActivePattern = false;

        // Restore boss to original position if interrupted
        if (teleportSuccessful && transform.position != originalPosition)
        {
            transform.position = originalPosition;
            if (enableDebugLogs)
                Debug.Log($"ABPTeleportShootingStar '{patternName}' interrupted - Restored to original position");
        }

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}' interrupted");
    }

    /// <summary>
    /// Main pattern execution coroutine
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Update facing direction before starting
        UpdateFacingDirection();

        // Trigger first animator parameter at the start
        TriggerAnimation(startTriggerParameter);
        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Triggered start animation: {startTriggerParameter}");

        // Wait the configured delay before teleporting to allow wind-up animation to complete
        yield return new WaitForSeconds(teleportDelayAfterStart);

        // Find valid teleport position
        teleportDestination = FindValidTeleportPosition();
        
        // Vector3.zero is the failure sentinel from FindValidTeleportPosition, so a genuinely
        // valid destination at the world origin is also treated as failure and the pattern ends
        // without teleporting or spawning.
        if (teleportDestination == Vector3.zero)
        {
            if (enableDebugLogs)
                Debug.LogWarning($"ABPTeleportShootingStar '{patternName}': Could not find valid teleport position after {maxRetries} retries. Pattern will end immediately.");
            
            // Left false so OnPatternInterrupt has nothing to restore; the boss never moved from
            // originalPosition on this path.
            teleportSuccessful = false;
            yield break;
        }

        // Teleport to the destination
        teleportSuccessful = true;
        // The teleport is an instant position set, so any Rigidbody2D velocity or interpolation on
        // the boss is not reset here.
        transform.position = teleportDestination;
        
        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Teleported to {teleportDestination} (distance from player: {Vector3.Distance(playerTransform.position, teleportDestination):F2})");
        
        // Update facing direction after teleporting
        UpdateFacingDirection();
        
        // Trigger second animator parameter after teleportation
        TriggerAnimation(postTeleportTriggerParameter);
        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Triggered post-teleport animation: {postTeleportTriggerParameter}");

        // Wait the configured delay after post-teleport trigger before spawning shooting star
        yield return new WaitForSeconds(spawnDelayAfterPostTeleport);

        // Spawn the shooting star attack
        SpawnShootingStar();

        // Wait the configured delay before the pattern ends
        yield return new WaitForSeconds(endDelayAfterSpawn);

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Pattern completed");
    }

    /// <summary>
    /// Spawns the shooting star attack that moves from boss to player
    /// </summary>
    private void SpawnShootingStar()
    {
        if (shootingStarPrefab == null)
        {
            Debug.LogError($"ABPTeleportShootingStar '{patternName}': Cannot spawn shooting star - prefab is null!");
            return;
        }

        if (playerTransform == null)
        {
            Debug.LogError($"ABPTeleportShootingStar '{patternName}': Cannot spawn shooting star - player transform is null!");
            return;
        }

        Vector3 bossPosition = transform.position;
        Vector3 playerPosition = playerTransform.position;
        
        // Calculate direction from boss to player
        Vector3 directionToPlayer = (playerPosition - bossPosition).normalized;
        
        // Calculate spawn position: offset behind the boss (in the opposite direction from player)
        Vector3 spawnPosition = bossPosition - directionToPlayer * spawnOffsetBehindBoss;
        
        // Target position is the player's position
        Vector3 targetPosition = playerPosition;

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Spawning shooting star {spawnOffsetBehindBoss} units behind boss at {spawnPosition}, targeting {targetPosition}");

        // Instantiate the shooting star prefab
        GameObject shootingStarInstance = Object.Instantiate(shootingStarPrefab, spawnPosition, Quaternion.identity);
        
        // Get the ShootingStarAttackController component
        ShootingStarAttackController shootingStarController = shootingStarInstance.GetComponent<ShootingStarAttackController>();
        
        if (shootingStarController == null)
        {
            Debug.LogError($"ABPTeleportShootingStar '{patternName}': Shooting star prefab doesn't have ShootingStarAttackController component!");
            // Removes the instance because, without its controller, it would never be initialized
            // or moved.
            Object.Destroy(shootingStarInstance);
            return;
        }

        // Initialize the shooting star with spawn position and target position
        shootingStarController.Initialize(spawnPosition, targetPosition);

        if (enableDebugLogs)
        {
            float distanceToSpawn = Vector3.Distance(spawnPosition, targetPosition);
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Spawned shooting star from {spawnPosition} to {targetPosition} (distance: {distanceToSpawn:F2})");
        }
    }

    /// <summary>
    /// Finds a valid teleport position at the configured distance from the player that is within
    /// designated wall collider bounds with a distance margin
    /// </summary>
    private Vector3 FindValidTeleportPosition()
    {
        if (playerTransform == null)
        {
            Debug.LogError($"ABPTeleportShootingStar '{patternName}': Cannot find teleport position - player transform is null!");
            return Vector3.zero;
        }

        Vector3 playerPosition = playerTransform.position;

        // If no wall colliders are assigned, just return a position at the distance
        if (wallColliders == null || wallColliders.Count == 0)
            {
                // Generate a random position at the configured distance from player
                float randomAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
                Vector3 randomDirection = new Vector3(
                    Mathf.Cos(randomAngle),
                    Mathf.Sin(randomAngle),
                    0f
                );
                Vector3 simplePosition = playerPosition + randomDirection * teleportDistance;
                
                // Matches the boss's Z so the teleport changes only X and Y.
                simplePosition.z = transform.position.z;
                
                if (enableDebugLogs)
                    Debug.Log($"ABPTeleportShootingStar '{patternName}': No colliders assigned, using position at distance {teleportDistance} from player: {simplePosition}");
                
                return simplePosition;
            }

        // Try to find a valid position within collider bounds
        for (int attempt = 0; attempt < maxRetries; attempt++)
        {
            // Generate a random position at the configured distance from player
            float randomAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
            Vector3 randomDirection = new Vector3(
                Mathf.Cos(randomAngle),
                Mathf.Sin(randomAngle),
                0f
            );
            // Every candidate lies on a circle of radius teleportDistance around the player. For
            // example, with distance 5 and an angle of 90 degrees, a player at (2, 1) gives (2,
            // 6).
            Vector3 candidatePosition = playerPosition + randomDirection * teleportDistance;
            // The candidate keeps the boss's own Z rather than the player's, because
            // Bounds.Contains in IsValidTeleportPosition also tests Z against the collider bounds.
            candidatePosition.z = transform.position.z; // Keep boss at same Z depth
            
            if (enableDebugLogs && attempt == 0)
                Debug.Log($"ABPTeleportShootingStar '{patternName}': Attempting to find valid position. Angle: {randomAngle * Mathf.Rad2Deg:F1}°, Direction: {randomDirection}, Candidate: {candidatePosition}");
            
            // Check if position is within wall collider bounds with margin
            if (IsValidTeleportPosition(candidatePosition))
            {
                if (enableDebugLogs)
                    Debug.Log($"ABPTeleportShootingStar '{patternName}': Found valid position on attempt {attempt + 1}/{maxRetries} at angle {randomAngle * Mathf.Rad2Deg:F1}°");
                
                return candidatePosition;
            }
            
            // Log why this position was invalid (only log first few attempts to avoid spam)
            if (enableDebugLogs && attempt < 3)
            {
                Debug.Log($"ABPTeleportShootingStar '{patternName}': Attempt {attempt + 1}/{maxRetries} failed - position {candidatePosition} is invalid (not inside collider bounds)");
            }
        }

        // No valid position found after all retries
        if (enableDebugLogs)
            Debug.LogWarning($"ABPTeleportShootingStar '{patternName}': Could not find valid teleport position after {maxRetries} attempts");
        
        return Vector3.zero;
    }

    /// <summary>
    /// Checks if a position is valid for teleportation - must be within designated collider bounds with margin
    /// </summary>
    private bool IsValidTeleportPosition(Vector3 position)
    {
        // If no wall colliders are assigned, accept any position
        if (wallColliders == null || wallColliders.Count == 0)
        {
            return true;
        }

        // Check if position is within bounds of any designated collider
        // Position must be inside the collider bounds (not near the edges)
        foreach (Collider2D collider in wallColliders)
        {
            // The enabled state is checked again here because colliders may have been disabled
            // after they were collected at pattern start.
            if (collider == null || !collider.enabled)
                continue;

            Bounds colliderBounds = collider.bounds;
            
            // First check: Is the position inside the bounds (including edges)?
            if (colliderBounds.Contains(position))
            {
                // Second check: Is the position far enough from edges (with margin)?
                if (wallDistanceMargin > 0f)
                {
                    // Calculate distance to each edge
                    float distToLeft = position.x - colliderBounds.min.x;
                    float distToRight = colliderBounds.max.x - position.x;
                    float distToBottom = position.y - colliderBounds.min.y;
                    float distToTop = colliderBounds.max.y - position.y;
                    
                    // Check if distance to any edge is less than margin
                    if (distToLeft < wallDistanceMargin || distToRight < wallDistanceMargin || 
                        distToBottom < wallDistanceMargin || distToTop < wallDistanceMargin)
                    {
                        // Position is too close to edges, invalid due to margin
                        if (enableDebugLogs)
                            Debug.Log($"ABPTeleportShootingStar '{patternName}': Position {position} is invalid - too close to edge of collider bounds: {collider.name} (margin: {wallDistanceMargin})");
                        // A point too close to one collider's edge can still be accepted by a
                        // later collider in the list. Acceptance needs only one collider that
                        // contains it with margin.
                        continue;
                    }
                }
                
                // Position is inside bounds and far enough from edges - valid!
                if (enableDebugLogs)
                    Debug.Log($"ABPTeleportShootingStar '{patternName}': Position {position} is valid - within collider bounds: {collider.name}");
                return true;
            }
        }

        // Position is not within any designated collider bounds
        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Position {position} is invalid - not within any designated collider bounds");
        
        return false;
    }

    /// <summary>
    /// Triggers an animator trigger parameter if it exists
    /// </summary>
    private void TriggerAnimation(string parameterName)
    {
        if (bossAnimator == null)
        {
            if (enableDebugLogs)
                Debug.LogWarning($"ABPTeleportShootingStar '{patternName}': Cannot trigger animation - bossAnimator is null!");
            return;
        }

        if (string.IsNullOrEmpty(parameterName))
        {
            if (enableDebugLogs)
                Debug.LogWarning($"ABPTeleportShootingStar '{patternName}': Animator trigger parameter name is empty!");
            return;
        }

        // Check if animator has the parameter (as trigger)
        if (!HasAnimatorParameter(bossAnimator, parameterName))
        {
            // Logged even when debug logs are off, because a missing parameter means the animation
            // silently never plays.
            Debug.LogError($"ABPTeleportShootingStar '{patternName}': Animator parameter '{parameterName}' does not exist in animator!");
            return;
        }

        // Trigger the animation
        bossAnimator.SetTrigger(parameterName);
        
        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': ✓ Triggered animation: {parameterName}");
    }

    /// <summary>
    /// Updates facing direction using FaceDirectionChecker
    /// </summary>
    private void UpdateFacingDirection()
    {
        if (faceDirectionChecker != null)
        {
            // Called both before the wind-up and again after the teleport, since the player's side
            // relative to the boss can change with the new position.
            faceDirectionChecker.CheckAndUpdateFacing();
            if (enableDebugLogs)
                Debug.Log($"ABPTeleportShootingStar '{patternName}': Updated facing direction");
        }
    }

    /// <summary>
    /// Checks if animator has a parameter with the given name
    /// </summary>
    private bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        if (animator == null || string.IsNullOrEmpty(parameterName))
            return false;

        // A name match is enough here; the parameter's type is not checked, so a non-trigger
        // parameter with this name still passes to SetTrigger.
        foreach (AnimatorControllerParameter param in animator.parameters)
        {
            if (param.name == parameterName)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Initializes required components if not already assigned
    /// </summary>
    private void InitializeComponents()
    {
        // Initialize animator
        if (bossAnimator == null)
        {
            bossAnimator = GetComponent<Animator>();
            if (bossAnimator == null)
                bossAnimator = GetComponentInParent<Animator>();
            
            if (enableDebugLogs)
            {
                if (bossAnimator != null)
                    Debug.Log($"ABPTeleportShootingStar '{patternName}': Auto-found Animator: {bossAnimator.name}");
                else
                    Debug.LogWarning($"ABPTeleportShootingStar '{patternName}': Could not find Animator component!");
            }
        }

        // Initialize player reference
        if (playerTransform == null)
        {
            // Looked up by tag once and then cached. If the player object is destroyed and
            // replaced, playerTransform keeps pointing at the old reference.
            GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
            if (playerObj != null)
            {
                playerTransform = playerObj.transform;
            }
            else
            {
                Debug.LogError($"ABPTeleportShootingStar '{patternName}': Player not found! Pattern will not work correctly.");
            }
        }

        // Collect wall colliders from designated GameObjects
        CollectWallColliders();

        // Initialize FaceDirectionChecker
        if (faceDirectionChecker == null)
        {
            faceDirectionChecker = GetComponent<FaceDirectionChecker>();
            if (faceDirectionChecker == null)
                faceDirectionChecker = GetComponentInParent<FaceDirectionChecker>();
            if (faceDirectionChecker == null)
                faceDirectionChecker = GetComponentInChildren<FaceDirectionChecker>();
            
            if (enableDebugLogs)
            {
                if (faceDirectionChecker != null)
                    Debug.Log($"ABPTeleportShootingStar '{patternName}': Auto-found FaceDirectionChecker: {faceDirectionChecker.name}");
                else
                    Debug.LogWarning($"ABPTeleportShootingStar '{patternName}': FaceDirectionChecker not found. Facing direction will not be updated.");
            }
        }

        // Validate shooting star prefab
        if (shootingStarPrefab == null && enableDebugLogs)
        {
            Debug.LogWarning($"ABPTeleportShootingStar '{patternName}': Shooting star prefab is not assigned!");
        }
    }

    /// <summary>
    /// Collects Collider2D components from designated GameObjects and their children/grandchildren.
    /// This ensures teleport position must be within the actual collider bounds, not just the parent GameObject.
    /// </summary>
    private void CollectWallColliders()
    {
        // The list is rebuilt from scratch on each call, so stale colliders from earlier
        // assignments do not remain.
        wallColliders.Clear();

        if (wallColliderObjects == null || wallColliderObjects.Length == 0)
        {
            if (enableDebugLogs)
                Debug.LogWarning($"ABPTeleportShootingStar '{patternName}': No wall collider objects assigned! Wall checking will be disabled.");
            return;
        }

        // Collect all Collider2D components from designated GameObjects and their children
        foreach (GameObject wallObject in wallColliderObjects)
        {
            if (wallObject == null)
            {
                if (enableDebugLogs)
                    Debug.LogWarning($"ABPTeleportShootingStar '{patternName}': Found null GameObject in wallColliderObjects array");
                continue;
            }

            // First, check if the root object itself has a collider
            Collider2D rootCollider = wallObject.GetComponent<Collider2D>();
            // Colliders disabled at collection time are never added, even if they are enabled
            // later. Collection runs again on each pattern start and on SetWallColliderObjects.
            if (rootCollider != null && rootCollider.enabled)
            {
                wallColliders.Add(rootCollider);
                if (enableDebugLogs)
                    Debug.Log($"ABPTeleportShootingStar '{patternName}': Found Collider2D on root object '{wallObject.name}': {rootCollider.GetType().Name}, Bounds: {rootCollider.bounds}");
            }

            // Get ALL Collider2D components from this object and all its children/grandchildren
            // This ensures we find colliders even if they're nested deeper in the hierarchy
            Collider2D[] childColliders = wallObject.GetComponentsInChildren<Collider2D>();
            foreach (Collider2D collider in childColliders)
            {
                // Skip if we already added this collider (from the root check above)
                if (collider == rootCollider)
                    continue;
                
                if (collider != null && collider.enabled)
                {
                    wallColliders.Add(collider);
                    if (enableDebugLogs)
                        Debug.Log($"ABPTeleportShootingStar '{patternName}': Found Collider2D on child '{collider.gameObject.name}': {collider.GetType().Name}, Bounds: {collider.bounds}");
                }
            }

            // Warn if no colliders were found on this root object
            if (rootCollider == null || !rootCollider.enabled)
            {
                // The warning checks the raw child array, so disabled child colliders still count
                // as present and suppress it.
                if (childColliders == null || childColliders.Length == 0 || (childColliders.Length == 1 && childColliders[0] == rootCollider))
                {
                    Debug.LogWarning($"ABPTeleportShootingStar '{patternName}': GameObject '{wallObject.name}' has no enabled Collider2D components (neither on itself nor its children)!");
                }
            }
        }

        if (enableDebugLogs)
        {
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Collected {wallColliders.Count} wall collider(s) from {wallColliderObjects.Length} object(s)");
            // Log each collider's bounds for debugging
            if (wallColliders.Count > 0)
            {
                for (int i = 0; i < wallColliders.Count; i++)
                {
                    Collider2D col = wallColliders[i];
                    if (col != null)
                    {
                        Debug.Log($"ABPTeleportShootingStar '{patternName}': Collider {i + 1}: '{col.gameObject.name}' ({col.GetType().Name}), Enabled: {col.enabled}, Bounds: min={col.bounds.min}, max={col.bounds.max}, size={col.bounds.size}");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Set the animator trigger parameter name to call at the start (for debugging/testing)
    /// </summary>
    public void SetStartTriggerParameter(string parameterName)
    {
        startTriggerParameter = parameterName;

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Start trigger parameter set to '{parameterName}'");
    }

    /// <summary>
    /// Set the animator trigger parameter name to call after teleportation (for debugging/testing)
    /// </summary>
    public void SetPostTeleportTriggerParameter(string parameterName)
    {
        postTeleportTriggerParameter = parameterName;

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Post-teleport trigger parameter set to '{parameterName}'");
    }

    /// <summary>
    /// Set teleport distance (for debugging/testing)
    /// </summary>
    public void SetTeleportDistance(float distance)
    {
        teleportDistance = distance;

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Teleport distance set to {distance}");
    }

    /// <summary>
    /// Set teleport delay after start (for debugging/testing)
    /// </summary>
    public void SetTeleportDelayAfterStart(float delay)
    {
        teleportDelayAfterStart = delay;

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Teleport delay after start set to {delay}s");
    }

    /// <summary>
    /// Set delay after post-teleport trigger before spawning shooting star (for debugging/testing)
    /// </summary>
    public void SetSpawnDelayAfterPostTeleport(float delay)
    {
        spawnDelayAfterPostTeleport = delay;

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Spawn delay after post-teleport set to {delay}s");
    }

    /// <summary>
    /// Set delay after shooting star is spawned before pattern ends (for debugging/testing)
    /// </summary>
    public void SetEndDelayAfterSpawn(float delay)
    {
        endDelayAfterSpawn = delay;

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': End delay after spawn set to {delay}s");
    }

    /// <summary>
    /// Set shooting star prefab reference (for debugging/testing)
    /// </summary>
    public void SetShootingStarPrefab(GameObject prefab)
    {
        shootingStarPrefab = prefab;

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Shooting star prefab set");
    }

    /// <summary>
    /// Set spawn offset behind boss (for debugging/testing)
    /// </summary>
    public void SetSpawnOffsetBehindBoss(float offset)
    {
        spawnOffsetBehindBoss = offset;

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Spawn offset behind boss set to {offset}");
    }

    /// <summary>
    /// Set wall collider objects and refresh collider list (for debugging/testing)
    /// </summary>
    public void SetWallColliderObjects(GameObject[] wallObjects)
    {
        wallColliderObjects = wallObjects;
        // Re-collected immediately so that a change made mid-pattern takes effect on the next
        // validity check.
        CollectWallColliders();

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Wall collider objects set ({wallObjects?.Length ?? 0} objects, {wallColliders.Count} colliders)");
    }

    /// <summary>
    /// Set wall distance margin (for debugging/testing)
    /// </summary>
    public void SetWallDistanceMargin(float margin)
    {
        wallDistanceMargin = margin;

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Wall distance margin set to {margin}");
    }

    /// <summary>
    /// Set maximum retries (for debugging/testing)
    /// </summary>
    public void SetMaxRetries(int retries)
    {
        // Clamped to the same 1 to 50 range as the inspector Range attribute, so the retry loop
        // always runs at least once.
        maxRetries = Mathf.Clamp(retries, 1, 50);

        if (enableDebugLogs)
            Debug.Log($"ABPTeleportShootingStar '{patternName}': Max retries set to {maxRetries}");
    }

    /// <summary>
    /// Visualize teleport range in scene view
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        // Draw teleport distance as a circle around player
        if (playerTransform == null)
        {
            // Searched for in the editor as well, so the gizmo can draw without the pattern having
            // run. The found reference is cached into the same field the pattern uses.
            GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
            if (playerObj != null)
                playerTransform = playerObj.transform;
            else
                return;
        }

        Gizmos.color = Color.cyan;
        Vector3 playerPosition = playerTransform.position;
        // The circle is drawn at the boss's Z, matching the depth the teleport candidates use.
        playerPosition.z = transform.position.z;

        // Draw circle outline for teleport range
        int segments = 32;
        // With 32 segments, each step spans 11.25 degrees. The loop runs up to i == segments so
        // the last point returns to firstPoint and closes the circle.
        float angleStep = 360f / segments;
        Vector3 firstPoint = playerPosition + new Vector3(teleportDistance, 0f, 0f);
        
        Vector3 prevPoint = firstPoint;
        for (int i = 1; i <= segments; i++)
        {
            float angle = i * angleStep * Mathf.Deg2Rad;
            Vector3 currentPoint = playerPosition + new Vector3(
                Mathf.Cos(angle) * teleportDistance,
                Mathf.Sin(angle) * teleportDistance,
                0f
            );
            Gizmos.DrawLine(prevPoint, currentPoint);
            prevPoint = currentPoint;
        }
    }
}
