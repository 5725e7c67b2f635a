/*
 * Stops any playing voice clip on several Naninovel script-player events, each gated by its own
 * inspector flag: a line being dismissed after waiting for input, skip mode turning on, and a
 * script starting or stopping. InitializeServices resolves the services and subscribes the four
 * handlers, retrying every 0.1 s until the script player and audio manager exist. Disabling
 * detaches the handlers and clears the initialized flag, so the next enable subscribes again. All
 * handlers funnel into StopVoiceIfPlaying, which stops a voice only when a path is reported.
 */
using UnityEngine;
using Naninovel;

public class ComprehensiveVoiceStopManager : MonoBehaviour
{
    [Header("Configuration")]
    [Tooltip("Whether to stop voice when line is dismissed by user input")]
    public bool stopOnLineDismissal = true;
    
    [Tooltip("Whether to stop voice when script is stopped or interrupted")]
    public bool stopOnScriptStop = true;
    
    [Tooltip("Whether to stop voice when dialogue UI is hidden")]
    public bool stopOnUIHidden = true;
    
    [Tooltip("Whether to stop voice when skip mode is activated")]
    public bool stopOnSkipMode = true;
    
    [Header("Debug")]
    [Tooltip("Enable debug logging for voice stopping events")]
    public bool enableDebugLogs = false;

    private IScriptPlayer scriptPlayer;
    private IAudioManager audioManager;
    private IUIManager uiManager;
    private bool isInitialized = false;
    /// <summary>
    /// Last value seen from OnWaitingForInput, kept to detect a change from waiting to not waiting;
    /// it starts false, so the first event can never count as a dismissal.
    /// </summary>
    private bool wasWaitingForInput = false;

    void Start()
    {
        // On first activation OnEnable has already run InitializeServices, so this call returns at
        // once if that attempt succeeded.
        InitializeServices();
    }

    private void InitializeServices()
    {
        if (isInitialized) return;

        try
        {
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            audioManager = Engine.GetService<IAudioManager>();
            uiManager = Engine.GetService<IUIManager>();

            if (scriptPlayer != null && audioManager != null)
            {
                // Subscribe to various events that should stop voice
                scriptPlayer.OnWaitingForInput += OnWaitingForInputChanged;
                scriptPlayer.OnSkip += OnSkipModeChanged;
                scriptPlayer.OnPlay += OnScriptPlay;
                scriptPlayer.OnStop += OnScriptStop;
                
                LogDebug("Successfully initialized ComprehensiveVoiceStopManager");
                isInitialized = true;
            }
            else
            {
                LogDebug("Services not available, retrying in 0.1s");
                Invoke(nameof(InitializeServices), 0.1f);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError($"[ComprehensiveVoiceStopManager] Failed to initialize: {e.Message}");
            Invoke(nameof(InitializeServices), 0.1f);
        }
    }

    private void OnWaitingForInputChanged(bool isWaitingForInput)
    {
        bool wasWaiting = wasWaitingForInput;
        wasWaitingForInput = isWaitingForInput;
        
        // If we transitioned from waiting to not waiting (user dismissed line)
        if (wasWaiting && !isWaitingForInput && stopOnLineDismissal)
        {
            // Fires only on a true-to-false change, for example when the player advances past a
            // line; repeated false events do nothing because the stored value is already false.
            StopVoiceIfPlaying("line dismissal");
        }
    }

    private void OnSkipModeChanged(bool skipActive)
    {
        if (skipActive && stopOnSkipMode)
        {
            StopVoiceIfPlaying("skip mode activation");
        }
    }

    /// <summary>
    /// Both script start and script stop are gated by stopOnScriptStop; no separate flag exists for
    /// a new script starting.
    /// </summary>
    private void OnScriptPlay(Script script)
    {
        // Stop voice when a new script starts
        if (stopOnScriptStop)
        {
            StopVoiceIfPlaying("new script start");
        }
    }

    private void OnScriptStop(Script script)
    {
        // Stop voice when script stops
        if (stopOnScriptStop)
        {
            StopVoiceIfPlaying("script stop");
        }
    }

    private void StopVoiceIfPlaying(string reason)
    {
        // This is null until services resolve, so a ForceStopVoice call that early does nothing;
        // errors from the audio manager are logged, not rethrown.
        if (audioManager == null) return;
        
        try
        {
            string currentVoice = audioManager.GetPlayedVoicePath();
            if (!string.IsNullOrEmpty(currentVoice))
            {
                LogDebug($"Stopping voice due to {reason}: {currentVoice}");
                audioManager.StopVoice();
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError($"[ComprehensiveVoiceStopManager] Error stopping voice: {e.Message}");
        }
    }

    private void LogDebug(string message)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[ComprehensiveVoiceStopManager] {message}");
        }
    }

    void OnDestroy()
    {
        if (scriptPlayer != null)
        {
            scriptPlayer.OnWaitingForInput -= OnWaitingForInputChanged;
            scriptPlayer.OnSkip -= OnSkipModeChanged;
            scriptPlayer.OnPlay -= OnScriptPlay;
            scriptPlayer.OnStop -= OnScriptStop;
        }
    }

    /// <summary>
    /// Disabling unsubscribes and clears isInitialized, so re-enabling subscribes again in
    /// OnEnable.
    /// </summary>
    void OnDisable()
    {
        if (scriptPlayer != null)
        {
            scriptPlayer.OnWaitingForInput -= OnWaitingForInputChanged;
            scriptPlayer.OnSkip -= OnSkipModeChanged;
            scriptPlayer.OnPlay -= OnScriptPlay;
            scriptPlayer.OnStop -= OnScriptStop;
        }
        isInitialized = false;
    }

    void OnEnable()
    {
        InitializeServices();
    }

    // Public method to manually stop voice from other scripts
    public void ForceStopVoice()
    {
        // Goes through the same path check as the event handlers, so it does nothing when no voice
        // is reported.
        StopVoiceIfPlaying("manual stop");
    }
}
