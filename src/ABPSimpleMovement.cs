using System.Collections;
using UnityEngine;

/// <summary>
/// Advanced Boss Pattern that handles directional movement for the boss.
/// Can move towards player, away from player, or in random directions.
/// Perfect for creating boss battle dynamics with movement-based attacks.
/// </summary>
public class ABPSimpleMovement : AdvancedBossPattern
{
    [Header("Animator Configuration")]
    [SerializeField] private Animator bossAnimator;
    
    [SerializeField]
    [Tooltip("The animator parameter name to trigger when the pattern starts")]
    private string startAnimationParameter = "MoveStart";
    
    [Header("Movement Configuration")]
    [SerializeField]
    [Tooltip("Speed of movement in units per second")]
    private float moveSpeed = 5f;
    
    [SerializeField]
    [Tooltip("Direction mode for movement")]
    private MovementDirection movementDirection;
    
    [SerializeField]
    [Tooltip("Optional collider to use as movement bounds. Object will stay inside this collider.")]
    private Collider2D movementBoundCollider;

    // Movement variables
    private Vector2 movementVector;
    private Transform playerTransform;
    private bool isCurrentlyActivePattern = false;
    

    protected override void OnPatternStart()
    {
        InitializeComponents();
        CalculateMovementDirection();
        TriggerStartAnimation();
        
        isCurrentlyActivePattern = true;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPSimpleMovement '{patternName}' started - Direction: {movementDirection}, Speed: {moveSpeed}, Duration: {patternDuration}s");
        }
    }


    protected override void OnPatternEnd()
    {
        isCurrentlyActivePattern = false;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPSimpleMovement '{patternName}' ended");
        }
    }

    protected override void OnPatternInterrupt()
    {
        isCurrentlyActivePattern = false;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPSimpleMovement '{patternName}' interrupted");
        }
    }

    /// <summary>
    /// The direction is fixed once in OnPatternStart, so the boss keeps its heading for the whole
    /// duration even if the player moves; a zero vector from a missing player or a fully blocked
    /// bound leaves the boss standing still.
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        float elapsedTime = 0f;

        // Continue moving until pattern duration is reached
        while (elapsedTime < patternDuration)
        {
            // Calculate movement delta
            Vector2 movement = movementVector * moveSpeed * Time.deltaTime;
            // Movement is frame-rate independent: at moveSpeed 5 and 0.02 s per frame the boss
            // steps 0.1 units each frame.
            Vector2 newPosition = (Vector2)transform.position + movement;
            
            // Clamp position to bounds if collider is set
            if (movementBoundCollider != null)
            {
                // Clamping every frame keeps the boss inside the bound even when the fixed
                // direction would carry it past the edge, so it slides along or stops at the
                // boundary instead of leaving.
                newPosition = ClampPositionToBounds(newPosition);
            }
            
            // Move the boss
            transform.position = newPosition;
            
            // Time is accumulated from deltaTime rather than read from a clock, so the loop can
            // overshoot patternDuration by up to one frame.
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPSimpleMovement '{patternName}' completed after {elapsedTime:F2}s");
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
                // Try finding in parent
                bossAnimator = GetComponentInParent<Animator>();
            }
            
            if (enableDebugLogs)
            {
                if (bossAnimator != null)
                {
                    Debug.Log($"Auto-found Animator: {bossAnimator.name}");
                }
                else
                {
                    Debug.LogWarning($"Could not find Animator component on {gameObject.name} or its parents!");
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
            }
            else
            {
                Debug.LogWarning($"ABPSimpleMovement '{patternName}': Player not found! Movement towards/away from player will not work correctly.");
            }
        }
    }

    private void CalculateMovementDirection()
    {
        switch (movementDirection)
        {
            case MovementDirection.TowardsPlayer:
                if (playerTransform != null)
                {
                    Vector2 playerPosition = playerTransform.position;
                    // Ensure target position is within bounds
                    if (movementBoundCollider != null)
                    {
                        playerPosition = ClampPositionToBounds(playerPosition);
                    }
                    // The target is clamped before the direction is taken, so a player standing
                    // outside the bound still yields a heading toward the nearest reachable point.
                    // If the clamped point equals the boss position, normalized returns zero and
                    // the boss does not move.
                    movementVector = (playerPosition - (Vector2)transform.position).normalized;
                    if (enableDebugLogs)
                    {
                        Debug.Log($"Movement direction: Towards player - {movementVector}");
                    }
                }
                else
                {
                    Debug.LogError($"ABPSimpleMovement '{patternName}': Cannot move towards player - player transform is null!");
                    movementVector = Vector2.zero;
                }
                break;
                
            case MovementDirection.AwayFromPlayer:
                if (playerTransform != null)
                {
                    // If the boss and player share a position, normalized gives a zero vector and
                    // the boss stays put.
                    Vector2 awayDirection = (Vector2)(transform.position - playerTransform.position).normalized;
                    // Ensure away direction keeps the boss within bounds
                    if (movementBoundCollider != null)
                    {
                        // The away direction is only tested one frame ahead; if every 45° step
                        // fails, the result is zero and the boss holds position.
                        awayDirection = FindValidDirectionInBounds(awayDirection);
                    }
                    movementVector = awayDirection;
                    if (enableDebugLogs)
                    {
                        Debug.Log($"Movement direction: Away from player - {movementVector}");
                    }
                }
                else
                {
                    Debug.LogError($"ABPSimpleMovement '{patternName}': Cannot move away from player - player transform is null!");
                    movementVector = Vector2.zero;
                }
                break;
                
            case MovementDirection.Random:
                // Generate random direction
                float randomAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
                // Cos and sin of one angle already form a unit vector; normalized only guards
                // against rounding.
                movementVector = new Vector2(Mathf.Cos(randomAngle), Mathf.Sin(randomAngle)).normalized;
                
                // Ensure random direction is valid (points towards bounds if needed)
                if (movementBoundCollider != null)
                {
                    movementVector = FindValidDirectionInBounds(movementVector);
                }
                
                if (enableDebugLogs)
                {
                    Debug.Log($"Movement direction: Random - {movementVector} (angle: {randomAngle * Mathf.Rad2Deg:F1}°)");
                }
                break;
        }
    }
    


    /// <summary>
    /// Checks if a position is within the movement bounds collider.
    /// </summary>
    private bool IsPositionInBounds(Vector2 position)
    {
        if (movementBoundCollider == null)
        {
            return true;
        }

        // For a trigger, the box test rejects points outside the axis-aligned bounds cheaply
        // before the ClosestPoint test. ClosestPoint returns the point itself when it lies on or
        // inside the shape, so a distance under 0.01 means inside or within 0.01 of the edge.
        if (movementBoundCollider.isTrigger)
        {
            // For trigger colliders, check bounds manually
            Bounds bounds = movementBoundCollider.bounds;
            if (position.x < bounds.min.x || position.x > bounds.max.x ||
                position.y < bounds.min.y || position.y > bounds.max.y)
            {
                return false;
            }
            
            // Additional check: ensure position is closest point
            Vector2 closestPoint = movementBoundCollider.ClosestPoint(position);
            return Vector2.Distance(position, closestPoint) < 0.01f;
        }
        else
        {
            // For non-trigger colliders, check if point is on or inside collider
            Vector2 closestPoint = movementBoundCollider.ClosestPoint(position);
            return Vector2.Distance(position, closestPoint) < 0.01f;
        }
    }

    /// <summary>
    /// Clamps a position to stay within the movement bounds.
    /// Supports both trigger and non-trigger colliders.
    /// If position is outside, clamps it to the bounds edge; if that edge point is still outside,
    /// moves it to 90% of the way from the center to the edge.
    /// </summary>
    private Vector2 ClampPositionToBounds(Vector2 position)
    {
        if (movementBoundCollider == null)
        {
            return position;
        }

        // First check if position is already in bounds
        if (IsPositionInBounds(position))
        {
            return position;
        }

        // Trigger bounds are clamped to the axis-aligned box. For a non-box shape, the box corner
        // can still lie outside the collider, which the fallback below handles.
        if (movementBoundCollider.isTrigger)
        {
            // For trigger colliders, clamp position manually using bounds
            Bounds bounds = movementBoundCollider.bounds;
            Vector2 center = bounds.center;

            // First, set position to closest point on bounds edge
            float clampedX = Mathf.Clamp(position.x, bounds.min.x, bounds.max.x);
            float clampedY = Mathf.Clamp(position.y, bounds.min.y, bounds.max.y);
            Vector2 edgePosition = new Vector2(clampedX, clampedY);

            // Check if edge position is within bounds (should be on edge, but verify)
            if (!IsPositionInBounds(edgePosition))
            {
                // If still not in bounds, find point between edge and center
                Vector2 directionToCenter = (center - edgePosition).normalized;
                float distanceToEdge = Vector2.Distance(edgePosition, center);
                // The fallback pulls the point back toward the centre to 90% of its centre
                // distance. For example, centre (0,0) and edge (10,0) give (9,0). The result is
                // not re-checked, so for a concave shape it may still be outside.
                edgePosition = center - directionToCenter * (distanceToEdge * 0.9f);
            }
            
            return edgePosition;
        }
        else
        {
            // For non-trigger colliders, use ClosestPoint
            Vector2 closestPoint = movementBoundCollider.ClosestPoint(position);
            // For solid colliders, ClosestPoint projects an outside point onto the collider
            // surface.
            return closestPoint;
        }
    }

    /// <summary>
    /// Finds a valid direction that keeps the object within bounds.
    /// If the desired direction would take the object out of bounds,
    /// this method finds a direction that stays within bounds.
    /// </summary>
    private Vector2 FindValidDirectionInBounds(Vector2 desiredDirection)
    {
        if (movementBoundCollider == null)
        {
            return desiredDirection;
        }

        Vector2 currentPosition = (Vector2)transform.position;
        // The probe is one frame's step, so the check depends on the current deltaTime and
        // moveSpeed. With speed 0, the probe equals the current position.
        Vector2 testPosition = currentPosition + desiredDirection * (moveSpeed * Time.deltaTime);

        // Check if desired direction keeps us in bounds
        if (IsPositionInBounds(testPosition))
        {
            return desiredDirection;
        }


        // Try to find a direction that points towards the bound region
        float angleStep = 45f; // Try every 45 degrees
        float desiredAngle = Mathf.Atan2(desiredDirection.y, desiredDirection.x) * Mathf.Rad2Deg;
        

        // Angles step only counter-clockwise from the desired heading (0°, 45° … 315°), so the
        // first valid one found is biased to that side; i = 0 repeats the check already done
        // above.
        for (int i = 0; i < 8; i++) // Try 8 different angles (360/45)
        {
            float testAngle = desiredAngle + (i * angleStep);
            Vector2 testDirection = new Vector2(
                Mathf.Cos(testAngle * Mathf.Deg2Rad),
                Mathf.Sin(testAngle * Mathf.Deg2Rad)
            );

            Vector2 testPos = currentPosition + testDirection * (moveSpeed * Time.deltaTime);
            if (IsPositionInBounds(testPos))
            {
                return testDirection;
            }
        }

        // If no valid direction found, return zero to stop movement
        return Vector2.zero;
    }

    private void TriggerStartAnimation()
    {
        if (bossAnimator == null)
        {
            Debug.LogWarning($"ABPSimpleMovement '{patternName}': Cannot trigger animation - bossAnimator is null!");
            return;
        }
        
        if (string.IsNullOrEmpty(startAnimationParameter))
        {
            Debug.LogWarning($"ABPSimpleMovement '{patternName}': Animation parameter name is empty!");
            return;
        }
        
        // The parameter lookup avoids Unity's own warning for unknown triggers and lets a misnamed
        // parameter fail with a pattern-specific error.
        if (!HasAnimatorParameter(bossAnimator, startAnimationParameter))
        {
            Debug.LogError($"ABPSimpleMovement '{patternName}': Animator parameter '{startAnimationParameter}' does not exist in animator!");
            return;
        }
        
        bossAnimator.SetTrigger(startAnimationParameter);
        if (enableDebugLogs)
        {
            Debug.Log($"✓ Successfully triggered animator parameter: {startAnimationParameter}");
        }
    }
    
    private bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        if (animator == null || string.IsNullOrEmpty(parameterName))
        {
            return false;
        }
        
        // Scans every parameter by name on each start; the cost is linear in parameterCount.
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
    /// Public method to change movement direction at runtime
    /// </summary>
    /// <param name="direction">New movement direction</param>
    public void SetMovementDirection(MovementDirection direction)
    {
        // This only takes effect on the next pattern start, because the direction is computed in
        // OnPatternStart.
        movementDirection = direction;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPSimpleMovement '{patternName}': Movement direction set to {direction}");
        }
    }

    /// <summary>
    /// Public method to change movement speed at runtime
    /// </summary>
    /// <param name="speed">New movement speed</param>
    public void SetMoveSpeed(float speed)
    {
        moveSpeed = speed;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPSimpleMovement '{patternName}': Move speed set to {speed}");
        }
    }

    /// <summary>
    /// Public method to change the animator parameter name at runtime
    /// </summary>
    /// <param name="parameterName">New animator parameter name</param>
    public void SetAnimationParameter(string parameterName)
    {
        startAnimationParameter = parameterName;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPSimpleMovement '{patternName}': Animation parameter set to '{parameterName}'");
        }
    }

    /// <summary>
    /// Sets the movement bound collider at runtime.
    /// </summary>
    /// <param name="collider">Collider to use as movement bounds. Can be trigger or non-trigger. Set to null to disable bounds.</param>
    public void SetMovementBoundCollider(Collider2D collider)
    {
        movementBoundCollider = collider;
        if (enableDebugLogs)
        {
            if (collider != null)
            {
                Debug.Log($"ABPSimpleMovement '{patternName}': Movement bound collider set to '{collider.name}'");
            }
            else
            {
                Debug.Log($"ABPSimpleMovement '{patternName}': Movement bound collider cleared");
            }
        }
    }

    /// <summary>
    /// Debug method to log the current movement configuration (includes base pattern info)
    /// </summary>
    public void LogPatternConfiguration()
    {
        LogPatternInfo();
        Debug.Log($"Animation Parameter: {startAnimationParameter}");
        Debug.Log($"Movement Direction: {movementDirection}");
        Debug.Log($"Move Speed: {moveSpeed}");
        Debug.Log($"Pattern Duration: {patternDuration}s");
        Debug.Log($"Movement Bound Collider: {(movementBoundCollider != null ? movementBoundCollider.name : "None")}");
    }
}
