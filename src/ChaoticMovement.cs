using UnityEngine;

/// <summary>
/// Creates chaotic, unpredictable movement patterns for enemies.
/// Supports alien-like movement with random directions, acceleration changes, and unpredictable motion.
/// </summary>
public class ChaoticMovement : MonoBehaviour
{
    [Header("Movement Mode")]
    [Tooltip("The type of chaotic movement to use")]
    [SerializeField] private MovementMode movementMode = MovementMode.Combined;
    
    [Header("Basic Settings")]
    [Tooltip("Base movement speed")]
    [SerializeField] private float baseSpeed = 5f;
    
    [Tooltip("Speed variation range (speed will vary between baseSpeed ± speedVariation)")]
    [SerializeField] private float speedVariation = 2f;
    
    [Tooltip("Movement bounds (leave at 0,0,0 to disable)")]
    [SerializeField] private Vector3 movementBounds = Vector3.zero;
    
    [Tooltip("Center point for movement bounds (uses transform position if zero)")]
    [SerializeField] private Vector3 boundsCenter = Vector3.zero;
    
    [Header("Random Direction Mode")]
    [Tooltip("How often to change direction (in seconds)")]
    [SerializeField] private float directionChangeInterval = 0.5f;
    
    [Tooltip("Random variation in direction change interval")]
    [SerializeField] private float directionChangeVariation = 0.3f;
    
    [Tooltip("Smoothness of direction changes (0 = instant, 1 = very smooth)")]
    [SerializeField] private float directionSmoothing = 0.1f;
    
    [Header("Perlin Noise Mode")]
    [Tooltip("Scale of the noise (higher = smoother, lower = more chaotic)")]
    [SerializeField] private float noiseScale = 0.5f;
    
    [Tooltip("Speed of noise evolution over time")]
    [SerializeField] private float noiseSpeed = 1f;
    
    [Tooltip("Strength of noise influence")]
    [SerializeField] private float noiseStrength = 2f;
    
    [Header("Random Acceleration Mode")]
    [Tooltip("Maximum acceleration force")]
    [SerializeField] private float maxAcceleration = 10f;
    
    [Tooltip("How often to change acceleration (in seconds)")]
    [SerializeField] private float accelerationChangeInterval = 0.2f;
    
    [Tooltip("Random variation in acceleration change interval")]
    [SerializeField] private float accelerationChangeVariation = 0.1f;
    
    [Tooltip("Damping factor (0 = no damping, 1 = full damping)")]
    [SerializeField] private float damping = 0.95f;
    
    [Header("Teleport Mode")]
    [Tooltip("Enable random teleportation")]
    [SerializeField] private bool enableTeleportation = false;
    
    [Tooltip("Minimum time between teleports (in seconds)")]
    [SerializeField] private float minTeleportInterval = 2f;
    
    [Tooltip("Maximum time between teleports (in seconds)")]
    [SerializeField] private float maxTeleportInterval = 5f;
    
    [Tooltip("Maximum teleport distance")]
    [SerializeField] private float maxTeleportDistance = 10f;
    
    [Header("Rotation Chaos")]
    [Tooltip("Enable chaotic rotation")]
    [SerializeField] private bool enableRotation = false;
    
    [Tooltip("Maximum rotation speed (degrees per second)")]
    [SerializeField] private float maxRotationSpeed = 360f;
    
    [Tooltip("How often to change rotation direction")]
    [SerializeField] private float rotationChangeInterval = 0.3f;
    
    [Header("Advanced")]
    [Tooltip("Use Rigidbody for physics-based movement (if available)")]
    [SerializeField] private bool useRigidbody = false;
    
    [Tooltip("Update movement in FixedUpdate instead of Update (for physics)")]
    [SerializeField] private bool useFixedUpdate = false;
    
    [Tooltip("Enable debug visualization")]
    [SerializeField] private bool enableDebug = false;

    // Current movement state
    private Vector3 currentVelocity;
    private Vector3 currentDirection;
    private Vector3 targetDirection;
    private float currentSpeed;
    private float nextDirectionChangeTime;
    private float nextAccelerationChangeTime;
    private float nextTeleportTime;
    private float nextRotationChangeTime;
    
    // Acceleration state
    private Vector3 currentAcceleration;
    
    // Noise offsets for Perlin noise (to make each enemy unique)
    private float noiseOffsetX;
    private float noiseOffsetY;
    private float noiseOffsetZ;
    
    // Rotation state
    private float currentRotationSpeed;
    
    // Cached components
    private Rigidbody rb;
    private Rigidbody2D rb2D;
    
    // Cached bounds calculations
    private Vector3 effectiveBoundsCenter;
    private bool hasBounds;
    
    /// <summary>Z position captured at Awake so all movement stays on the original plane (matching EnemyMovement).</summary>
    private float lockedZPosition;

    private void Awake()
    {
        // Cache components
        rb = GetComponent<Rigidbody>();
        rb2D = GetComponent<Rigidbody2D>();
        
        // Capture the Z position of the enemy prefab so we can anchor all movement to that depth (matching EnemyMovement).
        lockedZPosition = transform.position.z;

        // Initialize random offsets for Perlin noise
        noiseOffsetX = Random.Range(0f, 1000f);
        noiseOffsetY = Random.Range(0f, 1000f);
        noiseOffsetZ = Random.Range(0f, 1000f);

        // Initialize random direction (XY plane only, Z ignored for 2D)
        Vector2 initialDir = Random.insideUnitCircle.normalized;
        currentDirection = new Vector3(initialDir.x, initialDir.y, 0f);
        targetDirection = currentDirection;
        // The speed is drawn again on every update, so this first value only matters until the
        // first frame.
        currentSpeed = baseSpeed + Random.Range(-speedVariation, speedVariation);
        
        // Initialize bounds
        hasBounds = movementBounds != Vector3.zero;
        // A zero center means the spawn position, so the area stays around where the enemy started
        // rather than the world origin.
        effectiveBoundsCenter = boundsCenter == Vector3.zero ? transform.position : boundsCenter;
        effectiveBoundsCenter.z = lockedZPosition;

        // Initialize timers
        nextDirectionChangeTime = Time.time + GetRandomInterval(directionChangeInterval, directionChangeVariation);
        nextAccelerationChangeTime = Time.time + GetRandomInterval(accelerationChangeInterval, accelerationChangeVariation);
        nextTeleportTime = Time.time + Random.Range(minTeleportInterval, maxTeleportInterval);
        // Rotation changes use a fixed 0.2 s variation rather than an Inspector setting, so an
        // interval under 0.2 can give a time already past and change again next frame.
        nextRotationChangeTime = Time.time + GetRandomInterval(rotationChangeInterval, 0.2f);
        
        // Initialize rotation
        currentRotationSpeed = Random.Range(-maxRotationSpeed, maxRotationSpeed);
    }

    private void Update()
    {
        if (!useFixedUpdate)
        {
            UpdateMovement(Time.deltaTime);
        }
    }

    private void FixedUpdate()
    {
        if (useFixedUpdate)
        {
            UpdateMovement(Time.fixedDeltaTime);
        }
    }

    /// <summary>
    /// Updates movement based on the selected movement mode
    /// </summary>
    private void UpdateMovement(float deltaTime)
    {
        Vector3 movement = Vector3.zero;

        switch (movementMode)
        {
            case MovementMode.RandomDirection:
                movement = GetRandomDirectionMovement(deltaTime);
                break;
            case MovementMode.PerlinNoise:
                movement = GetPerlinNoiseMovement(deltaTime);
                break;
            case MovementMode.RandomAcceleration:
                movement = GetRandomAccelerationMovement(deltaTime);
                break;
            case MovementMode.Teleport:
                // Teleport mode moves like RandomDirection; actual jumps happen only when
                // enableTeleportation is set, whatever the mode.
                movement = GetRandomDirectionMovement(deltaTime);
                break;
            case MovementMode.Combined:
                movement = GetCombinedMovement(deltaTime);
                break;
        }

        // Apply teleportation
        if (enableTeleportation && Time.time >= nextTeleportTime)
        {
            Teleport();
            nextTeleportTime = Time.time + Random.Range(minTeleportInterval, maxTeleportInterval);
        }

        // Apply rotation
        if (enableRotation)
        {
            UpdateRotation(deltaTime);
        }

        // Lock movement to the XY plane so we never drift toward the camera's Z-axis (matches EnemyMovement).
        movement.z = 0f;

        // Apply movement
        if (useRigidbody && rb != null)
        {
            // On the Rigidbody paths the result is a velocity for physics to apply, not a
            // per-frame step; the 3D Rigidbody wins when both kinds are present.
            rb.velocity = movement;
            // Constrain Z position on the Rigidbody before clamping, so both radial and
            // bounds clamping operate on a clean XY-only position.
            Vector3 rbPos = transform.position;
            rbPos.z = lockedZPosition;
            transform.position = rbPos;
        }
        else if (useRigidbody && rb2D != null)
        {
            rb2D.velocity = new Vector2(movement.x, movement.y);
            // Same Z-lock for the 2D Rigidbody path.
            Vector3 rb2DPos = transform.position;
            rb2DPos.z = lockedZPosition;
            transform.position = rb2DPos;
        }
        else
        {
            // Without a Rigidbody the velocity is scaled by deltaTime here, so at speed 5 and 0.02
            // s the enemy moves 0.1 units.
            Vector3 newPosition = transform.position + movement * deltaTime;
            // Clamp Z immediately so directional movement can never push the enemy
            // toward or away from the camera during this frame.
            newPosition.z = lockedZPosition;
            transform.position = newPosition;
        }

        // Constrain to bounds
        if (hasBounds)
        {
            // Clamping runs after the Rigidbody velocity is set, so physics can still carry the
            // body past the edge before the next clamp.
            ConstrainToBounds();
        }

        // Final Z-lock safety clamp: guarantees Z is exactly where it should be
        // regardless of which movement path ran or whether ConstrainToBounds clamped it.
        Vector3 lockedPos = transform.position;
        lockedPos.z = lockedZPosition;
        transform.position = lockedPos;

        // Vary speed slightly (like alien - unpredictable speed changes)
        currentSpeed = baseSpeed + Random.Range(-speedVariation, speedVariation);
    }

    /// <summary>
    /// Random Direction Mode: Changes direction randomly at intervals
    /// </summary>
    private Vector3 GetRandomDirectionMovement(float deltaTime)
    {
        // Check if it's time to change direction
        if (Time.time >= nextDirectionChangeTime)
        {
            Vector2 newDirection = Random.insideUnitCircle.normalized;
            targetDirection = new Vector3(newDirection.x, newDirection.y, 0f);
            nextDirectionChangeTime = Time.time + GetRandomInterval(directionChangeInterval, directionChangeVariation);
        }

        // Smoothly interpolate to target direction
        currentDirection = Vector3.Slerp(
            currentDirection,
            targetDirection,
            1f - Mathf.Pow(directionSmoothing, deltaTime * 10f)
        );
        // Keep direction in XY plane only
        currentDirection.z = 0f;

        return currentDirection * currentSpeed;
    }

    /// <summary>
    /// Perlin Noise Mode: Uses Perlin noise for direction, creating smooth but unpredictable movement
    /// </summary>
    private Vector3 GetPerlinNoiseMovement(float deltaTime)
    {
        // Update noise offsets over time
        noiseOffsetX += noiseSpeed * deltaTime;
        noiseOffsetY += noiseSpeed * deltaTime;
        noiseOffsetZ += noiseSpeed * deltaTime;

        // Calculate direction from Perlin noise
        // Use different noise values for X and Y
        float noiseX = (Mathf.PerlinNoise(noiseOffsetX, 0f) - 0.5f) * 2f; // Range: -1 to 1
        float noiseY = (Mathf.PerlinNoise(0f, noiseOffsetY) - 0.5f) * 2f; // Range: -1 to 1

        // Apply noise scale
        noiseX *= noiseScale;
        noiseY *= noiseScale;

        // Create direction vector (2D only)
        Vector3 noiseDirection = new Vector3(noiseX, noiseY, 0f).normalized;

        // Apply noise strength
        float effectiveStrength = noiseStrength + Random.Range(-noiseStrength * 0.3f, noiseStrength * 0.3f);

        return noiseDirection * effectiveStrength * currentSpeed;
    }

    /// <summary>
    /// Random Acceleration Mode: Changes acceleration randomly, creating unpredictable speed changes
    /// </summary>
    private Vector3 GetRandomAccelerationMovement(float deltaTime)
    {
        // Check if it's time to change acceleration
        if (Time.time >= nextAccelerationChangeTime)
        {
            // Generate new random acceleration (2D only)
            Vector2 randomAcc = Random.insideUnitCircle;
            currentAcceleration = new Vector3(randomAcc.x, randomAcc.y, 0f) * maxAcceleration;

            nextAccelerationChangeTime = Time.time + GetRandomInterval(accelerationChangeInterval, accelerationChangeVariation);
        }

        // Apply acceleration over time
        currentVelocity += currentAcceleration * deltaTime;

        // Keep all vectors in XY plane only
        currentVelocity.z = 0f;
        // Damping is applied once per update, not per second, so the same value slows the enemy
        // more at higher frame rates.
        currentVelocity *= damping;

        // Clamp velocity magnitude
        if (currentVelocity.magnitude > currentSpeed)
        {
            currentVelocity = currentVelocity.normalized * currentSpeed;
        }
        currentVelocity.z = 0f;

        return currentVelocity;
    }

    /// <summary>
    /// Combined Mode: Blends multiple movement strategies for maximum chaos
    /// </summary>
    private Vector3 GetCombinedMovement(float deltaTime)
    {
        // Each part calls its own method, so every timer and state advances once per update, the
        // same as in the single modes.
        Vector3 combinedMovement = Vector3.zero;

        // Get random direction movement
        Vector3 randomDirMovement = GetRandomDirectionMovement(deltaTime);

        // Get Perlin noise movement
        Vector3 noiseMovement = GetPerlinNoiseMovement(deltaTime);

        // Get random acceleration movement
        Vector3 accelMovement = GetRandomAccelerationMovement(deltaTime);

        // Blend all three with varying weights
        combinedMovement = randomDirMovement * 0.3f + noiseMovement * 0.4f + accelMovement * 0.3f;

        // Add some chaotic direction changes (2D only)
        Vector2 chaoticComponent = Random.insideUnitCircle;
        // A new random push is drawn every update, so this term shakes rather than steers.
        combinedMovement += new Vector3(chaoticComponent.x, chaoticComponent.y, 0f) * currentSpeed * 0.2f;

        // Keep all vectors in XY plane only
        combinedMovement.z = 0f;

        return combinedMovement;
    }

    /// <summary>
    /// Updates rotation - rotates around Z axis only (2D, no 3D rotation)
    /// </summary>
    private void UpdateRotation(float deltaTime)
    {
        // Check if it's time to change rotation direction
        if (Time.time >= nextRotationChangeTime)
        {
            // Vary rotation speed and direction randomly
            currentRotationSpeed = Random.Range(-maxRotationSpeed, maxRotationSpeed);
            nextRotationChangeTime = Time.time + GetRandomInterval(rotationChangeInterval, 0.2f);
        }

        // Apply rotation around Z axis only (2D rotation, no pitch/yaw)
        transform.Rotate(0f, 0f, currentRotationSpeed * deltaTime);
    }

    /// <summary>
    /// Teleports the enemy to a random position within bounds
    /// </summary>
    private void Teleport()
    {
        // The offset lies anywhere inside a circle of that radius, so a jump can be very short.
        Vector2 randomOffset = Random.insideUnitCircle * maxTeleportDistance;
        Vector3 newPosition = transform.position + new Vector3(randomOffset.x, randomOffset.y, 0f);
        
        // Always lock Z to the original plane after any teleport attempt.
        newPosition.z = lockedZPosition;

        // Ensure teleported position is within bounds (XY only since bounds center output is used for X/Y)
        if (hasBounds)
        {
            newPosition = ConstrainPositionToBounds(newPosition);
        }

        transform.position = newPosition;
        // Zeroing the velocity stops built-up acceleration from carrying on after the jump;
        // Rigidbody velocity is left as it was.
        currentVelocity = Vector3.zero; // Reset velocity after teleport to avoid overshooting bounds
    }

    /// <summary>
    /// Constrains the enemy to movement bounds
    /// </summary>
    private void ConstrainToBounds()
    {
        Vector3 position = transform.position;
        position = ConstrainPositionToBounds(position);
        transform.position = position;
    }

    /// <summary>
    /// Constrains a position to bounds
    /// </summary>
    private Vector3 ConstrainPositionToBounds(Vector3 position)
    {
        // The size is the full extent, so a size of 10 with center 0 allows -5 to 5.
        Vector3 minBounds = effectiveBoundsCenter - (movementBounds * 0.5f);
        Vector3 maxBounds = effectiveBoundsCenter + (movementBounds * 0.5f);

        position.x = Mathf.Clamp(position.x, minBounds.x, maxBounds.x);
        position.y = Mathf.Clamp(position.y, minBounds.y, maxBounds.y);
        
        // Always keep Z locked to the original spawn plane regardless of what clamping produced.
        position.z = lockedZPosition;

        return position;
    }

    /// <summary>
    /// Gets a random interval based on base interval and variation
    /// </summary>
    private float GetRandomInterval(float baseInterval, float variation)
    {
        // Intervals are spread evenly around the base value; a variation larger than the base can
        // give an interval of zero or below, which fires on the next update.
        return baseInterval + Random.Range(-variation, variation);
    }

    /// <summary>
    /// Set movement mode
    /// </summary>
    public void SetMovementMode(MovementMode mode)
    {
        movementMode = mode;
    }

    /// <summary>
    /// Set base speed
    /// </summary>
    public void SetBaseSpeed(float speed)
    {
        baseSpeed = speed;
    }

    /// <summary>
    /// Set speed variation
    /// </summary>
    public void SetSpeedVariation(float variation)
    {
        speedVariation = variation;
    }

    /// <summary>
    /// Set movement bounds
    /// </summary>
    public void SetBounds(Vector3 bounds, Vector3 center)
    {
        // The center is worked out right away from the current position, not the spawn position,
        // when center is zero.
        movementBounds = bounds;
        boundsCenter = center;
        hasBounds = bounds != Vector3.zero;
        effectiveBoundsCenter = center == Vector3.zero ? transform.position : center;
        effectiveBoundsCenter.z = lockedZPosition;
    }

    /// <summary>
    /// Enable teleportation
    /// </summary>
    public void EnableTeleportation(bool enable)
    {
        enableTeleportation = enable;
    }

    /// <summary>
    /// Enable rotation
    /// </summary>
    public void EnableRotation(bool enable)
    {
        enableRotation = enable;
    }

    private void OnDrawGizmos()
    {
        if (!enableDebug) return;

        // Draw bounds
        if (hasBounds)
        {
            Gizmos.color = Color.yellow;
            // The gizmo treats a zero center as the current position each draw, so after the enemy
            // moves it no longer matches the area used by the clamp.
            Vector3 center = boundsCenter == Vector3.zero ? transform.position : boundsCenter;
            Gizmos.DrawWireCube(center, movementBounds);
        }

        // Draw current direction
        Gizmos.color = Color.red;
        Gizmos.DrawRay(transform.position, currentDirection * 2f);

        // Draw target direction
        Gizmos.color = Color.green;
        Gizmos.DrawRay(transform.position, targetDirection * 2f);
    }

    /// <summary>
    /// Available chaotic movement patterns
    /// </summary>
    public enum MovementMode
    {
        RandomDirection = 0,
        PerlinNoise = 1,
        RandomAcceleration = 2,
        Teleport = 3,
        Combined = 4
    }
}
