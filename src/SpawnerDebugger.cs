/*
 * Counts enemies spawned by a BaseEnemySpawner on the same GameObject, both in total and within
 * the spawner's current wave, and records each change of its pause flag, then draws it all as an
 * on-screen IMGUI panel. Awake caches reflection handles to the spawner's private currentWaveIndex
 * and isPaused fields, and Update polls them every frame. A changed wave index clears the per-wave
 * counts, and a changed pause flag stores a PauseEvent built from the current stack trace, kept to
 * at most maxPauseHistoryEntries. Counts only grow when something calls OnEnemySpawned, for
 * example the integration component that Start adds to the same GameObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.VisualScripting;
using UnityEngine;

/// <summary>
/// Debug component that tracks and displays spawned enemies per spawner component and wave.
/// Attach this to any GameObject with enemy spawner components.
/// </summary>
public class SpawnerDebugger : MonoBehaviour
{
    [Header("Debug Display Settings")]
    [SerializeField] private bool showDebugDisplay = true;
    /// <summary>
    /// Top-left corner of the panel, in GUI pixels measured from the top-left of the screen.
    /// </summary>
    [SerializeField] private Vector2 displayPosition = new Vector2(10, 10);
    /// <summary>
    /// Sets the label size, the line height used by CalculateDisplayHeight (fontSize + 2), and the
    /// smaller caller and note sizes (fontSize - 2 and - 3).
    /// </summary>
    [SerializeField] private int fontSize = 16;
    [SerializeField] private Color textColor = Color.white;
    /// <summary>
    /// Baked into a 1x1 texture the first time the styles are built; because stylesInitialized then
    /// stays true, later changes to this, textColor or fontSize do not reach the cached styles.
    /// </summary>
    [SerializeField] private Color backgroundColor = new Color(0f, 0f, 0f, 0.7f);

    [Header("Display Options")]
    [SerializeField] private bool showAllTimeStats = true;
    [SerializeField] private bool showCurrentWaveStats = true;
    [SerializeField] private bool showSpawnerInfo = true;
    [SerializeField] private bool showPauseHistory = true;
    /// <summary>
    /// Once the history grows past this, its oldest entry is dropped; with 0, every event is
    /// removed right after it is added.
    /// </summary>
    [SerializeField] private int maxPauseHistoryEntries = 10;

    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = false;

    /// <summary>
    /// Keyed by resolved enemy name; only ResetAllTracking clears it.
    /// </summary>
    private Dictionary<string, int> allTimeEnemyCounts = new Dictionary<string, int>();
    /// <summary>
    /// Cleared whenever CheckForNewWave sees the spawner's wave index change.
    /// </summary>
    private Dictionary<string, int> currentWaveEnemyCounts = new Dictionary<string, int>();
    /// <summary>
    /// -1 means no wave read yet; the panel shows index + 1, so -1 appears as wave 0.
    /// </summary>
    private int currentWaveIndex = -1;
    private int lastTrackedWaveIndex = -1;
    private BaseEnemySpawner trackedSpawner;
    /// <summary>
    /// Built lazily inside OnGUI, since GUI.skin may only be used during OnGUI.
    /// </summary>
    private GUIStyle textStyle;
    private GUIStyle backgroundStyle;
    private bool stylesInitialized = false;
    /// <summary>
    /// Each handle is null when BaseEnemySpawner has no such field, and the checks that read it
    /// then return early.
    /// </summary>
    private System.Reflection.FieldInfo currentWaveIndexField;
    private System.Reflection.FieldInfo wavesField;
    private System.Reflection.FieldInfo isPausedField;
    /// <summary>
    /// The pause flag as last read; a PauseEvent is recorded only when a new reading differs from
    /// it.
    /// </summary>
    private bool lastPausedState = false;
    /// <summary>
    /// Oldest event first, newest last.
    /// </summary>
    private List<PauseEvent> pauseHistory = new List<PauseEvent>();

    /// <summary>
    /// Snapshot of one flip of the spawner's pause flag, taken when the debugger noticed it.
    /// </summary>
    [System.Serializable]
    public class PauseEvent
    {
        public bool wasPaused;
        public float time;
        public string stackTrace;
        public string callerInfo;

        public PauseEvent(bool paused, string trace)
        {
            wasPaused = paused;
            // Time.time when the event is constructed, which is the Update in which the change was
            // detected, not necessarily the moment the flag was set.
            time = UnityEngine.Time.time;
            stackTrace = trace;
            // Derived once here, so the panel never re-parses the stack trace.
            callerInfo = ExtractCallerInfo(trace);
        }

        /// <summary>
        /// Runs four passes over the trace lines in priority order, and each returns on its first
        /// match: a line naming PauseSpawning or HandleSuspend, then a line from a listed class,
        /// then a line with a listed pause method, then any line not from this debugger or
        /// System.Environment.
        /// </summary>
        private string ExtractCallerInfo(string fullTrace)
        {
            // Null or empty input gives "Unknown", which differs from the "Unknown caller"
            // returned when no line matches.
            if (string.IsNullOrEmpty(fullTrace))
                return "Unknown";

            // Split by newlines to get individual stack frames
            string[] frames = fullTrace.Split('\n');

            // Both lists are matched by substring anywhere in a line, so a class or method whose
            // name only contains one of these also matches.
            string[] relevantClasses = { "FixedBossRoom", "ProximitySpawner", "CustomSpawner", "SpawnManager", "Suspend", "CombatManager" };
            string[] pauseMethods = { "ContinuousPauseMonitoring", "PauseOtherSpawners", "PauseAllSpawners", "HandleSuspend", "PauseSpawning" };

            // First look for the frame that performed the pause itself
            foreach (string frame in frames)
            {
                // Requiring "at " makes sure GetMethodPart finds its marker; unlike the later
                // passes, this result is not truncated.
                if ((frame.Contains("PauseSpawning") || frame.Contains("HandleSuspend")) && frame.Contains("at "))
                {
                    string methodPart = GetMethodPart(frame);
                    string classAndMethod = GetClassAndMethod(methodPart);
                    return classAndMethod ?? methodPart;
                }
            }

            // Then look for frames from known spawner-related classes
            foreach (string frame in frames)
            {
                // Lines without "at " are not stack frames, and lines naming SpawnerDebugger are
                // this component's own frames.
                if (!frame.Contains("at ") || frame.Contains("SpawnerDebugger"))
                    continue;

                // A line naming BaseEnemySpawner is skipped here even if it also names a listed
                // class, unless it mentions PauseSpawning.
                if (frame.Contains("BaseEnemySpawner") && !frame.Contains("PauseSpawning"))
                    continue;

                foreach (string className in relevantClasses)
                {
                    if (frame.Contains(className))
                    {
                        string methodPart = GetMethodPart(frame);
                        // Falls back to the raw frame text, truncated to 60 characters, when no
                        // Class.Method form can be parsed.
                        return GetClassAndMethod(methodPart) ?? Truncate(methodPart);
                    }
                }
            }

            // Then look for frames from known pause methods
            foreach (string frame in frames)
            {
                if (!frame.Contains("at ") || frame.Contains("SpawnerDebugger"))
                    continue;

                foreach (string pauseMethod in pauseMethods)
                {
                    if (frame.Contains(pauseMethod))
                    {
                        string methodPart = GetMethodPart(frame);
                        return GetClassAndMethod(methodPart) ?? Truncate(methodPart);
                    }
                }
            }

            // Fall back to the first frame that isn't part of the stack trace collection
            foreach (string frame in frames)
            {
                // Skipping System.Environment leaves out the frame of the StackTrace getter
                // itself.
                if (frame.Contains("at ") && !frame.Contains("SpawnerDebugger") && !frame.Contains("System.Environment"))
                {
                    return Truncate(GetMethodPart(frame));
                }
            }

            return "Unknown caller";
        }

        private static string GetMethodPart(string frame)
        {
            // Returns everything after the first "at ", trimmed; every caller checks that the line
            // contains "at " first.
            return frame.Substring(frame.IndexOf("at ") + 3).Trim();
        }

        // Returns "Class.Method" for a frame, or null if it can't be parsed
        private static string GetClassAndMethod(string methodPart)
        {
            string[] parts = methodPart.Split('.');
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                // i > 0 ensures there is a preceding segment to use as the class name; a method
                // name with no dot before it returns null.
                if (parts[i].Contains("(") && i > 0)
                {
                    return parts[i - 1] + "." + parts[i].Split('(')[0];
                }
            }
            return null;
        }

        private static string Truncate(string text)
        {
            // Example: a 75-character string becomes its first 57 characters plus "...", 60 in
            // all; a string of exactly 60 is unchanged.
            return text.Length > 60 ? text.Substring(0, 57) + "..." : text;
        }
    }

    void Awake()
    {
        // Get the BaseEnemySpawner component
        trackedSpawner = GetComponent<BaseEnemySpawner>();
        
        // Disabling the component before Start means Unity skips Start, Update and OnGUI for it.
        if (trackedSpawner == null)
        {
            Debug.LogError($"[SpawnerDebugger] No BaseEnemySpawner component found on {gameObject.name}! SpawnerDebugger requires a BaseEnemySpawner to track.");
            enabled = false;
            return;
        }

        // Cache reflection fields for better performance
        currentWaveIndexField = typeof(BaseEnemySpawner).GetField("currentWaveIndex", 
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        // Looked up on BaseEnemySpawner itself, so the same handles read any subclass instance;
        // the casts later assume the fields are int and bool.
        wavesField = typeof(BaseEnemySpawner).GetField("waves", 
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        isPausedField = typeof(BaseEnemySpawner).GetField("isPaused",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        
        // Initialize pause state
        if (isPausedField != null)
        {
            // Seeding with the real value keeps a spawner that starts paused from being logged as
            // a new pause on the first Update.
            lastPausedState = (bool)isPausedField.GetValue(trackedSpawner);
        }

        DebugLog($"Successfully attached to spawner: {trackedSpawner.GetType().Name} on {gameObject.name}");
    }

    /// <summary>
    /// Reads the wave index once before the first Update and then attaches the component that
    /// forwards spawns to this debugger.
    /// </summary>
    void Start()
    {
        // Check initial state
        CheckForNewWave();
        
        // Set up automatic tracking without modifying spawner code
        SetupAutomaticTracking();
    }

    void OnEnable()
    {
        DebugLog("SpawnerDebugger enabled and ready to track spawning");
    }

    private void SetupAutomaticTracking()
    {
        // Add the integration component automatically if it doesn't exist
        if (GetComponent<SpawnerDebuggerIntegration>() == null)
        {
            // AddComponent runs the new component's Awake at once, and that Awake looks up this
            // debugger and the spawner on the same GameObject.
            gameObject.AddComponent<SpawnerDebuggerIntegration>();
            DebugLog("Added SpawnerDebuggerIntegration component for automatic tracking");
        }
        else
        {
            DebugLog("SpawnerDebuggerIntegration already exists");
        }
        
        // Make sure the integration component is properly initialized
        var integration = GetComponent<SpawnerDebuggerIntegration>();
        if (integration != null)
        {
            DebugLog("SpawnerDebuggerIntegration found and ready");
        }
        else
        {
            DebugLog("WARNING: SpawnerDebuggerIntegration not found!");
        }
        
        // Enable debug logs to see what's happening
        enableDebugLogs = true;
        // Logging is forced on here whatever the inspector value was, which also turns on the
        // 60-frame state check in Update.
        DebugLog("Debug logs enabled for troubleshooting");
    }

    void OnDisable()
    {
        DebugLog("SpawnerDebugger disabled");
    }

    void Update()
    {
        if (trackedSpawner == null) return;

        // Check for new waves
        CheckForNewWave();
        
        // Check for pause state changes
        CheckPauseStateChange();

        // Debug info every 60 frames
        if (enableDebugLogs && Time.frameCount % 60 == 0)
        {
            // Every 60th frame, by Time.frameCount % 60; IsSpawning and IsPaused are read through
            // the spawner's public properties, not through reflection.
            DebugLog($"Spawner State - IsSpawning: {trackedSpawner.IsSpawning}, IsPaused: {trackedSpawner.IsPaused}, Current Wave: {currentWaveIndex + 1}");
        }
    }

    private void CheckPauseStateChange()
    {
        if (isPausedField == null) return;
        
        // Read through reflection every frame; an edge is detected only if the flag holds its new
        // value when Update polls it.
        bool currentPausedState = (bool)isPausedField.GetValue(trackedSpawner);
        
        if (currentPausedState != lastPausedState)
        {
            // Get stack trace to find who called pause/resume
            string stackTrace = System.Environment.StackTrace;
            
            // Store pause event
            PauseEvent pauseEvent = new PauseEvent(currentPausedState, stackTrace);
            // The stack trace is captured here in Update when the change is noticed, and
            // ExtractCallerInfo picks a caller from it.
            pauseHistory.Add(pauseEvent);
            
            // Keep only recent entries
            if (pauseHistory.Count > maxPauseHistoryEntries)
            {
                // Example: with a limit of 10, the 11th event makes Count 11, so index 0 is
                // removed and 10 remain.
                pauseHistory.RemoveAt(0);
            }
            
            // Log detailed information with full stack trace
            if (currentPausedState)
            {
                // A pause is logged as a warning with the full trace; a resume is logged as a
                // plain message with only the caller.
                Debug.LogWarning($"[SpawnerDebugger] ⏸️ PAUSE DETECTED on {gameObject.name} at {Time.time:F2}s\n" +
                               $"Caller: {pauseEvent.callerInfo}\n" +
                               $"Full Stack Trace:\n{stackTrace}");
            }
            else
            {
                Debug.Log($"[SpawnerDebugger] ▶️ RESUME DETECTED on {gameObject.name} at {Time.time:F2}s\n" +
                         $"Caller: {pauseEvent.callerInfo}");
            }
            
            // Updated after recording, so the next event is measured against this state.
            lastPausedState = currentPausedState;
        }
    }

    private void CheckForNewWave()
    {
        if (currentWaveIndexField == null) return;

        int spawnerWaveIndex = (int)currentWaveIndexField.GetValue(trackedSpawner);

        // Any change counts, forward, backward or a reset to 0; the all-time counts are left
        // untouched.
        if (spawnerWaveIndex != currentWaveIndex)
        {
            currentWaveIndex = spawnerWaveIndex;
            // Example: the spawner moves from index 0 to 1, the wave counts empty, and the panel
            // shows "Current Wave: 2".
            currentWaveEnemyCounts.Clear();
            DebugLog($"New wave detected: {currentWaveIndex + 1}. Reset current wave counts.");
        }
    }

    // Method to track enemy spawning - will be called via other means
    public void OnEnemySpawned(string enemyName)
    {
        // Null or empty names are ignored rather than counted under a blank key.
        if (string.IsNullOrEmpty(enemyName))
        {
            DebugLog($"OnEnemySpawned called with null or empty enemy name");
            return;
        }

        DebugLog($"OnEnemySpawned called with enemy: {enemyName}");

        // Add to all-time stats
        if (allTimeEnemyCounts.ContainsKey(enemyName))
        {
            // Both tallies use the same key; three "Goblin" spawns, two in wave 1 and one in wave
            // 2, show all-time 3 and current wave 1.
            allTimeEnemyCounts[enemyName]++;
        }
        else
        {
            allTimeEnemyCounts[enemyName] = 1;
        }

        // Add to current wave stats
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

    // Convenience method that accepts GameObject and extracts name
    public void OnEnemySpawned(GameObject enemyGameObject)
    {
        // A null GameObject is ignored without any log.
        if (enemyGameObject == null) return;

        string enemyName = GetEnemyName(enemyGameObject);
        OnEnemySpawned(enemyName);
    }

    /// <summary>
    /// Prefers EnemyStats.currentEnemyName when it is set; otherwise it uses GameObject.name, which
    /// for an instantiated prefab carries a "(Clone)" suffix, so the two sources can tally the same
    /// enemy under different keys.
    /// </summary>
    private string GetEnemyName(GameObject enemyGameObject)
    {
        // Try to get EnemyStats component for better name resolution
        var enemyStats = enemyGameObject.GetComponent<EnemyStats>();
        if (enemyStats != null && !string.IsNullOrEmpty(enemyStats.currentEnemyName))
        {
            return enemyStats.currentEnemyName;
        }

        // Fallback to GameObject name
        return enemyGameObject.name;
    }

    // Method to manually reset tracking (useful for restarting levels)
    public void ResetAllTracking()
    {
        allTimeEnemyCounts.Clear();
        currentWaveEnemyCounts.Clear();
        // With -1, the next CheckForNewWave sees a difference and treats the spawner's current
        // wave as new.
        currentWaveIndex = -1;
        pauseHistory.Clear();
        
        // Reset pause state tracking
        if (isPausedField != null && trackedSpawner != null)
        {
            // Re-seeded so that resetting while the spawner is paused does not record a pause
            // event.
            lastPausedState = (bool)isPausedField.GetValue(trackedSpawner);
        }
    }

    // Context menu method to clear pause history
    [ContextMenu("Clear Pause History")]
    public void ClearPauseHistory()
    {
        // lastPausedState is kept, so the next flip is still detected against the true current
        // state.
        pauseHistory.Clear();
        Debug.Log("[SpawnerDebugger] Pause history cleared.");
    }

    // Public method to get the most recent pause call
    public PauseEvent GetLastPauseEvent()
    {
        if (pauseHistory.Count == 0)
            return null;
        // Returns the stored event object itself, not a copy.
        return pauseHistory[pauseHistory.Count - 1];
    }

    // Public method to get all pause history
    public List<PauseEvent> GetPauseHistory()
    {
        // A new list whose entries are the same PauseEvent objects, so clearing it does not affect
        // the history.
        return new List<PauseEvent>(pauseHistory);
    }

    // Method to manually reset current wave tracking
    public void ResetCurrentWaveTracking()
    {
        // Leaves currentWaveIndex as it is, so counting resumes into the same wave.
        currentWaveEnemyCounts.Clear();
    }

    /// <summary>
    /// Unity can call this several times per frame for layout and repaint, and every call rebuilds
    /// the panel from the current state.
    /// </summary>
    void OnGUI()
    {
        if (!showDebugDisplay || trackedSpawner == null) return;

        InitializeStyles();

        // Calculate display area
        float width = 300f;
        // Width is fixed at 300; the height is an estimate from the same flags and counts drawn
        // below.
        float height = CalculateDisplayHeight();
        Rect displayRect = new Rect(displayPosition.x, displayPosition.y, width, height);

        // Draw background
        GUI.Box(displayRect, "", backgroundStyle);

        // The content is laid out in the same rectangle as the background box.
        GUILayout.BeginArea(displayRect);
        GUILayout.BeginVertical();

        // Spawner Info
        if (showSpawnerInfo)
        {
            GUILayout.Label($"Spawner: {trackedSpawner.GetType().Name}", textStyle);
            GUILayout.Label($"GameObject: {gameObject.name}", textStyle);
            GUILayout.Label($"Is Spawning: {trackedSpawner.IsSpawning}", textStyle);
            
            // Pause state display with visual indicator
            Color originalColor = textStyle.normal.textColor;
            if (trackedSpawner.IsPaused)
            {
                textStyle.normal.textColor = Color.red;
                GUILayout.Label($"⏸️ Is Paused: {trackedSpawner.IsPaused}", textStyle);
            }
            else
            {
                textStyle.normal.textColor = Color.green;
                GUILayout.Label($"▶️ Is Paused: {trackedSpawner.IsPaused}", textStyle);
            }
            textStyle.normal.textColor = originalColor;
            
            GUILayout.Label($"Current Wave: {currentWaveIndex + 1}", textStyle);
            GUILayout.Space(10);
        }

        // Pause History
        if (showPauseHistory)
        {
            GUILayout.Label("=== PAUSE HISTORY ===", textStyle);
            if (pauseHistory.Count == 0)
            {
                GUILayout.Label("No pause events recorded", textStyle);
            }
            else
            {
                // Show most recent pause/resume events
                for (int i = pauseHistory.Count - 1; i >= 0; i--)
                {
                    var pauseEvent = pauseHistory[i];
                    string status = pauseEvent.wasPaused ? "⏸️ PAUSED" : "▶️ RESUMED";
                    string callerLabel = $"{status} @ {pauseEvent.time:F1}s";
                    
                    GUILayout.Label(callerLabel, textStyle);
                    
                    // Create a smaller style for caller info
                    GUIStyle callerStyle = new GUIStyle(textStyle);
                    callerStyle.fontSize = fontSize - 2;
                    callerStyle.normal.textColor = new Color(textColor.r, textColor.g, textColor.b, 0.8f);
                    
                    // Truncate long caller info for display
                    string displayCaller = pauseEvent.callerInfo;
                    // The display limit is stricter than the 60 used at capture: a 60-character
                    // caller is shown as 47 characters plus "...".
                    if (displayCaller.Length > 50)
                    {
                        displayCaller = displayCaller.Substring(0, 47) + "...";
                    }
                    
                    GUILayout.Label($"  └─ {displayCaller}", callerStyle);
                }
                
                // Add a note about stack traces
                GUIStyle noteStyle = new GUIStyle(textStyle);
                noteStyle.fontSize = fontSize - 3;
                noteStyle.normal.textColor = new Color(textColor.r, textColor.g, textColor.b, 0.6f);
                noteStyle.fontStyle = FontStyle.Italic;
                GUILayout.Label("(Check Console for full stack traces)", noteStyle);
            }
            GUILayout.Space(10);
        }

        // All-time stats
        if (showAllTimeStats)
        {
            GUILayout.Label("=== ALL TIME STATS ===", textStyle);
            if (allTimeEnemyCounts.Count == 0)
            {
                GUILayout.Label("No enemies spawned yet", textStyle);
            }
            else
            {
                // Sorted by count, highest first; equal counts keep the dictionary's enumeration
                // order.
                foreach (var kvp in allTimeEnemyCounts.OrderByDescending(x => x.Value))
                {
                    GUILayout.Label($"{kvp.Key}: {kvp.Value}", textStyle);
                }
            }
            GUILayout.Space(10);
        }

        // Current wave stats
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
        if (stylesInitialized) return;

        // Copies the skin's label style; word wrap keeps long names inside the 300-pixel width.
        textStyle = new GUIStyle(GUI.skin.label);
        textStyle.fontSize = fontSize;
        textStyle.normal.textColor = textColor;
        textStyle.wordWrap = true;

        backgroundStyle = new GUIStyle(GUI.skin.box);
        backgroundStyle.normal.background = CreateColorTexture(backgroundColor);

        stylesInitialized = true;
    }

    private Texture2D CreateColorTexture(Color color)
    {
        // A single pixel that the box style stretches across the panel as a solid fill.
        Texture2D texture = new Texture2D(1, 1);
        texture.SetPixel(0, 0, color);
        texture.Apply();
        return texture;
    }

    private float CalculateDisplayHeight()
    {
        // Example with fontSize 16 (line height 18), every section on, 2 pause events, 3 all-time
        // names and 1 current-wave name: 50 + 90 + 36 + 68 + 90 + 54 = 388.
        float baseHeight = 50f; // For padding
        float lineHeight = fontSize + 2f;

        // Spawner info
        if (showSpawnerInfo)
        {
            // Five lines: spawner type, GameObject, spawning, paused and wave.
            baseHeight += lineHeight * 5f;
        }

        // Pause history
        if (showPauseHistory)
        {
            baseHeight += lineHeight * 2f; // Header + note
            // Add space for each pause event (2 lines each: event info + caller info)
            baseHeight += (lineHeight + fontSize) * pauseHistory.Count;
        }

        // All-time stats
        if (showAllTimeStats)
        {
            // The header and the trailing space count as two extra lines.
            baseHeight += lineHeight * (allTimeEnemyCounts.Count + 2); // +2 for header and spacing
        }

        // Current wave stats
        if (showCurrentWaveStats)
        {
            baseHeight += lineHeight * (currentWaveEnemyCounts.Count + 2); // +2 for header and spacing
        }

        return baseHeight;
    }

    // Public method to get current tracking data (useful for other scripts or debugging)
    public Dictionary<string, int> GetAllTimeEnemyCounts()
    {
        // A copy, so callers cannot change the tallies.
        return new Dictionary<string, int>(allTimeEnemyCounts);
    }

    public Dictionary<string, int> GetCurrentWaveEnemyCounts()
    {
        return new Dictionary<string, int>(currentWaveEnemyCounts);
    }

    // Method to get total enemies spawned
    public int GetTotalAllTimeEnemies()
    {
        // The sum of all per-name counts; it is 0 when nothing has been tracked.
        return allTimeEnemyCounts.Values.Sum();
    }

    public int GetTotalCurrentWaveEnemies()
    {
        return currentWaveEnemyCounts.Values.Sum();
    }

    // Method to get the tracked spawner
    public BaseEnemySpawner GetTrackedSpawner()
    {
        return trackedSpawner;
    }

    private void DebugLog(string message)
    {
        if (!enableDebugLogs) return;
    }

    // Context menu methods for easy debugging
    [ContextMenu("Test Enemy Spawn")]
    public void TestEnemySpawn()
    {
        // Counted in both tallies, and it stays in the all-time counts until ResetAllTracking.
        OnEnemySpawned("TestEnemy");
        DebugLog("Test enemy spawn added manually");
    }

    [ContextMenu("Test Integration")]
    public void TestIntegration()
    {
        var integration = GetComponent<SpawnerDebuggerIntegration>();
        if (integration != null)
        {
            DebugLog("SpawnerDebuggerIntegration found and working");
            // Goes through the integration component back into this component's string overload,
            // so "TestIntegrationEnemy" is counted like a real spawn.
            integration.OnEnemySpawned("TestIntegrationEnemy");
        }
        else
        {
            DebugLog("ERROR: SpawnerDebuggerIntegration not found!");
        }
    }
}
