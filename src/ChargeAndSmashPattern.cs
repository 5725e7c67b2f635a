/*
 * Runs a boss charge attack as a coroutine. The boss waits through a preparation time, then picks
 * one target near formationTransform that passes arena, wall and camera checks. It then dashes in
 * a straight line until it passes the target, would leave the arena bounds, touches a wall or runs
 * out of time, and switches to the smash animation. StartPattern swaps in a charge material and
 * starts the coroutine; EndPattern stops it, restores the material captured on enable and resets
 * the animator flags. The pattern reports complete only after EndPattern has run.
 */
using System.Collections;
using UnityEngine;

public class ChargeAndSmashPattern : BossPattern
{
    [Header("Charge Settings")]
    [SerializeField] private float chargePreparationTime = 1f;
    [SerializeField] private float chargeSpeed = 10f;
    [SerializeField] private float attackOffset = 1f;

    /// <summary>
    /// maxChargeTime caps the dashing phase in seconds; at chargeSpeed 10 and 2 seconds the boss
    /// covers at most about 20 units.
    /// </summary>
    [Header("Charge Limits")]
    [SerializeField] private float maxChargeTime = 2f;

    [Header("Position Validation")]
    [SerializeField] private int maxPositionAttempts = 3;
    /// <summary>
    /// Radius of the overlap circle IsPositionValid uses; any wallLayer collider within this
    /// distance of a candidate target rejects it.
    /// </summary>
    [SerializeField] private float minDistanceFromWalls = 1f;
    [SerializeField] private bool enforceArenaBounds = true;

    [Header("Debug")]
    [SerializeField] private bool showDebugLogs = true;

    [Header("Materials")]
    [SerializeField] private Material chargeMaterial;
    /// <summary>
    /// Captured in ValidateComponents on each enable and put back by EndPattern and OnDisable after
    /// the charge material has been swapped in.
    /// </summary>
    private Material originalMaterial;

    [Header("Components")]
    [SerializeField] private SpriteRenderer spriteRenderer;
    [SerializeField] private Animator animator;
    [SerializeField] private Collider2D bossCollider;

    [Header("Attack Settings")]
    [SerializeField] private GameObject attackPrefab;
    [SerializeField] private Transform attackSpawnPoint;
    [SerializeField] private bool useSpawnPoint = false;

    [Header("Boundaries")]
    [SerializeField] private LayerMask wallLayer;
    [SerializeField] private Camera mainCamera;

    [Header("Arena Bounds")]
    [SerializeField] private Collider2D arenaCollider;

    /// <summary>
    /// Of these states only Complete is read elsewhere, by IsPatternComplete; the others are set as
    /// the coroutine advances.
    /// </summary>
    private enum ChargeState
    {
        Preparing,
        Charging,
        Smashing,
        Complete
    }

    private ChargeState currentState;
    private Vector3 targetPosition;
    private Vector3 chargeStartPosition;
    private Vector2 chargeDirection;
    /// <summary>
    /// Loop condition for the dash; StartPattern clears it and ExecuteSmash sets it.
    /// </summary>
    private bool hasReachedTarget;
    /// <summary>
    /// Kept so EndPattern can stop this particular coroutine rather than every coroutine on the
    /// object.
    /// </summary>
    private Coroutine chargeCoroutine;

    private void DebugLog(string message)
    {
        if (showDebugLogs)
        {
            Debug.Log($"[ChargeAndSmash] {message}");
        }
    }

    /// <summary>
    /// Validation runs on every enable, so fallback references and the original material are
    /// refreshed before StartPattern can use them.
    /// </summary>
    private void OnEnable()
    {
        ValidateComponents();
    }

    private void ValidateComponents()
    {
        // Unity objects override == but not ??, so == null is used to replace destroyed or
        // unassigned serialized references with GetComponent.
        if (spriteRenderer == null) spriteRenderer = GetComponent<SpriteRenderer>();
        if (animator == null) animator = GetComponent<Animator>();
        if (bossCollider == null) bossCollider = GetComponent<Collider2D>();
        if (mainCamera == null) mainCamera = Camera.main;
        originalMaterial = spriteRenderer?.material;

        // These checks only log; the pattern still runs with missing references, and each later
        // use of them checks for null itself.
        if (attackPrefab == null)
        {
            Debug.LogWarning("⚠️ Attack prefab not assigned!");
        }
        if (attackSpawnPoint == null && useSpawnPoint)
        {
            Debug.LogWarning("⚠️ Attack spawn point not assigned but useSpawnPoint is true!");
        }
        if (bossCollider == null)
        {
            Debug.LogWarning("⚠️ No Collider2D found on boss!");
        }
        if (mainCamera == null)
        {
            Debug.LogWarning("⚠️ No camera reference found!");
        }
        if (enforceArenaBounds && arenaCollider == null)
        {
            Debug.LogWarning("⚠️ Arena collider not assigned but enforceArenaBounds is enabled!");
        }
        if (arenaCollider != null && !arenaCollider.isTrigger)
        {
            Debug.LogWarning("⚠️ Arena collider should be set as a trigger (isTrigger = true)!");
        }
    }

    /// <summary>
    /// Aborts through EndPattern when formationTransform is missing, because GetValidChargePosition
    /// reads its position. A started coroutine runs synchronously up to its first yield, so the
    /// preparing animation flag is already set when the material swap below happens.
    /// </summary>
    public override void StartPattern()
    {
        if (formationTransform == null)
        {
            Debug.LogError("Formation transform not set in base pattern!");
            EndPattern();
            return;
        }

        currentState = ChargeState.Preparing;
        hasReachedTarget = false;
        chargeStartPosition = transform.position;

        chargeCoroutine = StartCoroutine(ExecuteChargePattern());

        // Set charge material at the start
        if (spriteRenderer != null && chargeMaterial != null)
        {
            spriteRenderer.material = chargeMaterial;
        }
    }

    /// <summary>
    /// The direction is fixed once after preparation, so the dash does not follow a target that
    /// moves during the charge; whichever stop condition fires first calls ExecuteSmash and ends
    /// the loop.
    /// </summary>
    private IEnumerator ExecuteChargePattern()
    {
        // Preparation phase
        currentState = ChargeState.Preparing;
        float elapsedTime = 0f;

        if (animator != null)
        {
            animator.SetBool("preparing", true);
        }

        // Frame-counted wait: with chargePreparationTime 1 at 60 fps about 60 frames pass, and a
        // value of 0 or less skips the wait entirely.
        while (elapsedTime < chargePreparationTime)
        {
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Get target position and commit to direction
        Vector3 committedTargetPosition = GetValidChargePosition();
        // Vector3.zero is the value GetValidChargePosition returns when it finds nothing, so the
        // pattern ends here before any movement.
        if (committedTargetPosition == Vector3.zero)
        {
            DebugLog("💨 Ending pattern due to no valid position found");
            EndPattern();
            yield break;
        }

        // Stored in chargeDirection as well, which SpawnAttack uses to place the attack in front
        // of the boss.
        Vector2 committedChargeDirection = (committedTargetPosition - transform.position).normalized;
        chargeDirection = committedChargeDirection;
        DebugLog($"🎯 Committed to charge target at: {committedTargetPosition}");

        // Charging phase
        currentState = ChargeState.Charging;
        if (animator != null)
        {
            animator.SetBool("preparing", false);
            animator.SetBool("charge", true);
        }

        float chargeTimer = 0f;
        // Each frame advances chargeSpeed times deltaTime, so 10 at 0.02 s frames is 0.2 units.
        // The arena test checks the next position before moving, so the boss stops at its last
        // in-bounds spot; the wall test runs after moving because it reads the collider's
        // contacts.
        while (!hasReachedTarget)
        {
            // Calculate next position
            Vector3 nextPosition = transform.position + (Vector3)(committedChargeDirection * chargeSpeed * Time.deltaTime);
            
            // Check arena bounds
            if (enforceArenaBounds && arenaCollider != null && !IsPositionWithinArena(nextPosition))
            {
                DebugLog("Reached arena boundary! Stopping charge.");
                ExecuteSmash();
                break;
            }

            // Move boss
            transform.position = nextPosition;

            // Check wall collision
            if (CheckWallCollision())
            {
                DebugLog("Hit a wall! Stopping charge.");
                ExecuteSmash();
                break;
            }

            // Check if we've reached the target
            if (Vector2.Distance(transform.position, committedTargetPosition) < 0.1f ||
                Vector2.Dot((Vector2)(committedTargetPosition - transform.position), committedChargeDirection) <= 0f)
            {
                // Reached means within 0.1 units or already past: a dot product of zero or less
                // means the remaining offset no longer points along the charge. Example: target
                // 0.15 ahead, a 0.2 step lands 0.05 beyond it, the dot is negative and the smash
                // fires.
                ExecuteSmash();
                break;
            }

            // Update charge timer
            chargeTimer += Time.deltaTime;
            // The timer counts only dashing frames, not preparation, so with maxChargeTime 2 the
            // dash is cut after roughly 2 seconds even if the target is never reached.
            if (chargeTimer >= maxChargeTime)
            {
                DebugLog("Charge time limit reached! Stopping charge.");
                ExecuteSmash();
                break;
            }

            yield return null;
        }
    }

    /// <summary>
    /// Returns true when enforcement is off or the collider is missing, disabled or inactive.
    /// Otherwise every path after the axis-aligned bounds test returns true, so the result equals
    /// that test and the later checks only pick the log line. Example: bounds (-10,-5) to (10,5)
    /// reject (11,0) and accept (9,4).
    /// </summary>
    private bool IsPositionWithinArena(Vector3 position)
    {
        if (!enforceArenaBounds || arenaCollider == null)
        {
            return true;
        }

        // Check if the arena collider is active
        if (!arenaCollider.enabled || !arenaCollider.gameObject.activeInHierarchy)
        {
            DebugLog("⚠️ Arena collider is disabled or inactive, skipping bounds check");
            return true; // Allow movement if collider is disabled
        }

        Vector2 checkPoint = new Vector2(position.x, position.y);
        Bounds bounds = arenaCollider.bounds;
        Vector2 min = new Vector2(bounds.min.x, bounds.min.y);
        Vector2 max = new Vector2(bounds.max.x, bounds.max.y);
        
        // First, quick bounds check to filter out obvious outside points
        if (checkPoint.x < min.x || checkPoint.x > max.x || checkPoint.y < min.y || checkPoint.y > max.y)
        {
            DebugLog($"Position {checkPoint} is outside arena bounds (Bounds: min={min}, max={max})");
            return false;
        }

        // For EdgeCollider2D (common for arena walls), the bounds check is often sufficient
        // because the collider is just the edges, and the "inside" is everything within those edges
        if (arenaCollider is EdgeCollider2D)
        {
            DebugLog($"Position {checkPoint} is within EdgeCollider2D bounds");
            return true;
        }

        // For other collider types, use more precise checks
        Collider2D[] results = new Collider2D[10]; // Buffer for results
        ContactFilter2D filter = new ContactFilter2D();
        filter.NoFilter();
        filter.useTriggers = true; // Important for detecting isTrigger colliders
        filter.useLayerMask = false;
        
        // Method 1: Use OverlapPoint (works for closed colliders like BoxCollider2D, CircleCollider2D)
        int count = Physics2D.OverlapPoint(checkPoint, filter, results);
        for (int i = 0; i < count; i++)
        {
            if (results[i] == arenaCollider)
            {
                DebugLog($"Position {checkPoint} is within arena (detected via OverlapPoint)");
                return true;
            }
        }
        
        // Method 2: For BoxCollider2D, check the closest point on the collider
        if (arenaCollider is BoxCollider2D boxCollider)
        {
            // Collider2D.ClosestPoint returns the point itself when it lies inside, so a distance
            // under 0.01 means inside or on the edge.
            Vector2 closestPoint = boxCollider.ClosestPoint(checkPoint);
            if (Vector2.Distance(checkPoint, closestPoint) < 0.01f) // Point is on or inside the collider
            {
                DebugLog($"Position {checkPoint} is within BoxCollider2D (via ClosestPoint check)");
                return true;
            }
        }
        // Method 3: For CircleCollider2D, check distance from center
        else if (arenaCollider is CircleCollider2D circleCollider)
        {
            Vector2 center = (Vector2)circleCollider.bounds.center;
            // Radius scales by the larger lossy scale axis, so radius 5 with scale (2,1) gives 10;
            // the center comes from bounds, which includes the collider offset.
            float radius = circleCollider.radius * Mathf.Max(
                circleCollider.transform.lossyScale.x,
                circleCollider.transform.lossyScale.y
            );
            
            float distance = Vector2.Distance(checkPoint, center);
            if (distance <= radius)
            {
                DebugLog($"Position {checkPoint} is within CircleCollider2D (distance: {distance}, radius: {radius})");
                return true;
            }
        }
        // Method 4: For PolygonCollider2D, use layer-specific check as a fallback
        else if (arenaCollider is PolygonCollider2D)
        {
            // Bit for the arena's own layer: layer 8 gives 256, so only colliders on that layer
            // are returned.
            int arenaLayer = 1 << arenaCollider.gameObject.layer;
            filter = new ContactFilter2D();
            filter.layerMask = arenaLayer;
            filter.useTriggers = true;
            filter.useLayerMask = true;
            
            count = Physics2D.OverlapPoint(checkPoint, filter, results);
            for (int i = 0; i < count; i++)
            {
                if (results[i] == arenaCollider)
                {
                    DebugLog($"Position {checkPoint} is within PolygonCollider2D (detected via layer-specific OverlapPoint)");
                    return true;
                }
            }
        }
        
        // If still not detected, and the position passed bounds check, assume it's inside
        // This handles cases where colliders are setup but detection fails (e.g., isTrigger issues)
        DebugLog($"⚠️ Position {checkPoint} is in bounds but not detected by any method. Collider type: {arenaCollider.GetType().Name}, Layer: {arenaCollider.gameObject.layer}, IsTrigger: {arenaCollider.isTrigger}");
        DebugLog($"⚠️ Using bounds check result (assuming inside for closed colliders)");
        return true; // Trust the bounds check - if it's in bounds, it's probably inside
    }

    /// <summary>
    /// A candidate passes only if it is inside the arena, has no wallLayer collider within
    /// minDistanceFromWalls, and lies in the camera viewport; with no camera at all the view test
    /// is skipped.
    /// </summary>
    private bool IsPositionValid(Vector3 position)
    {
        // Check arena bounds
        if (!IsPositionWithinArena(position))
        {
            DebugLog("❌ Position invalid: Outside arena bounds");
            return false;
        }

        // Check for walls
        Collider2D hitWall = Physics2D.OverlapCircle(position, minDistanceFromWalls, wallLayer);
        if (hitWall != null)
        {
            DebugLog("❌ Position invalid: Wall detected");
            return false;
        }

        // Check if position is within view of main camera
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }
        
        if (mainCamera != null)
        {
            Vector3 viewportPoint = mainCamera.WorldToViewportPoint(position);
            // Viewport coordinates run from 0 to 1 across the screen and the comparisons are
            // inclusive, so points exactly on a screen edge count as visible.
            bool isOnScreen = viewportPoint.x >= 0 && viewportPoint.x <= 1 &&
                            viewportPoint.y >= 0 && viewportPoint.y <= 1;
            
            if (!isOnScreen)
            {
                DebugLog("❌ Position invalid: Outside camera view");
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Tries formationTransform's position first, then randomly shifted copies. If none pass and
    /// arena enforcement is active, it walks from the boss toward that position in tenths of the
    /// distance and takes the first valid point, nearest first. With maxPositionAttempts 0 only
    /// this walk runs.
    /// </summary>
    private Vector3 GetValidChargePosition()
    {
        Vector3 playerPosition = formationTransform.position;
        
        // Try multiple positions up to maxPositionAttempts times
        for (int i = 0; i < maxPositionAttempts; i++)
        {
            // Add some randomness to the target position as attempts increase
            Vector3 attemptPosition = playerPosition;
            if (i > 0)
            {
                // One random value is added to both x and y, so retries move along a diagonal: an
                // offset of 1.5 turns (3,2) into (4.5,3.5).
                float randomOffset = Random.Range(-2f, 2f);
                attemptPosition += new Vector3(randomOffset, randomOffset, 0);
            }

            if (IsPositionValid(attemptPosition))
            {
                DebugLog($"✅ Valid position found on attempt {i + 1}");
                return attemptPosition;
            }
            
            DebugLog($"⚠️ Attempt {i + 1} failed, trying new position");
        }

        // If all attempts failed, try to find a valid position between the boss and the player
        if (enforceArenaBounds && arenaCollider != null && arenaCollider.enabled)
        {
            DebugLog("⚠️ Player position invalid, trying to find position within arena bounds");
            Vector3 bossPosition = transform.position;
            Vector3 directionToPlayer = (playerPosition - bossPosition).normalized;
            float maxDistance = Vector3.Distance(bossPosition, playerPosition);
            
            // Try progressively longer distances
            for (int d = 1; d <= 10; d++)
            {
                // Example: a boss 8 units away tests 0.8, 1.6, up to 8, the last being the
                // unshifted target from the first attempt; if boss and target coincide the
                // direction is zero and all ten tests check the boss's own position.
                float testDistance = maxDistance * (d / 10f);
                Vector3 testPosition = bossPosition + directionToPlayer * testDistance;
                
                if (IsPositionValid(testPosition))
                {
                    DebugLog($"✅ Found valid position within arena at {testPosition}");
                    return testPosition;
                }
            }
        }

        // If still no valid position, end the pattern
        DebugLog("❌ Failed to find valid position after all attempts");
        return Vector3.zero;
    }

    /// <summary>
    /// Sets hasReachedTarget and switches the animator from charge to smash, but does not complete
    /// the pattern; IsPatternComplete stays false until EndPattern or ForceEndPattern runs.
    /// </summary>
    private void ExecuteSmash()
    {
        hasReachedTarget = true;
        
        if (animator != null)
        {
            animator.SetBool("charge", false);
            animator.SetBool("smash", true);
        }

        currentState = ChargeState.Smashing;
    }

    /// <summary>
    /// Reads up to four current contacts of the boss collider and reports a hit when any contact's
    /// collider is on a layer in wallLayer; a layer 9 wall gives bit 512, which matches when
    /// wallLayer includes layer 9. Contacts are those from the last physics step.
    /// </summary>
    private bool CheckWallCollision()
    {
        if (bossCollider == null) return false;

        ContactPoint2D[] contacts = new ContactPoint2D[4];
        int contactCount = bossCollider.GetContacts(contacts);

        for (int i = 0; i < contactCount; i++)
        {
            if (((1 << contacts[i].collider.gameObject.layer) & wallLayer) != 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Places the attack at the spawn point, or attackOffset units along the committed charge
    /// direction: direction (1,0) with offset 1 from (4,2) gives (5,2). The spawned object gets no
    /// rotation and is not tracked here.
    /// </summary>
    private void SpawnAttack()
    {
        if (attackPrefab == null) return;

        // Calculate spawn position
        Vector3 spawnPos;
        if (useSpawnPoint && attackSpawnPoint != null)
        {
            spawnPos = attackSpawnPoint.position;
        }
        else
        {
            // Spawn in front of the boss based on charge direction
            spawnPos = transform.position + (Vector3)(chargeDirection * attackOffset);
        }

        // Spawn attack
        GameObject attack = Instantiate(attackPrefab, spawnPos, Quaternion.identity);
        DebugLog($"Spawned attack at {spawnPos}");
    }

    public override void UpdatePattern()
    {
    }

    /// <summary>
    /// Marks the pattern Complete, the only state IsPatternComplete accepts. Repeated calls find no
    /// coroutine handle and just repeat the resets.
    /// </summary>
    public override void EndPattern()
    {
        if (chargeCoroutine != null)
        {
            StopCoroutine(chargeCoroutine);
            chargeCoroutine = null;
        }

        // 恢复原始材质
        if (spriteRenderer != null && originalMaterial != null)
        {
            spriteRenderer.material = originalMaterial;
        }

        // Reset all animator parameters
        if (animator != null)
        {
            animator.SetBool("preparing", false);
            animator.SetBool("charge", false);
            animator.SetBool("smash", false);
        }

        currentState = ChargeState.Complete;
        DebugLog("Pattern ended");
    }

    /// <summary>
    /// Public entry for outside callers; it clears the smash flag, then runs the full EndPattern
    /// reset.
    /// </summary>
    public void ForceEndPattern()
    {
        if (animator != null)
        {
            animator.SetBool("smash", false);
        }

        EndPattern();
    }

    public override bool IsPatternComplete()
    {
        return currentState == ChargeState.Complete;
    }

    // Ensure material is reset if object is disabled
    private void OnDisable()
    {
        if (spriteRenderer != null && originalMaterial != null)
        {
            spriteRenderer.material = originalMaterial;
        }
    }

    // Debug visualization
    private void OnDrawGizmosSelected()
    {
        if (formationTransform != null && Application.isPlaying)
        {
            // Show target line
            Gizmos.color = Color.yellow;
            Gizmos.DrawLine(transform.position, targetPosition);
            Gizmos.DrawWireSphere(targetPosition, 0.5f);
        }

        if (useSpawnPoint && attackSpawnPoint != null)
        {
            // Show attack spawn point
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(attackSpawnPoint.position, 0.3f);
        }
    }
}
