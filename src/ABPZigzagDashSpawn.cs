/*
 * Drives a boss through a number of cycles. In each cycle it moves the boss toward the player
 * along a path angled off to alternating sides, lets it settle, fires an animator trigger and
 * spawns a prefab after a delay. ExecutePatternCoroutine runs each cycle in order:
 * ExecuteZigzagDashPhase moves the transform directly each frame, WaitForBossToStop waits for it
 * to settle, and then TriggerDistanceReachedAnimation fires and SpawnAfterDelay starts as a
 * separate coroutine. The phases rely on OnPatternStart having run first, because
 * InitializeComponents there fills the player, animator and facing references they read.
 * SpawnSlash can also be called from an animation event or a state behaviour, and it spawns only
 * while isCurrentlyActivePattern is true; OnPatternStart sets that flag and OnPatternEnd and
 * OnPatternInterrupt clear it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Advanced Boss Pattern: Zigzag Dash with Spawn.
/// Zigzag dash toward player with configurable angle deviation, then spawn prefab after a delay or via animation event.
/// </summary>
public class ABPZigzagDashSpawn : AdvancedBossPattern
{
    [Header("Animator Configuration")]
    [SerializeField] private Animator bossAnimator;

    [Header("Spawn Configuration")]
    [SerializeField] 
    [Tooltip("Prefab to spawn via animation event")]
    private GameObject spawnPrefab;
    
    [SerializeField]
    [Tooltip("Spawn point transform where prefab will be instantiated")]
    private Transform spawnPoint;

    [Header("Zigzag Dash Settings")]
    [SerializeField]
    [Tooltip("Deviation angle in degrees (45° = diagonal)")]
    private float zigzagAngle = 45f;

    [SerializeField]
    [Tooltip("Time to move in one direction before switching")]
    private float segmentDuration = 0.5f;

    [SerializeField]
    [Tooltip("Time to wait after changing direction")]
    private float dashCooldown = 0.3f;

    [SerializeField]
    [Tooltip("Speed of the zigzag dash movement")]
    private float dashSpeed = 10f;

    [SerializeField]
    [Tooltip("Duration of the zigzag dash phase before checking distance")]
    private float zigzagPhaseDuration = 5f;

    [Header("Distance Check Settings")]
    [SerializeField]
    [Tooltip("Distance threshold to check when boss stops")]
    private float distanceCheckThreshold = 5f;

    [SerializeField]
    [Tooltip("Time to wait after boss stops before checking distance")]
    private float stopCheckDelay = 0.2f;

    [SerializeField]
    [Tooltip("Velocity threshold to consider boss as stopped")]
    private float stopVelocityThreshold = 0.1f;

    [SerializeField]
    [Tooltip("Time to wait after triggering distance reached animation before starting next cycle or ending pattern")]
    private float distanceReachedWaitTime = 2f;

    [Header("Spawn Timing")]
    [SerializeField]
    [Tooltip("Time delay after triggering distance reached animation before automatically spawning the prefab")]
    private float spawnDelayAfterAnimation = 0.5f;

    [Header("Components")]
    [SerializeField] private Rigidbody2D bossRigidbody;
    [SerializeField] private FaceDirectionChecker faceDirectionChecker;
    [SerializeField] private SpriteRenderer bossSpriteRenderer;
    
    /// <summary>
    /// Found by the "Player" tag in InitializeComponents, and again in SpawnSlash if still null;
    /// while it is null, the dash phase stops at once and CheckDistanceToPlayer returns false.
    /// </summary>
    private Transform playerTransform;
    /// <summary>
    /// Both timers are reset by OnPatternStart and at the top of each cycle, and advanced only
    /// inside ExecuteZigzagDashPhase.
    /// </summary>
    private float segmentTimer = 0f;
    private float cooldownTimer = 0f;
    /// <summary>
    /// Gate read by SpawnSlash, so animation events or state callbacks arriving outside a run spawn
    /// nothing.
    /// </summary>
    private bool isCurrentlyActivePattern = false;
    
    // Pattern cycle settings
    [Header("Pattern Cycle Settings")]
    [SerializeField]
    [Tooltip("Number of times this pattern will cycle")]
    private int cycleCount = 3;
    
    [SerializeField]
    [Tooltip("Animator trigger parameter name to call on each dash")]
    private string dashTriggerParameter = "Dash";
    
    [SerializeField]
    [Tooltip("Animator trigger parameter name to call when distance threshold is reached")]
    private string distanceReachedTriggerParameter = "DistanceReached";
    
    private int currentCycle = 0;

    /// <summary>
    /// True selects the perpendicular (-y, x), the left-hand side of the toward-player direction;
    /// it starts true each cycle and flips at each segment end.
    /// </summary>
    private bool isZiggingLeft = true;
    /// <summary>
    /// Previous-frame position for the speed estimate in WaitForBossToStop; the cycle loop also
    /// writes it, but the dash phase keeps its own previousPosition instead.
    /// </summary>
    private Vector2 lastPosition;
    private float stopCheckTimer = 0f;
    private bool isCheckingDistance = false;
    
    /// <summary>
    /// Handle to the pending SpawnAfterDelay run, kept so a new cycle or the end of the pattern can
    /// stop it; SpawnAfterDelay clears it once it has spawned.
    /// </summary>
    private Coroutine spawnTimerCoroutine;

    /// <summary>
    /// Resets per-run state and marks the pattern active so SpawnSlash calls are accepted;
    /// ExecutePatternCoroutine repeats the timer resets at the top of each cycle.
    /// </summary>
    protected override void OnPatternStart()
    {
        // Initialize components first
        InitializeComponents();
        
        // Reset all timing values
        segmentTimer = 0f;
        cooldownTimer = 0f;
        isZiggingLeft = true;
        currentCycle = 0;
        isCheckingDistance = false;
        stopCheckTimer = 0f;
        
        // Reset position tracking
        lastPosition = transform.position;
        isCurrentlyActivePattern = true;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPZigzagDashSpawn '{patternName}' started - Cycles: {cycleCount}");
        }
    }
    
    /// <summary>
    /// Stopping the timer here means a spawn still waiting on spawnDelayAfterAnimation never
    /// happens once the pattern has ended.
    /// </summary>
    protected override void OnPatternEnd()
    {
        isCurrentlyActivePattern = false;
        isCheckingDistance = false;
        
        if (spawnTimerCoroutine != null)
        {
            StopCoroutine(spawnTimerCoroutine);
            spawnTimerCoroutine = null;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPZigzagDashSpawn '{patternName}' ended");
        }
    }
    
    /// <summary>
    /// Same teardown as OnPatternEnd; only the log text differs.
    /// </summary>
    protected override void OnPatternInterrupt()
    {
        isCurrentlyActivePattern = false;
        isCheckingDistance = false;
        
        if (spawnTimerCoroutine != null)
        {
            StopCoroutine(spawnTimerCoroutine);
            spawnTimerCoroutine = null;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPZigzagDashSpawn '{patternName}' interrupted");
        }
    }

    /// <summary>
    /// With the defaults and no early exit, each cycle takes up to 5 s of dash phase, about 0.2 s
    /// of stop check, 2 s of wait and a 0.5 s gap, with the spawn landing 0.5 s after the trigger.
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        currentCycle = 0;
        
        // Loop for cycleCount number of times
        while (currentCycle < cycleCount)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"ABPZigzagDashSpawn '{patternName}' - Starting cycle {currentCycle + 1}/{cycleCount}");
            }

            // Reset timers for each cycle
            segmentTimer = 0f;
            cooldownTimer = 0f;
            isZiggingLeft = true;
            isCheckingDistance = false;
            stopCheckTimer = 0f;
            lastPosition = transform.position;

            // Phase 1: Zigzag dash toward player
            yield return ExecuteZigzagDashPhase();

            lastPosition = transform.position;

            // Wait for boss to stop
            yield return StartCoroutine(WaitForBossToStop());
            
            // Update facing direction after stopping
            UpdateFacingDirection();
            
            TriggerDistanceReachedAnimation();
            
            // Start spawn timer coroutine (delay after animation)
            if (spawnTimerCoroutine != null)
            {
                StopCoroutine(spawnTimerCoroutine);
            }
            spawnTimerCoroutine = StartCoroutine(SpawnAfterDelay());
            
            // Wait for distance reached wait time before next cycle
            yield return new WaitForSeconds(distanceReachedWaitTime);
            
            // Wait a bit before next cycle (if not the last cycle)
            if (currentCycle < cycleCount - 1)
            {
                yield return new WaitForSeconds(0.5f); // Small delay before next cycle
            }
            
            // Increment cycle counter
            currentCycle++;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPZigzagDashSpawn '{patternName}' - All cycles completed");
        }
    }

    /// <summary>
    /// Each frame, the phase either counts down a cooldown while standing still, or advances the
    /// segment timer and moves the transform. It ends when phaseTimer reaches zigzagPhaseDuration
    /// or the player is gone, or early once the boss is measured as still and within
    /// distanceCheckThreshold.
    /// </summary>
    private IEnumerator ExecuteZigzagDashPhase()
    {
        float phaseTimer = 0f;
        Vector2 previousPosition = transform.position;
        float checkDistanceTimer = 0f;
        // Speed is displacement since previousPosition divided by this fixed 0.1 s, although the
        // accumulated time can run slightly past it. At the default 0.1 threshold, moving less
        // than 0.01 units between checks counts as stopped.
        float checkDistanceInterval = 0.1f;

        while (phaseTimer < zigzagPhaseDuration)
        {
            if (playerTransform == null)
            {
                Debug.LogWarning($"ABPZigzagDashSpawn '{patternName}': Player not found!");
                yield break;
            }

            // Update cooldown timer
            if (cooldownTimer > 0f)
            {
                cooldownTimer -= Time.deltaTime;
                // phaseTimer counts cooldown frames too, so with the defaults each 0.8 s of phase
                // holds only 0.5 s of motion.
                phaseTimer += Time.deltaTime;
                
                // During cooldown, still check distance
                checkDistanceTimer += Time.deltaTime;
                if (checkDistanceTimer >= checkDistanceInterval)
                {
                    checkDistanceTimer = 0f;
                    Vector2 currentPosition = transform.position;
                    float movementSpeed = Vector2.Distance(currentPosition, previousPosition) / checkDistanceInterval;
                    
                    // Check if boss stopped and is in range during cooldown
                    if (movementSpeed < stopVelocityThreshold && CheckDistanceToPlayer())
                    {
                        if (enableDebugLogs)
                        {
                            Debug.Log($"ABPZigzagDashSpawn '{patternName}': Boss stopped and in range, ending zigzag phase early");
                        }
                        yield break; // End current cycle
                    }
                    
                    previousPosition = currentPosition;
                }
                
                yield return null;
                // Continue skips the movement code below, so the boss stays put for the whole
                // cooldown.
                continue;
            }

            // Update segment timer (only when cooldown is 0)
            segmentTimer += Time.deltaTime;

            // Toggle zigzag direction once the segment duration has elapsed
            if (segmentTimer >= segmentDuration)
            {
                // Reset to 0 rather than reduced by segmentDuration, so any time that overshot the
                // segment is dropped.
                segmentTimer = 0f;
                
                // Update facing direction BEFORE switching zigzag direction
                UpdateFacingDirection();
                
                // Toggle zigzag direction
                isZiggingLeft = !isZiggingLeft;
                
                // Arms the pause; the movement code below still runs once this frame, already in
                // the new direction.
                cooldownTimer = dashCooldown;
                checkDistanceTimer = 0f;
                previousPosition = transform.position;
                
                // Trigger dash animation
                TriggerDashAnimation();
                
                // Check if boss is in range after direction change (when cooldown = 0)
                if (dashCooldown <= 0f)
                {
                    // Wait a bit for animation
                    yield return new WaitForSeconds(0.05f);
                    
                    // The 0.05 s wait above is not added to phaseTimer, so in this mode each
                    // switch stretches the phase by that much.
                    if (CheckDistanceToPlayer())
                    {
                        if (enableDebugLogs)
                        {
                            Debug.Log($"ABPZigzagDashSpawn '{patternName}': Boss in range after dash segment (cooldown=0), ending zigzag phase early");
                        }
                        yield break; // End current cycle
                    }
                }
            }
            
            // If dash cooldown = 0, check distance during movement
            if (dashCooldown <= 0f)
            {
                // With no cooldown the boss keeps moving at dashSpeed, so this stop test passes
                // only when the step between checks is tiny, for example with a dashSpeed below
                // stopVelocityThreshold.
                checkDistanceTimer += Time.deltaTime;
                if (checkDistanceTimer >= checkDistanceInterval)
                {
                    checkDistanceTimer = 0f;
                    Vector2 currentPosition = transform.position;
                    float movementSpeed = Vector2.Distance(currentPosition, previousPosition) / checkDistanceInterval;
                    
                    // Check if boss stopped and is in range during movement (when cooldown = 0)
                    if (movementSpeed < stopVelocityThreshold && CheckDistanceToPlayer())
                    {
                        if (enableDebugLogs)
                        {
                            Debug.Log($"ABPZigzagDashSpawn '{patternName}': Boss stopped and in range during movement (cooldown=0), ending zigzag phase early");
                        }
                        yield break; // End current cycle
                    }
                    
                    previousPosition = currentPosition;
                }
            }

            // Calculate zigzag direction
            Vector2 toPlayer = ((Vector2)playerTransform.position - (Vector2)transform.position).normalized;
            // Rotating toPlayer by 90° counterclockwise gives its left-hand side; negating it
            // gives the right.
            Vector2 perpendicular = new Vector2(-toPlayer.y, toPlayer.x); // Perpendicular to toPlayer
            Vector2 zigzagDirection = isZiggingLeft ? perpendicular : -perpendicular;

            // Rotate zigzag direction by angle
            float angleRad = zigzagAngle * Mathf.Deg2Rad;
            // A unit forward vector and a unit sideways vector weighted by cos and sin already sum
            // to length 1. If the boss stands exactly on the player, toPlayer normalizes to zero
            // and the boss does not move that frame.
            Vector2 finalDirection = (toPlayer * Mathf.Cos(angleRad) + zigzagDirection * Mathf.Sin(angleRad)).normalized;

            // Move boss
            Vector2 movement = finalDirection * dashSpeed * Time.deltaTime;
            // Moves the transform directly; every speed check in this class compares positions
            // rather than reading a physics velocity.
            transform.position = (Vector2)transform.position + movement;

            phaseTimer += Time.deltaTime;
            yield return null;
        }
    }

    /// <summary>
    /// Gives up after 3 s of frame time. On the first pass, current and lastPosition are read in
    /// the same frame, so the speed is 0; with a positive stopVelocityThreshold the method waits
    /// stopCheckDelay and returns. Only a threshold of 0 or less keeps it polling until the cap.
    /// </summary>
    private IEnumerator WaitForBossToStop()
    {
        float checkTimer = 0f;
        float maxWaitTime = 3f; // Maximum 3 seconds to wait for boss to stop
        Vector2 currentPosition = transform.position;
        lastPosition = currentPosition;

        while (checkTimer < maxWaitTime)
        {
            Vector2 current = transform.position;
            float deltaTime = Time.deltaTime;
            // Skips the division on a zero-length frame, such as when timeScale is 0; checkTimer
            // then does not advance either.
            if (deltaTime > 0f)
            {
                Vector2 velocity = (current - lastPosition) / deltaTime;
                float speed = velocity.magnitude;
                
                if (speed < stopVelocityThreshold)
                {
                    // Boss stopped, wait a bit before checking distance
                    yield return new WaitForSeconds(stopCheckDelay);
                    lastPosition = transform.position; // Reset position after stop check delay
                    break;
                }
            }
            
            lastPosition = current;
            checkTimer += Time.deltaTime;
            yield return null;
        }
        
        // Always reset position tracking at the end
        lastPosition = transform.position;
    }

    /// <summary>
    /// The comparison is inclusive: at the default threshold of 5, a boss exactly 5 units away
    /// counts as in range. With no player, the boss is never in range.
    /// </summary>
    private bool CheckDistanceToPlayer()
    {
        if (playerTransform == null)
        {
            return false;
        }

        float distance = Vector2.Distance(transform.position, playerTransform.position);
        return distance <= distanceCheckThreshold;
    }

    /// <summary>
    /// Fires at each side switch, checking the animator, the name and the parameter's existence in
    /// that order; only the missing-parameter case logs even with debug logs off.
    /// </summary>
    private void TriggerDashAnimation()
    {
        if (bossAnimator == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPZigzagDashSpawn '{patternName}': Cannot trigger dash animation - bossAnimator is null!");
            }
            return;
        }

        if (string.IsNullOrEmpty(dashTriggerParameter))
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPZigzagDashSpawn '{patternName}': Dash trigger parameter name is empty!");
            }
            return;
        }

        // Check if parameter exists
        if (!HasAnimatorParameter(bossAnimator, dashTriggerParameter))
        {
            Debug.LogError($"ABPZigzagDashSpawn '{patternName}': Animator parameter '{dashTriggerParameter}' does not exist in animator!");
            return;
        }

        bossAnimator.SetTrigger(dashTriggerParameter);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPZigzagDashSpawn '{patternName}': ✓ Triggered dash animation: {dashTriggerParameter}");
        }
    }

    /// <summary>
    /// Same three checks as TriggerDashAnimation, for the trigger fired once per cycle after the
    /// boss settles.
    /// </summary>
    private void TriggerDistanceReachedAnimation()
    {
        if (bossAnimator == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPZigzagDashSpawn '{patternName}': Cannot trigger distance reached animation - bossAnimator is null!");
            }
            return;
        }

        if (string.IsNullOrEmpty(distanceReachedTriggerParameter))
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPZigzagDashSpawn '{patternName}': Distance reached trigger parameter name is empty!");
            }
            return;
        }

        // Check if parameter exists
        if (!HasAnimatorParameter(bossAnimator, distanceReachedTriggerParameter))
        {
            Debug.LogError($"ABPZigzagDashSpawn '{patternName}': Animator parameter '{distanceReachedTriggerParameter}' does not exist in animator!");
            return;
        }

        bossAnimator.SetTrigger(distanceReachedTriggerParameter);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPZigzagDashSpawn '{patternName}': ✓ Triggered distance reached animation: {distanceReachedTriggerParameter}");
        }
    }

    /// <summary>
    /// Called from animation event to spawn the prefab.
    /// Add this method to an Animation Event on a frame in your animation clip.
    /// </summary>
    public void SpawnSlash()
    {
        // Can run from SpawnAfterDelay, an animation event and ABPZigzagDashSpawnStateBehaviour;
        // each call that passes the checks below instantiates a new object.
        if (enableDebugLogs)
        {
            Debug.Log($"[ANIMATION EVENT] ABPZigzagDashSpawn '{patternName}': SpawnSlash() method called at frame {Time.frameCount}");
        }
        
        // Only spawn while the pattern is active
        if (!isCurrentlyActivePattern)
        {
            Debug.LogWarning($"[ANIMATION EVENT] ABPZigzagDashSpawn '{patternName}': SpawnSlash called but pattern is not active. Ignoring.");
            return;
        }

        if (spawnPrefab == null)
        {
            Debug.LogWarning($"[ANIMATION EVENT] ABPZigzagDashSpawn '{patternName}': Cannot spawn prefab - spawnPrefab is null!");
            return;
        }

        // Refills the cached player reference that the dash phase and CheckDistanceToPlayer read.
        if (playerTransform == null)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null)
            {
                playerTransform = player.transform;
            }
        }
        
        // Spawn at spawn point position, or at self if no spawn point
        Vector3 spawnPosition = spawnPoint != null ? spawnPoint.position : transform.position;
        
        // Instantiate the prefab
        GameObject spawnedObject = Instantiate(spawnPrefab, spawnPosition, Quaternion.identity);
        
        // Set sprite to face same direction as boss
        bool faceRight = GetBossFacingDirection();
        
        // A sprite is mirrored through flipX, where false means right; an object without one is
        // turned 180° about Y instead, which mirrors it in the 2D view.
        SpriteRenderer spriteRenderer = spawnedObject.GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            // Set flipX to match boss facing direction
            // flipX = true means left, flipX = false means right
            spriteRenderer.flipX = !faceRight;
            
            if (enableDebugLogs)
            {
                Debug.Log($"ABPZigzagDashSpawn '{patternName}': Spawned prefab facing {(faceRight ? "right ➡️" : "left ⬅️")} (matching boss direction)");
            }
        }
        else
        {
            // If no sprite renderer, rotate the object to face same direction as boss
            // Facing right: rotation 0 degrees, Facing left: rotation 180 degrees
            float rotationZ = faceRight ? 0f : 180f;
            spawnedObject.transform.rotation = Quaternion.Euler(0, rotationZ, 0);
            
            if (enableDebugLogs)
            {
                Debug.Log($"ABPZigzagDashSpawn '{patternName}': Spawned prefab rotated to {(faceRight ? "right ➡️" : "left ⬅️")} (matching boss direction)");
            }
        }

        if (enableDebugLogs)
        {
            Debug.Log($"ABPZigzagDashSpawn '{patternName}': ✓ Spawned prefab '{spawnPrefab.name}' at position {spawnPosition}");
        }
    }

    /// <summary>
    /// Wait for delay after animation, then spawn prefab
    /// </summary>
    private IEnumerator SpawnAfterDelay()
    {
        // A delay of 0 or less spawns in the same frame the coroutine starts.
        if (spawnDelayAfterAnimation > 0f)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"ABPZigzagDashSpawn '{patternName}': Waiting {spawnDelayAfterAnimation}s before spawning prefab...");
            }
            yield return new WaitForSeconds(spawnDelayAfterAnimation);
        }
        
        SpawnSlash();
        // Clearing the handle after spawning tells the cycle loop and the teardown methods that no
        // spawn is pending.
        spawnTimerCoroutine = null;
    }

    /// <summary>
    /// Each lookup runs only while its reference is null, so values set in the Inspector or kept
    /// from an earlier run are not replaced; searches start at this object and go up through its
    /// parents.
    /// </summary>
    private void InitializeComponents()
    {
        // Auto-find Animator if not assigned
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
                    Debug.Log($"ABPZigzagDashSpawn '{patternName}': Auto-found Animator: {bossAnimator.name}");
                }
                else
                {
                    Debug.LogWarning($"ABPZigzagDashSpawn '{patternName}': Could not find Animator component on {gameObject.name} or its parents!");
                }
            }
        }
        
        // Auto-find Player
        if (playerTransform == null)
        {
            // This player warning is logged even with debug logs off.
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null)
            {
                playerTransform = player.transform;
            }
            else
            {
                Debug.LogWarning($"ABPZigzagDashSpawn '{patternName}': Player not found! Zigzag dash will not work correctly.");
            }
        }
        
        // Auto-find Rigidbody2D if not assigned
        if (bossRigidbody == null)
        {
            bossRigidbody = GetComponent<Rigidbody2D>();
            if (bossRigidbody == null)
            {
                bossRigidbody = GetComponentInParent<Rigidbody2D>();
            }
        }
        
        // Auto-find FaceDirectionChecker if not assigned
        if (faceDirectionChecker == null)
        {
            faceDirectionChecker = GetComponent<FaceDirectionChecker>();
            if (faceDirectionChecker == null)
            {
                faceDirectionChecker = GetComponentInParent<FaceDirectionChecker>();
            }
            if (faceDirectionChecker == null)
            {
                faceDirectionChecker = GetComponentInChildren<FaceDirectionChecker>();
            }
            
            if (enableDebugLogs)
            {
                if (faceDirectionChecker != null)
                {
                    Debug.Log($"ABPZigzagDashSpawn '{patternName}': Auto-found FaceDirectionChecker: {faceDirectionChecker.name}");
                }
                else
                {
                    Debug.LogWarning($"ABPZigzagDashSpawn '{patternName}': FaceDirectionChecker not found. Facing direction will not be updated.");
                }
            }
        }
        
        // Auto-find SpriteRenderer if not assigned
        if (bossSpriteRenderer == null && faceDirectionChecker != null)
        {
            // Prefers the renderer beside the facing checker, the same object
            // GetBossFacingDirection reads first; the boss's own object and its parents are the
            // fallback.
            bossSpriteRenderer = faceDirectionChecker.GetComponent<SpriteRenderer>();
            if (bossSpriteRenderer == null)
            {
                bossSpriteRenderer = faceDirectionChecker.GetComponentInChildren<SpriteRenderer>();
            }
        }
        if (bossSpriteRenderer == null)
        {
            bossSpriteRenderer = GetComponent<SpriteRenderer>();
            if (bossSpriteRenderer == null)
            {
                bossSpriteRenderer = GetComponentInParent<SpriteRenderer>();
            }
        }
        
        // Set spawnPoint to self if not assigned
        if (spawnPoint == null)
        {
            spawnPoint = transform;
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPZigzagDashSpawn '{patternName}': Spawn point not assigned. Using self as spawn point.");
            }
        }
    }

    /// <summary>
    /// Does nothing without a facing checker; called at each zigzag side switch and once per cycle
    /// after the boss stops.
    /// </summary>
    private void UpdateFacingDirection()
    {
        // Update facing direction using FaceDirectionChecker
        if (faceDirectionChecker != null)
        {
            faceDirectionChecker.CheckAndUpdateFacing();
            
            if (enableDebugLogs)
            {
                Debug.Log($"ABPZigzagDashSpawn '{patternName}': Updated facing direction");
            }
        }
    }

    /// <summary>
    /// Gets the boss's current facing direction (true = right) by reading the actual sprite/scale state.
    /// </summary>
    private bool GetBossFacingDirection()
    {
        // Returns true for right. The checker's own renderer and flip settings take precedence,
        // then bossSpriteRenderer.flipX, then the sign of this object's scale.x, where 0 or
        // positive counts as right.
        if (faceDirectionChecker != null)
        {
            SpriteRenderer sr = faceDirectionChecker.GetComponent<SpriteRenderer>();
            if (sr == null)
            {
                sr = faceDirectionChecker.GetComponentInChildren<SpriteRenderer>();
            }
            
            if (sr != null)
            {
                // Use FaceDirectionChecker's settings to read actual sprite/scale
                FlipMethod flipMethod = faceDirectionChecker.GetFlipMethod();
                bool defaultFacing = faceDirectionChecker.GetDefaultFacingDirection();
                
                bool isFlipped;
                if (flipMethod == FlipMethod.SpriteRendererFlipX)
                {
                    // Read sprite flipX directly
                    isFlipped = sr.flipX;
                }
                else
                {
                    // Read transform.localScale.x
                    isFlipped = faceDirectionChecker.transform.localScale.x < 0f;
                }
                
                // With defaultFacing true, an unflipped sprite reads as right; with defaultFacing
                // false, an unflipped sprite reads as left and only a flipped one faces right.
                return defaultFacing ? !isFlipped : isFlipped;
            }
        }
        
        // Check sprite renderer directly (not through FaceDirectionChecker)
        if (bossSpriteRenderer != null)
        {
            // Not flipped means facing right
            return !bossSpriteRenderer.flipX;
        }
        
        // Check transform localScale as fallback
        Vector3 scale = transform.localScale;
        if (scale.x < 0)
        {
            return false; // Facing left (scale.x < 0 means flipped = left)
        }
        
        // Default: facing right (no flip)
        return true;
    }

    /// <summary>
    /// Check if animator has a parameter
    /// </summary>
    private bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        if (animator == null || string.IsNullOrEmpty(parameterName))
        {
            return false;
        }

        // A linear scan of the controller's parameters that matches the name only, not the
        // parameter's type.
        AnimatorControllerParameter[] parameters = animator.parameters;
        for (int i = 0; i < parameters.Length; i++)
        {
            if (parameters[i].name == parameterName)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sets cycle count at runtime.
    /// </summary>
    public void SetCycleCount(int count)
    {
        // Takes effect at the next loop test, even mid-run; a value at or below the number of
        // cycles completed ends the run after the current cycle.
        cycleCount = count;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPZigzagDashSpawn '{patternName}': Cycle count set to {count}");
        }
    }

    /// <summary>
    /// Sets dash trigger parameter name at runtime.
    /// </summary>
    public void SetDashTriggerParameter(string parameterName)
    {
        // Names are checked against the animator only when a trigger fires, so a bad name shows up
        // as an error then, not here.
        dashTriggerParameter = parameterName;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPZigzagDashSpawn '{patternName}': Dash trigger parameter set to '{parameterName}'");
        }
    }

    /// <summary>
    /// Sets distance reached trigger parameter name at runtime.
    /// </summary>
    public void SetDistanceReachedTriggerParameter(string parameterName)
    {
        distanceReachedTriggerParameter = parameterName;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPZigzagDashSpawn '{patternName}': Distance reached trigger parameter set to '{parameterName}'");
        }
    }

    /// <summary>
    /// Sets the prefab to spawn via animation event.
    /// </summary>
    public void SetSpawnPrefab(GameObject prefab)
    {
        // A null prefab makes later SpawnSlash calls return with a warning.
        spawnPrefab = prefab;
        if (enableDebugLogs)
        {
            if (prefab != null)
            {
                Debug.Log($"ABPZigzagDashSpawn '{patternName}': Spawn prefab set to '{prefab.name}'");
            }
            else
            {
                Debug.Log($"ABPZigzagDashSpawn '{patternName}': Spawn prefab cleared");
            }
        }
    }

    /// <summary>
    /// Sets the spawn point transform.
    /// </summary>
    public void SetSpawnPoint(Transform point)
    {
        // With null, SpawnSlash uses the boss's own position until the next OnPatternStart, when
        // InitializeComponents refills it.
        spawnPoint = point;
        if (enableDebugLogs)
        {
            if (point != null)
            {
                Debug.Log($"ABPZigzagDashSpawn '{patternName}': Spawn point set to '{point.name}'");
            }
            else
            {
                Debug.Log($"ABPZigzagDashSpawn '{patternName}': Spawn point cleared");
            }
        }
    }

    /// <summary>
    /// Logs current pattern configuration (for debugging).
    /// </summary>
    public void LogPatternConfiguration()
    {
        // Writes one console line per setting after LogPatternInfo.
        LogPatternInfo();
        Debug.Log($"Zigzag Angle: {zigzagAngle}°");
        Debug.Log($"Segment Duration: {segmentDuration}s");
        Debug.Log($"Dash Speed: {dashSpeed}");
        Debug.Log($"Zigzag Phase Duration: {zigzagPhaseDuration}s");
        Debug.Log($"Distance Check Threshold: {distanceCheckThreshold}");
        Debug.Log($"Distance Reached Wait Time: {distanceReachedWaitTime}s");
        Debug.Log($"Cycle Count: {cycleCount}");
        Debug.Log($"Dash Trigger Parameter: {dashTriggerParameter}");
        Debug.Log($"Distance Reached Trigger Parameter: {distanceReachedTriggerParameter}");
        Debug.Log($"Spawn Prefab: {(spawnPrefab != null ? spawnPrefab.name : "None")}");
        Debug.Log($"Spawn Point: {(spawnPoint != null ? spawnPoint.name : "None")}");
    }
}
