using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns a prefab at continuous periodic time intervals, validating positions 
/// are on-screen within the intersection of the trigger area and camera view.
/// </summary>
public class TimedOnScreenSpawner : MonoBehaviour
{
    [Header("Prefab Settings")]
    [Tooltip("The prefab to spawn")]
    [SerializeField]
    private GameObject prefabToSpawn;
    
    [Header("Spawn Area")]
    [Tooltip("The Collider2D that defines the spawn area. Spawns will occur within its bounds.")]
	[SerializeField]
    private Collider2D spawnArea;
    
    [Header("Timing Settings")]
    [Tooltip("Time in seconds before the first spawn")]
    [SerializeField]
    private float initialDelay = 0f;
    
    [Tooltip("Time in seconds between each spawn")]
    [SerializeField]
    private float spawnInterval = 1f;
    
    [Header("Camera Settings")]
    [Tooltip("The camera to check for on-screen validation. If null, uses Camera.main")]
    [SerializeField]
    private Camera targetCamera;
    
    [Header("Debug")]
    [Tooltip("Enable debug logging")]
    [SerializeField]
    private bool enableDebugLogging = false;
    
    private Coroutine spawnCoroutine;
    private bool isActive = true;
    
    void Start()
    {
        if (prefabToSpawn == null)
        {
            Debug.LogError("TimedOnScreenSpawner on " + gameObject.name + ": Prefab to spawn is not assigned!");
            enabled = false;
            return;
        }
        
        if (spawnArea == null)
        {
            Debug.LogError("TimedOnScreenSpawner on " + gameObject.name + ": Spawn area Collider2D is not assigned!");
            enabled = false;
            return;
        }
        
        if (targetCamera == null)
        {
            targetCamera = Camera.main;
            if (targetCamera == null)
            {
                Debug.LogWarning("TimedOnScreenSpawner on " + gameObject.name + ": No main camera found! On-screen validation may not work correctly.");
            }
        }
        
        // Start continuous spawning
        spawnCoroutine = StartCoroutine(ContinuousSpawn());
        
        if (enableDebugLogging)
        {
            Debug.Log($"TimedOnScreenSpawner on {gameObject.name}: Started with initial delay {initialDelay}s, spawn interval {spawnInterval}s");
        }
    }
    
    /// <summary>
    /// Continuous spawning coroutine that repeatedly spawns at intervals.
    /// </summary>
    private IEnumerator ContinuousSpawn()
    {
        // Initial delay before first spawn
        if (initialDelay > 0f)
        {
            yield return new WaitForSeconds(initialDelay);
        }
        
        // The loop checks both flags each cycle, so StopSpawning or disabling the component ends
        // it at the next wake-up.
        while (isActive && enabled)
        {
            Vector3? validPosition = GetValidOnScreenPosition();
            
            if (validPosition.HasValue)
            {
                SpawnPrefabAtPosition(validPosition.Value);
            }
            else
            {
                if (enableDebugLogging)
                {
                    Debug.LogWarning("TimedOnScreenSpawner on " + gameObject.name + ": Could not find valid on-screen position within spawn area bounds. Skipping spawn.");
                }
            }
            
            // Wait for the spawn interval before next spawn
            yield return new WaitForSeconds(spawnInterval);
        }
    }
    
    /// <summary>
    /// Finds a valid world position that is both within the spawn area bounds and on-screen.
    /// Returns null if no valid position can be found within a 2D rectangular space.
    /// </summary>
    private Vector3? GetValidOnScreenPosition()
    {
        if (spawnArea == null)
        {
            return null;
        }
        
        // Get the intersection rectangular space between spawnArea bounds and camera view
        Bounds? intersectionBounds = GetIntersectionBounds();
        
        if (!intersectionBounds.HasValue)
        {
            // No intersection found, fall back to random search method
            return GetValidOnScreenPositionFallback();
        }
        
        Bounds intBounds = intersectionBounds.Value;
        
        // Pick a random position directly within the large rectangular intersection space
        float x = Random.Range(intBounds.min.x, intBounds.max.x);
        float y = Random.Range(intBounds.min.y, intBounds.max.y);
        
        // Spawns are always placed at z 0, whatever the depth of the spawn area.
        return new Vector3(x, y, 0f);
    }
    
    /// <summary>
    /// Gets the intersection rectangular space between the spawn area bounds and camera view.
    /// Returns null if there is no intersection.
    /// </summary>
    private Bounds? GetIntersectionBounds()
    {
        if (spawnArea == null)
        {
            return null;
        }
        
        if (targetCamera == null)
        {
            return null;
        }
        
        // Get spawn area bounds
        Bounds spawnAreaBounds = spawnArea.bounds;
        
        // Calculate camera view bounds
        float camHeight = 2f * targetCamera.orthographicSize;
        // Example: orthographicSize 5 with aspect 16/9 gives a view 10 high and about 17.8 wide,
        // centred on the camera.
        float camWidth = camHeight * targetCamera.aspect;
        Vector3 camPosition = targetCamera.transform.position;
        
        // Camera view bounds
        Bounds cameraBounds = new Bounds(camPosition, new Vector3(camWidth, camHeight, 0f));
        
        // Calculate intersection
        Vector3 intMin = new Vector3(
            Mathf.Max(spawnAreaBounds.min.x, cameraBounds.min.x),
            Mathf.Max(spawnAreaBounds.min.y, cameraBounds.min.y),
            0f
        );
        
        Vector3 intMax = new Vector3(
            Mathf.Min(spawnAreaBounds.max.x, cameraBounds.max.x),
            Mathf.Min(spawnAreaBounds.max.y, cameraBounds.max.y),
            0f
        );
        
        // Check if there's a valid intersection (max must be greater than min in both dimensions)
        if (intMin.x >= intMax.x || intMin.y >= intMax.y)
        {
            return null; // No intersection
        }
        
        // Create intersection bounds
        Bounds intersection = new Bounds();
        intersection.SetMinMax(intMin, intMax);
        
        return intersection;
    }
    
    /// <summary>
    /// Fallback method that uses random search if intersection calculation fails.
    /// </summary>
    private Vector3? GetValidOnScreenPositionFallback()
    {
        if (spawnArea == null)
        {
            return null;
        }
        
        Bounds spawnAreaBounds = spawnArea.bounds;
        // Caps the search so a poor overlap costs at most 50 samples per spawn; when every sample
        // misses, the spawn is skipped for that interval.
        const int maxAttempts = 50;
        
        for (int i = 0; i < maxAttempts; i++)
        {
            // Pick a random position within the spawner's bounds
            float x = Random.Range(spawnAreaBounds.min.x, spawnAreaBounds.max.x);
            float y = Random.Range(spawnAreaBounds.min.y, spawnAreaBounds.max.y);
            Vector3 candidatePosition = new Vector3(x, y, 0f);
            
            // Check if the position is on-camera
            if (IsPositionOnScreen(candidatePosition))
            {
                return candidatePosition;
            }
        }
        
        // No valid position found
        return null;
    }
    
    /// <summary>
    /// Checks if a world position is visible on-screen from the target camera.
    /// </summary>
    private bool IsPositionOnScreen(Vector3 position)
    {
        if (targetCamera == null)
        {
            // If no camera, assume it's valid
            return true;
        }
        
        // Convert world position to viewport position (0-1 range)
        Vector3 viewportPoint = targetCamera.WorldToViewportPoint(position);
        
        // Check if the point is within the viewport bounds (0-1) and in front of the camera
        return viewportPoint.x >= 0f && viewportPoint.x <= 1f &&
               viewportPoint.y >= 0f && viewportPoint.y <= 1f &&
               viewportPoint.z > 0f; // z > 0 means in front of camera
    }
    
    /// <summary>
    /// Spawns the prefab at the specified world position.
    /// </summary>
    private void SpawnPrefabAtPosition(Vector3 position)
    {
        if (prefabToSpawn == null)
        {
            return;
        }
        
        // Spawn the prefab
        GameObject spawned = Instantiate(prefabToSpawn, position, Quaternion.identity);
        
        if (enableDebugLogging)
        {
            Debug.Log($"TimedOnScreenSpawner on {gameObject.name}: Spawned prefab at {position}");
        }
    }
    
    void OnDisable()
    {
        // Clears isActive so that StartSpawning can start a new coroutine once the component is
        // enabled again.
        isActive = false;
        if (spawnCoroutine != null)
        {
            StopCoroutine(spawnCoroutine);
            spawnCoroutine = null;
        }
    }
    
    void OnDestroy()
    {
        if (spawnCoroutine != null)
        {
            StopCoroutine(spawnCoroutine);
        }
    }
    
    /// <summary>
    /// Stops continuous spawning.
    /// </summary>
    public void StopSpawning()
    {
        isActive = false;
        if (spawnCoroutine != null)
        {
            StopCoroutine(spawnCoroutine);
            spawnCoroutine = null;
        }
    }
    
    /// <summary>
    /// Restarts continuous spawning.
    /// </summary>
    public void StartSpawning()
    {
        // Does nothing while already active, so repeated calls cannot start a second spawn loop.
        if (!isActive && enabled)
        {
            isActive = true;
            spawnCoroutine = StartCoroutine(ContinuousSpawn());
        }
    }
    
    /// <summary>
    /// Updates the spawn interval dynamically.
    /// </summary>
    public void SetSpawnInterval(float interval)
    {
        // The floor of 0.1 seconds limits the rate to at most ten spawns per second.
        spawnInterval = Mathf.Max(0.1f, interval);
    }
    
    /// <summary>
    /// Updates the initial delay dynamically.
    /// </summary>
    public void SetInitialDelay(float delay)
    {
        initialDelay = Mathf.Max(0f, delay);
    }
    
    /// <summary>
    /// Draws the spawn area bounds in the editor for visualization.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        if (spawnArea == null)
        {
            return;
        }
        
        Bounds bounds = spawnArea.bounds;
        
        // Draw the spawn area bounds in green
        Gizmos.color = new Color(0f, 1f, 0f, 0.3f);
        Gizmos.DrawWireCube(bounds.center, bounds.size);
        
        // Draw the camera view bounds in red if camera is assigned
        if (targetCamera != null || Camera.main != null)
        {
            Camera cam = targetCamera != null ? targetCamera : Camera.main;
            if (cam != null)
            {
                float camHeight = 2f * cam.orthographicSize;
                float camWidth = camHeight * cam.aspect;
                Vector3 camPosition = cam.transform.position;
                
                Gizmos.color = new Color(1f, 0f, 0f, 0.2f);
                Gizmos.DrawWireCube(camPosition, new Vector3(camWidth, camHeight, 0f));
            }
        }
    }
}
