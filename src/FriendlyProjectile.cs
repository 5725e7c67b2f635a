using UnityEngine;

/// <summary>
/// Handles friendly projectile behavior including damage, movement, and destruction.
/// Can be attached to projectile prefabs and controlled by external spawners.
/// </summary>
public class FriendlyProjectile : MonoBehaviour
{
    [Header("Basic Settings")]
    public float speed = 10f;
    public int damage = 1;

    [SerializeField] private float knockbackForce = 5f; // Force to apply to enemies when hit
    /// <summary>
    /// Protected so subclasses can read it. A value of 0 or less means no timer, and the projectile
    /// is then removed only on a hit or when it goes off-screen.
    /// </summary>
    [SerializeField] protected float destroyTimer = 0f; // Time before auto-destruction (0 = no timer)

    [Header("Piercing Settings")]
    [SerializeField] private bool canPierce = false; // Whether this projectile can pierce through multiple enemies
    [SerializeField] private int maxPierceCount = 3; // Maximum number of enemies this projectile can hit before being destroyed
    private int currentPierceCount = 0; // Current number of enemies hit

    [Header("Rotation Settings")]
    [SerializeField] private bool shouldRotate = true; // Whether the projectile should rotate to face its direction
    /// <summary>
    /// With the default -90, a sprite drawn pointing up faces along its direction, since Atan2
    /// treats 0 degrees as pointing right.
    /// </summary>
    [SerializeField] private float rotationOffset = -90f; // Offset to apply to the rotation (in degrees)

    [Header("Critical Hit Settings")]
    [SerializeField] private bool enableCriticalHits = false; // Whether this projectile can have critical hits
    [SerializeField] private float critChance = 0.1f; // Critical hit chance (defaults to 10%)
    [SerializeField] private float critDamageMultiplier = 2f; // Critical damage multiplier (default 2x)

    protected Vector2 direction;
    protected float currentLifetime;
    protected bool hasDestroyTimer;
    /// <summary>
    /// Holds targets already damaged, so a piercing projectile that re-triggers on the same enemy
    /// does not hit it twice.
    /// </summary>
    protected System.Collections.Generic.HashSet<GameObject> hitTargets = new System.Collections.Generic.HashSet<GameObject>();

    /// <summary>
    /// Sets the movement direction for this projectile and rotates it to face the direction
    /// </summary>
    public void SetDirection(Vector2 direction)
    {
        this.direction = direction.normalized;

        // Rotate the projectile to face its movement direction only if rotation is enabled
        if (shouldRotate)
        {
            // Uses the raw parameter; Atan2 gives the same angle whether or not the vector is
            // normalized.
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg + rotationOffset;
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
        }
    }
    
    /// <summary>
    /// Sets the movement direction for this projectile without rotating it
    /// </summary>
    public void SetDirectionOnly(Vector2 direction)
    {
        this.direction = direction.normalized;
    }
    
    void Start()
    {
        // Initialize destroy timer
        hasDestroyTimer = destroyTimer > 0f;
    }
    
    void Update()
    {
        // Handle destroy timer
        if (hasDestroyTimer)
        {
            currentLifetime += Time.deltaTime;
            if (currentLifetime >= destroyTimer)
            {
                Destroy(gameObject);
                return;
            }
        }
        
        // Move the projectile
        transform.Translate(direction * speed * Time.deltaTime, Space.World);
        
        // Check if projectile has moved off-screen
        if (IsOutOfCameraView())
        {
            Destroy(gameObject);
        }
    }
    
    private bool IsOutOfCameraView()
    {
        // A 10% margin beyond each viewport edge lets the projectile fully leave view before it is
        // destroyed. This requires a camera tagged MainCamera.
        Vector3 viewportPosition = Camera.main.WorldToViewportPoint(transform.position);
        return viewportPosition.x < -0.1f || viewportPosition.x > 1.1f ||
               viewportPosition.y < -0.1f || viewportPosition.y > 1.1f;
    }
    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Prevent hitting the same enemy multiple times
        if (hitTargets.Contains(collision.gameObject))
            return;
            
        if (collision.gameObject.CompareTag("AirEnemy") || collision.gameObject.CompareTag("GroundEnemy"))
        {
            HandleEnemyCollision(collision);
        }
        else if (collision.gameObject.CompareTag("Barrier"))
        {
            HandleBarrierCollision(collision);
        }
    }

    /// <summary>
    /// Virtual method to handle enemy collisions - can be overridden by subclasses
    /// </summary>
    protected virtual void HandleEnemyCollision(Collider2D collision)
    {
        var enemyStats = collision.gameObject.GetComponent<EnemyStats>();
        if (enemyStats != null)
        {
            float finalDamage = damage;
            bool isCritical = false;

            if (enableCriticalHits)
            {
                // Roll for critical hit
                isCritical = UnityEngine.Random.Range(0f, 1f) <= critChance;
                if (isCritical)
                {
                    finalDamage *= critDamageMultiplier;
                }
            }

            // Calculate hit direction (from projectile to enemy)
            Vector2 hitDirection = (collision.transform.position - transform.position).normalized;

            enemyStats.TakeDamage(finalDamage, transform.position, knockbackForce, isCritical, hitDirection, 0.1f);

            // Added only when EnemyStats exists, so enemies without stats can re-trigger but take
            // no damage.
            hitTargets.Add(collision.gameObject);
            Debug.Log($"Friendly projectile hit enemy. Damage: {finalDamage}, Critical: {isCritical}");

            // Handle piercing logic
            if (canPierce)
            {
                currentPierceCount++;
                // The projectile is destroyed on the maxPierceCount-th hit. Example: with 3, it
                // damages three enemies and is destroyed on the third.
                if (currentPierceCount >= maxPierceCount)
                {
                    Destroy(gameObject);
                }
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
    
    private void HandleBarrierCollision(Collider2D collision)
    {
        var barrierBehaviour = collision.gameObject.GetComponent<BarrierBehaviour>();
        if (barrierBehaviour != null)
        {
            // Barriers always take the base damage, with no crit, and always stop the projectile,
            // even a piercing one.
            barrierBehaviour.TakeDamage(damage);
            Debug.Log($"Friendly projectile hit barrier. Damage: {damage}");
            Destroy(gameObject);
        }
    }
    
    /// <summary>
    /// Sets whether this projectile can pierce and the maximum number of enemies it can hit
    /// </summary>
    public void SetPiercing(bool canPierce, int maxPierces = 3)
    {
        this.canPierce = canPierce;
        this.maxPierceCount = maxPierces;
        Debug.Log($"Friendly projectile piercing set to: {canPierce}, Max pierces: {maxPierces}");
    }
    
    /// <summary>
    /// Sets the destroy timer for this projectile
    /// </summary>
    public void SetDestroyTimer(float time)
    {
        destroyTimer = time;
        hasDestroyTimer = time > 0f;
        currentLifetime = 0f; // Reset lifetime
        Debug.Log($"Friendly projectile destroy timer set to {time} seconds");
    }
    
    /// <summary>
    /// Sets the knockback force applied to enemies when hit
    /// </summary>
    public void SetKnockbackForce(float force)
    {
        knockbackForce = force;
    }

    /// <summary>
    /// Sets critical hit parameters for this projectile
    /// </summary>
    public void SetCriticalHitSettings(bool enable, float chance = 0.1f, float multiplier = 2f)
    {
        enableCriticalHits = enable;
        critChance = chance;
        critDamageMultiplier = multiplier;
    }
}
