/*
 * Keeps one scene-wide spawn controller that caps how many enemies are alive, tracks counts per
 * spawner and per tag, and picks world positions for new enemies. Spawners register themselves,
 * then report each spawn and kill through OnEnemySpawned and OnEnemyKilled, which move the global
 * alive counter that CanSpawnMore compares with the cap. GetSpawnPosition asks the current
 * SpawnMode generator for up to 30 candidates, checks ground enemies against the tilemaps, and
 * then falls back to eight points around the camera. StopActiveSpawners and ResumeTrackedSpawners
 * share a set, so only spawners this class paused get resumed. The extension class lets spawner
 * areas and prefab overrides take precedence over that search.
 */
using UnityEngine;
using UnityEngine.Tilemaps;
using System.Collections.Generic;
using System.Linq;

public class SpawnManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake; later instances destroy their whole GameObject, so
    /// other code should reach the manager only through this property.
    /// </summary>
    public static SpawnManager Instance { get; private set; }

    [Header("Spawn Settings")]
    public GameObject tilemapObject;
    /// <summary>
    /// A tile on any of these tilemaps at a candidate cell makes that cell invalid for ground
    /// enemies; null entries in the list are skipped.
    /// </summary>
    public List<Tilemap> impassableTilemaps;
    /// <summary>
    /// Used only by the AroundCamera mode: sampled edge points closer than this to the
    /// Player-tagged object are dropped.
    /// </summary>
    public float minimumPlayerDistance = 10f;
    /// <summary>
    /// Extra distance beyond the camera's half-size for AroundCamera samples and fallback points,
    /// so those positions sit just outside the view.
    /// </summary>
    public float cameraEdgeOffset = 2f;

    [Header("Enemy Tracking")]
    [SerializeField] private int globalMaxEnemies = 30;
    /// <summary>
    /// Global alive counter; every decrement is clamped so it never goes below zero.
    /// </summary>
    private int totalEnemiesAlive = 0;
    /// <summary>
    /// Per-spawner alive count; having a key here is what counts as registration, and
    /// UnregisterSpawner subtracts whatever count remains from the global total.
    /// </summary>
    private Dictionary<BaseEnemySpawner, int> spawnerEnemyCounts = new Dictionary<BaseEnemySpawner, int>();

    [Header("Enemy Statistics")]
    [SerializeField] private bool showDebugStats = true;
    [SerializeField] private EnemyTracker enemyTracker;
    /// <summary>
    /// Filled by StopActiveSpawners with only the spawners it actually paused, so
    /// ResumeTrackedSpawners leaves spawners paused for other reasons alone; WasStoppedByManager
    /// reads it.
    /// </summary>
    private HashSet<IEnemySpawner> pausedByManager = new HashSet<IEnemySpawner>();

    public enum CameraEdge
    {
        Top,
        Right,
        Bottom,
        Left
    }

    public enum SpawnMode
    {
        AroundCamera,
        UnrestrictedOutsideCamera,
        SpecificEdgeWithTileCheck
    }

    /// <summary>
    /// Chooses which position generator GetSpawnPosition uses; SetSpawnMode changes it at run time.
    /// </summary>
    [SerializeField] private SpawnMode currentSpawnMode = SpawnMode.AroundCamera;
    /// <summary>
    /// Read only by the SpecificEdgeWithTileCheck mode.
    /// </summary>
    [SerializeField] private CameraEdge spawnEdge = CameraEdge.Right;
    /// <summary>
    /// Base distance past the chosen edge; GetEdgeSpawnPosition adds half a unit to it per outer
    /// attempt.
    /// </summary>
    [SerializeField] private float edgeSpawnPadding = 2f;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            // Only the surviving instance creates its tracker, replacing any serialized value, so
            // statistics start empty.
            enemyTracker = new EnemyTracker();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Cumulative spawn and kill totals plus a per-tag count that rises on spawn and falls on kill,
    /// so enemyTypeCount shows how many of each tag are currently alive while the two totals only
    /// grow.
    /// </summary>
    [System.Serializable]
    public class EnemyTracker
    {
        public int totalEnemiesSpawned;
        public int totalEnemiesKilled;
        public Dictionary<string, int> enemyTypeCount = new Dictionary<string, int>();
    }

    /// <summary>
    /// Spawners added by RegisterSpawner and removed by UnregisterSpawner; StopActiveSpawners and
    /// DebugSpawnerStatus walk this list.
    /// </summary>
    private List<IEnemySpawner> activeSpawners = new List<IEnemySpawner>();

    public void StopActiveSpawners()
    {
        // Names the calling method from the stack frame one level up, used only in the log lines
        // below.
        var stackTrace = new System.Diagnostics.StackTrace();
        string caller = stackTrace.GetFrame(1).GetMethod().DeclaringType.Name + "." + 
            stackTrace.GetFrame(1).GetMethod().Name;
        
        Debug.Log($"🚨 StopActiveSpawners called by {caller} at time {Time.time:F2} | Global enemies: {totalEnemiesAlive}/{globalMaxEnemies}");
        DebugSpawnerStatus();
        // Clearing first means a second stop call forgets spawners paused by the first, so a later
        // resume affects only those paused in the latest call.
        pausedByManager.Clear();
        
        // Iterates a copy so the loop is not disturbed if the list changes while spawners are
        // being paused.
        foreach (var spawner in activeSpawners.ToList())
        {
            if (spawner is BaseEnemySpawner baseSpawner)
            {
                Debug.Log($"Checking spawner {baseSpawner.name} (ID:{baseSpawner.GetInstanceID()}): IsSpawning={baseSpawner.IsSpawning}, IsPaused={baseSpawner.IsPaused}");
                
                // Only running, unpaused spawners are paused and recorded; one that is already
                // paused stays out of the set and will not be resumed by ResumeTrackedSpawners.
                if (baseSpawner.IsSpawning && !baseSpawner.IsPaused)
                {
                    pausedByManager.Add(spawner);
                    spawner.PauseSpawning();
                    Debug.Log($"⏸️ Paused spawner: {baseSpawner.name}");
                }
            }
        }
        
        Debug.Log($"🛑 Total paused {pausedByManager.Count} active spawners by {caller}");
    }
    
    public void ResumeTrackedSpawners()
    {
        var resumedCount = 0;
        
        // Null entries are skipped and left out of the resumed count.
        foreach (var spawner in pausedByManager.ToList())
        {
            if (spawner != null)
            {
                spawner.ResumeSpawning();
                resumedCount++;
            }
        }
        
        Debug.Log($"▶️ Resumed {resumedCount} tracked spawners");
        // Emptied afterwards, so a second resume does nothing until another stop call fills the
        // set again.
        pausedByManager.Clear();
    }
    
    /// <summary>
    /// Creates the key at zero if missing and increments the per-spawner count only; the global
    /// alive counter and activeSpawners are not touched here.
    /// </summary>
    public void RegisterEnemy(BaseEnemySpawner spawner)
    {
        if (!spawnerEnemyCounts.ContainsKey(spawner))
        {
            spawnerEnemyCounts[spawner] = 0;
        }
        spawnerEnemyCounts[spawner]++;
    }

    public bool WasStoppedByManager(IEnemySpawner spawner)
    {
        return pausedByManager.Contains(spawner);
    }

    public void SetSpawnMode(SpawnMode mode)
    {
        currentSpawnMode = mode;
    }

    public void SetSpawnEdge(CameraEdge edge)
    {
        spawnEdge = edge;
    }

    //--------------ENEMY LIMITER-----------------------

    public bool CanSpawnMore => totalEnemiesAlive < globalMaxEnemies;
    
    /// <summary>
    /// Read-only views for other classes; CanSpawnMore above is true while fewer than
    /// GlobalMaxEnemies are alive, so 29 of 30 allows one more spawn and 30 of 30 allows none.
    /// </summary>
    public int TotalEnemiesAlive => totalEnemiesAlive;
    public int GlobalMaxEnemies => globalMaxEnemies;

    /// <summary>
    /// Only a spawner with no dictionary entry is registered, so a repeat call does nothing;
    /// activeSpawners is separately guarded against duplicates.
    /// </summary>
    public void RegisterSpawner(BaseEnemySpawner spawner)
    {
        if (!spawnerEnemyCounts.ContainsKey(spawner))
        {
            spawnerEnemyCounts[spawner] = 0;
            if (!activeSpawners.Contains(spawner))
            {
                activeSpawners.Add(spawner);
            }
            Debug.Log($"📝 Registered spawner: {spawner.GetInstanceID()}");
        }
    }

    /// <summary>
    /// Removes the spawner and subtracts its remaining count from the global total, clamped at
    /// zero: with 12 alive and 5 owned by this spawner, 7 remain. Spawners without an entry are
    /// ignored.
    /// </summary>
    public void UnregisterSpawner(BaseEnemySpawner spawner)
    {
        if (spawnerEnemyCounts.ContainsKey(spawner))
        {
            int enemyCount = spawnerEnemyCounts[spawner];
            totalEnemiesAlive -= enemyCount;
            totalEnemiesAlive = Mathf.Max(0, totalEnemiesAlive);
            spawnerEnemyCounts.Remove(spawner);
            activeSpawners.Remove(spawner);
            Debug.Log($"❌ Unregistered spawner: {spawner.GetInstanceID()} | Removed {enemyCount} enemies from count | Total: {totalEnemiesAlive}/{globalMaxEnemies}");
        }
    }

    /// <summary>
    /// Returns false without counting anything once the cap is reached; otherwise raises the global
    /// count, the spawner's own count if it has an entry, and the stats for the enemy's tag.
    /// </summary>
    public bool OnEnemySpawned(BaseEnemySpawner spawner, GameObject enemy)
    {
        if (!CanSpawnMore) return false;
        
        totalEnemiesAlive++;
        if (spawnerEnemyCounts.ContainsKey(spawner))
        {
            spawnerEnemyCounts[spawner]++;
        }
        UpdateEnemyStats(enemy, true);
        Debug.Log($"👾 Enemy spawned - Total: {totalEnemiesAlive}/{globalMaxEnemies}");
        return true;
    }

    // Keep the old method for backward compatibility until all enemies have proper references
    public bool OnEnemySpawned(GameObject enemy)
    {
        // Same cap check as the spawner overload, but no per-spawner count changes, so
        // UnregisterSpawner will not later subtract this enemy.
        if (!CanSpawnMore) return false;
        
        totalEnemiesAlive++;
        UpdateEnemyStats(enemy, true);
        Debug.Log($"👾 Enemy spawned (decoupled) - Total: {totalEnemiesAlive}/{globalMaxEnemies}");
        return true;
    }

    /// <summary>
    /// Three cases: a spawner with an entry decrements its own count and the global count; a null
    /// spawner decrements only the global count; a non-null spawner without an entry changes no
    /// counter or stats and only logs an error.
    /// </summary>
    public void OnEnemyKilled(BaseEnemySpawner spawner, GameObject enemy)
    {
        if (spawner != null && spawnerEnemyCounts.ContainsKey(spawner))
        {
            spawnerEnemyCounts[spawner]--;
            totalEnemiesAlive--;
            totalEnemiesAlive = Mathf.Max(0, totalEnemiesAlive);
            UpdateEnemyStats(enemy, false);
            Debug.Log($"💀 Enemy killed by {spawner.name} - Total: {totalEnemiesAlive}/{globalMaxEnemies}");
        }
        else
        {
            if (spawner == null)
            {
                // Spawner is null but we want to decrement the count anyway
                totalEnemiesAlive--;
                totalEnemiesAlive = Mathf.Max(0, totalEnemiesAlive);
                UpdateEnemyStats(enemy, false);
                Debug.LogWarning($"💀 Enemy killed with NULL spawner reference - Total: {totalEnemiesAlive}/{globalMaxEnemies}");
            }
            else
            {
                // Spawner exists but isn't in our dictionary
                Debug.LogError($"💀 Enemy killed by unregistered spawner {spawner.name} - Total: {totalEnemiesAlive}/{globalMaxEnemies}");
            }
        }
    }
    
    // Keep the old method for backward compatibility until all enemies have proper references
    public void OnEnemyKilled(GameObject enemy)
    {
        // Decrements only the global count and the tag stats, matching the spawner-less spawn
        // overload.
        totalEnemiesAlive--;
        totalEnemiesAlive = Mathf.Max(0, totalEnemiesAlive);
        UpdateEnemyStats(enemy, false);
        Debug.Log($"💀 Enemy killed (decoupled) - Total: {totalEnemiesAlive}/{globalMaxEnemies}");
    }

    /// <summary>
    /// Runs for every accepted spawn and every counted kill; enemyTypeCount is keyed by the enemy's
    /// tag, and a tag seen for the first time starts at zero.
    /// </summary>
    private void UpdateEnemyStats(GameObject enemy, bool isSpawned)
    {
        if (enemyTracker == null)
        {
            enemyTracker = new EnemyTracker();
        }

        string enemyTag = enemy.tag;
        if (!enemyTracker.enemyTypeCount.ContainsKey(enemyTag))
        {
            enemyTracker.enemyTypeCount[enemyTag] = 0;
        }

        if (isSpawned)
        {
            enemyTracker.totalEnemiesSpawned++;
            enemyTracker.enemyTypeCount[enemyTag]++;
        }
        else
        {
            enemyTracker.totalEnemiesKilled++;
            // The per-tag count is clamped at zero, while totalEnemiesKilled always increments.
            enemyTracker.enemyTypeCount[enemyTag] = Mathf.Max(0, enemyTracker.enemyTypeCount[enemyTag] - 1);
        }
    }

    /// <summary>
    /// Spawners without an entry report zero instead of throwing.
    /// </summary>
    public int GetSpawnerEnemyCount(BaseEnemySpawner spawner)
    {
        return spawnerEnemyCounts.TryGetValue(spawner, out int count) ? count : 0;
    }

    // End Enemy limiter------------------

    public Vector3? GetSpawnPosition(string enemyType)
    {
        // Three stages: up to 30 mode-specific candidates, each kept only if non-zero and accepted
        // by IsValidSpawnPosition; then one pass over the fallback points; then null.
        int maxTotalAttempts = 30; // Prevent endless attempts
        float startTime = Time.time;

        for (int attempt = 0; attempt < maxTotalAttempts; attempt++)
        {
            // Add emergency exit if taking too long
            if (Time.time - startTime > 1f) // 1 second timeout
            {
                Debug.LogWarning("⚠️ Spawn position search timed out! Trying fallback...");
                Vector3 fallback = GetFallbackSpawnPosition(enemyType);
                return fallback != Vector3.zero ? fallback : null;
            }

            try
            {
                // Each mode yields one candidate per attempt; Vector3.zero means the generator
                // found nothing, and an unknown mode also yields it.
                Vector3 spawnPosition = currentSpawnMode switch
                {
                    SpawnMode.AroundCamera => GetCameraBasedSpawnPosition(enemyType, attempt),
                    SpawnMode.UnrestrictedOutsideCamera => GetUnrestrictedSpawnPosition(),
                    SpawnMode.SpecificEdgeWithTileCheck => GetEdgeSpawnPosition(enemyType, attempt),
                    _ => Vector3.zero
                };

                // Candidates are checked again here even when the generator already checked them,
                // so a last-attempt sample returned by GetEdgeSpawnPosition is still rejected for
                // a ground enemy without a usable tile.
                if (spawnPosition != Vector3.zero && IsValidSpawnPosition(spawnPosition, enemyType))
                {
                    return spawnPosition;
                }
            }
            catch (System.Exception e)
            {
                // An exception in one attempt is logged and the loop moves on to the next attempt
                // rather than ending the search.
                Debug.LogError($"🚫 Error finding spawn position: {e.Message}");
            }
        }

        Debug.LogWarning("⚠️ Failed to find valid spawn position after maximum attempts! Trying fallback...");
        
        // Last ditch attempt at a fallback position
        Vector3 finalFallback = GetFallbackSpawnPosition(enemyType);
        // A zero fallback becomes null so callers can test HasValue.
        return finalFallback != Vector3.zero ? finalFallback : null;
    }

    /// <summary>
    /// Picks one of four sides at random (0 top, 1 right, 2 bottom, 3 left) and a random point
    /// along it, a fixed 2 units past the view; no distance or tile check happens here.
    /// </summary>
    private Vector3 GetUnrestrictedSpawnPosition()
    {
        Camera mainCamera = Camera.main;
        if (mainCamera == null) return Vector3.zero;

        // Orthographic size is half the view height, so size 5 at a 16:9 aspect gives a view 10
        // units high and about 17.78 wide.
        float cameraHeight = 2f * mainCamera.orthographicSize;
        float cameraWidth = cameraHeight * mainCamera.aspect;
        float edgeOffset = 2f;

        int edge = UnityEngine.Random.Range(0, 4);
        Vector3 spawnPosition = mainCamera.transform.position;

        switch (edge)
        {
            case 0: // Top
                spawnPosition.y += (cameraHeight/2) + edgeOffset;
                spawnPosition.x += UnityEngine.Random.Range(-cameraWidth/2, cameraWidth/2);
                break;
            case 1: // Right
                spawnPosition.x += (cameraWidth/2) + edgeOffset;
                spawnPosition.y += UnityEngine.Random.Range(-cameraHeight/2, cameraHeight/2);
                break;
            case 2: // Bottom
                spawnPosition.y -= (cameraHeight/2) + edgeOffset;
                spawnPosition.x += UnityEngine.Random.Range(-cameraWidth/2, cameraWidth/2);
                break;
            case 3: // Left
                spawnPosition.x -= (cameraWidth/2) + edgeOffset;
                spawnPosition.y += UnityEngine.Random.Range(-cameraHeight/2, cameraHeight/2);
                break;
        }

        // z is forced to -1 for every candidate, here and in the other generators.
        spawnPosition.z = -1f;
        return spawnPosition;
    }

    /// <summary>
    /// Samples ten points along each of the four edges, 40 in all, keeps those at least
    /// minimumPlayerDistance from the Player-tagged object, and returns one at random; tile
    /// validity is left to the caller. Returns zero without a camera or player, and uses the
    /// fallback when every sample is too close.
    /// </summary>
    private Vector3 GetCameraBasedSpawnPosition(string enemyType, int attempt)
    {
        Camera mainCamera = Camera.main;
        if (mainCamera == null) return Vector3.zero;

        Transform player = GameObject.FindGameObjectWithTag("Player")?.transform;
        if (player == null) return Vector3.zero;

        // Calculate camera bounds
        float cameraHeight = 2f * mainCamera.orthographicSize;
        float cameraWidth = cameraHeight * mainCamera.aspect;
        
        // Get positions near the camera edges (within the "camera square" area)
        List<Vector3> validPositions = new List<Vector3>();
        
        // Check top edge
        CheckEdgeForValidPosition(mainCamera, player, validPositions, true, true, cameraWidth, cameraHeight);
        
        // Check right edge
        CheckEdgeForValidPosition(mainCamera, player, validPositions, true, false, cameraWidth, cameraHeight);
        
        // Check bottom edge
        CheckEdgeForValidPosition(mainCamera, player, validPositions, false, true, cameraWidth, cameraHeight);
        
        // Check left edge
        CheckEdgeForValidPosition(mainCamera, player, validPositions, false, false, cameraWidth, cameraHeight);
        
        // If we found valid positions, choose one randomly
        if (validPositions.Count > 0)
        {
            int randomIndex = UnityEngine.Random.Range(0, validPositions.Count);
            return validPositions[randomIndex];
        }

        // If no valid positions found, use fallback method
        return GetFallbackSpawnPosition(enemyType);
    }

    /// <summary>
    /// isHorizontal picks top/bottom, where x varies, versus left/right, where y varies; isPositive
    /// picks the sign of the offset from the camera centre. So the second call above samples below
    /// the camera and the third samples to its right.
    /// </summary>
    private void CheckEdgeForValidPosition(Camera camera, Transform player, List<Vector3> validPositions, 
        bool isHorizontal, bool isPositive, float cameraWidth, float cameraHeight)
    {
        Vector3 cameraPos = camera.transform.position;
        int attempts = 10; // Check multiple positions along each edge
        
        for (int i = 0; i < attempts; i++)
        {
            // Calculate position along the edge
            Vector3 position = cameraPos;
            
            if (isHorizontal)
            {
                // Top or bottom edge - move along x axis
                float xOffset = (((float)i / (attempts - 1)) - 0.5f) * cameraWidth;
                // i from 0 to 9 maps to fractions 0 to 1 minus 0.5, spreading points evenly across
                // the full width including both corners: with width 17.78, i = 0 gives -8.89 and i
                // = 9 gives +8.89.
                position.x += xOffset;
                // The perpendicular offset is half the height plus cameraEdgeOffset, for example 5
                // + 2 = 7 units above or below the centre.
                position.y += (isPositive ? 1 : -1) * (cameraHeight / 2 + cameraEdgeOffset);
            }
            else
            {
                // Left or right edge - move along y axis
                float yOffset = (((float)i / (attempts - 1)) - 0.5f) * cameraHeight;
                position.x += (isPositive ? 1 : -1) * (cameraWidth / 2 + cameraEdgeOffset);
                position.y += yOffset;
            }
            
            position.z = -1f;
            
            // Check if this position is valid
            float distanceToPlayer = Vector3.Distance(position, player.position);
            if (distanceToPlayer >= minimumPlayerDistance)
            {
                validPositions.Add(position);
            }
        }
    }

/// <summary>
/// Only enemyType "GroundEnemy" is tested; every other type passes. A ground candidate needs a tile
/// on the ground tilemap at its cell and no tile at that cell on any impassable tilemap.
/// </summary>
private bool IsValidSpawnPosition(Vector3 position, string enemyType)
{
    if (enemyType != "GroundEnemy") return true;
    
    Tilemap groundTilemap = tilemapObject.GetComponent<Tilemap>();
    Vector3Int cellPosition = groundTilemap.WorldToCell(position);
    
    // Check if there's a tile at this position
    bool hasTile = groundTilemap.GetTile(cellPosition) != null;
    
    // If there's no tile or it's on an impassable tilemap, invalid spawn
    return hasTile && !IsOnImpassableTilemap(cellPosition);
}

/// <summary>
/// Same test for outside callers such as SpawnOverrideManager, except that a missing tilemapObject
/// is logged and treated as invalid.
/// </summary>
public bool ValidateSpawnPosition(Vector3 position, string enemyType)
{
    if (enemyType != "GroundEnemy") return true;
    if (tilemapObject == null)
    {
        Debug.LogWarning("⚠️ No tilemap object assigned to SpawnManager!");
        return false;
    }

    Tilemap groundTilemap = tilemapObject.GetComponent<Tilemap>();
    Vector3Int cellPosition = groundTilemap.WorldToCell(position);
    
    // Check if there's a tile at this position
    bool hasTile = groundTilemap.GetTile(cellPosition) != null;
    
    // If there's no tile or it's on an impassable tilemap, invalid spawn
    return hasTile && !IsOnImpassableTilemap(cellPosition);
}

    /// <summary>
    /// Tries eight points, one at the middle of each side and one at each corner, all
    /// cameraEdgeOffset outside the view, in random order. Returns the first one
    /// IsValidSpawnPosition accepts, or Vector3.zero when none pass or there is no camera.
    /// </summary>
    private Vector3 GetFallbackSpawnPosition(string enemyType)
    {
        Camera mainCamera = Camera.main;
        if (mainCamera == null) return Vector3.zero;

        float cameraHeight = 2f * mainCamera.orthographicSize;
        float cameraWidth = cameraHeight * mainCamera.aspect;
        float edgeOffset = cameraEdgeOffset;  // Use configured camera edge offset

        // Try positions in a circle around the camera
        Vector3[] fallbackPositions = new Vector3[8]
        {
            mainCamera.transform.position + new Vector3(0, cameraHeight/2 + edgeOffset, -1f), // Top
            mainCamera.transform.position + new Vector3(cameraWidth/2 + edgeOffset, cameraHeight/2 + edgeOffset, -1f), // Top-Right
            mainCamera.transform.position + new Vector3(cameraWidth/2 + edgeOffset, 0, -1f), // Right
            mainCamera.transform.position + new Vector3(cameraWidth/2 + edgeOffset, -(cameraHeight/2 + edgeOffset), -1f), // Bottom-Right
            mainCamera.transform.position + new Vector3(0, -(cameraHeight/2 + edgeOffset), -1f), // Bottom
            mainCamera.transform.position + new Vector3(-(cameraWidth/2 + edgeOffset), -(cameraHeight/2 + edgeOffset), -1f), // Bottom-Left
            mainCamera.transform.position + new Vector3(-(cameraWidth/2 + edgeOffset), 0, -1f), // Left
            mainCamera.transform.position + new Vector3(-(cameraWidth/2 + edgeOffset), cameraHeight/2 + edgeOffset, -1f) // Top-Left
        };

        // Shuffle and try each position
        foreach (Vector3 pos in fallbackPositions.OrderBy(x => UnityEngine.Random.value))
        {
            Vector3 position = pos;

            if (IsValidSpawnPosition(position, enemyType))
            {
                Debug.Log($"🎯 Found valid fallback position at {position}");
                return position;
            }
        }

        Debug.LogWarning("❌ No valid fallback position found - spawn cancelled");
        return Vector3.zero; // No valid position found
    }

    /// <summary>
    /// Uses only the configured spawnEdge. The outer attempt pushes the line outward by half a unit
    /// each time, so padding 2 at attempt 4 gives 4 units past the edge. Up to 100 random points
    /// along that line are tried; after that the last one is returned even if invalid, and
    /// GetSpawnPosition checks it again.
    /// </summary>
    private Vector3 GetEdgeSpawnPosition(string enemyType, int attempt)
    {
        Camera mainCamera = Camera.main;
        if (mainCamera == null) return Vector3.zero;
        
        // Calculate camera edges with offset
        float cameraHeight = 2f * mainCamera.orthographicSize;
        float cameraWidth = cameraHeight * mainCamera.aspect;
        Vector3 spawnPosition;
        bool isValidPosition = false;
        float currentOffset = edgeSpawnPadding + (attempt * 0.5f);

        const int maxAttempts = 100;
        int currentAttempt = 0;
        
        do
        {
            spawnPosition = mainCamera.transform.position;
            switch (spawnEdge)
            {
                case CameraEdge.Top:
                    spawnPosition.y += (cameraHeight/2) + currentOffset;
                    spawnPosition.x += UnityEngine.Random.Range(-cameraWidth/2, cameraWidth/2);
                    break;
                    
                case CameraEdge.Right:
                    spawnPosition.x += (cameraWidth/2) + currentOffset;
                    spawnPosition.y += UnityEngine.Random.Range(-cameraHeight/2, cameraHeight/2);
                    break;
                    
                case CameraEdge.Bottom:
                    spawnPosition.y -= (cameraHeight/2) + currentOffset;
                    spawnPosition.x += UnityEngine.Random.Range(-cameraWidth/2, cameraWidth/2);
                    break;
                    
                case CameraEdge.Left:
                    spawnPosition.x -= (cameraWidth/2) + currentOffset;
                    spawnPosition.y += UnityEngine.Random.Range(-cameraHeight/2, cameraHeight/2);
                    break;
            }

            spawnPosition.z = -1f;

            // Non-ground enemies accept the first sample, so for them the loop runs once.
            if (enemyType == "GroundEnemy")
            {
                Vector3Int tilePosition = tilemapObject.GetComponent<Tilemap>().WorldToCell(spawnPosition);
                isValidPosition = tilemapObject.GetComponent<Tilemap>().GetTile(tilePosition) != null && 
                                !IsOnImpassableTilemap(tilePosition);
            }
            else
            {
                isValidPosition = true;
            }
            
            currentAttempt++;
            if (currentAttempt >= maxAttempts)
            {
                Debug.LogWarning($"Could not find valid spawn position after {maxAttempts} attempts!");
                return spawnPosition; // Return last attempt anyway
            }
        }
        while (!isValidPosition);

        return spawnPosition;
    }

    /// <summary>
    /// Looks up the same cell coordinates, computed from the ground tilemap, on each impassable
    /// tilemap and returns true at the first one that holds a tile there.
    /// </summary>
    private bool IsOnImpassableTilemap(Vector3Int cellPosition)
    {
        foreach (Tilemap impassableTilemap in impassableTilemaps)
        {
            if (impassableTilemap != null && impassableTilemap.GetTile(cellPosition) != null)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// While showDebugStats is set, draws a 200 by 300 pixel box at the top left on each GUI pass,
    /// showing alive count and cap, cumulative totals, per-tag counts and per-spawner counts by
    /// instance ID.
    /// </summary>
    private void OnGUI()
    {
        if (!showDebugStats) return;

        GUILayout.BeginArea(new Rect(10, 10, 200, 300));
        GUIStyle style = new GUIStyle(GUI.skin.label);
        style.fontSize = 14;
        style.normal.textColor = Color.white;

        // Show more comprehensive stats
        GUILayout.Label($"📊 ENEMY STATISTICS", style);
        GUILayout.Label($"Current Alive: {totalEnemiesAlive}/{globalMaxEnemies} 👾", style);
        GUILayout.Label($"Total Spawned: {enemyTracker?.totalEnemiesSpawned ?? 0} 🔄", style);
        GUILayout.Label($"Total Killed: {enemyTracker?.totalEnemiesKilled ?? 0} 💀", style);
        
        // Show enemy type breakdown
        if (enemyTracker?.enemyTypeCount != null)
        {
            GUILayout.Label("\n⚔️ By Enemy Type:", style);
            foreach (var kvp in enemyTracker.enemyTypeCount)
            {
                GUILayout.Label($"{kvp.Key}: {kvp.Value}", style);
            }
        }
        
        // Show per-spawner stats
        GUILayout.Label("\n🎯 Active Spawners:", style);
        foreach (var kvp in spawnerEnemyCounts)
        {
            GUILayout.Label($"Spawner {kvp.Key.GetInstanceID()}: {kvp.Value}", style);
        }

        GUILayout.EndArea();
    }

    /// <summary>
    /// Logging helper for StopActiveSpawners; entries that are not BaseEnemySpawner count toward
    /// the total but are not listed.
    /// </summary>
    private void DebugSpawnerStatus()
    {
        Debug.Log($"Active Spawners Count: {activeSpawners.Count}");
        foreach (var spawner in activeSpawners)
        {
            if (spawner is BaseEnemySpawner baseSpawner)
            {
                Debug.Log($"Spawner ID: {baseSpawner.GetInstanceID()} | IsSpawning: {baseSpawner.IsSpawning} | IsPaused: {baseSpawner.IsPaused}");
            }
        }
    }
}

/// <summary>
/// Order of precedence: a spawner's custom areas, then a CustomSpawnOverride on the prefab, then
/// the manager's own search.
/// </summary>
public static class SpawnManagerExtensions
{
    public static Vector3? GetSpawnPositionWithOverride(
        this SpawnManager spawnManager, 
        string enemyType, 
        GameObject enemyPrefab)
    {
        // Passes no spawner, so custom areas are never consulted through this overload.
        return GetSpawnPositionWithOverride(spawnManager, enemyType, enemyPrefab, null);
    }
    
    public static Vector3? GetSpawnPositionWithOverride(
        this SpawnManager spawnManager, 
        string enemyType, 
        GameObject enemyPrefab,
        BaseEnemySpawner spawner)
    {
        // First try spawner's custom areas if configured
        if (spawner != null && spawner.UseCustomSpawnArea)
        {
            Vector3? customPosition = spawner.GetRandomPositionInCustomAreas(enemyType);
            if (customPosition.HasValue)
            {
                return customPosition;
            }
            // If custom areas didn't provide a position, fall back to global settings
        }
        
        // Then check for component override
        var spawnOverride = enemyPrefab.GetComponent<CustomSpawnOverride>();
        // Once the prefab has an override, its result is returned as it is, even null, and the
        // manager's search is not tried.
        if (spawnOverride != null)
        {
            return spawnOverride.AttemptSpawn();
        }
        
        // Fall back to regular spawn logic
        return spawnManager.GetSpawnPosition(enemyType);
    }
}
