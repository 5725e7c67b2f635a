using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// Fires the configured pattern from each shoot point in turn, with a delay between points,
/// whenever the player is in range and this enemy is on screen.
/// </summary>
public class MultiShootPointShooter : EnemyMovement
{
    // Enum for different shooting patterns
    [System.Serializable]
    public enum ShootPattern
    {
        Single,        // Regular single shot
        Spread,        // Multiple projectiles in a spread pattern
        Circle,        // Projectiles in a circle around the shoot point
        Burst,         // Rapid-fire burst of multiple projectiles
        Wave          // Projectiles in a sine wave pattern
    }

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

    [Header("Shoot Points")]
    [Tooltip("Multiple shoot points. Shooting will occur at each point in order with a delay between them.")]
    public Transform[] shootPoints;

    [Header("Detection & Timing")]
    public float detectionRange = 10f;
    public float shootCooldown = 2f;
    [Tooltip("Time delay between each shoot point firing")]
    public float delayBetweenShootPoints = 0.2f;

    [Header("Projectile Settings")]
    [SerializeField] private bool useDoTProjectile = true;
    public float projectileSpeed = 5f;
    public int projectileDamage = 10;

    [Header("Pattern Settings")]
    [SerializeField] private PatternConfig patternConfig = new PatternConfig();

    // DoT projectile prefab (for use when useDoTProjectile is true)
    [SerializeField] private MovingDamageOverTimeObject dotProjectilePrefab;
    // Regular projectile prefab (for use when useDoTProjectile is false)
    [SerializeField] private GameObject regularProjectilePrefab;

    // DoT settings (used when useDoTProjectile is true)
    [Header("DoT Projectile Config")]
    [SerializeField] private float dotDamagePerTick = 10f;
    [SerializeField] private float dotTickRate = 0.5f;

    [Header("Movement Behavior")]
    public bool stopWhileInRange = true;

    [Header("On-Screen Restriction")]
    public bool requireOnScreenToShoot = true;
    public float onScreenBufferDistance = 2f;

    // Cooldown timer
    private float shootCooldownTimer = 0f;

    // In-range flag
    private bool isInShootingRange = false;
    
    // Pattern state
    private bool isCurrentlyShooting = false;
    /// <summary>
    /// The burst state lives in Update, not in the coroutine, so each burst keeps firing after the
    /// sequence coroutine has finished.
    /// </summary>
    private int burstShotsRemaining = 0;
    private float burstTimer = 0f;
    private Coroutine shootingCoroutine;

    protected override void Start()
    {
        base.Start();

        if (useDoTProjectile && dotProjectilePrefab == null)
        {
            Debug.LogError("DoT Projectile prefab not assigned on " + gameObject.name);
        }
        else if (!useDoTProjectile && regularProjectilePrefab == null)
        {
            Debug.LogError("Regular Projectile prefab not assigned on " + gameObject.name);
        }

        if (shootPoints == null || shootPoints.Length == 0)
        {
            Debug.LogError("Shoot points not assigned or empty on " + gameObject.name);
        }
    }

    protected override void Update()
    {
        base.Update();

        // Update cooldown
        shootCooldownTimer -= Time.deltaTime;
        
        // Handle burst pattern
        if (patternConfig.pattern == ShootPattern.Burst && burstShotsRemaining > 0)
        {
            burstTimer -= Time.deltaTime;
            if (burstTimer <= 0)
            {
                FireSingleShotFromAllPoints();
                burstShotsRemaining--;
                burstTimer = patternConfig.burstDelay;
            }
        }

        if (player != null && !IsStunned)
        {
            float distance = Vector2.Distance(transform.position, player.position);
            
            // Check if player is inside camera view (if restriction is enabled)
            bool isInsideCameraView = !requireOnScreenToShoot || IsInsideCameraView(onScreenBufferDistance);
            
            if (distance <= detectionRange && isInsideCameraView)
            {
                isInShootingRange = true;
                // isCurrentlyShooting stops a new sequence from starting on top of a running one
                // when the delays outlast the cooldown.
                if (shootCooldownTimer <= 0f && !isCurrentlyShooting)
                {
                    // Start shooting sequence
                    StartShootingSequence();
                    // The cooldown starts when the sequence starts, not when it ends.
                    shootCooldownTimer = shootCooldown;
                }
            }
            else
            {
                isInShootingRange = false;
            }
        }
    }

    /// <summary>
    /// Starts the shooting sequence based on the current pattern
    /// </summary>
    private void StartShootingSequence()
    {
        if (shootingCoroutine != null)
        {
            StopCoroutine(shootingCoroutine);
        }
        
        shootingCoroutine = StartCoroutine(ShootFromAllPointsSequentially());
    }

    /// <summary>
    /// Coroutine that fires a projectile from each shootPoint in sequence with a delay based on the pattern
    /// </summary>
    IEnumerator ShootFromAllPointsSequentially()
    {
        isCurrentlyShooting = true;
        
        // Null entries are skipped but still count toward the delay check, so a null last point
        // still gets a wait before it.
        for (int i = 0; i < shootPoints.Length; i++)
        {
            if (shootPoints[i] == null)
                continue;
                
            Transform currentShootPoint = shootPoints[i];
            
            // Shoot based on the selected pattern
            ShootProjectileFromPoint(currentShootPoint);
            
            // Wait before moving to the next shoot point (except for the last one)
            if (i < shootPoints.Length - 1)
            {
                yield return new WaitForSeconds(delayBetweenShootPoints);
            }
        }
        
        isCurrentlyShooting = false;
        shootingCoroutine = null;
    }
    
    /// <summary>
    /// Shoots a projectile from a specific point using the selected pattern
    /// </summary>
    /// <param name="shootPoint">The point to shoot from</param>
    private void ShootProjectileFromPoint(Transform shootPoint)
    {
        if (player == null || shootPoint == null)
            return;
            
        switch (patternConfig.pattern)
        {
            case ShootPattern.Single:
                FireSingleShotFromPoint(shootPoint);
                break;
                
            case ShootPattern.Spread:
                FireSpreadPatternFromPoint(shootPoint);
                break;
                
            case ShootPattern.Circle:
                FireCirclePatternFromPoint(shootPoint);
                break;
                
            // Every point in the sequence resets the same burst counter, so a burst fires
            // projectileCount volleys from all points, not one per point.
            case ShootPattern.Burst:
                StartBurstPattern();
                break;
                
            case ShootPattern.Wave:
                FireWavePatternFromPoint(shootPoint);
                break;
        }
    }

    /// <summary>
    /// Fires a single projectile from a specific point
    /// </summary>
    private void FireSingleShotFromPoint(Transform shootPoint)
    {
        if (player == null)
            return;

        // Calculate direction based on the position of this specific shootPoint
        Vector2 direction = (player.position - shootPoint.position).normalized;
        FireProjectileInDirection(direction, shootPoint);
    }
    
    /// <summary>
    /// Fires a single shot from all shoot points (used for burst pattern)
    /// </summary>
    private void FireSingleShotFromAllPoints()
    {
        foreach (Transform shootPoint in shootPoints)
        {
            if (shootPoint != null)
            {
                FireSingleShotFromPoint(shootPoint);
            }
        }
    }
    
    /// <summary>
    /// Fires a spread pattern of projectiles from a specific point
    /// </summary>
    private void FireSpreadPatternFromPoint(Transform shootPoint)
    {
        // Centres the fan on the aim direction. For 3 shots at 15 degrees the angles are -15, 0
        // and 15.
        float startAngle = -(patternConfig.spreadAngle * (patternConfig.projectileCount - 1) / 2f);
        Vector2 baseDirection = (player.position - shootPoint.position).normalized;
        
        for (int i = 0; i < patternConfig.projectileCount; i++)
        {
            float angle = startAngle + (patternConfig.spreadAngle * i);
            Vector2 direction = RotateVector(baseDirection, angle);
            FireProjectileInDirection(direction, shootPoint);
        }
    }
    
    /// <summary>
    /// Fires a circle pattern of projectiles from a specific point
    /// </summary>
    private void FireCirclePatternFromPoint(Transform shootPoint)
    {
        // The ring ignores the player and always starts at world right. For 4 shots the angles are
        // 0, 90, 180 and 270.
        float angleStep = 360f / patternConfig.projectileCount;
        
        for (int i = 0; i < patternConfig.projectileCount; i++)
        {
            float angle = angleStep * i;
            Vector2 direction = RotateVector(Vector2.right, angle);
            FireProjectileInDirection(direction, shootPoint);
        }
    }
    
    /// <summary>
    /// Starts the burst pattern
    /// </summary>
    private void StartBurstPattern()
    {
        burstShotsRemaining = patternConfig.projectileCount;
        burstTimer = 0f; // Start immediately
    }
    
    /// <summary>
    /// Fires a wave pattern of projectiles from a specific point
    /// </summary>
    private void FireWavePatternFromPoint(Transform shootPoint)
    {
        Vector2 baseDirection = (player.position - shootPoint.position).normalized;
        
        for (int i = 0; i < patternConfig.projectileCount; i++)
        {
            // Calculate sine wave offset
            float waveOffset = Mathf.Sin((float)i / patternConfig.projectileCount * 2 * Mathf.PI * patternConfig.waveFrequency) * patternConfig.waveAmplitude;
            
            // Apply the wave offset vertically
            Vector2 offset = new Vector2(0f, waveOffset);
            
            // The sum is not normalized, so its length grows with the offset. Whether that changes
            // speed depends on how the projectile uses the vector.
            FireProjectileInDirection(baseDirection + offset, shootPoint);
        }
    }
    
    /// <summary>
    /// Fires a projectile in the specified direction using the appropriate projectile type
    /// </summary>
    private void FireProjectileInDirection(Vector2 direction, Transform shootPoint)
    {
        if (useDoTProjectile)
        {
            ShootDoTProjectile(direction, shootPoint);
        }
        else
        {
            ShootRegularProjectile(direction, shootPoint);
        }
    }

    private void ShootDoTProjectile(Vector2 direction, Transform shootPoint)
    {
        if (dotProjectilePrefab != null)
        {
            // Use the specific shoot point's position
            GameObject dotProjectileObject = Instantiate(dotProjectilePrefab.gameObject, shootPoint.position, Quaternion.identity);
            MovingDamageOverTimeObject dotProjectile = dotProjectileObject.GetComponent<MovingDamageOverTimeObject>();
            // The component is fetched again from the instantiated copy because Instantiate was
            // given the prefab's GameObject.
            dotProjectile.Initialize(direction, projectileSpeed, dotDamagePerTick, dotTickRate);
            Debug.Log($"🔥 Enemy fired DoT projectile: {dotDamagePerTick} damage/tick");
        }
        else
        {
            Debug.LogError("DoT Projectile prefab not assigned!");
        }
    }

    private void ShootRegularProjectile(Vector2 direction, Transform shootPoint)
    {
        if (regularProjectilePrefab != null)
        {
            // Use the specific shoot point's position
            GameObject projectileObject = Instantiate(regularProjectilePrefab, shootPoint.position, shootPoint.rotation);
            EnemyProjectile projectile = projectileObject.GetComponent<EnemyProjectile>();
            
            if (projectile != null)
            {
                projectile.SetDirection(direction);
                projectile.speed = projectileSpeed;
                projectile.damage = projectileDamage;
            }
        }
    }
    
    /// <summary>
    /// Rotates a vector by the specified angle in degrees
    /// </summary>
    private Vector2 RotateVector(Vector2 vector, float degrees)
    {
        // Standard counter-clockwise 2D rotation; a positive angle turns the vector to the left.
        float radians = degrees * Mathf.Deg2Rad;
        float sin = Mathf.Sin(radians);
        float cos = Mathf.Cos(radians);
        
        return new Vector2(
            vector.x * cos - vector.y * sin,
            vector.x * sin + vector.y * cos
        );
    }

    protected override Vector2 GetMoveDirection()
    {
        if (player == null)
            return Vector2.zero;

        // Check if player is inside camera view (if restriction is enabled)
        bool isInsideCameraView = !requireOnScreenToShoot || IsInsideCameraView(onScreenBufferDistance);

        // The enemy holds position only while it is in range and on screen; otherwise it keeps
        // closing in on the player.
        if (isInShootingRange && stopWhileInRange && isInsideCameraView)
            return Vector2.zero;

        return (player.position - transform.position).normalized;
    }
    
    /// <summary>
    /// Validate pattern settings and adjust if needed
    /// </summary>
    private void OnValidate()
    {
        // Ensure minimum projectile count
        if (patternConfig == null)
            patternConfig = new PatternConfig();
            
        if (patternConfig.projectileCount < 1)
            patternConfig.projectileCount = 1;
            
        // For single pattern, force projectile count to 1
        if (patternConfig.pattern == ShootPattern.Single)
            patternConfig.projectileCount = 1;
    }
    
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, detectionRange);

        if (shootPoints != null)
        {
            for (int i = 0; i < shootPoints.Length; i++)
            {
                if (shootPoints[i] != null)
                {
                    Gizmos.color = Color.yellow;
                    Gizmos.DrawWireSphere(shootPoints[i].position, 0.2f);
                    
                    // Visualize pattern in editor when not playing
                    if (Application.isEditor && !Application.isPlaying)
                    {
                        Gizmos.color = Color.cyan;
                        switch (patternConfig.pattern)
                        {
                            case ShootPattern.Spread:
                                DrawSpreadGizmos(shootPoints[i]);
                                break;
                            case ShootPattern.Circle:
                                DrawCircleGizmos(shootPoints[i]);
                                break;
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Draw spread pattern gizmos for editor visualization
    /// </summary>
    private void DrawSpreadGizmos(Transform shootPoint)
    {
        float startAngle = -(patternConfig.spreadAngle * (patternConfig.projectileCount - 1) / 2f);
        Vector2 baseDirection = Vector2.right; // Default direction for preview
        
        for (int i = 0; i < patternConfig.projectileCount; i++)
        {
            float angle = startAngle + (patternConfig.spreadAngle * i);
            Vector2 direction = RotateVector(baseDirection, angle);
            Gizmos.DrawRay(shootPoint.position, direction * 2f);
        }
    }
    
    /// <summary>
    /// Draw circle pattern gizmos for editor visualization
    /// </summary>
    private void DrawCircleGizmos(Transform shootPoint)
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
    /// Checks if the enemy is within the camera view with a buffer
    /// </summary>
    /// <param name="buffer">Buffer distance from screen edges</param>
    /// <returns>True if enemy is within camera view with buffer</returns>
    private bool IsInsideCameraView(float buffer)
    {
        if (Camera.main == null) return true;

        Vector3 viewport = Camera.main.WorldToViewportPoint(transform.position);

        // Convert buffer distance to viewport space
        float xBuffer = buffer / (2f * Camera.main.orthographicSize * Camera.main.aspect);
        float yBuffer = buffer / (2f * Camera.main.orthographicSize);

        // A z of 0 or less means the point is behind the camera.
        return viewport.z > 0 &&
               viewport.x > 0 + xBuffer &&
               viewport.x < 1 - xBuffer &&
               viewport.y > 0 + yBuffer &&
               viewport.y < 1 - yBuffer;
    }
}
