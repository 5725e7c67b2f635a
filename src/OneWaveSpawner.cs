/*
 * Spawns the first configured wave once per SpawnWave call, one enemy at a time spread over the
 * wave's duration. It raises events when the wave starts, when it finishes spawning and, with
 * tracking on, when every tracked enemy is gone. Calling SpawnWave after a finished wave resets
 * the spawner first, and disabling the component cancels a wave in progress.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;

public class OneWaveSpawner : BaseEnemySpawner
{
    /// <summary>
    /// When tracking is off, no list is kept, GetAliveEnemyCount returns 0 and OnWaveCleared is
    /// never raised.
    /// </summary>
    [Header("Wave Completion Tracking")]
    [SerializeField] private bool trackSpawnedEnemies = true;

    public UnityEvent OnWaveCleared = new UnityEvent();
    public UnityEvent OnWaveStarted = new UnityEvent();
    public UnityEvent OnWaveCompleted = new UnityEvent();

    private List<GameObject> spawnedEnemies = new List<GameObject>();
    private bool isWaveSpawned = false;
    private Coroutine spawnCoroutine;
    private bool isWaveCleared = false;

    public void SpawnWave()
    {
        if (isSpawning)
        {
            Debug.LogWarning($"⚠️ OneWaveSpawner [{gameObject.name}] is already spawning!");
            return;
        }

        if (waves.Length == 0)
        {
            Debug.LogError($"❌ OneWaveSpawner [{gameObject.name}] has no waves configured!");
            return;
        }

        // A finished wave blocks IsReadyToSpawn, so a repeat call clears that state before
        // starting again.
        if (isWaveSpawned)
        {
            ResetSpawner();
        }

        if (trackSpawnedEnemies)
        {
            spawnedEnemies.Clear();
            isWaveCleared = false;
        }

        OnWaveStarted?.Invoke();
        spawnCoroutine = StartCoroutine(SpawnTheWave());
    }

    private IEnumerator SpawnTheWave()
    {
        isSpawning = true;
        float waveStartTime = Time.time;

        var wave = waves[0];
        int enemiesToSpawn = wave.spawnNumber;

        // For a 10 s duration and 4 enemies the gap is 2.5 s. The wait also follows the last
        // spawn, so completion comes about 10 s after the start. Max(1, …) avoids a divide by zero
        // when spawnNumber is 0, and then the wave completes at once.
        float spawnInterval = wave.spawnDuration / Mathf.Max(1, enemiesToSpawn);

        for (int i = 0; i < enemiesToSpawn; i++)
        {
            if (SpawnEnemy())
            {
                yield return new WaitForSeconds(spawnInterval);
            }
            else
            {
                Debug.LogWarning($"⚠️ Failed to spawn enemy {i + 1}/{enemiesToSpawn}. Retrying...");
                // Decrementing i repeats the same index, so placement is retried every 0.5 s with
                // no limit until each enemy is placed.
                i--;
                yield return new WaitForSeconds(0.5f);
            }
        }

        CompleteWave(waveStartTime);
    }

    private bool SpawnEnemy()
    {
        var enemyToSpawn = SelectRandomEnemy(waves[0].spawnableEnemies);

        // Get spawn position with override check
        Vector3? spawnPosition = SpawnManager.Instance.GetSpawnPositionWithOverride(
            enemyToSpawn.enemyPrefab.tag, enemyToSpawn.enemyPrefab, this);
        // A zero vector counts as no position, so an enemy is never placed exactly at the origin.
        if (spawnPosition == null || spawnPosition == Vector3.zero)
            return false;

        GameObject spawnedEnemy = Instantiate(enemyToSpawn.enemyPrefab, spawnPosition.Value, Quaternion.identity);

        // Enemies without EnemyStats are still tracked but no death listener is added, so
        // only destruction removes them.
        if (spawnedEnemy.TryGetComponent(out EnemyStats enemyStats))
        {
            // Apply scaling
            if (enemyScaler != null)
            {
                enemyScaler.ApplyScaling(enemyStats);
                Debug.Log($"🎯 Scaled enemy: {enemyStats.currentEnemyName}");
            }

            if (trackSpawnedEnemies)
            {
                spawnedEnemies.Add(spawnedEnemy);
                // The lambda captures this particular instance, so the shared handler knows which
                // enemy died.
                enemyStats.OnDeathEvent.AddListener(() => OnEnemyDied(spawnedEnemy));
            }
        }
        else if (trackSpawnedEnemies)
        {
            spawnedEnemies.Add(spawnedEnemy);
            Debug.LogWarning($"⚠️ Spawned enemy {spawnedEnemy.name} has no EnemyStats - cannot track death properly");
        }

        Debug.Log($"🕹️ Spawned {enemyToSpawn.enemyPrefab.name} at {spawnPosition.Value}");
        return true;
    }

    private void CompleteWave(float startTime)
    {
        isSpawning = false;
        // Set before the cleared check because clearing can only happen once spawning has ended.
        // Enemies killed during spawning are removed, but the wave counts as cleared only here or
        // on a later death.
        isWaveSpawned = true;
        spawnCoroutine = null;

        float completionTime = Time.time;

        OnWaveCompleted?.Invoke();

        if (trackSpawnedEnemies)
        {
            CheckWaveCleared();
        }
    }

    private void OnEnemyDied(GameObject enemy)
    {
        if (!trackSpawnedEnemies) return;

        if (spawnedEnemies.Contains(enemy))
        {
            spawnedEnemies.Remove(enemy);
            Debug.Log($"🪦 Enemy died. Remaining: {GetAliveEnemyCount()}/{spawnedEnemies.Count + GetAliveEnemyCount()}");
        }

        CheckWaveCleared();
    }

    private void CheckWaveCleared()
    {
        // isWaveCleared latches, so OnWaveCleared fires at most once per wave until a reset.
        if (isWaveCleared || !trackSpawnedEnemies) return;

        if (GetAliveEnemyCount() == 0 && isWaveSpawned)
        {
            isWaveCleared = true;
            OnWaveCleared?.Invoke();
        }
    }

    public int GetAliveEnemyCount()
    {
        if (!trackSpawnedEnemies) return 0;
        // Destroyed Unity objects compare equal to null. This sweep is what removes enemies that
        // were never wired to a death event.
        spawnedEnemies.RemoveAll(enemy => enemy == null);
        return spawnedEnemies.Count;
    }

    public bool IsWaveCleared()
    {
        return isWaveCleared;
    }

    public void ResetSpawner()
    {
        if (spawnCoroutine != null)
        {
            StopCoroutine(spawnCoroutine);
            spawnCoroutine = null;
        }

        isWaveSpawned = false;
        isSpawning = false;
        isWaveCleared = false;

        if (trackSpawnedEnemies)
        {
            spawnedEnemies.Clear();
        }
    }

    public bool IsReadyToSpawn()
    {
        // True only before the first wave or after ResetSpawner.
        return !isSpawning && !isWaveSpawned;
    }

    private void OnDisable()
    {
        ResetSpawner();
    }
}
