using UnityEngine;
using Naninovel;
using Naninovel.Commands;

/// <summary>
/// Simple, clean voice stopping solution for Naninovel @print commands.
/// Attach this to a GameObject to automatically stop voice when @print starts.
/// </summary>
public class SimpleVoiceStop : MonoBehaviour
{
    [Header("Configuration")]
    [Tooltip("Enable debug logging")]
    public bool enableDebugLogs = true;

    private IScriptPlayer scriptPlayer;
    private IAudioManager audioManager;
    private bool isInitialized = false;

    private void Start()
    {
        // Initialize with retry mechanism
        InitializeServices();
    }

    /// <summary>
    /// Retries every 0.1 s via Invoke until both services resolve; no limit on attempts.
    /// </summary>
    private void InitializeServices()
    {
        if (isInitialized)
        {
            return;
        }

        try
        {
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            audioManager = Engine.GetService<IAudioManager>();

            // The handler reads audioManager, so it is subscribed only once both services exist.
            if (scriptPlayer != null && audioManager != null)
            {
                // Listen for command execution start
                scriptPlayer.OnCommandExecutionStart += OnCommandExecutionStart;
                LogDebug($"SimpleVoiceStop initialized successfully");
                isInitialized = true;
            }
            else
            {
                LogDebug($"Services not available, retrying in 0.1s");
                // Invoke stops running when the component is disabled, so retries pause until it
                // is enabled again.
                Invoke(nameof(InitializeServices), 0.1f);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError($"[SimpleVoiceStop] Failed to initialize: {e.Message}");
            Invoke(nameof(InitializeServices), 0.1f);
        }
    }

    private void OnCommandExecutionStart(Command command)
    {
        // Check if this is a PrintText command (from @print)
        if (command is PrintText)
        {
            // ALWAYS try to stop any voice that might be playing
            var currentVoicePath = audioManager.GetPlayedVoicePath();
            // An empty path means no voice is playing, so StopVoice is only called when one is.
            if (!string.IsNullOrEmpty(currentVoicePath))
            {
                LogDebug($"@print starting - stopping voice: {currentVoicePath}");
                audioManager.StopVoice();
            }
            else
            {
                LogDebug($"@print starting - no voice to stop");
            }
        }
    }

    private void LogDebug(string message)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[SimpleVoiceStop] {message}");
        }
    }

    private void OnDestroy()
    {
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
        }
    }

    private void OnEnable()
    {
        // Resubscribe after being disabled once initialization has completed
        if (isInitialized && scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
            scriptPlayer.OnCommandExecutionStart += OnCommandExecutionStart;
        }
    }

    /// <summary>
    /// OnDisable and OnDestroy both unsubscribe; removing an unattached handler is harmless, so
    /// running both is fine.
    /// </summary>
    private void OnDisable()
    {
        // Also unsubscribe when disabled, in case OnDestroy isn't called
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
        }
    }
}
