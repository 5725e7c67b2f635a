/*
 * Runs an open-ended loop that spawns one prefab per interval once StartSpawning is called. Each
 * enemy goes to a fixed point or to a position from SpawnManager, and must be accepted by
 * SpawnManager before it is kept in the local list. Every blocked pass except a pause waits a full
 * interval, so the interval is also the retry delay. The list lets the stop-and-clear methods
 * remove everything this spawner created.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Single-wave style spawner that continuously spawns one prefab on a configurable interval
/// once started (e.g. when the previous spawner's OnAllWavesCompleted fires).
/// Uses its own max enemies allowed and interval; global SpawnManager cap still applies.
/// </summary>
public class OvertimeSpawner : BaseEnemySpawner
{
    [Header("Overtime Spawn")]
    [Tooltip("Enemy prefab to spawn every interval once this spawner is started (e.g. when time runs out).")]
    [SerializeField] private GameObject enemyPrefab;
    [Tooltip("Seconds between each spawn.")]
    [SerializeField] private float spawnIntervalSeconds = 5f;
    [Tooltip("If set, spawn at this transform. Otherwise use SpawnManager for position.")]
    [SerializeField] private Transform optionalSpawnPoint;

    [Header("Overtime Spawner Limits")]
    [Tooltip("Max enemies this spawner can have alive at once. Set high (e.g. 999) for effectively unlimited; global SpawnManager cap still applies.")]
    [SerializeField] private int overtimeMaxEnemiesAllowed = 999;

    private readonly List<GameObject> spawnedEnemies = new List<GameObject>();
    private Coroutine overtimeCoroutine;

    /// <summary>
    /// Read-only list of enemies spawned by this spawner (for counting or killing all).
    /// </summary>
    public IReadOnlyList<GameObject> SpawnedEnemies => spawnedEnemies;

    protected override void Awake()
    {
        base.Awake();
        // Runs after base.Awake so the overtime limit replaces whatever value the base assigned.
        maxEnemiesAllowed = overtimeMaxEnemiesAllowed;
    }

    /// <summary>
    /// Starts the overtime loop: spawn one enemy every spawnIntervalSeconds.
    /// Overwrites the base enqueue behavior; use this for the Overtime spawner only.
    /// </summary>
    public override void StartSpawning()
    {
        if (enemyPrefab == null)
        {
            Debug.LogWarning("OvertimeSpawner: Enemy Prefab is not assigned.", this);
            return;
        }
        if (isPaused)
        {
            Debug.Log("OvertimeSpawner: Ignoring StartSpawning while paused.", this);
            return;
        }
        if (isSpawning)
        {
            Debug.Log("OvertimeSpawner: Already spawning.", this);
            return;
        }

        // Clears the stop flags left by an earlier stop so the new loop's while condition holds.
        stopRequested = false;
        isSpawning = true;
        shouldStopCurrentWave = false;
        overtimeCoroutine = StartCoroutine(OvertimeSpawnLoop());
        Debug.Log($"OvertimeSpawner: Started — spawning {enemyPrefab.name} every {spawnIntervalSeconds}s.");
    }

    public override void StopSpawning()
    {
        // Stopping the coroutine here ends any pending wait at once rather than waiting for the
        // loop to notice the flags.
        if (overtimeCoroutine != null)
        {
            StopCoroutine(overtimeCoroutine);
            overtimeCoroutine = null;
        }
        base.StopSpawning();
    }

    /// <summary>
    /// Stops this spawner and destroys all enemies it spawned. Use at end of event period.
    /// </summary>
    public void StopSpawningAndDestroyAll()
    {
        StopSpawning();
        DestroyAllSpawnedInternal(false);
    }

    /// <summary>
    /// Stops this spawner and despawns all spawned enemies with VFX. Use at end of event period.
    /// </summary>
    public void StopSpawningAndDespawnAll()
    {
        StopSpawning();
        DestroyAllSpawnedInternal(true);
    }

    private void DestroyAllSpawnedInternal(bool useDespawnVFX)
    {
        // With no manager there is nothing to notify, so enemies only get the optional effect and
        // are destroyed.
        if (SpawnManager.Instance == null)
        {
            foreach (var go in spawnedEnemies)
            {
                if (go == null) continue;
                if (useDespawnVFX)
                    DespawnVFXManager.SpawnVFX(go);
                Destroy(go);
            }
            spawnedEnemies.Clear();
            Debug.Log("OvertimeSpawner: Stopped and despawned all spawned enemies (no SpawnManager).");
            return;
        }

        // Iterating from the end keeps the remaining indices valid if notifying the manager leads
        // back to OnEnemyKilled and removes an entry.
        for (int i = spawnedEnemies.Count - 1; i >= 0; i--)
        {
            var go = spawnedEnemies[i];
            // Entries already destroyed elsewhere read as null and are skipped.
            if (go == null) continue;
            if (useDespawnVFX)
                DespawnVFXManager.SpawnVFX(go);
            SpawnManager.Instance.OnEnemyKilled(this, go);
            Destroy(go);
        }
        spawnedEnemies.Clear();
        Debug.Log(useDespawnVFX
            ? "OvertimeSpawner: Stopped and despawned all spawned enemies (with VFX)."
            : "OvertimeSpawner: Stopped and destroyed all spawned enemies.");
    }

    public override void OnEnemyKilled(GameObject enemy)
    {
        spawnedEnemies.Remove(enemy);
        base.OnEnemyKilled(enemy);
    }

    private IEnumerator OvertimeSpawnLoop()
    {
        while (isSpawning && !stopRequested)
        {
            if (isPaused)
            {
                // Waits for the unpause without adding an interval, then rechecks every condition
                // from the top.
                yield return new WaitUntil(() => !isPaused);
                continue;
            }

            if (SpawnManager.Instance == null)
            {
                yield return new WaitForSeconds(spawnIntervalSeconds);
                continue;
            }

            if (!SpawnManager.Instance.CanSpawnMore)
            {
                yield return new WaitForSeconds(spawnIntervalSeconds);
                continue;
            }

            // For a limit of 3 and a 5 s interval, spawns come at about 0, 5 and 10 s. After the
            // third the flag is set, and each pass only waits 5 s until the count drops below 3.
            if (maxEnemiesReached && CurrentEnemyCount >= maxEnemiesAllowed)
            {
                yield return new WaitForSeconds(spawnIntervalSeconds);
                continue;
            }

            Vector3 spawnPosition;
            if (optionalSpawnPoint != null)
            {
                spawnPosition = optionalSpawnPoint.position;
            }
            else
            {
                Vector3? pos = SpawnManager.Instance.GetSpawnPositionWithOverride(enemyPrefab.tag, enemyPrefab, this);
                if (pos == null || pos == Vector3.zero)
                {
                    yield return new WaitForSeconds(spawnIntervalSeconds);
                    continue;
                }
                spawnPosition = pos.Value;
            }

            GameObject spawnedEnemy;
            // The enemy is made inactive at once and its sequence runs as a coroutine on this
            // spawner, since an inactive object cannot start its own. That sequence may still move
            // or destroy the enemy after it is counted below.
            if (enemyPrefab.GetComponent<CustomSpawnOverride>() != null)
            {
                spawnedEnemy = Instantiate(enemyPrefab, spawnPosition, Quaternion.identity);
                spawnedEnemy.SetActive(false);
                var customSpawnOverride = spawnedEnemy.GetComponent<CustomSpawnOverride>();
                StartCoroutine(customSpawnOverride.HandleSpawnSequence(spawnPosition));
            }
            else
            {
                spawnedEnemy = Instantiate(enemyPrefab, spawnPosition, Quaternion.identity);
            }

            var stats = spawnedEnemy.GetComponent<EnemyStats>();
            // Enemies without EnemyStats are still spawned and registered, but get no spawner link
            // and no scaling.
            if (stats != null)
                stats.SetSpawner(this);

            // A rejected enemy is destroyed and never enters the local list or receives scaling.
            if (!SpawnManager.Instance.OnEnemySpawned(this, spawnedEnemy))
            {
                Destroy(spawnedEnemy);
                yield return new WaitForSeconds(spawnIntervalSeconds);
                continue;
            }

            spawnedEnemies.Add(spawnedEnemy);

            if (enemyScaler != null && stats != null)
                enemyScaler.ApplyScaling(stats);

            if (CurrentEnemyCount >= maxEnemiesAllowed)
                maxEnemiesReached = true;

            yield return new WaitForSeconds(spawnIntervalSeconds);
        }

        // Reached only when the while condition fails, not when StopSpawning stops the coroutine
        // directly.
        overtimeCoroutine = null;
        isSpawning = false;
    }
}
