using System;
using UnityEngine;
using Naninovel;

/// <summary>
/// Stops voice playback every time any script executes @print command.
/// This ensures that all text printing (including speaker transitions) stops any currently playing voice.
/// </summary>
public class StopVoiceOnEveryPrint : MonoBehaviour
{
    /// <summary>
    /// Start logs through this flag before the first retry, so it is read on every call rather than
    /// cached.
    /// </summary>
    [Header("Configuration")]
    [Tooltip("Enable debug logging")]
    public bool enableDebugLogs = true;

    // Services
    private IScriptPlayer scriptPlayer;
    private IAudioManager audioManager;
    private bool isInitialized = false;

    #region Unity Lifecycle

    /// <summary>
    /// Services are looked up in Start rather than Awake so the engine has a frame to register
    /// them; a miss is retried every 0.1s.
    /// </summary>
    void Start()
    {
        InitializeServices();
    }

    #endregion

    #region Service Initialization

    private void InitializeServices()
    {
        // Guards the Invoke retries so a late retry can never add the handler twice.
        if (isInitialized) return;

        try
        {
            // Get services
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            audioManager = Engine.GetService<IAudioManager>();

            // Both services are required: the handler calls audioManager, so subscribing without
            // it would throw on the first print.
            if (scriptPlayer != null && audioManager != null)
            {
                // Hook into command execution start
                scriptPlayer.OnCommandExecutionStart += OnCommandExecutionStart;
                
                LogDebug("StopVoiceOnEveryPrint initialized successfully");
                isInitialized = true;
            }
            else
            {
                LogDebug("Services not available, retrying in 0.1s");
                Invoke(nameof(InitializeServices), 0.1f);
            }
        }
        catch (Exception ex)
        {
            Debug.LogError($"[StopVoiceOnEveryPrint] Failed to initialize: {ex.Message}");
            // An exception is treated like a missing service and retried on the same 0.1s cadence,
            // with no upper limit on attempts.
            Invoke(nameof(InitializeServices), 0.1f);
        }
    }

    #endregion

    #region Command Execution Handler

    /// <summary>
    /// Runs at the start of every command from any script; only PrintText is acted on, so other
    /// commands never touch voice.
    /// </summary>
    private void OnCommandExecutionStart(Command command)
    {
        // Check if it's a @print command
        if (command is Naninovel.Commands.PrintText)
        {
            // Get currently playing voice
            var currentVoice = audioManager.GetPlayedVoicePath();
            
            string voiceText = string.IsNullOrEmpty(currentVoice) ? "None" : currentVoice;
            LogDebug($"@print starting - Current voice: {voiceText}");
            
            // Stop any playing voice
            if (!string.IsNullOrEmpty(currentVoice))
            {
                LogDebug($"Stopping voice: {currentVoice}");
                audioManager.StopVoice();
            }
            else
            {
                LogDebug("No voice currently playing");
            }
        }
    }

    #endregion

    #region Utility Methods

    private void LogDebug(string message)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[StopVoiceOnEveryPrint] {message}");
        }
    }

    private void OnDestroy()
    {
        // Unsubscribe from events
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
        }
    }

    /// <summary>
    /// Unsubscribing here as well as in OnDestroy is harmless because removing an absent handler
    /// does nothing; Start does not run again on re-enable, so isInitialized is cleared here and
    /// OnEnable subscribes again.
    /// </summary>
    private void OnDisable()
    {
        // Unsubscribe from events
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
        }
        isInitialized = false;
    }

    private void OnEnable()
    {
        InitializeServices();
    }

    #endregion
}
