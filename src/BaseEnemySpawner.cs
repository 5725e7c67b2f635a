/*
 * Drives a timed, repeating sequence of enemy waves for one spawner object. The spawner registers
 * with the shared SpawnManager and subscribes to the static Suspend events while enabled, and it
 * tears both down again on disable. StartSpawning launches SpawnAllWaves, which cycles through the
 * waves array and runs SpawnEnemies once per wave. Every loop polls the isPaused flag and moves
 * the wave deadline forward by the time spent paused. Each spawn is gated by a local limit
 * (maxEnemiesAllowed, tracked through maxEnemiesReached) and by the global SpawnManager limit.
 * Optional collider areas can supply spawn positions in place of the manager's defaults.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Subclasses can override the lifecycle hooks, the start, stop, pause and resume entry points, the
/// wave coroutines and enemy selection.
/// </summary>
public abstract class BaseEnemySpawner : MonoBehaviour, IEnemySpawner
{
    [Header("Wave Configuration")]
    [SerializeField] protected Wave[] waves;
    /// <summary>
    /// Only gates the detailed pause log lines and the scaling confirmation log; most other logging
    /// runs regardless of this flag.
    /// </summary>
    [SerializeField] protected bool enableDebugLogging = false;
    /// <summary>
    /// Latched true once this spawner's live enemy count reaches maxEnemiesAllowed. It is cleared
    /// by OnEnemyKilled, by ResumeSpawning, or by the polling loop inside SpawnEnemies once the
    /// counts drop below the limits again.
    /// </summary>
    protected bool maxEnemiesReached = false;

    [Header("Custom Spawn Area")]
    [Tooltip("When true, enemies spawn only inside the assigned Collider2D areas. Leave empty to use default SpawnManager behaviour.")]
    [SerializeField] protected bool useCustomSpawnArea = false;
    [Tooltip("Assign objects with Collider2D here. Enemies will be distributed randomly inside these colliders.")]
    [SerializeField] protected Collider2D[] customSpawnAreas;

    /// <summary>
    /// Zero-based index of the wave in progress. StopSpawning leaves it as it is, so a later
    /// StartSpawning resumes from that wave rather than from the first. It returns to 0 after a
    /// full cycle or a ResetAllStates.
    /// </summary>
    protected int currentWaveIndex = 0;
    /// <summary>
    /// Handles kept so StopSpawning can stop the outer wave cycle and the wave currently running.
    /// </summary>
    protected Coroutine spawningCoroutine;
    protected Coroutine currentWaveCoroutine;
    protected bool isSpawning = false;
    protected bool isPaused = false;
    /// <summary>
    /// Stays null until TryInitializeScaler finds the TimeEnemyScaler singleton. Until then, waves
    /// are not reported and spawned enemies are not scaled.
    /// </summary>
    protected IEnemyScaler enemyScaler;
    /// <summary>
    /// Subtracted from Time.time when a wave computes its start time. In the code here it is only
    /// ever reset to 0.
    /// </summary>
    protected float elapsedWaveTime = 0f;

    // Add flags to ensure proper termination
    protected bool shouldStopCurrentWave = false;
    protected bool stopRequested = false;
    /// <summary>
    /// Requires all three conditions: the spawner is running, the local limit is not latched, and
    /// the global manager still has room.
    /// </summary>
    public virtual bool CanSpawnEnemies => IsSpawning && !maxEnemiesReached && SpawnManager.Instance.CanSpawnMore;

    /// <summary>
    /// The live count is owned by SpawnManager and looked up per spawner, so it is never stored
    /// here.
    /// </summary>
    public int CurrentEnemyCount => SpawnManager.Instance.GetSpawnerEnemyCount(this);
    public int MaxEnemyCount => maxEnemiesAllowed;
    public bool IsSpawning => isSpawning;
    public bool IsPaused => isPaused;

    [Header("Spawner Attributes")]
    [SerializeField] protected int maxEnemiesAllowed = 10;

    [System.Serializable]
    public struct SpawnableEnemy
    {
        public GameObject enemyPrefab;
        /// <summary>
        /// Used as a relative weight in SelectRandomEnemy, so the values in a wave need not add up
        /// to 100.
        /// </summary>
        [Range(0, 100)] public int spawnPercentage;
    }

    [System.Serializable]
    public struct Wave
    {
        public SpawnableEnemy[] spawnableEnemies;
        /// <summary>
        /// Enemies spawned per batch. A value of 0 makes the wave a break that only waits out
        /// waveTime and cooldownTime.
        /// </summary>
        public int spawnNumber;
        /// <summary>
        /// Seconds over which one batch is spread. Each spawn is followed by a wait of
        /// spawnDuration / spawnNumber.
        /// </summary>
        public float spawnDuration;
        /// <summary>
        /// Seconds waited after a batch, or after a break wave, before the next batch or wave.
        /// </summary>
        public int cooldownTime;
        /// <summary>
        /// Length of the wave in seconds, not counting time spent paused. Batches repeat inside the
        /// wave until this runs out.
        /// </summary>
        public int waveTime;
    }

    protected virtual void Awake()
    {
        // The scaler singleton may not exist yet during Awake, so the lookup is retried by a
        // coroutine instead of being done once here.
        InitializeEnemyScaler();
    }

    protected void InitializeEnemyScaler()
    {
        // Start the coroutine to try initialization
        StartCoroutine(TryInitializeScaler());
    }

    /// <summary>
    /// Polls for the singleton up to 3 times, 0.3 s apart, and stops early on success. If all three
    /// checks fail, the last wait brings the total to about 0.9 s before the error is logged. The
    /// scaler then stays null for the life of this component.
    /// </summary>
    private IEnumerator TryInitializeScaler()
    {
        int maxAttempts = 3;
        int currentAttempt = 0;

        while (currentAttempt < maxAttempts && enemyScaler == null)
        {
            if (TimeEnemyScaler.Instance != null)
            {
                enemyScaler = TimeEnemyScaler.Instance;
                Debug.Log($"✅ Successfully initialized TimeEnemyScaler on attempt {currentAttempt + 1}");
                yield break; // Exit coroutine
            }

            Debug.LogWarning($"⚠️ Attempt {currentAttempt + 1}: TimeEnemyScaler not available yet. Retrying...");
            currentAttempt++;
            yield return new WaitForSeconds(0.3f); // Wait before next attempt
        }

        if (enemyScaler == null)
        {
            Debug.LogError("❌ Failed to initialize TimeEnemyScaler after all attempts!");
        }
    }

    /// <summary>
    /// Runs in this order: states are cleared first, then the spawner is registered with the
    /// manager, then the pause events are hooked. Re-enabling the object therefore always starts
    /// from wave 0 with no stale flags. SpawnManager.Instance is not null-checked here.
    /// </summary>
    protected virtual void OnEnable()
    {
        Debug.Log($"✅ {gameObject.name} OnEnable - Starting fresh initialization");
        ResetAllStates();
        SpawnManager.Instance.RegisterSpawner(this);
        SubscribeToEvents();
    }

    protected virtual void OnDisable()
    {
        Debug.Log($"⚠️ {gameObject.name} OnDisable - Starting cleanup");
        // Stops every coroutine on this component, including the wave coroutines and any
        // CustomSpawnOverride spawn sequences started from SpawnEnemies. The references are
        // cleared afterwards by ResetAllStates.
        StopAllCoroutines();
        UnsubscribeFromEvents();
        ResetAllStates();

        // Unlike OnEnable, this path tolerates a missing manager.
        if (SpawnManager.Instance != null)
        {
            SpawnManager.Instance.UnregisterSpawner(this);
        }
    }

    /// <summary>
    /// Clears the coroutine handles without stopping them. Callers must stop the coroutines
    /// themselves first, as OnDisable does, or the running coroutines would carry on untracked.
    /// </summary>
    private void ResetAllStates()
    {
        Debug.Log($"🧹 {gameObject.name} - Resetting all states");

        // Reset all coroutine references
        spawningCoroutine = null;
        currentWaveCoroutine = null;

        // Reset all state flags
        isSpawning = false;
        isPaused = false;
        maxEnemiesReached = false;
        shouldStopCurrentWave = false;
        stopRequested = false;

        // Reset timers and counters
        currentWaveIndex = 0;
        elapsedWaveTime = 0f;

        Debug.Log($"✅ {gameObject.name} - States reset complete");

    }
    /// <summary>
    /// Repeats the unsubscription done in OnDisable. Removing a handler that is not attached leaves
    /// a C# event unchanged, so the second removal does nothing.
    /// </summary>
    protected virtual void OnDestroy()
    {
        UnsubscribeFromEvents();
    }
    /// <summary>
    /// Called from OnEnable and paired with UnsubscribeFromEvents in OnDisable, so the handlers are
    /// attached only while the component is enabled.
    /// </summary>
    private void SubscribeToEvents()
    {
        Debug.Log($"🛑 Spawner {gameObject.name} subscribed to OnSuspend");
        Suspend.OnSuspend += HandleSuspend;
        Suspend.OnResume += HandleResume;
    }

    private void UnsubscribeFromEvents()
    {
        Debug.Log($"🛑 Spawner {gameObject.name} unsubscribed to OnSuspend");
        Suspend.OnSuspend -= HandleSuspend;
        Suspend.OnResume -= HandleResume;
    }

    public virtual void StartSpawning()
    {
        Debug.Log("[SPAWN_DEBUG] BaseEnemySpawner " + gameObject.name + " StartSpawning called | isSpawning: " + isSpawning + ", isPaused: " + isPaused);

        // A paused spawner refuses to start. ResumeSpawning starts a BasicEnemySpawner itself once
        // the pause is lifted.
        if (isPaused)
        {
            Debug.Log("⚠️ Spawner " + gameObject.name + " is paused, ignoring StartSpawning");
            return;
        }

        // The isSpawning guard prevents a second SpawnAllWaves coroutine from running alongside
        // the first.
        if (!isSpawning)
        {
            stopRequested = false; // Clear the stop request flag
            Debug.Log("🎮 Starting spawning for " + gameObject.name);
            isSpawning = true;
            shouldStopCurrentWave = false; // Reset the flag when starting
            // Starts at currentWaveIndex, which may be partway through the waves array if an
            // earlier run was stopped.
            spawningCoroutine = StartCoroutine(SpawnAllWaves());
            Debug.Log($"✅ Spawning Started for {gameObject.name} | isSpawning: {isSpawning}");
        }
        else
        {
            Debug.Log($"⚠️ Spawner {gameObject.name} is already spawning, ignoring StartSpawning call");
        }
    }

    public virtual void StopSpawning()
    {
        // Clearing isSpawning and setting shouldStopCurrentWave also ends any loop that is still
        // polling these flags, in addition to the coroutines being stopped below.
        stopRequested = true;
        isSpawning = false;
        shouldStopCurrentWave = true;

        // Stop the coroutines immediately
        if (spawningCoroutine != null)
        {
            StopCoroutine(spawningCoroutine);
            spawningCoroutine = null;
        }

        if (currentWaveCoroutine != null)
        {
            StopCoroutine(currentWaveCoroutine);
            currentWaveCoroutine = null;
        }

        Debug.Log("🛑 Spawning Stopped Immediately");
    }

    public virtual void PauseSpawning()
    {
        if (enableDebugLogging)
        {
            Debug.Log($"🔍 PauseSpawning called on {gameObject.name}\nStack Trace:\n{System.Environment.StackTrace}");
        }

        // Only sets the flag. Each running loop notices it at its next check, so a 0.1 s wait
        // already in progress finishes first.
        isPaused = true;

        if (enableDebugLogging)
        {
            Debug.Log($"⏸️ Spawner paused on {gameObject.name} (was spawning: {isSpawning})");
        }
    }

    /// <summary>
    /// Override to control when spawning can start
    /// </summary>
    protected virtual bool CanStartSpawning()
    {
        // Returns true. It is not called anywhere in this class.
        return true; // Default behavior
    }
    public virtual void ResumeSpawning()
    {
        // Resume is a no-op unless a pause is active, so a repeated resume event does not restart
        // anything.
        if (isPaused)
        {
            Debug.Log($"▶️ Resuming spawner {gameObject.name} | Current state: isPaused={isPaused}, isSpawning={isSpawning}");

            isPaused = false;

            // Reset max enemies flag if we can spawn more now
            if (maxEnemiesReached && CurrentEnemyCount < maxEnemiesAllowed && SpawnManager.Instance.CanSpawnMore)
            {
                // Clears the latch here so that spawning does not have to wait for the next 0.1 s
                // poll inside SpawnEnemies.
                maxEnemiesReached = false;
                Debug.Log($"🔄 Cleared maxEnemiesReached flag on resume. Current: {CurrentEnemyCount}/{maxEnemiesAllowed}, Global: {SpawnManager.Instance.TotalEnemiesAlive}/{SpawnManager.Instance.GlobalMaxEnemies}");
            }

            Debug.Log($"▶️ Cleared pause state for {gameObject.name} | New state: isPaused={isPaused}, isSpawning={isSpawning}, maxEnemiesReached={maxEnemiesReached}");

            // If this is a BasicEnemySpawner that was paused before starting, start it now
            if (this is BasicEnemySpawner && !isSpawning)
            {
                // A BasicEnemySpawner that was paused when it was asked to start is started now.
                // Other subclasses stay idle until StartSpawning is called on them.
                Debug.Log($"▶️ Starting BasicEnemySpawner {gameObject.name} (was paused before spawning started)");
                StartSpawning();
                Debug.Log($"▶️ After StartSpawning call: isPaused={isPaused}, isSpawning={isSpawning}");
            }
            else if (isSpawning)
            {
                Debug.Log($"▶️ Spawner {gameObject.name} was already spawning, letting coroutines continue");
            }
            else
            {
                Debug.Log($"▶️ Spawner {gameObject.name} resumed but not starting automatically (not BasicEnemySpawner)");
            }
        }
        else
        {
            Debug.Log($"▶️ Spawner {gameObject.name} was not paused, no action needed");
        }
    }
    /// <summary>
    /// Handlers for the static Suspend events. The caller string is only logged.
    /// </summary>
    protected virtual void HandleSuspend(string caller)
    {
        if (enableDebugLogging) Debug.Log($"🛑 Spawner {gameObject.name} received suspend from {caller}");
        PauseSpawning();
    }
    protected virtual void HandleResume(string caller)
    {
        Debug.Log($"▶️ Spawner {gameObject.name} received resume from {caller}");
        ResumeSpawning();
    }

    /// <summary>
    /// Runs until isSpawning goes false. On each pass it runs waves from currentWaveIndex to the
    /// end, one nested SpawnEnemies coroutine at a time, and then wraps back to wave 0 and starts
    /// again.
    /// </summary>
    protected virtual IEnumerator SpawnAllWaves()
    {
        while (isSpawning)
        {
            // Check for pause before each wave
            if (isPaused)
            {
                // The continue re-checks isSpawning, because the spawner may have been stopped
                // while it was paused.
                yield return new WaitUntil(() => !isPaused);
                continue;
            }

            // The loop variable starts at currentWaveIndex, so after a stop and restart the wave
            // in progress is replayed from its beginning.
            for (int waveIndex = currentWaveIndex; waveIndex < waves.Length && isSpawning; waveIndex++)
            {
                // Check pause before each wave
                if (isPaused)
                {
                    yield return new WaitUntil(() => !isPaused);
                    Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - Resumed before wave {waveIndex + 1}");
                }

                // Re-checked after the pause wait because StopSpawning may have run during it.
                if (!isSpawning)
                {
                    Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - isSpawning = false, breaking wave loop");
                    break;
                }

                currentWaveIndex = waveIndex;

                if (enemyScaler != null)
                {
                    // The scaler is told a 1-based wave number. For example, waves[0] is reported
                    // as wave 1.
                    enemyScaler.OnNewWave(currentWaveIndex + 1);
                }

                // Reset the stop flag for this wave
                shouldStopCurrentWave = false;

                Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - Starting SpawnEnemies coroutine for wave {waveIndex + 1}");
                // The handle is stored before yielding so StopSpawning can stop this wave
                // directly.
                currentWaveCoroutine = StartCoroutine(SpawnEnemies(waves[waveIndex]));
                // Suspends the cycle until the nested wave coroutine finishes or is stopped.
                yield return currentWaveCoroutine;
                Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - Completed wave {waveIndex + 1}");
            }

            // After completing all waves, start over
            currentWaveIndex = 0;
            // Without this yield, an empty waves array would make the outer while loop spin within
            // a single frame and hang the game.
            if (waves.Length == 0)
            {
                yield return null;
            }
            Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - All waves completed, restarting cycle");
        }

        Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - SpawnAllWaves ended");
    }
    /// <summary>
    /// Runs one wave. The deadline is waveEndTime compared against Time.time minus the total paused
    /// time, so pauses push the deadline back. For example, a start at t=100 with waveTime 30 gives
    /// waveEndTime 130. After a 5 s pause, totalPausedTime is 5 and the wave runs until Time.time
    /// reaches 135. Each outer pass spawns one batch of spawnNumber enemies and then waits
    /// cooldownTime, and batches repeat while time remains.
    /// </summary>
    protected virtual IEnumerator SpawnEnemies(Wave wave)
    {
        // Start debug log for wave beginning
        Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - SpawnEnemies started | spawnNumber: {wave.spawnNumber} | spawnDuration: {wave.spawnDuration} | waveTime: {wave.waveTime}");

        // We're going to use a different timing approach that respects pause
        float waveStartTime = Time.time - elapsedWaveTime; // Adjust start time based on previously elapsed time
        // waveTime is an int, so wave lengths are whole seconds.
        float waveEndTime = waveStartTime + wave.waveTime;

        // Track paused time
        float pauseStartTime = 0f;
        float totalPausedTime = 0f;

        // Main wave loop
        while ((Time.time - totalPausedTime) < waveEndTime && !shouldStopCurrentWave)
        {
            // If paused, wait until unpaused
            if (isPaused)
            {
                Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - Paused during SpawnEnemies");
                // Paused time is measured from Time.time around the WaitUntil, and every pause
                // branch in this method follows the same pattern.
                pauseStartTime = Time.time;

                // Wait until unpaused
                yield return new WaitUntil(() => !isPaused);

                // Add paused duration to total
                totalPausedTime += (Time.time - pauseStartTime);

                Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - Resumed during SpawnEnemies");
                continue; // Start the loop over to recalculate time
            }

            // Break wave behavior
            if (wave.spawnNumber == 0)
            {
                // This branch is taken before spawnInterval is computed, so a spawnNumber of 0
                // never reaches the division by zero.
                Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - Break wave (spawnNumber=0): waiting out wave time and cooldown");

                // For break waves, just wait out the remaining wave time
                while ((Time.time - totalPausedTime) < waveEndTime && !shouldStopCurrentWave)
                {
                    // Still respect pause
                    if (isPaused)
                    {
                        pauseStartTime = Time.time;
                        yield return new WaitUntil(() => !isPaused);
                        totalPausedTime += (Time.time - pauseStartTime);
                    }
                    else
                    {
                        // Polls every 0.1 s, so the wave can overrun its deadline by up to one
                        // tick.
                        yield return new WaitForSeconds(0.1f); // Small sleep to prevent tight loop
                    }
                }

                // Then wait for cooldown time if we completed the wave
                if ((Time.time - totalPausedTime) >= waveEndTime && !shouldStopCurrentWave)
                {
                    // The cooldown runs only if the wave reached its deadline, not if it ended
                    // through shouldStopCurrentWave.
                    float remainingCooldown = wave.cooldownTime;
                    // The countdown falls only on unpaused 0.1 s ticks, so paused time is not
                    // counted against the cooldown.
                    while (remainingCooldown > 0 && !shouldStopCurrentWave)
                    {
                        if (isPaused)
                        {
                            pauseStartTime = Time.time;
                            yield return new WaitUntil(() => !isPaused);
                            totalPausedTime += (Time.time - pauseStartTime);
                        }
                        else
                        {
                            yield return new WaitForSeconds(0.1f);
                            remainingCooldown -= 0.1f;
                        }
                    }
                }

                // Reset elapsed time since we completed this wave
                elapsedWaveTime = 0f;
                // A break wave ends here instead of looping back to the outer while.
                yield break; // Exit the coroutine
            }

            // Normal wave spawning logic
            int enemiesToSpawn = wave.spawnNumber;
            // For example, spawnDuration 10 with spawnNumber 5 gives a 2 s interval, which is
            // waited out as about twenty 0.1 s ticks.
            float spawnInterval = wave.spawnDuration / enemiesToSpawn;

            Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - About to spawn {enemiesToSpawn} enemies with interval {spawnInterval}s");

            // The batch ends when its quota is used up, when the wave deadline passes, or when a
            // stop is requested, whichever comes first.
            while (enemiesToSpawn > 0 && (Time.time - totalPausedTime) < waveEndTime && !shouldStopCurrentWave)
            {
                // Check pause in inner loop
                if (isPaused)
                {
                    pauseStartTime = Time.time;
                    yield return new WaitUntil(() => !isPaused);
                    totalPausedTime += (Time.time - pauseStartTime);
                    continue; // Recheck conditions after unpausing
                }

                // Check global/local limits
                while ((maxEnemiesReached || !SpawnManager.Instance.CanSpawnMore) && !shouldStopCurrentWave)
                {
                    // Wait some time before checking again, but respect pause
                    if (isPaused)
                    {
                        // Waits here while either limit blocks spawning, so the batch stalls
                        // instead of skipping enemies.
                        pauseStartTime = Time.time;
                        yield return new WaitUntil(() => !isPaused);
                        totalPausedTime += (Time.time - pauseStartTime);
                    }
                    else
                    {
                        // Reset maxEnemiesReached if we can spawn more now
                        if (maxEnemiesReached && CurrentEnemyCount < maxEnemiesAllowed && SpawnManager.Instance.CanSpawnMore)
                        {
                            // Polling here is what clears the latch when enemies die without
                            // OnEnemyKilled being called on this spawner.
                            maxEnemiesReached = false;
                            Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - Cleared maxEnemiesReached flag. Current: {CurrentEnemyCount}/{maxEnemiesAllowed}, Global: {SpawnManager.Instance.TotalEnemiesAlive}/{SpawnManager.Instance.GlobalMaxEnemies}");
                        }

                        // Waits 0.1 s between limit checks.
                        yield return new WaitForSeconds(0.1f);
                    }
                }

                // Check if we should stop
                if (shouldStopCurrentWave)
                {
                    // Ends the wave immediately without resetting elapsedWaveTime.
                    yield break;
                }

                Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - About to spawn enemy {enemiesToSpawn} | CurrentEnemyCount: {CurrentEnemyCount}/{maxEnemiesAllowed} | GlobalCount: {SpawnManager.Instance.TotalEnemiesAlive}/{SpawnManager.Instance.GlobalMaxEnemies}");

                // Select enemy to spawn
                var selectedEnemy = SelectRandomEnemy(wave.spawnableEnemies);
                // The position comes from the SpawnManager extension, which receives this spawner
                // so it can apply the custom-area override. Lookups use the prefab's tag as the
                // enemy type.
                var spawnPos = SpawnManagerExtensions.GetSpawnPositionWithOverride(
                    SpawnManager.Instance, selectedEnemy.enemyPrefab.tag, selectedEnemy.enemyPrefab, this);

                Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - Selected enemy: {selectedEnemy.enemyPrefab.name} | Position found: {spawnPos.HasValue}");

                // Get spawn position
                if (!spawnPos.HasValue || spawnPos.Value == Vector3.zero)
                {
                    // A missing position, or one exactly at Vector3.zero, is treated as a failed
                    // lookup. That enemy is still subtracted from the batch quota, so the batch
                    // cannot stall on a bad area.
                    Debug.LogWarning($"⚠️ Failed to find valid spawn position for {selectedEnemy.enemyPrefab.name}. Counting as spawned.");
                    enemiesToSpawn--;

                    // Still wait the spawn interval before next attempt, but respect pause
                    if (!shouldStopCurrentWave && !isPaused)
                    {
                        // The interval wait stops as soon as a pause begins, and the pause is then
                        // handled by the pause check at the top of the loop.
                        float remainingCooldown = spawnInterval;
                        while (remainingCooldown > 0 && !isPaused)
                        {
                            yield return new WaitForSeconds(0.1f);
                            remainingCooldown -= 0.1f;
                        }
                    }
                    // Goes back to the loop condition so the quota, deadline and stop flag are
                    // checked again.
                    continue;
                }

                Vector3 spawnPosition = spawnPos.Value;

                GameObject enemyGO;

                // Check for custom spawn behavior
                if (selectedEnemy.enemyPrefab.GetComponent<CustomSpawnOverride>() != null)
                {
                    // Spawn hidden first (even if not passed isHidden to it, we just hide the instance manually here)
                    enemyGO = Instantiate(selectedEnemy.enemyPrefab, spawnPosition, Quaternion.identity);
                    // The instance is deactivated at once. From then on, its CustomSpawnOverride
                    // sequence running on this spawner's coroutine runner controls when it
                    // appears.
                    enemyGO.SetActive(false);
                    var overrideComp = enemyGO.GetComponent<CustomSpawnOverride>();
                    // Because this coroutine runs on the spawner, StopAllCoroutines in OnDisable
                    // also ends it.
                    StartCoroutine(overrideComp.HandleSpawnSequence(spawnPosition));
                }
                else
                {
                    enemyGO = Instantiate(selectedEnemy.enemyPrefab, spawnPosition, Quaternion.identity);
                }

                // Get the EnemyStats component and set the spawner reference before anything else
                var enemyStats = enemyGO.GetComponent<EnemyStats>();
                if (enemyStats != null)
                {
                    // The spawner reference is set before registration, likely so the enemy can
                    // report its death back to this spawner.
                    enemyStats.SetSpawner(this);
                    Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - Set spawner reference on {enemyGO.name}");
                }
                else
                {
                    Debug.LogWarning($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - ⚠️ {enemyGO.name} has no EnemyStats component!");
                }

                Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - Instantiated {enemyGO.name}, registering with SpawnManager");

                // Register the enemy and check if successful
                bool enemyRegistered = SpawnManager.Instance.OnEnemySpawned(this, enemyGO);
                // The manager decides whether the new enemy fits the global limit and returns
                // false if it does not.
                Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - Registration result: {enemyRegistered}");

                if (!enemyRegistered)
                {
                    Debug.LogWarning($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - ⚠️ Enemy registration failed - global limit reached. Destroying {enemyGO.name}");
                    // A rejected enemy is destroyed and still counted against the batch.
                    Destroy(enemyGO);
                    enemiesToSpawn--; // Count it as spawned anyway

                    // Check if we reached our local limit
                    if (CurrentEnemyCount >= maxEnemiesAllowed)
                    {
                        // Sets the local latch when the count reaches the limit, so the wait loop
                        // above blocks further spawns.
                        maxEnemiesReached = true;
                        Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - 🛑 Reached max enemies: {CurrentEnemyCount}/{maxEnemiesAllowed}");
                    }
                }
                else
                {
                    // Scaling is applied only to enemies that were registered, and only if the
                    // scaler was found during startup.
                    if (enemyScaler != null)
                    {
                        var stats = enemyGO.GetComponent<EnemyStats>();
                        if (stats != null)
                        {
                            enemyScaler.ApplyScaling(stats);

                            if (enableDebugLogging)
                            {
                                Debug.Log($"🎯 Applied scaling to {stats.currentEnemyName}");
                            }
                        }
                        else
                        {
                            Debug.LogWarning($"⚠️ Enemy prefab missing EnemyStats component!");
                        }
                    }
                    else
                    {
                        Debug.LogWarning($"EnemyScaler is Null");
                    }

                    // Check if we reached our local limit
                    if (CurrentEnemyCount >= maxEnemiesAllowed)
                    {
                        // Checked after registration so that the enemy just added counts toward
                        // the local limit.
                        maxEnemiesReached = true;
                        Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - 🛑 Spawner reached max enemies: {CurrentEnemyCount}/{maxEnemiesAllowed}");
                    }

                    enemiesToSpawn--;
                    Debug.Log($"[SPAWN_DEBUG] BaseEnemySpawner {gameObject.name} (ID:{GetInstanceID()}) - ✅ Successfully spawned {enemyGO.name} | Remaining to spawn: {enemiesToSpawn} | Total alive: {SpawnManager.Instance.TotalEnemiesAlive}");

                    // Wait before next spawn, but respect pause
                    if (!shouldStopCurrentWave && !isPaused)
                    {
                        // Waits before the next spawn. If a pause begins, this wait ends early and
                        // the pause is handled at the top of the loop.
                        float remainingCooldown = spawnInterval;
                        while (remainingCooldown > 0 && !isPaused)
                        {
                            yield return new WaitForSeconds(0.1f);
                            remainingCooldown -= 0.1f;
                        }
                    }
                }
            }

            // After spawning all enemies, wait for remainder of wave time
            if ((Time.time - totalPausedTime) < waveEndTime && !shouldStopCurrentWave)
            {
                // The cooldown runs only if the batch finished before the deadline. Afterwards the
                // outer while starts a new batch if wave time remains.
                float remainingCooldown = wave.cooldownTime;
                while (remainingCooldown > 0 && !shouldStopCurrentWave)
                {
                    if (isPaused)
                    {
                        pauseStartTime = Time.time;
                        yield return new WaitUntil(() => !isPaused);
                        totalPausedTime += (Time.time - pauseStartTime);
                    }
                    else
                    {
                        yield return new WaitForSeconds(0.1f);
                        remainingCooldown -= 0.1f;
                    }
                }
            }
        }

        // Reset elapsed time after completing the wave
        elapsedWaveTime = 0f;
    }

    /// <summary>
    /// Weighted pick using a cumulative scan. For example, weights 30 and 70 give a total of 100. A
    /// roll of 45 fails 45 &lt; 30, drops to 15, and then matches the second entry. The roll's
    /// upper bound is exclusive, so every roll lands on an entry when the total is positive.
    /// </summary>
    protected virtual SpawnableEnemy SelectRandomEnemy(SpawnableEnemy[] enemies)
    {
        int totalChance = 0;
        foreach (var enemy in enemies)
        {
            totalChance += enemy.spawnPercentage;
        }

        // When all weights are 0, the total is 0 and this returns 0. The check 0 < 0 then fails
        // for every entry, so the first entry is returned.
        int randomValue = Random.Range(0, totalChance);
        foreach (var enemy in enemies)
        {
            // An entry with weight 0 can never be chosen while another weight is positive.
            if (randomValue < enemy.spawnPercentage)
            {
                return enemy;
            }
            // Subtracting each weight shifts the roll into the next entry's range.
            randomValue -= enemy.spawnPercentage;
        }

        // Reached only when no entry matched, which happens when every weight is zero.
        return enemies[0];
    }

    /// <summary>
    /// Updates the manager's count first, so the CurrentEnemyCount read below already reflects the
    /// removal.
    /// </summary>
    public virtual void OnEnemyKilled(GameObject enemy)
    {
        SpawnManager.Instance.OnEnemyKilled(this, enemy);

        // Check if this affects our local limit
        if (CurrentEnemyCount < maxEnemiesAllowed)
        {
            // The latch is cleared only when the live count is below this spawner's own limit. The
            // global limit is checked later in SpawnEnemies.
            maxEnemiesReached = false;
            Debug.Log($"🔄 Spawner {GetInstanceID()} can spawn more enemies. Current: {CurrentEnemyCount}/{maxEnemiesAllowed}");
        }
    }
    // ------- Custom Spawn Area Helpers -------

    /// <summary>
    /// Indicates whether the spawner uses specialised spawn areas instead of SpawnManager defaults.
    /// </summary>
    public bool UseCustomSpawnArea => useCustomSpawnArea && customSpawnAreas != null && customSpawnAreas.Length > 0;

    /// <summary>
    /// Returns a random valid position inside any of the assigned custom collider areas.
    /// Falls back to null if no valid point is found.
    /// </summary>
    public Vector3? GetRandomPositionInCustomAreas(string enemyType)
    {
        // Returns null when custom areas are disabled, empty or unassigned, or when the manager is
        // missing. Callers then fall back to the default positions.
        if (!UseCustomSpawnArea || SpawnManager.Instance == null)
            return null;

        // Filter valid colliders
        var validColliders = new System.Collections.Generic.List<Collider2D>();
        foreach (var col in customSpawnAreas)
        {
            // Disabled and null colliders are left out. Edge colliders are left out because they
            // enclose no area, so a sampled point would not land inside them.
            if (col != null && col.enabled &&
                !(col is EdgeCollider2D))   // Skip edge-only colliders; we need an area
                validColliders.Add(col);
        }

        // If every assigned collider was filtered out, there is nowhere to sample.
        if (validColliders.Count == 0)
            return null;

        // Try a few times in case a sample lands outside a concave collider
        for (int attempt = 0; attempt < 30; attempt++)
        {
            // Pick a random collider each attempt to uniformly spread enemies
            var chosen = validColliders[Random.Range(0, validColliders.Count)];
            // Each attempt picks a collider with equal chance regardless of its size, so small
            // areas get the same share of attempts as large ones.
            var bounds = chosen.bounds;

            // Sample a random point within the collider's bounds (2D)
            Vector3 sample = new Vector3(
                Random.Range(bounds.min.x, bounds.max.x),
                Random.Range(bounds.min.y, bounds.max.y),
                -1f);

            // Ensure the sample point is really inside this collider and passes SpawnManager validation
            if (chosen.OverlapPoint(sample) && SpawnManager.Instance.ValidateSpawnPosition(sample, enemyType))
                return sample;
        }

        // Returns null after 30 rejected samples. This happens when the points fall outside a
        // concave shape or fail the manager's position check.
        return null;
    }

}
