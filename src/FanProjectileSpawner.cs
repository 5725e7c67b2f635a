using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns multiple projectiles in a fan pattern within a specified angle range
/// </summary>
public class FanProjectileSpawner : MonoBehaviour
{
    [Header("Projectile Settings")]
    [SerializeField] private GameObject projectilePrefab;
    [SerializeField] private float projectileSpeed = 10f;
    [SerializeField] private int projectileDamage = 1;
    
    [Header("Fan Pattern Configuration")]
    [SerializeField] private int projectileCount = 5;
    /// <summary>
    /// Range 0 to 360; the fan covers baseAngle plus or minus half this value.
    /// </summary>
    [SerializeField] [Range(0f, 360f)] private float spreadAngle = 45f; // Total spread angle in degrees
    [SerializeField] private float timeBetweenProjectiles = 0.1f; // Delay between each projectile spawn
    [SerializeField] private bool autoStart = true; // Whether to start spawning automatically
    [SerializeField] private bool useHostRotation = true; // Whether to use the host object's rotation for aiming
    [SerializeField] private Vector2 baseFacingDirection = Vector2.right; // Base direction facing when not using host rotation
    
    [Header("Spawn Settings")]
    [SerializeField] private Transform spawnPoint;
    
    [Header("Optional Settings")]
    [SerializeField] private bool continuousSpawning = false; // Whether to keep spawning repeatedly
    [SerializeField] private float timeBetweenBursts = 2f; // Time between each fan burst
    /// <summary>
    /// Measured from Start (InitializeComponents), not from StartSpawning, so a later manual start
    /// may find the lifetime already used up and stop before any burst.
    /// </summary>
    [SerializeField] private float lifetime = 0f; // How long to spawn projectiles (0 = infinite)
    
    [Header("Audio (Optional)")]
    [SerializeField] private AudioSource audioSource;
    [SerializeField] private AudioClip projectileSpawnSound;
    
    private bool isSpawning = false;
    private float startTime;
    private Coroutine spawningCoroutine;
    
    void Start()
    {
        InitializeComponents();

        if (autoStart)
        {
            StartSpawning();
        }
    }
    
    void InitializeComponents()
    {
        // Without a spawn point, projectiles come from this object's own position.
        if (spawnPoint == null)
        {
            spawnPoint = transform;
        }
        
        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
        }
        
        // Configure audio source to use SFX mixer group
        if (audioSource != null)
        {
            // Try to get SFX mixer group from AudioSettingsBootstrapper first
            var mixerGroup = AudioSettingsBootstrapper.Instance != null ? AudioSettingsBootstrapper.Instance.GetSFXMixerGroup() : null;
            
            // Fallback to SoundManager if bootstrapper doesn't have it
            if (mixerGroup == null && SoundManager.Instance != null)
            {
                mixerGroup = SoundManager.Instance.GetMixerGroupForCategory(AudioEnums.SoundCategory.SFX);
            }
            
            // Assign the mixer group if we found one
            if (mixerGroup != null)
            {
                audioSource.outputAudioMixerGroup = mixerGroup;
            }
        }
        
        if (projectilePrefab == null)
        {
            Debug.LogError($"[FanProjectileSpawner] No projectile prefab assigned on {gameObject.name}!");
        }
        
        startTime = Time.time;
    }
    

    
    /// <summary>
    /// Starts spawning fan projectiles
    /// </summary>
    public void StartSpawning()
    {
        // This stops two SpawningRoutine loops from running at once, since StopSpawning only keeps
        // a handle to one.
        if (isSpawning)
        {
            Debug.LogWarning($"[FanProjectileSpawner] Already spawning on {gameObject.name}");
            return;
        }
        
        if (projectilePrefab == null)
        {
            Debug.LogError($"[FanProjectileSpawner] Cannot start spawning - no projectile prefab assigned!");
            return;
        }
        
        isSpawning = true;
        spawningCoroutine = StartCoroutine(SpawningRoutine());
    }
    
    /// <summary>
    /// Stops spawning projectiles
    /// </summary>
    public void StopSpawning()
    {
        // Only the routine started by StartSpawning is tracked; bursts started through
        // SpawnSingleBurst are not stopped here.
        if (!isSpawning) return;
        
        isSpawning = false;
        if (spawningCoroutine != null)
        {
            StopCoroutine(spawningCoroutine);
            spawningCoroutine = null;
        }
    }
    
    /// <summary>
    /// Manually spawns a fan burst of projectiles
    /// </summary>
    public void SpawnSingleBurst()
    {
        if (projectilePrefab == null)
        {
            Debug.LogError($"[FanProjectileSpawner] Cannot spawn burst - no projectile prefab assigned!");
            return;
        }
        
        // This runs independently of isSpawning, so it can overlap a running routine and ignores
        // the lifetime limit.
        StartCoroutine(SpawnBurstCoroutine());
    }
    
    private IEnumerator SpawningRoutine()
    {
        while (isSpawning)
        {
            // Check lifetime
            if (lifetime > 0 && (Time.time - startTime) >= lifetime)
            {
                StopSpawning();
                break;
            }
            
            // Waiting on the nested coroutine means the burst interval starts only after the last
            // projectile of the burst is spawned.
            yield return StartCoroutine(SpawnBurstCoroutine());

            // If continuous spawning is disabled, stop after one burst
            if (!continuousSpawning)
            {
                // With continuous spawning off, exactly one burst is fired per StartSpawning.
                StopSpawning();
                break;
            }

            // Wait before next burst
            yield return new WaitForSeconds(timeBetweenBursts);
        }
    }
    
    private IEnumerator SpawnBurstCoroutine()
    {
        // Spawn projectiles with delay between each
        for (int i = 0; i < projectileCount; i++)
        {
            SpawnSingleProjectile();
            
            // Wait between projectiles (except for the last one)
            if (i < projectileCount - 1 && timeBetweenProjectiles > 0)
            {
                yield return new WaitForSeconds(timeBetweenProjectiles);
            }
        }
    }
    
    private void SpawnSingleProjectile()
    {
        // Calculate random direction within the fan spread
        Vector2 fanDirection = GetRandomDirectionInSpread();
        
        // Spawn the projectile
        GameObject projectile = Instantiate(projectilePrefab, spawnPoint.position, Quaternion.identity);
        
        // Configure the projectile
        SetupProjectile(projectile, fanDirection);
        
        // Play sound if available
        PlaySpawnSound();
    }
    
    private Vector2 GetRandomDirectionInSpread()
    {
        // Get the base angle from either host rotation or fixed direction
        float baseAngle;

        if (useHostRotation)
        {
            // Use the host object's rotation for aiming
            baseAngle = transform.eulerAngles.z;
        }
        else
        {
            // Use the fixed facing direction
            baseAngle = Mathf.Atan2(baseFacingDirection.y, baseFacingDirection.x) * Mathf.Rad2Deg;
        }

        // Calculate the spread angles
        float halfSpread = spreadAngle * 0.5f;

        // Get random angle within the spread (RANDOM DISTRIBUTION)
        float randomAngle = (baseAngle + Random.Range(-halfSpread, halfSpread)) * Mathf.Deg2Rad;

        // Convert angle to direction vector
        Vector2 direction = new Vector2(
            Mathf.Cos(randomAngle),
            Mathf.Sin(randomAngle)
        );

        // Cos/Sin already give unit length; normalizing only guards against float drift.
        return direction.normalized;
    }
    
    private void SetupProjectile(GameObject projectile, Vector2 direction)
    {
        // Try to get EnemyProjectile component first
        EnemyProjectile enemyProjectile = projectile.GetComponent<EnemyProjectile>();
        if (enemyProjectile != null)
        {
            enemyProjectile.speed = projectileSpeed;
            enemyProjectile.damage = projectileDamage;
            enemyProjectile.SetDirection(direction);
            return;
        }
        
        // Try ProjectileWeaponBehaviour
        ProjectileWeaponBehaviour weaponProjectile = projectile.GetComponent<ProjectileWeaponBehaviour>();
        if (weaponProjectile != null)
        {
            // ProjectileWeaponBehaviour typically handles its own physics
            // We'll rotate it to face the direction
            weaponProjectile.transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
            return;
        }
        
        // Try Rigidbody2D as fallback
        Rigidbody2D rb = projectile.GetComponent<Rigidbody2D>();
        if (rb != null)
        {
            // Speed applies here, but this branch never sets damage.
            rb.velocity = direction * projectileSpeed;
            
            // Rotate to face movement direction
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            projectile.transform.rotation = Quaternion.Euler(0, 0, angle);
            return;
        }
        
        // Final fallback - just rotate and let the projectile handle its own movement
        float fallbackAngle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        projectile.transform.rotation = Quaternion.Euler(0, 0, fallbackAngle);
        
        Debug.LogWarning($"[FanProjectileSpawner] Could not setup projectile movement for {projectile.name}. Projectile should have EnemyProjectile, ProjectileWeaponBehaviour, or Rigidbody2D component.");
    }
    
    private void PlaySpawnSound()
    {
        if (audioSource != null && projectileSpawnSound != null)
        {
            audioSource.PlayOneShot(projectileSpawnSound);
        }
    }
    
    /// <summary>
    /// Updates projectile configuration at runtime
    /// </summary>
    public void SetProjectileConfiguration(GameObject prefab, float speed, int damage)
    {
        projectilePrefab = prefab;
        projectileSpeed = speed;
        projectileDamage = damage;
    }
    
    /// <summary>
    /// Updates fan configuration at runtime
    /// </summary>
    public void SetFanConfiguration(int projectileCount, float fanArc, float delay)
    {
        this.projectileCount = projectileCount;
        spreadAngle = fanArc;
        timeBetweenProjectiles = delay;
    }
    
    /// <summary>
    /// Sets the base facing direction for the fan
    /// </summary>
    public void SetFacingDirection(Vector2 direction)
    {
        baseFacingDirection = direction.normalized;
    }
    
    /// <summary>
    /// Configures continuous spawning mode
    /// </summary>
    public void SetContinuousSpawning(bool continuous, float burstInterval = 2f)
    {
        continuousSpawning = continuous;
        timeBetweenBursts = burstInterval;
    }
    
    /// <summary>
    /// Sets the lifetime for projectile spawning
    /// </summary>
    public void SetLifetime(float lifetimeSeconds)
    {
        lifetime = lifetimeSeconds;
    }
    
    /// <summary>
    /// Sets whether to use host rotation or fixed facing direction
    /// </summary>
    public void SetRotationMode(bool useHostRotation, Vector2 fixedDirection = default)
    {
        this.useHostRotation = useHostRotation;
        if (!useHostRotation && fixedDirection != Vector2.zero)
        {
            baseFacingDirection = fixedDirection.normalized;
        }
    }
    
    // Debug methods for testing in editor
    [ContextMenu("Test Single Burst")]
    public void TestSingleBurst()
    {
        if (Application.isPlaying)
        {
            SpawnSingleBurst();
        }
        else
        {
            Debug.LogWarning("[FanProjectileSpawner] Test single burst only works in play mode!");
        }
    }
    
    [ContextMenu("Start Spawning")]
    public void TestStartSpawning()
    {
        if (Application.isPlaying)
        {
            StartSpawning();
        }
        else
        {
            Debug.LogWarning("[FanProjectileSpawner] Start spawning only works in play mode!");
        }
    }
    
    [ContextMenu("Stop Spawning")]
    public void TestStopSpawning()
    {
        if (Application.isPlaying)
        {
            StopSpawning();
        }
        else
        {
            Debug.LogWarning("[FanProjectileSpawner] Stop spawning only works in play mode!");
        }
    }
    
    // Visual debugging for the cone (in Scene view)
    void OnDrawGizmosSelected()
    {
        if (spawnPoint == null) return;
        
        // Draw spawn point
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(spawnPoint.position, 0.2f);
        
        // Draw fan direction lines
        Gizmos.color = Color.yellow;
        Vector3 center = spawnPoint.position;

        // Calculate base angle using the same logic as GetRandomDirectionInSpread
        float baseAngle;
        // This mirrors GetRandomDirectionInSpread; change both together so the gizmo matches the
        // real fan.
        if (useHostRotation)
        {
            baseAngle = transform.eulerAngles.z;
        }
        else
        {
            baseAngle = Mathf.Atan2(baseFacingDirection.y, baseFacingDirection.x) * Mathf.Rad2Deg;
        }

        float halfSpread = spreadAngle * 0.5f;
        float leftAngle = baseAngle - halfSpread;
        float rightAngle = baseAngle + halfSpread;
        float centerAngle = baseAngle;

        float gizmoLength = 2f;

        // Left edge of fan
        Vector3 leftDir = new Vector3(Mathf.Cos(leftAngle * Mathf.Deg2Rad), Mathf.Sin(leftAngle * Mathf.Deg2Rad), 0);
        Gizmos.DrawLine(center, center + leftDir * gizmoLength);

        // Right edge of fan
        Vector3 rightDir = new Vector3(Mathf.Cos(rightAngle * Mathf.Deg2Rad), Mathf.Sin(rightAngle * Mathf.Deg2Rad), 0);
        Gizmos.DrawLine(center, center + rightDir * gizmoLength);

        // Center line
        Gizmos.color = Color.green;
        Vector3 centerDir = new Vector3(Mathf.Cos(centerAngle * Mathf.Deg2Rad), Mathf.Sin(centerAngle * Mathf.Deg2Rad), 0);
        Gizmos.DrawLine(center, center + centerDir * gizmoLength);
        
        // Draw fan arc
        Gizmos.color = new Color(1f, 1f, 0f, 0.3f);
        int arcSegments = 20;
        Vector3 prevPoint = center + leftDir * gizmoLength;
        
        for (int i = 1; i <= arcSegments; i++)
        {
            float progress = (float)i / arcSegments;
            // Lerp over raw angles, from left edge to right edge, so a spread of 360 draws a full
            // circle.
            float currentAngle = Mathf.Lerp(leftAngle, rightAngle, progress);
            Vector3 currentDirection = new Vector3(Mathf.Cos(currentAngle * Mathf.Deg2Rad), Mathf.Sin(currentAngle * Mathf.Deg2Rad), 0);
            Vector3 currentPoint = center + currentDirection * gizmoLength;
            
            Gizmos.DrawLine(prevPoint, currentPoint);
            prevPoint = currentPoint;
        }
        
        // Draw host rotation indicator if enabled
        if (useHostRotation)
        {
            Gizmos.color = Color.cyan;
            Vector3 hostDir = new Vector3(Mathf.Cos(centerAngle * Mathf.Deg2Rad), Mathf.Sin(centerAngle * Mathf.Deg2Rad), 0);
            Gizmos.DrawWireCube(center + hostDir * (gizmoLength + 0.5f), Vector3.one * 0.2f);
        }
    }
    
    void OnDestroy()
    {
        // Coroutines stop with the object anyway; this also resets isSpawning.
        StopSpawning();
    }
}
