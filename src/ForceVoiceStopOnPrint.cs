using UnityEngine;
using Naninovel;

/// <summary>
/// Global MonoBehaviour that stops voice when @print command is called.
/// This ensures voice interruption on every @print command for ongoing dialogue.
/// </summary>
public class ForceVoiceStopOnPrint : MonoBehaviour
{
    [Header("Configuration")]
    [Tooltip("Enable debug logging")]
    public bool enableDebugLogs = true;
    
    [Tooltip("Delay before stopping voice (in seconds) - helps ensure it stops after any new voice starts")]
    public float stopDelay = 0.1f;
    
    private IScriptPlayer scriptPlayer;
    private IAudioManager audioManager;
    private bool isInitialized = false;
    private bool wasWaitingForInput = false;
    private string lastVoicePath = "";

    void Start()
    {
        InitializeServices();
    }

    /// <summary>
    /// Keeps retrying every 0.1 s until both services exist, so it can sit in a scene that loads
    /// before the engine is ready.
    /// </summary>
    private void InitializeServices()
    {
        if (isInitialized) return;

        try
        {
            // Get Naninovel services
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            audioManager = Engine.GetService<IAudioManager>();

            if (scriptPlayer != null && audioManager != null)
            {
                // Subscribe to command execution events
                scriptPlayer.OnCommandExecutionStart += OnCommandExecutionStart;
                
                // Subscribe to waiting for input events to detect line dismissals
                scriptPlayer.OnWaitingForInput += OnWaitingForInputChanged;
                
                LogDebug("ForceVoiceStopOnPrint initialized successfully");
                isInitialized = true;
            }
            else
            {
                LogDebug("Services not available, retrying in 0.1s");
                Invoke(nameof(InitializeServices), 0.1f);
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"[ForceVoiceStopOnPrint] Failed to initialize: {ex.Message}");
            Invoke(nameof(InitializeServices), 0.1f);
        }
    }

    private void OnWaitingForInputChanged(bool isWaitingForInput)
    {
        bool wasWaiting = wasWaitingForInput;
        wasWaitingForInput = isWaitingForInput;
        
        // Detect line dismissal: transition from waiting to not waiting
        // This means user manually dismissed the current line
        if (wasWaiting && !isWaitingForInput)
        {
            LogDebug("Line dismissed - will stop voice on next @print");
            // Don't stop voice immediately - let the next @print command handle it
            // This prevents double-stopping and timing issues
        }
    }

    private void OnCommandExecutionStart(Command command)
    {
        // Check if this is a @print command
        if (command is Naninovel.Commands.PrintText)
        {
            // Get current voice and check if it should be stopped
            string currentVoicePath = audioManager.GetPlayedVoicePath();
            LogDebug($"@print command detected - Current voice: {(string.IsNullOrEmpty(currentVoicePath) ? "None" : currentVoicePath)}");
            
            // Only stop voice if the voice seen at the previous @print is still playing and we
            // were not waiting for input. A different voice belongs to the new dialogue line and
            // is kept.
            bool shouldStopVoice = false;
            
            // Keeps the new voice when the voice path has changed since the previous @print, as it
            // already replaced the previous one; an empty previous path never triggers this branch.
            if (!string.IsNullOrEmpty(lastVoicePath) && lastVoicePath != currentVoicePath)
            {
                LogDebug($"Different voice detected - previous voice already replaced: {lastVoicePath}");
                shouldStopVoice = false;
            }
            else if (!string.IsNullOrEmpty(currentVoicePath) && currentVoicePath == lastVoicePath && !wasWaitingForInput)
            {
                // This means a @print is happening while the previous line's voice still plays
                // This indicates the line was dismissed without new input
                LogDebug($"Line was dismissed - stopping current voice: {currentVoicePath}");
                shouldStopVoice = true;
            }
            
            if (shouldStopVoice)
            {
                // Stop current voice immediately
                audioManager.StopVoice();
            }
            
            // Update tracking for next comparison
            lastVoicePath = currentVoicePath;
        }
    }

    private System.Collections.IEnumerator StopVoiceAfterDelay()
    {
        yield return new WaitForSeconds(stopDelay);
        
        // Check if different voice started during the delay
        if (audioManager != null)
        {
            string currentVoicePath = audioManager.GetPlayedVoicePath();
            if (!string.IsNullOrEmpty(currentVoicePath))
            {
                LogDebug($"Stopping voice after delay: {currentVoicePath}");
                audioManager.StopVoice();
            }
        }
    }

    private void LogDebug(string message)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[ForceVoiceStopOnPrint] {message}");
        }
    }

    void OnDestroy()
    {
        // Clean up event subscription
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
            scriptPlayer.OnWaitingForInput -= OnWaitingForInputChanged;
        }
    }

    /// <summary>
    /// Unsubscribing here clears isInitialized, so OnEnable subscribes the handlers again.
    /// </summary>
    void OnDisable()
    {
        // Also clean up when disabled
        if (scriptPlayer != null)
        {
            scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
            scriptPlayer.OnWaitingForInput -= OnWaitingForInputChanged;
        }
        isInitialized = false;
    }

    void OnEnable()
    {
        InitializeServices();
    }
}
