/*
 * Logs how the voice track changes around each print text command, to show whether voice stopping
 * takes effect. It subscribes to the script player's command start and finish events. The finish
 * handler records the voice path playing when a print ends, and the next print's start handler
 * compares the current path with that record. Subscription happens in InitializeServices, which
 * retries every 0.1 seconds until both services resolve. Disabling unsubscribes and clears the
 * flag, so enabling subscribes afresh.
 */
using UnityEngine;
using Naninovel;
using Naninovel.Commands;

/// <summary>
/// Debug script to find the exact timing issue with voice stopping in @print commands.
/// Attach this to a GameObject to monitor the exact sequence of events.
/// </summary>
public class StopVoiceDebugger : MonoBehaviour
{
    [Header("Configuration")]
    [Tooltip("Enable debug logging")]
    public bool enableDebugLogs = true;

    private IScriptPlayer scriptPlayer;
    private IAudioManager audioManager;
    private bool isInitialized = false;

    /// <summary>
    /// Voice path seen when the last print finished; empty until then, and only replaced at the
    /// next print finish.
    /// </summary>
    private string lastVoicePath = "";

    private void Start()
    {
        // Initialize with retry mechanism
        InitializeServices();
    }

    private void InitializeServices()
    {
        // OnEnable runs before Start, so both call this; the flag stops the second call from
        // adding the handlers twice.
        if (isInitialized)
        {
            return;
        }

        try
        {
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            audioManager = Engine.GetService<IAudioManager>();

            if (scriptPlayer != null && audioManager != null)
            {
                // Listen for command execution start
                scriptPlayer.OnCommandExecutionStart += OnCommandExecutionStart;
                scriptPlayer.OnCommandExecutionFinish += OnCommandExecutionFinish;
                LogDebug($"StopVoiceDebugger initialized successfully");
                isInitialized = true;
            }
            else
            {
                LogDebug($"Services not available, retrying in 0.1s");
                // Invoke retries by name after 0.1 seconds, repeating until both services are
                // found or the flag is set.
                Invoke(nameof(InitializeServices), 0.1f);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError($"[StopVoiceDebugger] Failed to initialize: {e.Message}");
            Invoke(nameof(InitializeServices), 0.1f);
        }
    }

    private void OnCommandExecutionStart(Command command)
    {
        // Check if this is a PrintText command (from @print)
        if (command is PrintText)
        {
            var currentVoicePath = audioManager.GetPlayedVoicePath();
            LogDebug($"@print STARTING - Current voice: {(string.IsNullOrEmpty(currentVoicePath) ? "None" : currentVoicePath)}");

            // Compare with the voice recorded when the previous @print finished
            if (!string.IsNullOrEmpty(lastVoicePath))
            {
                LogDebug($"🔍 VOICE WAS PLAYING before @print: {lastVoicePath}");
                LogDebug($"🔍 Current voice after @print start: {(string.IsNullOrEmpty(currentVoicePath) ? "None" : currentVoicePath)}");

                // Example: a print finished with voice v1 recorded; if v1 is still the played path
                // now, the stop did not happen, while an empty path counts as stopped and a
                // different path as a new voice.
                if (!string.IsNullOrEmpty(currentVoicePath) && currentVoicePath == lastVoicePath)
                {
                    LogDebug($"❌ STOPVOICE FAILED - Same voice still playing!");
                }
                else if (string.IsNullOrEmpty(currentVoicePath))
                {
                    LogDebug($"✅ STOPVOICE WORKED - Voice stopped");
                }
                else
                {
                    LogDebug($"✅ STOPVOICE WORKED - Voice changed to: {currentVoicePath}");
                }
            }
            else
            {
                LogDebug($"No voice was playing before this @print");
            }
        }
    }

    private void OnCommandExecutionFinish(Command command)
    {
        // Check if this is a PrintText command (from @print)
        if (command is PrintText)
        {
            var currentVoicePath = audioManager.GetPlayedVoicePath();
            LogDebug($"@print FINISHED - Voice: {(string.IsNullOrEmpty(currentVoicePath) ? "None" : currentVoicePath)}");
            // Stored even when empty, so a print that ends silently makes the next start report
            // that no voice was playing.
            lastVoicePath = currentVoicePath;
        }
    }

    private void LogDebug(string message)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[StopVoiceDebugger] {message}");
        }
    }

    private void OnDestroy()
    {
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
            scriptPlayer.OnCommandExecutionFinish -= OnCommandExecutionFinish;
        }
    }

    private void OnDisable()
    {
        // Also unsubscribe when disabled, in case OnDestroy isn't called
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
            scriptPlayer.OnCommandExecutionFinish -= OnCommandExecutionFinish;
        }
        // Clearing the flag lets OnEnable run the full setup again, fetching the services and
        // subscribing once more.
        isInitialized = false;
    }

    private void OnEnable()
    {
        InitializeServices();
    }
}
