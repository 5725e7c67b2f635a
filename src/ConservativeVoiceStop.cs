/*
 * Stops a playing voice only when the player advances past a line by hand, ignoring skip,
 * auto-play and clips that have played for less than a minimum time. Update polls the audio
 * manager each frame to note when a voice path first appears. When waiting for input ends, the
 * handler compares that moment with the current time. Services are resolved with a 0.1 s retry,
 * and disabling detaches the handler and clears the initialized flag so that enabling reattaches
 * it.
 */
using UnityEngine;
using Naninovel;

/// <summary>
/// Conservative approach - only stops voice on specific events, not aggressive monitoring
/// </summary>
public class ConservativeVoiceStop : MonoBehaviour
{
    [Header("Configuration")]
    [Tooltip("Enable debug logging")]
    public bool enableDebugLogs = true;
    
    [Tooltip("Only stop voice if it's been playing for at least this many seconds")]
    public float minimumVoicePlayTime = 0.5f;

    private IScriptPlayer scriptPlayer;
    private IAudioManager audioManager;
    private bool isInitialized = false;
    private bool wasWaitingForInput = false;
    /// <summary>
    /// Time.time of the first frame in which a voice path appeared; it is reset only after a frame
    /// with no path, so a switch straight from one voice to another keeps the earlier start.
    /// </summary>
    private float voiceStartTime = 0f;
    private bool voiceWasPlaying = false;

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
                scriptPlayer.OnWaitingForInput += OnWaitingForInputChanged;
                LogDebug("Successfully initialized ConservativeVoiceStop");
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
            Debug.LogError($"[ConservativeVoiceStop] Failed to initialize: {e.Message}");
            Invoke(nameof(InitializeServices), 0.1f);
        }
    }

    void Update()
    {
        // Track voice playback state
        if (audioManager != null)
        {
            string currentVoice = audioManager.GetPlayedVoicePath();
            bool isVoicePlaying = !string.IsNullOrEmpty(currentVoice);
            
            // Only the edges matter: the start time is written on the frame playback becomes true
            // and is left alone while it stays true.
            if (isVoicePlaying && !voiceWasPlaying)
            {
                // Voice just started
                voiceStartTime = Time.time;
                voiceWasPlaying = true;
                LogDebug($"Voice started playing: {currentVoice}");
            }
            else if (!isVoicePlaying && voiceWasPlaying)
            {
                // Voice just stopped
                voiceWasPlaying = false;
                LogDebug("Voice stopped playing");
            }
        }
    }

    private void OnWaitingForInputChanged(bool isWaitingForInput)
    {
        bool wasWaiting = wasWaitingForInput;
        wasWaitingForInput = isWaitingForInput;
        
        // Only stop voice when user manually dismisses the line
        // Don't stop in skip mode or auto-play mode
        if (wasWaiting && !isWaitingForInput && audioManager != null)
        {
            // Skip and auto-play are read at the moment waiting ends, so a line advanced by either
            // mode leaves the voice playing.
            bool isSkipMode = scriptPlayer.SkipActive;
            bool isAutoPlay = scriptPlayer.AutoPlayActive;
            // The start time comes from the Update poll, so it can trail the real start of the
            // clip by up to one frame.
            bool voicePlayedLongEnough = (Time.time - voiceStartTime) >= minimumVoicePlayTime;
            string currentVoice = audioManager.GetPlayedVoicePath();
            bool hasVoice = !string.IsNullOrEmpty(currentVoice);
            
            LogDebug($"WaitingForInput changed: wasWaiting={wasWaiting}, isWaiting={isWaitingForInput}");
            LogDebug($"isSkipMode={isSkipMode}, isAutoPlay={isAutoPlay}, voicePlayedLongEnough={voicePlayedLongEnough}, hasVoice={hasVoice}");
            
            if (!isSkipMode && !isAutoPlay && voicePlayedLongEnough && hasVoice)
            {
                LogDebug($"User dismissed line, stopping voice: {currentVoice}");
                audioManager.StopVoice();
            }
            else
            {
                LogDebug("Not stopping voice (skip/auto-play or voice too short or no voice)");
            }
        }
    }

    private void LogDebug(string message)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[ConservativeVoiceStop] {message}");
        }
    }

    void OnDestroy()
    {
        if (scriptPlayer != null)
        {
            scriptPlayer.OnWaitingForInput -= OnWaitingForInputChanged;
        }
    }

    /// <summary>
    /// Disabling unsubscribes and clears isInitialized, so OnEnable subscribes again.
    /// </summary>
    void OnDisable()
    {
        if (scriptPlayer != null)
        {
            scriptPlayer.OnWaitingForInput -= OnWaitingForInputChanged;
        }
        isInitialized = false;
    }

    void OnEnable()
    {
        InitializeServices();
    }
}
