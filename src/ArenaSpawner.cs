/*
 * Generates this spawner's waves in code at Awake: ten waves whose enemy count grows by a fixed
 * step, each spawning from the regular pool's weights, with one random elite added on every
 * eliteWaveInterval-th wave. StartSpawning is called from OnEnable, which Unity runs after Awake,
 * so the generated waves are already in place.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class ArenaSpawner : BaseEnemySpawner
{
    [Header("Enemy Pools")]
    [SerializeField] private List<EnemyPoolItem> regularEnemyPool;
    [SerializeField] private List<EnemyPoolItem> eliteEnemyPool;
    
    [Header("Wave Settings")]
    [SerializeField] private int baseEnemiesPerWave = 10;
    [SerializeField] private int enemyIncreasePerWave = 2;
    [SerializeField] private float waveDuration = 30f;
    [SerializeField] private int eliteWaveInterval = 5; // Spawn elite every X waves

    private int currentWaveEnemies;
    private int wavesSinceLastElite;

    protected override void Awake()
    {
        base.Awake();
        GenerateWaves();
    }

    private void GenerateWaves()
    {
        // Clear any existing waves from inspector
        List<Wave> generatedWaves = new List<Wave>();
        
        // Generate 10 waves of increasing difficulty
        currentWaveEnemies = baseEnemiesPerWave;
        
        // The count is read before it is raised, so with the defaults the ten waves hold 10, 12,
        // 14 and so on up to 28 enemies.
        for (int waveNum = 0; waveNum < 10; waveNum++)
        {
            // The cast truncates waveDuration to whole seconds, so 30.7 becomes 30 for both the
            // spawn window and the wave time.
            Wave newWave = new Wave
            {
                // Convert enemy pool to weighted spawn list
                spawnableEnemies = ConvertPoolToSpawnableEnemies(waveNum + 1),
                spawnNumber = currentWaveEnemies,
                spawnDuration = (int)waveDuration,
                cooldownTime = 5,
                waveTime = (int)waveDuration
            };


            generatedWaves.Add(newWave);
            currentWaveEnemies += enemyIncreasePerWave;
        }

        // Replaces the base class's waves array with the ten generated waves.
        waves = generatedWaves.ToArray();
    }

    private SpawnableEnemy[] ConvertPoolToSpawnableEnemies(int waveNumber)
    {
        List<SpawnableEnemy> spawnable = new List<SpawnableEnemy>();
        
        // Add regular enemies with their weights
        foreach (var enemy in regularEnemyPool)
        {
            spawnable.Add(new SpawnableEnemy
            {
                enemyPrefab = enemy.enemyPrefab,
                spawnPercentage = enemy.spawnWeight
            });
        }
        
        // Add elite enemies based on wave number intervals
        if (waveNumber % eliteWaveInterval == 0 && eliteEnemyPool.Count > 0)
        {
            // Randomly select one elite to add if on an elite wave
            var selectedElite = eliteEnemyPool[Random.Range(0, eliteEnemyPool.Count)];
            // waveNumber is 1-based, so with the default interval of 5 only waves 5 and 10 get an
            // elite. The elite is picked once, when Awake builds the waves.
            spawnable.Add(new SpawnableEnemy
            {
                enemyPrefab = selectedElite.enemyPrefab,
                spawnPercentage = 100 // Always available on elite waves
            });
        }
        
        return spawnable.ToArray();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        StartSpawning();
    }

    protected override IEnumerator SpawnEnemies(Wave wave)
    {
        Debug.Log($"🌊 Starting wave with {wave.spawnNumber} enemies");
        // There is no yield here, so this runs as a plain method: the log fires as soon as it is
        // called, and the base enumerator is returned unchanged.
        return base.SpawnEnemies(wave);
    }

    [System.Serializable]
    public class EnemyPoolItem
    {
        public GameObject enemyPrefab;
        public int tier;
        [Range(0, 100)]
        public int spawnWeight;
    }
}
