using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Advanced Boss Pattern that implements a single targeted grenade attack that targets the player.
/// Spawns a warning indicator at the player's initial position and throws a projectile (grenade) with an arc.
/// Ideal for boss mechanics involving precise targeted area attacks and artillery-like trajectories.
/// 
/// TRIGGERING ATTACKS:
/// To trigger a grenade attack, call the public method from your animation:
/// 
///     public void SpawnGrenade()
///     {
///         var grenadePattern = bossStateMachine.GetComponent<ABPSingleTargetedGrenade>();
///         if (grenadePattern != null && grenadePattern.IsPatternRunning)
///         {
///             grenadePattern.SpawnGrenade();
///         }
///     }
/// 
/// Or use the static helper method:
/// 
///     ABPSingleTargetedGrenade.RouteSpawnGrenade(gameObject);
/// 
/// ARC TRAJECTORY:
/// The projectile follows a parabolic arc trajectory defined by:
/// - flightTime: How long the projectile takes to reach the target
/// - arcHeight: The maximum height of the arc above the direct path
/// </summary>
public class ABPSingleTargetedGrenade : AdvancedBossPattern
{
    [Header("Animator Configuration")]
    [Tooltip("Animator component to trigger animation parameters")]
    [SerializeField] private Animator bossAnimator;
    
    [Tooltip("Animation parameter name to trigger when pattern starts")]
    [SerializeField] private string startAnimationParameter = "GrenadeStart";
    
    [Tooltip("Point where projectile is thrown from (shoot point)")]
    [SerializeField] private Transform shootPoint;
    
    [Header("Prefabs")]
    [Tooltip("Warning indicator that appears at target position")]
    [SerializeField] private GameObject warningPrefab;
    
    [Tooltip("Projectile object that follows the arc")]
    [SerializeField] private GameObject projectilePrefab;
    
    [Tooltip("How long warnings stay visible. Set to 0 to let the warning prefab handle its own lifetime.")]
    [SerializeField] private float warningDuration = 0f;
    
    [Header("Player Reference")]
    [Tooltip("Player transform to target. If not assigned, will auto-find by tag.")]
    [SerializeField] private Transform playerTransform;
    
    [Header("Projectile Motion")]
    [Tooltip("Time projectile takes to reach its target")]
    [SerializeField] private float projectileFlightTime = 1.2f;
    
    [Tooltip("Height of the projectile's arc")]
    [SerializeField] private float arcHeight = 4f;
    
    // Runtime variables
    private List<GameObject> activeBombs = new List<GameObject>();
    private List<GameObject> activeWarnings = new List<GameObject>();
    private List<Coroutine> activeCoroutines = new List<Coroutine>();
    private bool isCurrentlyActivePattern = false;
    private bool isGrenadeActive = false; // Track if a grenade attack is currently in progress

    protected override void OnPatternStart()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Starting Single Targeted Grenade pattern");
        }
        
        InitializeComponents();
        
        isCurrentlyActivePattern = true;
        isGrenadeActive = false;
        
        // Trigger animation - animation will use animation events to call SpawnGrenade()
        TriggerStartAnimation();
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Configuration - Flight Time: {projectileFlightTime}s, Arc Height: {arcHeight}");
        }
    }

    /// <summary>
    /// Spawning is driven by animation events, not this coroutine. The coroutine only holds the
    /// pattern open for patternDuration plus the time needed for the last grenade and warning to
    /// finish.
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Wait for full pattern duration - animations will handle spawning via animation events
        yield return new WaitForSeconds(patternDuration);
        
        // Wait a bit more to ensure all grenades complete their flight
        float maxWaitTime = warningDuration > 0 ? Mathf.Max(warningDuration, projectileFlightTime) : projectileFlightTime;
        yield return new WaitForSeconds(maxWaitTime);
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Pattern completed");
        }
    }

    protected override void OnPatternEnd()
    {
        isCurrentlyActivePattern = false;
        // Ending normally leaves any grenades still in flight and any warnings alive; only an
        // interrupt cleans them up.
        isGrenadeActive = false;
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Single Targeted Grenade pattern ended");
        }
    }

    protected override void OnPatternInterrupt()
    {
        isCurrentlyActivePattern = false;
        isGrenadeActive = false;
        // On interrupt, in-flight coroutines are stopped and bombs and warnings are destroyed so
        // nothing lands after the pattern is cut short.
        CleanupActiveObjects();
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Single Targeted Grenade pattern interrupted");
        }
    }

    private void InitializeComponents()
    {
        // Auto-find required components if not assigned
        if (bossAnimator == null)
        {
            bossAnimator = GetComponent<Animator>();
            if (bossAnimator == null)
            {
                bossAnimator = GetComponentInParent<Animator>();
            }
            
            if (enableDebugLogs)
            {
                if (bossAnimator != null)
                {
                    Debug.Log($"[{patternName}] Auto-found Animator: {bossAnimator.name}");
                }
                else
                {
                    Debug.LogWarning($"[{patternName}] Could not find Animator component on {gameObject.name} or its parents!");
                }
            }
        }
        
        // Find player if not assigned
        if (playerTransform == null)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null)
            {
                playerTransform = player.transform;
                if (enableDebugLogs)
                {
                    Debug.Log($"[{patternName}] Auto-found Player: {playerTransform.name}");
                }
            }
            else
            {
                Debug.LogWarning($"[{patternName}] Player not found! Cannot target player for grenade attack.");
            }
        }
        
        // Validate shoot point
        if (shootPoint == null)
        {
            shootPoint = transform;
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] Shoot point not assigned. Using self as shoot point.");
            }
        }
        
        // Validate prefabs
        if (warningPrefab == null)
        {
            Debug.LogWarning($"[{patternName}] Warning prefab not assigned. Warnings will be skipped.");
        }
        
        if (projectilePrefab == null)
        {
            Debug.LogError($"[{patternName}] Projectile prefab not assigned!");
        }
    }

    private void TriggerStartAnimation()
    {
        if (bossAnimator == null)
        {
            Debug.LogWarning($"[{patternName}] Cannot trigger animation - bossAnimator is null!");
            return;
        }
        
        if (string.IsNullOrEmpty(startAnimationParameter))
        {
            Debug.LogWarning($"[{patternName}] Animation parameter name is empty!");
            return;
        }
        
        if (!HasAnimatorParameter(bossAnimator, startAnimationParameter))
        {
            Debug.LogError($"[{patternName}] Animator parameter '{startAnimationParameter}' does not exist in animator!");
            return;
        }
        
        bossAnimator.SetTrigger(startAnimationParameter);
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] ✓ Successfully triggered animator parameter: {startAnimationParameter}");
        }
    }
    
    private bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        if (animator == null || string.IsNullOrEmpty(parameterName))
        {
            return false;
        }
        
        for (int i = 0; i < animator.parameterCount; i++)
        {
            if (animator.GetParameter(i).name == parameterName)
            {
                return true;
            }
        }
        
        return false;
    }

    /// <summary>
    /// Spawns a grenade attack at the player's current position.
    /// Is called from animation events during the pattern.
    /// </summary>
    public void SpawnGrenade()
    {
        // Block if pattern is not active or if there's already a grenade in progress
        if (!isCurrentlyActivePattern)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] SpawnGrenade called but pattern is not running - ignoring");
            }
            return;
        }
        
        // isGrenadeActive is set and cleared within the same synchronous ThrowGrenade call, so
        // this guard only blocks re-entry during that call, not a second event in a later frame.
        if (isGrenadeActive)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] Grenade already in progress - ignoring duplicate call");
            }
            return;
        }
        
        if (playerTransform == null)
        {
            Debug.LogWarning($"[{patternName}] Cannot spawn grenade - player transform is null!");
            return;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Spawning grenade from animation event at player position: {playerTransform.position}");
        }
        
        // The flag must be set before ThrowGrenade, which resets it at its end.
        isGrenadeActive = true;
        ThrowGrenade();
    }
    
    /// <summary>
    /// Static helper method to route SpawnGrenade calls to the active pattern.
    /// Can be called from animation events without needing a reference to this script.
    /// </summary>
    /// <param name="bossObject">The GameObject with the boss (typically SpawnPosition or root object)</param>
    public static void RouteSpawnGrenade(GameObject bossObject)
    {
        ABPSingleTargetedGrenade grenadePattern = GetActivePattern(bossObject);
        if (grenadePattern != null)
        {
            grenadePattern.SpawnGrenade();
        }
    }
    
    /// <summary>
    /// Finds the active grenade pattern on a boss GameObject.
    /// Checks the state machine first to ensure we find the currently active pattern.
    /// </summary>
    private static ABPSingleTargetedGrenade GetActivePattern(GameObject bossObject)
    {
        if (bossObject == null)
        {
            Debug.LogError($"ABPSingleTargetedGrenade: Boss object is null!");
            return null;
        }
        
        // First, try to find via state machine (most reliable)
        AdvancedBossStateMachine stateMachine = bossObject.GetComponent<AdvancedBossStateMachine>();
        if (stateMachine != null)
        {
            AdvancedBossPattern currentPattern = stateMachine.GetCurrentPattern();
            if (currentPattern != null)
            {
                // A current pattern of another type falls through to the component search rather
                // than returning null.
                if (currentPattern is ABPSingleTargetedGrenade grenadePattern)
                {
                    if (grenadePattern.enableDebugLogs)
                    {
                        Debug.Log($"[{grenadePattern.patternName}] GetActivePattern: Found active pattern via state machine - {grenadePattern.patternName} (IsRunning: {grenadePattern.IsPatternRunning})");
                    }
                    return grenadePattern;
                }
                else
                {
                    // Active pattern is not a grenade pattern - this is expected if another pattern is running
                    if (currentPattern != null)
                    {
                        Debug.LogWarning($"ABPSingleTargetedGrenade: State machine has active pattern '{currentPattern.PatternName}' but it's not an ABPSingleTargetedGrenade. Falling back to component search.");
                    }
                }
            }
            else
            {
                Debug.LogWarning($"ABPSingleTargetedGrenade: State machine returned null pattern. Falling back to component search.");
            }
        }
        
        // Fallback: Find pattern with active state
        ABPSingleTargetedGrenade[] patterns = bossObject.GetComponents<ABPSingleTargetedGrenade>();
        ABPSingleTargetedGrenade foundActive = null;
        int activeCount = 0;
        
        foreach (ABPSingleTargetedGrenade pattern in patterns)
        {
            if (pattern.IsPatternRunning)
            {
                activeCount++;
                if (foundActive == null)
                {
                    // When several components are running, the first in GetComponents order wins.
                    foundActive = pattern; // Track first active pattern
                }
            }
        }
        
        // If we found an active pattern, return it
        if (foundActive != null)
        {
            if (activeCount > 1)
            {
                Debug.LogWarning($"ABPSingleTargetedGrenade: Found {activeCount} running patterns! Using first one: {foundActive.patternName}");
            }
            else if (foundActive.enableDebugLogs)
            {
                Debug.Log($"[{foundActive.patternName}] GetActivePattern: Found active pattern via fallback - {foundActive.patternName}");
            }
            return foundActive;
        }
        
        // No running pattern found
        Debug.LogWarning($"ABPSingleTargetedGrenade: No active pattern found on {bossObject.name}. Found {patterns.Length} total ABPSingleTargetedGrenade components.");
        return null;
    }
    
    /// <summary>
    /// Public method that can be called from animation events on any GameObject.
    /// Automatically finds the active pattern and routes to it.
    /// </summary>
    public void AutoRouteSpawnGrenade()
    {
        // First check if this pattern is active
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] AutoRouteSpawnGrenade called (this pattern: {patternName}, IsRunning: {IsPatternRunning})");
        }
        
        // If this pattern is running, use it directly
        if (IsPatternRunning && isCurrentlyActivePattern)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] AutoRouteSpawnGrenade: This pattern is active, using it directly");
            }
            SpawnGrenade();
            return;
        }
        
        // Otherwise, try to find the active pattern
        ABPSingleTargetedGrenade activePattern = GetActivePattern(gameObject);
        if (activePattern != null)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] AutoRouteSpawnGrenade: Routing to active pattern '{activePattern.patternName}'");
            }
            activePattern.SpawnGrenade();
        }
        else
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] AutoRouteSpawnGrenade called but no active ABPSingleTargetedGrenade pattern found!");
            }
        }
    }

    /// <summary>
    /// Throws a grenade that targets the player's position.
    /// Spawns a warning at the player's position and creates a projectile that follows an arc trajectory.
    /// Resets isGrenadeActive flag after throw so next animation event can spawn another grenade.
    /// </summary>
    private void ThrowGrenade()
    {
        // Target player position at the moment of spawn (not during pattern setup)
        Vector2 targetPosition = playerTransform.position;
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Starting grenade throw to player position: {targetPosition}. Warning prefab: {(warningPrefab != null ? warningPrefab.name : "null")}");
        }
        
        // Spawn warning at target position
        if (warningPrefab != null)
        {
            // z is forced to 0 so the warning sits on the 2D plane regardless of the target's
            // depth.
            GameObject warning = Instantiate(warningPrefab, new Vector3(targetPosition.x, targetPosition.y, 0), Quaternion.identity);
            activeWarnings.Add(warning);
            
            // Let the warning prefab handle its own lifetime if warningDuration is 0
            // Otherwise destroy it manually after the specified duration
            if (warningDuration > 0)
            {
                // Warnings with a duration are destroyed by Unity but stay in activeWarnings as
                // destroyed references, which the null check in cleanup skips.
                Destroy(warning, warningDuration);
            }
            
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] Spawned warning at position {targetPosition}");
            }
        }
        else
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] Warning prefab is null, skipping warning");
            }
        }
        
        // Spawn grenade projectile that follows an arc
        if (projectilePrefab != null)
        {
            GameObject bomb = Instantiate(projectilePrefab, shootPoint.position, Quaternion.identity);
            activeBombs.Add(bomb);
            
            // The start point is copied now, so moving shootPoint during flight does not bend the
            // arc.
            Coroutine moveCoroutine = StartCoroutine(MoveInArc(bomb, shootPoint.position, targetPosition, arcHeight, projectileFlightTime));
            activeCoroutines.Add(moveCoroutine);
        }
        else
        {
            Debug.LogError($"[{patternName}] Projectile prefab is null! Cannot spawn grenade.");
        }
        
        // Reset flag after throw so next animation event can spawn another grenade
        // This allows multiple grenades in the same pattern cycle
        isGrenadeActive = false;
    }

    /// <summary>
    /// Moves a bomb/projectile along an arc trajectory from start to end position.
    /// </summary>
    private IEnumerator MoveInArc(GameObject projectile, Vector2 start, Vector2 end, float height, float duration)
    {
        float elapsed = 0f;
        Vector2 previousPos = start;

        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            // t can exceed 1 on the last frame (for example, elapsed 1.21 over 1.2 gives about
            // 1.008). Lerp clamps the horizontal position there, while sin goes slightly negative,
            // dipping the projectile just below the line before it is destroyed. A duration of 0
            // skips the loop and destroys the projectile at once.
            float t = elapsed / duration;

            // Lerp along horizontal path
            Vector2 horizontalPos = Vector2.Lerp(start, end, t);

            // Adjust for arc height
            float height_offset = Mathf.Sin(t * Mathf.PI) * height;
            horizontalPos.y += height_offset;

            if (projectile != null)
            {
                projectile.transform.position = horizontalPos;
                
                // Rotate projectile to face movement direction
                if (elapsed > 0)
                {
                    // The facing comes from the displacement since the last frame, so the
                    // projectile turns with the arc. Tiny steps are skipped to avoid jitter from
                    // normalizing near-zero vectors.
                    Vector2 direction = (horizontalPos - previousPos).normalized;
                    if (direction.magnitude > 0.01f)
                    {
                        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                        projectile.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                    }
                }
                
                previousPos = horizontalPos;
            }

            yield return null;
        }

        // Projectile reached target - destroy it
        if (projectile != null)
        {
            // Finished coroutines are never removed from activeCoroutines; stopping them later in
            // cleanup is harmless.
            activeBombs.Remove(projectile);
            Destroy(projectile);
        }
    }

    /// <summary>
    /// Clean up active objects when pattern is interrupted or destroyed
    /// </summary>
    private void CleanupActiveObjects()
    {
        // Stop all coroutines
        foreach (var coroutine in activeCoroutines)
        {
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
        }
        activeCoroutines.Clear();
        
        // Destroy active bombs
        foreach (var bomb in activeBombs)
        {
            if (bomb != null)
            {
                Destroy(bomb);
            }
        }
        activeBombs.Clear();
        
        // Destroy active warnings
        foreach (var warning in activeWarnings)
        {
            if (warning != null)
            {
                Destroy(warning);
            }
        }
        activeWarnings.Clear();
    }

    /// <summary>
    /// This also runs on scene unload or boss destruction, so spawned bombs and warnings do not
    /// outlive their owner.
    /// </summary>
    private void OnDestroy()
    {
        CleanupActiveObjects();
    }

    /// <summary>
    /// Visual debugging helper
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        // Draw shoot point
        if (shootPoint != null)
        {
            Gizmos.color = Color.green;
            Gizmos.DrawWireSphere(shootPoint.position, 0.3f);
        }
        
        // Draw player target
        if (playerTransform != null)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawLine(transform.position, playerTransform.position);
            Gizmos.DrawWireSphere(playerTransform.position, 0.5f);
        }
    }
}
