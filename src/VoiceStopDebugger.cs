/*
 * Logs Naninovel voice playback around print commands. Once the script player and audio manager
 * are found, handlers on command start and finish log the current voice path, and for starts the
 * printed text, of PrintText commands. Service lookup retries every 0.1 s through Invoke until
 * both services exist, and isInitialized keeps Start and OnEnable from subscribing twice. Update
 * can poll the voice path for changes, and two context-menu actions check or stop the voice by
 * hand. All output goes through LogDebug, so nothing is printed when enableDebugLogs is off.
 */
using Naninovel;
using Naninovel.Commands;
using UnityEngine;

/// <summary>
/// Debug component to monitor voice stopping behavior
/// </summary>
public class VoiceStopDebugger : MonoBehaviour
{
    [Header("Debug Configuration")]
    [Tooltip("Enable detailed logging")]
    public bool enableDebugLogs = true;
    
    [Tooltip("Log every frame (for testing)")]
    public bool logEveryFrame = false;
    
    private IScriptPlayer scriptPlayer;
    private IAudioManager audioManager;
    private string lastVoicePath = "";
    private bool isInitialized = false;
    private int frameCount = 0;

    void Start()
    {
        InitializeServices();
    }

    private void InitializeServices()
    {
        // In Unity OnEnable runs before Start, so Start usually finds the flag already set and
        // returns.
        if (isInitialized) return;

        try
        {
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            audioManager = Engine.GetService<IAudioManager>();

            if (scriptPlayer != null && audioManager != null)
            {
                // Subscribe to relevant events
                scriptPlayer.OnCommandExecutionStart += OnCommandExecutionStart;
                scriptPlayer.OnCommandExecutionFinish += OnCommandExecutionFinish;
                
                LogDebug("VoiceStopDebugger initialized successfully");
                isInitialized = true;
            }
            else
            {
                LogDebug("Services not available, retrying in 0.1s");
                // There is no retry limit; each failure schedules one more attempt.
                Invoke(nameof(InitializeServices), 0.1f);
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"[VoiceStopDebugger] Failed to initialize: {ex.Message}");
            Invoke(nameof(InitializeServices), 0.1f);
        }
    }

    /// <summary>
    /// Subscribed only after audioManager was found non-null, so the handler reads it without a
    /// check.
    /// </summary>
    private void OnCommandExecutionStart(Command command)
    {
        if (command is PrintText printCommand)
        {
            string currentVoice = audioManager.GetPlayedVoicePath();
            LogDebug($"@print command starting - Current voice: {(string.IsNullOrEmpty(currentVoice) ? "None" : currentVoice)}");
            
            // Log the dialogue being printed
            LogDebug($"@print command - Text: {printCommand.Text?.Value ?? "Empty"}");
        }
    }

    private void OnCommandExecutionFinish(Command command)
    {
        if (command is PrintText)
        {
            string currentVoice = audioManager.GetPlayedVoicePath();
            LogDebug($"@print command finished - Current voice: {(string.IsNullOrEmpty(currentVoice) ? "None" : currentVoice)}");
        }
    }

    void Update()
    {
        if (!isInitialized || !enableDebugLogs) return;
        
        // Counts only frames that pass the guard above. With logEveryFrame on, the voice path is
        // compared on counts 60, 120 and so on, not on every frame.
        frameCount++;
        
        // Check for voice changes every 60 frames
        if (logEveryFrame && frameCount % 60 == 0)
        {
            string currentVoice = audioManager.GetPlayedVoicePath();
            // Only a change from the last logged path is printed, so a voice playing across many
            // checks is logged once.
            if (currentVoice != lastVoicePath)
            {
                LogDebug($"Voice changed: {(string.IsNullOrEmpty(currentVoice) ? "None" : currentVoice)}");
                lastVoicePath = currentVoice;
            }
        }
    }

    private void LogDebug(string message)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[VoiceStopDebugger] {message}");
        }
    }

    void OnDestroy()
    {
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
            scriptPlayer.OnCommandExecutionFinish -= OnCommandExecutionFinish;
        }
    }

    /// <summary>
    /// Unsubscribing here also clears isInitialized, so re-enabling subscribes again in
    /// OnEnable.
    /// </summary>
    void OnDisable()
    {
        // Clean up if component is disabled
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
            scriptPlayer.OnCommandExecutionFinish -= OnCommandExecutionFinish;
        }
        isInitialized = false;
    }

    void OnEnable()
    {
        InitializeServices();
    }

    /// <summary>
    /// Manual method to check current voice state
    /// </summary>
    [ContextMenu("Check Voice State")]
    public void CheckVoiceState()
    {
        if (audioManager != null)
        {
            string currentVoice = audioManager.GetPlayedVoicePath();
            LogDebug($"Current voice: {(string.IsNullOrEmpty(currentVoice) ? "None" : currentVoice)}");
        }
    }

    /// <summary>
    /// Manual method to force stop voice and log
    /// </summary>
    [ContextMenu("Force Stop Voice")]
    public void ForceStopVoice()
    {
        if (audioManager != null)
        {
            // The stop happens even when debug logs are off; only the confirmation line depends on
            // them.
            audioManager.StopVoice();
            LogDebug("Voice force stopped");
        }
    }
}
