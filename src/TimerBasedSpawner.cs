/*
 * Spawns enemies each time a countdown timer's remaining seconds fall to a moving threshold,
 * choosing one configured entry at random per wave. StartSpawning checks the setup, sets the
 * threshold to initialWait and starts TimerSpawnLoop, which polls the timer every quarter second.
 * When the threshold is reached, the loop waits, retries or skips according to
 * blockedSpawnBehavior and the base class's CanSpawnEnemies, then spawns through TrySpawnOne.
 * After a wave, the next threshold is measured from the timer's actual remaining time, so a late
 * wave pushes later ones back. An optional coroutine started in OnEnable calls StartSpawning once
 * the timer is active.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Spawner that ties spawn timing to a countdown Timer.
/// Driven by the timer's TimeRemaining (seconds left in countdown).
/// First spawn when remaining reaches initialWait (e.g. 120s left = 2 min remaining).
/// Then each next spawn when remaining drops by spawnInterval (e.g. 30s → at 90s, 60s, 30s remaining).
/// One entry is chosen at random (equal chance) each time; BaseEnemySpawner restrictions still apply.
/// </summary>
public class TimerBasedSpawner : BaseEnemySpawner
{
    /// <summary>Behavior when spawning is blocked by BaseEnemySpawner restrictions (max enemies, global cap, etc.).</summary>
    public enum BlockedSpawnBehavior
    {
        /// <summary>Wait until timer conditions are met, then spawn. No skipping — spawns when restrictions clear.</summary>
        Defer,
        /// <summary>Skip this wave and move on to the next. Next spawn when timer remaining <= threshold - interval.</summary>
        SkipAndAdvance,
        /// <summary>Never skip. Keep retrying every second until restrictions allow, then spawn.</summary>
        RetryUntilPossible
    }

    /// <summary>
    /// At spawn time, an entry with a null prefab or a spawnNumber below 1 produces no enemies and
    /// still costs one interval.
    /// </summary>
    [System.Serializable]
    public struct TimerSpawnEntry
    {
        [Tooltip("Enemy prefab to spawn.")]
        public GameObject enemyPrefab;
        [Tooltip("How many of this prefab to spawn each time this entry is chosen.")]
        [Min(1)]
        public int spawnNumber;
    }

    [Header("Timer Reference")]
    [Tooltip("Timer that drives spawn timing. Uses countdown remaining time (TimeRemaining).")]
    [SerializeField] private Timer timer;

    [Header("Timing (in seconds remaining)")]
    [Tooltip("First spawn when timer remaining is at or below this value (e.g. 120 = first spawn at 2 min left).")]
    [SerializeField] private float initialWait = 120f;
    [Tooltip("Each next spawn when remaining drops by this much (e.g. 30 = next at 90s, 60s, 30s remaining).")]
    [SerializeField] private float spawnInterval = 30f;

    [Header("Spawn Entries")]
    [Tooltip("One entry chosen at random (equal chance) each spawn. SpawnNumber of that prefab are spawned.")]
    [SerializeField] private TimerSpawnEntry[] entries = new TimerSpawnEntry[0];

    [Header("Timer spawner cap")]
    [Tooltip("Max enemies this spawner can have alive at once. Global SpawnManager cap still applies on top of this.")]
    [SerializeField] private int timerSpawnerMaxEnemies = 10;

    [Header("Blocked spawn handling")]
    [Tooltip("When BaseEnemySpawner restricts (max enemies, global cap, etc.): Defer = wait then spawn; SkipAndAdvance = skip and next at threshold - interval; RetryUntilPossible = retry every second.")]
    [SerializeField] private BlockedSpawnBehavior blockedSpawnBehavior = BlockedSpawnBehavior.Defer;

    [Header("Auto-start")]
    [Tooltip("If true, calls StartSpawning() when the Timer becomes active (countdown running). Use when this spawner is not the one assigned to GameStart.enemySpawnerScript.")]
    [SerializeField] private bool autoStartWhenTimerActive = true;

    /// <summary>
    /// Handle to the running TimerSpawnLoop, kept so StopSpawning can halt it.
    /// </summary>
    Coroutine timerSpawnCoroutine;
    /// <summary>
    /// Handle to the auto-start poll; OnEnable replaces it and OnDisable stops it.
    /// </summary>
    Coroutine autoStartCoroutine;

    /// <summary>Next spawn when remaining <= this. First spawn = initialWait; then -= spawnInterval each spawn.</summary>
    float nextSpawnAtRemaining;

    protected override void Awake()
    {
        base.Awake();
        // Assigned after base.Awake, so the inspector cap is in place once Awake ends; TrySpawnOne
        // compares CurrentEnemyCount against it.
        maxEnemiesAllowed = timerSpawnerMaxEnemies;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        if (autoStartWhenTimerActive && timer != null)
        {
            // Stops any earlier poll first, so enabling the component again never leaves two polls
            // running.
            if (autoStartCoroutine != null)
                StopCoroutine(autoStartCoroutine);
            autoStartCoroutine = StartCoroutine(AutoStartWhenTimerActive());
        }
    }

    protected override void OnDisable()
    {
        if (autoStartCoroutine != null)
        {
            StopCoroutine(autoStartCoroutine);
            autoStartCoroutine = null;
        }
        base.OnDisable();
    }

    IEnumerator AutoStartWhenTimerActive()
    {
        // Polls four times a second and stops early if the timer is removed or spawning was
        // already started elsewhere.
        while (timer != null && !timer.IsTimerActive && !isSpawning)
            yield return new WaitForSeconds(0.25f);
        // Conditions are checked again after the wait: a timer that counts up never starts
        // spawning, and an explicit stop request blocks the auto-start.
        if (timer != null && timer.IsTimerActive && !timer.IsCountingUp && !isSpawning && !stopRequested)
        {
            StartSpawning();
            if (enableDebugLogging)
                Debug.Log($"TimerBasedSpawner ({name}): Auto-started because Timer became active.");
        }
        autoStartCoroutine = null;
    }

    /// <summary>Start spawning. First spawn when timer remaining <= initialWait, then every spawnInterval decrease.</summary>
    public override void StartSpawning()
    {
        if (timer == null)
        {
            Debug.LogWarning($"TimerBasedSpawner ({name}): Timer is not assigned. Assign the Timer in the inspector.", this);
            return;
        }
        if (entries == null || entries.Length == 0)
        {
            Debug.LogWarning($"TimerBasedSpawner ({name}): No entries configured. Add at least one entry with a prefab and spawn number.", this);
            return;
        }
        // A start made while paused is dropped, not queued, so StartSpawning must be called again
        // after resuming.
        if (isPaused)
        {
            Debug.Log($"TimerBasedSpawner ({name}): Ignoring StartSpawning while paused.", this);
            return;
        }
        if (isSpawning)
        {
            if (enableDebugLogging)
                Debug.Log($"TimerBasedSpawner ({name}): Already spawning.", this);
            return;
        }

        stopRequested = false;
        isSpawning = true;
        shouldStopCurrentWave = false;
        // The threshold is set again on every start; with initialWait 120 the first wave fires
        // once 120 seconds or fewer remain.
        nextSpawnAtRemaining = initialWait; // First spawn when remaining <= initialWait
        timerSpawnCoroutine = StartCoroutine(TimerSpawnLoop());
        Debug.Log($"TimerBasedSpawner ({name}): Started. First spawn when timer remaining <={initialWait}s, then every {spawnInterval}s remaining.");
    }

    public override void StopSpawning()
    {
        if (timerSpawnCoroutine != null)
        {
            // Stopping the coroutine from outside skips the loop's own exit code, so the handle is
            // cleared here.
            StopCoroutine(timerSpawnCoroutine);
            timerSpawnCoroutine = null;
        }
        base.StopSpawning();
    }

    /// <summary>Timer's current remaining time (seconds left in countdown).</summary>
    float GetTimerRemaining()
    {
        // A return of -1 means there is no timer; the loop treats any negative value as "wait and
        // poll again".
        if (timer == null) return -1f;
        return timer.TimeRemaining;
    }

    bool IsTimerValidAndCountingDown()
    {
        return timer != null && timer.IsTimerActive && !timer.IsCountingUp;
    }

    IEnumerator TimerSpawnLoop()
    {
        while (isSpawning && !stopRequested)
        {
            if (isPaused)
            {
                yield return new WaitUntil(() => !isPaused);
                continue;
            }

            if (!IsTimerValidAndCountingDown())
            {
                yield return new WaitForSeconds(0.25f);
                continue;
            }

            float remaining = GetTimerRemaining();
            if (remaining < 0)
            {
                yield return new WaitForSeconds(0.25f);
                continue;
            }

            // For example, with a threshold of 120 and 125 seconds remaining, the loop waits 0.25
            // seconds and checks again.
            if (remaining > nextSpawnAtRemaining)
            {
                yield return new WaitForSeconds(0.25f);
                continue;
            }

            // Condition met. Check restrictions.
            switch (blockedSpawnBehavior)
            {
                case BlockedSpawnBehavior.Defer:
                    // Polls every 0.1 seconds with no time limit. It also gives up when the timer
                    // stops or stops counting down, and the check below then handles any block
                    // that remains.
                    while (!CanSpawnEnemies && isSpawning && !stopRequested && IsTimerValidAndCountingDown())
                    {
                        if (isPaused) { yield return new WaitUntil(() => !isPaused); continue; }
                        yield return new WaitForSeconds(0.1f);
                    }
                    break;

                case BlockedSpawnBehavior.RetryUntilPossible:
                    // Same as Defer but polls once a second, so a spawn can start up to a second
                    // after room frees up.
                    while (!CanSpawnEnemies && isSpawning && !stopRequested && IsTimerValidAndCountingDown())
                    {
                        if (isPaused) { yield return new WaitUntil(() => !isPaused); continue; }
                        yield return new WaitForSeconds(1f);
                    }
                    break;

                case BlockedSpawnBehavior.SkipAndAdvance:
                    if (!CanSpawnEnemies)
                    {
                        // The threshold drops from its own value, not from the actual remaining
                        // time. With a threshold of 90 it becomes 60, and if the timer is already
                        // under 60 the next pass reaches the threshold again at once.
                        nextSpawnAtRemaining -= spawnInterval;
                        if (enableDebugLogging)
                            Debug.Log($"TimerBasedSpawner: Spawn blocked, skipped. Next spawn at remaining <={nextSpawnAtRemaining}s.");
                        yield return new WaitForSeconds(0.25f);
                        continue;
                    }
                    break;
            }

            // A wait loop above may have ended because of a stop request; leaving here skips the
            // spawn.
            if (!isSpawning || stopRequested)
                yield break;
            // A block still present after waiting, for example because the timer stopped, is
            // handled like a skip.
            if (!CanSpawnEnemies)
            {
                nextSpawnAtRemaining -= spawnInterval;
                yield return new WaitForSeconds(0.25f);
                continue;
            }

            // Random.Range with int arguments excludes its upper bound, so every index in entries
            // has an equal chance.
            TimerSpawnEntry entry = entries[Random.Range(0, entries.Length)];
            if (entry.enemyPrefab == null || entry.spawnNumber < 1)
            {
                nextSpawnAtRemaining -= spawnInterval;
                yield return new WaitForSeconds(0.25f);
                continue;
            }

            int spawned = 0;
            // The loop also ends early on a stop request, so part of a wave may spawn.
            for (int i = 0; i < entry.spawnNumber && isSpawning && !stopRequested; i++)
            {
                if (isPaused)
                {
                    yield return new WaitUntil(() => !isPaused);
                    continue;
                }
                // Reaching the cap mid-wave ends the wave; the threshold is still measured from
                // the time the wave ended.
                if (!CanSpawnEnemies) break; // Hit cap mid-wave
                if (TrySpawnOne(entry.enemyPrefab))
                    spawned++;
                // Adds a 0.1 second gap between enemies of one wave, with no wait after the last
                // one.
                if (entry.spawnNumber > 1 && i < entry.spawnNumber - 1)
                    yield return new WaitForSeconds(0.1f);
            }

            if (enableDebugLogging && spawned > 0)
                Debug.Log($"TimerBasedSpawner: Spawned {spawned}x {entry.enemyPrefab.name} at remaining ~{GetTimerRemaining():F1}s.");

            remaining = GetTimerRemaining();
            // For example, a wave that ends with 88.4 seconds left and a spawnInterval of 30 makes
            // the next threshold 58.4.
            nextSpawnAtRemaining = remaining - spawnInterval; // Next spawn when remaining drops by interval
            // A negative threshold is set to -1, which any non-negative remaining time exceeds, so
            // no further wave fires during this countdown.
            if (nextSpawnAtRemaining < 0) nextSpawnAtRemaining = -1f;
            yield return new WaitForSeconds(0.25f);
        }

        // Runs only when the loop's condition ends it; a stop made from outside never reaches
        // these lines.
        timerSpawnCoroutine = null;
        isSpawning = false;
    }

    /// <summary>
    /// Returns true only when an enemy was placed and SpawnManager accepted its registration. Any
    /// failure returns false, and the caller simply does not count that enemy.
    /// </summary>
    bool TrySpawnOne(GameObject prefab)
    {
        if (SpawnManager.Instance == null)
            return false;
        Vector3? pos = SpawnManager.Instance.GetSpawnPositionWithOverride(prefab.tag, prefab, this);
        // A missing position, or one at exactly the origin, is treated as "no valid spawn point".
        if (!pos.HasValue || pos.Value == Vector3.zero)
            return false;

        Vector3 position = pos.Value;
        GameObject spawned;
        if (prefab.GetComponent<CustomSpawnOverride>() != null)
        {
            // The enemy is instantiated and then deactivated. Inactive objects cannot start
            // coroutines, so the override's sequence runs on this spawner instead.
            spawned = Instantiate(prefab, position, Quaternion.identity);
            spawned.SetActive(false);
            var spawnOverride = spawned.GetComponent<CustomSpawnOverride>();
            StartCoroutine(spawnOverride.HandleSpawnSequence(position));
        }
        else
        {
            spawned = Instantiate(prefab, position, Quaternion.identity);
        }

        EnemyStats stats = spawned.GetComponent<EnemyStats>();
        // The spawner is set on the enemy before registration, so stats already point to this
        // spawner if SpawnManager inspects them.
        if (stats != null)
            stats.SetSpawner(this);

        // A refused registration destroys the new object. The cap flag is still refreshed, since
        // the count may have changed.
        if (!SpawnManager.Instance.OnEnemySpawned(this, spawned))
        {
            Destroy(spawned);
            if (CurrentEnemyCount >= maxEnemiesAllowed)
                maxEnemiesReached = true;
            return false;
        }

        // Scaling is applied only to enemies SpawnManager accepted.
        if (enemyScaler != null && stats != null)
            enemyScaler.ApplyScaling(stats);
        if (CurrentEnemyCount >= maxEnemiesAllowed)
            maxEnemiesReached = true;
        return true;
    }
}
