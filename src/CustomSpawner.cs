using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using System.Linq;

public class CustomSpawner : BaseEnemySpawner
{
    [Header("End Behavior")]
    public EndBehavior endBehavior;
    public enum EndBehavior
    {
        ResumeOriginalSpawner,
        ActivateDesignatedSpawner,
        TriggerWinCondition
    }

    public enum EndCondition
    {
        TimeExpiry,
        MiniBossDefeat,
        Both
    }

    [System.Serializable]
    public struct MiniBoss
    {
        public GameObject miniBossPrefab;
        public float spawnTime;
        public int spawnCount;
    }

    [Header("Custom Spawner Settings")]
    [SerializeField] private MiniBoss[] miniBosses;
    [SerializeField] private List<GameObject> objectsToToggle;
    [SerializeField] private float timeLimit = 300f;
    [SerializeField] private bool forceEnd = false;

    [Header("Spawner Control")]
    [SerializeField] private bool shouldPauseOtherSpawners = true;
    [Tooltip("When end condition is Defeat Miniboss: after all spawn times passed, wait this many seconds with no boss in scene before ending (safety net so player doesn't get stuck).")]
    [SerializeField] private float stuckSafetySeconds = 10f;

    [Header("Hint Settings")]
    [SerializeField] private string startHintID;
    [SerializeField] private string endHintID;
    [SerializeField] private EndCondition endCondition;

    [Header("Spawner State")]
    private bool hasCompleted = false;

    [Header("Completion Events")]
    [Tooltip("Triggered when the spawner completes its sequence (time expires or all bosses defeated)")]
    public UnityEvent onSpawnerComplete;
    [Tooltip("Triggered specifically when time expires")]
    public UnityEvent onTimeExpired;
    [Tooltip("Triggered when all mini-bosses are defeated")]
    public UnityEvent onAllMiniBossesDefeated;

    public BaseEnemySpawner designatedSpawner;
    private List<BaseEnemySpawner> pausedSpawners = new List<BaseEnemySpawner>();
    private static BaseEnemySpawner previousSpawner;

    /// <summary>Static reset for scene load; clears the active CustomSpawner count.</summary>
    public static void ResetActiveCustomSpawnerCount()
    {
        activeCustomSpawnerCount = 0;
    }

    // Track if we paused the checkpoint so we can resume it when the sequence ends
    private bool checkpointPausedByUs = false;
    // Track if we incremented activeCustomSpawnerCount so we can decrement exactly once even if OnDestroy runs later
    private bool registeredNavBlockCount = false;

    private int miniBossesDefeated = 0;
    private int totalMiniBossesSpawned = 0;
    private int totalMiniBossesToSpawn;
    private bool hasBeenTriggered = false; // Tracks if spawner has been triggered

    // Track spawner state
    private float startTime;
    private Coroutine miniBossCoroutine;
    private bool isTimeMonitoringActive = false;
    private Coroutine timeMonitorCoroutine;

    // Spawn timing tracking
    private float timeWhenAllSpawnTimesPassed = 0f; // Track when all spawn times have been exceeded
    private bool minibossSpawnFailed = false;       // Set when SpawnMiniBoss couldn't place the boss (no valid spot); used to exit on defeat condition and not wait for time limit

    private System.Collections.Generic.List<GameObject> spawnedMinibossInstances = new System.Collections.Generic.List<GameObject>(); // Tracks ALL miniboss instances (even those stuck in custom spawn sequence)
    private const float ToggleConfirmTimeout = 2f; // Max seconds to wait for object state confirmation before proceeding

    // Static count of active CustomSpawners
    private static int activeCustomSpawnerCount = 0;
    public static bool IsAnyCustomSpawnerActive => activeCustomSpawnerCount > 0;

    protected override void Awake()
    {
        base.Awake();
        
        // Make sure we have a collider set as trigger
        Collider2D collider = GetComponent<Collider2D>();
        if (collider != null)
        {
            collider.isTrigger = true;
        }
        
        // This counts every boss across all entries, and the defeat checks compare defeated kills
        // against it. With a null array the total is 0, so the defeat conditions can never
        // complete on kills.
        totalMiniBossesToSpawn = miniBosses?.Sum(mb => mb.spawnCount) ?? 0;
        
        if (miniBosses == null || miniBosses.Length == 0)
        {
            Debug.Log($"🕒 CustomSpawner [{gameObject.name}] configured with NO minibosses. Will run for {timeLimit} seconds");
        }
        else
        {
            Debug.Log($"👾 CustomSpawner [{gameObject.name}] configured with {totalMiniBossesToSpawn} total minibosses to spawn");
            
            // Calculate the time when all spawn times will have passed
            // This is the sum over all entries of spawn time + (spawn count - 1) * 2 seconds
            float lastSpawnTime = 0f;
            foreach (var miniBoss in miniBosses)
            {
                // Each entry's spawn time is added to a running total, because SpawnMiniBosses
                // waits for each entry in sequence. Every extra boss in an entry adds the 2 second
                // gap. Example: entries {5s, 3 bosses} and {10s, 1 boss} give (5 + 4) + (10 + 0) =
                // 19 seconds.
                float bossFinalSpawnTime = miniBoss.spawnTime + (Mathf.Max(0, miniBoss.spawnCount - 1) * 2f);
                lastSpawnTime += bossFinalSpawnTime;
            }
            timeWhenAllSpawnTimesPassed = lastSpawnTime;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("CustomSpawner has been triggered by player entering collider");
        // The three flags make the trigger fire only once. Enter and Stay can both arrive in the
        // same frame, so each checks before starting.
        if (other.CompareTag("Player") && !isSpawning && !hasBeenTriggered && !hasCompleted)
        {
            InitiateCustomSpawning();
        }
    }

    // Also handle if player is already in the trigger when spawner is enabled
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Player") && !isSpawning && !hasBeenTriggered && !hasCompleted)
        {
            // This covers a player who is already standing inside the collider when it is enabled,
            // because Enter never fires in that case.
            Debug.Log($"🔍 Trigger check - hasCompleted: {hasCompleted}");
            InitiateCustomSpawning();
        }
    }

    private void Update()
    {
        // Once the end sequence is running, the alive-count check must not start a second end.
        if (isHandlingEnd)
        {
            return;
        }

        // Define mini boss defeat or both condition ending check here
        if (!hasBeenTriggered || !isSpawning)
        {
            return;
        }

        // Skip the boss-defeat check when no miniboss waves are configured.
        if (totalMiniBossesToSpawn == 0)
        {
            return;
        }

        if (endCondition != EndCondition.MiniBossDefeat && endCondition != EndCondition.Both)
        {
            return;
        }

        // Don't end the sequence until at least one miniboss has been spawned.
        if (totalMiniBossesSpawned == 0)
        {
            // The instance list is empty before the first spawn, so an alive count of 0 here would
            // end the encounter at once.
            return;
        }

        // Count surviving miniboss instances and remove destroyed ones
        int aliveCount = 0;
        // The loop walks backwards so that RemoveAt does not skip entries. Destroyed Unity objects
        // compare equal to null.
        for (int i = spawnedMinibossInstances.Count - 1; i >= 0; i--)
        {
            if (spawnedMinibossInstances[i] != null)
            {
                aliveCount++;
            }
            else
            {
                // Instances disabled during a custom spawn sequence are still counted as alive.
                // The check therefore does not end while a boss is mid-intro.
                spawnedMinibossInstances.RemoveAt(i);
            }
        }

        // All spawned miniboss instances are gone.
        if (aliveCount == 0 && totalMiniBossesSpawned >= totalMiniBossesToSpawn
            && (endCondition != EndCondition.Both || Time.time - startTime >= timeLimit))
        {
            // This ends the encounter once every boss has spawned and every tracked instance is
            // gone, even if the OnDeath counts were missed. Under Both it also waits for the time limit.
            Debug.Log("🔍 CustomSpawner: all miniboss instances destroyed (aggressive check) - triggering end workflow");
            StopAllSpawning();
            StartCoroutine(HandleSpawnerEnd());
        }
    }

    // Public method to manually start spawning
    public void StartCustomSpawning()
    {
        if (!isSpawning && !hasBeenTriggered && !hasCompleted)
        {
            Debug.Log("CustomSpawner manually started via StartCustomSpawning()");
            InitiateCustomSpawning();
        }
        else
        {
            Debug.LogWarning($"CustomSpawner cannot start - isSpawning: {isSpawning}, hasBeenTriggered: {hasBeenTriggered}, hasCompleted: {hasCompleted}");
        }
    }

    public void ForceEndSpawner()
    {
        forceEnd = true;
        Debug.Log("🛑 ForceEnd set to true - spawner will end on next check");
    }

    private void InitiateCustomSpawning()
    {
        if (hasBeenTriggered)
        {
            Debug.Log("⚠️ Custom spawner already triggered, ignoring request");
            return;
        }
        
        // Any earlier ForceEndSpawner call is cleared, so it cannot end this run before it starts.
        forceEnd = false;
        
        // Show start hint if available
        if (!string.IsNullOrEmpty(startHintID) && HintSystem.Instance != null)
        {
            HintSystem.Instance.ShowHint(startHintID);
            Debug.Log($"💡 Showing start hint: {startHintID}");
        }

        if (shouldPauseOtherSpawners)
        {
            PauseOtherSpawners();
        }
        ToggleObjects(true);

        // startTime must be set before MonitorTimeLimit starts, because every elapsed-time check
        // reads it. SpawnAllWaves resets it again.
        startTime = Time.time;
        minibossSpawnFailed = false;
        spawnedMinibossInstances.Clear();

        Debug.Log($"⏱️ Custom spawner started at {startTime:F2}, will end at {startTime + timeLimit:F2}");

        // Start time monitoring coroutine
        isTimeMonitoringActive = true;
        // The monitor has to be running before the spawning starts, so that forceEnd and the
        // safety nets are watched from the first frame.
        timeMonitorCoroutine = StartCoroutine(MonitorTimeLimit());

        // Start spawning
        StartSpawning();

        // Start miniboss coroutine
        miniBossCoroutine = StartCoroutine(SpawnMiniBosses());

        // Pause checkpoint movement while the sequence is running
        if (CheckpointManager.Instance != null)
        {
            CheckpointManager.Instance.PauseCheckpoint();
            checkpointPausedByUs = true;
            Debug.Log("🔒 Checkpoints paused during custom spawn sequence");
        }

        // The count is raised only here and paired with registeredNavBlockCount.
        // ResumeCheckpointIfWePausedIt then lowers it exactly once on any exit path.
        activeCustomSpawnerCount++;
        registeredNavBlockCount = true;
        hasBeenTriggered = true;
    }

    protected override IEnumerator SpawnAllWaves()
    {
        // The clock is restarted here, so time is measured from the start of the wave loop and not
        // from the trigger.
        startTime = Time.time;
        
        while (isSpawning)
        {
            // Each pass runs one full base wave cycle, then checks the end rules again after a 0.1
            // second pause.
            if (ShouldEndSpawning())
            {
                float finalElapsedTime = Time.time - startTime;
                Debug.Log($"⏰ Ending spawn sequence at {finalElapsedTime:F2}/{timeLimit} seconds");
                break;
            }

            // Get spawn position and spawn enemy
            yield return base.SpawnAllWaves();

            yield return new WaitForSeconds(0.1f);
        }

        // Start the spawner end sequence and don't proceed until it's complete
        yield return StartCoroutine(HandleSpawnerEnd());
    }

    private IEnumerator MonitorTimeLimit()
    {
        while (isTimeMonitoringActive)
        {
            if (forceEnd)
            {
                Debug.Log("🛑 ForceEnd detected in MonitorTimeLimit - ending spawner");
                // The handle is cleared before StopAllSpawning, so StopCoroutine is not called on
                // this same coroutine while it is still running.
                timeMonitorCoroutine = null;
                StopAllSpawning();
                StartCoroutine(HandleSpawnerEnd());
                break;
            }
            
            float elapsedTime = Time.time - startTime;
            
            // Safety net: defeat condition but spawn already failed (e.g. no valid spot for miniboss) — end so player isn't stuck
            bool waitsForMinibossDefeat = endCondition == EndCondition.MiniBossDefeat || endCondition == EndCondition.Both;
            // A failed boss spawn means the kill count can never be reached. Without this check,
            // the defeat conditions would keep the player locked in the area.
            if (waitsForMinibossDefeat && minibossSpawnFailed)
            {
                Debug.Log("🛑 Safety net: miniboss spawn failed with defeat condition - ending spawner so player isn't stuck.");
                timeMonitorCoroutine = null;
                StopAllSpawning();
                StartCoroutine(HandleSpawnerEnd());
                break;
            }

            // Safety net: defeat condition but no miniboss ever spawned once all spawn times
            // plus the safety buffer have passed.
            if (waitsForMinibossDefeat && miniBosses != null && miniBosses.Length > 0
                && elapsedTime >= timeWhenAllSpawnTimesPassed + stuckSafetySeconds
                && totalMiniBossesSpawned == 0)
            {
                Debug.Log($"🛑 Safety net: defeat condition but no miniboss spawned after {(timeWhenAllSpawnTimesPassed + stuckSafetySeconds):F0}s - ending spawner so player isn't stuck.");
                timeMonitorCoroutine = null;
                StopAllSpawning();
                StartCoroutine(HandleSpawnerEnd());
                break;
            }
            
            // When end condition is MiniBossDefeat or Both, skip the time-limit ending path.
            if (endCondition == EndCondition.MiniBossDefeat || endCondition == EndCondition.Both)
            {
                // Still check for force end but don't end on time expiry
                yield return new WaitForSeconds(0.1f);
                continue;
            }
            
            if (elapsedTime >= timeLimit)
            {
                Debug.Log($"⏰ Time limit reached: {elapsedTime:F2}/{timeLimit} seconds");
                timeMonitorCoroutine = null;
                StopAllSpawning();
                StartCoroutine(HandleSpawnerEnd());
                break;
            }
            
            yield return new WaitForSeconds(0.1f);
        }
        
        timeMonitorCoroutine = null;
    }

    private bool ShouldEndSpawning()
    {
        if (forceEnd)
        {
            Debug.Log("🛑 ForceEnd is true - ending spawner immediately");
            return true;
        }

        float elapsedTime = Time.time - startTime;
        bool hasReachedTimeLimit = elapsedTime >= timeLimit;
        // When no bosses are configured this is trivially true (0 >= 0). The branch for a missing
        // miniBosses array returns before this value is used.
        bool hasDefeatedAllBosses = miniBossesDefeated >= totalMiniBossesToSpawn;
        bool waitsForMinibossDefeat = endCondition == EndCondition.MiniBossDefeat || endCondition == EndCondition.Both;

        // Safety net: defeat condition but spawn already failed — end so player isn't stuck
        if (waitsForMinibossDefeat && minibossSpawnFailed)
        {
            return true;
        }

        // Safety net: defeat condition but no miniboss ever spawned.
        // We only bother checking once the initial spawn-time window plus the safety buffer has passed.
        if (waitsForMinibossDefeat && miniBosses != null && miniBosses.Length > 0
            && elapsedTime >= timeWhenAllSpawnTimesPassed + stuckSafetySeconds
            && totalMiniBossesSpawned == 0)
        {
            return true;
        }

        // If no minibosses are configured, just end on time expiry
        if (miniBosses == null || miniBosses.Length == 0)
        {
            return hasReachedTimeLimit;
        }
        
        switch (endCondition)
        {
            case EndCondition.TimeExpiry:
                if (hasReachedTimeLimit)
                {
                    Debug.Log($"⏰ Time limit reached: {elapsedTime:F2}/{timeLimit} seconds");
                    return true;
                }
                break;
                
            case EndCondition.MiniBossDefeat:
                if (hasDefeatedAllBosses)
                {
                    Debug.Log($"👑 All bosses defeated: {miniBossesDefeated}/{totalMiniBossesToSpawn}");
                    return true;
                }
                break;
                
            case EndCondition.Both:
                // Under Both, ShouldEndSpawning needs the time limit and all kills together.
                // Update also waits for the time limit under Both.
                if (hasReachedTimeLimit && hasDefeatedAllBosses)
                {
                    Debug.Log($"🎯 Both conditions met - Time: {elapsedTime:F2}/{timeLimit}, Bosses: {miniBossesDefeated}/{totalMiniBossesToSpawn}");
                    return true;
                }
                break;
        }
        return false;
    }

    private IEnumerator SpawnMiniBosses()
    {
        if (miniBosses == null || miniBosses.Length == 0)
            yield break;

        foreach (MiniBoss miniBoss in miniBosses)
        {
            // spawnTime is a delay after the previous entry finished, not an absolute time. This
            // matches the running sum in Awake.
            yield return new WaitForSeconds(miniBoss.spawnTime);

            // The loop is cut short when the encounter is ending, so no new bosses appear during
            // cleanup.
            for (int i = 0; i < miniBoss.spawnCount && !ShouldEndSpawning(); i++)
            {
                SpawnMiniBoss(miniBoss);
                yield return new WaitForSeconds(2f);
            }
        }
    }

    private void SpawnMiniBoss(MiniBoss miniBoss)
    {
        if (miniBoss.miniBossPrefab == null)
        {
            Debug.LogError("❌ MiniBoss prefab is null! Cannot spawn.");
            // A null prefab counts as a failed spawn, which triggers the defeat-condition safety
            // nets.
            minibossSpawnFailed = true;
            return;
        }
        
        // Use position override system if available for miniboss spawning
        Vector3? spawnPosition = SpawnManager.Instance?.GetSpawnPositionWithOverride(miniBoss.miniBossPrefab.tag, miniBoss.miniBossPrefab);
        
        // Vector3.zero is treated as "no position" on both the override path and the fallback
        // path. A real spawn exactly at the origin is therefore rejected.
        if (spawnPosition == null || spawnPosition.Value == Vector3.zero)
        {
            // Fallback: try to get a position using alternative methods
            Debug.LogWarning($"⚠️ Failed to find valid spawn position for mini-boss {miniBoss.miniBossPrefab.name}. Attempting fallback spawn at origin.");
            
            // Try to get position near the player or camera as fallback
            Vector3 fallbackPosition = GetFallbackSpawnPosition();
            spawnPosition = fallbackPosition;
            
            if (spawnPosition.Value == Vector3.zero)
            {
                Debug.LogError($"❌ Failed to get fallback spawn position for mini-boss {miniBoss.miniBossPrefab.name}. Skipping spawn.");
                minibossSpawnFailed = true;
                return;
            }
        }

        Vector3 finalSpawnPosition = spawnPosition.Value;
        GameObject spawnedBoss = Instantiate(miniBoss.miniBossPrefab, finalSpawnPosition, Quaternion.identity);
        spawnedMinibossInstances.Add(spawnedBoss);
        
        // Handle per-prefab custom spawn sequences
        CustomSpawnOverride spawnOverride = spawnedBoss.GetComponent<CustomSpawnOverride>();
        if (spawnOverride != null)
        {
            // The boss stays inactive while its intro plays. It is wired up by SetupMiniBoss only
            // after HandleSpawnSequence has finished.
            spawnedBoss.SetActive(false);
            StartCoroutine(HandleCustomSpawnSequence(spawnedBoss, spawnOverride, finalSpawnPosition));
        }
        else
        {
            SetupMiniBoss(spawnedBoss);
        }
        
        // This is counted at instantiation time. If the boss dies during its intro,
        // HandleCustomSpawnSequence decrements it again.
        totalMiniBossesSpawned++;
        Debug.Log($"🦹 Mini-Boss spawned ({totalMiniBossesSpawned}/{totalMiniBossesToSpawn}) at position {finalSpawnPosition}");
    }

    private Vector3 GetFallbackSpawnPosition()
    {
        // Try to spawn near the player first
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            // The boss is placed at a random offset of up to 5 units on each axis. z is fixed at
            // -1.
            Vector3 playerPos = player.transform.position;
            // Spawn at a random offset around the player
            return new Vector3(
                playerPos.x + Random.Range(-5f, 5f),
                playerPos.y + Random.Range(-5f, 5f),
                -1f
            );
        }
        
        // Fallback to camera center if no player
        Camera mainCamera = Camera.main;
        if (mainCamera != null)
        {
            return new Vector3(mainCamera.transform.position.x, mainCamera.transform.position.y, -1f);
        }
        
        // Last resort: return zero (will cause spawn to be skipped)
        return Vector3.zero;
    }

    private IEnumerator HandleCustomSpawnSequence(GameObject spawnedBoss, CustomSpawnOverride spawnOverride, Vector3 initialPosition)
    {
        yield return spawnOverride.HandleSpawnSequence(initialPosition);

        // If the boss was destroyed during the custom spawn sequence, don't count it as spawned.
        if (spawnedBoss == null)
        {
            // Prune any other stale entries just in case.
            spawnedMinibossInstances.RemoveAll(g => g == null);
            Debug.LogWarning("⚠️ Mini-boss was destroyed during custom spawn sequence. Spawn failed.");
            // This undoes the increment made in SpawnMiniBoss and marks the spawn as failed, so
            // the defeat safety nets end the encounter.
            totalMiniBossesSpawned--;
            minibossSpawnFailed = true;
            yield break;
        }

        SetupMiniBoss(spawnedBoss);
    }

    private void SetupMiniBoss(GameObject spawnedBoss)
    {
        if (spawnedBoss == null) return;
        
        EnemyStats enemyStats = spawnedBoss.GetComponent<EnemyStats>();
        if (enemyStats != null)
        {
            enemyStats.SetSpawner(this);
            // A kill is counted only for bosses that have EnemyStats. A boss without it can only
            // end the encounter through the alive-instance check in Update.
            enemyStats.OnDeathEvent.AddListener(() => OnMiniBossDefeated());
            
            if (enemyScaler != null)
            {
                enemyScaler.ApplyScaling(enemyStats);
            }
        }
        
        // Register the newly spawned miniboss with SpawnManager so enemy count is accurate
        if (SpawnManager.Instance != null)
        {
            SpawnManager.Instance.OnEnemySpawned(spawnedBoss);
        }
    }

    // Track if we're in the process of ending to prevent multiple calls
    private bool isHandlingEnd = false;

    private IEnumerator HandleSpawnerEnd()
    {
        if (isHandlingEnd)
        {
            yield break;
        }
        // The flag is set before the first yield, so concurrent callers from the monitor, Update
        // and defeat paths exit early. It is never reset, because the object is destroyed
        // afterwards.
        isHandlingEnd = true;

        // Make sure ALL spawning has stopped before proceeding
        StopAllSpawning();
        yield return new WaitForSeconds(1f);

        hasCompleted = true;
        // hasCompleted is set before the events fire, so any trigger callbacks that arrive during
        // the waits cannot restart the encounter.
        hasBeenTriggered = true;
        onSpawnerComplete?.Invoke();
        Debug.Log("🎯 Spawner complete event triggered");
        yield return new WaitForSeconds(0.1f);

        // This is measured from the last startTime assignment, so it can fire together with
        // onAllMiniBossesDefeated.
        if (Time.time - startTime >= timeLimit)
        {
            onTimeExpired?.Invoke();
            Debug.Log("⏰ Time expired event triggered");
            yield return new WaitForSeconds(0.1f);
        }

        // The totalMiniBossesToSpawn > 0 check stops the 0 >= 0 case from reporting a defeat when
        // no bosses were configured.
        if (miniBossesDefeated >= totalMiniBossesToSpawn && totalMiniBossesToSpawn > 0)
        {
            onAllMiniBossesDefeated?.Invoke();
            Debug.Log("👑 All mini-bosses defeated event triggered");
            yield return new WaitForSeconds(0.1f);
        }

        Debug.Log("🏁 Spawner completed. Preparing for cleanup...");

        // Double check that spawning has actually stopped
        if (isSpawning || timeMonitorCoroutine != null || miniBossCoroutine != null)
        {
            Debug.LogWarning("⚠️ Spawning activities still detected, forcing stop...");
            StopAllSpawning();
            yield return new WaitForSeconds(0.5f);
        }

        // Show end hint if available
        if (!string.IsNullOrEmpty(endHintID) && HintSystem.Instance != null)
        {
            HintSystem.Instance.ShowHint(endHintID);
            yield return new WaitForSeconds(0.1f);
        }

        switch (endBehavior)
        {
            case EndBehavior.ResumeOriginalSpawner:
                if (shouldPauseOtherSpawners)
                {
                    Debug.Log("🔄 Preparing to resume original spawners...");
                    // This waits until StopAllSpawning has cleared isSpawning, so the paused
                    // spawners do not run alongside this one.
                    yield return new WaitUntil(() => !isSpawning);
                    ResumePausedSpawners();
                    yield return new WaitForSeconds(0.1f);
                }
                break;
                    
            case EndBehavior.ActivateDesignatedSpawner:
                if (designatedSpawner != null)
                {
                    Debug.Log($"🎯 Preparing to start designated spawner: {designatedSpawner.name}");
                    yield return new WaitUntil(() => !isSpawning);
                    designatedSpawner.StartSpawning();
                    yield return new WaitForSeconds(0.1f);
                }
                else
                {
                    Debug.LogWarning("⚠️ No designated spawner assigned!");
                }
                break;
                    
            case EndBehavior.TriggerWinCondition:
                if (WinCondition.Instance != null)
                {
                    Debug.Log("🏆 Triggering win condition...");
                    WinCondition.Instance.TriggerWin();
                    yield return new WaitForSeconds(0.1f);
                }
                break;
        }

        ToggleObjects(false);

        // Wait for ToggleObjects to actually apply, up to a timeout.
        float confirmStart = Time.time;
        // This waits up to ToggleConfirmTimeout (2s) for every non-null object to become inactive
        // in the hierarchy. After that it continues anyway.
        while (!AreObjectsToggledToTarget(false) && Time.time - confirmStart < ToggleConfirmTimeout)
        {
            yield return null;
        }
        if (!AreObjectsToggledToTarget(false))
        {
            Debug.LogWarning("⚠️ CustomSpawner: toggle confirmation timed out; proceeding anyway.");
        }

        // This runs before Destroy, so OnDestroy sees hasCompleted and skips a second release.
        ResumeCheckpointIfWePausedIt();

        ResetSpawnerState();

        Debug.Log("✅ All cleanup completed. Destroying spawner...");
        yield return new WaitForSeconds(0.1f);
        Destroy(this.gameObject);
    }

    // Releases the checkpoint lock the spawner grabbed in InitiateCustomSpawning and pairs
    // the earlier active-count increment. Safe to call from paths that might run more
    // than once (HandleSpawnerEnd + OnDisable/OnDestroy) because we only act when the flags are set.
    private void ResumeCheckpointIfWePausedIt()
    {
        if (registeredNavBlockCount)
        {
            registeredNavBlockCount = false;
            // The count is never allowed below zero, because ResetActiveCustomSpawnerCount may
            // already have cleared it on scene load.
            if (activeCustomSpawnerCount > 0) activeCustomSpawnerCount--;
        }

        // Resume whenever WE paused the checkpoint, regardless of how many
        // other CustomSpawners are still active.
        if (!checkpointPausedByUs) return;
        checkpointPausedByUs = false;

        if (CheckpointManager.Instance != null)
        {
            // This resumes once for each pause this spawner made, even while other CustomSpawners
            // are still active.
            CheckpointManager.Instance.ResumeCheckpoint();
            Debug.Log("🔓 Checkpoints resumed after custom spawn sequence");
        }
    }

    private void ResetSpawnerState()
    {
        // Reset counters
        miniBossesDefeated = 0;
        totalMiniBossesSpawned = 0;
        
        // Reset coroutines
        isTimeMonitoringActive = false;
        if (timeMonitorCoroutine != null)
        {
            StopCoroutine(timeMonitorCoroutine);
            timeMonitorCoroutine = null;
        }
        
        if (miniBossCoroutine != null)
        {
            StopCoroutine(miniBossCoroutine);
            miniBossCoroutine = null;
        }

        Debug.Log("🔄 Custom Spawner state reset completed");
    }

    private void PauseOtherSpawners()
    {
        // Clear previous list
        pausedSpawners.Clear();
        
        // Stop all active spawners except this one
        BaseEnemySpawner[] allSpawners = FindObjectsOfType<BaseEnemySpawner>();
        
        // Only BasicEnemySpawner and ProximitySpawner instances are paused and remembered. Other
        // spawner types keep running.
        foreach (BaseEnemySpawner spawner in allSpawners)
        {
            if (spawner != this)
            {
                // Only track BasicEnemySpawner and ProximitySpawner types
                if (spawner is BasicEnemySpawner || spawner is ProximitySpawner)
                {
                    Debug.Log($"🔒 Attempting to pause spawner: {spawner.name}");
                    
                    // First stop any active spawning
                    if (spawner.IsSpawning)
                    {
                        // Active spawning is stopped before the pause, so the pause does not land
                        // on top of a running wave.
                        spawner.StopSpawning();
                    }
                    
                    // Then pause the spawner
                    spawner.PauseSpawning();
                    
                    // Add to our tracking list
                    pausedSpawners.Add(spawner);
                    
                    Debug.Log($"✅ Successfully paused spawner: {spawner.name}");
                }
            }
        }
        
        Debug.Log($"📊 Total spawners paused: {pausedSpawners.Count}");
    }

    private void ResumePausedSpawners()
    {
        Debug.Log($"🔓 Resuming {pausedSpawners.Count} paused spawners");
        
        foreach (BaseEnemySpawner spawner in pausedSpawners)
        {
            // A paused spawner may have been destroyed during the encounter, so null entries are
            // skipped.
            if (spawner != null)
            {
                Debug.Log($"▶️ Resuming spawner: {spawner.name}");
                spawner.ResumeSpawning();
            }
        }
        
        pausedSpawners.Clear();
    }

    private void ToggleObjects(bool enable)
    {
        if (objectsToToggle == null) return;
        
        // Toggle each object
        foreach (GameObject obj in objectsToToggle)
        {
            if (obj != null)
                obj.SetActive(enable);
        }
    }

    private bool AreObjectsToggledToTarget(bool targetActive)
    {
        if (objectsToToggle == null || objectsToToggle.Count == 0) return true;

        foreach (GameObject obj in objectsToToggle)
        {
            if (obj == null) continue;
            // Null entries are ignored. An object whose parent is inactive already counts as off,
            // because activeInHierarchy is false.
            if (obj.activeInHierarchy != targetActive) return false;
        }
        return true;
    }

    public void OnMiniBossDefeated()
    {
        miniBossesDefeated++;
        Debug.Log($"👑 Mini-Boss defeated! ({miniBossesDefeated}/{totalMiniBossesToSpawn})");
        
        // Handle ForceEnd separately
        if (forceEnd)
        {
            Debug.Log("🛑 ForceEnd is true - ending spawner immediately");
            StopAllSpawning();
            StartCoroutine(HandleSpawnerEnd());
            return;
        }

        // For MiniBossDefeat end condition, when all bosses are defeated, end immediately
        if (endCondition == EndCondition.MiniBossDefeat && miniBossesDefeated >= totalMiniBossesToSpawn)
        {
            Debug.Log("🏆 All mini-bosses defeated! Initiating end sequence...");
            StopAllSpawning();
            StartCoroutine(HandleSpawnerEnd());
        }
    }

    public override void StopSpawning()
    {
        // Call base stop spawning to handle basic cleanup
        base.StopSpawning();
        
        // Stop our custom coroutines if they're running
        isTimeMonitoringActive = false;
        
        if (timeMonitorCoroutine != null)
        {
            StopCoroutine(timeMonitorCoroutine);
            timeMonitorCoroutine = null;
        }
        
        if (miniBossCoroutine != null)
        {
            StopCoroutine(miniBossCoroutine);
            miniBossCoroutine = null;
        }
        
        // Toggle off our custom objects
        ToggleObjects(false);
    }

    // Ensure all coroutines are stopped when stopping spawning
    private void StopAllSpawning()
    {
        // Stop all coroutines regardless of main flags
        StopSpawning();
        
        // Specifically stop miniboss coroutine if it's still running
        if (miniBossCoroutine != null)
        {
            // The boss coroutine is stopped once more here, because StopSpawning can be
            // overridden. This keeps the loop from spawning after the end.
            StopCoroutine(miniBossCoroutine);
            miniBossCoroutine = null;
        }
        
        // Force flags to false
        isSpawning = false;
    }

    private void OnEnable()
    {
        base.OnEnable();
        Debug.Log($"🟢 CustomSpawner [{gameObject.name}] ENABLED.");
    }
    
    private void OnDisable()
    {
        base.OnDisable();
        
        // Safety net: if we paused the checkpoint but never reached a clean end (e.g. scene
        // unload or the spawner being removed mid-sequence), release the lock so checkpoints
        // don't stay frozen.
        if (hasBeenTriggered && !hasCompleted)
        {
            ResumeCheckpointIfWePausedIt();
        }
        
        Debug.Log($"🔴 CustomSpawner [{gameObject.name}] DISABLED.");
    }
    
    private void OnDestroy()
    {
        // Same safety net for the case where the spawner is destroyed before a clean end.
        if (hasBeenTriggered && !hasCompleted)
        {
            ResumeCheckpointIfWePausedIt();
        }
    }

    protected override void HandleSuspend(string caller)
    {
        Debug.Log($"🛑 CustomSpawner [{gameObject.name}] received suspend from {caller}");
        base.HandleSuspend(caller);
    }
    
    protected override void HandleResume(string caller)
    {
        Debug.Log($"▶️ CustomSpawner [{gameObject.name}] received resume from {caller}");
        base.HandleResume(caller);
    }

    // Ensure time monitoring is properly suspended
    public override void PauseSpawning()
    {
        base.PauseSpawning();
        
        if (timeMonitorCoroutine != null)
        {
            Debug.Log($"⏸️ Pausing time monitoring for {gameObject.name}");
            // Clearing the flag makes MonitorTimeLimit leave its loop and clear its handle;
            // ResumeSpawning starts it again.
            isTimeMonitoringActive = false;
        }
    }
    
    // Ensure time monitoring resumes properly
    public override void ResumeSpawning()
    {
        base.ResumeSpawning();
        
        // A monitor loop that left while paused is started again.
        if (!isTimeMonitoringActive && hasBeenTriggered && !isHandlingEnd)
        {
            Debug.Log($"▶️ Resuming time monitoring for {gameObject.name}");
            isTimeMonitoringActive = true;
            if (timeMonitorCoroutine == null)
            {
                timeMonitorCoroutine = StartCoroutine(MonitorTimeLimit());
            }
        }
    }
}
