using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WebAmbush : MonoBehaviour
{
    [SerializeField]
    [Tooltip("Should the prefab be spawned at player position?")]
    private bool spawnPrefabAtPlayer = true;

    [Header("Prefab Spawn")]
    [SerializeField]
    private GameObject prefabToSpawn;

    [Header("Player Movement Speed Control")]
    [SerializeField]
    private bool freezePlayerMovement = true;
    [SerializeField]
    [Tooltip("Duration to keep player movement speed at 0 (0 = until event ends)")]
    private float movementFreezeDuration = 0f;

    [Tooltip("Time in seconds to gradually recover movement speed. If movementFreezeDuration is 0, recovery starts this many seconds before event ends")]
    [SerializeField]
    private float movementRecoveryTime = 0f;

    [SerializeField]
    [Tooltip("Delay in seconds before spawning the wave after event starts")]
    private float waveSpawnDelay = 2f;
    
    [Header("Wave Configuration")]
    [SerializeField]
    private Wave wave;

    [SerializeField]
    [Tooltip("Should the spawner be paused?")]
    private bool pauseSpawner = true;
    [Header("BasicSpawner Control")]
    [SerializeField]
    private BasicSpawner spawnerToPause;
    [SerializeField]
    [Tooltip("Duration to keep spawner paused (0 = until event ends)")]
    private float spawnerPauseDuration = 0f;

    [Header("Event Duration")]
    [SerializeField]
    [Tooltip("Total duration of the event. If 0, event will end when wave completes or manually")]
    private float eventDuration = 0f;

    [Header("Debug")]
    [SerializeField]
    private bool enableDebugLogging = false;

    // Internal state
    private GameObject spawnedPrefab;
    /// <summary>
    /// Read only from BaseStats when the freeze happens; if BaseStats.instance was null then, the
    /// restore writes 0.
    /// </summary>
    private float originalMoveSpeed;
    private bool wasSpawnerEnabled;
    private bool eventActive = false;
    private Coroutine eventCoroutine;
    private Coroutine movementRecoveryCoroutine;
    private Coroutine waveSpawningCoroutine;
    private List<GameObject> spawnedEnemies = new List<GameObject>();
    private float eventStartTime;
    private float expectedEventEndTime;
    private bool isWaveSpawning;
    
    [System.Serializable]
    public struct SpawnableEnemy
    {
        public GameObject enemyPrefab;
        /// <summary>
        /// The Range slider is a float attribute on an int field; selection sums the whole-number
        /// weights.
        /// </summary>
        [Range(0f, 100f)]
        public int spawnWeight;
    }
    
    [System.Serializable]
    public struct Wave
    {
        public SpawnableEnemy[] spawnableEnemies;
        
        /// <summary>
        /// Spread evenly over spawnDuration: 5 enemies over 10 s gives one every 2 s.
        /// </summary>
        public int spawnNumber;
        
        public float spawnDuration;
        
        public float cooldownTime;

        /// <summary>
        /// Hard cap on the spawn loop. At 0, the loop never runs and no enemy spawns.
        /// </summary>
        public float waveTime;
    }

    [Header("Auto Start")]
    [SerializeField]
    private bool startOnStart = false;

    public bool IsEventActive => eventActive;
    /// <summary>
    /// Both checks are needed: the flag alone reads false before SpawnWave starts, and the handle
    /// alone stays set after it ends.
    /// </summary>
    private bool IsWaveSpawning()
    {
        return isWaveSpawning && waveSpawningCoroutine != null;
    }

    public void StartEvent()
    {
        if (eventActive)
        {
            if (enableDebugLogging)
            {
                Debug.LogWarning($"[WebAmbush] Event on {gameObject.name} is already active!");
            }
            return;
        }

        if (enableDebugLogging)
        {
            Debug.Log($"[WebAmbush] Starting event on {gameObject.name}");
        }
        eventActive = true;
        // eventActive is set before the coroutine starts, so its waiting loops see it as true from
        // the first frame.
        eventCoroutine = StartCoroutine(ExecuteEvent());
    }

    public void StopEvent()
    {
        if (!eventActive) return;

        if (enableDebugLogging)
        {
            Debug.Log($"[WebAmbush] Stopping event on {gameObject.name}");
        }
        
        if (eventCoroutine != null)
        {
            StopCoroutine(eventCoroutine);
            eventCoroutine = null;
        }
        
        // Update expected end time to now
        expectedEventEndTime = Time.time;
        
        // If no recovery is running and movement is frozen until the event ends, handle it now
        if (movementRecoveryCoroutine == null && freezePlayerMovement && movementFreezeDuration == 0)
        {
            if (movementRecoveryTime > 0)
            {
                // Start quick recovery process
                StartGradualRecovery();
            }
            else
            {
                RestorePlayerMovement();
            }
        }
        
        RestoreStates();
        // Cleared last; a quick recovery started above keeps running after this and puts back the
        // full speed when it completes.
        eventActive = false;
    }

    private IEnumerator ExecuteEvent()
    {
        eventStartTime = Time.time;
        
        // Estimate expected end time
        if (eventDuration > 0)
        {
            expectedEventEndTime = eventStartTime + eventDuration;
        }
        else
        {
            // If no explicit duration, we don't know when it will end
            // But we still might have movement recovery settings
            expectedEventEndTime = float.MaxValue;
        }
        
        // Spawn prefab at player position if enabled
        if (spawnPrefabAtPlayer && prefabToSpawn != null)
        {
            SpawnPrefabAtPlayer();
        }

        // Freeze player movement if enabled
        if (freezePlayerMovement)
        {
            // Runs before the spawner pause and the delay, so the player is held from the first
            // frame of the ambush.
            FreezePlayerMovement();
        }
        
        // Pause BasicSpawner if enabled
        if (pauseSpawner && spawnerToPause != null)
        {
            PauseBasicSpawner();
        }

        // Wait before spawning wave
        if (waveSpawnDelay > 0)
        {
            if (enableDebugLogging)
            {
                Debug.Log($"[WebAmbush] Waiting {waveSpawnDelay}s before spawning wave");
            }
            yield return new WaitForSeconds(waveSpawnDelay);
        }
        
        // Spawn wave
        if (wave.spawnableEnemies != null && wave.spawnableEnemies.Length > 0)
        {
            if (enableDebugLogging)
            {
                Debug.Log($"[WebAmbush] Spawning wave with {wave.spawnNumber} enemies");
            }
            // The wave runs on its own coroutine; when eventDuration is set, a wave longer than
            // that is not stopped when the event ends.
            waveSpawningCoroutine = StartCoroutine(SpawnWave());
            
            // If neither event duration nor freeze duration is set but recovery time is,
            // we need to wait until wave spawning completes before starting recovery
            if (eventDuration == 0 && movementFreezeDuration == 0 && movementRecoveryTime > 0)
            {
                // Wait until wave spawning completes
                yield return new WaitUntil(() => IsWaveSpawning() == false);
                
                // Update expected end time
                expectedEventEndTime = Time.time;
                
                // Now start recovery since wave is complete
                if (freezePlayerMovement)
                {
                    StartGradualRecovery();
                }
            }
        }

        // Wait for event duration
        if (eventDuration > 0)
        {
            // If we have a fixed event duration, wait for the remaining time
            float elapsedTime = Time.time - eventStartTime;
            float remainingTime = eventDuration - elapsedTime;
            
            if (remainingTime > 0)
            {
                // Polls every 0.1 s so StopEvent ends the wait early; the end can lag by up to
                // that step.
                while (remainingTime > 0 && eventActive)
                {
                    yield return new WaitForSeconds(0.1f);
                    elapsedTime = Time.time - eventStartTime;
                    remainingTime = eventDuration - elapsedTime;
                }
            }
        }
        else
        {
            // If no explicit duration, wait while the event is active
            while (eventActive)
            {
                yield return new WaitForSeconds(0.1f);
            }
            
            // Update expected end time if still frozen
            if (freezePlayerMovement && movementFreezeDuration == 0 && movementRecoveryTime > 0)
            {
                expectedEventEndTime = Time.time;
                StartGradualRecovery();
            }
        }

        // Restore states if event wasn't stopped manually
        RestoreStates();

        eventActive = false;
        if (enableDebugLogging)
        {
            Debug.Log($"[WebAmbush] Event completed on {this.gameObject.name}");
        }
    }

    private void SpawnPrefabAtPlayer()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player == null)
        {
            Debug.LogError("[WebAmbush] Could not find player with tag 'Player'!");
            return;
        }

        Vector3 playerPosition = player.transform.position;
        spawnedPrefab = Instantiate(prefabToSpawn, playerPosition, Quaternion.identity);
        
        if (enableDebugLogging)
        {
            Debug.Log($"[WebAmbush] Spawned prefab {prefabToSpawn.name} at player position {playerPosition}");
        }
    }

    private void FreezePlayerMovement()
    {
        if (BaseStats.instance == null)
        {
            Debug.LogError("[WebAmbush] BaseStats.instance is null! Cannot freeze player movement.");
            return;
        }
        
        // A recovery left running by the last event is finished first, so its part-way speed is
        // not stored as the original.
        if (movementRecoveryCoroutine != null)
        {
            RestorePlayerMovement();
        }

        // Store original move speed
        originalMoveSpeed = BaseStats.instance.CurrentMoveSpeed;
        
        // Freeze player movement
        BaseStats.instance.CurrentMoveSpeed = 0f;
        
        if (enableDebugLogging)
        {
            Debug.Log($"[WebAmbush] Frozen player movement speed (was {originalMoveSpeed})");
        }
        
        // If we have a freeze duration, schedule restoration after that duration
        if (movementFreezeDuration > 0)
        {
            StartCoroutine(RestoreMovementAfterDelay(movementFreezeDuration));
        }
        // If duration is 0 (until event ends), but we have gradual recovery, schedule it
        else if (movementFreezeDuration == 0 && movementRecoveryTime > 0)
        {
            StartGradualRecovery();
        }
        // Otherwise, movement stays frozen until event ends
    }
    
    private void StartGradualRecovery()
    {
        // Only one recovery may write speed at a time; the newest schedule replaces the old one.
        if (movementRecoveryCoroutine != null)
        {
            StopCoroutine(movementRecoveryCoroutine);
        }

        // With an end time of MaxValue the wait below lasts until StopEvent moves the end time to
        // now.
        float recoveryStartTime = expectedEventEndTime - movementRecoveryTime;
        
        if (enableDebugLogging)
        {
            Debug.Log($"[WebAmbush] Will start gradual recovery at {recoveryStartTime:F2} (event ends at {expectedEventEndTime:F2})");
        }
        
        movementRecoveryCoroutine = StartCoroutine(GradualRecoveryCoroutine(recoveryStartTime));
    }

    private IEnumerator GradualRecoveryCoroutine(float recoveryStartTime)
    {
        // Wait until recovery should start
        float timeUntilRecoveryStart = recoveryStartTime - Time.time;
        if (timeUntilRecoveryStart > 0)
        {
            if (enableDebugLogging)
            {
                Debug.Log($"[WebAmbush] Waiting {timeUntilRecoveryStart:F2}s before starting gradual recovery");
            }
            yield return new WaitUntil(() => Time.time >= expectedEventEndTime - movementRecoveryTime);
        }
        
        if (enableDebugLogging)
        {
            Debug.Log($"[WebAmbush] Starting gradual recovery over {movementRecoveryTime}s");
        }

        float elapsed = 0f;
        // Stops at once if BaseStats goes away, leaving speed at its last lerped value.
        while (elapsed < movementRecoveryTime && BaseStats.instance != null)
        {
            elapsed += Time.deltaTime;
            // Example: recovery 2 s, original speed 6, after 0.5 s t = 0.25 and speed = 1.5.
            float t = Mathf.Clamp01(elapsed / movementRecoveryTime);
            float newSpeed = Mathf.Lerp(0f, originalMoveSpeed, t);
            BaseStats.instance.CurrentMoveSpeed = newSpeed;
            yield return null;
        }

        // Ensure final speed is exactly original
        if (BaseStats.instance != null)
        {
            BaseStats.instance.CurrentMoveSpeed = originalMoveSpeed;
            if (enableDebugLogging)
            {
                Debug.Log($"[WebAmbush] Gradual recovery completed. Speed restored to {originalMoveSpeed}");
            }
        }
        
        movementRecoveryCoroutine = null;
    }
    
    private IEnumerator RestoreMovementAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        RestorePlayerMovement();
    }

    private void RestorePlayerMovement()
    {
        if (BaseStats.instance != null)
        {
            // Cancel any ongoing recovery
            if (movementRecoveryCoroutine != null)
            {
                StopCoroutine(movementRecoveryCoroutine);
                movementRecoveryCoroutine = null;
            }
            
            BaseStats.instance.CurrentMoveSpeed = originalMoveSpeed;
            if (enableDebugLogging)
            {
                Debug.Log($"[WebAmbush] Restored player movement speed to {originalMoveSpeed}");
            }
        }
    }

    private void PauseBasicSpawner()
    {
        if (spawnerToPause == null)
        {
            Debug.LogWarning("[WebAmbush] No BasicSpawner assigned to pause!");
            return;
        }

        // Stored so resume does not switch on a spawner that was already off before the ambush.
        wasSpawnerEnabled = spawnerToPause.enabled;
        spawnerToPause.enabled = false;

        if (enableDebugLogging)
        {
            Debug.Log($"[WebAmbush] Paused BasicSpawner {spawnerToPause.name} (was enabled: {wasSpawnerEnabled})");
        }

        // If we have a pause duration, schedule resumption
        if (spawnerPauseDuration > 0)
        {
            StartCoroutine(ResumeSpawnerAfterDelay(spawnerPauseDuration));
        }
    }

    private IEnumerator ResumeSpawnerAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        ResumeBasicSpawner();
    }

    private void ResumeBasicSpawner()
    {
        if (spawnerToPause != null && wasSpawnerEnabled)
        {
            spawnerToPause.enabled = true;
            if (enableDebugLogging)
            {
                Debug.Log($"[WebAmbush] Resumed BasicSpawner {spawnerToPause.name}");
            }
        }
    }
    
    private IEnumerator SpawnWave()
    {
        isWaveSpawning = true;
        
        if (wave.spawnableEnemies == null || wave.spawnableEnemies.Length == 0)
        {
            Debug.LogWarning("[WebAmbush] Wave has no spawnable enemies!");
            isWaveSpawning = false;
            yield break;
        }
        
        if (wave.spawnNumber <= 0)
        {
            Debug.LogWarning("[WebAmbush] Wave spawn number is 0 or negative!");
            isWaveSpawning = false;
            yield break;
        }

        float waveStartTime = Time.time;
        // waveTime 0 makes the end time equal the start, so the loop below never runs.
        float waveEndTime = waveStartTime + wave.waveTime;
        
        int enemiesToSpawn = wave.spawnNumber;
        // spawnNumber is checked above to be at least 1, so this never divides by zero.
        float spawnInterval = wave.spawnDuration / enemiesToSpawn;
        
        while (enemiesToSpawn > 0 && Time.time < waveEndTime)
        {
            // Clean up null references
            spawnedEnemies.RemoveAll(enemy => enemy == null);
            
            // Spawn 1 enemy per interval
            if (SpawnManager.Instance != null && SpawnManager.Instance.CanSpawnMore)
            {
                SpawnEnemyFromWave();
                enemiesToSpawn--;
            }
            
            yield return new WaitForSeconds(spawnInterval);
        }
        
        // Wait for cooldown if wave didn't end due to time
        if (Time.time < waveEndTime && wave.cooldownTime > 0)
        {
            yield return new WaitForSeconds(wave.cooldownTime);
        }
        
        isWaveSpawning = false;
        if (enableDebugLogging)
        {
            Debug.Log($"[WebAmbush] Wave spawning completed. Spawned {wave.spawnNumber - enemiesToSpawn} enemies");
        }
    }
    
    private void SpawnEnemyFromWave()
    {
        if (wave.spawnableEnemies == null || wave.spawnableEnemies.Length == 0)
        {
            return;
        }
        
        SpawnableEnemy selectedEnemy = SelectRandomEnemy(wave.spawnableEnemies);
        SpawnEnemyInternal(selectedEnemy);
    }
    
    private void SpawnEnemyInternal(SpawnableEnemy enemyToSpawn)
    {
        if (enemyToSpawn.enemyPrefab == null)
        {
            Debug.LogWarning("[WebAmbush] Enemy prefab is null!");
            return;
        }
        
        // Check if SpawnManager exists
        if (SpawnManager.Instance == null)
        {
            Debug.LogError("[WebAmbush] SpawnManager.Instance is null! Cannot spawn enemy.");
            return;
        }

        // Get spawn position from SpawnManager
        Vector3? spawnPosition = SpawnManager.Instance.GetSpawnPositionWithOverride(enemyToSpawn.enemyPrefab.tag, enemyToSpawn.enemyPrefab);

        // Vector3.zero is also treated as no position found, so a real spawn point at the origin
        // is skipped.
        if (!spawnPosition.HasValue || spawnPosition.Value == Vector3.zero)
        {
            if (enableDebugLogging)
            {
                Debug.LogWarning($"⚠️ Failed to find valid spawn position for {enemyToSpawn.enemyPrefab.name}");
            }
            return;
        }

        // Instantiate the enemy first
        GameObject spawnedEnemy;
        
        // Check for custom spawn override
        if (enemyToSpawn.enemyPrefab.GetComponent<CustomSpawnOverride>() != null)
        {
            // Instantiate at spawn point (invisible)
            spawnedEnemy = Instantiate(enemyToSpawn.enemyPrefab, spawnPosition.Value, Quaternion.identity);
            // Deactivated right after Instantiate, so the prefab's Awake and OnEnable have already
            // run; the coroutine runs on this object, so it keeps going while the enemy is
            // inactive.
            spawnedEnemy.SetActive(false); // Hide until animation complete
            
            // Start the sequence handler
            CustomSpawnOverride customSpawn = spawnedEnemy.GetComponent<CustomSpawnOverride>();
            StartCoroutine(customSpawn.HandleSpawnSequence(spawnPosition.Value));
        }
        else
        {
            // Normal spawn - instantiate at spawn point
            spawnedEnemy = Instantiate(enemyToSpawn.enemyPrefab, spawnPosition.Value, Quaternion.identity);
        }

        // Register with SpawnManager
        if (!SpawnManager.Instance.OnEnemySpawned(spawnedEnemy))
        {
            Destroy(spawnedEnemy);
            if (enableDebugLogging)
            {
                Debug.LogWarning($"⚠️ Global enemy limit reached, destroyed {enemyToSpawn.enemyPrefab.name}");
            }
            return;
        }

        // Track enemy death
        EnemyStats enemyStats = spawnedEnemy.GetComponent<EnemyStats>();
        if (enemyStats != null)
        {
            // The lambda captures this instance so the right enemy is removed from the list on
            // death.
            enemyStats.OnDeathEvent.AddListener(() => OnEnemyKilled(spawnedEnemy));
        }

        spawnedEnemies.Add(spawnedEnemy);

        if (enableDebugLogging)
        {
            Debug.Log($"👾 Spawned {spawnedEnemy.name} at {spawnPosition.Value}");
        }
    }

    
    private SpawnableEnemy SelectRandomEnemy(SpawnableEnemy[] enemies)
    {
        if (enemies == null || enemies.Length == 0) 
        {
            Debug.LogWarning("[WebAmbush] SelectRandomEnemy called with empty array!");
            return new SpawnableEnemy();
        }
        
        int totalWeight = 0;
        foreach (var enemy in enemies)
        {
            totalWeight += enemy.spawnWeight;
        }
        
        // All weights 0 always picks the first entry instead of rolling.
        if (totalWeight == 0) 
        {
            return enemies[0];
        }
        
        // Example: weights 3, 1 give a total of 4 and roll 0..3; rolls 0-2 pick the first and roll
        // 3 picks the second.
        int roll = Random.Range(0, totalWeight);
        foreach (var enemy in enemies)
        {
            if (roll < enemy.spawnWeight)
                return enemy;
            roll -= enemy.spawnWeight;
        }
        // Reached only if the roll outruns the sum, which negative weights can cause.
        return enemies[0];
    }
    
    private void OnEnemyKilled(GameObject enemy)
    {
        spawnedEnemies.Remove(enemy);
        if (SpawnManager.Instance != null)
        {
            SpawnManager.Instance.OnEnemyKilled(enemy);
        }
        
        if (enableDebugLogging)
        {
            Debug.Log($"💀 Enemy killed: {enemy.name}");
        }
    }

    private void RestoreStates()
    {
        // Restore player movement if frozen and we haven't started gradual recovery
        if (freezePlayerMovement && movementFreezeDuration == 0 && movementRecoveryCoroutine == null)
        {
            // Only restore immediately if we haven't started gradual recovery
            if (movementRecoveryTime == 0)
            {
                RestorePlayerMovement();
            }
        }
        
        // Resume BasicSpawner if paused and no specific duration
        if (pauseSpawner && spawnerPauseDuration == 0)
        {
            ResumeBasicSpawner();
        }
    }

    void Start()
    {
        if (startOnStart)
        {
            StartEvent();
        }
    }

    /// <summary>
    /// Undoes the freeze and spawner pause when the object is destroyed during the event or while a
    /// recovery is pending; its coroutines stop with it.
    /// </summary>
    void OnDestroy()
    {
        if (movementRecoveryCoroutine != null)
        {
            RestorePlayerMovement();
        }
        if (eventActive)
        {
            RestoreStates();
        }
    }
}
