using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Simple debugging tool that tracks enemy spawns
/// </summary>
public class SimpleSpawnerDebugger : MonoBehaviour
{
    [Header("Debug Display Settings")]
    [SerializeField] private bool showDebugDisplay = true;
    [SerializeField] private Vector2 displayPosition = new Vector2(10, 10);
    [SerializeField] private int fontSize = 16;
    [SerializeField] private Color textColor = Color.white;
    [SerializeField] private Color backgroundColor = new Color(0, 0, 0, 0.7f);
    
    [Header("Display Options")]
    [SerializeField] private bool showAllTimeStats = true;
    [SerializeField] private bool showCurrentWaveStats = true;
    [SerializeField] private bool showSpawnerInfo = true;
    
    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = true;
    
    // Spawner tracking
    private BaseEnemySpawner trackedSpawner;
    
    // Enemy tracking
    private Dictionary<string, int> allTimeEnemyCounts = new Dictionary<string, int>();
    private Dictionary<string, int> currentWaveEnemyCounts = new Dictionary<string, int>();
    /// <summary>
    /// Starts at -1 so the overlay shows wave 0 until the first read from the spawner.
    /// </summary>
    private int currentWaveIndex = -1;
    private int lastTrackedWaveIndex = -1;
    
    // GUI
    private GUIStyle textStyle;
    private GUIStyle backgroundStyle;
    private bool stylesInitialized = false;

    /// <summary>
    /// Disables itself when no spawner sits on the same GameObject, which stops Update and OnGUI
    /// for this component.
    /// </summary>
    void Awake()
    {
        // Find the spawner component attached to this GameObject
        trackedSpawner = GetComponent<BaseEnemySpawner>();
        
        if (trackedSpawner == null)
        {
            Debug.LogError($"[SimpleSpawnerDebugger] No BaseEnemySpawner component found on {gameObject.name}!");
            enabled = false;
            return;
        }
        
        DebugLog($"Successfully attached to spawner: {trackedSpawner.GetType().Name} on {gameObject.name}");
    }
    
    void Start()
    {
        // Initialize current wave tracking
        CheckForNewWave();
    }

    void Update()
    {
        if (trackedSpawner == null) return;
        
        // Check for wave changes and reset current wave tracking if needed
        CheckForNewWave();
        
        // Optional: Add periodic debug logging
        if (enableDebugLogs && Time.frameCount % 60 == 0)
        {
            DebugLog($"Spawner State - IsSpawning: {trackedSpawner.IsSpawning}, IsPaused: {trackedSpawner.IsPaused}, Current Wave: {currentWaveIndex + 1}");
        }
    }

    /// <summary>
    /// Reads the spawner's non-public currentWaveIndex by name; if that field is renamed or removed
    /// the lookup returns null and wave counts are never reset.
    /// </summary>
    private void CheckForNewWave()
    {
        // Use reflection to access the private currentWaveIndex from the spawner
        var waveIndexField = typeof(BaseEnemySpawner).GetField("currentWaveIndex", 
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        
        if (waveIndexField != null)
        {
            int spawnerWaveIndex = (int)waveIndexField.GetValue(trackedSpawner);
            
            // Any change of index, including going back to an earlier wave, clears the per-wave
            // counts.
            if (spawnerWaveIndex != currentWaveIndex)
            {
                currentWaveIndex = spawnerWaveIndex;
                currentWaveEnemyCounts.Clear(); // Reset current wave tracking
                DebugLog($"New wave detected: {currentWaveIndex + 1}. Reset current wave counts.");
            }
        }
    }

    /// <summary>
    /// Called when an enemy spawns - overloaded to accept string directly
    /// </summary>
    /// <param name="enemyName">The name of the spawned enemy</param>
    public void OnEnemySpawned(string enemyName)
    {
        // Names are the dictionary keys, so different enemies sharing a name are counted together.
        if (string.IsNullOrEmpty(enemyName))
        {
            DebugLog("OnEnemySpawned called with null or empty enemy name");
            return;
        }

        DebugLog($"OnEnemySpawned called with enemy: {enemyName}");
        
        // Update all-time counts
        if (allTimeEnemyCounts.ContainsKey(enemyName))
        {
            allTimeEnemyCounts[enemyName]++;
        }
        else
        {
            allTimeEnemyCounts[enemyName] = 1;
        }
        
        // Update current wave counts
        if (currentWaveEnemyCounts.ContainsKey(enemyName))
        {
            currentWaveEnemyCounts[enemyName]++;
        }
        else
        {
            currentWaveEnemyCounts[enemyName] = 1;
        }
        
        DebugLog($"Tracked spawn: {enemyName} | All-time: {allTimeEnemyCounts[enemyName]} | Current wave: {currentWaveEnemyCounts[enemyName]}");
    }

    /// <summary>
    /// Called when an enemy spawns - accepts GameObject and extracts the name
    /// </summary>
    /// <param name="enemyGameObject">The spawned enemy GameObject</param>
    public void OnEnemySpawned(GameObject enemyGameObject)
    {
        if (enemyGameObject == null) return;
        
        string enemyName = GetEnemyName(enemyGameObject);
        OnEnemySpawned(enemyName);
    }

    private string GetEnemyName(GameObject enemyGameObject)
    {
        // Try to get the EnemyStats component first
        EnemyStats enemyStats = enemyGameObject.GetComponent<EnemyStats>();
        // EnemyStats name takes priority; the fallback GameObject name of an Instantiate clone
        // includes "(Clone)", so it keys apart from the plain prefab name.
        if (enemyStats != null && !string.IsNullOrEmpty(enemyStats.currentEnemyName))
        {
            return enemyStats.currentEnemyName;
        }
        
        // Fallback to GameObject name
        return enemyGameObject.name;
    }

    /// <summary>
    /// Reset all tracked data
    /// </summary>
    public void ResetAllTracking()
    {
        allTimeEnemyCounts.Clear();
        currentWaveEnemyCounts.Clear();
        // Setting -1 makes the next CheckForNewWave see a change and reload the spawner's index.
        currentWaveIndex = -1;
        
        DebugLog("All tracking data reset.");
    }
    
    /// <summary>
    /// Reset only current wave tracking
    /// </summary>
    public void ResetCurrentWaveTracking()
    {
        currentWaveEnemyCounts.Clear();
        DebugLog("Current wave tracking data reset.");
    }

    void OnGUI()
    {
        if (!showDebugDisplay || trackedSpawner == null) return;

        // Initialize styles if needed
        InitializeStyles();

        // Calculate display area
        float width = 300f;
        float height = CalculateDisplayHeight();
        
        Rect displayRect = new Rect(displayPosition.x, displayPosition.y, width, height);
        
        // Draw background
        GUI.Box(displayRect, "", backgroundStyle);
        
        // Draw content
        GUILayout.BeginArea(displayRect);
        GUILayout.BeginVertical();
        
        // Spawner info
        if (showSpawnerInfo)
        {
            GUILayout.Label($"Spawner: {trackedSpawner.GetType().Name}", textStyle);
            GUILayout.Label($"GameObject: {gameObject.name}", textStyle);
            GUILayout.Label($"Is Spawning: {trackedSpawner.IsSpawning}", textStyle);
            GUILayout.Label($"Is Paused: {trackedSpawner.IsPaused}", textStyle);
            GUILayout.Label($"Current Wave: {currentWaveIndex + 1}", textStyle);
            GUILayout.Space(10f);
        }
        
        // All-time enemy counts
        if (showAllTimeStats)
        {
            GUILayout.Label("=== ALL TIME STATS ===", textStyle);
            
            if (allTimeEnemyCounts.Count == 0)
            {
                GUILayout.Label("No enemies spawned yet", textStyle);
            }
            else
            {
                foreach (var kvp in allTimeEnemyCounts.OrderByDescending(x => x.Value))
                {
                    GUILayout.Label($"{kvp.Key}: {kvp.Value}", textStyle);
                }
            }
            
            GUILayout.Space(10f);
        }
        
        // Current wave enemy counts
        if (showCurrentWaveStats)
        {
            GUILayout.Label("=== CURRENT WAVE STATS ===", textStyle);
            
            if (currentWaveEnemyCounts.Count == 0)
            {
                GUILayout.Label("No enemies spawned this wave", textStyle);
            }
            else
            {
                foreach (var kvp in currentWaveEnemyCounts.OrderByDescending(x => x.Value))
                {
                    GUILayout.Label($"{kvp.Key}: {kvp.Value}", textStyle);
                }
            }
        }
        
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }

    private void InitializeStyles()
    {
        // Built once inside OnGUI because GUI.skin is only usable there; later changes to fontSize
        // or colors do not apply after this.
        if (stylesInitialized) return;

        // Text style
        textStyle = new GUIStyle(GUI.skin.label);
        textStyle.fontSize = fontSize;
        textStyle.normal.textColor = textColor;
        textStyle.wordWrap = true;

        // Background style
        backgroundStyle = new GUIStyle(GUI.skin.box);
        backgroundStyle.normal.background = CreateColorTexture(backgroundColor);

        stylesInitialized = true;
    }

    private Texture2D CreateColorTexture(Color color)
    {
        // A 1x1 texture stretched by the box style gives a solid tinted background.
        Texture2D texture = new Texture2D(1, 1);
        texture.SetPixel(0, 0, color);
        texture.Apply();
        return texture;
    }

    /// <summary>
    /// Estimated height for the overlay box: 50 plus (fontSize + 2) per line; e.g. fontSize 16 with
    /// all sections and 2 + 1 enemy types gives 50 + 18*5 + 18*4 + 18*3 = 266. Long wrapped names
    /// can exceed it.
    /// </summary>
    private float CalculateDisplayHeight()
    {
        float baseHeight = 50f;
        float lineHeight = fontSize + 2f;
        
        // Add height for spawner info
        if (showSpawnerInfo)
        {
            baseHeight += lineHeight * 5; // Basic info lines
        }
        
        // Add height for stats
        if (showAllTimeStats)
        {
            baseHeight += lineHeight * (allTimeEnemyCounts.Count + 2); // +2 for header and space
        }
        
        if (showCurrentWaveStats)
        {
            baseHeight += lineHeight * (currentWaveEnemyCounts.Count + 2); // +2 for header and space
        }
        
        return baseHeight;
    }

    /// <summary>
    /// Get all-time enemy spawn counts
    /// </summary>
    public Dictionary<string, int> GetAllTimeEnemyCounts()
    {
        // Returns copies so callers cannot change the tracked counts.
        return new Dictionary<string, int>(allTimeEnemyCounts);
    }
    
    /// <summary>
    /// Get current wave enemy spawn counts
    /// </summary>
    public Dictionary<string, int> GetCurrentWaveEnemyCounts()
    {
        return new Dictionary<string, int>(currentWaveEnemyCounts);
    }
    
    /// <summary>
    /// Get total all-time enemies spawned
    /// </summary>
    public int GetTotalAllTimeEnemies()
    {
        return allTimeEnemyCounts.Values.Sum();
    }
    
    /// <summary>
    /// Get total current wave enemies spawned
    /// </summary>
    public int GetTotalCurrentWaveEnemies()
    {
        return currentWaveEnemyCounts.Values.Sum();
    }
    
    /// <summary>
    /// Get the tracked spawner
    /// </summary>
    public BaseEnemySpawner GetTrackedSpawner()
    {
        return trackedSpawner;
    }

    /// <summary>
    /// Body is empty, so all DebugLog calls and enableDebugLogs currently produce no output.
    /// </summary>
    private void DebugLog(string message)
    {
    }

    // Context menu items for testing
    [ContextMenu("Test Enemy Spawn")]
    public void TestEnemySpawn()
    {
        OnEnemySpawned("TestEnemy");
        DebugLog("Test enemy spawn added manually");
    }
}
