/*
 * Spawns copies of a prefab around this object for a fixed lifetime, then destroys only itself and
 * leaves the copies in the scene. Start places one copy at the center and starts a coroutine that,
 * every interval, places a batch of copies on a circle whose radius grows by a fixed step per copy
 * up to a cap. Each copy's direction is either uniform or aimed at the object tagged Player, with
 * a bias that rises every frame. Update counts the lifetime down and at zero calls DestroyAll,
 * whose isActive flag and the timer are both watched by the coroutine.
 */
using UnityEngine;
using System.Collections.Generic;

public class OutwardSpawner : MonoBehaviour
{
    [Header("Prefab Settings")]
    [Tooltip("The prefab to spawn")]
    [SerializeField] private GameObject prefabToSpawn;
    
    [Header("Spawn Settings")]
    [Tooltip("Time between spawns (in seconds)")]
    [SerializeField] private float spawnInterval = 0.5f;
    
    [Tooltip("Initial spawn radius from center")]
    [SerializeField] private float initialRadius = 1f;
    
    [Tooltip("How much the radius increases per spawn")]
    [SerializeField] private float radiusIncrement = 0.5f;
    
    [Tooltip("Maximum spawn radius")]
    [SerializeField] private float maxRadius = 20f;
    
    [Tooltip("Number of prefabs to spawn per interval")]
    [SerializeField] private int spawnsPerInterval = 1;
    
    [Header("Player Aggression Settings")]
    [Tooltip("How much to bias spawning towards player (0 = no bias, 1 = always towards player)")]
    [Range(0f, 1f)]
    [SerializeField] private float playerBiasStrength = 0.5f;
    
    [Tooltip("How much the player bias increases over time (per second)")]
    [SerializeField] private float playerBiasGrowthRate = 0.1f;
    
    [Tooltip("Maximum player bias strength")]
    [Range(0f, 1f)]
    [SerializeField] private float maxPlayerBias = 0.9f;
    
    [Header("Timer Settings")]
    [Tooltip("Duration before destroying this object (in seconds). Spawned prefabs will remain.")]
    [SerializeField] private float timerDuration = 10f;
    
    [Header("Debug")]
    [SerializeField] private bool enableDebugLogging = false;
    
    private List<GameObject> spawnedPrefabs = new List<GameObject>();
    /// <summary>
    /// Distance for the next outward spawn; it starts at initialRadius and is raised after each
    /// outward spawn (1, 1.5, 2, ...) until capped at maxRadius, which takes 38 spawns with the
    /// defaults.
    /// </summary>
    private float currentRadius;
    /// <summary>
    /// Acts both as the chance of aiming at the player and as the tightness of that aim; Update
    /// grows it up to maxPlayerBias.
    /// </summary>
    private float currentPlayerBias;
    private float timer;
    private bool isActive = true;
    private GameObject playerObject;
    private Coroutine spawnCoroutine;

    void Start()
    {
        // Validate that prefab is assigned
        if (prefabToSpawn == null)
        {
            Debug.LogError($"OutwardSpawner on {gameObject.name}: Prefab to spawn is not assigned!");
            // Disabling the component stops Update and skips the coroutine, so the countdown never
            // runs and the object only goes away through TriggerDestruction or an outside Destroy.
            enabled = false;
            return;
        }

        // Find player object
        playerObject = GameObject.FindGameObjectWithTag("Player");
        // The lookup runs once, so a player created later is never found and every spawn stays
        // random.
        if (playerObject == null)
        {
            Debug.LogWarning($"OutwardSpawner on {gameObject.name}: Player object not found! Player bias will not work.");
        }

        // Initialize variables
        currentRadius = initialRadius;
        currentPlayerBias = playerBiasStrength;
        timer = timerDuration;
        
        // Spawn first prefab immediately
        SpawnPrefabAtPosition(transform.position);
        
        // Start spawn coroutine
        spawnCoroutine = StartCoroutine(ContinuousSpawn());
        
        if (enableDebugLogging)
        {
            Debug.Log($"OutwardSpawner on {gameObject.name}: Started with timer duration {timerDuration}s");
        }
    }

    void Update()
    {
        // Destroy takes effect at the end of the frame, so this guard stops further counting after
        // teardown. Bias example: 0.5 plus 0.1 per second reaches the 0.9 cap after 4 seconds.
        if (!isActive) return;

        // Update timer
        timer -= Time.deltaTime;

        // Update player bias (growing aggression)
        currentPlayerBias = Mathf.Min(currentPlayerBias + (playerBiasGrowthRate * Time.deltaTime), maxPlayerBias);

        // Check if timer expired
        if (timer <= 0f)
        {
            DestroyAll();
        }
    }

    private System.Collections.IEnumerator ContinuousSpawn()
    {
        // The wait comes first, so the first outward batch arrives one interval after the center
        // spawn from Start.
        while (isActive && timer > 0f)
        {
            yield return new WaitForSeconds(spawnInterval);
            
            // Rechecked after the wait because the lifetime may have run out, or DestroyAll may
            // have run, during it.
            if (!isActive || timer <= 0f) break;
            
            // Spawn the configured number of prefabs per interval
            for (int i = 0; i < spawnsPerInterval; i++)
            {
                if (!isActive || timer <= 0f) break;
                SpawnPrefabOutward();
            }
        }
    }

    private void SpawnPrefabAtPosition(Vector3 position)
    {
        // No parent is given, so copies are scene roots and survive the spawner's own Destroy.
        GameObject spawnedPrefab = Instantiate(prefabToSpawn, position, Quaternion.identity);
        spawnedPrefabs.Add(spawnedPrefab);
        
        if (enableDebugLogging)
        {
            Debug.Log($"OutwardSpawner: Spawned prefab at {position}");
        }
    }

    private void SpawnPrefabOutward()
    {
        Vector3 spawnPosition = CalculateSpawnPosition();
        // CalculateSpawnPosition reads the radius before it is raised, so the first outward spawn
        // sits at initialRadius.
        SpawnPrefabAtPosition(spawnPosition);
        
        // Increase radius for next spawn
        currentRadius = Mathf.Min(currentRadius + radiusIncrement, maxRadius);
    }

    private Vector3 CalculateSpawnPosition()
    {
        Vector3 centerPosition = transform.position;
        Vector3 randomDirection;

        // Decide whether to bias towards player or go random
        bool biasTowardPlayer = playerObject != null && Random.value < currentPlayerBias;

        // At bias 0.5 about half the spawns aim at the player; with no player found, none do.
        if (biasTowardPlayer)
        {
            // Biased spawn: direction towards player with some randomness
            Vector3 directionToPlayer = (playerObject.transform.position - centerPosition).normalized;
            
            // Add some randomness around the player direction
            float angleRandomness = Random.Range(-Mathf.PI, Mathf.PI) * (1f - currentPlayerBias);
            // Spread narrows as bias grows: at 0.5 the offset lies within plus or minus 90
            // degrees, at 0.9 within plus or minus 18. If the player sits on the center, the
            // direction is zero and the copy lands on the center.
            randomDirection = RotateVector(directionToPlayer, angleRandomness);
        }
        else
        {
            // Random spawn direction in all directions
            float angle = Random.Range(0f, 2f * Mathf.PI);
            randomDirection = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0f);
        }

        // Calculate final spawn position
        Vector3 spawnPosition = centerPosition + (randomDirection * currentRadius);
        
        return spawnPosition;
    }

    private Vector3 RotateVector(Vector3 vector, float angle)
    {
        float cos = Mathf.Cos(angle);
        float sin = Mathf.Sin(angle);
        return new Vector3(
            vector.x * cos - vector.y * sin,
            vector.x * sin + vector.y * cos,
            0f
        );
    }

    private void DestroyAll()
    {
        // Makes repeat calls from Update or TriggerDestruction do nothing after the first.
        if (!isActive) return;
        
        isActive = false;
        
        if (enableDebugLogging)
        {
            Debug.Log($"OutwardSpawner on {gameObject.name}: Timer expired. Destroying host object. {spawnedPrefabs.Count} spawned prefabs will remain.");
        }

        // Stop the spawning coroutine
        if (spawnCoroutine != null)
        {
            // After the coroutine stops, the list is emptied, which drops only references; the
            // copies stay in the scene.
            StopCoroutine(spawnCoroutine);
        }

        // Clear the spawned prefabs list (keep the prefabs alive)
        spawnedPrefabs.Clear();

        // Destroy only this object (the OutwardSpawner)
        Destroy(gameObject);
    }

    // Called if the object is destroyed
    void OnDestroy()
    {
        if (spawnCoroutine != null)
        {
            StopCoroutine(spawnCoroutine);
        }
    }

    public float GetTimerRemaining()
    {
        // Clamped because timer can dip below zero by up to one frame's deltaTime.
        return Mathf.Max(0f, timer);
    }

    public int GetSpawnedCount()
    {
        return spawnedPrefabs.Count;
    }

    // Public method to manually trigger destruction
    public void TriggerDestruction()
    {
        DestroyAll();
    }
}
