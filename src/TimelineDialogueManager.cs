/*
 * Pauses each playing PlayableDirector while a Naninovel dialogue is active, and later plays again
 * only the directors it paused. Start launches a retrying coroutine that fetches the script
 * player, text printer manager and UI manager services. Once all three exist, InitializeManager
 * picks the directors, seeds per-director tracking, subscribes to engine and DialogueTrigger
 * events, and may start polling. Event handlers set the printing and loading flags and can pause
 * at once. The polling coroutine compares each tick with the previous one: it pauses on the rising
 * edge, and resumes when the script stops or dialogue ends. wasTimelinePausedByThis is the shared
 * record that limits resumes to directors this component paused.
 */
using UnityEngine;
using UnityEngine.Playables;
using Naninovel;
using Naninovel.Commands;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// Manages timeline behavior based on Naninovel dialogue status.
/// Automatically pauses timeline when dialogue is active and resumes when dialogue ends.
/// </summary>
public class TimelineDialogueManager : MonoBehaviour
{
    /// <summary>
    /// Together with RETRY_DELAY this caps service lookup at 20 attempts, with a 0.1 s wait after
    /// each failure, so about 2 s pass before the error is logged.
    /// </summary>
    private const int MAX_RETRIES = 20;
    private const float RETRY_DELAY = 0.1f;

    [Header("Timeline Configuration")]
    [Tooltip("The PlayableDirectors to manage")]
    public PlayableDirector[] timelineDirectors;
    
    /// <summary>
    /// Read only when timelineDirectors is empty at initialization; when false, the fallback
    /// searches this object and its parents for a single director instead.
    /// </summary>
    [Tooltip("Alternative: Auto-find all PlayableDirectors in children")]
    [SerializeField] private bool autoFindTimelinesInChildren = false;

    [Header("Dialogue Management")]
    [Tooltip("How often to check for dialogue status (in seconds)")]
    [SerializeField] private float checkInterval = 0.1f; // Check every 100ms
    
    /// <summary>
    /// When false, InitializeManager leaves polling off until StartMonitoring is called from
    /// outside.
    /// </summary>
    [Tooltip("Whether to automatically start monitoring on Start")]
    [SerializeField] private bool autoStartMonitoring = true;

    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = false;
    
    // Event for external systems to request dialogue state change
    public static event System.Action OnDialogueRequested;
    
    // Track which timelines we paused (to resume only those)
    private Dictionary<PlayableDirector, bool> wasTimelinePausedByThis = new Dictionary<PlayableDirector, bool>();
    /// <summary>
    /// Seeded with Paused at initialization and overwritten on each pause with the state just
    /// before it, which is always Playing because only playing directors are paused.
    /// </summary>
    private Dictionary<PlayableDirector, PlayState> timelineStateBeforePause = new Dictionary<PlayableDirector, PlayState>();
    
    private IScriptPlayer scriptPlayer;
    private ITextPrinterManager textPrinterManager;
    private IUIManager uiManager;
    /// <summary>
    /// Guards StartMonitoring against starting a second coroutine; only StopMonitoring clears it.
    /// </summary>
    private bool isMonitoring = false;
    private Coroutine monitoringCoroutine;
    /// <summary>
    /// Set and cleared by the print events; IsDialogueActive treats it as dialogue being active
    /// ahead of every other signal.
    /// </summary>
    private bool isTextPrinting = false;
    /// <summary>
    /// True from the first positive preload progress report until a report of 1 or more arrives.
    /// </summary>
    private bool isScriptLoading = false;
    /// <summary>
    /// Written by the script play and stop events, and overwritten on every polling tick with the
    /// polled Playing value, so inside the loop it holds the previous tick's state for edge
    /// detection.
    /// </summary>
    private bool isScriptPlaying = false;

    /// <summary>
    /// Static method to trigger dialogue monitoring from anywhere
    /// </summary>
    public static void FireDialogueRequested()
    {
        // The null-conditional call makes this a no-op when nothing has subscribed.
        OnDialogueRequested?.Invoke();
    }

    void Start()
    {
        // Service lookup runs as a coroutine so it can wait between attempts without blocking the
        // frame; all other setup waits until it succeeds.
        StartCoroutine(InitializeServicesWithRetry());
        
        // Subscribe to application quitting event for better cleanup control
        Application.quitting += OnApplicationQuitting;
    }

    /// <summary>
    /// Polls for the three engine services until all are non-null or MAX_RETRIES runs out. Success
    /// hands off to InitializeManager once and ends the coroutine; failure only logs an error and
    /// leaves monitoring off.
    /// </summary>
    private IEnumerator InitializeServicesWithRetry()
    {
        int retryCount = 0;
        while (retryCount < MAX_RETRIES)
        {
            // All three are fetched again on every attempt, so a service that was null earlier is
            // picked up as soon as the engine returns it.
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            textPrinterManager = Engine.GetService<ITextPrinterManager>();
            uiManager = Engine.GetService<IUIManager>();
            
            if (scriptPlayer != null && textPrinterManager != null && uiManager != null)
            {
                if (enableDebugLogs)
                {
                    Debug.Log($"✅ TimelineDialogueManager: Successfully retrieved all services after {retryCount + 1} attempts");
                }
                InitializeManager();
                yield break;
            }
            
            retryCount++;
            if (enableDebugLogs)
            {
                Debug.Log($"⚠️ TimelineDialogueManager: Attempt {retryCount}/{MAX_RETRIES} - Services not ready yet, retrying in {RETRY_DELAY}s...");
            }
            
            yield return new WaitForSeconds(RETRY_DELAY);
        }
        
        Debug.LogError($"❌ TimelineDialogueManager: Failed to retrieve services after {MAX_RETRIES} attempts! Check if Naninovel Engine is properly initialized.");
    }

    /// <summary>
    /// Chooses the directors, seeds tracking and wires the events; it is reached only after the
    /// service lookup has succeeded.
    /// </summary>
    void InitializeManager()
    {
        // Auto-detect timelines if none assigned
        if (timelineDirectors == null || timelineDirectors.Length == 0)
        {
            // The children search includes this GameObject itself and returns an empty array, not
            // null, when nothing is found.
            if (autoFindTimelinesInChildren)
            {
                timelineDirectors = GetComponentsInChildren<PlayableDirector>();
                if (enableDebugLogs)
                {
                    Debug.Log($"✅ TimelineDialogueManager: Auto-found {timelineDirectors.Length} PlayableDirectors in children");
                }
            }
            else
            {
                // Fallback: Find parent's PlayableDirector
                PlayableDirector parentDirector = GetComponentInParent<PlayableDirector>();
                // GetComponentInParent also checks this GameObject before its parents, so a
                // director on the same object is found here.
                if (parentDirector != null)
                {
                    timelineDirectors = new PlayableDirector[] { parentDirector };
                    if (enableDebugLogs)
                    {
                        Debug.Log($"✅ TimelineDialogueManager: Auto-detected PlayableDirector in parent: {parentDirector.name}");
                    }
                }
                else
                {
                    Debug.LogError("❌ TimelineDialogueManager: No PlayableDirectors assigned or found!");
                    return;
                }
            }
        }
        
        // At this point only the children search can have left the array empty, and that case also
        // ends initialization before any subscription.
        if (timelineDirectors == null || timelineDirectors.Length == 0)
        {
            Debug.LogError("❌ TimelineDialogueManager: No valid PlayableDirectors found!");
            return;
        }

        // Initialize tracking dictionaries for all timelines
        foreach (var timelineDirector in timelineDirectors)
        {
            // Null slots in the array are skipped; a director listed twice gets a single entry,
            // since the indexer overwrites.
            if (timelineDirector != null)
            {
                // Every director starts unflagged, so a resume pass before any pause plays none of
                // them.
                wasTimelinePausedByThis[timelineDirector] = false;
                timelineStateBeforePause[timelineDirector] = PlayState.Paused;
            }
        }

        // Subscribe to text printer events (more reliable than UI state for dialogue detection)
        if (textPrinterManager != null)
        {
            textPrinterManager.OnPrintTextStarted += OnPrintTextStarted;
            textPrinterManager.OnPrintTextFinished += OnPrintTextFinished;
        }

        // Subscribe to script player events
        if (scriptPlayer != null)
        {
            scriptPlayer.OnPreloadProgress += OnPreloadProgress;
            scriptPlayer.OnPlay += OnScriptPlay;
            scriptPlayer.OnStop += OnScriptStop;
        }
        
        // Subscribe to dialogue request event
        DialogueTrigger.OnDialogueTriggered += OnDialogueRequestedHandler;

        // Runs after all subscriptions, so events can already drive the flags by the first polling
        // tick.
        if (autoStartMonitoring)
        {
            StartMonitoring();
        }
    }

    void OnEnable()
    {
        // Deactivation ends the polling coroutine while isMonitoring stays set; restart it here.
        if (isMonitoring)
        {
            // Stopping first clears isMonitoring, so StartMonitoring does not reject the call, and
            // it drops the stale coroutine handle.
            StopMonitoring();
            StartMonitoring();
        }
    }

    void OnDestroy()
    {
        // The same two steps run again on application quit; StopMonitoring returns early once
        // isMonitoring is false, so repeating them does no harm.
        StopMonitoring();
        SafeUnsubscribeFromEvents();
    }

    /// <summary>
    /// Safe unsubscription that handles destroyed objects gracefully
    /// </summary>
    private void SafeUnsubscribeFromEvents()
    {
        // Each event source is removed inside its own try/catch, so a throw from one group does
        // not block removal from the others; failures are logged only when debug logs are on.
        if (textPrinterManager != null)
        {
            try
            {
                textPrinterManager.OnPrintTextStarted -= OnPrintTextStarted;
                textPrinterManager.OnPrintTextFinished -= OnPrintTextFinished;
            }
            catch (System.Exception e)
            {
                if (enableDebugLogs)
                {
                    Debug.LogWarning($"⚠️ TimelineDialogueManager: Error unsubscribing from text printer events: {e.Message}");
                }
            }
        }

        if (scriptPlayer != null)
        {
            try
            {
                scriptPlayer.OnPreloadProgress -= OnPreloadProgress;
                scriptPlayer.OnPlay -= OnScriptPlay;
                scriptPlayer.OnStop -= OnScriptStop;
            }
            catch (System.Exception e)
            {
                if (enableDebugLogs)
                {
                    Debug.LogWarning($"⚠️ TimelineDialogueManager: Error unsubscribing from script player events: {e.Message}");
                }
            }
        }
        
        try
        {
            DialogueTrigger.OnDialogueTriggered -= OnDialogueRequestedHandler;
        }
        catch (System.Exception e)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"⚠️ TimelineDialogueManager: Error unsubscribing from DialogueTrigger events: {e.Message}");
            }
        }
    }

    /// <summary>
    /// Called when the application is quitting
    /// </summary>
    private void OnApplicationQuitting()
    {
        if (enableDebugLogs)
        {
            Debug.Log("🔄 TimelineDialogueManager: Application quitting, cleaning up...");
        }
        
        StopMonitoring();
        SafeUnsubscribeFromEvents();
        
        // Unsubscribe from application quitting event
        Application.quitting -= OnApplicationQuitting;
    }

    /// <summary>
    /// Start monitoring dialogue status and manage timelines accordingly
    /// </summary>
    public void StartMonitoring()
    {
        // A second start is rejected so that only one polling coroutine exists at a time.
        if (isMonitoring)
        {
            if (enableDebugLogs)
            {
                Debug.Log("⚠️ TimelineDialogueManager: Already monitoring, ignoring start request.");
            }
            return;
        }

        // Only the script player and at least one director are required here; the printer manager
        // may be missing.
        if (scriptPlayer == null || timelineDirectors == null || timelineDirectors.Length == 0)
        {
            Debug.LogError("❌ TimelineDialogueManager: Cannot start monitoring - missing dependencies!");
            return;
        }

        // The flag is set before the coroutine starts because StartCoroutine runs the loop up to
        // its first yield at once, and the loop condition reads the flag.
        isMonitoring = true;
        monitoringCoroutine = StartCoroutine(MonitorDialogueStatus());
        
        if (enableDebugLogs)
        {
            Debug.Log("✅ TimelineDialogueManager: Started monitoring dialogue status");
        }
    }

    /// <summary>
    /// Stop monitoring dialogue status
    /// </summary>
    public void StopMonitoring()
    {
        if (!isMonitoring)
            return;

        isMonitoring = false;
        
        if (monitoringCoroutine != null)
        {
            // Only the coroutine started by StartMonitoring is stopped; other coroutines on this
            // component keep running.
            StopCoroutine(monitoringCoroutine);
            monitoringCoroutine = null;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log("⏹️ TimelineDialogueManager: Stopped monitoring dialogue status");
        }
    }

    /// <summary>
    /// Request to pause timeline if dialogue is active
    /// </summary>
    public void PauseTimelineIfDialogueActive()
    {
        // A one-shot check for outside callers: it pauses nothing when IsDialogueActive is false
        // and never resumes anything.
        if (scriptPlayer == null)
        {
            Debug.LogError("❌ TimelineDialogueManager: IScriptPlayer service not available!");
            return;
        }
        
        if (timelineDirectors == null || timelineDirectors.Length == 0)
        {
            Debug.LogError("❌ TimelineDialogueManager: No PlayableDirectors assigned!");
            return;
        }

        if (IsDialogueActive())
        {
            foreach (var timelineDirector in timelineDirectors)
            {
                if (timelineDirector != null)
                {
                    // Only pause if not already paused by us and timeline is playing
                    if (!wasTimelinePausedByThis.ContainsKey(timelineDirector) || !wasTimelinePausedByThis[timelineDirector])
                    {
                        // A director that is already paused or stopped stays unflagged, so a later
                        // resume never starts a timeline this component did not pause.
                        if (timelineDirector.state == PlayState.Playing)
                        {
                            timelineStateBeforePause[timelineDirector] = timelineDirector.state;
                            timelineDirector.Pause();
                            wasTimelinePausedByThis[timelineDirector] = true;
                            
                            if (enableDebugLogs)
                            {
                                Debug.Log($"⏸️ TimelineDialogueManager: Paused timeline {timelineDirector.name} due to active dialogue");
                            }
                        }
                    }
                }
            }
        }
        else
        {
            if (enableDebugLogs)
            {
                Debug.Log("ℹ️ TimelineDialogueManager: No active dialogue, skipping pause request");
            }
        }
    }

    /// <summary>
    /// Resume timeline if it was paused by this manager
    /// </summary>
    public void ResumeTimelineIfPausedByThis()
    {
        // Plays only the directors flagged true and then unflags them, so a second call plays
        // none; dialogue state is not consulted.
        foreach (var timelineDirector in timelineDirectors)
        {
            if (timelineDirector != null && wasTimelinePausedByThis.ContainsKey(timelineDirector) && wasTimelinePausedByThis[timelineDirector])
            {
                timelineDirector.Play();
                wasTimelinePausedByThis[timelineDirector] = false;
                
                if (enableDebugLogs)
                {
                    Debug.Log($"▶️ TimelineDialogueManager: Resumed timeline {timelineDirector.name}");
                }
            }
        }
    }

    /// <summary>
    /// Event handler for when text printing starts
    /// </summary>
    private void OnPrintTextStarted(PrintTextArgs args)
    {
        // Unity's overloaded equality makes this == null true for a destroyed component still
        // reachable through the engine event. The same check drops events while the object is
        // inactive, leaving the flag at its previous value.
        if (this == null || !gameObject || !gameObject.activeInHierarchy) return;
        
        isTextPrinting = true;
        if (enableDebugLogs)
        {
            Debug.Log("📝 TimelineDialogueManager: Text printing started");
        }
    }

    /// <summary>
    /// Event handler for when text printing finishes
    /// </summary>
    private void OnPrintTextFinished(PrintTextArgs args)
    {
        if (this == null || !gameObject || !gameObject.activeInHierarchy) return;
        
        isTextPrinting = false;
        if (enableDebugLogs)
        {
            Debug.Log("✅ TimelineDialogueManager: Text printing finished");
        }
    }

    /// <summary>
    /// Event handler for when script loading progress changes
    /// </summary>
    private void OnPreloadProgress(float progress)
    {
        // Same guard as the print handlers.
        if (this == null || !gameObject || !gameObject.activeInHierarchy) return;
        
        // When progress > 0, script is being loaded
        if (progress > 0 && !isScriptLoading)
        {
            // Both checks run in one call. A single report of 1.0 while not loading sets the flag,
            // pauses the playing directors, then clears the flag again; a report of 0 does
            // neither.
            isScriptLoading = true;
            if (enableDebugLogs)
            {
                Debug.Log($"📥 TimelineDialogueManager: Script loading started (progress: {progress:F2})");
            }
            
            // IMMEDIATELY pause all playing timelines when dialogue loading starts
            PauseAllTimelinesIfPlaying();
        }
        // When progress reaches 1.0, script is fully loaded
        if (progress >= 1.0f && isScriptLoading)
        {
            isScriptLoading = false;
            if (enableDebugLogs)
            {
                Debug.Log($"📥 TimelineDialogueManager: Script loading finished");
            }
        }
    }

    /// <summary>
    /// Event handler for when script starts playing
    /// </summary>
    private void OnScriptPlay(Script script)
    {
        // Sets the value the polling loop uses as the previous tick's playing state; the next tick
        // overwrites it with the polled value.
        if (this == null || !gameObject || !gameObject.activeInHierarchy) return;
        
        isScriptPlaying = true;
        if (enableDebugLogs)
        {
            if (script != null)
            {
                Debug.Log($"▶️ TimelineDialogueManager: Script started playing: {script.Name}");
            }
            else
            {
                Debug.Log($"▶️ TimelineDialogueManager: Script started playing: [Script object destroyed]");
            }
        }
    }

    /// <summary>
    /// Event handler for when script stops playing
    /// </summary>
    private void OnScriptStop(Script script)
    {
        // When this clears the field before the loop sees Playing go false, the loop's
        // script-stopped branch does not fire for that stop, and only the dialogue-ended branch
        // can resume.
        if (this == null || !gameObject || !gameObject.activeInHierarchy) return;
        
        isScriptPlaying = false;
        if (enableDebugLogs)
        {
            if (script != null)
            {
                Debug.Log($"⏹️ TimelineDialogueManager: Script stopped playing: {script.Name}");
            }
            else
            {
                Debug.Log($"⏹️ TimelineDialogueManager: Script stopped playing: [Script object destroyed]");
            }
        }
    }
    
    /// <summary>
    /// Event handler for when dialogue is requested outside of script execution
    /// </summary>
    private void OnDialogueRequestedHandler()
    {
        // No dialogue-state check is made here: the request alone pauses every playing director.
        if (this == null || !gameObject || !gameObject.activeInHierarchy) return;
        
        if (enableDebugLogs)
        {
            Debug.Log("📞 TimelineDialogueManager: Dialogue requested externally");
        }
        
        // IMMEDIATELY pause all playing timelines when dialogue is requested
        // This happens BEFORE any script execution or text printing begins
        PauseAllTimelinesIfPlaying();
    }
    
    /// <summary>
    /// Pauses all timelines that are currently playing
    /// </summary>
    private void PauseAllTimelinesIfPlaying()
    {
        // Shared by the preload and external-request handlers. It sets the flag regardless of its
        // earlier value, and it touches only playing directors.
        if (timelineDirectors == null) return;
        
        foreach (var timelineDirector in timelineDirectors)
        {
            if (timelineDirector != null && timelineDirector.state == PlayState.Playing)
            {
                timelineStateBeforePause[timelineDirector] = timelineDirector.state;
                timelineDirector.Pause();
                wasTimelinePausedByThis[timelineDirector] = true;
                
                if (enableDebugLogs)
                {
                    Debug.Log($"⏸️ TimelineDialogueManager: Paused timeline {timelineDirector.name} - dialogue loading started");
                }
            }
        }
    }

    /// <summary>
    /// Check if any dialogue is currently active
    /// </summary>
    public bool IsDialogueActive()
    {
        // Returns false before the services have been fetched, so nothing counts as active then.
        if (scriptPlayer == null) return false;
        
        // Check if text is currently printing (most reliable indicator)
        if (isTextPrinting)
        {
            if (enableDebugLogs)
            {
                Debug.Log("🔍 TimelineDialogueManager: Dialogue active - Text is currently printing");
            }
            return true;
        }
        
        // Check if script is loading or playing
        bool isActive = isScriptLoading || scriptPlayer.Playing;
        
        // Playing is read from the service directly, not from isScriptPlaying. Example: printing
        // finished, loading false and Playing true gives true.
        if (enableDebugLogs && isActive)
        {
            Debug.Log($"🔍 TimelineDialogueManager: Dialogue active - ScriptLoading: {isScriptLoading}, ScriptPlaying: {scriptPlayer.Playing}");
        }
        
        return isActive;
    }

    /// <summary>
    /// Continuously monitors dialogue status and manages timeline accordingly
    /// </summary>
    private IEnumerator MonitorDialogueStatus()
    {
        // Holds the previous tick's result so that pauses and resumes happen only on transitions,
        // not on every tick.
        bool wasDialogueActive = false;
        
        while (isMonitoring)
        {
            // Check if this component is still valid before continuing
            if (this == null || !gameObject || !gameObject.activeInHierarchy)
            {
                break;
            }
            
            bool isDialogueActive = IsDialogueActive();
            // Polled separately from IsDialogueActive so the script-stopped branch compares the
            // live Playing value with last tick's.
            bool scriptPlaying = scriptPlayer != null && scriptPlayer.Playing;
            
            // If dialogue just became active, pause timeline immediately
            if (isDialogueActive && !wasDialogueActive)
            {
                // Branch order matters: the rising edge wins, and the two resume branches are
                // checked only on ticks that did not pause. Example: printing starts while
                // wasDialogueActive is false, so every playing director pauses and is flagged.
                foreach (var timelineDirector in timelineDirectors)
                {
                    if (timelineDirector != null && timelineDirector.state == PlayState.Playing)
                    {
                        timelineStateBeforePause[timelineDirector] = timelineDirector.state;
                        timelineDirector.Pause();
                        wasTimelinePausedByThis[timelineDirector] = true;
                        
                        if (enableDebugLogs)
                        {
                            Debug.Log($"⏸️ TimelineDialogueManager: Auto-paused timeline {timelineDirector.name} - dialogue became active");
                        }
                    }
                }
            }
            // If script stopped playing (likely due to @Stop command), resume timeline
            else if (!scriptPlaying && isScriptPlaying)
            {
                // Fires when Playing was true last tick and is false now, even if printing or
                // loading still keep IsDialogueActive true.
                foreach (var timelineDirector in timelineDirectors)
                {
                    if (timelineDirector != null && wasTimelinePausedByThis.ContainsKey(timelineDirector) && wasTimelinePausedByThis[timelineDirector])
                    {
                        timelineDirector.Play();
                        wasTimelinePausedByThis[timelineDirector] = false;
                        
                        if (enableDebugLogs)
                        {
                            Debug.Log($"🛑 TimelineDialogueManager: Script stopped playing (likely @Stop command), resuming timeline {timelineDirector.name}");
                        }
                    }
                }
            }
            // If dialogue just became inactive, resume timeline if we paused it
            else if (!isDialogueActive && wasDialogueActive)
            {
                // Example: active last tick, and now nothing is printing, loading or playing, with
                // the previous branch not taken; every flagged director plays again and is
                // unflagged.
                foreach (var timelineDirector in timelineDirectors)
                {
                    if (timelineDirector != null && wasTimelinePausedByThis.ContainsKey(timelineDirector) && wasTimelinePausedByThis[timelineDirector])
                    {
                        timelineDirector.Play();
                        wasTimelinePausedByThis[timelineDirector] = false;
                        
                        if (enableDebugLogs)
                        {
                            Debug.Log($"▶️ TimelineDialogueManager: Auto-resumed timeline {timelineDirector.name} - dialogue ended");
                        }
                    }
                }
            }

            // Both previous-state values are updated after the branches, so the next tick compares
            // against this one.
            wasDialogueActive = isDialogueActive;
            isScriptPlaying = scriptPlaying;
            // checkInterval is read on every pass, so a change made while running applies from the
            // next wait.
            yield return new WaitForSeconds(checkInterval);
        }
    }

    /// <summary>
    /// Check if monitoring is currently active
    /// </summary>
    public bool IsMonitoring => isMonitoring;

    /// <summary>
    /// Check if timeline was paused by this manager
    /// </summary>
    public bool WasTimelinePausedByThis
    {
        // True when at least one director is flagged; false when none are, including before
        // initialization, when the dictionary is empty.
        get { return wasTimelinePausedByThis.Values.Any(x => x); }
    }

    /// <summary>
    /// Check if dialogue is currently active (public method)
    /// </summary>
    public bool IsDialogueCurrentlyActive => IsDialogueActive();
}
