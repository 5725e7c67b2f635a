/*
 * Enemy that chases the player and fires projectiles in one of five patterns once the player is
 * within detectionRange and, optionally, this object sits inside an inset camera view. When the
 * cooldown expires in range, Update only raises the animator's isShooting flag. ShootProjectile
 * dispatches on patternConfig.pattern to the Fire methods, and all of them end in
 * FireProjectileInDirection, which spawns a damage-over-time or a regular projectile at
 * shootPoint. Burst shots are spread over later frames through burstShotsRemaining and burstTimer.
 * isInShootingRange and isCurrentlyShooting are written by the shooting code and read by
 * GetMoveDirection to decide whether the enemy halts.
 */
using UnityEngine;

public class Shooter : EnemyMovement
{
    [Header("Detection & Timing")]
    public float detectionRange = 10f;
    /// <summary>
    /// Seconds between shot triggers; Update resets shootCooldownTimer to this each time it raises
    /// the shooting flag.
    /// </summary>
    public float shootCooldown = 2f;


    [Header("Projectile Settings")]
    [SerializeField] private bool useDoTProjectile = true;
    /// <summary>
    /// Speed applies to both projectile kinds, while projectileDamage below only reaches regular
    /// projectiles; DoT projectiles use dotDamagePerTick instead.
    /// </summary>
    public float projectileSpeed = 5f;
    public int projectileDamage = 10;


    [System.Serializable]
    public enum ShootPattern
    {
        Single,     // Single shot
        Spread,     // Multiple projectiles in a spread pattern
        Circle,     // Projectiles in all directions
        Burst,      // Multiple shots in quick succession
        Wave        // Shots in a sine wave pattern
    }

    [Header("Pattern Settings")]
    [SerializeField] private PatternConfig patternConfig = new PatternConfig();


    [Header("DoT Projectile Config")]
    [SerializeField] private float dotDamagePerTick = 10f;
    [SerializeField] private float dotTickRate = 0.5f;


    [Header("Movement Behavior")]
    public bool stopWhileInRange = true;
    public bool canMoveWhileShooting = false;

    [Header("On-Screen Restriction")]
    public bool requireOnScreenToShoot = true;
    public float onScreenBufferDistance = 2f;

    public Transform shootPoint;

    /// <summary>
    /// Starts at zero, so a shot triggers on the first frame the player qualifies; it keeps going
    /// negative while idle.
    /// </summary>
    private float shootCooldownTimer = 0f;
    private bool isInShootingRange = false;
    private bool isCurrentlyShooting = false;
    /// <summary>
    /// Queued burst shots and seconds until the next one; Update consumes them only while the
    /// pattern is Burst.
    /// </summary>
    private int burstShotsRemaining = 0;
    private float burstTimer = 0f;
    [SerializeField] MovingDamageOverTimeObject dotProjectilePrefab;

    [SerializeField] GameObject regularProjectilePrefab;

    [System.Serializable]
    public class PatternConfig
    {
        [Header("Pattern Type")]
        public ShootPattern pattern;

        /// <summary>
        /// OnValidate keeps projectileCount at least 1. For Burst it is the number of sequential
        /// shots, and for Spread, Circle and Wave it is the number fired at once.
        /// </summary>
        [Header("Pattern Settings")]
        [Tooltip("Number of projectiles in the pattern (1 for single shot)")]
        public int projectileCount = 1;
        /// <summary>
        /// Degrees between neighbouring projectiles; the fan is centred on the aim direction.
        /// </summary>
        [Tooltip("Angle between projectiles in spread pattern")]
        public float spreadAngle = 15f;

        [Tooltip("Delay between shots in burst pattern")]
        public float burstDelay = 0.1f;

        [Tooltip("Wave pattern amplitude")]
        public float waveAmplitude = 1f;
        [Tooltip("Wave pattern frequency")]
        public float waveFrequency = 1f;
    }


    /// <summary>
    /// Only reports setup problems: missing prefabs or shootPoint are logged, and the component
    /// stays enabled.
    /// </summary>
    protected override void Start()
    {
        base.Start();

        // Validate components
        if (useDoTProjectile && dotProjectilePrefab == null)
        {
            Debug.LogError("DoT Projectile prefab not assigned on " + gameObject.name);
        }
        else if (!useDoTProjectile && regularProjectilePrefab == null)
        {
            Debug.LogError("Regular Projectile prefab not assigned on " + gameObject.name);
        }

        if (shootPoint == null)
        {
            Debug.LogError("Shoot point not assigned on " + gameObject.name);
        }

        // Warn if the animator is not assigned
        if (animator == null)
        {
            Debug.LogWarning("Animator component not found on " + gameObject.name);
        }
    }

    protected override void Update()
    {
        base.Update();

        // Update timers
        shootCooldownTimer -= Time.deltaTime;

        // Handle burst pattern shooting
        if (patternConfig.pattern == ShootPattern.Burst && burstShotsRemaining > 0)
        {
            // This block sits before the range check and ignores stun and distance, so a started
            // burst runs to the end. Because StartBurstPattern zeroes burstTimer, the first shot
            // fires on the next frame; with a count of 3 and a delay of 0.1 the shots come about
            // 0.1 s apart, depending on frame timing.
            burstTimer -= Time.deltaTime;
            if (burstTimer <= 0)
            {
                FireSingleShot();
                burstShotsRemaining--;
                burstTimer = patternConfig.burstDelay;
            }
        }

        // Check if player is in detection range AND either:
        // 1. On-screen restriction is disabled, OR
        // 2. This object is inside the buffered camera view
        if (player != null && !IsStunned)
        {
            // When the player is missing or this enemy is stunned, this block is skipped, so
            // isInShootingRange keeps its last value.
            float distanceToPlayer = Vector2.Distance(transform.position, player.position);
            bool canSeePlayer = !requireOnScreenToShoot || IsInsideCameraView(onScreenBufferDistance);

            if (distanceToPlayer <= detectionRange && canSeePlayer)
            {
                isInShootingRange = true;

                if (shootCooldownTimer <= 0)
                {
                    // Only the animator flag is raised here; the projectiles come from
                    // ShootProjectile, and ResetShooting lowers the flag again.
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

    private void ShootProjectile()
    {
        if (player == null || shootPoint == null)
            return;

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
            // Burst fires nothing here; it only queues shots for Update to release.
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

        // Aims from shootPoint rather than this object's centre, so the shot heads straight at the
        // player's current position.
        Vector2 direction = (player.position - shootPoint.position).normalized;
        FireProjectileInDirection(direction);
    }

    private void FireSpreadPattern()
    {
        // Centres the fan on the aim direction. Example: 3 projectiles at 15 degrees give a start
        // of -15 and angles -15, 0 and 15.
        float startAngle = -patternConfig.spreadAngle * (patternConfig.projectileCount - 1) / 2f;
        Vector2 baseDirection = (player.position - shootPoint.position).normalized;

        for (int i = 0; i < patternConfig.projectileCount; i++)
        {
            float angle = startAngle + (patternConfig.spreadAngle * i);
            Vector2 rotatedDirection = RotateVector(baseDirection, angle);
            FireProjectileInDirection(rotatedDirection);
        }
    }

    private void FireCirclePattern()
    {
        // Evenly spaced ring starting from world right, independent of the player. Example: 4
        // projectiles give angles 0, 90, 180 and 270.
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
        burstTimer = 0f;
    }

    private void FireWavePattern()
    {
        Vector2 baseDirection = (player.position - shootPoint.position).normalized;

        for (int i = 0; i < patternConfig.projectileCount; i++)
        {
            // Offsets follow one sine sweep across the shots. Example: 4 projectiles, frequency 1,
            // amplitude 1 give offsets 0, 1, 0 and -1 on the world y axis.
            float offset = Mathf.Sin((i / (float)patternConfig.projectileCount) * Mathf.PI * 2 * patternConfig.waveFrequency) * patternConfig.waveAmplitude;
            Vector2 waveOffset = new Vector2(0, offset);
            // The sum is passed on as it is, so its length varies with the offset instead of
            // staying at 1.
            FireProjectileInDirection(baseDirection + waveOffset);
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
            // Spawned with no rotation; the heading is set only through Initialize.
            MovingDamageOverTimeObject dot = Instantiate(dotProjectilePrefab, shootPoint.position, Quaternion.identity);
            dot.Initialize(direction, projectileSpeed, dotDamagePerTick, dotTickRate);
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
            GameObject prefab=regularProjectilePrefab;
            
            // Unlike DoT projectiles, this one takes shootPoint's rotation, and it gets its
            // direction, speed and damage only if it carries an EnemyProjectile component.
            GameObject proj = Instantiate(prefab, shootPoint.position, shootPoint.rotation);
            EnemyProjectile projectile = proj.GetComponent<EnemyProjectile>();

            if (projectile != null)
            {
                projectile.SetDirection(direction);
                projectile.speed = projectileSpeed;
                projectile.damage = projectileDamage;
            }
        }
    }

    /// <summary>
    /// Standard 2D rotation, counterclockwise for positive degrees; rotating (1, 0) by 90 gives (0,
    /// 1).
    /// </summary>
    private Vector2 RotateVector(Vector2 vector, float degrees)
    {
        float radians = degrees * Mathf.Deg2Rad;
        float sin = Mathf.Sin(radians);
        float cos = Mathf.Cos(radians);
        float tx = vector.x;
        float ty = vector.y;
        return new Vector2(tx * cos - ty * sin, tx * sin + ty * cos);
    }

    private void SetShooting(bool isShooting)
    {
        // Without an animator nothing is recorded, so isCurrentlyShooting stays false and only the
        // in-range flag can halt movement.
        if (animator != null)
        {
            animator.SetBool("isShooting", isShooting);
            isCurrentlyShooting = isShooting;
        }
    }

    public void ResetShooting()
    {
        SetShooting(false);
    }

    protected override Vector2 GetMoveDirection()
    {
        if (player == null)
            return Vector2.zero;

        // The same camera test as shooting, so an enemy outside the inset view keeps walking
        // toward the player even when in range.
        bool playerInView = !requireOnScreenToShoot || IsInsideCameraView(onScreenBufferDistance);

        // Stop moving under two conditions:
        // 1. Player is in detection range AND stopWhileInRange is enabled
        // 2. Currently shooting AND canMoveWhileShooting is disabled
        if (((isInShootingRange && stopWhileInRange) ||
            (isCurrentlyShooting && !canMoveWhileShooting)) &&
            playerInView)
        {
            return Vector2.zero;
        }

        // Otherwise, move toward the player
        return (player.position - transform.position).normalized;
    }

    /// <summary>
    /// Editor-time clamp: at least one projectile, and exactly one for Single.
    /// </summary>
    private void OnValidate()
    {
        // Ensure we have minimum values for patterns
        if (patternConfig == null)
        {
            patternConfig = new PatternConfig();
        }

        if (patternConfig.projectileCount < 1)
        {
            patternConfig.projectileCount = 1;
        }

        // For single shot, always force 1 projectile
        if (patternConfig.pattern == ShootPattern.Single)
        {
            patternConfig.projectileCount = 1;
        }
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, detectionRange);

        if (shootPoint != null)
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireSphere(shootPoint.position, 0.2f);

            // Visualize the projectile patterns
            if (Application.isEditor && !Application.isPlaying)
            {
                // Pattern rays are drawn only in edit mode, using world right as the aim because
                // no player direction exists then.
                Gizmos.color = Color.cyan;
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
        float startAngle = -patternConfig.spreadAngle * (patternConfig.projectileCount - 1) / 2f;
        Vector2 baseDirection = Vector2.right; // Use right as reference for gizmos

        for (int i = 0; i < patternConfig.projectileCount; i++)
        {
            float angle = startAngle + (patternConfig.spreadAngle * i);
            Vector2 rotatedDirection = RotateVector(baseDirection, angle);
            Gizmos.DrawRay(shootPoint.position, rotatedDirection * 2f);
        }
    }

    private void DrawCircleGizmos()
    {
        float angleStep = 360f / patternConfig.projectileCount;

        for (int i = 0; i < patternConfig.projectileCount; i++)
        {
            float angle = angleStep * i;
            Vector2 direction = RotateVector(Vector2.right, angle);
            Gizmos.DrawRay(shootPoint.position, direction * 2f);
        }
    }

    /// <summary>
    /// Determines if the object is within the camera view, inset from the edges by a buffer distance
    /// </summary>
    private bool IsInsideCameraView(float buffer)
    {
        // With no main camera the object counts as on-screen, so the restriction never blocks
        // shooting.
        if (Camera.main == null)
            return true; // No camera, default to allowing shooting

        // Convert world position to viewport space (0,0 is bottom left, 1,1 is top right)
        Vector3 viewportPos = Camera.main.WorldToViewportPoint(transform.position);

        // Calculate buffer in viewport space
        float horizontalBuffer = buffer / (2f * Camera.main.orthographicSize) / Camera.main.aspect;
        // Converts world units to viewport fractions, assuming an orthographic camera. Example:
        // orthographicSize 5, aspect 16:9 and buffer 2 give a vertical inset of 0.2 and a
        // horizontal inset of about 0.1125.
        float verticalBuffer = buffer / (2f * Camera.main.orthographicSize);

        // Check if within viewport bounds shrunk by buffer
        return viewportPos.z > 0 &&
               viewportPos.x > 0 + horizontalBuffer &&
               viewportPos.x < 1 - horizontalBuffer &&
               viewportPos.y > 0 + verticalBuffer &&
               viewportPos.y < 1 - verticalBuffer;
    }
}
