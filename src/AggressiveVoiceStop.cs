/*
 * Stops any voice clip still playing when a Naninovel print command begins, retrying the stop
 * several times. InitializeServices fetches the script player and audio manager, subscribes to
 * command-start notifications, and reschedules itself every 0.1 s until both services exist. At
 * each print command it reads the current voice path and, if one is set, starts a coroutine that
 * calls StopVoice up to stopAttempts times with stopDelay between tries. OnEnable and Start both
 * run initialization, and OnDisable undoes it.
 */
using UnityEngine;
using Naninovel;
using Naninovel.Commands;

public class AggressiveVoiceStop : MonoBehaviour
{
    [Header("Configuration")]
    [Tooltip("Enable debug logging")]
    public bool enableDebugLogs = true;
    
    [Tooltip("How many times to try stopping voice")]
    public int stopAttempts = 3;
    
    [Tooltip("Delay between stop attempts (in seconds)")]
    public float stopDelay = 0.1f;
    
    private IScriptPlayer scriptPlayer;
    private IAudioManager audioManager;
    /// <summary>
    /// Set only after both services are found and the handler is attached. OnEnable runs before
    /// Start, so Start finds this flag true and does not subscribe a second time.
    /// </summary>
    private bool isInitialized = false;
    
    void Start()
    {
        InitializeServices();
    }
    
    private void InitializeServices()
    {
        if (isInitialized) return;
        
        try
        {
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            audioManager = Engine.GetService<IAudioManager>();
            
            if (scriptPlayer != null && audioManager != null)
            {
                scriptPlayer.OnCommandExecutionStart += OnCommandExecutionStart;
                LogDebug("AggressiveVoiceStop initialized successfully");
                isInitialized = true;
            }
            else
            {
                LogDebug("Services not available, retrying in 0.1s");
                // There is no retry limit, so this keeps rescheduling every 0.1 s for as long as
                // either service is missing.
                Invoke(nameof(InitializeServices), 0.1f);
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"[AggressiveVoiceStop] Failed to initialize: {ex.Message}");
            Invoke(nameof(InitializeServices), 0.1f);
        }
    }
    
    private void OnCommandExecutionStart(Command command)
    {
        if (command is PrintText)
        {
            string currentVoice = audioManager.GetPlayedVoicePath();
            LogDebug($"@print starting - Current voice: {(string.IsNullOrEmpty(currentVoice) ? "None" : currentVoice)}");
            
            if (!string.IsNullOrEmpty(currentVoice))
            {
                LogDebug($"Aggressively stopping voice: {currentVoice}");
                StartCoroutine(AggressiveStopVoice(currentVoice));
            }
        }
    }
    
    private System.Collections.IEnumerator AggressiveStopVoice(string voicePath)
    {
        // With the defaults of 3 attempts and 0.1 s, a voice that never stops is tried at 0, 0.1
        // and 0.2 s and then the failure message is logged. No wait follows the last try. A
        // stopAttempts of zero or less skips the loop and logs only that message.
        for (int attempt = 1; attempt <= stopAttempts; attempt++)
        {
            LogDebug($"Stop attempt {attempt}/{stopAttempts} for voice: {voicePath}");
            
            audioManager.StopVoice();
            
            // Check if voice is still playing
            string stillPlaying = audioManager.GetPlayedVoicePath();
            // A null or empty path after StopVoice counts as stopped and ends the coroutine early.
            if (string.IsNullOrEmpty(stillPlaying))
            {
                LogDebug($"✅ Voice stopped successfully on attempt {attempt}");
                yield break;
            }
            
            LogDebug($"❌ Stop attempt {attempt} failed - voice still playing: {stillPlaying}");
            
            if (attempt < stopAttempts)
            {
                yield return new WaitForSeconds(stopDelay);
            }
        }
        
        LogDebug($"⚠️ Failed to stop voice after {stopAttempts} attempts");
    }
    
    private void LogDebug(string message)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[AggressiveVoiceStop] {message}");
        }
    }
    
    void OnDestroy()
    {
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
        }
    }
    
    /// <summary>
    /// Unsubscribing here clears isInitialized, so OnEnable subscribes the listener again.
    /// </summary>
    void OnDisable()
    {
        // Cleanup on disable
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
        }
        isInitialized = false;
    }
    
    void OnEnable()
    {
        InitializeServices();
    }
}
