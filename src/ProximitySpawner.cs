/*
 * Spawns enemy waves only while one named target object overlaps this object's 2D trigger, and
 * stops them when the target leaves. The trigger callbacks and OnEnable/OnDisable set the
 * isInProximity flag. The wave coroutines check that flag between yields, so an exit ends the
 * current wave at the next check. Entry can first run a one-time initial delay before
 * StartSpawning. An optional mode pauses the other spawners in the scene while the target stays
 * inside, re-pauses them every half second, and on exit or disable resumes only the ones this
 * spawner paused. Spawn positions, registration and global limits go through
 * SpawnManager.Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// The required Collider2D is fetched in Awake and forced into trigger mode, so it serves only as
/// the proximity zone.
/// </summary>
[RequireComponent(typeof(Collider2D))]
public class ProximitySpawner : BaseEnemySpawner
{
    [Header("Proximity Settings")]
    [SerializeField] private string targetObjectName = "Joey";
    /// <summary>
    /// Read in Awake to build otherSpawners. If it is false there, otherSpawners stays null and
    /// PauseOtherSpawners returns at once, even if the flag is turned on later.
    /// </summary>
    [SerializeField] private bool pauseOtherSpawners = false;
    
    [Header("Spawner Coordination")]
    [SerializeField] private bool useSpawnerCoordination = true;
    [Header("Initial Delay")]
    [SerializeField] private float initialDelayBeforeFirstSpawn = 0f;
    
    [Header("Debug")]
    [SerializeField] private bool showDebugLogs = false;

    /// <summary>
    /// Set by an accepted enter and by the overlap check in OnEnable; cleared by exit and
    /// OnDisable. CanStartSpawning, CanSpawnEnemies and every wait loop in the coroutines read it.
    /// </summary>
    private bool isInProximity = false;
    private Collider2D triggerArea;
    private BaseEnemySpawner[] otherSpawners;
    private GameObject targetObject;
    /// <summary>
    /// Only ever set to true in this class, so after the first completed delay every later entry
    /// starts spawning immediately.
    /// </summary>
    private bool hasCompletedInitialDelay = false;
    /// <summary>
    /// Non-null while the delay coroutine runs. TryStartSpawningWithDelay uses it to avoid starting
    /// a second delay.
    /// </summary>
    private Coroutine initialDelayCoroutine;
    
    // Deduplication tracking
    private float lastTriggerTime = 0f;
    /// <summary>
    /// Also the polling step of every timed wait in this class, so waits advance in 0.1 s steps. An
    /// interval of 0.25 s takes three steps (0.25, 0.15, 0.05, then below zero), about 0.3 s.
    /// </summary>
    private const float COORDINATION_COOLDOWN = 0.1f; // Cooldown in seconds for trigger events
    
    // Pause management for other spawners
    private bool isControllingSpawners = false; // This spawner controls other spawners
    /// <summary>
    /// Cleared on every accepted entry, so it holds only the spawners paused by the latest entry.
    /// ResumeOtherSpawners resumes just these, leaving alone spawners that were already paused for
    /// other reasons.
    /// </summary>
    private HashSet<BaseEnemySpawner> controlledSpawners = new HashSet<BaseEnemySpawner>(); // Spawners this one paused
    /// <summary>
    /// Handle to ContinuousPauseMonitoring, kept so it can be stopped on exit, on disable, or
    /// before a restart.
    /// </summary>
    private Coroutine continuousPauseCoroutine;

    protected override void Awake()
    {
        base.Awake();
        triggerArea = GetComponent<Collider2D>();
        // Trigger mode makes Unity send OnTriggerEnter2D/Stay2D/Exit2D instead of physical
        // collisions, and those callbacks drive all proximity state.
        triggerArea.isTrigger = true;
        
        // Find other spawners only if we're using proximity pausing
        if (pauseOtherSpawners)
        {
            // Without the includeInactive argument this finds only active spawners.
            // UpdateOtherSpawners later refreshes the list including inactive ones.
            otherSpawners = FindObjectsOfType<BaseEnemySpawner>()
                .Where(spawner => spawner != this)
                .ToArray();
        }
    }

    void Start()
    {
        // Find target object
        targetObject = GameObject.Find(targetObjectName);
        // When nothing is found, targetObject stays null. No collider's gameObject equals null, so
        // no trigger ever activates this spawner, and the OnEnable overlap check is skipped too.
        if (targetObject == null)
        {
            Debug.LogError($"[ProximitySpawner] Target object '{targetObjectName}' not found!");
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Reference comparison against the cached target; every other collider entering the zone
        // is ignored.
        if (other.gameObject == targetObject)
        {
            // Check for recent trigger coordination if enabled
            if (useSpawnerCoordination && !ShouldProcessTrigger())
            {
                // isInProximity stays false here, so OnTriggerStay2D calls this method again on
                // later physics steps until the 0.1 s window has passed and the enter is accepted.
                DebugLog("Skipping trigger enter due to coordination cooldown");
                return;
            }
            
            // Must be set before TryStartSpawningWithDelay, because CanStartSpawning and
            // InitialDelayCoroutine both require it.
            isInProximity = true;
            DebugLog("Target entered proximity trigger");
            
            // Update coordination timer if using coordination
            if (useSpawnerCoordination)
            {
                // Only accepted enters move the timer, so skipped enters don't extend the block.
                lastTriggerTime = Time.time;
            }

            // Pause other spawners if this one is a pausing spawner
            if (pauseOtherSpawners)
            {
                // Runs on every accepted entry, replacing the controlled set and restarting the
                // monitor coroutine.
                PauseOtherSpawners();
            }
            
            // Start spawning with optional delay
            if (!IsSpawning)
            {
                // Not spawning yet, so start through the initial-delay path. It may call
                // StartSpawning now or after the delay.
                TryStartSpawningWithDelay();
            }
            // Resume spawning if it was paused
            else if (IsPaused)
            {
                // Already spawning but paused, for example by another spawner, so re-entry resumes
                // it. Spawning that is running and unpaused is left as it is.
                ResumeSpawning();
            }
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject == targetObject)
        {
            // An enter that was missed, for example when the object was activated while already
            // overlapping, or skipped by the coordination cooldown is run again from here.
            if (!isInProximity)
            {
                // Once an enter is accepted, isInProximity is true and this forwarding stops until
                // the next exit.
                OnTriggerEnter2D(other);
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject == targetObject)
        {
            // Cleared first so any running wave or delay loop sees the exit at its next check.
            isInProximity = false;
            DebugLog("Target exited proximity trigger");
            
            // Stop initial delay if player leaves before delay completes
            if (initialDelayCoroutine != null)
            {
                // Clearing the handle lets the next entry start a fresh delay.
                // hasCompletedInitialDelay is still false, so that delay counts from its full
                // length again.
                StopCoroutine(initialDelayCoroutine);
                initialDelayCoroutine = null;
                DebugLog("Stopped initial delay due to proximity exit");
            }
            
            // Stop spawning when player exits proximity
            if (IsSpawning)
            {
                // The check is IsSpawning alone, so a spawner that is spawning but paused is
                // stopped here as well.
                StopSpawning();
                DebugLog("Stopped spawning due to proximity exit - will restart when player re-enters");
            }

            // Resume other spawners if this was a pausing spawner
            if (pauseOtherSpawners)
            {
                // Resumes only the spawners recorded in controlledSpawners by PauseOtherSpawners.
                ResumeOtherSpawners();
            }
        }
    }

    /// <summary>
    /// Gate used by StartSpawning. Subclasses can override it to add conditions on top of
    /// proximity.
    /// </summary>
    protected virtual bool CanStartSpawning()
    {
        return isInProximity;
    }

    /// <summary>
    /// Public override, so external callers are also refused while the target is outside. The
    /// [SPAWN_DEBUG] logs always print, unlike DebugLog, which depends on showDebugLogs.
    /// </summary>
    public override void StartSpawning()
    {
        Debug.Log($"[SPAWN_DEBUG] {name} (ID:{GetInstanceID()}) - StartSpawning called | IsSpawning: {IsSpawning} | IsPaused: {IsPaused}");
        
        if (!CanStartSpawning())
        {
            Debug.Log($"[SPAWN_DEBUG] {name} (ID:{GetInstanceID()}) - Cannot start spawning - not in proximity");
            DebugLog("StartSpawning called but target not in proximity - spawning not started");
            return;
        }
        
        Debug.Log($"[SPAWN_DEBUG] {name} (ID:{GetInstanceID()}) - Calling base.StartSpawning() - independent spawner");
        base.StartSpawning();
        Debug.Log($"[SPAWN_DEBUG] {name} (ID:{GetInstanceID()}) - base.StartSpawning() completed | IsSpawning: {IsSpawning}");
    }

    /// <summary>
    /// A call when not paused does nothing, so repeated resumes from OnTriggerEnter2D and from
    /// another spawner's ResumeOtherSpawners are no-ops after the first.
    /// </summary>
    public override void ResumeSpawning()
    {
        Debug.Log($"▶️ ProximitySpawner {gameObject.name} (ID:{GetInstanceID()}) ResumeSpawning called at time {Time.time:F2} | Current state: isPaused={isPaused}, isSpawning={isSpawning}");
        
        // Allow resuming if we're paused, regardless of proximity state
        if (isPaused)
        {
            DebugLog("▶️ ProximitySpawner resuming - calling base ResumeSpawning");
            base.ResumeSpawning();
            DebugLog($"▶️ ProximitySpawner resumed - Final state: isPaused={isPaused}, isSpawning={isSpawning}");
        }
        else
        {
            DebugLog("▶️ ProximitySpawner ResumeSpawning called but was not paused");
        }
    }

    /// <summary>
    /// Reports false whenever the target is outside the zone, whatever the base value is.
    /// </summary>
    public override bool CanSpawnEnemies => base.CanSpawnEnemies && isInProximity;

    /// <summary>
    /// The outer loop repeats the whole list of waves while isSpawning is set. Each wave runs as
    /// its own coroutine and is awaited, so waves run one after another. The loop ends on a
    /// proximity loss, on an empty wave list, or when isSpawning is cleared elsewhere.
    /// </summary>
    protected override IEnumerator SpawnAllWaves()
    {
        Debug.Log($"[SPAWN_DEBUG] ProximitySpawner {gameObject.name} (ID:{GetInstanceID()}) - SpawnAllWaves started | isSpawning: {isSpawning}, isInProximity: {isInProximity}, waves.Length: {waves?.Length ?? 0}");
        DebugLog("SpawnAllWaves started - proximity spawner");
        
        while (isSpawning)
        {
            // Check if player is still in proximity
            if (!isInProximity)
            {
                Debug.Log($"[SPAWN_DEBUG] ProximitySpawner {gameObject.name} (ID:{GetInstanceID()}) - Player left proximity during spawning - stopping all waves");
                DebugLog("Player left proximity during spawning - stopping all waves");
                break; // Exit spawning loop - player is no longer nearby
            }
            
            if (isPaused)
            {
                DebugLog("Paused, waiting to resume");
                // WaitUntil polls every frame. The continue then re-checks proximity before any
                // wave starts.
                yield return new WaitUntil(() => !isPaused);
                DebugLog("Resumed from pause");
                continue;
            }

            // Start from current index instead of 0
            if (waves == null || waves.Length == 0)
            {
                // Clearing isSpawning ends the outer loop. Spawning resumes only through a new
                // StartSpawning call.
                Debug.LogError($"[SPAWN_DEBUG] ProximitySpawner {gameObject.name} (ID:{GetInstanceID()}) - No waves configured! Stopping spawner.");
                isSpawning = false;
                break;
            }
            
            Debug.Log($"[SPAWN_DEBUG] ProximitySpawner {gameObject.name} (ID:{GetInstanceID()}) - Starting wave loop | currentWaveIndex: {currentWaveIndex}, waves.Length: {waves.Length}");
            
            // Begins at currentWaveIndex instead of zero. With currentWaveIndex 2 and four waves
            // it runs waves 3 and 4 (1-based). Any exit from this loop, including the proximity
            // breaks below, reaches the reset of currentWaveIndex to 0 before the outer loop
            // checks proximity.
            for (int waveIndex = currentWaveIndex; waveIndex < waves.Length && isSpawning; waveIndex++)
            {
                // Double-check proximity before each wave
                if (!isInProximity)
                {
                    DebugLog("Player left proximity before wave - stopping spawning");
                    break; // Exit wave loop
                }
                
                if (isPaused)
                {
                    // There is no continue after this wait, so the combined check below handles a
                    // stop or an exit that happened during the pause.
                    DebugLog("Paused before wave");
                    yield return new WaitUntil(() => !isPaused);
                    DebugLog("Resumed before wave");
                }
                
                // Exit early if spawning was stopped
                if (!isSpawning || !isInProximity)
                {
                    DebugLog("Spawning stopped or player left proximity - breaking wave loop");
                    break;
                }

                // Kept in step with the loop variable so the base class and the scaler see the
                // wave being run.
                currentWaveIndex = waveIndex;
                
                if (enemyScaler != null)
                {
                    // The scaler receives a 1-based wave number: index 0 is reported as wave 1.
                    enemyScaler.OnNewWave(currentWaveIndex + 1);
                }
                
                // Clears any stop request left from the previous wave so it doesn't end this wave
                // at once.
                shouldStopCurrentWave = false;
                Debug.Log($"[SPAWN_DEBUG] ProximitySpawner {gameObject.name} (ID:{GetInstanceID()}) - Starting wave {waveIndex + 1}/{waves.Length}");
                DebugLog($"Starting wave {waveIndex + 1}");
                
                // Stored in the base field currentWaveCoroutine and awaited, so this loop
                // continues only after the wave coroutine finishes.
                currentWaveCoroutine = StartCoroutine(SpawnEnemiesWithProximityCheck(waves[waveIndex]));
                yield return currentWaveCoroutine;
                
                Debug.Log($"[SPAWN_DEBUG] ProximitySpawner {gameObject.name} (ID:{GetInstanceID()}) - Completed wave {waveIndex + 1}");
                DebugLog($"Completed wave {waveIndex + 1}");
            }
            
            // Reached after a full cycle or after a break from the wave loop, so the next cycle
            // starts from the first wave.
            currentWaveIndex = 0;
            Debug.Log($"[SPAWN_DEBUG] ProximitySpawner {gameObject.name} (ID:{GetInstanceID()}) - All waves completed, restarting cycle");
            DebugLog("All waves completed, restarting cycle");
        }
        
        Debug.Log($"[SPAWN_DEBUG] ProximitySpawner {gameObject.name} (ID:{GetInstanceID()}) - SpawnAllWaves ended | isSpawning: {isSpawning}");
        DebugLog("SpawnAllWaves ended");
    }

    /// <summary>
    /// Runs one wave until its time runs out. Each pass spawns spawnNumber enemies spread over
    /// spawnDuration, then waits cooldownTime, and repeats while time remains. A wave can therefore
    /// spawn its spawnNumber several times. Every inner wait re-checks proximity, pause and
    /// shouldStopCurrentWave.
    /// </summary>
    private IEnumerator SpawnEnemiesWithProximityCheck(Wave wave)
    {
        Debug.Log($"[SPAWN_DEBUG] ProximitySpawner {gameObject.name} (ID:{GetInstanceID()}) - SpawnEnemiesWithProximityCheck started | spawnNumber: {wave.spawnNumber}, spawnDuration: {wave.spawnDuration}, waveTime: {wave.waveTime}");
        DebugLog($"SpawnEnemiesWithProximityCheck started | spawnNumber: {wave.spawnNumber}");
        
        // Account for elapsed wave time if this is a continuation
        float currentTime = Time.time;
        // Backdating the start by elapsedWaveTime keeps the time left in a continued wave. With
        // waveTime 30 and elapsedWaveTime 10 at Time.time 100, the start is 90 and the end is 120,
        // so 20 s remain.
        float startTime = currentTime - elapsedWaveTime;
        float waveEndTime = startTime + wave.waveTime;
        float pauseStartTime = 0f;
        // Each pause adds its length here, and the deadline checks subtract this total from
        // Time.time. A 5 s pause moves the effective end from 120 to 125.
        float totalPausedTime = 0f;
        
        // The deadline is re-checked on every pass, so a new batch starts only while wave time
        // remains.
        while (Time.time - totalPausedTime < waveEndTime && !shouldStopCurrentWave)
        {
            // Check proximity at the start of each spawn cycle
            if (!isInProximity)
            {
                DebugLog("Player left proximity during wave - stopping wave");
                // A break lands on the elapsedWaveTime reset at the end of the method. The yield
                // break exits further down skip that reset.
                break; // Exit wave loop without falling through to break handling
            }
            
            if (isPaused)
            {
                DebugLog("Paused during SpawnEnemies");
                pauseStartTime = Time.time;
                yield return new WaitUntil(() => !isPaused);
                // Pause length is measured from the start of the wait to the resume.
                totalPausedTime += Time.time - pauseStartTime;
                DebugLog("Resumed during SpawnEnemies");
                continue;
            }

            // Handle break wave (spawnNumber = 0) with safety checks
            if (wave.spawnNumber == 0)
            {
                // A wave with spawnNumber 0 spawns nothing. It waits out the remaining wave time
                // in 0.1 s steps and then ends with yield break instead of looping.
                DebugLog("Break wave (spawnNumber=0): waiting out wave time and cooldown");
                
                // Wait for wave time with frequent safety checks
                while (Time.time - totalPausedTime < waveEndTime && !shouldStopCurrentWave)
                {
                    if (!isInProximity)
                    {
                        break; // Exit early
                    }
                    
                    if (isPaused)
                    {
                        pauseStartTime = Time.time;
                        yield return new WaitUntil(() => !isPaused);
                        totalPausedTime += Time.time - pauseStartTime;
                        continue;
                    }
                    
                    yield return new WaitForSeconds(COORDINATION_COOLDOWN);
                }
                
                // Only wait for cooldown if we weren't interrupted
                if (Time.time - totalPausedTime < waveEndTime && !shouldStopCurrentWave && isInProximity)
                {
                    float remainingCooldown = wave.cooldownTime;
                    
                    while (remainingCooldown > 0f && !shouldStopCurrentWave && isInProximity)
                    {
                        if (isPaused)
                        {
                            pauseStartTime = Time.time;
                            yield return new WaitUntil(() => !isPaused);
                            totalPausedTime += Time.time - pauseStartTime;
                            continue; // Don't reduce cooldown time while paused
                        }
                        else
                        {
                            yield return new WaitForSeconds(COORDINATION_COOLDOWN);
                            remainingCooldown -= COORDINATION_COOLDOWN; // Only reduce when not paused
                        }
                    }
                }
                
                // Reset before leaving, so the next wave starts with its full time.
                elapsedWaveTime = 0f;
                yield break;
            }
            int enemiesToSpawn = wave.spawnNumber;
            // The interval spreads the batch over spawnDuration. Spawn duration 5 with 4 enemies
            // gives 1.25 s, which the 0.1 s stepping rounds up to about 1.3 s (13 steps).
            // spawnNumber 0 never reaches this division because of the branch above.
            float spawnInterval = wave.spawnDuration / enemiesToSpawn;
            DebugLog($"About to spawn {enemiesToSpawn} enemies with interval {spawnInterval}s");

            // Each iteration places at most one enemy. The counter also drops on a failed position
            // or a failed registration, so failures don't stall the batch.
            while (enemiesToSpawn > 0 && 
                   Time.time - totalPausedTime < waveEndTime && 
                   !shouldStopCurrentWave)
            {
                // Check proximity inside the enemy spawning loop too
                if (!isInProximity)
                {
                    DebugLog("Player left proximity during enemy spawning - stopping wave");
                    // yield break ends the wave coroutine without the elapsedWaveTime reset at the
                    // end of the method.
                    yield break; // Exit completely
                }
                
                if (isPaused)
                {
                    pauseStartTime = Time.time;
                    yield return new WaitUntil(() => !isPaused);
                    totalPausedTime += Time.time - pauseStartTime;
                    continue;
                }

                // Check limits and wait for space
                while ((maxEnemiesReached || !SpawnManager.Instance.CanSpawnMore) && 
                       !shouldStopCurrentWave)
                {
                    // While the local cap flag or the global SpawnManager limit blocks, this polls
                    // every 0.1 s. maxEnemiesReached is cleared only inside this loop, once the
                    // local count is under maxEnemiesAllowed and the global limit allows more.
                    if (!isInProximity)
                    {
                        DebugLog("Player left proximity while waiting to spawn - stopping wave");
                        yield break;
                    }
                    
                    if (isPaused)
                    {
                        pauseStartTime = Time.time;
                        yield return new WaitUntil(() => !isPaused);
                        totalPausedTime += Time.time - pauseStartTime;
                        continue; // Re-check limits, don't exit wave
                    }
                    
                    // Check if space opened up
                    if (maxEnemiesReached && 
                        CurrentEnemyCount < maxEnemiesAllowed && 
                        SpawnManager.Instance.CanSpawnMore)
                    {
                        maxEnemiesReached = false;
                        DebugLog($"🔄 Cleared maxEnemiesReached flag. Current: {CurrentEnemyCount}/{maxEnemiesAllowed}, Global: {SpawnManager.Instance.TotalEnemiesAlive}/{SpawnManager.Instance.GlobalMaxEnemies}");
                    }
                    
                    yield return new WaitForSeconds(COORDINATION_COOLDOWN);
                }

                // Re-checked because the wait loop above can end on a stop request.
                if (shouldStopCurrentWave || !isInProximity) 
                {
                    yield break;
                }
                
                DebugLog($"About to spawn enemy {enemiesToSpawn} | CurrentEnemyCount: {CurrentEnemyCount}/{maxEnemiesAllowed} | GlobalCount: {SpawnManager.Instance.TotalEnemiesAlive}/{SpawnManager.Instance.GlobalMaxEnemies}");

                // Enemy selection and positioning
                var enemyInfo = SelectRandomEnemy(wave.spawnableEnemies);
                // The spawn position is chosen by SpawnManager from the prefab's tag, the prefab
                // and this spawner. Null means nothing was found.
                Vector3? spawnPosition = SpawnManager.Instance.GetSpawnPositionWithOverride(
                    enemyInfo.enemyPrefab.tag, 
                    enemyInfo.enemyPrefab, 
                    this
                );
                
                DebugLog($"Selected enemy: {enemyInfo.enemyPrefab.name} | Position found: {spawnPosition.HasValue}");

                // A result exactly at Vector3.zero is treated the same as no position. The enemy
                // is counted as spawned and the normal interval is still waited.
                if (!spawnPosition.HasValue || spawnPosition.Value == Vector3.zero)
                {
                    Debug.LogWarning($"⚠️ Failed to find valid spawn position for {enemyInfo.enemyPrefab.name}. Counting as spawned.");
                    enemiesToSpawn--;

                    // Still wait interval
                    if (!shouldStopCurrentWave && !isPaused && isInProximity)
                    {
                        float remainingCooldown = spawnInterval;
                        // A pause ends this wait early. The next iteration then waits for the
                        // resume at the pause check above.
                        while (remainingCooldown > 0f && !isPaused && isInProximity)
                        {
                            yield return new WaitForSeconds(COORDINATION_COOLDOWN);
                            remainingCooldown -= COORDINATION_COOLDOWN;
                        }
                    }
                    continue;
                }
                
                Vector3 finalSpawnPosition = spawnPosition.Value;
                
                // Instantiate with custom spawn sequence if needed
                GameObject spawnedEnemy;
                // Prefabs with CustomSpawnOverride are created inactive, and their own sequence is
                // responsible for showing them. An inactive object can't start coroutines, so the
                // sequence is started from this spawner.
                if (enemyInfo.enemyPrefab.GetComponent<CustomSpawnOverride>() != null)
                {
                    spawnedEnemy = Instantiate(enemyInfo.enemyPrefab, finalSpawnPosition, Quaternion.identity);
                    spawnedEnemy.SetActive(false);
                    CustomSpawnOverride customSpawnHandler = spawnedEnemy.GetComponent<CustomSpawnOverride>();
                    StartCoroutine(customSpawnHandler.HandleSpawnSequence(finalSpawnPosition));
                }
                else
                {
                    spawnedEnemy = Instantiate(enemyInfo.enemyPrefab, finalSpawnPosition, Quaternion.identity);
                }

                // Set spawner reference
                var enemyStats = spawnedEnemy.GetComponent<EnemyStats>();
                // The spawner reference is set before registration, so even an enemy destroyed for
                // failing registration had it set.
                if (enemyStats != null)
                {
                    enemyStats.SetSpawner(this);
                    DebugLog($"Set spawner reference on {spawnedEnemy.name}");
                }
                else
                {
                    Debug.LogWarning($"⚠️ {spawnedEnemy.name} has no EnemyStats component!");
                }

                // Register with manager
                DebugLog($"Instantiated {spawnedEnemy.name}, registering with SpawnManager");
                // Registration can fail at the global limit. The instance is then destroyed and
                // still counted against the batch.
                bool registered = SpawnManager.Instance.OnEnemySpawned(this, spawnedEnemy);
                DebugLog($"Registration result: {registered}");
                
                if (!registered)
                {
                    Debug.LogWarning($"⚠️ Enemy registration failed - global limit reached. Destroying {spawnedEnemy.name}");
                    Destroy(spawnedEnemy);
                    enemiesToSpawn--;

                    // Check if we've reached our limit after destroying the enemy
                    if (CurrentEnemyCount >= maxEnemiesAllowed)
                    {
                        // Setting the flag makes the next iteration wait in the limit loop instead
                        // of attempting another spawn.
                        maxEnemiesReached = true;
                        DebugLog($"🛑 Reached max enemies: {CurrentEnemyCount}/{maxEnemiesAllowed}");
                    }
                    continue;
                }

                // Apply scaling
                if (enemyScaler != null)
                {
                    // Same component as enemyStats above, fetched again for scaling.
                    EnemyStats spawnedEnemyStats = spawnedEnemy.GetComponent<EnemyStats>();
                    if (spawnedEnemyStats != null)
                    {
                        enemyScaler.ApplyScaling(spawnedEnemyStats);
                        if(enableDebugLogging) DebugLog($"🎯 Applied scaling to {spawnedEnemyStats.currentEnemyName}");
                    }
                    else
                    {
                        Debug.LogWarning($"⚠️ Enemy prefab missing EnemyStats component!");
                    }
                }
                else
                {
                    // This warning prints on every successful spawn while no scaler is assigned.
                    Debug.LogWarning("EnemyScaler is Null");
                }

                // Check max enemies before decrement
                if (CurrentEnemyCount >= maxEnemiesAllowed)
                {
                    // Checked after registration so the newly spawned enemy is included in
                    // CurrentEnemyCount. At 5/5 the next iteration waits for space.
                    maxEnemiesReached = true;
                    DebugLog($"🛑 Spawner reached max enemies: {CurrentEnemyCount}/{maxEnemiesAllowed}");
                }

                enemiesToSpawn--;
                DebugLog($"✅ Successfully spawned {spawnedEnemy.name} | Remaining to spawn: {enemiesToSpawn} | Total alive: {SpawnManager.Instance.TotalEnemiesAlive}");

                // Continuous pause checking instead of single yield
                if (!shouldStopCurrentWave && !isPaused && isInProximity)
                {
                    // Interval before the next enemy. A pause or an exit cuts it short, and the
                    // remainder is dropped, not carried over.
                    float remainingSpawnDelay = spawnInterval;
                    while (remainingSpawnDelay > 0f && !isPaused && isInProximity)
                    {
                        yield return new WaitForSeconds(COORDINATION_COOLDOWN);
                        remainingSpawnDelay -= COORDINATION_COOLDOWN; // Only decrement when not paused
                    }
                }
            }
            
            // Cooldown time handling with safety checks
            if (Time.time - totalPausedTime < waveEndTime && !shouldStopCurrentWave && isInProximity)
            {
                // Cooldown between batches in 0.1 s steps. Time spent paused adds to
                // totalPausedTime and does not count down the cooldown.
                float remainingCooldown = wave.cooldownTime;
                
                while (remainingCooldown > 0f && !shouldStopCurrentWave && isInProximity)
                {
                    if (isPaused)
                    {
                        pauseStartTime = Time.time;
                        yield return new WaitUntil(() => !isPaused);
                        totalPausedTime += Time.time - pauseStartTime;
                        continue; // Don't reduce cooldown while paused
                    }
                    else
                    {
                        yield return new WaitForSeconds(COORDINATION_COOLDOWN);
                        remainingCooldown -= COORDINATION_COOLDOWN; // Only reduce when not paused
                    }
                }
            }
        }
        
        // Reset elapsed wave time when wave completes naturally
        elapsedWaveTime = 0f;
    }
    
    /// <summary>
    /// Passing true includes inactive spawners, unlike the list built in Awake, so spawners
    /// activated since then are also found.
    /// </summary>
    private void UpdateOtherSpawners()
    {
        if(pauseOtherSpawners)
        {
            otherSpawners = FindObjectsOfType<BaseEnemySpawner>(true).Where(spawner => spawner != this)
            .ToArray();
        }
    }

    #region Proximity-Specific Methods

    /// <summary>
    /// The null check depends on Awake having built the list, so this only runs when
    /// pauseOtherSpawners was set at Awake.
    /// </summary>
    private void PauseOtherSpawners()
    {
        if (otherSpawners == null) return;
        UpdateOtherSpawners();
        
        // Pause all other spawners and remember which ones we paused
        controlledSpawners.Clear();
        foreach (var spawner in otherSpawners)
        {
            // Only spawners that are currently spawning are paused and recorded.
            if (spawner != null && spawner.IsSpawning)
            {
                // Skip if other spawner is another ProximitySpawner with identical trigger zone
                if (spawner is ProximitySpawner otherProximity)
                {
                    float distance = Vector3.Distance(transform.position, otherProximity.transform.position);
                    // Another ProximitySpawner whose pivot is within 0.5 world units is left
                    // running. Positions are compared, not collider shapes.
                    if (distance < 0.5f)
                    {
                        DebugLog($"Skipping pause of nearby ProximitySpawner: {spawner.name} (distance: {distance:F2})");
                        continue;
                    }
                }
                
                // Recorded after pausing so ResumeOtherSpawners and the monitor act only on
                // spawners this spawner paused.
                spawner.PauseSpawning();
                controlledSpawners.Add(spawner);
                DebugLog($"Paused spawner: {spawner.name}");
            }
        }
        
        // Start actively controlling the spawners we paused
        isControllingSpawners = true;
        if (continuousPauseCoroutine != null)
        {
            StopCoroutine(continuousPauseCoroutine);
        }
        // Any previous monitor is stopped first, so at most one monitor runs per spawner.
        continuousPauseCoroutine = StartCoroutine(ContinuousPauseMonitoring());
    }

    /// <summary>
    /// The flag and the coroutine are cleared before resuming, so the monitor can't re-pause
    /// spawners during or after the resume.
    /// </summary>
    private void ResumeOtherSpawners()
    {
        // Stop controlling other spawners
        isControllingSpawners = false;
        if (continuousPauseCoroutine != null)
        {
            StopCoroutine(continuousPauseCoroutine);
            continuousPauseCoroutine = null;
        }
        
        if (otherSpawners == null) return;

        // Resume the spawners this one paused
        foreach (var spawner in controlledSpawners)
        {
            // Spawners no longer paused, or destroyed since, are skipped.
            if (spawner != null && spawner.IsPaused)
            {
                spawner.ResumeSpawning();
                DebugLog($"Resumed spawner: {spawner.name}");
            }
        }
        // Emptied so a later exit or disable doesn't resume these spawners again.
        controlledSpawners.Clear();
    }

    /// <summary>
    /// Chooses between starting at once and running the one-time delay. A delay that is already
    /// running is not restarted.
    /// </summary>
    private void TryStartSpawningWithDelay()
    {
        Debug.Log($"[SPAWN_DEBUG] {name} (ID:{GetInstanceID()}) - TryStartSpawningWithDelay | hasCompletedInitialDelay: {hasCompletedInitialDelay} | initialDelayBeforeFirstSpawn: {initialDelayBeforeFirstSpawn}");
        
        // If we've already completed the initial delay, start immediately
        if (hasCompletedInitialDelay || initialDelayBeforeFirstSpawn <= 0f)
        {
            // StartSpawning still applies the proximity gate.
            Debug.Log($"[SPAWN_DEBUG] {name} (ID:{GetInstanceID()}) - No delay needed, calling StartSpawning()");
            StartSpawning();
            return;
        }
        
        // If already in delay, don't start another
        if (initialDelayCoroutine != null)
        {
            // Repeated enters during the delay return here, so only one delay coroutine exists.
            Debug.Log($"[SPAWN_DEBUG] {name} (ID:{GetInstanceID()}) - Initial delay already in progress");
            DebugLog("Initial delay already in progress");
            return;
        }
        
        Debug.Log($"[SPAWN_DEBUG] {name} (ID:{GetInstanceID()}) - Starting initial delay coroutine for {initialDelayBeforeFirstSpawn} seconds");
        DebugLog($"Starting initial delay of {initialDelayBeforeFirstSpawn} seconds before first spawn");
        initialDelayCoroutine = StartCoroutine(InitialDelayCoroutine());
    }
    
    /// <summary>
    /// Counts the delay down in 0.1 s steps; a 1 s delay takes 10 steps. An exit during the delay
    /// cancels it without marking it complete.
    /// </summary>
    private IEnumerator InitialDelayCoroutine()
    {
        float remainingTime = initialDelayBeforeFirstSpawn;
        
        while (remainingTime > 0f && isInProximity)
        {
            yield return new WaitForSeconds(COORDINATION_COOLDOWN);
            remainingTime -= COORDINATION_COOLDOWN;
            
            // Check if player left proximity during delay
            if (!isInProximity)
            {
                DebugLog("Target left proximity during initial delay - cancelling delay");
                initialDelayCoroutine = null;
                yield break;
            }
        }
        
        // Marked complete before StartSpawning, so later entries skip the delay even if this start
        // is refused.
        hasCompletedInitialDelay = true;
        initialDelayCoroutine = null;
        
        // Check if player is still in proximity after delay
        if (isInProximity)
        {
            DebugLog("Initial delay completed - starting spawning");
            Debug.Log($"[SPAWN_DEBUG] {name} (ID:{GetInstanceID()}) - Initial delay completed, calling StartSpawning()");
            StartSpawning();
        }
    }

    /// <summary>
    /// Adds the proximity, spawn, pause and enemy-count state to each message. It prints only when
    /// showDebugLogs is set.
    /// </summary>
    private void DebugLog(string message)
    {
        if (showDebugLogs)
        {
            Debug.Log($"[ProximitySpawner] {message} | InProximity: {isInProximity} | IsSpawning: {IsSpawning} | IsPaused: {IsPaused} | GlobalEnemies: {SpawnManager.Instance.TotalEnemiesAlive}/{SpawnManager.Instance.GlobalMaxEnemies} | LocalEnemies: {CurrentEnemyCount}/{MaxEnemyCount}");
        }
    }

    /// <summary>
    /// Checks if this spawner should process trigger events based on timing coordination
    /// </summary>
    /// <returns>True if trigger should be processed, false if it should be skipped</returns>
    private bool ShouldProcessTrigger()
    {
        // With lastTriggerTime 1.00 an enter at 1.05 gives 0.05 < 0.1 and is skipped, and one at
        // 1.12 is accepted. Since lastTriggerTime starts at 0, enters before Time.time 0.1 are
        // skipped.
        return Time.time - lastTriggerTime >= COORDINATION_COOLDOWN;
    }

    /// <summary>
    /// triggerArea is assigned in Awake, so the box appears only after Awake has run. Green means
    /// the target is inside and yellow means it is not. The box uses the collider's world bounds
    /// size, centred on the transform position.
    /// </summary>
    void OnDrawGizmos()
    {
        if (triggerArea != null)
        {
            Gizmos.color = isInProximity ? Color.green : Color.yellow;
            Gizmos.DrawWireCube(transform.position, triggerArea.bounds.size);
        }
    }

    /// <summary>
    /// Handles reactivation while the target already overlaps the zone, where no enter callback
    /// would fire. On the first enable Start has not run yet, so targetObject is null and this
    /// check is skipped.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        
        // Check if target is already in proximity when reactivating
        if (triggerArea != null && targetObject != null)
        {
            // Use OverlapCollider to check for existing collisions
            Collider2D[] overlappingResults = new Collider2D[10];
            // NoFilter accepts all layers and triggers. At most 10 overlaps fit in the buffer, so
            // with more colliders inside the zone the target may not be seen.
            ContactFilter2D filter = new ContactFilter2D().NoFilter();
            int overlapCount = triggerArea.OverlapCollider(filter, overlappingResults);
            
            bool isAlreadyInProximity = false;
            for (int i = 0; i < overlapCount; i++)
            {
                if (overlappingResults[i] != null && overlappingResults[i].gameObject == targetObject)
                {
                    isAlreadyInProximity = true;
                    break;
                }
            }
            
            if (isAlreadyInProximity)
            {
                isInProximity = true;
                DebugLog("Target already in proximity on Enable");
                
                // Start spawning if not paused
                if (!IsPaused)
                {
                    // Goes through the delay path like a normal entry, but only when the spawner
                    // is not paused.
                    TryStartSpawningWithDelay();
                }
            }
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Lets running coroutine loops see an exit at their next check, and makes a later enable
        // re-check the overlap.
        isInProximity = false; // Reset state when disabled
        
        // Stop continuous pause coroutine
        isControllingSpawners = false;
        if (continuousPauseCoroutine != null)
        {
            StopCoroutine(continuousPauseCoroutine);
            continuousPauseCoroutine = null;
        }
        
        // Stop initial delay coroutine
        if (initialDelayCoroutine != null)
        {
            StopCoroutine(initialDelayCoroutine);
            initialDelayCoroutine = null;
        }
        
        // Resume other spawners when this one is disabled
        if (pauseOtherSpawners)
        {
            // Releases the spawners this one paused. Otherwise they would stay paused while this
            // spawner is inactive.
            ResumeOtherSpawners();
        }
    }

    /// <summary>
    /// Logs the global enemy count, then defers entirely to the base suspend handling.
    /// </summary>
    protected override void HandleSuspend(string caller)
    {
        Debug.Log($"🛑 ProximitySpawner {gameObject.name} (ID:{GetInstanceID()}) received suspend from {caller} at time {Time.time:F2} | Global enemies: {SpawnManager.Instance.TotalEnemiesAlive}/{SpawnManager.Instance.GlobalMaxEnemies}");
        base.HandleSuspend(caller);
    }
    
    /// <summary>
    /// Logs the global counts without a condition, then uses the base pause. Other spawners and the
    /// monitor call this override.
    /// </summary>
    public override void PauseSpawning()
    {
        Debug.Log($"⏸️ ProximitySpawner {gameObject.name} (ID:{GetInstanceID()}) paused at time {Time.time:F2} | Global enemies: {SpawnManager.Instance.TotalEnemiesAlive}/{SpawnManager.Instance.GlobalMaxEnemies}");
        base.PauseSpawning();
    }

    #endregion
    /// <summary>
    /// Every 0.5 s, re-pauses each controlled spawner that is spawning but no longer paused. It
    /// stops when this spawner stops controlling or when the target leaves.
    /// </summary>
    private IEnumerator ContinuousPauseMonitoring()
    {
        DebugLog("🔄 Started continuous pause monitoring for proximity spawner");
        
        while (isControllingSpawners && isInProximity)
        {
            // Check all controlled spawners and ensure they stay paused
            foreach (var controlledSpawner in controlledSpawners)
            {
                if (controlledSpawner != null && controlledSpawner.IsSpawning && !controlledSpawner.IsPaused)
                {
                    DebugLog($"🔄 Re-pausing spawner that was resumed externally: {controlledSpawner.name}");
                    controlledSpawner.PauseSpawning();
                }
            }
            
            yield return new WaitForSeconds(0.5f); // Check every 500ms
        }
        
        DebugLog("🔄 Stopped continuous pause monitoring for proximity spawner");
    }
}
