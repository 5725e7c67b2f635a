/*
 * MonoBehaviour that stops Naninovel voice playback through three routes. The first is when the
 * script player stops waiting for input, meaning a line was dismissed. The second is when a new
 * PrintText command starts. The third is when a polling coroutine sees the same voice play longer
 * than maxVoiceDuration. Services are fetched in InitializeServices, which retries every 0.1
 * seconds until both exist, then subscribes to events and starts the coroutine. OnDisable undoes
 * the subscriptions and clears the initialized flag so OnEnable can set everything up again.
 */
using UnityEngine;
using Naninovel;
using Naninovel.Commands;
using System.Collections;

/// <summary>
/// Robust voice stopping system that monitors voice state changes
/// and ensures voice stops when lines are dismissed
/// </summary>
public class RobustVoiceStop : MonoBehaviour
{
    [Header("Configuration")]
    [Tooltip("Enable debug logging")]
    public bool enableDebugLogs = true;
    
    /// <summary>
    /// This is the polling period of MonitorVoiceState, so it also sets how precisely
    /// maxVoiceDuration is enforced.
    /// </summary>
    [Tooltip("How often to check for voice state (in seconds)")]
    public float checkInterval = 0.1f;
    
    /// <summary>
    /// The limit counts from the first poll that saw the voice path, not from the actual audio
    /// start. With the defaults of 0.1 and 10, the stop lands at about 10.0 to 10.1 seconds after
    /// detection.
    /// </summary>
    [Tooltip("Force stop voice after this many seconds if it's still playing")]
    public float maxVoiceDuration = 10f;

    private IScriptPlayer scriptPlayer;
    private IAudioManager audioManager;
    /// <summary>
    /// This is compared each poll so that switching straight from one voice to another restarts the
    /// timer.
    /// </summary>
    private string lastVoicePath = "";
    private bool isInitialized = false;
    private float voiceStartTime = 0f;
    private bool voiceWasPlaying = false;
    /// <summary>
    /// This is the previous input-wait flag, kept so that only a true-to-false transition counts as
    /// a dismissal.
    /// </summary>
    private bool wasWaitingForInput = false;
    private Coroutine voiceCheckCoroutine;

    void Start()
    {
        InitializeServices();
    }

    void InitializeServices()
    {
        // OnEnable runs before Start, so this guard keeps the Start call from subscribing a second
        // time once the first attempt has succeeded.
        if (isInitialized) return;

        try
        {
            // Get required services
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            audioManager = Engine.GetService<IAudioManager>();
            
            if (scriptPlayer != null && audioManager != null)
            {
                // Subscribe to command events
                scriptPlayer.OnCommandExecutionStart += OnCommandExecutionStart;
                scriptPlayer.OnCommandExecutionFinish += OnCommandExecutionFinish;
                
                // Subscribe to waiting for input events
                scriptPlayer.OnWaitingForInput += OnWaitingForInputChanged;
                
                // This is set before the coroutine starts. MonitorVoiceState loops while it is
                // true, and StartCoroutine runs its first check at once.
                isInitialized = true;

                // Start monitoring voice state
                voiceCheckCoroutine = StartCoroutine(MonitorVoiceState());
                
                LogDebug("RobustVoiceStop initialized successfully");
            }
            else
            {
                LogDebug("Services not available, retrying in 0.1s");
                // Invoke reschedules this same method. The retry repeats without limit until both
                // services are returned.
                Invoke(nameof(InitializeServices), 0.1f);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError($"[RobustVoiceStop] Failed to initialize: {e.Message}");
            // Exceptions from service lookup or subscription are handled like missing services:
            // they are logged and retried after 0.1 seconds.
            Invoke(nameof(InitializeServices), 0.1f);
        }
    }

    void OnWaitingForInputChanged(bool isWaitingForInput)
    {
        // The old value must be read before being overwritten, or the transition check below could
        // never see true followed by false. Repeated false events do nothing.
        bool wasWaiting = wasWaitingForInput;
        wasWaitingForInput = isWaitingForInput;
        
        // If we were waiting for input and now we're not, it means the player dismissed the line
        if (wasWaiting && !isWaitingForInput)
        {
            LogDebug("Line dismissed by user - will stop voice");
            StopVoiceIfPlaying("line dismissed");
        }
    }

    void OnCommandExecutionStart(Command command)
    {
        // Stopping any voice still reported as playing before the new line starts keeps the voice
        // of the previous line from overlapping the next one.
        if (command is PrintText)
        {
            string voicePath = audioManager.GetPlayedVoicePath();
            LogDebug($"@print command starting - Current voice: {(string.IsNullOrEmpty(voicePath) ? "None" : voicePath)}");
            
            // Force stop any existing voice when a new @print starts
            if (!string.IsNullOrEmpty(voicePath))
            {
                LogDebug($"Stopping existing voice for new @print: {voicePath}");
                audioManager.StopVoice();
            }
        }
    }

    void OnCommandExecutionFinish(Command command)
    {
        // The finish handler only logs. It never stops audio.
        if (command is PrintText)
        {
            string voicePath = audioManager.GetPlayedVoicePath();
            LogDebug($"@print command finished - Current voice: {(string.IsNullOrEmpty(voicePath) ? "None" : voicePath)}");
        }
    }

    IEnumerator MonitorVoiceState()
    {
        // The loop ends once OnDisable clears isInitialized.
        while (isInitialized)
        {
            if (audioManager != null)
            {
                string currentVoicePath = audioManager.GetPlayedVoicePath();
                bool voiceIsPlaying = !string.IsNullOrEmpty(currentVoicePath);
                
                // Track voice start time
                if (voiceIsPlaying && (!voiceWasPlaying || currentVoicePath != lastVoicePath))
                {
                    voiceStartTime = Time.time;
                    voiceWasPlaying = true;
                    lastVoicePath = currentVoicePath;
                    LogDebug($"Voice started: {currentVoicePath}");
                }
                // Voice stopped
                else if (!voiceIsPlaying && voiceWasPlaying)
                {
                    voiceWasPlaying = false;
                    LogDebug($"Voice stopped: {lastVoicePath}");
                }
                // Voice is playing - check if it's been too long
                else if (voiceIsPlaying && voiceWasPlaying)
                {
                    // Example: a voice first seen at Time.time 3.0 and still playing at 13.05
                    // gives 10.05, which is above 10, so it is stopped. The next poll then sees an
                    // empty path and clears voiceWasPlaying.
                    float voiceDuration = Time.time - voiceStartTime;
                    if (voiceDuration > maxVoiceDuration)
                    {
                        LogDebug($"Voice playing too long, force stopping: {currentVoicePath}");
                        audioManager.StopVoice();
                    }
                }
            }
            
            // WaitForSeconds and Time.time both use scaled time, so with Time.timeScale at 0 the
            // polling and the duration timer both pause.
            yield return new WaitForSeconds(checkInterval);
        }
    }

    void StopVoiceIfPlaying(string reason)
    {
        if (audioManager != null)
        {
            string voicePath = audioManager.GetPlayedVoicePath();
            // An empty or null voice path means nothing is playing, and StopVoice is not called.
            if (!string.IsNullOrEmpty(voicePath))
            {
                LogDebug($"Stopping voice ({reason}): {voicePath}");
                audioManager.StopVoice();
            }
        }
    }

    void LogDebug(string message)
    {
        // Only these diagnostic messages are gated. Initialization errors are always logged.
        if (enableDebugLogs)
        {
            Debug.Log($"[RobustVoiceStop] {message}");
        }
    }

    void OnDestroy()
    {
        // Stopping the coroutine and unsubscribing happen on disable as well as destroy.
        // OnDisable also clears isInitialized, so enabling the component again resubscribes and
        // restarts monitoring.
        if (voiceCheckCoroutine != null)
        {
            StopCoroutine(voiceCheckCoroutine);
        }
        
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
            scriptPlayer.OnCommandExecutionFinish -= OnCommandExecutionFinish;
            scriptPlayer.OnWaitingForInput -= OnWaitingForInputChanged;
        }
    }

    void OnDisable()
    {
        if (voiceCheckCoroutine != null)
        {
            StopCoroutine(voiceCheckCoroutine);
        }
        
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
            scriptPlayer.OnCommandExecutionFinish -= OnCommandExecutionFinish;
            scriptPlayer.OnWaitingForInput -= OnWaitingForInputChanged;
        }
        // Without this reset, the guard in InitializeServices would skip resubscribing when the
        // component is enabled again.
        isInitialized = false;
    }

    void OnEnable()
    {
        InitializeServices();
    }

    /// <summary>
    /// The method can be run from the component's inspector context menu. Before initialization
    /// audioManager is null, so it does nothing.
    /// </summary>
    [ContextMenu("Force Stop Voice")]
    public void ForceStopVoice()
    {
        StopVoiceIfPlaying("manual stop");
    }
}
