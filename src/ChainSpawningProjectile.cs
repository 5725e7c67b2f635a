/*
 * Spawns a row of copies of a prefab that steps outward along a direction, one copy per interval.
 * Each copy is rotated to face that direction and destroyed after a fixed or random lifetime.
 * Initialize stores the unit direction and starts the SpawnChain coroutine unless one is already
 * running. Start calls Initialize with defaultDirection when autoStart is set. The coroutine walks
 * out from this object's position and destroys this object once totalSpawns copies exist, while
 * the editor hooks clamp the lifetimes and preview the spawn points.
 */
using UnityEngine;

public class ChainSpawningProjectile : MonoBehaviour
{
    [Header("Spawn Settings")]
    [SerializeField] private GameObject objectToSpawn;  // Object to spawn
    [SerializeField] private int totalSpawns = 5;       // Total number of objects to spawn
    [SerializeField] private float spawnInterval = 0.2f; // Time between spawns
    [SerializeField] private float spawnDistance = 1f;   // Distance between each spawn
    
    [Header("Lifetime Settings")]
    [SerializeField] private float objectLifetime = 1f;   // Time until object destroys itself
    [SerializeField] private bool useRandomLifetime = false;
    [SerializeField] private Vector2 randomLifetimeRange = new Vector2(0.8f, 1.2f);
    
    public bool autoStart = true;
    [SerializeField] private Vector2 defaultDirection = Vector2.right;
    /// <summary>
    /// Unit-length copy of the direction passed to Initialize; a zero vector stays zero, so every
    /// copy then lands on the start point with angle 0.
    /// </summary>
    private Vector2 spawnDirection;
    
    /// <summary>
    /// Counts over the whole life of the component and is never reset, so the loop makes at most
    /// totalSpawns copies in total.
    /// </summary>
    private int currentSpawnCount = 0;
    private bool isSpawning = false;

    private void Start()
    {
        if (autoStart)
        {
            Debug.Log("🚀 Auto-starting chain spawn with default direction");
            Initialize(defaultDirection);
        }
    }
    
    public void Initialize(Vector2 direction)
    {
        if (objectToSpawn == null)
        {
            Debug.LogError("⚠️ ObjectToSpawn is not assigned in ChainSpawningProjectile!");
            return;
        }
        
        Debug.Log($"🎯 Initializing chain spawn with direction: {direction}");
        spawnDirection = direction.normalized;
        if (!isSpawning)
        {
            StartCoroutine(SpawnChain());
        }
        else
        {
            Debug.Log("⚠️ Chain spawn already in progress");
        }
    }
    
    private System.Collections.IEnumerator SpawnChain()
    {
        isSpawning = true;
        // The start point is read once, so later moves of this object do not shift the chain.
        // Example: direction (3,4) becomes (0.6,0.8), so with spacing 1 and 5 spawns the copies
        // sit at offsets (0,0) through (2.4,3.2).
        Vector2 currentPosition = transform.position;   // Spawn position
        
        Debug.Log($"🔄 Starting chain spawn at position: {currentPosition}");
        
        while (currentSpawnCount < totalSpawns)
        {
            // Spawn the object
            GameObject spawnedObj = Instantiate(objectToSpawn, currentPosition, Quaternion.identity);
            
            // Calculate lifetime
            float currentLifetime = useRandomLifetime 
                ? Random.Range(randomLifetimeRange.x, randomLifetimeRange.y)
                : objectLifetime;
                
            // Schedule destruction
            Destroy(spawnedObj, currentLifetime);
            
            Debug.Log($"✨ Spawned object {currentSpawnCount + 1}/{totalSpawns} at {currentPosition} " +
                    $"with lifetime: {currentLifetime:F2}s");
            
            // Rotate the spawned object to match the direction
            float angle = Mathf.Atan2(spawnDirection.y, spawnDirection.x) * Mathf.Rad2Deg;
            // Atan2 gives the heading in degrees about z; for (0.6,0.8) that is about 53.13.
            spawnedObj.transform.rotation = Quaternion.Euler(0f, 0f, angle);
            
            // Move to next position
            currentPosition += spawnDirection * spawnDistance;
            currentSpawnCount++;
            
            // Wait before next spawn
            yield return new WaitForSeconds(spawnInterval);
        }
        
        // The first copy appears at once and each later one after spawnInterval, so the defaults
        // give copies at 0, 0.2, ... 0.8 s, and this object goes after the last wait, at 1.0 s.
        Debug.Log("🏁 Chain spawn complete");
        Destroy(gameObject);
    }
    
    // Validate inspector values in editor
    private void OnValidate()
    {
        if (objectToSpawn == null)
        {
            Debug.LogWarning("⚠️ Please assign an object to spawn in the inspector!");
        }
        
        // Ensure valid lifetime values
        if (objectLifetime < 0)
        {
            objectLifetime = 0;
        }
        
        if (randomLifetimeRange.x < 0)
        {
            randomLifetimeRange.x = 0;
        }
        
        // Keeps the range ordered for Random.Range; a y below x is raised to x, which gives a
        // fixed lifetime.
        if (randomLifetimeRange.y < randomLifetimeRange.x)
        {
            randomLifetimeRange.y = randomLifetimeRange.x;
        }
    }
    
    // Visualize spawn points in editor
    private void OnDrawGizmosSelected()
    {
        if (Application.isPlaying)
        {
            return;
        }
        
        // Draw preview of spawn points
        Gizmos.color = Color.yellow;
        Vector3 pos = transform.position;
        // The preview falls back to Vector2.right when autoStart is off, because the direction
        // then comes from an Initialize call.
        Vector2 dir = autoStart ? defaultDirection.normalized : Vector2.right;
        
        for (int i = 0; i < totalSpawns; i++)
        {
            Gizmos.DrawWireSphere(pos, 0.2f);
            pos += (Vector3)(dir * spawnDistance);
        }
    }
}
