using UnityEngine;

/// <summary>
/// Paces the boss left and right within maxDistance of the position where it first started, for a
/// random length of time each run.
/// </summary>
public class SidewayMovement : BossPattern
{
    [Header("Movement Settings")]
    [SerializeField] private float moveSpeed = 5f;
    [SerializeField] private float minMoveDuration = 1f;
    [SerializeField] private float maxMoveDuration = 3f;
    [SerializeField] private float maxDistance = 10f;
    [SerializeField] private float moveThreshold = 0.01f;
    private bool isMovingRight = true;
    private float currentMoveDuration;   // Random duration for current run
    private float currentTime;           // How long this movement has run
    private Vector3 initialPosition;     // Starting position
    private bool hasInitialPosition;     // Whether initial position has been recorded
    private Vector3 lastPosition;
    private bool patternComplete;        // Track if pattern has finished

    [SerializeField] private SpriteRenderer spriteRenderer;

    public override void StartPattern()
    {
        // Generate new random duration each time pattern starts
        currentMoveDuration = Random.Range(minMoveDuration, maxMoveDuration);
        Debug.Log($"Selected random movement duration: {currentMoveDuration:F2}s");

        // Get SpriteRenderer if not already assigned
        if (spriteRenderer == null)
        {
            spriteRenderer = bossController.GetComponent<SpriteRenderer>();
            if (spriteRenderer == null)
            {
                Debug.LogError("No SpriteRenderer found on boss!");
            }
        }

        Debug.Log("SidewayMovement Started");
        
        // Check if enemyAnimator is null
        if (enemyAnimator == null)
        {
            Debug.LogError("EnemyAnimator reference is null!");
            // Returning here skips setting the start state, so currentTime and patternComplete
            // keep their old values.
            return;
        }

        // Record initial position if not done yet
        if (!hasInitialPosition)
        {
            initialPosition = bossController.transform.position;
            hasInitialPosition = true;
            Debug.Log($"Initial position set to: {initialPosition}");
        }

        // Reset pattern state
        patternComplete = false;
        currentTime = 0f;
        lastPosition = bossController.transform.position;

        try
        {
            Debug.Log("Attempting to set animator move state...");
            enemyAnimator.SetMove(true);
            Debug.Log("Successfully set animator move state");
        }
        catch (System.Exception e)
        {
            Debug.LogError($"Failed to set animator move state: {e.Message}");
        }
    }

    public override void UpdatePattern()
    {
        Debug.Log($"⏱️ Current Time: {currentTime:F2} / {currentMoveDuration:F2}");
        if (spriteRenderer != null)
        {
            // Flips using the direction from the previous frame, before any turn-around in this
            // frame.
            spriteRenderer.flipX = !isMovingRight;
        }
        // Track time and check if duration is complete
        currentTime += Time.deltaTime;

        Vector3 currentPosition = bossController.transform.position;
        
        // Check if duration-limited pattern is complete
        if (currentTime >= currentMoveDuration)
        {
            patternComplete = true;
            Debug.Log("🎯 SidewayMovement duration complete!");
            return; // Stop processing movement but pattern completion is tracked
        }
        
        // Check if we need to reverse direction
        float distanceFromOrigin = currentPosition.x - initialPosition.x;
        
        // Turning around happens once the boss reaches the bound. It also snaps the boss back onto
        // the bound if it went past.
        if (Mathf.Abs(distanceFromOrigin) >= maxDistance)
        {
            isMovingRight = !isMovingRight;
            
            // Ensure we're exactly at max distance when reversing
            currentPosition.x = initialPosition.x + (distanceFromOrigin > 0 ? maxDistance : -maxDistance);
            bossController.transform.position = currentPosition;
        }
        
        // Calculate movement
        float direction = isMovingRight ? 1f : -1f;
        float horizontalMovement = direction * moveSpeed;
        
        // Apply movement
        Vector3 movement = currentPosition;
        movement.x += horizontalMovement * Time.deltaTime;
        
        // Clamp position to stay within boundaries
        movement.x = Mathf.Clamp(
            movement.x,
            initialPosition.x - maxDistance,
            initialPosition.x + maxDistance
        );
        
        bossController.transform.position = movement;

        // Update animation based on movement
        float movementDistance = Vector3.Distance(lastPosition, currentPosition);
        enemyAnimator.SetMove(movementDistance > moveThreshold);

        lastPosition = currentPosition;
    }

    public override void EndPattern()
    {
        enemyAnimator.SetMove(false);
    }

    public override bool IsPatternComplete()
    {
        return patternComplete;
    }

    private void OnDrawGizmos()
    {
        if (hasInitialPosition)
        {
            // Draw movement boundaries
            Gizmos.color = Color.yellow;
            Gizmos.DrawLine(
                new Vector3(initialPosition.x - maxDistance, initialPosition.y - 1f, initialPosition.z),
                new Vector3(initialPosition.x - maxDistance, initialPosition.y + 1f, initialPosition.z)
            );
            Gizmos.DrawLine(
                new Vector3(initialPosition.x + maxDistance, initialPosition.y - 1f, initialPosition.z),
                new Vector3(initialPosition.x + maxDistance, initialPosition.y + 1f, initialPosition.z)
            );
        }
    }

    private void OnDisable()
    {
        // Reset animation when pattern is disabled
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(false);
        }
    }
}
