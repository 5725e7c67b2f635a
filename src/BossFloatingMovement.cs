using UnityEngine;

/// <summary>
/// Controls floating boss movement using smoothed velocity with collider boundaries
/// </summary>
public class BossFloatingMovement : MonoBehaviour
{
    [Header("Movement Settings")]
    [Tooltip("Maximum movement speed")]
    public float maxSpeed = 5f;
    [Tooltip("How quickly the boss accelerates")]
    public float acceleration = 2f;
    [Tooltip("Minimum distance from edges of the screen (used when no movement boundary is set)")]
    public float screenEdgeBuffer = 2f;
    
    [Header("Target Selection")]
    [Tooltip("How close boss needs to get to target before selecting a new one")]
    public float targetReachedThreshold = 0.5f;
    [Tooltip("Minimum distance between consecutive target positions")]
    public float minTargetDistance = 4f;
    [Tooltip("Maximum distance between consecutive target positions")]
    public float maxTargetDistance = 12f;
    [Tooltip("The trigger collider that defines the movement boundary")]
    public Collider2D movementBoundary;
    
    [Header("Debug")]
    [SerializeField] private bool showDebugGizmos = true;

    [Header("Safety Clamp (Optional)")]
    [Tooltip("If enabled, clamps the boss back inside movementBoundary whenever it drifts outside.")]
    [SerializeField] private bool enableOutOfBoundsSafetyClamp = true;
    [Tooltip("How often (seconds) to check the current position against the boundary.")]
    [SerializeField] private float outOfBoundsSafetyClampCheckInterval = 0.2f;
    private float _nextOutOfBoundsSafetyCheckTime;
    
    // Movement variables
    private Vector2 currentVelocity;
    private Vector2 targetPosition;
    private Vector2 previousTargetPosition;
    private bool isPaused;
    
    // Position bounds (calculated from collider or screen)
    private float minX, maxX, minY, maxY;

    // Event for when boss selects a new target position
    public System.Action OnNewTargetSet;

    void Start()
    {
        // Calculate bounds from the movement boundary collider or use screen bounds
        if (movementBoundary == null)
        {
            // Start only computes screen bounds on this path; with a boundary set, minX..maxY stay
            // zero and are used by nothing but the screen-based helpers.
            Debug.LogError("Movement boundary collider is not assigned! Falling back to screen bounds.");
            CalculateScreenBounds();
        }
        
        // Initialize with current position as previous target
        previousTargetPosition = transform.position;
        
        // Set initial target
        SetNewRandomTarget();

        // Delay the first safety check by one interval so it does not run on the very first frame.
        _nextOutOfBoundsSafetyCheckTime = Time.time + outOfBoundsSafetyClampCheckInterval;
    }
    
    private void CalculateScreenBounds()
    {
        Camera cam = Camera.main;
        if (cam == null)
        {
            Debug.LogWarning("⚠️ No main camera found! Using default screen bounds.");
            // Fallback half-extents of 8 by 5 around the world origin, shrunk by the buffer; a
            // buffer of 2 leaves x in [-6, 6] and y in [-3, 3].
            minX = -8f + screenEdgeBuffer;
            maxX = 8f - screenEdgeBuffer;
            minY = -5f + screenEdgeBuffer;
            maxY = 5f - screenEdgeBuffer;
            return;
        }
        
        float height = cam.orthographicSize;
        // Orthographic size is half the view height, so width is half the view width scaled by
        // aspect; e.g. size 5 on a 16:9 screen gives 5 * 16 / 9 ≈ 8.9 units each side of the
        // camera.
        float width = height * Screen.width / Screen.height;
        minX = cam.transform.position.x - width + screenEdgeBuffer;
        maxX = cam.transform.position.x + width - screenEdgeBuffer;
        minY = cam.transform.position.y - height + screenEdgeBuffer;
        maxY = cam.transform.position.y + height - screenEdgeBuffer;
    }

    void Update()
    {
        // While paused, velocity is kept as it was, so movement resumes with the old momentum
        // rather than from rest.
        if (isPaused) return;

        // Check if we've reached the target
        if (Vector2.Distance(transform.position, targetPosition) <= targetReachedThreshold)
        {
            // Target is replaced before the move below, so this frame already steers toward the
            // new point.
            SetNewRandomTarget();
            OnNewTargetSet?.Invoke();
        }

        // Calculate desired velocity towards target
        Vector2 desiredVelocity = (targetPosition - (Vector2)transform.position).normalized * maxSpeed;

        // Smoothly adjust current velocity
        currentVelocity = Vector2.Lerp(currentVelocity, desiredVelocity, acceleration * Time.deltaTime);

        // Apply velocity
        transform.position = (Vector2)transform.position + currentVelocity * Time.deltaTime;

        // The check is throttled to one per interval; between checks the boss can sit outside the
        // boundary for up to that long.
        if (enableOutOfBoundsSafetyClamp && movementBoundary != null && Time.time >= _nextOutOfBoundsSafetyCheckTime)
        {
            // Schedule from the current time rather than adding to the old deadline, so missed
            // intervals are not run back to back.
            _nextOutOfBoundsSafetyCheckTime = Time.time + outOfBoundsSafetyClampCheckInterval;
            ClampBackInsideMovementBoundaryIfNeeded();
        }
    }

    /// <summary>
    /// Safety net: if the boss still ends up outside the trigger (edge cases),
    /// snap back to the nearest point inside and stop momentum so targeting stays sane.
    /// </summary>
    private void ClampBackInsideMovementBoundaryIfNeeded()
    {
        // transform.position is a Vector3; only x and y take part in the overlap test.
        Vector2 position = transform.position;
        if (movementBoundary.OverlapPoint(position))
            return;

        // Target, previous target and velocity all reset to the snap point so the boss does not
        // steer straight back out; the next Update then sees the target as reached and picks a
        // fresh one.
        Vector2 closestPoint = movementBoundary.ClosestPoint(position);
        transform.position = closestPoint;
        currentVelocity = Vector2.zero;
        targetPosition = closestPoint;
        previousTargetPosition = closestPoint;
    }
    
    /// <summary>
    /// Set a new random target position within the movement boundary
    /// </summary>
    public void SetNewRandomTarget()
    {
        // The fallback below detects failure by comparing against this saved value, so it must be
        // stored before any new target is written.
        previousTargetPosition = targetPosition;
        
        if (movementBoundary == null)
        {
            // If no boundary is assigned, use screen bounds
            SetNewRandomTargetWithinScreen();
            return;
        }
        
        // Try to find a valid position within the boundary
        int maxAttempts = 30; // Prevent infinite loops
        // Capped attempts: a narrow boundary or a distance range the boundary cannot fit may never
        // yield a valid sample.
        for (int i = 0; i < maxAttempts; i++)
        {
            // Generate random position within the boundary bounds
            Bounds bounds = movementBoundary.bounds;
            // Sampling is uniform over the axis-aligned bounds, then filtered by OverlapPoint, so
            // non-rectangular colliders reject part of the samples.
            Vector2 randomPosition = new Vector2(
                Random.Range(bounds.min.x, bounds.max.x),
                Random.Range(bounds.min.y, bounds.max.y)
            );
            
            // Check if position is within the actual collider
            if (movementBoundary.OverlapPoint(randomPosition))
            {
                float distance = Vector2.Distance(randomPosition, transform.position);
                
                // Check if distance is within our desired range
                if (distance >= minTargetDistance && distance <= maxTargetDistance)
                {
                    targetPosition = randomPosition;
                    break;
                }
            }
        }
        
        // If we couldn't find a valid position, generate one around the current position
        if (targetPosition == previousTargetPosition)
        {
            // Generate a position around the current position
            float angle = Random.Range(0, 360) * Mathf.Deg2Rad;
            float distance = Random.Range(minTargetDistance, maxTargetDistance);
            Vector2 offset = new Vector2(Mathf.Cos(angle) * distance, Mathf.Sin(angle) * distance);
            Vector2 potentialTarget = (Vector2)transform.position + offset;
            
            // If this is within the boundary, use it
            if (movementBoundary.OverlapPoint(potentialTarget))
            {
                targetPosition = potentialTarget;
            }
            else
            {
                // Otherwise, use the closest point inside the boundary
                targetPosition = movementBoundary.ClosestPoint(potentialTarget);
            }
        }
        
        if (showDebugGizmos)
        {
            Debug.Log($"🎯 New target set: {targetPosition}");
        }
    }
    
    private void SetNewRandomTargetWithinScreen()
    {
        // Same sampling as the collider path but within the rectangle computed in
        // CalculateScreenBounds.
        int maxAttempts = 30;
        for (int i = 0; i < maxAttempts; i++)
        {
            Vector2 randomPosition = new Vector2(
                Random.Range(minX, maxX),
                Random.Range(minY, maxY)
            );
            
            float distance = Vector2.Distance(randomPosition, transform.position);
            if (distance >= minTargetDistance && distance <= maxTargetDistance)
            {
                targetPosition = randomPosition;
                break;
            }
        }
        
        if (targetPosition == previousTargetPosition)
        {
            float angle = Random.Range(0, 360) * Mathf.Deg2Rad;
            float distance = Random.Range(minTargetDistance, maxTargetDistance);
            targetPosition = (Vector2)transform.position + new Vector2(
                Mathf.Cos(angle) * distance, 
                Mathf.Sin(angle) * distance
            );
            
            // Clamping after the random offset can pull the target closer than minTargetDistance
            // when the boss is near an edge.
            targetPosition.x = Mathf.Clamp(targetPosition.x, minX, maxX);
            targetPosition.y = Mathf.Clamp(targetPosition.y, minY, maxY);
        }
    }

    // Public methods to control movement
    public void PauseMovement()
    {
        isPaused = true;
    }

    public void ResumeMovement()
    {
        isPaused = false;
    }

    public bool TogglePause()
    {
        isPaused = !isPaused;
        return isPaused;
    }
    
    /// <summary>
    /// Set a specific target position
    /// </summary>
    public void SetTargetPosition(Vector2 position)
    {
        // Clamped into the boundary the same way as random targets so an outside point is never
        // chased.
        previousTargetPosition = targetPosition;
        
        // Ensure the target is within bounds
        if (movementBoundary != null)
        {
            // If we have a collider, make sure position is within it
            if (!movementBoundary.OverlapPoint(position))
            {
                position = movementBoundary.ClosestPoint(position);
            }
        }
        else
        {
            // Clamp to screen bounds
            position.x = Mathf.Clamp(position.x, minX, maxX);
            position.y = Mathf.Clamp(position.y, minY, maxY);
        }
        
        targetPosition = position;
    }
    
    /// <summary>
    /// Teleport to a specific position
    /// </summary>
    public void TeleportTo(Vector2 position)
    {
        // Velocity and target are left unchanged, so the boss keeps drifting toward its old target
        // from the new spot.
        transform.position = position;
    }
    
    /// <summary>
    /// Get current target position
    /// </summary>
    public Vector2 GetTargetPosition()
    {
        return targetPosition;
    }
    
    /// <summary>
    /// Get current velocity
    /// </summary>
    public Vector2 GetCurrentVelocity()
    {
        return currentVelocity;
    }
    
    /// <summary>
    /// Set max speed dynamically
    /// </summary>
    public void SetMaxSpeed(float speed)
    {
        // A floor of 0.1 keeps the boss moving; zero or negative input would stall or reverse it.
        maxSpeed = Mathf.Max(0.1f, speed);
    }
    
    // Draw gizmos for debugging
    void OnDrawGizmosSelected()
    {
        // Gizmos draw only in play mode because targetPosition and the screen bounds are set at
        // runtime.
        if (!showDebugGizmos || !Application.isPlaying) return;
        
        // Draw target position
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(targetPosition, 0.5f);
        Gizmos.DrawLine(transform.position, targetPosition);
        
        // Draw velocity vector
        Gizmos.color = Color.blue;
        // The blue line is the velocity for one second of travel at the current speed.
        Gizmos.DrawLine(transform.position, (Vector2)transform.position + currentVelocity);
        
        // Draw movement boundary
        if (movementBoundary != null)
        {
            Gizmos.color = new Color(0.5f, 0.5f, 0.5f, 0.3f);
            Gizmos.DrawWireCube(movementBoundary.bounds.center, movementBoundary.bounds.size);
        }
        else
        {
            // Draw screen bounds if no collider
            Gizmos.color = new Color(0.5f, 0.5f, 0.5f, 0.3f);
            Vector2 center = new Vector2((minX + maxX) * 0.5f, (minY + maxY) * 0.5f);
            Vector2 size = new Vector2(maxX - minX, maxY - minY);
            Gizmos.DrawWireCube(center, size);
        }
    }
}
