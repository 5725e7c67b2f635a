using UnityEngine;
using Naninovel;

/// <summary>
/// Improved voice stopping that detects actual line dismissal by pressing Continue/Skip input,
/// not just automatic waiting states. This prevents voice stopping when Naninovel is just waiting.
/// </summary>
public class ImprovedVoiceStopOnDismissal : MonoBehaviour
{
    /// <summary>
    /// Stops voice only on a waiting-to-not-waiting change that follows a Continue press closely,
    /// outside skip and auto-play.
    /// </summary>
    [Header("Configuration")]
    [Tooltip("Enable debug logging to see when voice stopping decisions are made")]
    public bool enableDebugLogs = true;
    
    private IScriptPlayer scriptPlayer;
    private IAudioManager audioManager;
    private IInputManager inputManager;
    private bool isInitialized = false;
    private bool wasWaitingForInput = false;
    private float lastInputTime = 0f;
    private const float INPUT_DETECTION_WINDOW = 0.1f; // Time window to detect input-triggered waiting

    void Start()
    {
        InitializeServices();
    }

    /// <summary>
    /// Subscription to the Continue input is optional; without the input manager, isRecentUserInput
    /// stays false except within the first 0.1 s, since lastInputTime starts at 0.
    /// </summary>
    private void InitializeServices()
    {
        if (isInitialized) return;

        try
        {
            // Get Naninovel services
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            audioManager = Engine.GetService<IAudioManager>();
            inputManager = Engine.GetService<IInputManager>();

            if (scriptPlayer != null && audioManager != null)
            {
                // Subscribe to scriptplayer events
                scriptPlayer.OnWaitingForInput += OnWaitingForInputChanged;
                
                // Subscribe to input events to detect when user actually presses continue
                if (inputManager != null)
                {
                    var continueInput = inputManager.GetContinue();
                    if (continueInput != null)
                    {
                        continueInput.OnStart += OnUserContinueInput;
                    }
                }
                
                LogDebug("Successfully subscribed to ScriptPlayer and Input events");
                isInitialized = true;
            }
            else
            {
                LogDebug("Services not available, retrying in 0.1s");
                // The retry delay reuses the 0.1 s input window constant; changing that constant
                // also changes the retry interval.
                Invoke(nameof(InitializeServices), INPUT_DETECTION_WINDOW);
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"[ImprovedVoiceStopOnDismissal] Failed to initialize: {ex.Message}");
            Invoke(nameof(InitializeServices), INPUT_DETECTION_WINDOW);
        }
    }

    private void OnUserContinueInput()
    {
        // Scaled Time.time, so a slowed timeScale widens the real-time window and a zero timeScale
        // freezes it.
        lastInputTime = Time.time;
        LogDebug("User continue input detected");
    }

    private void OnWaitingForInputChanged(bool isWaitingForInput)
    {
        bool wasWaiting = wasWaitingForInput;
        wasWaitingForInput = isWaitingForInput;
        
        // Detect line dismissal: transition from waiting to not waiting
        // AND was triggered by recent user input (within INPUT_DETECTION_WINDOW)
        if (wasWaiting && !isWaitingForInput && audioManager != null)
        {
            // Check if this was triggered by recent user input
            bool isRecentUserInput = (Time.time - lastInputTime) <= INPUT_DETECTION_WINDOW;
            
            // Also check if we're in skip mode (which should also stop voice)
            bool isSkipMode = scriptPlayer.SkipActive;
            bool isAutoPlay = scriptPlayer.AutoPlayActive;
            
            LogDebug($"WaitingForInput changed: wasWaiting={wasWaiting}, isWaiting={isWaitingForInput}");
            LogDebug($"isRecentUserInput={isRecentUserInput}, isSkipMode={isSkipMode}, isAutoPlay={isAutoPlay}");
            
            // Only stop voice if this was a manual user action (not automatic transitions)
            if (isRecentUserInput && !isSkipMode && !isAutoPlay)
            {
                string currentVoicePath = audioManager.GetPlayedVoicePath();
                if (!string.IsNullOrEmpty(currentVoicePath))
                {
                    LogDebug($"User dismissed line, stopping voice: {currentVoicePath}");
                    audioManager.StopVoice();
                }
                else
                {
                    LogDebug("User dismissed line, but no voice was playing");
                }
            }
            else
            {
                LogDebug("Line transition detected (not user dismissal), not stopping voice");
            }
        }
    }

    private void LogDebug(string message)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[ImprovedVoiceStopOnDismissal] {message}");
        }
    }

    void OnDestroy()
    {
        // Clean up event subscription
        if (scriptPlayer != null)
        {
            scriptPlayer.OnWaitingForInput -= OnWaitingForInputChanged;
        }
        
        if (inputManager != null)
        {
            var continueInput = inputManager.GetContinue();
            if (continueInput != null)
            {
                continueInput.OnStart -= OnUserContinueInput;
            }
        }
    }

    void OnEnable()
    {
        InitializeServices();
    }

    void OnDisable()
    {
        // Also clean up when disabled
        CancelInvoke(nameof(InitializeServices));
        isInitialized = false;
        if (scriptPlayer != null)
        {
            scriptPlayer.OnWaitingForInput -= OnWaitingForInputChanged;
        }
        
        if (inputManager != null)
        {
            var continueInput = inputManager.GetContinue();
            if (continueInput != null)
            {
                continueInput.OnStart -= OnUserContinueInput;
            }
        }
    }
}
