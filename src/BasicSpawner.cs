/*
 * Spawns enemy prefabs at positions supplied by SpawnManager, in one of two modes: continuously at
 * a fixed interval, or through configured waves run in order or picked at random. OnEnable resets
 * the state and checks the chosen mode. It then starts WaitForSpawnManagerAndStart, which polls
 * for SpawnManager.Instance and calls StartSpawning. StartSpawning waits initialDelay and then
 * launches either SpawnWaves or SpawnLoop. Every spawn passes through SpawnEnemyInternal, which
 * gets a position, instantiates the prefab, registers it with SpawnManager against a global limit
 * and tracks it locally against maxEnemiesAllowed. Suspend events stop a running spawner and
 * restart it on resume; isSpawning is the flag every loop checks, and the Coroutine handles are
 * what StopSpawning clears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BasicSpawner : MonoBehaviour
{
    /// <summary>
    /// Seconds between iterations of SpawnLoop. Wave mode does not use this field, because
    /// SpawnWave declares its own local interval with the same name.
    /// </summary>
    [SerializeField] private float spawnInterval = 2f;
    /// <summary>
    /// Cap on live enemies tracked by this spawner. It is checked together with SpawnManager's
    /// global CanSpawnMore before every spawn attempt.
    /// </summary>
    [SerializeField] private int maxEnemiesAllowed = 10;
    [Header("Spawn Configuration (Used when waves are disabled)")]
    [SerializeField] private SpawnableEnemy[] spawnableEnemies;
    /// <summary>
    /// Seconds that StartSpawningWithDelay waits before launching a loop. Zero or a negative value
    /// skips the wait.
    /// </summary>
    [SerializeField] private float initialDelay = 0f;

    [Header("Wave Configuration")]
    [SerializeField] private Wave[] waves;
    /// <summary>
    /// When set, SpawnWaves runs instead of SpawnLoop.
    /// </summary>
    [SerializeField] private bool useWaves = false;
    /// <summary>
    /// Only honoured when useWaves is set; OnEnable clears it otherwise.
    /// </summary>
    [SerializeField] private bool randomWaves = false;

    [Header("Debug")]
    [SerializeField] private bool enableDebugLogging = false;

    /// <summary>
    /// Local record of this spawner's live enemies. Destroyed entries compare equal to null and are
    /// pruned before each limit check.
    /// </summary>
    private List<GameObject> spawnedEnemies = new List<GameObject>();
    private Coroutine spawningCoroutine;
    private Coroutine currentWaveCoroutine;
    /// <summary>
    /// Each handle is kept so that StopSpawning and OnEnable can stop exactly that coroutine.
    /// </summary>
    private Coroutine initializationCoroutine;
    private Coroutine delayCoroutine;
    private int currentWaveIndex = 0;
    private bool isSpawning = false;
    /// <summary>
    /// Set when a suspend stops an active run, so that the matching resume knows to restart it.
    /// </summary>
    private bool wasSpawningBeforeSuspend = false;

    [System.Serializable]
    public struct SpawnableEnemy
    {
        public GameObject enemyPrefab;
        /// <summary>
        /// Relative weight used by SelectRandomEnemy. For example, weights 10 and 30 give chances
        /// of 25% and 75%.
        /// </summary>
        [Range(0, 100)]
        public int spawnWeight;
    }

    [System.Serializable]
    public struct Wave
    {
        public SpawnableEnemy[] spawnableEnemies;
        public int spawnNumber;           // Total number of enemies to spawn in this wave
        public float spawnDuration;       // Time duration over which enemies are spawned
        public float cooldownTime;        // Wait time after the spawn phase
        public float waveTime;            // Total duration of the wave
    }

    private void OnEnable()
    {
        Debug.Log($"[BASIC_SPAWNER] {gameObject.name} OnEnable called | enabled: {enabled} | gameObject.activeSelf: {gameObject.activeSelf}");
        // The state is reset on every enable so that a re-enabled spawner starts from the first
        // wave and from a pruned list.
        isSpawning = false;
        currentWaveIndex = 0;
        spawnedEnemies.RemoveAll(enemy => enemy == null);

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

        if (initializationCoroutine != null)
        {
            StopCoroutine(initializationCoroutine);
            initializationCoroutine = null;
        }
        
        if (delayCoroutine != null)
        {
            StopCoroutine(delayCoroutine);
            delayCoroutine = null;
        }

        // A misconfigured mode returns early. In that case no start coroutine is launched and no
        // Suspend handlers are subscribed for this enable.
        if (useWaves)
        {
            if (waves == null || waves.Length == 0)
            {
                Debug.LogWarning($"⚠️ BasicSpawner on {gameObject.name} has waves enabled but no waves configured!");
                return;
            }
            Debug.Log($"[BASIC_SPAWNER] {gameObject.name} - Waves mode: {waves.Length} waves configured | Random Waves: {randomWaves}");
        }
        else if (randomWaves)
        {
            // After randomWaves is cleared, this branch goes on to the start below without the
            // spawnableEnemies check. SpawnEnemy then returns quietly if the array is empty.
            Debug.LogWarning($"⚠️ BasicSpawner on {gameObject.name} has randomWaves enabled but useWaves is disabled! Disabling randomWaves.");
            randomWaves = false;
        }
        else
        {
            if (spawnableEnemies == null || spawnableEnemies.Length == 0)
            {
                Debug.LogWarning($"⚠️ BasicSpawner on {gameObject.name} has no spawnable enemies configured!");
                return;
            }
            Debug.Log($"[BASIC_SPAWNER] {gameObject.name} - Continuous mode: {spawnableEnemies.Length} enemy types configured");
        }

        // Wait for SpawnManager to be available
        initializationCoroutine = StartCoroutine(WaitForSpawnManagerAndStart());

        // Subscribe to suspend events
        Suspend.OnSuspend += HandleSuspend;
        Suspend.OnResume += HandleResume;
    }

    private void OnDisable()
    {
        // OnEnable subscribes on every enable, so OnDisable unsubscribes each time to keep the two
        // paired and avoid duplicate handlers.
        StopSpawning();
        
        // Unsubscribe from suspend events
        Suspend.OnSuspend -= HandleSuspend;
        Suspend.OnResume -= HandleResume;
    }

    private void OnDestroy()
    {
        // Ensure coroutine is stopped when object is destroyed
        StopSpawning();
        
        // Unsubscribe from suspend events
        Suspend.OnSuspend -= HandleSuspend;
        Suspend.OnResume -= HandleResume;
        
        // Clear the spawned enemies list
        spawnedEnemies.Clear();
        
        if (enableDebugLogging)
        {
            Debug.Log($"🗑️ BasicSpawner {gameObject.name} destroyed and cleaned up");
        }
    }

    private void StartSpawning()
    {
        Debug.Log($"[BASIC_SPAWNER] {gameObject.name} StartSpawning called | isSpawning: {isSpawning} | enabled: {enabled} | gameObject.activeSelf: {gameObject.activeSelf}");
        
        // The handle is not set to null here because StartSpawningWithDelay assigns a new one
        // after the delay.
        if (spawningCoroutine != null)
        {
            Debug.Log($"[BASIC_SPAWNER] {gameObject.name} - Stopping existing coroutine");
            StopCoroutine(spawningCoroutine);
        }

        if (delayCoroutine != null)
        {
            StopCoroutine(delayCoroutine);
            delayCoroutine = null;
        }

        // isSpawning is set before the delay so that StartSpawningWithDelay can tell whether
        // StopSpawning ran during the wait.
        isSpawning = true;
        Debug.Log($"[BASIC_SPAWNER] {gameObject.name} - isSpawning set to true");
        
        // Start spawning with initial delay
        delayCoroutine = StartCoroutine(StartSpawningWithDelay());
    }
    
    private IEnumerator StartSpawningWithDelay()
    {
        if (initialDelay > 0)
        {
            if (enableDebugLogging)
            {
                Debug.Log($"⏳ BasicSpawner {gameObject.name} - Waiting {initialDelay} seconds before starting spawn...");
            }
            yield return new WaitForSeconds(initialDelay);
        }
        
        // Make sure we're still supposed to be spawning after the delay
        if (!isSpawning || !enabled)
        {
            yield break;
        }
        
        // The mode is read after the delay, so the values of useWaves at that moment decide which
        // loop starts.
        if (useWaves)
        {
            Debug.Log($"[BASIC_SPAWNER] {gameObject.name} - Starting SpawnWaves coroutine");
            spawningCoroutine = StartCoroutine(SpawnWaves());
        }
        else
        {
            Debug.Log($"[BASIC_SPAWNER] {gameObject.name} - Starting SpawnLoop coroutine");
            spawningCoroutine = StartCoroutine(SpawnLoop());
        }
        
        Debug.Log($"[BASIC_SPAWNER] {gameObject.name} - Coroutine started: {spawningCoroutine != null} | Mode: {(useWaves ? "Waves" : "Continuous")}");
        
        if (enableDebugLogging)
        {
            Debug.Log($"✅ BasicSpawner {gameObject.name} started spawning (Mode: {(useWaves ? "Waves" : "Continuous")})");
        }
    }

    private void StopSpawning()
    {
        // Clearing the flag first also makes any loop that is still running see isSpawning as
        // false at its next check.
        isSpawning = false;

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

        if (initializationCoroutine != null)
        {
            StopCoroutine(initializationCoroutine);
            initializationCoroutine = null;
        }
        
        if (delayCoroutine != null)
        {
            StopCoroutine(delayCoroutine);
            delayCoroutine = null;
        }

        if (enableDebugLogging)
        {
            Debug.Log($"🛑 BasicSpawner {gameObject.name} stopped spawning");
        }
    }

    private IEnumerator WaitForSpawnManagerAndStart()
    {
        // Polls every 0.1 s for up to 5 s, which is about 50 checks. It stops early once the
        // manager exists or the component is disabled.
        float timeout = 5f;
        float elapsed = 0f;
        
        while (SpawnManager.Instance == null && elapsed < timeout && enabled)
        {
            yield return new WaitForSeconds(0.1f);
            elapsed += 0.1f;
        }
        
        if (SpawnManager.Instance == null)
        {
            Debug.LogError($"❌ BasicSpawner on {gameObject.name} - SpawnManager.Instance is still null after waiting {timeout} seconds! Cannot spawn enemies.");
            yield break;
        }
        
        Debug.Log($"[BASIC_SPAWNER] {gameObject.name} - SpawnManager.Instance is now available, calling StartSpawning()");
        StartSpawning();
    }

    IEnumerator SpawnWaves()
    {
        Debug.Log($"[BASIC_SPAWNER] {gameObject.name} SpawnWaves coroutine STARTED | isSpawning: {isSpawning} | enabled: {enabled} | gameObject.activeSelf: {gameObject.activeSelf} | randomWaves: {randomWaves}");
        // Runs until spawning stops or the component is disabled. In random mode each iteration
        // plays one wave; in sequential mode each iteration plays one full pass.
        while (isSpawning && enabled)
        {
            int waveIndex;
            
            // Random.Range with int arguments excludes its maximum, so with 4 waves the index
            // falls in 0–3, and the same wave can be picked twice in a row.
            if (randomWaves)
            {
                // Select a random wave
                waveIndex = Random.Range(0, waves.Length);
                currentWaveIndex = waveIndex;
                Debug.Log($"[BASIC_SPAWNER] {gameObject.name} - Starting random wave {waveIndex + 1}/{waves.Length}");

                if (enableDebugLogging)
                {
                    Debug.Log($"🎲 BasicSpawner {gameObject.name} - Starting random wave {waveIndex + 1}/{waves.Length}");
                }

                // Spawn the random wave
                currentWaveCoroutine = StartCoroutine(SpawnWave(waves[waveIndex]));
                yield return currentWaveCoroutine;

                Debug.Log($"[BASIC_SPAWNER] {gameObject.name} - Completed random wave {waveIndex + 1}");

                if (enableDebugLogging)
                {
                    Debug.Log($"✅ BasicSpawner {gameObject.name} - Completed random wave {waveIndex + 1}");
                }
            }
            else
            {
                // The pass starts at currentWaveIndex. That index is 0 after OnEnable and after
                // each full pass. StopSpawning leaves it unchanged, so a suspend followed by a
                // resume replays the interrupted wave from its start.
                Debug.Log($"[BASIC_SPAWNER] {gameObject.name} SpawnWaves - Entering wave loop | currentWaveIndex: {currentWaveIndex} | waves.Length: {waves.Length}");
                // Cycle through waves sequentially
                for (waveIndex = currentWaveIndex; waveIndex < waves.Length && isSpawning; waveIndex++)
                {
                    currentWaveIndex = waveIndex;
                    Debug.Log($"[BASIC_SPAWNER] {gameObject.name} - Starting wave {waveIndex + 1}/{waves.Length}");

                    if (enableDebugLogging)
                    {
                        Debug.Log($"🌊 BasicSpawner {gameObject.name} - Starting wave {waveIndex + 1}/{waves.Length}");
                    }

                    // Spawn the current wave
                    currentWaveCoroutine = StartCoroutine(SpawnWave(waves[waveIndex]));
                    // Yielding on the wave coroutine ensures the next wave starts only after this
                    // one has finished.
                    yield return currentWaveCoroutine;

                    Debug.Log($"[BASIC_SPAWNER] {gameObject.name} - Completed wave {waveIndex + 1}");

                    if (enableDebugLogging)
                    {
                        Debug.Log($"✅ BasicSpawner {gameObject.name} - Completed wave {waveIndex + 1}");
                    }
                }

                // Reset to first wave when all waves complete
                currentWaveIndex = 0;
                Debug.Log($"[BASIC_SPAWNER] {gameObject.name} - All waves completed, restarting cycle");
                
                if (enableDebugLogging)
                {
                    Debug.Log($"🔄 BasicSpawner {gameObject.name} - All waves completed, restarting cycle");
                }
            }
        }
        Debug.Log($"[BASIC_SPAWNER] {gameObject.name} SpawnWaves coroutine EXITED | isSpawning: {isSpawning} | enabled: {enabled}");
    }

    IEnumerator SpawnWave(Wave wave)
    {
        // waveEndTime caps the spawn phase: once waveTime has elapsed, spawning ends even if some
        // of the spawnNumber enemies were never spawned.
        float waveStartTime = Time.time;
        float waveEndTime = waveStartTime + wave.waveTime;
        // A non-positive count ends the wave immediately, which also prevents the division by
        // spawnNumber below from dividing by zero.
        int enemiesToSpawn = wave.spawnNumber;

        // Phase 1: Spawn enemies based on spawn configuration
        if (enemiesToSpawn <= 0)
        {
            if (enableDebugLogging)
            {
                Debug.LogWarning($"⚠️ BasicSpawner {gameObject.name} - Wave has 0 or negative spawn number, skipping");
            }
            yield break;
        }

        // Distribute enemies evenly throughout the spawn duration
        float spawnInterval = wave.spawnDuration / enemiesToSpawn;
        
        // The interval is spawnDuration divided by spawnNumber. For example, 10 s over 5 enemies
        // gives one attempt every 2 s. An attempt blocked by the local or global limit does not
        // count, so the spawn phase stretches until the count reaches zero or waveEndTime passes.
        while (enemiesToSpawn > 0 && Time.time < waveEndTime && isSpawning)
        {
            // Remove destroyed enemies from spawned list
            spawnedEnemies.RemoveAll(enemy => enemy == null);

            // Check if we can spawn more enemies (both local and global limits)
            if (spawnedEnemies.Count < maxEnemiesAllowed && SpawnManager.Instance.CanSpawnMore)
            {
                // Spawn enemies using wave configuration
                SpawnEnemyFromWave(wave);
                // The count drops even if SpawnEnemyFromWave creates nothing, for example when the
                // wave's list is empty, no position is found or SpawnManager rejects the enemy.
                enemiesToSpawn--;
            }

            yield return new WaitForSeconds(spawnInterval);
        }

        // Phase 2: If wave time remains, wait for the cooldown
        if (Time.time < waveEndTime)
        {
            // The cooldown runs only if the spawn phase ended before waveEndTime. It counts down
            // in 0.1 s steps and is not clipped to waveEndTime. For example, with waveTime 20,
            // spawning finished at 12 s and a cooldown of 15, the wave ends near 27 s.
            float remainingCooldown = wave.cooldownTime;

            // Wait for remaining cooldown without spawning
            while (remainingCooldown > 0 && isSpawning)
            {
                yield return new WaitForSeconds(0.1f);
                remainingCooldown -= 0.1f;
            }
        }
    }

    IEnumerator SpawnLoop()
    {
        Debug.Log($"[BASIC_SPAWNER] {gameObject.name} SpawnLoop coroutine STARTED | isSpawning: {isSpawning} | enabled: {enabled} | gameObject.activeSelf: {gameObject.activeSelf}");
        // Each iteration prunes the list, checks both limits, makes at most one spawn attempt and
        // then waits spawnInterval, whether or not an enemy was spawned.
        while (enabled && isSpawning)
        {
            Debug.Log($"[BASIC_SPAWNER] {gameObject.name} SpawnLoop - Loop iteration | spawnedEnemies.Count: {spawnedEnemies.Count}/{maxEnemiesAllowed} | CanSpawnMore: {SpawnManager.Instance.CanSpawnMore}");
            // Clean up destroyed enemy references
            spawnedEnemies.RemoveAll(enemy => enemy == null);

            // Check if we can spawn more enemies (both local and global limits)
            if (spawnedEnemies.Count < maxEnemiesAllowed && SpawnManager.Instance.CanSpawnMore)
            {
                Debug.Log($"[BASIC_SPAWNER] {gameObject.name} SpawnLoop - Conditions met, spawning enemy");
                SpawnEnemy();
            }
            else
            {
                Debug.Log($"[BASIC_SPAWNER] {gameObject.name} SpawnLoop - Skipping spawn | Local: {spawnedEnemies.Count}/{maxEnemiesAllowed} | Global: {SpawnManager.Instance.CanSpawnMore}");
            }

            yield return new WaitForSeconds(spawnInterval);
        }
        Debug.Log($"[BASIC_SPAWNER] {gameObject.name} SpawnLoop coroutine EXITED | isSpawning: {isSpawning} | enabled: {enabled}");
    }

    void SpawnEnemy()
    {
        // An empty array makes this a no-op, so SpawnLoop simply tries again on its next tick.
        if (spawnableEnemies == null || spawnableEnemies.Length == 0)
        {
            return;
        }

        // Select enemy to spawn
        SpawnableEnemy enemyToSpawn = SelectRandomEnemy(spawnableEnemies);
        SpawnEnemyInternal(enemyToSpawn);
    }

    void SpawnEnemyFromWave(Wave wave)
    {
        if (wave.spawnableEnemies == null || wave.spawnableEnemies.Length == 0)
        {
            return;
        }

        // Select enemy from wave
        SpawnableEnemy enemyToSpawn = SelectRandomEnemy(wave.spawnableEnemies);
        SpawnEnemyInternal(enemyToSpawn);
    }

    void SpawnEnemyInternal(SpawnableEnemy enemyToSpawn)
{
    // A missing prefab is skipped with a warning and nothing is instantiated.
    if (enemyToSpawn.enemyPrefab == null)
    {
        Debug.LogWarning($"⚠️ BasicSpawner {gameObject.name} has null enemy prefab!");
        return;
    }

    // Get spawn position using the failsafe method
    Vector3? spawnPosition = SpawnManager.Instance.GetSpawnPositionWithOverride(
        enemyToSpawn.enemyPrefab.tag,
        enemyToSpawn.enemyPrefab
    );

    // Make sure we got a valid spawn position
    if (!spawnPosition.HasValue || spawnPosition.Value == Vector3.zero)
    {
        // Vector3.zero is treated as a failure in the same way as null, so a spawn point lying
        // exactly at the origin is rejected.
        if (enableDebugLogging)
            Debug.LogWarning($"⚠️ Failed to find valid spawn position for {enemyToSpawn.enemyPrefab.name}");
        return;
    }

    // Check if prefab has custom spawn override
    GameObject spawnedEnemy;
    // Prefabs carrying CustomSpawnOverride are instantiated and then deactivated. Their
    // HandleSpawnSequence is started through this spawner's StartCoroutine because a coroutine
    // cannot be started on an inactive object.
    if (enemyToSpawn.enemyPrefab.GetComponent<CustomSpawnOverride>() != null)
    {
        // Spawn disabled first
        spawnedEnemy = Instantiate(enemyToSpawn.enemyPrefab, spawnPosition.Value, Quaternion.identity);
        spawnedEnemy.SetActive(false);
        
        // Get custom spawn handler
        CustomSpawnOverride customSpawn = spawnedEnemy.GetComponent<CustomSpawnOverride>();
        
        // Start custom spawn coroutine
        StartCoroutine(customSpawn.HandleSpawnSequence(spawnPosition.Value));
    }
    else
    {
        // Spawn normally if no custom override
        spawnedEnemy = Instantiate(enemyToSpawn.enemyPrefab, spawnPosition.Value, Quaternion.identity);
    }

    // Check global limit first
    if (!SpawnManager.Instance.OnEnemySpawned(spawnedEnemy))
    {
        // SpawnManager can refuse the registration, so the new instance is destroyed straight away
        // and never enters the local list.
        Destroy(spawnedEnemy);
        if (enableDebugLogging)
        {
            Debug.LogWarning($"⚠️ BasicSpawner {gameObject.name} - Global enemy limit reached, destroyed {enemyToSpawn.enemyPrefab.name}");
        }
        return;
    }

    // Subscribe to enemy death event to remove from our list
    EnemyStats enemyStats = spawnedEnemy.GetComponent<EnemyStats>();
    if (enemyStats != null)
    {
        // The lambda captures this exact instance, so its death removes it from the list. Enemies
        // without EnemyStats leave the list only when their reference turns null during pruning.
        enemyStats.OnDeathEvent.AddListener(() => OnEnemyKilled(spawnedEnemy));
    }

    // Add to our list of spawned enemies
    spawnedEnemies.Add(spawnedEnemy);

    if (enableDebugLogging)
    {
        Debug.Log($"👾 BasicSpawner {gameObject.name} spawned {spawnedEnemy.name} at {spawnPosition.Value} | Local: {spawnedEnemies.Count}/{maxEnemiesAllowed}");
    }
}

    SpawnableEnemy SelectRandomEnemy(SpawnableEnemy[] enemies)
    {
        if (enemies == null || enemies.Length == 0)
        {
            Debug.LogWarning($"⚠️ BasicSpawner {gameObject.name} - SelectRandomEnemy called with empty array!");
            return default(SpawnableEnemy);
        }

        // Weighted pick. For example, weights [10, 0, 30] total 40 and Random.Range(0, 40) yields
        // 0–39: values 0–9 select the first entry, 10–39 select the third, and the zero-weight
        // entry is never chosen.
        int totalWeight = 0;
        
        // Calculate total weight
        foreach (var enemy in enemies)
        {
            totalWeight += enemy.spawnWeight;
        }

        // If total weight is 0, just return the first enemy
        if (totalWeight == 0)
        {
            // When every weight is zero the first entry is returned instead of drawing from an
            // empty range.
            return enemies[0];
        }

        // Select random value within total weight
        int randomValue = Random.Range(0, totalWeight);
        int currentWeight = 0;

        // Find the enemy that corresponds to the random value
        foreach (var enemy in enemies)
        {
            currentWeight += enemy.spawnWeight;
            if (randomValue < currentWeight)
            {
                return enemy;
            }
        }

        // Fallback (should not happen, but just in case)
        return enemies[0];
    }

    /// <summary>
    /// The check this == null relies on Unity's overloaded equality, which is true once this
    /// spawner has been destroyed while the enemy's death listener can still fire. In that case
    /// only SpawnManager is notified.
    /// </summary>
    void OnEnemyKilled(GameObject enemy)
    {
        // Check if this spawner has been destroyed before accessing any properties
        if (this == null)
        {
            // If spawner is destroyed, just notify the SpawnManager about the killed enemy
            if (SpawnManager.Instance != null)
            {
                SpawnManager.Instance.OnEnemyKilled(enemy);
            }
            return;
        }

        // Remove from local spawned enemies list
        spawnedEnemies.Remove(enemy);

        // Notify SpawnManager about enemy being killed
        if (SpawnManager.Instance != null)
        {
            SpawnManager.Instance.OnEnemyKilled(enemy);
        }

        if (enableDebugLogging)
        {
            Debug.Log($"💀 BasicSpawner {gameObject.name} - Enemy killed | Local: {spawnedEnemies.Count}/{maxEnemiesAllowed}");
        }
    }

    void HandleSuspend(string caller)
    {
        // Only an active run sets the flag, so a suspend that arrives while the spawner is idle
        // will not cause a start on resume.
        if (isSpawning)
        {
            wasSpawningBeforeSuspend = true;
            if (enableDebugLogging)
            {
                Debug.Log($"⏸️ BasicSpawner {gameObject.name} - Suspending spawning (called by: {caller})");
            }
            StopSpawning();
        }
    }

    void HandleResume(string caller)
    {
        // Restarts through StartSpawning, so initialDelay applies again and wave mode continues
        // from currentWaveIndex. The flag is cleared so that a second resume does nothing.
        if (wasSpawningBeforeSuspend && !isSpawning)
        {
            wasSpawningBeforeSuspend = false;
            if (enableDebugLogging)
            {
                Debug.Log($"▶️ BasicSpawner {gameObject.name} - Resuming spawning (called by: {caller})");
            }
            StartSpawning();
        }
    }
}
