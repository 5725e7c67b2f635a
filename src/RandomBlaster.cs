using UnityEngine;
using UnityEngine.Tilemaps;
using System.Collections.Generic;

/// <summary>
/// Simple, robust random blaster that spawns objects in valid positions
/// INSPECTOR ONLY - no ScriptableObjects needed
/// </summary>
public class RandomBlaster : MonoBehaviour
{
    [Header("Spawn Settings")]
    [Tooltip("Prefab to spawn at random locations")]
    public GameObject spawnPrefab;
    
    [Tooltip("Number of prefabs to spawn per blast")]
    [Range(1, 50)]
    public int spawnCount = 5;
    
    [Tooltip("Time between each individual spawn")]
    [Range(0.01f, 2f)]
    public float timeBetweenSpawns = 0.1f;
    
    [Header("Screen Spawn Settings")]
    [Tooltip("Minimum distance from screen edges to spawn objects")]
    public float screenEdgeOffset = 1f;
    
    [Header("Repeat Settings")]
    [Tooltip("Should the blaster fire multiple times?")]
    public bool repeatBlast = false;
    
    [Tooltip("Time between repeated blasts")]
    public float timeBetweenBlasts = 3f;
    
    [Header("Tilemap Restrictions")]
    [Tooltip("Tilemaps with tiles that block spawning")]
    public Tilemap[] blockingTilemaps;
    
    [Tooltip("Maximum attempts to find a valid spawn position")]
    public int maxPlacementAttempts = 30;
    
    [Tooltip("Minimum distance between spawned objects")]
    public float minSpawnSpacing = 1.5f;
    
    [Header("Debug")]
    [SerializeField] private bool showDebugGizmos = true;
    [SerializeField] private bool startOnAwake = true;
    
    // Runtime state
    private bool isBlasting = false;
    /// <summary>
    /// Kept after a blast so the gizmo can show the last positions.
    /// </summary>
    private List<Vector2> currentSpawnPositions = new List<Vector2>();
    private Camera mainCamera;
    
    // Events
    public System.Action OnBlastStart;
    public System.Action OnBlastComplete;
    public System.Action<Vector2> OnObjectSpawned;
    
    void Start()
    {
        ValidateComponents();
        mainCamera = Camera.main;
        
        if (startOnAwake)
        {
            // The short delay gives other Start methods time to run, such as the camera being set
            // up.
            Invoke(nameof(FireBlast), 0.1f);
        }
    }
    
    /// <summary>
    /// Validate required components for screen-wide spawning
    /// </summary>
    private void ValidateComponents()
    {
        if (spawnPrefab == null)
        {
            Debug.LogError("❌ RandomBlaster: No spawn prefab assigned!");
        }
        
        if (blockingTilemaps == null || blockingTilemaps.Length == 0)
        {
            Debug.LogWarning("⚠️ RandomBlaster: No blocking tilemaps assigned. Will spawn everywhere.");
        }
    }
    
    /// <summary>
    /// Main method to trigger the blast - PUBLIC
    /// </summary>
    public void FireBlast()
    {
        // Overlapping calls are ignored while a blast or its repeat loop is running.
        if (isBlasting)
        {
            return;
        }
        
        StartCoroutine(PerformBlast());
    }
    
    /// <summary>
    /// Stop the current blast - PUBLIC
    /// </summary>
    public void StopBlasting()
    {
        // Stops every coroutine on this component, which also ends the repeat chain.
        StopAllCoroutines();
        isBlasting = false;
    }
    
    /// <summary>
    /// Main blasting coroutine
    /// </summary>
    private System.Collections.IEnumerator PerformBlast()
    {
        isBlasting = true;
        OnBlastStart?.Invoke();
        
        // Generate spawn positions
        GenerateSpawnPositions();
        
        // Spawn objects with timing
        for (int i = 0; i < currentSpawnPositions.Count; i++)
        {
            SpawnObjectAt(currentSpawnPositions[i]);
            
            // There is no wait after the last spawn, so OnBlastComplete fires right after it.
            if (i < currentSpawnPositions.Count - 1)
            {
                yield return new WaitForSeconds(timeBetweenSpawns);
            }
        }
        
        OnBlastComplete?.Invoke();
        
        // Handle repeats
        if (repeatBlast)
        {
            yield return new WaitForSeconds(timeBetweenBlasts);
            // The new coroutine takes over; isBlasting stays true, so FireBlast is ignored until
            // StopBlasting.
            StartCoroutine(PerformBlast());
            yield break;
        }
        
        isBlasting = false;
    }
    
    /// <summary>
    /// Generate spawn positions across the entire screen
    /// </summary>
    private void GenerateSpawnPositions()
    {
        currentSpawnPositions.Clear();
        
        int attempts = 0;
        // The attempt cap scales with spawnCount, e.g. 30 × 5 = 150 tries, which can leave fewer
        // spots than asked for.
        while (currentSpawnPositions.Count < spawnCount && attempts < maxPlacementAttempts * spawnCount)
        {
            attempts++;
            
            // Get random screen position
            Vector2 candidatePosition = GetRandomPosition();
            
            // Only use positions not blocked by tilemaps
            if (!IsPositionBlocked(candidatePosition))
            {
                // Check spacing from other spawned objects
                bool validSpacing = true;
                foreach (Vector2 existingPos in currentSpawnPositions)
                {
                    // Spacing is checked only within this blast, not against objects spawned
                    // before.
                    if (Vector2.Distance(candidatePosition, existingPos) < minSpawnSpacing)
                    {
                        validSpacing = false;
                        break;
                    }
                }
                
                if (validSpacing)
                {
                    currentSpawnPositions.Add(candidatePosition);
                }
            }
        }

        if (currentSpawnPositions.Count < spawnCount)
        {
            Debug.LogWarning($"⚠️ RandomBlaster: Could only place {currentSpawnPositions.Count}/{spawnCount} objects after {attempts} attempts.");
        }
    }
    
    /// <summary>
    /// Get random position across entire screen
    /// </summary>
    private Vector2 GetRandomPosition()
    {
        // Get screen bounds in world space
        if (mainCamera == null)
        {
            // Fetched again in case the camera was missing in Start or was replaced.
            mainCamera = Camera.main;
            if (mainCamera == null)
            {
                Debug.LogError("❌ RandomBlaster: No main camera found!");
                // With no camera every candidate sits at the origin, and spacing then keeps at
                // most one.
                return Vector2.zero;
            }
        }
        
        // Calculate screen bounds in world coordinates
        float screenHeight = 2f * mainCamera.orthographicSize;
        float screenWidth = screenHeight * mainCamera.aspect;
        
        // Calculate bottom-left and top-right corners of visible area
        Vector3 bottomLeft = mainCamera.transform.position - new Vector3(screenWidth / 2f, screenHeight / 2f, 0);
        Vector3 topRight = mainCamera.transform.position + new Vector3(screenWidth / 2f, screenHeight / 2f, 0);
        
        // Apply edge offset to avoid spawning right at screen borders
        bottomLeft += new Vector3(screenEdgeOffset, screenEdgeOffset, 0);
        // If the offset is larger than half the view, min exceeds max and positions come from a
        // flipped range.
        topRight -= new Vector3(screenEdgeOffset, screenEdgeOffset, 0);
        
        // Generate random position within adjusted bounds
        float x = Random.Range(bottomLeft.x, topRight.x);
        float y = Random.Range(bottomLeft.y, topRight.y);
        
        return new Vector2(x, y);
    }
    
    /// <summary>
    /// Check if a position is blocked by any assigned tilemaps
    /// </summary>
    private bool IsPositionBlocked(Vector2 position)
    {
        if (blockingTilemaps == null || blockingTilemaps.Length == 0)
        {
            return false; // No blocking tilemaps assigned
        }
        
        foreach (Tilemap tilemap in blockingTilemaps)
        {
            if (tilemap == null) continue;
            
            // z is fixed at 0 before the world-to-cell lookup.
            Vector3Int cellPosition = tilemap.WorldToCell(new Vector3(position.x, position.y, 0));
            // Being blocked in any one tilemap rejects the spot.
            if (tilemap.HasTile(cellPosition))
            {
                return true; // Position is blocked by a tile
            }
        }
        
        return false; // Position is free
    }
    
    /// <summary>
    /// Spawn an object at the specified position
    /// </summary>
    private void SpawnObjectAt(Vector2 position)
    {
        if (spawnPrefab == null)
        {
            return;
        }
        
        Vector3 worldPosition = new Vector3(position.x, position.y, 0);
        // Spawned objects are not parented or tracked here.
        Instantiate(spawnPrefab, worldPosition, Quaternion.identity);
        
        OnObjectSpawned?.Invoke(position);
    }
    
    /// <summary>
    /// Draw debug visualization showing screen-wide spawn bounds
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        if (!showDebugGizmos || !Application.isPlaying)
        {
            return;
        }
        
        // Show screen bounds with edge offset
        if (mainCamera != null)
        {
            Gizmos.color = new Color(1f, 0.5f, 0f, 0.3f);
            
            float screenHeight = 2f * mainCamera.orthographicSize;
            float screenWidth = screenHeight * mainCamera.aspect;
            
            Vector3 center = mainCamera.transform.position;
            Vector3 size = new Vector3(screenWidth - screenEdgeOffset * 2, screenHeight - screenEdgeOffset * 2, 0.1f);
            
            Gizmos.DrawWireCube(center, size);
        }
        
        // Show current spawn positions
        if (currentSpawnPositions != null)
        {
            Gizmos.color = Color.green;
            foreach (Vector2 pos in currentSpawnPositions)
            {
                Gizmos.DrawSphere(new Vector3(pos.x, pos.y, 0), 0.3f);
            }
        }
    }
}
