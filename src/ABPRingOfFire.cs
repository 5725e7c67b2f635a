/*
 * Runs a timed boss attack in two parts. It fires a start animation trigger, waits, and drops a
 * ring object at the player's current position. It then waits again, starts a repeating volley of
 * projectiles aimed at the player and triggers a wave spawner once. OnPatternStart fills in
 * missing references and records the start time, which ExecutePatternCoroutine later uses to pad
 * the run out to patternDuration. The volley runs on its own coroutine, gated by
 * isCurrentlyActivePattern; OnPatternEnd and OnPatternInterrupt both clear that flag and stop the
 * coroutine, end fires the end trigger, and interrupt instead destroys the spawned ring.
 */
using UnityEngine;
using System.Collections;

public class ABPRingOfFire : AdvancedBossPattern
{
    [Header("Animator Configuration")]
    [SerializeField] private Animator bossAnimator;
    [SerializeField] [Tooltip("Animator trigger parameter name to call when pattern starts")] private string startAnimatorTriggerParameter = "RingOfFireStart"; // Animator parameter to trigger at pattern start
    [SerializeField] [Tooltip("Animator trigger parameter name to call when pattern ends")] private string endAnimatorTriggerParameter = "RingOfFireEnd"; // Animator parameter to trigger at pattern end

    [Header("Ring of Fire Spawn")]
    [SerializeField] [Tooltip("Prefab of the RingOfFire to spawn at player position")] private GameObject ringOfFirePrefab; // Prefab of the RingOfFire to spawn at player position
    [SerializeField] [Tooltip("Time delay after triggering animator before spawning RingOfFire")] private float ringSpawnDelay = 0.5f; // Time delay after triggering animator before spawning RingOfFire

    [Header("Second Part Timing")]
    [SerializeField] [Tooltip("Time delay after spawning RingOfFire before starting second part actions")] private float secondPartDelay = 1f; // Time delay after spawning RingOfFire before starting second part actions

    [Header("Projectile Shooting (Action 1)")]
    [SerializeField] [Tooltip("Shoot point transform where projectiles will be fired from")] private Transform shootPoint; // Shoot point transform where projectiles will be fired from
    [SerializeField] [Tooltip("Prefab of the MovingDamageOverTimeObject projectile to shoot")] private MovingDamageOverTimeObject projectilePrefab; // Prefab of the MovingDamageOverTimeObject projectile to shoot
    [SerializeField] [Tooltip("Time interval between each projectile shot")] private float projectileShootInterval = 1f; // Time interval between each projectile shot
    [SerializeField] [Tooltip("Speed of the projectile")] private float projectileSpeed = 10f; // Speed of the projectile
    [SerializeField] [Tooltip("Damage per tick for the projectile")] private float projectileDamagePerTick = 10f; // Damage per tick for the projectile
    [SerializeField] [Tooltip("Tick rate for damage over time (damage interval in seconds)")] private float dotTickRate = 0.5f; // Tick rate for damage over time (damage interval in seconds)

    [Header("Wave Spawner (Action 2)")]
    [SerializeField] [Tooltip("OneWaveSpawner to trigger during second part")] private OneWaveSpawner waveSpawner; // OneWaveSpawner to trigger during second part

    [Header("Player Reference")]
    [SerializeField] [Tooltip("Tag used to find the player")] private string playerTag = "Player";

    /// <summary>
    /// Found by tag in InitializeComponents and cached; the search runs again on a later start only
    /// while this is still null.
    /// </summary>
    private Transform playerTransform;
    /// <summary>
    /// Holds only the latest ring spawned, so a second spawn would replace the reference; only
    /// OnPatternInterrupt destroys the object it points to.
    /// </summary>
    private GameObject spawnedRingOfFire = null;
    /// <summary>
    /// Kept so end and interrupt can stop the volley at once instead of letting it finish its
    /// current wait.
    /// </summary>
    private Coroutine shootingCoroutine = null;
    /// <summary>
    /// Loop condition for ShootProjectilesCoroutine; cleared by both end and interrupt.
    /// </summary>
    private bool isCurrentlyActivePattern = false;
    /// <summary>
    /// Time.time at start; ExecutePatternCoroutine measures elapsed time against it.
    /// </summary>
    private float patternStartTime = 0f;

    protected override void OnPatternStart()
    {
        // Runs on every start but only fills fields that are still null, so values set in the
        // inspector or through the setters take priority.
        InitializeComponents();

        // Mark as active pattern
        isCurrentlyActivePattern = true;
        // Must be set before ExecutePatternCoroutine reaches its remaining-time step, or the wait
        // would be measured from a stale time.
        patternStartTime = Time.time;

        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}' started");
        }
    }

    protected override void OnPatternEnd()
    {
        // Mark pattern as inactive
        isCurrentlyActivePattern = false;

        // Stop shooting if still in progress
        if (shootingCoroutine != null)
        {
            // With the flag already false, the loop would exit after its pending wait without
            // firing; stopping it here ends it immediately.
            StopCoroutine(shootingCoroutine);
            shootingCoroutine = null;
        }

        // The spawned ring is left in the scene on a normal end; only the interrupt path destroys
        // it.
        TriggerEndAnimator();

        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}' ended");
        }
    }

    /// <summary>
    /// Unlike a normal end, no end animator trigger is fired here.
    /// </summary>
    protected override void OnPatternInterrupt()
    {
        isCurrentlyActivePattern = false;

        // Stop shooting immediately
        if (shootingCoroutine != null)
        {
            StopCoroutine(shootingCoroutine);
            shootingCoroutine = null;
        }

        // Destroy the spawned RingOfFire object
        if (spawnedRingOfFire != null)
        {
            Destroy(spawnedRingOfFire);
            spawnedRingOfFire = null;
        }

        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}' interrupted");
        }
    }

    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Phase 1: Trigger animator trigger
        TriggerStartAnimator();

        // Phase 2: Wait for ring spawn delay
        if (ringSpawnDelay > 0)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"ABPRingOfFire '{patternName}': Waiting {ringSpawnDelay}s before spawning RingOfFire...");
            }
            // Zero or negative delays skip the wait entirely, so the ring spawns in the same frame
            // as the start trigger.
            yield return new WaitForSeconds(ringSpawnDelay);
        }

        // Phase 3: Spawn RingOfFire at player position
        SpawnRingOfFire();

        // Phase 4: Wait for second part delay
        if (secondPartDelay > 0)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"ABPRingOfFire '{patternName}': Waiting {secondPartDelay}s before starting second part...");
            }
            yield return new WaitForSeconds(secondPartDelay);
        }

        // Phase 5: Start second part actions
        StartSecondPart();

        // Phase 6: Wait for remaining pattern duration (or keep shooting)
        // The pattern continues until pattern duration is reached
        // Both actions (shooting and wave spawner) should continue during this phase
        float remainingTime = patternDuration - (Time.time - patternStartTime);

        // Example: patternDuration 5, ringSpawnDelay 0.5 and secondPartDelay 1 leave about 3.5s
        // here; if the two delays add up to more than the duration, remainingTime is zero or
        // negative and the coroutine finishes at once.
        if (remainingTime > 0)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"ABPRingOfFire '{patternName}': Waiting {remainingTime}s for pattern to complete...");
            }
            yield return new WaitForSeconds(remainingTime);
        }

        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}': Pattern execution completed");
        }
    }

    /// <summary>
    /// Checks run in order: animator present, name non-empty, parameter present. The first two only
    /// warn when debug logs are on; a missing parameter always logs an error.
    /// </summary>
    private void TriggerStartAnimator()
    {
        if (bossAnimator == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPRingOfFire '{patternName}': Cannot trigger animator - bossAnimator is null!");
            }
            return;
        }

        if (string.IsNullOrEmpty(startAnimatorTriggerParameter))
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPRingOfFire '{patternName}': Start animator trigger parameter name is empty!");
            }
            return;
        }

        if (!HasAnimatorParameter(bossAnimator, startAnimatorTriggerParameter))
        {
            Debug.LogError($"ABPRingOfFire '{patternName}': Animator parameter '{startAnimatorTriggerParameter}' does not exist in animator!");
            return;
        }

        // The name check does not look at the parameter's type, so a non-trigger parameter with
        // this name also passes it.
        bossAnimator.SetTrigger(startAnimatorTriggerParameter);

        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}': ✓ Triggered start animator: {startAnimatorTriggerParameter}");
        }
    }

    /// <summary>
    /// Same checks as TriggerStartAnimator, using the end parameter name.
    /// </summary>
    private void TriggerEndAnimator()
    {
        if (bossAnimator == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPRingOfFire '{patternName}': Cannot trigger end animator - bossAnimator is null!");
            }
            return;
        }

        if (string.IsNullOrEmpty(endAnimatorTriggerParameter))
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPRingOfFire '{patternName}': End animator trigger parameter name is empty!");
            }
            return;
        }

        if (!HasAnimatorParameter(bossAnimator, endAnimatorTriggerParameter))
        {
            Debug.LogError($"ABPRingOfFire '{patternName}': Animator parameter '{endAnimatorTriggerParameter}' does not exist in animator!");
            return;
        }

        bossAnimator.SetTrigger(endAnimatorTriggerParameter);

        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}': ✓ Triggered end animator: {endAnimatorTriggerParameter}");
        }
    }

    /// <summary>
    /// Uses the player's position at this moment with no rotation; the ring is not moved afterwards
    /// by this class.
    /// </summary>
    private void SpawnRingOfFire()
    {
        if (ringOfFirePrefab == null)
        {
            Debug.LogWarning($"ABPRingOfFire '{patternName}': Cannot spawn RingOfFire - ringOfFirePrefab is null!");
            return;
        }

        if (playerTransform == null)
        {
            Debug.LogWarning($"ABPRingOfFire '{patternName}': Cannot spawn RingOfFire - player transform is null!");
            return;
        }

        Vector3 playerPosition = playerTransform.position;

        // Spawn RingOfFire at player position
        spawnedRingOfFire = Instantiate(ringOfFirePrefab, playerPosition, Quaternion.identity);

        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}': ✓ Spawned RingOfFire '{ringOfFirePrefab.name}' at player position {playerPosition}");
        }
    }

    /// <summary>
    /// Shooting starts only when both the prefab and the shoot point are set, but the wave spawner
    /// is triggered either way.
    /// </summary>
    private void StartSecondPart()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}': Starting second part - shooting projectiles and triggering wave spawner");
        }

        // Start projectile shooting coroutine
        if (projectilePrefab != null && shootPoint != null)
        {
            // The handle is stored so OnPatternEnd and OnPatternInterrupt can stop this loop.
            shootingCoroutine = StartCoroutine(ShootProjectilesCoroutine());
        }
        else
        {
            if (enableDebugLogs)
            {
                if (projectilePrefab == null)
                {
                    Debug.LogWarning($"ABPRingOfFire '{patternName}': Cannot start shooting - projectilePrefab is null!");
                }
                if (shootPoint == null)
                {
                    Debug.LogWarning($"ABPRingOfFire '{patternName}': Cannot start shooting - shootPoint is null!");
                }
            }
        }

        // Trigger wave spawner
        TriggerWaveSpawner();
    }

    /// <summary>
    /// Fires once straight away, then waits; the flag is checked after each wait. Example: 3.5s
    /// remaining with an interval of 1 gives shots at 0, 1, 2 and 3 seconds, and the pattern ends
    /// before a fifth.
    /// </summary>
    private IEnumerator ShootProjectilesCoroutine()
    {
        // Continue shooting until pattern ends
        while (isCurrentlyActivePattern)
        {
            ShootProjectileAtPlayer();
            yield return new WaitForSeconds(projectileShootInterval);
        }
    }

    private void ShootProjectileAtPlayer()
    {
        // Re-checked on every shot because the setters can clear these fields while the loop is
        // running.
        if (playerTransform == null || shootPoint == null || projectilePrefab == null)
        {
            return;
        }

        // Calculate direction to player
        Vector2 directionToPlayer = (playerTransform.position - shootPoint.position).normalized;

        // Instantiate projectile at shoot point
        MovingDamageOverTimeObject projectile = Instantiate(projectilePrefab, shootPoint.position, Quaternion.identity);

        // Initialize projectile with direction and parameters
        projectile.Initialize(directionToPlayer, projectileSpeed, projectileDamagePerTick, dotTickRate);

        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}': ✓ Shot projectile towards player at {playerTransform.position}");
        }
    }

    /// <summary>
    /// Called once per pattern run, from StartSecondPart.
    /// </summary>
    private void TriggerWaveSpawner()
    {
        if (waveSpawner == null)
        {
            Debug.LogWarning($"ABPRingOfFire '{patternName}': Cannot trigger wave spawner - waveSpawner is null!");
            return;
        }

        // Check if spawner is ready to spawn
        if (!waveSpawner.IsReadyToSpawn())
        {
            if (enableDebugLogs)
            {
                Debug.Log($"ABPRingOfFire '{patternName}': Spawner not ready, resetting it first");
            }
            // A spawner that is not ready is reset first, so SpawnWave is called every time this
            // method gets past the null check.
            waveSpawner.ResetSpawner();
        }

        waveSpawner.SpawnWave();

        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}': ✓ Triggered wave spawner '{waveSpawner.name}'");
        }
    }

    private void InitializeComponents()
    {
        // Auto-find Animator component if not assigned
        if (bossAnimator == null)
        {
            // Checks this object first, then falls back to its parents.
            bossAnimator = GetComponent<Animator>();
            if (bossAnimator == null)
            {
                bossAnimator = GetComponentInParent<Animator>();
            }

            if (enableDebugLogs)
            {
                if (bossAnimator != null)
                {
                    Debug.Log($"ABPRingOfFire '{patternName}': Auto-found Animator: {bossAnimator.name}");
                }
                else
                {
                    Debug.LogWarning($"ABPRingOfFire '{patternName}': Could not find Animator component on {gameObject.name} or its parents!");
                }
            }
        }

        // Auto-find player if not assigned
        if (playerTransform == null)
        {
            // If no object has the tag, playerTransform stays null and both SpawnRingOfFire and
            // ShootProjectileAtPlayer skip their work.
            GameObject player = GameObject.FindGameObjectWithTag(playerTag);
            if (player != null)
            {
                playerTransform = player.transform;
                if (enableDebugLogs)
                {
                    Debug.Log($"ABPRingOfFire '{patternName}': Auto-found Player: {playerTransform.name}");
                }
            }
            else
            {
                Debug.LogWarning($"ABPRingOfFire '{patternName}': Player with tag '{playerTag}' not found!");
            }
        }

        // Auto-assign shoot point to self if not set
        if (shootPoint == null)
        {
            // Falling back to this transform means StartSecondPart's shoot-point check fails only
            // if SetShootPoint clears it after start.
            shootPoint = transform;
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPRingOfFire '{patternName}': Shoot point not assigned. Using self as shoot point.");
            }
        }

        // These missing-prefab warnings always log, whatever enableDebugLogs is set to.
        if (ringOfFirePrefab == null)
        {
            Debug.LogWarning($"ABPRingOfFire '{patternName}': RingOfFire prefab not assigned!");
        }

        if (projectilePrefab == null)
        {
            Debug.LogWarning($"ABPRingOfFire '{patternName}': Projectile prefab not assigned!");
        }

        if (waveSpawner == null)
        {
            Debug.LogWarning($"ABPRingOfFire '{patternName}': Wave spawner not assigned!");
        }
    }

    /// <summary>
    /// Linear scan of the animator's parameters by name only; returns false for a null animator or
    /// an empty name without scanning.
    /// </summary>
    private bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        if (animator == null || string.IsNullOrEmpty(parameterName))
        {
            return false;
        }

        for (int i = 0; i < animator.parameterCount; i++)
        {
            if (animator.GetParameter(i).name == parameterName)
            {
                return true;
            }
        }

        return false;
    }

    // Public methods for runtime configuration
    public void SetStartAnimatorTriggerParameter(string parameterName)
    {
        // An empty or null name here makes the matching trigger method skip with a warning instead
        // of calling SetTrigger.
        startAnimatorTriggerParameter = parameterName;

        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}': Start animator trigger parameter set to '{parameterName}'");
        }
    }

    public void SetEndAnimatorTriggerParameter(string parameterName)
    {
        endAnimatorTriggerParameter = parameterName;

        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}': End animator trigger parameter set to '{parameterName}'");
        }
    }

    public void SetRingOfFirePrefab(GameObject prefab)
    {
        ringOfFirePrefab = prefab;

        if (enableDebugLogs)
        {
            if (prefab != null)
            {
                Debug.Log($"ABPRingOfFire '{patternName}': RingOfFire prefab set to '{prefab.name}'");
            }
            else
            {
                Debug.Log($"ABPRingOfFire '{patternName}': RingOfFire prefab cleared");
            }
        }
    }

    public void SetProjectilePrefab(MovingDamageOverTimeObject prefab)
    {
        projectilePrefab = prefab;

        if (enableDebugLogs)
        {
            if (prefab != null)
            {
                Debug.Log($"ABPRingOfFire '{patternName}': Projectile prefab set to '{prefab.name}'");
            }
            else
            {
                Debug.Log($"ABPRingOfFire '{patternName}': Projectile prefab cleared");
            }
        }
    }

    public void SetShootPoint(Transform point)
    {
        shootPoint = point;

        if (enableDebugLogs)
        {
            if (point != null)
            {
                Debug.Log($"ABPRingOfFire '{patternName}': Shoot point set to '{point.name}'");
            }
            else
            {
                Debug.Log($"ABPRingOfFire '{patternName}': Shoot point cleared");
            }
        }
    }

    public void SetWaveSpawner(OneWaveSpawner spawner)
    {
        waveSpawner = spawner;

        if (enableDebugLogs)
        {
            if (spawner != null)
            {
                Debug.Log($"ABPRingOfFire '{patternName}': Wave spawner set to '{spawner.name}'");
            }
            else
            {
                Debug.Log($"ABPRingOfFire '{patternName}': Wave spawner cleared");
            }
        }
    }

    public void SetProjectileShootInterval(float interval)
    {
        // Read afresh on every loop pass, so a change takes effect from the next wait of a volley
        // already running.
        projectileShootInterval = interval;

        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}': Projectile shoot interval set to {interval}s");
        }
    }

    public void SetProjectileSpeed(float speed)
    {
        // Speed, damage and tick rate are read when each projectile is initialized, so changes
        // apply to the next shot only.
        projectileSpeed = speed;

        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}': Projectile speed set to {speed}");
        }
    }

    public void SetProjectileDamagePerTick(float damage)
    {
        projectileDamagePerTick = damage;

        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}': Projectile damage per tick set to {damage}");
        }
    }

    public void SetDotTickRate(float tickRate)
    {
        dotTickRate = tickRate;

        if (enableDebugLogs)
        {
            Debug.Log($"ABPRingOfFire '{patternName}': DoT tick rate set to {tickRate}s");
        }
    }

    /// <summary>
    /// Writes the base pattern info, then one log line per setting; missing references print as
    /// "None".
    /// </summary>
    public void LogPatternConfiguration()
    {
        LogPatternInfo();
        Debug.Log($"Start Animator Trigger Parameter: {startAnimatorTriggerParameter}");
        Debug.Log($"End Animator Trigger Parameter: {endAnimatorTriggerParameter}");
        Debug.Log($"Ring Of Fire Prefab: {(ringOfFirePrefab != null ? ringOfFirePrefab.name : "None")}");
        Debug.Log($"Ring Spawn Delay: {ringSpawnDelay}s");
        Debug.Log($"Second Part Delay: {secondPartDelay}s");
        Debug.Log($"Projectile Prefab: {(projectilePrefab != null ? projectilePrefab.name : "None")}");
        Debug.Log($"Shoot Point: {(shootPoint != null ? shootPoint.name : "None")}");
        Debug.Log($"Projectile Shoot Interval: {projectileShootInterval}s");
        Debug.Log($"Projectile Speed: {projectileSpeed}");
        Debug.Log($"Projectile Damage Per Tick: {projectileDamagePerTick}");
        Debug.Log($"DoT Tick Rate: {dotTickRate}s");
        Debug.Log($"Wave Spawner: {(waveSpawner != null ? waveSpawner.name : "None")}");
    }
}
