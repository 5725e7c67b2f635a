/*
 * A stationary enemy that counts down a cooldown each frame and, when the player is within
 * detectionRange and the cooldown has run out, sets the animator's "isShooting" bool and restarts
 * the cooldown. Firing is done by the public ShootProjectile, which nothing in this class calls;
 * it picks directions from patternConfig.pattern and passes each one to FireProjectileInDirection,
 * which spawns either a DoT or a regular projectile. Burst works differently: StartBurstPattern
 * only loads a counter, and Update then fires one shot every burstDelay until the counter reaches
 * zero. GetMoveDirection returns zero, and FlipSprite only runs when facePlayer is set.
 */
using UnityEngine;

public class StationaryShooter : EnemyMovement
{
    [Header("Detection & Timing")]
    public float detectionRange = 10f;
    public float shootCooldown = 2f;
    [Header("Direction Settings")]
    [Tooltip("If true, the enemy will always face the player. If false, the enemy will maintain its current facing direction.")]
    public bool facePlayer = true;

    [Header("Projectile Settings")]
    [SerializeField] private bool useDoTProjectile = true;
    public float projectileSpeed = 5f;
    public int projectileDamage = 10;

    [System.Serializable]
    public enum ShootPattern
    {
        Single,
        Spread,
        Circle,
        Burst,
        Wave
    }

    [Header("Pattern Settings")]
    [SerializeField] private PatternConfig patternConfig = new PatternConfig();

    [System.Serializable]
    public class PatternConfig
    {
        [Header("Pattern Type")]
        public ShootPattern pattern;

        [Header("Pattern Settings")]
        [Tooltip("Number of projectiles in the pattern (1 for single shot)")]
        public int projectileCount = 1;

        [Tooltip("Angle between projectiles in spread pattern")]
        public float spreadAngle = 15f;

        [Tooltip("Delay between shots in burst pattern")]
        public float burstDelay = 0.1f;

        [Tooltip("Wave pattern amplitude")]
        public float waveAmplitude = 1f;

        [Tooltip("Wave pattern frequency")]
        public float waveFrequency = 1f;
    }

    [Header("DoT Projectile Config")]
    [SerializeField] private float dotDamagePerTick = 10f;
    [SerializeField] private float dotTickRate = 0.5f;     // Default tick rate

    public Transform shootPoint;
    [SerializeField] private MovingDamageOverTimeObject dotProjectilePrefab; // Assign this!
    [SerializeField] private GameObject regularProjectilePrefab;

    private float shootCooldownTimer;
    private bool isInShootingRange;
    private bool isCurrentlyShooting;
    
    // Private variables for pattern handling
    private int burstShotsRemaining;
    private float burstTimer;
    
    protected override void Start()
    {
        base.Start();
        
        // Validate projectile prefabs
        if (useDoTProjectile && dotProjectilePrefab == null)
        {
            Debug.LogError($"DoT Projectile prefab not assigned on {gameObject.name}");
        }
        else if (!useDoTProjectile && regularProjectilePrefab == null)
        {
            Debug.LogError($"Regular Projectile prefab not assigned on {gameObject.name}");
        }

        if (shootPoint == null)
        {
            Debug.LogError($"Shoot point not assigned on {gameObject.name}");
        }

        if (animator == null)
        {
            Debug.LogWarning($"Animator component not found on {gameObject.name}");
        }
    }

    protected override void Update()
    {
        base.Update();

        // The timer keeps falling below zero while the player is out of range, so entering range
        // after a long wait triggers the shooting state on that same frame.
        shootCooldownTimer -= Time.deltaTime;

        // Handle burst pattern timing
        if (patternConfig.pattern == ShootPattern.Burst && burstShotsRemaining > 0)
        {
            // StartBurstPattern sets this to zero, so the first burst shot fires on the next
            // Update. With projectileCount 3 and burstDelay 0.1, shots come roughly 0, 0.1 and 0.2
            // seconds apart, rounded to frame boundaries. If the pattern is switched away from
            // Burst, the remaining shots stop.
            burstTimer -= Time.deltaTime;
            if (burstTimer <= 0)
            {
                FireSingleShot();
                burstShotsRemaining--;
                burstTimer = patternConfig.burstDelay;
            }
        }

        if (player != null)
        {
            // Vector2.Distance compares only x and y, so a Z offset does not affect detection.
            float distanceToPlayer = Vector2.Distance(transform.position, player.position);
            if (distanceToPlayer <= detectionRange)
            {
                isInShootingRange = true;
                // This only starts the shooting animation state. With shootCooldown 2 it happens
                // at most once every 2 seconds while in range, and the bool is cleared only
                // through ResetShooting.
                if (shootCooldownTimer <= 0f) // Always ready to fire immediately after cooldown
                {
                    SetShooting(true);
                    shootCooldownTimer = shootCooldown;
                }
            }
            else
            {
                isInShootingRange = false;
            }
        }
    }

    public void ShootProjectile()
    {
        if (player == null || shootPoint == null) return;

        // The enum has five values and each one has a case, so every pattern fires something or
        // starts a burst.
        switch (patternConfig.pattern)
        {
            case ShootPattern.Single:
                FireSingleShot();
                break;
            
            case ShootPattern.Spread:
                FireSpreadPattern();
                break;
            
            case ShootPattern.Circle:
                FireCirclePattern();
                break;
            
            case ShootPattern.Burst:
                StartBurstPattern();
                break;
            
            case ShootPattern.Wave:
                FireWavePattern();
                break;
        }
    }

    private void FireSingleShot()
    {
        if (player == null)
            return;

        Vector2 directionToPlayer = (player.position - shootPoint.position).normalized;
        FireProjectileInDirection(directionToPlayer);
    }

    private void FireSpreadPattern()
    {
        // Centres the fan on the aim direction. With spreadAngle 15 and projectileCount 3,
        // startAngle is -15 and the shots go at -15, 0 and +15 degrees.
        float startAngle = -patternConfig.spreadAngle * (patternConfig.projectileCount - 1) / 2f;
        Vector2 baseDirection = (player.position - shootPoint.position).normalized;
        
        for (int i = 0; i < patternConfig.projectileCount; i++)
        {
            float currentAngle = startAngle + (patternConfig.spreadAngle * i);
            Vector2 direction = RotateVector(baseDirection, currentAngle);
            FireProjectileInDirection(direction);
        }
    }

    private void FireCirclePattern()
    {
        // The directions are measured from world right, not from the player. With projectileCount
        // 4 the step is 90, giving 0, 90, 180 and 270 degrees.
        float angleStep = 360f / patternConfig.projectileCount;
        for (int i = 0; i < patternConfig.projectileCount; i++)
        {
            float angle = angleStep * i;
            Vector2 direction = RotateVector(Vector2.right, angle);
            FireProjectileInDirection(direction);
        }
    }

    private void StartBurstPattern()
    {
        burstShotsRemaining = patternConfig.projectileCount;
        // Only arms the burst; the shots are fired by Update.
        burstTimer = 0f;
    }

    private void FireWavePattern()
    {
        Vector2 baseDirection = (player.position - shootPoint.position).normalized;
        
        for (int i = 0; i < patternConfig.projectileCount; i++)
        {
            // Samples frequency cycles of a sine over the count. With count 4, frequency 1 and
            // amplitude 1 the offsets are 0, 1, 0 and -1, and each is added to the y component of
            // the aim direction.
            float waveOffset = Mathf.Sin((i / (float)patternConfig.projectileCount) * 2f * Mathf.PI * patternConfig.waveFrequency) 
                             * patternConfig.waveAmplitude;
            
            Vector2 perpendicular = new Vector2(0, waveOffset);
            Vector2 direction = baseDirection + perpendicular;
            FireProjectileInDirection(direction);
        }
    }

    private void FireProjectileInDirection(Vector2 direction)
    {
        if (useDoTProjectile)
        {
            ShootDoTProjectile(direction);
        }
        else
        {
            ShootRegularProjectile(direction);
        }
    }

    private void ShootDoTProjectile(Vector2 direction)
    {
        if (dotProjectilePrefab != null)
        {
            // DoT projectiles spawn with identity rotation and get their direction, speed, damage
            // per tick and tick rate through Initialize.
            MovingDamageOverTimeObject proj = Instantiate(dotProjectilePrefab, shootPoint.position, Quaternion.identity);
            proj.Initialize(direction, projectileSpeed, dotDamagePerTick, dotTickRate);
            Debug.Log($"🔥 Enemy fired DoT projectile: {dotDamagePerTick} damage/tick");
        }
        else
        {
            Debug.LogError("DoT Projectile prefab not assigned!");
        }
    }

    private void ShootRegularProjectile(Vector2 direction)
    {
        if (regularProjectilePrefab != null)
        {
            // Regular projectiles take shootPoint's rotation. Direction, speed and damage are set
            // only if the prefab has an EnemyProjectile component; otherwise it keeps its prefab
            // values.
            GameObject proj = Instantiate(regularProjectilePrefab, shootPoint.position, shootPoint.rotation);
            EnemyProjectile enemyProj = proj.GetComponent<EnemyProjectile>();
            if (enemyProj != null)
            {
                enemyProj.SetDirection(direction);
                enemyProj.speed = projectileSpeed;
                enemyProj.damage = projectileDamage;
            }
        }
    }

    private Vector2 RotateVector(Vector2 vector, float degrees)
    {
        // A standard counterclockwise 2D rotation; for example, (1, 0) rotated by 90 degrees gives
        // (0, 1).
        float radians = degrees * Mathf.Deg2Rad;
        float sin = Mathf.Sin(radians);
        float cos = Mathf.Cos(radians);
        
        return new Vector2(
            vector.x * cos - vector.y * sin,
            vector.x * sin + vector.y * cos
        );
    }

    private void SetShooting(bool isShooting)
    {
        if (animator != null)
        {
            animator.SetBool("isShooting", isShooting);
            // isCurrentlyShooting is only updated when an animator exists, so without one it stays
            // false.
            isCurrentlyShooting = isShooting;
        }
    }

    public void ResetShooting()
    {
        SetShooting(false);
    }

    protected override Vector2 GetMoveDirection()
    {
        // A zero vector tells the base movement to stay in place.
        return Vector2.zero; // Stationary enemy doesn't move
    }

    // Override to prevent automatic sprite flipping
    protected override void FlipSprite()
    {
        if (facePlayer)
        {
            base.FlipSprite(); // Only flip if facePlayer is enabled
        }
    }

    // Add validation in the inspector
    private void OnValidate()
    {
        // Runs in the editor when inspector values change. It keeps projectileCount at least 1,
        // which keeps the Circle step's divisor from being zero for values set there, and forces
        // exactly one shot for Single.
        if (patternConfig == null)
        {
            patternConfig = new PatternConfig();
        }

        // Ensure projectile count is valid
        if (patternConfig.projectileCount < 1)
        {
            patternConfig.projectileCount = 1;
        }

        // Adjust projectile count based on pattern
        if (patternConfig.pattern == ShootPattern.Single)
        {
            patternConfig.projectileCount = 1;
        }
    }

    // Add visual debugging for patterns
    private void OnDrawGizmosSelected()
    {
        // Draw detection range
        Gizmos.color = Color.red;
        // Shows the same radius that Update compares the player distance against.
        Gizmos.DrawWireSphere(transform.position, detectionRange);

        if (shootPoint != null)
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireSphere(shootPoint.position, 0.2f);

            // Visualize patterns in editor
            if (Application.isEditor && !Application.isPlaying)
            {
                Gizmos.color = Color.cyan;
                // Previews are drawn only in edit mode and only for Spread and Circle. No player
                // direction is used, so the fan is drawn around world right.
                switch (patternConfig.pattern)
                {
                    case ShootPattern.Spread:
                        DrawSpreadGizmos();
                        break;
                    case ShootPattern.Circle:
                        DrawCircleGizmos();
                        break;
                }
            }
        }
    }

    private void DrawSpreadGizmos()
    {
        // Same angle arithmetic as FireSpreadPattern, drawn as 2-unit rays.
        float startAngle = -patternConfig.spreadAngle * (patternConfig.projectileCount - 1) / 2f;
        Vector2 baseDirection = Vector2.right;
        
        for (int i = 0; i < patternConfig.projectileCount; i++)
        {
            float currentAngle = startAngle + (patternConfig.spreadAngle * i);
            Vector2 direction = RotateVector(baseDirection, currentAngle);
            Gizmos.DrawRay(shootPoint.position, direction * 2f);
        }
    }

    private void DrawCircleGizmos()
    {
        // Same step as FireCirclePattern, drawn as 2-unit rays from shootPoint.
        float angleStep = 360f / patternConfig.projectileCount;
        for (int i = 0; i < patternConfig.projectileCount; i++)
        {
            float angle = angleStep * i;
            Vector2 direction = RotateVector(Vector2.right, angle);
            Gizmos.DrawRay(shootPoint.position, direction * 2f);
        }
    }
}
