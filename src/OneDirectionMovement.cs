/*
 * Moves the boss in a straight line along one of four directions at constant speed until a set
 * time has passed. StartPattern resets the timer, picks the unit vector, turns the sprite and
 * starts the move animation. Each UpdatePattern call moves the controller's transform and advances
 * the timer. Completion is a flag that the controller polls before calling EndPattern, which stops
 * the move animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class OneDirectionMovement : BossPattern
{
    public enum Direction { Up, Down, Left, Right }
    
    [Header("Direction Settings")]
    [SerializeField] private Direction moveDirection = Direction.Right;
    
    [Header("Movement Settings")]
    [SerializeField] private float moveSpeed = 5f;
    [SerializeField] private float moveDuration = 2f;
    [SerializeField] private float moveThreshold = 0.01f;
    
    private float currentTime;
    private Vector3 lastPosition;
    private bool patternComplete;
    private Vector2 directionVector;
    [SerializeField] private SpriteRenderer spriteRenderer;

    /// <summary>
    /// Unit vector for each direction, read in StartPattern and by the editor gizmo.
    /// </summary>
    private readonly Dictionary<Direction, Vector2> DirectionVectors = new Dictionary<Direction, Vector2>
    {
        { Direction.Up, Vector2.up },
        { Direction.Down, Vector2.down },
        { Direction.Left, Vector2.left },
        { Direction.Right, Vector2.right }
    };

    public override void StartPattern()
    {
        Debug.Log($"🎯 OneDirectionMovement Started: Moving {moveDirection}");
        
        // Reset state
        currentTime = 0f;
        patternComplete = false;
        lastPosition = bossController.transform.position;
        
        // Set direction
        directionVector = DirectionVectors[moveDirection];

        if (spriteRenderer == null)
        {
            spriteRenderer = bossController.GetComponent<SpriteRenderer>();
        }
        // flipX is set true only for Right, so Left, Up and Down all show the unflipped sprite.
        if (spriteRenderer != null)
        {
            // Flip sprite for right/left movement
            spriteRenderer.flipX = moveDirection == Direction.Right;
        }

        // Initialize animation
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(true);
        }
        else
        {
            Debug.LogError("❌ EnemyAnimator reference is null!");
        }
    }

    public override void UpdatePattern()
    {
        // After completion, further calls change nothing until StartPattern clears the flag.
        if (patternComplete) return;
        
        currentTime += Time.deltaTime;
        
        // Calculate movement
        Vector3 currentPosition = bossController.transform.position;
        // Step length is moveSpeed × deltaTime, e.g. 5 × 0.02 = 0.1 units. Inside FixedUpdate,
        // deltaTime reads as the fixed step, so this holds on either update path.
        Vector3 movement = (Vector3)directionVector * (moveSpeed * Time.deltaTime);
        
        // Apply movement
        Vector3 newPosition = currentPosition + movement;
        bossController.transform.position = newPosition;
        
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(true);
        }
        
        lastPosition = newPosition;
        
        // Check if pattern duration is complete
        if (currentTime >= moveDuration)
        {
            // The check comes after the move, so the final step can overshoot moveDuration by up
            // to one step. The distance covered is about moveSpeed × moveDuration, 5 × 2 = 10
            // units by default.
            patternComplete = true;
            Debug.Log("✅ OneDirectionMovement completed!");
        }

        // Debug movement progress
        if (Debug.isDebugBuild)
        {
            Debug.Log($"⏱️ Movement Progress: {currentTime:F2}/{moveDuration:F2}");
        }
    }

    public override void EndPattern()
    {
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(false);
        }
        Debug.Log("🏁 OneDirectionMovement ended");
    }

    public override bool IsPatternComplete()
    {
        return patternComplete;
    }

    /// <summary>
    /// Stops the move animation if this component is disabled in the middle of a run.
    /// </summary>
    private void OnDisable()
    {
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(false);
        }
    }

    /// <summary>
    /// Edit mode only: draws the expected path from the boss, of length moveSpeed × moveDuration,
    /// with a ring at its end.
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        // Visualize movement path in editor
        if (!Application.isPlaying && bossController != null)
        {
            Gizmos.color = Color.yellow;
            Vector3 start = bossController.transform.position;
            Vector3 end = start + (Vector3)DirectionVectors[moveDirection] * moveSpeed * moveDuration;
            Gizmos.DrawLine(start, end);
            Gizmos.DrawWireSphere(end, 0.5f);
        }
    }
}
