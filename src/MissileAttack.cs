using UnityEngine;

public class MissileAttack : MonoBehaviour
{
    [Header("Movement Settings")]
    [SerializeField] private float timeBeforeStart = 0.5f;  // Time missile waits before following player
    [SerializeField] private float finalVelocity = 10f; // Final speed after acceleration
    [SerializeField] private float acceleration = 15f; // How fast the missile accelerates
    [SerializeField] private float lifetime = 5f;  // How long the missile exists before destroying itself
    
    [Header("Tracking Settings")]
    [SerializeField] private bool preventTurnAround = true; // Prevent missiles from turning back after passing player
    [SerializeField] private float turnAroundThreshold = 0.3f; // Increased threshold for more reliable turn-around prevention
    [SerializeField] private float trackingStrength = 1.5f; // How strongly the missile tracks the player
    
    [Header("Damage Settings")]
    [SerializeField] private int damage = 1;        // Damage dealt to player on contact
    [SerializeField] private bool destroyOnContact = true;  // Whether to destroy the missile when it hits something
    
    private Transform playerTransform;  // Reference to the player's transform
    private Vector3 velocity = Vector3.zero; // Current velocity
    private float currentLifetime = 0f;  // Current age of the missile
    private float timeSinceStart = 0f;    // Time elapsed since missile spawned
    private bool hasStartedMoving = false;  // Flag to track if the missile has started moving
    
    // Anti-spin improvements
    private float closestDistanceToPlayer = float.MaxValue;  // Track closest approach to player
    private bool hasPassedPlayer = false;  // Flag to track if missile has already passed/reached player
    private Vector3 initialDirection = Vector3.zero;  // Store initial firing direction
    private float initialSpeed = 0f; // Store initial speed
    private bool hasInitialDirection = false;  // Flag to track if initial direction has been set

    private void Start()
    {
        // Don't try to find the player here, as the tag might not be set correctly yet
        // We'll find the player in Update() once the game is fully initialized
    }
    
    // Method that can be called directly after instantiation to set both direction and speed
    public void SetInitialDirection(Vector2 direction, float speed = 0f)
    {
        initialDirection = direction.normalized;
        
        // Record initial speed if provided, otherwise use the existing finalVelocity
        initialSpeed = (speed > 0f) ? speed : finalVelocity;
        
        hasInitialDirection = true;
        
        // Set initial velocity immediately only if we haven't started moving yet
        if (!hasStartedMoving)
        {
            velocity = initialDirection * initialSpeed;
        }
    }

    private void AcquirePlayerAndInitializeDirection()
    {
        // First try to find player with "Player" tag
        GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
        
        // If not found, try with "Formation" tag as a fallback
        if (playerObject != null)
        {
            playerTransform = playerObject.transform;
        }
        else
        {
            GameObject formationObject = GameObject.FindWithTag("Formation");
            if (formationObject != null)
            {
                playerTransform = formationObject.transform;
            }
            else
            {
                Debug.LogError("❌ MissileAttack: No object with 'Player' or 'Formation' tag found!");
                return;
            }
        }
        
        // Reset anti-spin flags when acquiring a new target
        hasPassedPlayer = false;
        closestDistanceToPlayer = float.MaxValue;
    }

    private void Update()
    {
        if (CombatManager.instance == null)
        {
            Debug.LogWarning("❌ CombatManager not found!");
            return;
        }

        // Outside the playing state the missile is frozen, and its lifetime doesn't count down
        // either.
        if (CombatManager.instance.currentState != CombatManager.GameState.Gameplay)
        {
            return;
        }

        // Update lifetime
        currentLifetime += Time.deltaTime;
        
        // Destroy if lifetime exceeded
        if (currentLifetime >= lifetime)
        {
            Destroy(gameObject);
            return;
        }
        
        // Update elapsed time
        timeSinceStart += Time.deltaTime;
        
        // Only start homing behavior after a brief delay to allow initial movement
        if (timeSinceStart >= timeBeforeStart)
        {
            // Acquire the player only once when we start moving
            if (!hasStartedMoving)
            {
                // Try to acquire player if not already acquired
                AcquirePlayerAndInitializeDirection();
                
                // If we still don't have direction after trying to acquire, set zero velocity
                if (!hasInitialDirection)
                {
                    velocity = Vector3.zero;
                }
                
                hasStartedMoving = true;
            }
            
            if (playerTransform != null)
            {
                CalculateMovement();
                ApplyMovement();
            }
            else
            {
                // If player becomes null during gameplay, try to reacquire
                AcquirePlayerAndInitializeDirection();
            }
        }
        else
        {
            ApplyMovement();
        }
    }

    private void CalculateMovement()
    {
        // Calculate direction to player from the current position
        Vector3 directionToPlayer = playerTransform.position - transform.position;
        float distanceToPlayer = directionToPlayer.magnitude;
        
        // If missile is exactly on the player, stop
        if (distanceToPlayer == 0f)
        {
            velocity = Vector3.zero;
            return;
        }
        
        // Track closest approach to player for anti-spinning logic
        if (distanceToPlayer < closestDistanceToPlayer)
        {
            closestDistanceToPlayer = distanceToPlayer;
        }
        
        // ANTI-SPINNING LOGIC
        // Check if missile has passed the player & continuing in the same direction
        if (preventTurnAround && !hasPassedPlayer)
        {
            // Calculate direction to player as normalized vector for direct comparison
            Vector3 normalizedDirToPlayer = directionToPlayer.normalized;
            
            // If missile velocity is moving away from player AND has come close to player
            if (Vector3.Dot(velocity.normalized, normalizedDirToPlayer) < 0 && closestDistanceToPlayer < turnAroundThreshold)
            {
                // The missile has reached its closest approach, mark it as passed
                hasPassedPlayer = true;
            }
        }
        
        // Calculate desired velocity
        Vector3 desiredVelocity;
        
        // If missile has already passed player, prevent tracking but maintain current direction
        if (preventTurnAround && hasPassedPlayer)
        {
            // Simply maintain current direction at final velocity
            if (velocity.magnitude > 0.01f)
            {
                desiredVelocity = velocity.normalized * finalVelocity;
            }
            else
            {
                // If velocity somehow becomes zero, fall back to moving right
                desiredVelocity = Vector3.right * finalVelocity;
            }
        } 
        else
        {
            // Normal homing behavior - track player with improved movement
            Vector3 normalizedDirection = directionToPlayer.normalized;
            
            // Apply closer speed when close to player for more precise control
            float speedToUse = finalVelocity;
            // Inside one unit the target speed scales with distance: at 0.4 units and
            // finalVelocity 10 it aims for 4.
            if (distanceToPlayer < 1.0f)
            {
                // Scale down speed when close to player based on distance (closer = slower)
                // This helps prevent overshooting and spinning
                speedToUse = finalVelocity * distanceToPlayer;
            }
            
            // Calculate desired velocity based on tracking strength
            if (trackingStrength <= 0)
            {
                // No tracking - maintain current velocity direction but with new speed
                if (velocity.magnitude > 0.01f)
                    desiredVelocity = velocity.normalized * speedToUse;
                else
                    desiredVelocity = normalizedDirection * speedToUse;
            }
            else if (trackingStrength < 1 && velocity.magnitude > 0.01f)
            {
                // Improved partial tracking using slerp directly on direction rather than velocity
                // This avoids complex cross products that can cause unwanted spinning
                Vector3 currentDirection = velocity.normalized;
                Vector3 newDirection = Vector3.Slerp(currentDirection, normalizedDirection, trackingStrength);
                desiredVelocity = newDirection * speedToUse;
            }
            else
            {
                // Full tracking - direct homing
                desiredVelocity = normalizedDirection * speedToUse;
            }
        }
        
        // Calculate acceleration (desired velocity - current velocity) / time
        Vector3 requiredAcceleration = Vector3.zero;
        if (Time.deltaTime > 0) {
            requiredAcceleration = (desiredVelocity - velocity) / Time.deltaTime;
        }
        
        // Enhanced acceleration for better tracking
        float effectiveAcceleration = acceleration * Mathf.Max(1.0f, trackingStrength); // Ensure acceleration increases with tracking strength
        
        // Update velocity based on limited acceleration
        velocity += Vector3.ClampMagnitude(requiredAcceleration, effectiveAcceleration) * Time.deltaTime;
        
        // Make sure we don't exceed final velocity
        velocity = Vector3.ClampMagnitude(velocity, finalVelocity);
    }

    private void ApplyMovement()
    {
        // Check for NaN velocity before applying movement
        if (float.IsNaN(velocity.x) || float.IsNaN(velocity.y) || float.IsNaN(velocity.z))
        {
            Debug.LogWarning("⚠️ MissileAttack: Invalid velocity detected!");
            return;
        }
        
        // Apply velocity directly to position
        Vector3 movement = velocity * Time.deltaTime;
        transform.position += movement;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (CombatManager.instance == null || CombatManager.instance.currentState != CombatManager.GameState.Gameplay)
            return;

        // Check if we hit something that should cause damage or destruction
        if (collision.gameObject.CompareTag("Player"))
        {
            HandlePlayerCollision(collision);
        }
        else if (collision.gameObject.CompareTag("Barrier"))
        {
            HandleBarrierCollision(collision);
        }
    }
    
    private void HandlePlayerCollision(Collider2D collision)
    {
        UnitsStats unitStats = collision.gameObject.GetComponent<UnitsStats>();
        if (unitStats != null)
        {
            unitStats.TakeDamage(damage);
            Debug.Log($"Missile hit player. Damage: {damage}");
            
            // The missile is removed only when the hit object has UnitsStats, so a Player-tagged
            // object without it lets the missile pass through.
            if (destroyOnContact)
            {
                Destroy(gameObject);
            }
        }
    }
    
    private void HandleBarrierCollision(Collider2D collision)
    {
        // Only destroy if configured to do so
        if (destroyOnContact)
        {
            Destroy(gameObject);
        }
    }
}
