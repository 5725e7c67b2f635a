/*
 * Stops any voice clip still playing whenever a Naninovel print command begins, by listening to
 * the script player's command-start event. Start looks up the script player and audio manager and
 * subscribes once both exist, retrying every 0.1 s until they do. The enable, disable and destroy
 * callbacks keep that single subscription attached only while the component is active.
 */
using UnityEngine;
using Naninovel;
using Naninovel.Commands;

public class AlwaysStopVoiceOnPrint : MonoBehaviour
{
    [Header("Configuration")]
    [Tooltip("Enable debug logging")]
    public bool enableDebugLogs = true;

    private IScriptPlayer scriptPlayer;
    private IAudioManager audioManager;
    /// <summary>
    /// Set only after the subscription succeeds and never cleared, so after a disable it is
    /// OnEnable, not Start, that reattaches the handler.
    /// </summary>
    private bool isInitialized = false;

    void Start()
    {
        // Subscribe to command events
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
                // Use command execution events instead of text events
                scriptPlayer.OnCommandExecutionStart += OnCommandExecutionStart;
                LogDebug("AlwaysStopVoiceOnPrint initialized successfully");
                isInitialized = true;
            }
            else
            {
                LogDebug("Services not available, retrying in 0.1s");
                // Invoke reschedules this same method by name, so retries repeat until both
                // services resolve, and the early return above ends them once initialized.
                Invoke(nameof(InitializeServices), 0.1f);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError($"[AlwaysStopVoiceOnPrint] Failed to initialize: {e.Message}");
            Invoke(nameof(InitializeServices), 0.1f);
        }
    }

    private void OnCommandExecutionStart(Command command)
    {
        // Check if this is a @print command (PrintText command)
        if (command is PrintText)
        {
            // A null or empty path counts as no voice playing, so StopVoice is called only when a
            // path is reported.
            string currentVoice = audioManager.GetPlayedVoicePath();
            LogDebug($"@print starting - Current voice: {(string.IsNullOrEmpty(currentVoice) ? "None" : currentVoice)}");
            
            if (!string.IsNullOrEmpty(currentVoice))
            {
                LogDebug($"🛑 FORCE STOPPING voice: {currentVoice}");
                audioManager.StopVoice();
            }
            else
            {
                LogDebug("No voice currently playing - nothing to stop");
            }
        }
    }

    private void LogDebug(string message)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[AlwaysStopVoiceOnPrint] {message}");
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
    /// Re-enabling subscribes again in OnEnable, since isInitialized stays true once set.
    /// </summary>
    void OnEnable()
    {
        if (isInitialized && scriptPlayer != null)
        {
            // Removing before adding leaves the handler attached exactly once even if it was still
            // attached, so one print does not trigger two stops.
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
            scriptPlayer.OnCommandExecutionStart += OnCommandExecutionStart;
        }
    }

    void OnDisable()
    {
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
        }
    }
}
