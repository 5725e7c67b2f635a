using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Area Bombardier Pattern - Boss pattern that throws bombs at random locations in a radius around the boss.
/// Bombs follow an arching trajectory and land at target positions with a warning indicator.
/// 
/// Setup:
/// 1. Create a GameObject for the bombardier
/// 2. Add this script as a component
/// 3. Assign pattern data, animator, and shoot point
/// 4. Assign warning and projectile prefabs
/// 5. Attach AdvancedBossStateMachine to the boss
/// </summary>
public class ABPAreaBombardier : AdvancedBossPattern
{
    [Header("Animator Configuration")]
    [Tooltip("Animator component to trigger animation parameters")]
    [SerializeField] private Animator bossAnimator;
    
    [Tooltip("Animation parameter name to trigger when pattern starts")]
    [SerializeField] private string startAnimationParameter = "BombardierStart";
    
    [Tooltip("Point where projectiles are thrown from (shoot point)")]
    [SerializeField] private Transform shootPoint;
    
    [Header("Prefabs")]
    [Tooltip("Warning indicator that appears at target position")]
    [SerializeField] private GameObject warningPrefab;
    
    [Tooltip("Projectile object that follows the arc")]
    [SerializeField] private GameObject projectilePrefab;
    
    [Tooltip("How long warnings stay visible. Set to 0 to let the warning prefab handle its own lifetime.")]
    [SerializeField] private float warningDuration = 0f;
    
    [Header("Position Validation")]
    [Tooltip("Collider2D to validate bomb landing positions. Valid positions are INSIDE this collider.")]
    [SerializeField] private Collider2D validAreaCollider;
    
    [Header("Bombardment Settings")]
    [Tooltip("Number of projectiles per attack sequence")]
    [SerializeField] private int projectilesPerAttack = 5;
    
    [Tooltip("Distance from self where projectiles will land")]
    [SerializeField] private float attackRadius = 8f;
    
    [Tooltip("Minimum radius where projectiles can land")]
    [SerializeField] private float minAttackRadius = 3f;
    
    [Tooltip("Minimum distance between projectile landing spots")]
    [SerializeField] private float minProjectileSpacing = 2f;
    
    [Tooltip("Maximum attempts to find suitable landing spot")]
    [SerializeField] private int maxPlacementAttempts = 20;
    
    [Tooltip("Time between throwing each projectile")]
    [SerializeField, Range(0f, 0.5f)] private float projectileSpacing = 0.1f;
    
    [Header("Projectile Motion")]
    [Tooltip("Time projectiles take to reach their target")]
    [SerializeField] private float projectileFlightTime = 1.2f;
    
    [Tooltip("Height of the projectile's arc")]
    [SerializeField] private float arcHeight = 4f;
    
    // Runtime state
    private List<GameObject> activeBombs = new List<GameObject>();
    private List<GameObject> activeWarnings = new List<GameObject>();
    /// <summary>
    /// Holds one handle per projectile flight so that an interrupt can stop the flights before
    /// their bombs are destroyed.
    /// </summary>
    private List<Coroutine> activeCoroutines = new List<Coroutine>();
    /// <summary>
    /// True only between OnPatternStart and end or interrupt. It gates SpawnGrenades so that late
    /// animation events are ignored.
    /// </summary>
    private bool isCurrentlyActivePattern = false;
    /// <summary>
    /// Blocks a second ThrowBombardment while one is still spawning. It is cleared when spawning
    /// finishes, not when the bombs land, so a later animation event can start another volley while
    /// earlier bombs are still in the air.
    /// </summary>
    private bool isBombardmentActive = false;
    
    /// <summary>
    /// Called when pattern starts - initialize components and begin bombardment
    /// </summary>
    protected override void OnPatternStart()
    {
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Starting Area Bombardier pattern");
        
        // Auto-find components if not assigned
        InitializeComponents();
        
        // Reset state
        isCurrentlyActivePattern = true;
        isBombardmentActive = false;
        
        // Trigger animator parameter to start attack animation
        TriggerStartAnimation();
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Configuration - Projectiles: {projectilesPerAttack}, Radius: {minAttackRadius}-{attackRadius}");
            Debug.Log($"[{patternName}] Flight Time: {projectileFlightTime}s, Arc Height: {arcHeight}");
        }
        
        // No immediate bombardment - wait for animation events to trigger SpawnGrenades
    }
    
    /// <summary>
    /// Main pattern execution coroutine - waits for pattern duration
    /// Bombardment is now triggered by animation event, not automatically
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Wait for pattern duration (grenades are spawned via animation events)
        yield return new WaitForSeconds(patternDuration);
        
        // Wait a bit more to let all projectiles land
        float totalWaitTime = warningDuration > 0 ? Mathf.Max(warningDuration, projectileFlightTime) : projectileFlightTime;
        // Extra wait covers the last bomb's flight; it is counted from the end of patternDuration,
        // so a bombardment started late in that window can still be in flight when this returns.
        // With warningDuration 0 only the flight time is waited, for example 1.2 seconds.
        yield return new WaitForSeconds(totalWaitTime);
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Pattern completed");
    }
    
    /// <summary>
    /// Called when pattern ends naturally
    /// </summary>
    protected override void OnPatternEnd()
    {
        isCurrentlyActivePattern = false;
        isBombardmentActive = false;
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Area Bombardier pattern ended");
    }
    
    /// <summary>
    /// Called when pattern is interrupted
    /// </summary>
    protected override void OnPatternInterrupt()
    {
        isCurrentlyActivePattern = false;
        isBombardmentActive = false;
        
        // Clean up any active bombs and warnings
        CleanupActiveObjects();
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Area Bombardier pattern interrupted");
    }
    
    // ==================== INITIALIZATION ====================
    
    /// <summary>
    /// Initialize components if not assigned
    /// </summary>
    private void InitializeComponents()
    {
        // Auto-find Animator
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
        
        // Auto-find shoot point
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
        
        // Validate area collider
        if (validAreaCollider == null && enableDebugLogs)
        {
            Debug.LogWarning($"[{patternName}] Valid area collider not assigned. Bombs may land anywhere!");
        }
    }
    
    /// <summary>
    /// Trigger the animator parameter to start the bombardment animation
    /// </summary>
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
        
        // Check if parameter exists before triggering
        if (!HasAnimatorParameter(bossAnimator, startAnimationParameter))
        {
            Debug.LogError($"[{patternName}] Animator parameter '{startAnimationParameter}' does not exist in animator!");
            return;
        }
        
        // Trigger the animation parameter
        bossAnimator.SetTrigger(startAnimationParameter);
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] ✓ Successfully triggered animator parameter: {startAnimationParameter}");
        }
    }
    
    /// <summary>
    /// Check if an Animator has a specific parameter
    /// </summary>
    private bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        if (animator == null || string.IsNullOrEmpty(parameterName))
            return false;
            
        for (int i = 0; i < animator.parameterCount; i++)
        {
            if (animator.GetParameter(i).name == parameterName)
                return true;
        }
        return false;
    }
    
    // ==================== ANIMATION EVENT METHODS ====================
    
    /// <summary>
    /// Method to be called by animation events to trigger bomb spawning
    /// Can be called directly from animation events: "SpawnGrenades"
    /// </summary>
    public void SpawnGrenades()
    {
        // Only spawn if this pattern is currently active
        if (!isCurrentlyActivePattern)
        {
            if (enableDebugLogs)
                Debug.Log($"[{patternName}] SpawnGrenades called but pattern is not running - ignoring");
            return;
        }
        
        // Prevent multiple simultaneous bombardments
        if (isBombardmentActive)
        {
            if (enableDebugLogs)
                Debug.LogWarning($"[{patternName}] Bombardment already in progress - ignoring duplicate call");
            return;
        }
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Spawning grenades from animation event (projectilesPerAttack: {projectilesPerAttack})");
        
        // Start the bombardment
        isBombardmentActive = true;
        // This spawning coroutine is not tracked in activeCoroutines, so an interrupt does not
        // stop it. It keeps spawning the remaining bombs after CleanupActiveObjects has run.
        StartCoroutine(ThrowBombardment());
    }
    
    /// <summary>
    /// Static method that automatically routes to the active ABPAreaBombardier pattern
    /// Can be called directly from animation events without needing to know which pattern is active
    /// </summary>
    public static void RouteSpawnGrenades(GameObject bossObject)
    {
        var activePattern = GetActivePattern(bossObject);
        if (activePattern != null)
        {
            activePattern.SpawnGrenades();
        }
    }
    
    /// <summary>
    /// Get the currently active ABPAreaBombardier pattern from the boss
    /// </summary>
    private static ABPAreaBombardier GetActivePattern(GameObject bossObject)
    {
        if (bossObject == null)
        {
            Debug.LogError("ABPAreaBombardier: Boss object is null!");
            return null;
        }
        
        // Check if boss has a state machine with current pattern
        var stateMachine = bossObject.GetComponent<AdvancedBossStateMachine>();
        if (stateMachine != null)
        {
            var currentPattern = stateMachine.GetCurrentPattern();
            if (currentPattern != null)
            {
                // Check if it's an ABPAreaBombardier
                if (currentPattern is ABPAreaBombardier areaBombardier)
                {
                    if (areaBombardier.enableDebugLogs)
                        Debug.Log($"[{areaBombardier.patternName}] GetActivePattern: Found active pattern via state machine - {areaBombardier.patternName} (Projectiles: {areaBombardier.projectilesPerAttack}, IsRunning: {areaBombardier.IsPatternRunning})");
                    return areaBombardier;
                }
                else
                {
                    Debug.LogWarning($"ABPAreaBombardier: State machine has active pattern '{currentPattern.PatternName}' but it's not an ABPAreaBombardier. Falling back to component search.");
                }
            }
            else
            {
                Debug.LogWarning($"ABPAreaBombardier: State machine returned null pattern. Falling back to component search.");
            }
        }
        
        // Fallback: find active pattern component (should only be one running)
        var patterns = bossObject.GetComponents<ABPAreaBombardier>();
        
        if (patterns.Length > 0)
        {
            string patternInfo = string.Join(", ", System.Array.ConvertAll(patterns, p => $"{p.patternName}(Running:{p.IsPatternRunning})"));
            Debug.Log($"ABPAreaBombardier: Found {patterns.Length} ABPAreaBombardier components: [{patternInfo}]");
        }
        
        // First, try to find a running pattern
        ABPAreaBombardier activePattern = null;
        // Counted only to warn when more than one component claims to be running; the first one
        // found still wins.
        int runningCount = 0;
        foreach (var pattern in patterns)
        {
            if (pattern.IsPatternRunning)
            {
                runningCount++;
                if (activePattern == null)
                {
                    activePattern = pattern;
                }
            }
        }
        
        // If we found a running pattern, return it
        if (activePattern != null)
        {
            if (runningCount > 1)
            {
                Debug.LogWarning($"ABPAreaBombardier: Found {runningCount} running patterns! Using first one: {activePattern.patternName} (Projectiles: {activePattern.projectilesPerAttack})");
            }
            else if (activePattern.enableDebugLogs)
            {
                Debug.Log($"[{activePattern.patternName}] GetActivePattern: Found active pattern via fallback - {activePattern.patternName} (Projectiles: {activePattern.projectilesPerAttack})");
            }
            return activePattern;
        }
        
        // If no running pattern was found, we can't route
        Debug.LogWarning($"ABPAreaBombardier: No active pattern found on {bossObject.name}. Found {patterns.Length} total ABPAreaBombardier components.");
        return null;
    }
    
    /// <summary>
    /// Auto-routing method that checks if THIS pattern is active, otherwise routes to the active pattern
    /// </summary>
    public void AutoRouteSpawnGrenades()
    {
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] AutoRouteSpawnGrenades called (this pattern: {patternName}, IsRunning: {IsPatternRunning}, projectilesPerAttack: {projectilesPerAttack})");
        
        // If this pattern is currently running, use it
        if (IsPatternRunning && isCurrentlyActivePattern)
        {
            if (enableDebugLogs)
                Debug.Log($"[{patternName}] AutoRouteSpawnGrenades: This pattern is active, using it directly (Projectiles: {projectilesPerAttack})");
            SpawnGrenades();
            return;
        }
        
        // Otherwise, find and use the active pattern
        var activePattern = GetActivePattern(gameObject);
        if (activePattern != null)
        {
            if (enableDebugLogs)
                Debug.Log($"[{patternName}] AutoRouteSpawnGrenades: Routing to active pattern '{activePattern.patternName}' (Projectiles: {activePattern.projectilesPerAttack})");
            activePattern.SpawnGrenades();
        }
        else
        {
            if (enableDebugLogs)
                Debug.LogWarning($"[{patternName}] AutoRouteSpawnGrenades called but no active ABPAreaBombardier pattern found!");
        }
    }
    
    // ==================== BOMBARDMENT LOGIC ====================
    
    /// <summary>
    /// Coroutine that spawns all projectiles with warnings and arcing motion
    /// </summary>
    private IEnumerator ThrowBombardment()
    {
        // Generate random target positions
        List<Vector2> targetPositions = GenerateTargetPositions();
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Starting bombardment with {targetPositions.Count} target positions (requested {projectilesPerAttack}). Warning prefab: {(warningPrefab != null ? warningPrefab.name : "null")}");
            if (targetPositions.Count != projectilesPerAttack)
            {
                Debug.LogWarning($"[{patternName}] ⚠️ Position count mismatch! Generated {targetPositions.Count} but requested {projectilesPerAttack}");
            }
        }
        
        // Spawn warning and projectile for each target
        for (int i = 0; i < targetPositions.Count; i++)
        {
            Vector2 targetPos = targetPositions[i];
            
            // Spawn warning at target position
            if (warningPrefab != null)
            {
                GameObject warning = Instantiate(warningPrefab, (Vector3)targetPos, Quaternion.identity);
                // Warnings are never removed from this list when they expire, so destroyed entries
                // stay in it until cleanup clears the list.
                activeWarnings.Add(warning);
                
                // Auto-destroy warning after duration (only if warningDuration > 0)
                // Otherwise, let the warning prefab handle its own destruction
                if (warningDuration > 0f)
                {
                    Destroy(warning, warningDuration);
                }
                
                if (enableDebugLogs)
                {
                    Debug.Log($"[{patternName}] Spawned warning {i + 1}/{targetPositions.Count} at position {targetPos}");
                }
            }
            else
            {
                if (enableDebugLogs)
                {
                    Debug.LogWarning($"[{patternName}] Warning prefab is null, skipping warning for projectile {i + 1}");
                }
            }
            
            // Spawn projectile that will follow arc to target
            if (projectilePrefab != null)
            {
                // The start position is captured once here. Flights do not follow shootPoint if
                // the boss moves afterwards.
                GameObject projectile = Instantiate(projectilePrefab, shootPoint.position, Quaternion.identity);
                activeBombs.Add(projectile);
                
                // Start coroutine to move projectile in an arc
                Coroutine moveCoroutine = StartCoroutine(MoveInArc(
                    projectile,
                    shootPoint.position,
                    targetPos,
                    arcHeight,
                    projectileFlightTime
                ));
                activeCoroutines.Add(moveCoroutine);
            }
            
            // Wait before spawning next projectile (unless it's the last one)
            if (i < targetPositions.Count - 1)
            {
                yield return new WaitForSeconds(projectileSpacing);
            }
        }
        
        // Reset bombardment flag
        isBombardmentActive = false;
    }
    
    /// <summary>
    /// Generate random positions within attack radius that are inside the valid area collider
    /// Ensures exactly projectilesPerAttack positions are generated per call
    /// </summary>
    private List<Vector2> GenerateTargetPositions()
    {
        List<Vector2> positions = new List<Vector2>();
        int attemptCount = 0;
        // The attempt budget is shared across all positions rather than per position. For example
        // 20 attempts times 5 projectiles gives 100 draws in total, so early positions may use up
        // tries that later ones needed.
        int maxTotalAttempts = maxPlacementAttempts * projectilesPerAttack; // Total attempts across all positions
        
        // Generate positions one by one until we have the exact amount
        while (positions.Count < projectilesPerAttack && attemptCount < maxTotalAttempts)
        {
            attemptCount++;
            Vector2 randomPos = GetRandomPositionInRing();
            
            // Check if this position is in the valid area
            if (IsPositionInValidArea(randomPos))
            {
                // Check spacing from existing positions
                bool validSpacing = true;
                foreach (Vector2 existing in positions)
                {
                    float distance = Vector2.Distance(randomPos, existing);
                    if (distance < minProjectileSpacing)
                    {
                        validSpacing = false;
                        break;
                    }
                }
                
                if (validSpacing)
                {
                    positions.Add(randomPos);
                }
            }
        }
        
        // If we still don't have enough positions, try fallback approaches
        if (positions.Count < projectilesPerAttack)
        {
            int needed = projectilesPerAttack - positions.Count;
            
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] Only found {positions.Count}/{projectilesPerAttack} valid positions after {attemptCount} attempts. Attempting to fill {needed} missing positions with fallback logic.");
            }
            
            // Try to fill missing positions with fallback logic
            // First try relaxed spacing, then any valid position with near-position fallback
            for (int i = 0, fallbackAdded = 0; fallbackAdded < needed && i < needed; i++)
            {
                // GetFallbackPosition searches its points in a fixed order with no randomness, so
                // repeated calls return the same point. After the first one, later fallbacks
                // usually fail the half-spacing check and drop to the last-resort branch.
                Vector2 fallback = GetFallbackPosition();
                bool hasSpacing = true;
                
                // Try to maintain some spacing, but be more lenient
                if (positions.Count > 0)
                {
                    foreach (Vector2 existing in positions)
                    {
                        // The spacing check is relaxed to half of minProjectileSpacing. For
                        // example with a spacing of 2, fallbacks only need to be 1 unit apart.
                        if (Vector2.Distance(fallback, existing) < minProjectileSpacing * 0.5f)
                        {
                            hasSpacing = false;
                            break;
                        }
                    }
                }
                
                // Add fallback if it has spacing OR if we're desperate (have no positions yet)
                if (hasSpacing || positions.Count == 0)
                {
                    positions.Add(fallback);
                    fallbackAdded++;
                    if (enableDebugLogs)
                    {
                        Debug.Log($"[{patternName}] Added fallback position {fallbackAdded}/{needed}");
                    }
                }
                else
                {
                    // Last resort: use a position near the boss, even if close to existing ones
                    Vector2 lastResort = (Vector2)transform.position + new Vector2(Random.Range(-minAttackRadius, minAttackRadius), Random.Range(-minAttackRadius, minAttackRadius));
                    positions.Add(lastResort);
                    fallbackAdded++;
                    if (enableDebugLogs)
                    {
                        Debug.Log($"[{patternName}] Added near position {fallbackAdded}/{needed} (fallback failed spacing check)");
                    }
                }
            }
        }
        
        // Final safety: ensure we always have at least one position
        if (positions.Count == 0)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] No valid positions found. Using single fallback position.");
            }
            positions.Add(GetFallbackPosition());
        }
        
        // Safety check: if we have MORE than requested (shouldn't happen, but just in case)
        if (positions.Count > projectilesPerAttack)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] Generated {positions.Count} positions but only {projectilesPerAttack} requested. Trimming to requested count.");
            }
            positions = positions.GetRange(0, projectilesPerAttack);
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Generated {positions.Count} target positions (requested {projectilesPerAttack})");
        }
        
        return positions;
    }
    
    /// <summary>
    /// Get a random position between minAttackRadius and attackRadius from boss
    /// </summary>
    private Vector2 GetRandomPositionInRing()
    {
        // Random angle and radius in the ring
        float angle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
        // The radius is picked uniformly, so points cluster toward the inner edge of the ring
        // rather than spreading evenly by area. If minAttackRadius is greater than attackRadius,
        // Random.Range still returns values between the two.
        float radius = Random.Range(minAttackRadius, attackRadius);
        
        Vector2 offset = new Vector2(
            Mathf.Cos(angle) * radius,
            Mathf.Sin(angle) * radius
        );
        
        return (Vector2)transform.position + offset;
    }
    
    /// <summary>
    /// Check if a world position is within the valid area collider
    /// </summary>
    private bool IsPositionInValidArea(Vector2 worldPosition)
    {
        if (validAreaCollider == null)
        {
            // If no collider assigned, allow all positions
            return true;
        }
        
        return validAreaCollider.OverlapPoint(worldPosition);
    }
    
    /// <summary>
    /// Get a fallback position that's guaranteed to be in the valid area (if collider exists)
    /// </summary>
    private Vector2 GetFallbackPosition()
    {
        if (validAreaCollider == null)
        {
            // No collider, return a position at the minimum attack radius
            return (Vector2)transform.position + (Vector2.right * minAttackRadius);
        }
        
        // Try to find any valid position on a circle around the boss
        float searchRadius = attackRadius * 2f; // Search a bit wider
        int searchAttempts = 50;
        
        for (int i = 0; i < searchAttempts; i++)
        {
            // Spaces the 50 samples 7.2 degrees apart, starting at angle 0 (to the right of the
            // boss) and sweeping counterclockwise.
            float angle = (float)i / searchAttempts * 360f * Mathf.Deg2Rad;
            Vector2 offset = new Vector2(
                Mathf.Cos(angle) * searchRadius,
                Mathf.Sin(angle) * searchRadius
            );
            
            Vector2 testPos = (Vector2)transform.position + offset;
            if (IsPositionInValidArea(testPos))
            {
                return testPos;
            }
        }
        
        // Absolute fallback - return collider center or boss position
        if (validAreaCollider != null)
        {
            // The bounds center is not guaranteed to lie inside the collider itself, for example
            // with concave or ring-shaped shapes.
            return validAreaCollider.bounds.center;
        }
        
        // Unreachable in practice, since a null collider already returned above.
        return (Vector2)transform.position + (Vector2.right * minAttackRadius);
    }
    
    /// <summary>
    /// Coroutine that moves a projectile in an arc from start to end position
    /// </summary>
    private IEnumerator MoveInArc(GameObject projectile, Vector2 start, Vector2 end, float height, float duration)
    {
        float elapsed = 0f;
        Vector2 previousPos = start;
        
        // A duration of zero or less skips the loop entirely, so the projectile is destroyed at
        // once without moving.
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            // t can slightly exceed 1 on the last frame, so the final position may overshoot the
            // end point a little rather than snap exactly to the target. Because sin of just over
            // pi is slightly negative, the bomb can also end a bit below the target.
            float t = elapsed / duration; // 0 to 1
            
            // Horizontal movement: lerp between start and end
            Vector2 horizontalPos = Vector2.Lerp(start, end, t);
            
            // Vertical movement: parabolic arc
            // sin(t * PI) gives us a smooth arc that peaks at middle (t=0.5)
            float verticalOffset = Mathf.Sin(t * Mathf.PI) * height;
            
            // Combine horizontal and vertical movement
            Vector2 currentPos = horizontalPos;
            // The arc offset is applied only on y in world space, so for targets straight above or
            // below the boss the arc is not visible; it only bends along the direction of travel.
            currentPos.y += verticalOffset;
            
            if (projectile != null)
            {
                projectile.transform.position = currentPos;
                
                // Calculate velocity for rotation (direction of movement)
                if (elapsed > 0)
                {
                    Vector2 moveDirection = (currentPos - previousPos).normalized;
                    // A zero vector's normalized result is zero, so this skips rotation on frames
                    // where the projectile did not move.
                    if (moveDirection.magnitude > 0.01f)
                    {
                        // Rotate projectile in the direction of movement
                        float angle = Mathf.Atan2(moveDirection.y, moveDirection.x) * Mathf.Rad2Deg;
                        projectile.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                    }
                }
                
                previousPos = currentPos;
            }
            
            yield return null;
        }
        
        // Projectile has reached target - destroy it
        if (projectile != null)
        {
            // Finished coroutines are never removed from activeCoroutines, so that list grows
            // across bombardments until an interrupt or destroy clears it.
            activeBombs.Remove(projectile);
            Destroy(projectile);
        }
    }
    
    /// <summary>
    /// Clean up all active bombs, warnings, and coroutines
    /// </summary>
    private void CleanupActiveObjects()
    {
        // Stop all coroutines
        foreach (Coroutine coroutine in activeCoroutines)
        {
            if (coroutine != null)
            {
                // Stopping the flights first keeps MoveInArc from running again against bombs that
                // are being destroyed below.
                StopCoroutine(coroutine);
            }
        }
        activeCoroutines.Clear();
        
        // Destroy all active bombs
        foreach (GameObject bomb in activeBombs)
        {
            if (bomb != null)
            {
                Destroy(bomb);
            }
        }
        activeBombs.Clear();
        
        // Destroy all active warnings
        foreach (GameObject warning in activeWarnings)
        {
            if (warning != null)
            {
                Destroy(warning);
            }
        }
        activeWarnings.Clear();
    }
    
    /// <summary>
    /// Clean up when object is destroyed
    /// </summary>
    private void OnDestroy()
    {
        CleanupActiveObjects();
    }
    
    /// <summary>
    /// Draw attack radius in editor
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        // Draw outer attack radius
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, attackRadius);
        
        // Draw inner minimum radius
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, minAttackRadius);
        
        // Draw valid area collider bounds
        if (validAreaCollider != null)
        {
            Gizmos.color = Color.cyan;
            Bounds bounds = validAreaCollider.bounds;
            Gizmos.DrawWireCube(bounds.center, bounds.size);
        }
        
        // Draw target positions during play mode
        if (Application.isPlaying && isCurrentlyActivePattern)
        {
            Gizmos.color = Color.green;
            // This draws a fresh random set on every gizmo repaint, so it shows a sample of
            // possible targets, not the real ones. With debug logs enabled it also logs each time
            // it runs.
            List<Vector2> targetPositions = GenerateTargetPositions();
            foreach (Vector2 pos in targetPositions)
            {
                Gizmos.DrawSphere((Vector3)pos, 0.3f);
                Gizmos.DrawLine(transform.position, (Vector3)pos);
            }
        }
    }
}
