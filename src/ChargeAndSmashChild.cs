using UnityEngine;

public class ChargeAndSmashChild : BossPattern
{
    [Header("Charge Settings")]
    [SerializeField]
    private float chargePreparationTime = 1f;

    [SerializeField]
    private float chargeSpeed = 10f;

    [SerializeField]
    private float attackOffset = 1f;

    [Header("Charge Limits")]
    [SerializeField]
    private float maxChargeTime = 2f;

    [SerializeField]
    private Material chargeMaterial;

    [Header("Position Validation")]
    [SerializeField]
    private int maxPositionAttempts = 3;

    [SerializeField]
    private float minDistanceFromWalls = 1f;

    [SerializeField]
    private bool enforceArenaBounds = true;

    [Header("Components")]
    [SerializeField]
    private Transform spriteTransform;

    [SerializeField]
    private SpriteRenderer spriteRenderer;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private Collider2D bossCollider;

    [Header("Attack Settings")]
    [SerializeField]
    private GameObject attackPrefab;

    [SerializeField]
    private Transform attackSpawnPoint;

    [SerializeField]
    private bool useSpawnPoint = false;

    [SerializeField]
    private LayerMask wallLayer;

    [SerializeField]
    private Camera mainCamera;

    [Header("Arena Bounds")]
    [SerializeField]
    private Collider2D arenaCollider; // Reference to the arena's boundary collider

    [Header("Debug")]
    [SerializeField]
    private bool showDebugLogs = true;

    private ChargeState currentState;
    private Vector3 targetPosition;
    private Vector3 chargeStartPosition;
    private Vector2 chargeDirection;
    private Material originalMaterial;
    private bool hasReachedTarget;

    private void DebugLog(string message)
    {
        if (showDebugLogs)
        {
            Debug.Log($"[ChargeAndSmash] {message}");
        }
    }

    private void OnEnable()
    {
        ValidateComponents();

        // Verify all required animator parameters exist
        if (animator != null)
        {
            string[] requiredParams = { "preparing", "charge", "smash" };
            foreach (var param in requiredParams)
            {
                bool hasParam = false;
                foreach (var p in animator.parameters)
                {
                    if (p.name == param && p.type == AnimatorControllerParameterType.Bool)
                    {
                        hasParam = true;
                        break;
                    }
                }
                if (!hasParam)
                {
                    Debug.LogError($"Missing required animator parameter: {param} ❌");
                }
            }
        }
    }

    private void ValidateComponents()
    {
        // Find sprite transform first
        if (spriteTransform != null)
        {
            // Get sprite renderer component if not assigned
            spriteRenderer = spriteTransform.GetComponent<SpriteRenderer>();

            // Get animator from the sprite transform
            animator = spriteTransform.GetComponent<Animator>();

            if (animator != null)
            {
                DebugLog("Found animator on spriteTransform! ✅");
            }
            else
            {
                Debug.LogError($"No Animator found on spriteTransform ({spriteTransform.name})! ❌");
            }
        }
        else
        {
            Debug.LogError("SpriteTransform is not assigned! ❌");
        }

        // Verify animator parameters
        if (animator != null)
        {
            // Debug animator parameters
            foreach (AnimatorControllerParameter param in animator.parameters)
            {
                DebugLog($"Found parameter: {param.name} of type: {param.type}");
            }
        }

        // Get collider if not assigned
        if (bossCollider == null)
        {
            bossCollider = GetComponent<Collider2D>();
        }

        // Check for required references
        if (attackPrefab == null)
        {
            Debug.LogWarning("⚠️ Attack prefab not assigned!");
        }

        if (attackSpawnPoint == null && useSpawnPoint)
        {
            Debug.LogWarning("⚠️ Attack spawn point not assigned but useSpawnPoint is true!");
        }

        // Try to find camera if not assigned
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }

        if (mainCamera == null)
        {
            Debug.LogWarning("⚠️ No camera reference found!");
        }

        // Validate arena bounds if enforcing
        if (enforceArenaBounds && arenaCollider == null)
        {
            Debug.LogWarning("⚠️ Arena collider not assigned but enforceArenaBounds is enabled!");
        }

        // Log arena collider bounds for debugging
        if (arenaCollider != null && !arenaCollider.isTrigger)
        {
            Debug.LogWarning("⚠️ Arena collider should be set as a trigger (isTrigger = true)!");
        }

        // Store original material for state transitions
        originalMaterial = spriteRenderer != null ? spriteRenderer.material : null;
    }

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

        StartCoroutine(ExecuteChargePattern());

        // Apply charge material
        if (spriteRenderer != null && chargeMaterial != null)
        {
            spriteRenderer.material = chargeMaterial;
        }
    }

    private void SetAnimatorState(string paramName, bool value)
    {
        if (animator != null)
        {
            bool oldValue = animator.GetBool(paramName);
            animator.SetBool(paramName, value);
            DebugLog($"Setting {paramName} from {oldValue} to {value}");
        }
        else
        {
            Debug.LogError($"Cannot set {paramName}: Animator is null! ❌");
        }
    }

    private System.Collections.IEnumerator ExecuteChargePattern()
    {
        // Prepare for charge
        currentState = ChargeState.Preparing;
        float elapsedTime = 0f;

        // Ensure proper state is set at start of preparation
        SetAnimatorState("preparing", true);
        SetAnimatorState("charge", false);
        SetAnimatorState("smash", false);

        while (elapsedTime < chargePreparationTime)
        {
            elapsedTime += Time.deltaTime;

            yield return null;
        }

        // NOW it's the moment of commitment. Get the position and direction ONE FINAL TIME.
        Vector3 committedTargetPosition = GetValidChargePosition();
        // Vector3.zero is the failure sentinel from GetValidChargePosition, so a genuine valid
        // target at the world origin is treated as failure and ends the pattern.
        if (committedTargetPosition == Vector3.zero) // Check if we failed to find a valid spot
        {
            DebugLog("💨 Ending pattern due to no valid position found");
            EndPattern();
            yield break; // Exit the coroutine
        }

        // Direction is taken once at commitment and never recomputed, so the charge runs in a
        // straight line even if the boss is pushed off course.
        Vector2 committedChargeDirection = (committedTargetPosition - transform.position).normalized;
        targetPosition = committedTargetPosition;
        chargeDirection = committedChargeDirection;

        DebugLog($"Committed to charge target at: {committedTargetPosition}");

        // Transition to charging state
        currentState = ChargeState.Charging;

        // Use animation for charging movement
        if (animator != null)
        {
            SetAnimatorState("preparing", false);
            SetAnimatorState("charge", true);
        }

        // Move towards target
        float chargeTimer = 0f;
        // The loop leaves only through ExecuteSmash, which sets hasReachedTarget, or through
        // break; each exit path below calls ExecuteSmash first.
        while (!hasReachedTarget)
        {
            // Calculate potential next position
            Vector3 nextPosition = transform.position + (Vector3)(committedChargeDirection * chargeSpeed * Time.deltaTime);

            // Check if next position would cross arena bounds
            if (enforceArenaBounds && arenaCollider != null && !IsPositionWithinArena(nextPosition))
            {
                DebugLog("Reached arena boundary! Stopping charge.");
                ExecuteSmash();
                break;
            }

            // Move boss forward if position is valid
            transform.position = nextPosition;

            // Check if hit wall
            if (CheckWallCollision())
            {
                DebugLog("Hit a wall! Stopping charge.");
                ExecuteSmash();
                break;
            }

            // A 0.1 tolerance is used because a fixed step of chargeSpeed * deltaTime rarely lands
            // exactly on the target; at speed 10 and 60 fps each step is about 0.17, so a step
            // that passes the target counts as reaching it too.
            if(Vector2.Distance(transform.position, committedTargetPosition) < 0.1f ||
                Vector2.Dot((Vector2)(committedTargetPosition - transform.position), committedChargeDirection) <= 0f)
            {
                ExecuteSmash();
                break;
            }

            // Add a charge time limit to prevent infinite charging
            chargeTimer += Time.deltaTime;
            // maxChargeTime bounds the charge when neither the target nor a wall is ever reached.
            if (chargeTimer >= maxChargeTime)
            {
                DebugLog("Charge time limit reached! Stopping charge.");
                ExecuteSmash();
                break;
            }

            yield return null;
        }
    }

    private bool IsPositionWithinArena(Vector3 position)
    {
        // With bounds disabled or no arena collider, every position counts as inside, so only
        // walls and the camera limit the target.
        if (!enforceArenaBounds || arenaCollider == null)
        {
            return true;
        }

        // Check if arena collider is active and enabled
        if (!arenaCollider.enabled || !arenaCollider.gameObject.activeInHierarchy)
        {
            DebugLog("⚠️ Arena collider is disabled or inactive, skipping bounds check");
            return true;
        }

        Vector2 position2D = new Vector2(position.x, position.y);

        // Get collider bounds
        Bounds bounds = arenaCollider.bounds;
        Vector2 minPoint = new Vector2(bounds.min.x, bounds.min.y);
        Vector2 maxPoint = new Vector2(bounds.max.x, bounds.max.y);

        // First check simple bounds (faster pre-check)
        if (position2D.x < minPoint.x || position2D.x > maxPoint.x ||
            position2D.y < minPoint.y || position2D.y > maxPoint.y)
        {
            DebugLog($"Position {position2D} is outside arena bounds (Bounds: min={minPoint}, max={maxPoint})");
            return false;
        }

        // For the specific case with "TopWall" being an EdgeCollider2D,
        // just use the bounds check since EdgeColliders can't be "contained" in the standard way
        if (arenaCollider is EdgeCollider2D)
        {
            DebugLog($"Position {position2D} is within EdgeCollider2D bounds");
            return true;
        }

        // For closed colliders, try different approaches to determine if position is inside
        Collider2D[] results = new Collider2D[10];

        // Try OverlapPoint with isTrigger considered
        ContactFilter2D filter;
        filter = default(ContactFilter2D);
        // NoFilter clears the layer, depth and normal filters; triggers are turned back on because
        // the arena collider is expected to be a trigger.
        filter.NoFilter();
        filter.useTriggers = true;
        filter.useLayerMask = false; // Don't filter by layer mask

        // At most 10 overlaps are returned; if more colliders overlap the point, the arena
        // collider may be left out and the later checks decide.
        int overlaps = Physics2D.OverlapPoint(position2D, filter, results);
        for (int i = 0; i < overlaps; i++)
        {
            if (results[i] == arenaCollider)
            {
                DebugLog($"Position {position2D} is within arena (detected via OverlapPoint)");
                return true;
            }
        }

        // For BoxCollider2D, check distance to closest point
        if (arenaCollider is BoxCollider2D boxCollider)
        {
            Vector2 closestPoint = boxCollider.ClosestPoint(position2D);
            // ClosestPoint returns the point itself when it is inside the box, so a distance near
            // zero means inside.
            if (Vector2.Distance(position2D, closestPoint) < 0.01f)
            {
                DebugLog($"Position {position2D} is within BoxCollider2D (via ClosestPoint check)");
                return true;
            }
        }
        // For CircleCollider2D, do a specific distance check
        else if (arenaCollider is CircleCollider2D circleCollider)
        {
            Vector2 center = circleCollider.bounds.center; // Use bounds.center for world space
            // The larger of the x and y scales is used, so a circle scaled unevenly is treated as
            // the larger round shape.
            float radius = circleCollider.radius * Mathf.Max(circleCollider.transform.lossyScale.x, circleCollider.transform.lossyScale.y);
            float distance = Vector2.Distance(position2D, center);

            if (distance <= radius)
            {
                DebugLog($"Position {position2D} is within CircleCollider2D (distance: {distance}, radius: {radius})");
                return true;
            }
        }
        // For PolygonCollider2D, try ContainsPoint via filtering OverlapPoint with layer mask
        else if (arenaCollider is PolygonCollider2D)
        {
            // Use the layer mask of the collider
            int layerMask = 1 << arenaCollider.gameObject.layer;
            filter = default(ContactFilter2D);
            filter.layerMask = layerMask;
            filter.useTriggers = true;
            filter.useLayerMask = true;

            overlaps = Physics2D.OverlapPoint(position2D, filter, results);
            for (int i = 0; i < overlaps; i++)
            {
                if (results[i] == arenaCollider)
                {
                    DebugLog($"Position {position2D} is within PolygonCollider2D (detected via layer-specific OverlapPoint)");
                    return true;
                }
            }
        }

        // If we get here, the position is in bounds but wasn't detected by any method
        // Log detailed information for debugging
        DebugLog($"⚠️ Position {position2D} is in bounds but not detected by any method. Collider type: {arenaCollider.GetType().Name}, Layer: {arenaCollider.gameObject.layer}, IsTrigger: {arenaCollider.isTrigger}");

        // As a last resort, just use the basic bounds check result
        // This is a compromise that assumes coordinates inside the bounds are likely inside
        // the collider for most common closed-shape colliders
        DebugLog($"⚠️ Using bounds check result (assuming inside for closed colliders)");
        // Any point inside the bounding box is accepted here, so corners of a circle or polygon
        // that lie within its box pass as inside.
        return true;
    }

    /// <summary>
    /// A position must pass all three checks in order: inside the arena, at least
    /// minDistanceFromWalls from any wall-layer collider, and inside the camera viewport.
    /// </summary>
    private bool IsPositionValid(Vector3 position)
    {
        // First check arena bounds
        if (!IsPositionWithinArena(position))
        {
            DebugLog("❌ Position invalid: Outside arena bounds");
            return false;
        }

        // Check walls
        Collider2D hitWall = Physics2D.OverlapCircle(position, minDistanceFromWalls, wallLayer);
        if (hitWall != null)
        {
            DebugLog("❌ Position invalid: Wall detected");
            return false;
        }

        // Check camera view
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }

        if (mainCamera != null)
        {
            Vector3 viewportPoint = mainCamera.WorldToViewportPoint(position);
            // Viewport coordinates run from 0 to 1 across the view, so the edges count as visible;
            // depth is not checked.
            bool inView = viewportPoint.x >= 0 && viewportPoint.x <= 1 &&
                              viewportPoint.y >= 0 && viewportPoint.y <= 1;

            if (!inView)
            {
                DebugLog("❌ Position invalid: Outside camera view");
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns the first valid spot among the formation position, random offsets around it, then
    /// points on the line from the boss to it; returns Vector3.zero if none is valid.
    /// </summary>
    private Vector3 GetValidChargePosition()
    {
        // Start with current formation position
        Vector3 targetPos = formationTransform.position;

        // Try a few different positions
        for (int i = 0; i < maxPositionAttempts; i++)
        {
            // Add some random offset to try different positions
            Vector3 testPosition = targetPos;
            if (i > 0) // Keep first attempt exact
            {
                // The same offset is used for x and y, so retries only move along a diagonal, up
                // to 2 units either way.
                float offset = UnityEngine.Random.Range(-2f, 2f);
                testPosition += new Vector3(offset, offset, 0);
            }

            // Check if position is valid
            if (IsPositionValid(testPosition))
            {
                DebugLog($"✅ Valid position found on attempt {i + 1}");
                return testPosition;
            }

            DebugLog($"⚠️ Attempt {i + 1} failed, trying new position");
        }

        // If we couldn't find a valid position, use the closest valid position to the player
        if (enforceArenaBounds && arenaCollider != null && arenaCollider.enabled)
        {
            DebugLog("⚠️ Player position invalid, trying to find position within arena bounds");

            // Find a point along the line from boss to player that's within bounds
            Vector3 bossPos = transform.position;
            Vector3 directionToPlayer = (targetPos - bossPos).normalized;
            float originalDistance = Vector3.Distance(bossPos, targetPos);

            // Try positions at different percentages along the line to player
            for (int percentage = 1; percentage <= 10; percentage++)
            {
                float t = percentage / 10f;
                // Points are tried at 10% steps from the boss toward the formation position; with
                // a distance of 8, the first one tried is 0.8 units from the boss.
                Vector3 adjustedPos = bossPos + directionToPlayer * (originalDistance * t);

                if (IsPositionValid(adjustedPos))
                {
                    DebugLog($"✅ Found valid position within arena at {adjustedPos}");
                    return adjustedPos;
                }
            }
        }

        // If all else fails, return zero, signifying we couldn't find a valid spot
        DebugLog("❌ Failed to find valid position after all attempts");
        return Vector3.zero;
    }

    public void SpawnAttack()
    {
        if (attackPrefab == null)
        {
            return;
        }

        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player == null)
        {
            DebugLog("⚠️ Cannot spawn attack: Player not found!");
            return;
        }

        // Determine spawn position
        Vector3 spawnPosition;

        if (useSpawnPoint && attackSpawnPoint != null)
        {
            spawnPosition = attackSpawnPoint.position;
        }
        else
        {
            // Fallback to boss position + offset if no spawn point
            spawnPosition = transform.position + (Vector3)chargeDirection * attackOffset;
        }

        // Instantiate attack
        GameObject attack = Instantiate(attackPrefab, spawnPosition, Quaternion.identity);

        // Make the attack face the player by setting rotation
        SpriteRenderer attackRenderer = attack.GetComponent<SpriteRenderer>();
        if (attackRenderer != null)
        {
            // If it's a sprite, we can flip it
            bool shouldFlip = player.transform.position.x > spawnPosition.x;
            attackRenderer.flipX = shouldFlip;

            DebugLog($"Attack spawned facing {(shouldFlip ? "right ➡️" : "left ⬅️")}");
        }
        else
        {
            // If it's not a sprite, we can rotate it
            float rotation = (player.transform.position.x > spawnPosition.x) ? 0f : 180f;
            // A 180 degree turn around Y mirrors the object horizontally in 2D.
            attack.transform.rotation = Quaternion.Euler(0, rotation, 0);
        }

        DebugLog($"Spawned attack at {spawnPosition} targeting player at {player.transform.position}");
    }

    public override void EndPattern()
    {
        // Restore original state
        if (spriteRenderer != null && originalMaterial != null)
        {
            spriteRenderer.material = originalMaterial;
        }

        // Reset to base animation
        SetAnimatorState("preparing", false);
        SetAnimatorState("charge", false);
        SetAnimatorState("smash", false);

        currentState = ChargeState.Complete;
        DebugLog("Pattern ended");
    }

    private void OnDisable()
    {
        if (spriteRenderer != null && originalMaterial != null)
        {
            spriteRenderer.material = originalMaterial;
        }
    }

    private void OnDrawGizmosSelected()
    {
        if (formationTransform != null && Application.isPlaying)
        {
            // Draw line to target during charge
            Gizmos.color = Color.yellow;
            Gizmos.DrawLine(transform.position, targetPosition);
            Gizmos.DrawWireSphere(targetPosition, 0.5f);
        }

        // Draw attack spawn point if assigned
        if (useSpawnPoint && attackSpawnPoint != null)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(attackSpawnPoint.position, 0.3f);
        }
    }

    private enum ChargeState
    {
        Preparing,
        Charging,
        Smashing,
        Complete
    }

    private void ExecuteSmash()
    {
        // Setting hasReachedTarget also signals the charge loop that the charge is over.
        hasReachedTarget = true;
        SetAnimatorState("charge", false);
        SetAnimatorState("smash", true);

        currentState = ChargeState.Smashing;
    }

    private bool CheckWallCollision()
    {
        if (bossCollider == null)
        {
            return false;
        }

        // Only the first 4 contacts are read; a wall contact past the fourth is missed that frame.
        ContactPoint2D[] contacts = new ContactPoint2D[4];
        int numContacts = bossCollider.GetContacts(contacts);

        for (int i = 0; i < numContacts; i++)
        {
            // Check if contact is with wall layer
            int hitLayer = 1 << contacts[i].collider.gameObject.layer;
            if ((hitLayer & wallLayer) != 0)
            {
                return true;
            }
        }

        return false;
    }

    public override void UpdatePattern()
    {
        // Update logic is handled in the coroutine
    }

    public override bool IsPatternComplete()
    {
        // Complete is set only by EndPattern; after a smash the state stays Smashing until
        // EndPattern is called from outside the charge coroutine.
        return currentState == ChargeState.Complete;
    }
}
