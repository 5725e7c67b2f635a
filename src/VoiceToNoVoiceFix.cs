using UnityEngine;
using Naninovel;
using Naninovel.Commands;

/// <summary>
/// Watches PrintText commands and stops the previous line's voice when the next printed line has
/// none; voice-to-voice changes are left to the built-in behaviour.
/// </summary>
public class VoiceToNoVoiceFix : MonoBehaviour
{
    [Header("Configuration")]
    [Tooltip("Enable debug logging")]
    public bool enableDebugLogs = true;
    
    /// <summary>
    /// Holds the voice path seen when the last PrintText finished; it is only used to decide
    /// whether a stop is needed.
    /// </summary>
    private string lastVoicePath = "";

    private IScriptPlayer scriptPlayer;
    private IAudioManager audioManager;
    private bool isInitialized = false;
    private bool lastLineHadVoice = false;
    
    void Start()
    {
        InitializeServices();
    }
    
    private void InitializeServices()
    {
        // Guards against subscribing twice, since the retry path can call this method again.
        if (isInitialized) return;
        
        try
        {
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            audioManager = Engine.GetService<IAudioManager>();
            
            // The engine services may not exist yet at Start, so a null result schedules another
            // attempt instead of subscribing.
            if (scriptPlayer != null && audioManager != null)
            {
                // Subscribe to ScriptPlayer events
                scriptPlayer.OnCommandExecutionStart += OnCommandExecutionStart;
                scriptPlayer.OnCommandExecutionFinish += OnCommandExecutionFinish;
                
                LogDebug("VoiceToNoVoiceFix initialized successfully");
                isInitialized = true;
            }
            else
            {
                LogDebug("Services not available, retrying in 0.1s");
                // This retries every 0.1s with no limit until both services resolve.
                Invoke(nameof(InitializeServices), 0.1f);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError($"[VoiceToNoVoiceFix] Failed to initialize: {e.Message}");
            // An exception also leads to a retry, so a failure here is logged on each attempt
            // rather than once.
            Invoke(nameof(InitializeServices), 0.1f);
        }
    }
    
    private void OnCommandExecutionStart(Command command)
    {
        // Check if this is a @print command (PrintText command)
        if (command is PrintText)
        {
            // This handler only logs; the stop decision happens when the command finishes.
            string currentVoice = audioManager.GetPlayedVoicePath();
            LogDebug($"@print starting - Current voice: {(string.IsNullOrEmpty(currentVoice) ? "None" : currentVoice)}");
            
            if (lastLineHadVoice)
            {
                LogDebug("Previous line had voice - checking if current line will have voice...");
            }
            else
            {
                LogDebug("Previous line had no voice - new line starting");
            }
        }
    }
    
    private void OnCommandExecutionFinish(Command command)
    {
        // Check if this is a @print command (PrintText command)
        if (command is PrintText)
        {
            // The voice is read at finish because a voiced line's clip is playing by then, while a
            // line without voice reports an empty path.
            string currentVoice = audioManager.GetPlayedVoicePath();
            bool currentLineHasVoice = !string.IsNullOrEmpty(currentVoice);
            
            // Check for voice-to-no-voice transition
            if (lastLineHadVoice && !currentLineHasVoice)
            {
                LogDebug("🎯 VOICE-TO-NO-VOICE transition detected - forcing voice stop");
                if (!string.IsNullOrEmpty(lastVoicePath))
                {
                    LogDebug($"Force stopping voice from previous line: {lastVoicePath}");
                    audioManager.StopVoice();
                }
            }
            // Check for voice-to-voice transition (this should be handled by the built-in StopVoice)
            else if (lastLineHadVoice && currentLineHasVoice)
            {
                LogDebug("Voice-to-voice transition - handled by built-in StopVoice");
            }
            // Check for no-voice-to-voice transition (this should also work normally)
            else if (!lastLineHadVoice && currentLineHasVoice)
            {
                LogDebug("No-voice-to-voice transition - new voice starting");
            }
            // No voice to no voice
            else
            {
                LogDebug("No-voice-to-no-voice transition - no action needed");
            }
            
            // Update tracking variables
            lastVoicePath = currentVoice;
            // This must update after the transition check, otherwise the comparison would always
            // see the current line as the previous one.
            lastLineHadVoice = currentLineHasVoice;
            
            LogDebug($"@print finished - Voice: {(string.IsNullOrEmpty(currentVoice) ? "None" : currentVoice)}, " +
                     $"lastLineHadVoice: {lastLineHadVoice}");
        }
    }
    
    private void LogDebug(string message)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[VoiceToNoVoiceFix] {message}");
        }
    }
    
    void OnDestroy()
    {
        // Unsubscribe from events to prevent memory leaks
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
            scriptPlayer.OnCommandExecutionFinish -= OnCommandExecutionFinish;
        }
    }
    
    // Also handle the case where the component is disabled
    void OnDisable()
    {
        // The handlers are removed here and again in OnDestroy. Removing a delegate that is absent
        // does nothing, so calling both is harmless. Clearing isInitialized lets OnEnable
        // subscribe again on re-enable.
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
}
