using UnityEngine;

/// <summary>
/// Moves in decelerating bursts along one of eight directions, keeping inside a boundary collider,
/// which defaults to the "BossArena" object.
/// </summary>
public class BoundedBurstMovement : EnemyMovement
{
    [Header("Burst Movement Settings")]
    [SerializeField] private float burstMovementTime = 0.5f;
    [SerializeField] private float timeBetweenBursts = 1f;
    [SerializeField] private float initialBurstSpeed = 5f;
    
    [Header("Boundary Settings")]
    [Tooltip("The collider that defines the boundary area. If not assigned, will use a collider on this GameObject.")]
    [SerializeField] private Collider2D boundaryCollider;
    
    [Header("Player Tracking")]
    [Tooltip("Chance (0-1) that the enemy will move towards the player in the closest diagonal direction when choosing a new movement direction.")]
    [Range(0f, 1f)]
    [SerializeField] private float chanceToMoveTowardsPlayer = 0.3f;
    
    private float currentBurstSpeed = 0f;
    private float burstTimer = 0f;
    private bool isInBurst = false;
    private Vector2 currentBurstDirection = Vector2.zero;
    private Coroutine burstCoroutine;
    
    // Available movement directions (8 directions: 4 cardinal + 4 diagonal)
    private readonly Vector2[] possibleDirections = new Vector2[]
    {
        Vector2.up,
        Vector2.down,
        Vector2.left,
        Vector2.right,
        new Vector2(1, 1).normalized,   // Up-Right
        new Vector2(1, -1).normalized,  // Down-Right
        new Vector2(-1, 1).normalized,  // Up-Left
        new Vector2(-1, -1).normalized  // Down-Left
    };
    
    // Diagonal directions only (for player tracking)
    private readonly Vector2[] diagonalDirections = new Vector2[]
    {
        new Vector2(1, 1).normalized,   // Up-Right
        new Vector2(1, -1).normalized,  // Down-Right
        new Vector2(-1, 1).normalized,  // Up-Left
        new Vector2(-1, -1).normalized  // Down-Left
    };

    protected override void Start()
    {
        base.Start();

        // If no boundary collider assigned, look for the BossArena GameObject
        if (boundaryCollider == null)
        {
            // Try to find BossArena GameObject first, then use its collider
            GameObject bossArena = GameObject.Find("BossArena");
            if (bossArena != null)
            {
                boundaryCollider = bossArena.GetComponent<Collider2D>();
            }
        }

        // If still not assigned, use this GameObject's collider
        if (boundaryCollider == null)
        {
            boundaryCollider = GetComponent<Collider2D>();
            if (boundaryCollider == null)
            {
                // Add a box collider if none exists
                boundaryCollider = gameObject.AddComponent<BoxCollider2D>();
            }
        }

        // Ensure boundary collider is a trigger
        boundaryCollider.isTrigger = true;

        // Warn if no boundary collider was found
        if (boundaryCollider == null)
        {
            Debug.LogError($"BoundedBurstMovement: No boundary collider assigned or found! Please assign a Collider2D in the Inspector.", this);
            return;
        }

        // Warn if boundary collider is on the same GameObject (it will move with the enemy)
        if (boundaryCollider.gameObject == gameObject)
        {
            Debug.LogWarning($"BoundedBurstMovement: Boundary collider is on the same GameObject as the enemy. For proper boundary checking, the collider should be on a parent GameObject or a separate boundary object. The collider's bounds will move with the enemy, which may cause issues.", this);
        }

        // Start the burst movement cycle
        burstCoroutine = StartCoroutine(BurstMovementCycle());
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (burstCoroutine != null)
        {
            StopCoroutine(burstCoroutine);
        }
    }

    private System.Collections.IEnumerator BurstMovementCycle()
    {
        // Runs until StopCoroutine in OnDestroy or until the object is disabled.
        while (true)
        {
            // Select a direction within boundaries
            currentBurstDirection = GetValidRandomDirection();
            
            // Only start burst if we found a valid direction
            if (currentBurstDirection != Vector2.zero)
            {
                isInBurst = true;
                currentBurstSpeed = initialBurstSpeed;
                burstTimer = 0f;
                
                // Handle the gradual decrease in speed during the burst
                float elapsedTime = 0f;
                while (elapsedTime < burstMovementTime)
                {
                    // Smoothly interpolate from initialBurstSpeed to 0
                    float progress = elapsedTime / burstMovementTime;
                    // Speed falls linearly to zero, so the distance covered is about
                    // initialBurstSpeed times burstMovementTime divided by 2, for example 5 times
                    // 0.5 divided by 2 gives 1.25.
                    currentBurstSpeed = Mathf.Lerp(initialBurstSpeed, 0f, progress);
                    
                    burstTimer = elapsedTime;
                    elapsedTime += Time.deltaTime;
                    yield return null;
                }
                
                // End burst
                isInBurst = false;
                currentBurstSpeed = 0f;
                currentBurstDirection = Vector2.zero;
            }
            else
            {
                // No valid direction found - enemy might be at a boundary edge
                // Wait a bit and try again
                Debug.LogWarning($"BoundedBurstMovement: No valid direction found. Check if enemy is within boundary collider bounds.", this);
            }

            // Wait between bursts
            yield return new WaitForSeconds(timeBetweenBursts);
        }
    }

    private Vector2 GetValidRandomDirection()
    {
        if (boundaryCollider == null)
        {
            Debug.LogError($"BoundedBurstMovement: Boundary collider is null!", this);
            return Vector2.zero;
        }

        Bounds boundaryBounds = boundaryCollider.bounds;
        
        // Debug: Log if enemy is outside bounds
        if (!IsPointInsideBoundary(transform.position))
        {
            Debug.LogWarning($"BoundedBurstMovement: Enemy position {transform.position} is outside boundary collider. Enemy may not move correctly.", this);
        }
        
        // Chance to move towards player
        if (player != null && Random.value < chanceToMoveTowardsPlayer)
        {
            Vector2 directionToPlayer = GetClosestDiagonalDirectionToPlayer();
            if (directionToPlayer != Vector2.zero)
            {
                // First, check if we can find a valid destination with full burst speed
                if (IsDirectionValid(directionToPlayer, boundaryBounds))
                {
                    return directionToPlayer;
                }
                else
                {
                    // Fall back to checking a short step in this direction
                    float tempSpeed = Mathf.Max(0.1f, initialBurstSpeed * 0.1f);
                    Vector2 directDestination = (Vector2)transform.position + directionToPlayer * tempSpeed;
                    if (IsPointInsideBoundary(directDestination))
                    {
                        return directionToPlayer;
                    }
                }
            }
        }
        
        // Try to find a direction that keeps the enemy within boundaries
        System.Collections.Generic.List<Vector2> directionsToTry = new System.Collections.Generic.List<Vector2>(possibleDirections);
        
        // Shuffle once at the start
        for (int i = 0; i < directionsToTry.Count; i++)
        {
            Vector2 temp = directionsToTry[i];
            int randomIndex = Random.Range(i, directionsToTry.Count);
            directionsToTry[i] = directionsToTry[randomIndex];
            directionsToTry[randomIndex] = temp;
        }
        
        // Try each direction along the burst path
        foreach (Vector2 direction in directionsToTry)
        {
            if (IsDirectionValid(direction, boundaryBounds))
            {
                return direction;
            }
        }
        
        // If still no direction found, try directions that at least don't immediately go out of bounds
        foreach (Vector2 direction in directionsToTry)
        {
            float tempSpeed = Mathf.Max(0.1f, initialBurstSpeed * 0.1f);
            Vector2 directDestination = (Vector2)transform.position + direction * tempSpeed;
            if (IsPointInsideBoundary(directDestination))
            {
                return direction;
            }
        }
        
        // Last resort: no valid direction found
        return Vector2.zero;
    }

    private Vector2 GetClosestDiagonalDirectionToPlayer()
    {
        if (player == null)
        {
            return Vector2.zero;
        }

        Vector2 directionToPlayer = ((Vector2)player.position - (Vector2)transform.position).normalized;
        Vector2 closestDirection = Vector2.zero;
        // Starting at MinValue means the first diagonal is always taken, so this returns non-zero
        // whenever player is set.
        float maxDot = float.MinValue;

        // Find the diagonal direction that is closest to the player's direction
        foreach (Vector2 diagonalDir in diagonalDirections)
        {
            float dot = Vector2.Dot(directionToPlayer, diagonalDir);
            if (dot > maxDot)
            {
                maxDot = dot;
                closestDirection = diagonalDir;
            }
        }

        return closestDirection;
    }

    private bool IsPointInsideBoundary(Vector2 point)
    {
        if (boundaryCollider == null)
            return false;

        // First check the exact point
        Collider2D[] hitsAtPoint = Physics2D.OverlapPointAll(point);
        foreach (var hit in hitsAtPoint)
        {
            if (hit == boundaryCollider)
                return true;
        }
        
        // If exact point isn't inside, check if point is within collider's bounds
        Bounds bounds = boundaryCollider.bounds;
        // The bounds check accepts points inside the axis-aligned box even where the collider's
        // real shape does not cover them.
        if (bounds.Contains(point))
        {
            return true;
        }
        
        return false;
    }

    private bool IsDirectionValid(Vector2 direction, Bounds bounds)
    {
        // Check if path stays within boundaries
        float distance = initialBurstSpeed * burstMovementTime * 0.5f; // Check at 50% of max distance
        
        // Check multiple points along the path
        int checkPoints = 3;
        for (int i = 1; i <= checkPoints; i++)
        {
            float checkDistance = (distance * i) / checkPoints;
            Vector2 checkPoint = (Vector2)transform.position + direction * checkDistance;
            
            if (!IsPointInsideBoundary(checkPoint))
            {
                return false;
            }
        }
        
        return true;
    }

    protected override Vector2 GetMoveDirection()
    {
        if (isInBurst && currentBurstDirection != Vector2.zero)
        {
            // Check boundaries before moving in this direction
            if (boundaryCollider != null)
            {
                // Predict next position
                float moveDistance = currentBurstSpeed * Time.deltaTime;
                // Ends the burst one frame before it would leave the boundary, so the next cycle
                // can pick a new direction.
                Vector2 predictedPosition = (Vector2)transform.position + currentBurstDirection * moveDistance;
                
                // If predicted position would be outside boundaries, end burst early
                if (!IsPointInsideBoundary(predictedPosition))
                {
                    // End burst early and let the next cycle pick a new direction
                    isInBurst = false;
                    currentBurstSpeed = 0f;
                    currentBurstDirection = Vector2.zero;
                    
                    return Vector2.zero;
                }
            }
            
            return currentBurstDirection;
        }
        return Vector2.zero;
    }

    protected override void Update()
    {
        // Handle knockback
        if (knockbackDuration > 0)
        {
            transform.position += (Vector3)knockbackVelocity * Time.deltaTime;
            knockbackDuration -= Time.deltaTime;
            enemyAnimator.SetMove(false);
            return;
        }

        // Skip movement if stunned
        if (IsStunned || isStopped)
        {
            enemyAnimator.SetMove(false);
            return;
        }

        // Update animator
        bool isMoving = isInBurst && currentBurstSpeed > 0.01f;
        enemyAnimator.SetMove(isMoving);

        // Calculate speed with slow effect
        float localSpeedMultiplier = speedMultiplier * SlowEffect.GetCalculatedSpeedMultiplier(enemy);

        // Handle the bounded burst movement
        Vector2 moveDirection = GetMoveDirection();
        // Between bursts the direction is zero, so the fallback speed here never causes movement.
        float currentSpeed = isInBurst ? currentBurstSpeed : enemy.currentMoveSpeed;
        
        if (moveDirection != Vector2.zero && currentSpeed > 0.01f)
        {
            // Move with the current speed (either boosted or regular)
            Vector2 targetPosition = Vector2.MoveTowards(
                transform.position,
                (Vector2)transform.position + moveDirection,
                currentSpeed * localSpeedMultiplier * Time.deltaTime
            );
            
            // Additional safeguard: check if target position is actually within boundaries
            if (boundaryCollider != null)
            {
                // A second check on the real step, which includes the speed multipliers that the
                // prediction in GetMoveDirection leaves out.
                if (!IsPointInsideBoundary(targetPosition))
                {
                    // Stop this burst immediately if we're about to go out of bounds
                    isInBurst = false;
                    currentBurstSpeed = 0f;
                    currentBurstDirection = Vector2.zero;
                }
                else
                {
                    transform.position = targetPosition;
                }
            }
            else
            {
                transform.position = targetPosition;
            }
        }

        FlipSprite();


        // Force z = -1 every frame
        Vector3 p = transform.position;
        // Keeps the sprite on z = -1 for draw ordering whatever moved it.
        if (p.z != -1)
        {
            p.z = -1;
            transform.position = p;
        }

    }
}
