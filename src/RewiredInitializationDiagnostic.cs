/*
 * Watches whether Rewired's input system and the project's UI navigator come up in the right
 * order. StartDiagnostics, called from Start when enabled, finds the navigator and cursor
 * switcher, logs an initial state and starts a coroutine. That coroutine records a
 * DiagnosticSnapshot every checkInterval seconds into a shared list. ShouldLogSnapshot compares
 * each new snapshot with the last stored one, so it must run before the snapshot is added.
 * Monitoring ends through StopDiagnostics or OnDestroy, and both build a final report from the
 * list while OnGUI shows the newest snapshot.
 */
using Rewired;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Diagnostic script to track Rewired initialization order issues
/// Monitors when Rewired becomes ready vs when UI systems initialize
/// </summary>
public class RewiredInitializationDiagnostic : MonoBehaviour
{
    [Header("Diagnostic Settings")]
    [SerializeField] private bool enableDiagnostics = true;
    [SerializeField] private bool logToFile = false;
    [SerializeField] private float checkInterval = 0.5f;
    [SerializeField] private bool onlyLogOnProblems = false;
    
    [Header("Display")]
    [SerializeField] private bool showOnScreenDiagnostics = false;
    [SerializeField] private KeyCode toggleDisplayKey = KeyCode.F12;
    [SerializeField] private Vector2 displayPosition = new Vector2(10, 200);
    
    // Tracking data
    private List<DiagnosticSnapshot> snapshots = new List<DiagnosticSnapshot>();
    /// <summary>
    /// Filled only while logToFile is on, and written to disk only by the final report.
    /// </summary>
    private StringBuilder logBuilder = new StringBuilder();
    /// <summary>
    /// Stops a second coroutine from being started, and is the loop condition that ends the running
    /// one.
    /// </summary>
    private bool isMonitoring = false;
    
    // Component references
    private RewiredUINavigator uiNavigator;
    private CursorSwitcher cursorSwitcher;
    
    /// <summary>
    /// A value type, so a List.Find with no match returns an all-false default. The report relies
    /// on this to tell whether a state was ever reached.
    /// </summary>
    private struct DiagnosticSnapshot
    {
        public float time;
        public int frameCount;
        public bool rewiredIsReady;
        public bool inputManagerFound;
        public bool rewiredUINavigatorFound;
        public bool rewiredUINavigatorInitialized;
        public bool cursorSwitcherFound;
        public bool eventSystemFound;
        public string activeScene;
        public int persistentObjectCount;
    }
    
    void Start()
    {
        if (enableDiagnostics)
        {
            StartDiagnostics();
        }
    }
    
    /// <summary>
    /// The display toggle works whether or not monitoring runs, but OnGUI draws nothing until at
    /// least one snapshot exists.
    /// </summary>
    void Update()
    {
        // Toggle display
        if (Input.GetKeyDown(toggleDisplayKey))
        {
            showOnScreenDiagnostics = !showOnScreenDiagnostics;
            Debug.Log($"[RewiredDiagnostic] On-screen diagnostics: {(showOnScreenDiagnostics ? "Enabled" : "Disabled")}");
        }
    }
    
    public void StartDiagnostics()
    {
        if (isMonitoring) return;
        
        Debug.Log("[RewiredDiagnostic] Starting Rewired initialization diagnostics...");
        isMonitoring = true;
        // Clearing here means a restart after StopDiagnostics begins a fresh report instead of
        // extending the old one. Components are looked up before the first snapshot so the initial
        // log can report them, and TakeSnapshot retries any that are still missing.
        snapshots.Clear();
        logBuilder.Clear();
        
        // Find components
        FindComponents();
        
        // Start monitoring
        StartCoroutine(MonitorInitialization());
        
        // Log initial state
        LogInitialState();
    }
    
    public void StopDiagnostics()
    {
        isMonitoring = false;
        Debug.Log("[RewiredDiagnostic] Stopped diagnostics");
        GenerateFinalReport();
    }
    
    void FindComponents()
    {
        // Find RewiredUINavigator
        uiNavigator = FindObjectOfType<RewiredUINavigator>();
        if (uiNavigator != null)
        {
            Debug.Log($"[RewiredDiagnostic] Found RewiredUINavigator: {uiNavigator.name} in scene: {uiNavigator.gameObject.scene.name}");
        }
        else
        {
            Debug.LogWarning("[RewiredDiagnostic] RewiredUINavigator not found!");
        }
        
        // Find CursorSwitcher
        cursorSwitcher = FindObjectOfType<CursorSwitcher>();
        if (cursorSwitcher != null)
        {
            Debug.Log($"[RewiredDiagnostic] Found CursorSwitcher: {cursorSwitcher.name} in scene: {cursorSwitcher.gameObject.scene.name}");
        }
    }
    
    void LogInitialState()
    {
        Debug.Log($"[RewiredDiagnostic] === Initial State at Time.time: {Time.time:F2} ===");
        Debug.Log($"[RewiredDiagnostic] ReInput.isReady: {ReInput.isReady}");
        Debug.Log($"[RewiredDiagnostic] Active Scene: {SceneManager.GetActiveScene().name}");
        Debug.Log($"[RewiredDiagnostic] Persistent Objects Count: {GetPersistentObjectCount()}");
        
        // Check InputManager and EventSystem
        var distortedInputManager = FindObjectOfType<Rewired.InputManager_Base>();
        Debug.Log($"[RewiredDiagnostic] InputManager_Base found: {distortedInputManager != null}");
        
        var eventSystem = FindObjectOfType<UnityEngine.EventSystems.EventSystem>();
        Debug.Log($"[RewiredDiagnostic] EventSystem found: {eventSystem != null}");
        if (eventSystem != null)
        {
            Debug.Log($"[RewiredDiagnostic] EventSystem scene: {eventSystem.gameObject.scene.name}");
        }
    }
    
    System.Collections.IEnumerator MonitorInitialization()
    {
        // A StopDiagnostics call from elsewhere ends this loop on its next pass, once the current
        // wait finishes.
        while (isMonitoring)
        {
            DiagnosticSnapshot snapshot = TakeSnapshot();
            
            // Log to console if significant changes or problems detected
            if (ShouldLogSnapshot(snapshot))
            {
                // Logging is decided before the snapshot is appended, so the comparison in
                // ShouldLogSnapshot sees the previous check.
                LogSnapshot(snapshot);
            }
            snapshots.Add(snapshot);
            
            // The stop check below runs after the wait but uses the snapshot taken before it, so
            // monitoring ends about one interval after the last qualifying check.
            yield return new WaitForSeconds(checkInterval);
            
            // Stop monitoring after 30 seconds if everything is working
            if (snapshot.time > 30f && snapshot.rewiredIsReady && snapshot.rewiredUINavigatorInitialized)
            {
                // Both ready flags must hold at a check later than 30 seconds of game time. With a
                // 0.5-second interval starting at time 0, that is the check at 30.5 seconds, and
                // the stop follows one wait later.
                Debug.Log("[RewiredDiagnostic] Everything appears to be working correctly, stopping automatic monitoring.");
                StopDiagnostics();
                // StopDiagnostics has already cleared isMonitoring, so break simply ends the
                // coroutine without another pass.
                break;
            }
        }
    }
    
    /// <summary>
    /// The two component references are cached once found. A destroyed object compares equal to
    /// null in Unity, so it is searched for again on the next snapshot.
    /// </summary>
    DiagnosticSnapshot TakeSnapshot()
    {
        // Re-find components in case they were created after diagnostics started
        if (uiNavigator == null)
        {
            uiNavigator = FindObjectOfType<RewiredUINavigator>();
        }
        
        if (cursorSwitcher == null)
        {
            cursorSwitcher = FindObjectOfType<CursorSwitcher>();
        }
        
        // The input manager and event system are searched at every snapshot, unlike the two cached
        // components, so their loss shows up on the next check.
        return new DiagnosticSnapshot
        {
            time = Time.time,
            frameCount = Time.frameCount,
            rewiredIsReady = ReInput.isReady,
            inputManagerFound = FindObjectOfType<Rewired.InputManager_Base>() != null,
            rewiredUINavigatorFound = uiNavigator != null,
            rewiredUINavigatorInitialized = uiNavigator != null && uiNavigator.IsInitialized(),
            cursorSwitcherFound = cursorSwitcher != null,
            eventSystemFound = FindObjectOfType<UnityEngine.EventSystems.EventSystem>() != null,
            activeScene = SceneManager.GetActiveScene().name,
            persistentObjectCount = GetPersistentObjectCount()
        };
    }
    
    bool ShouldLogSnapshot(DiagnosticSnapshot snapshot)
    {
        // With onlyLogOnProblems off, every snapshot is logged. Otherwise only late failures or a
        // change in readiness or scene are logged.
        if (!onlyLogOnProblems) return true;
        
        // Log if Rewired isn't ready after 5 seconds
        if (!snapshot.rewiredIsReady && snapshot.time > 5f)
            return true;
        
        // Log if UI Navigator exists but hasn't initialized after 5 seconds
        if (snapshot.rewiredUINavigatorFound && !snapshot.rewiredUINavigatorInitialized && snapshot.time > 5f)
            return true;
        
        // Log if Input Manager is missing after 2 seconds
        if (!snapshot.inputManagerFound && snapshot.time > 2f)
            return true;
        
        // Log if state changes from previous snapshot
        if (snapshots.Count > 0)
        {
            // Comparing against the last stored entry works only because this runs before the new
            // snapshot is added to the list.
            var lastSnapshot = snapshots[snapshots.Count - 1];
            if (lastSnapshot.rewiredIsReady != snapshot.rewiredIsReady ||
                lastSnapshot.rewiredUINavigatorInitialized != snapshot.rewiredUINavigatorInitialized ||
                lastSnapshot.activeScene != snapshot.activeScene)
                return true;
        }
        
        return false;
    }
    
    void LogSnapshot(DiagnosticSnapshot snapshot)
    {
        string message = $"[RewiredDiagnostic] T:{snapshot.time:F1} F:{snapshot.frameCount} " +
                        $"RewiredReady:{snapshot.rewiredIsReady} " +
                        $"InputMgr:{snapshot.inputManagerFound} " +
                        $"UINav:{snapshot.rewiredUINavigatorFound}({snapshot.rewiredUINavigatorInitialized}) " +
                        $"CursorSw:{snapshot.cursorSwitcherFound} " +
                        $"EventSys:{snapshot.eventSystemFound} " +
                        $"Scene:{snapshot.activeScene} " +
                        $"Persistent:{snapshot.persistentObjectCount}";
        
        Debug.Log(message);
        
        if (logToFile)
        {
            logBuilder.AppendLine(message);
        }
    }
    
    int GetPersistentObjectCount()
    {
        int count = 0;
        
        // Count objects in DontDestroyOnLoad
        var allObjects = FindObjectsOfType<GameObject>();
        foreach (var obj in allObjects)
        {
            // Objects marked DontDestroyOnLoad live in a special scene with this name.
            // FindObjectsOfType returns active objects only, and child objects are each counted.
            if (obj.scene.name == "DontDestroyOnLoad")
                count++;
        }
        
        return count;
    }
    
    void GenerateFinalReport()
    {
        // With no snapshots there is nothing to report, which also covers a stop before the first
        // check.
        if (snapshots.Count == 0) return;
        
        Debug.Log("=== REWIRED INITIALIZATION DIAGNOSTIC REPORT ===");
        
        // Find when Rewired became ready
        var firstSnapshot = snapshots[0];
        var lastSnapshot = snapshots[snapshots.Count - 1];
        
        Debug.Log($"Monitoring Duration: {lastSnapshot.time - firstSnapshot.time:F1}s ({snapshots.Count} snapshots)");
        Debug.Log($"Final State: RewiredReady={lastSnapshot.rewiredIsReady}, UINavInitialized={lastSnapshot.rewiredUINavigatorInitialized}");
        
        // Find transition points
        var rewiredReadySnapshot = snapshots.Find(s => s.rewiredIsReady);
        // Find returns the first match, so this is the earliest check at which Rewired was ready.
        // With no match, the default entry holds false and sends the log to the error branch.
        if (rewiredReadySnapshot.rewiredIsReady)
        {
            Debug.Log($"Rewired became ready at: {rewiredReadySnapshot.time:F1}s");
        }
        else
        {
            Debug.LogError("Rewired never became ready during monitoring period!");
        }
        
        // A navigator that was never found is not reported as an error; only one found but still
        // not initialized at the last check is.
        var uiInitSnapshot = snapshots.Find(s => s.rewiredUINavigatorInitialized);
        if (uiInitSnapshot.rewiredUINavigatorInitialized)
        {
            Debug.Log($"UI Navigator initialized at: {uiInitSnapshot.time:F1}s");
        }
        else if (lastSnapshot.rewiredUINavigatorFound)
        {
            Debug.LogError("UI Navigator found but never initialized!");
        }
        
        // Check for race conditions
        if (firstSnapshot.rewiredUINavigatorFound && !firstSnapshot.rewiredIsReady)
        {
            // Only the first snapshot is examined for this ordering warning.
            Debug.LogWarning("⚠\uFE0F POTENTIAL RACE CONDITION: UI Navigator existed before Rewired was ready!");
        }
        
        // Write log file if enabled
        if (logToFile)
        {
            // The file is overwritten each time a report is written, and holds only the lines
            // logged while logToFile was on.
            string logPath = System.IO.Path.Combine(Application.persistentDataPath, "rewired_diagnostic.log");
            System.IO.File.WriteAllText(logPath, logBuilder.ToString());
            Debug.Log($"Diagnostic log written to: {logPath}");
        }
    }
    
    // On-screen diagnostics display
    void OnGUI()
    {
        if (!showOnScreenDiagnostics || snapshots.Count == 0) return;
        
        var latestSnapshot = snapshots[snapshots.Count - 1];
        
        GUIStyle style = new GUIStyle(GUI.skin.label);
        style.fontSize = 12;
        style.normal.textColor = Color.white;
        
        // Background
        GUI.backgroundColor = new Color(0, 0, 0, 0.7f);
        // GUI.backgroundColor and GUI.color are global IMGUI state, so each is set back to white
        // after use to keep other OnGUI drawing untinted.
        GUI.Box(new Rect(displayPosition.x - 5, displayPosition.y - 5, 400, 150), "");
        GUI.backgroundColor = Color.white;
        
        float y = displayPosition.y;
        float lineHeight = 15;
        
        GUI.Label(new Rect(displayPosition.x, y, 400, lineHeight), $"<b>Rewired Diagnostics (Press {toggleDisplayKey} to toggle)</b>", style);
        y += lineHeight;
        
        // Readiness lines are coloured green or red from the newest snapshot, which can trail the
        // live state by up to one check interval.
        GUI.color = latestSnapshot.rewiredIsReady ? Color.green : Color.red;
        GUI.Label(new Rect(displayPosition.x, y, 400, lineHeight), $"Rewired Ready: {latestSnapshot.rewiredIsReady}", style);
        y += lineHeight;
        
        GUI.color = latestSnapshot.rewiredUINavigatorInitialized ? Color.green : Color.red;
        GUI.Label(new Rect(displayPosition.x, y, 400, lineHeight), $"UI Navigator Init: {latestSnapshot.rewiredUINavigatorInitialized}", style);
        y += lineHeight;
        
        GUI.color = Color.white;
        GUI.Label(new Rect(displayPosition.x, y, 400, lineHeight), $"Time: {latestSnapshot.time:F1}s", style);
        y += lineHeight;
        
        GUI.Label(new Rect(displayPosition.x, y, 400, lineHeight), $"Scene: {latestSnapshot.activeScene}", style);
        y += lineHeight;
        
        GUI.Label(new Rect(displayPosition.x, y, 400, lineHeight), $"Persistent Objects: {latestSnapshot.persistentObjectCount}", style);
        y += lineHeight;
        
        GUI.Label(new Rect(displayPosition.x, y, 400, lineHeight), $"Input Manager: {(latestSnapshot.inputManagerFound ? "Found" : "Missing")}", style);
        y += lineHeight;
        
        GUI.Label(new Rect(displayPosition.x, y, 400, lineHeight), $"Event System: {(latestSnapshot.eventSystemFound ? "Found" : "Missing")}", style);
        
        GUI.color = Color.white;
    }
    
    void OnDestroy()
    {
        // Destroying the object while still monitoring still produces a report, since the
        // coroutine stops with the object and would never reach StopDiagnostics.
        if (isMonitoring)
        {
            GenerateFinalReport();
        }
    }
}
