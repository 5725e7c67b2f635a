using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Manages bullet hell patterns with multiple waves, spreads, and projectile types.
/// Each wave spawns all its projectiles simultaneously, then waits before the next wave.
/// </summary>
public class BulletPatternSpawner : MonoBehaviour
{
    [Header("Pattern Configuration")]
    [Tooltip("List of waves. Each wave fires all its projectiles simultaneously, then waits for buffer time before next wave.")]
    [SerializeField] private List<Wave> waves = new List<Wave>();

    [Tooltip("Default fire direction when executing on start. Only used if executeOnStart is enabled and useTransformRotation is disabled.")]
    [SerializeField] private Vector2 defaultFireDirection = Vector2.right;

    [Tooltip("If enabled, uses the transform's Z rotation as the fire direction when no direction is explicitly set.")]
    [SerializeField] private bool useTransformRotation = false;

    [Header("Auto Execution")]
    [Tooltip("If enabled, the pattern will automatically execute when the GameObject starts.")]
    [SerializeField] private bool executeOnStart = false;

    [Tooltip("If enabled, the spawner will destroy itself after spawning the last object in the pattern.")]
    [SerializeField] private bool destroyOnFinish = false;

    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = false;

    private Vector2 fireDirection = Vector2.right;
    /// <summary>
    /// Once set, the external direction wins over transform rotation on every later ExecutePattern
    /// call.
    /// </summary>
    private bool hasDirectionSet = false;

    /// <summary>
    /// Sets the fire direction from external sources (like the boss controller).
    /// </summary>
    public void SetFireDirection(Vector2 direction)
    {
        fireDirection = direction.normalized;
        hasDirectionSet = true;

        if (enableDebugLogs)
        {
            Debug.Log($"[BulletPatternSpawner] Fire direction set to: {fireDirection}");
        }
    }

    private void Start()
    {
        if (executeOnStart)
        {
            if (enableDebugLogs)
            {
                Debug.Log("[BulletPatternSpawner] Auto-executing pattern on Start");
            }

            // With transform rotation on, no direction is passed so the transform's angle is used,
            // unless a direction was already set.
            if (useTransformRotation)
            {
                ExecutePattern();
            }
            else
            {
                ExecutePattern(defaultFireDirection);
            }
        }
    }

    /// <summary>
    /// Executes the bullet pattern. Automatically determines fire direction if not set.
    /// </summary>
    public void ExecutePattern()
    {
        // If direction not set externally, try to use transform rotation
        if (!hasDirectionSet)
        {
            if (useTransformRotation)
            {
                // Use transform's Z rotation as fire direction
                float angle = transform.eulerAngles.z;
                // A z rotation of 90 degrees gives (0, 1), i.e. up.
                fireDirection = AngleToDirection(angle);

                if (enableDebugLogs)
                {
                    Debug.Log($"[BulletPatternSpawner] Using transform rotation ({angle}°) as fire direction: {fireDirection}");
                }
            }
            else
            {
                Debug.LogWarning("[BulletPatternSpawner] Fire direction not set! Using default direction (right).");
                fireDirection = Vector2.right;
            }
        }

        if (waves == null || waves.Count == 0)
        {
            Debug.LogWarning("[BulletPatternSpawner] No waves configured!");
            return;
        }

        // Each call starts an independent coroutine; calling again while one runs fires both
        // patterns overlapped.
        StartCoroutine(ExecutePatternCoroutine());
    }

    /// <summary>
    /// Executes the pattern with a specific fire direction.
    /// </summary>
    public void ExecutePattern(Vector2 direction)
    {
        SetFireDirection(direction);
        ExecutePattern();
    }

    private System.Collections.IEnumerator ExecutePatternCoroutine()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[BulletPatternSpawner] Starting pattern execution with {waves.Count} wave(s)");
        }

        // Waves.Count is read each iteration, so waves added or cleared while the coroutine is
        // waiting change how many waves run.
        for (int waveIndex = 0; waveIndex < waves.Count; waveIndex++)
        {
            Wave wave = waves[waveIndex];

            if (enableDebugLogs)
            {
                Debug.Log($"[BulletPatternSpawner] Executing wave {waveIndex + 1}/{waves.Count}");
            }

            // Spawn all projectile groups for this wave simultaneously
            foreach (var group in wave.projectileGroups)
            {
                if (group.projectilePrefab == null)
                {
                    Debug.LogWarning($"[BulletPatternSpawner] Projectile prefab is null in wave {waveIndex + 1}, skipping group.");
                    continue;
                }

                SpawnProjectileGroup(group);
            }

            // Wait for buffer time before next wave (but not after the last wave)
            if (waveIndex < waves.Count - 1 && wave.bufferTimeAfterWave > 0)
            {
                if (enableDebugLogs)
                {
                    Debug.Log($"[BulletPatternSpawner] Waiting {wave.bufferTimeAfterWave}s before next wave");
                }
                yield return new WaitForSeconds(wave.bufferTimeAfterWave);
            }
        }

        if (enableDebugLogs)
        {
            Debug.Log("[BulletPatternSpawner] Pattern execution complete");
        }

        // Destroy spawner if configured to do so
        if (destroyOnFinish)
        {
            if (enableDebugLogs)
            {
                Debug.Log("[BulletPatternSpawner] Destroying spawner on finish");
            }
            Destroy(gameObject);
        }
    }

    private void SpawnProjectileGroup(ProjectileGroup group)
    {
        if (group.projectileCount <= 0)
        {
            return;
        }

        // Calculate the base angle from fire direction
        float baseAngle = Mathf.Atan2(fireDirection.y, fireDirection.x) * Mathf.Rad2Deg;

        // Calculate spread angles for this group
        float[] spreadAngles = CalculateSpreadAngles(group.projectileCount, group.spreadAngle, group.angleOffset);

        if (enableDebugLogs)
        {
            Debug.Log($"[BulletPatternSpawner] Spawning {group.projectileCount} projectiles with spread {group.spreadAngle}°, offset {group.angleOffset}°");
        }

        // Spawn each projectile in this group
        for (int i = 0; i < group.projectileCount; i++)
        {
            // Calculate final direction for this projectile
            float finalAngle = baseAngle + spreadAngles[i];
            Vector2 projectileDirection = AngleToDirection(finalAngle);

            // Spawn the projectile
            GameObject projectile = Instantiate(
                group.projectilePrefab,
                transform.position,
                Quaternion.identity
            );

            // Configure the projectile
            ConfigureProjectile(projectile, projectileDirection, group.projectileSpeed, group.horizontalMovement, group.horizontalRotationSpeed);
        }
    }

    /// <summary>
    /// Calculates evenly distributed spread angles for bullet hell patterns.
    /// </summary>
    private float[] CalculateSpreadAngles(int count, float totalSpread, float offset)
    {
        // A count of one is special-cased because the step formula divides by count minus one.
        float[] angles = new float[count];

        if (count == 1)
        {
            // Single projectile: just apply offset
            angles[0] = offset;
        }
        else
        {
            // Multiple projectiles: distribute evenly within spread angle
            float startAngle = -totalSpread / 2f + offset;
            // Spread is measured edge to edge, e.g. 5 shots over 60 degrees give -30, -15, 0, 15,
            // 30 around the offset; at 360 the first and last shots overlap.
            float step = totalSpread / (count - 1);

            for (int i = 0; i < count; i++)
            {
                angles[i] = startAngle + (step * i);
            }
        }

        return angles;
    }

    /// <summary>
    /// Converts an angle in degrees to a direction vector.
    /// </summary>
    private Vector2 AngleToDirection(float angleDegrees)
    {
        float angleRadians = angleDegrees * Mathf.Deg2Rad;
        return new Vector2(
            Mathf.Cos(angleRadians),
            Mathf.Sin(angleRadians)
        );
    }

    /// <summary>
    /// Configures the projectile with the specified direction and speed.
    /// Supports different projectile types by checking for common components.
    /// </summary>
    private void ConfigureProjectile(GameObject projectile, Vector2 direction, float speed, HorizontalMovementDirection horizontalMovement, float horizontalRotationSpeed)
    {
        // Determine if we should override the speed
        float finalSpeed = speed;
        // Zero or negative speed keeps each projectile type's own default; the first matching
        // component type wins and the rest are not checked.
        bool shouldOverrideSpeed = speed > 0f;

        // Try EnemyProjectile first (most common)
        EnemyProjectile enemyProj = projectile.GetComponent<EnemyProjectile>();
        if (enemyProj != null)
        {
            // Set speed if specified (positive value)
            if (shouldOverrideSpeed)
            {
                enemyProj.speed = finalSpeed;
            }
            else
            {
                // Use projectile's default speed for logging
                finalSpeed = enemyProj.speed;
            }

            // Set direction
            enemyProj.SetDirection(direction);

            // Apply horizontal spiral movement if configured
            ApplyHorizontalSpiralMovement(projectile, direction, horizontalMovement, horizontalRotationSpeed);

            if (enableDebugLogs)
            {
                Debug.Log($"[BulletPatternSpawner] Configured EnemyProjectile with direction {direction}, speed {finalSpeed}");
            }
            return;
        }

        // Try MissileAttack
        MissileAttack missile = projectile.GetComponent<MissileAttack>();
        if (missile != null)
        {
            // MissileAttack has SetInitialDirection method. It will use its own initialSpeed if we pass 0.
            float speedToUse = shouldOverrideSpeed ? finalSpeed : 0f;
            // A speed of zero is passed through so the missile falls back to its own initial
            // speed.
            missile.SetInitialDirection(direction, speedToUse);

            if (enableDebugLogs)
            {
                Debug.Log($"[BulletPatternSpawner] Configured MissileAttack with initial direction {direction}, speed {(speedToUse > 0 ? speedToUse.ToString() : "default")}");
            }
            return;
        }

        // Try MovingSpawner
        MovingSpawner movingSpawner = projectile.GetComponent<MovingSpawner>();
        if (movingSpawner != null)
        {
            movingSpawner.SetDirection(direction);
            if (shouldOverrideSpeed)
            {
                movingSpawner.SetSpeed(finalSpeed);
            }

            if (enableDebugLogs)
            {
                Debug.Log($"[BulletPatternSpawner] Configured MovingSpawner with direction {direction}, speed {finalSpeed}");
            }
            return;
        }

        // Try Rigidbody2D (for physics-based projectiles)
        Rigidbody2D rb2d = projectile.GetComponent<Rigidbody2D>();
        if (rb2d != null)
        {
            // Use a default speed if not specified
            if (!shouldOverrideSpeed)
            {
                // Try to find EnemyProjectile or use default
                EnemyProjectile proj = projectile.GetComponent<EnemyProjectile>();
                if (proj != null)
                {
                    finalSpeed = proj.speed;
                }
                else
                {
                    finalSpeed = 10f; // Default speed
                }
            }

            // Only a Rigidbody2D projectile is rotated to face its travel direction; the component
            // branches above do not set rotation here.
            rb2d.velocity = direction * finalSpeed;

            // Rotate projectile to face direction
            float angle2d = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            projectile.transform.rotation = Quaternion.Euler(0, 0, angle2d);

            if (enableDebugLogs)
            {
                Debug.Log($"[BulletPatternSpawner] Configured Rigidbody2D with velocity {rb2d.velocity} (speed: {finalSpeed})");
            }
            return;
        }

        // Try Rigidbody (3D physics)
        Rigidbody rb3d = projectile.GetComponent<Rigidbody>();
        if (rb3d != null)
        {
            // Use a default speed if not specified
            if (!shouldOverrideSpeed)
            {
                // Try to find EnemyProjectile or use default
                EnemyProjectile proj = projectile.GetComponent<EnemyProjectile>();
                if (proj != null)
                {
                    finalSpeed = proj.speed;
                }
                else
                {
                    finalSpeed = 10f; // Default speed
                }
            }

            // For 3D, we'll project the 2D direction onto the XY plane
            Vector3 direction3d = new Vector3(direction.x, direction.y, 0);
            // Velocity lies in the XY plane with zero z, matching the 2D layout.
            rb3d.velocity = direction3d * finalSpeed;

            // Rotate projectile to face direction
            float angle3d = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            projectile.transform.rotation = Quaternion.Euler(0, 0, angle3d);

            if (enableDebugLogs)
            {
                Debug.Log($"[BulletPatternSpawner] Configured Rigidbody with velocity {rb3d.velocity} (speed: {finalSpeed})");
            }
            return;
        }

        // If no recognized component found, try to rotate using transform
        // This works for simple transform-based movement systems
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        projectile.transform.rotation = Quaternion.Euler(0, 0, angle);

        // Apply horizontal spiral movement if configured (only for EnemyProjectile)
        ApplyHorizontalSpiralMovement(projectile, direction, horizontalMovement, horizontalRotationSpeed);

        if (enableDebugLogs)
        {
            Debug.LogWarning($"[BulletPatternSpawner] Could not configure projectile {projectile.name} - only set rotation");
        }
    }

    /// <summary>
    /// Applies horizontal spiral movement to a projectile if configured.
    /// </summary>
    private void ApplyHorizontalSpiralMovement(GameObject projectile, Vector2 initialDirection, HorizontalMovementDirection horizontalMovement, float horizontalRotationSpeed)
    {
        // Skip if no horizontal movement configured
        if (horizontalMovement == HorizontalMovementDirection.None || horizontalRotationSpeed <= 0f)
        {
            return;
        }

        // Try to find EnemyProjectile
        EnemyProjectile enemyProj = projectile.GetComponent<EnemyProjectile>();
        if (enemyProj == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[BulletPatternSpawner] Horizontal spiral movement only supported for EnemyProjectile. Skipping for {projectile.name}");
            }
            return;
        }

        // Check if already has HorizontalSpiralMovement component
        HorizontalSpiralMovement spiralMovement = projectile.GetComponent<HorizontalSpiralMovement>();
        // An existing spiral component on the prefab is reused and re-initialised instead of
        // adding a second one.
        if (spiralMovement == null)
        {
            // Add the component if it doesn't exist
            spiralMovement = projectile.AddComponent<HorizontalSpiralMovement>();
        }

        // Convert direction to signed rotation speed
        float signedRotationSpeed = horizontalMovement == HorizontalMovementDirection.Left
            ? -horizontalRotationSpeed
            : horizontalRotationSpeed;

        // Initialize the component with the direction and rotation speed
        spiralMovement.Initialize(initialDirection, signedRotationSpeed);

        if (enableDebugLogs)
        {
            Debug.Log($"[BulletPatternSpawner] Applied horizontal spiral movement ({horizontalMovement}) with rotation speed {signedRotationSpeed}°/s");
        }
    }

    /// <summary>
    /// Adds a wave to the pattern.
    /// </summary>
    public void AddWave(Wave wave)
    {
        if (waves == null)
        {
            waves = new List<Wave>();
        }
        waves.Add(wave);
    }

    /// <summary>
    /// Clears all waves from the pattern.
    /// </summary>
    public void ClearWaves()
    {
        if (waves != null)
        {
            waves.Clear();
        }
    }

    /// <summary>
    /// Gets the current number of waves.
    /// </summary>
    public int GetWaveCount()
    {
        return waves?.Count ?? 0;
    }
}

/// <summary>
/// Represents a single wave of bullet hell patterns.
/// All projectile groups in a wave spawn simultaneously.
/// </summary>
[System.Serializable]
public class Wave
{
    [Header("Wave Configuration")]
    [Tooltip("List of projectile groups to spawn in this wave. All groups spawn simultaneously.")]
    public List<ProjectileGroup> projectileGroups = new List<ProjectileGroup>();

    /// <summary>
    /// Min(0) only limits Inspector input; a zero buffer makes the next wave spawn in the same
    /// frame.
    /// </summary>
    [Tooltip("Buffer time in seconds before the next wave starts. Only applies if there are more waves.")]
    [Min(0f)]
    public float bufferTimeAfterWave = 0.5f;
}

/// <summary>
/// Represents a group of projectiles with the same properties within a wave.
/// </summary>
[System.Serializable]
public class ProjectileGroup
{
    [Header("Projectile Configuration")]
    [Tooltip("The prefab of the projectile to spawn")]
    public GameObject projectilePrefab;

    [Tooltip("Number of projectiles of this type to spawn in this group")]
    [Min(1)]
    public int projectileCount = 1;

    [Tooltip("Total spread angle in degrees. Projectiles will be evenly distributed within this angle")]
    [Range(0f, 360f)]
    public float spreadAngle = 0f;

    [Tooltip("Offset angle in degrees. Applied to the center of the spread pattern")]
    public float angleOffset = 0f;

    /// <summary>
    /// Min(0) stops negative values from the Inspector, so zero is the value that selects the
    /// prefab's default speed.
    /// </summary>
    [Tooltip("Speed of the projectiles in this group. If set to 0 or negative, will use the projectile's default speed.")]
    [Min(0f)]
    public float projectileSpeed = 0f;

    [Header("Horizontal Movement (Spiral Effect)")]
    [Tooltip("Direction of horizontal movement. When enabled, projectiles will spiral outward instead of traveling straight.")]
    public HorizontalMovementDirection horizontalMovement = HorizontalMovementDirection.None;

    [Tooltip("Speed of horizontal rotation in degrees per second. Higher values create tighter spirals.")]
    [Min(0f)]
    public float horizontalRotationSpeed = 90f;
}
