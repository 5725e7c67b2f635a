using Naninovel;
using UnityEngine;

/// <summary>
/// Stops the playing voice when the user manually dismisses a dialogue line
/// (not while skip or auto-play is active).
/// </summary>
public class VoiceStopOnDismissal : MonoBehaviour
{
    private IScriptPlayer scriptPlayer;
    private IAudioManager audioManager;
    private bool isInitialized = false;
    
    /// <summary>
    /// Kept between events so a transition can be detected; the handler receives only the new
    /// value.
    /// </summary>
    private bool wasWaitingForInput = false;
    private bool userDismissedLine = false;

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

            // The audio manager may still be null here; the handler then never stops voices.
            if (scriptPlayer != null)
            {
                // Subscribe to waiting for input events
                scriptPlayer.OnWaitingForInput += OnWaitingForInputChanged;
                isInitialized = true;
            }
            else
            {
                Debug.LogWarning("[VoiceStopOnDismissal] ScriptPlayer not available, retrying in 0.1s");
                Invoke(nameof(InitializeServices), 0.1f);
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"[VoiceStopOnDismissal] Failed to initialize: {ex.Message}");
            Invoke(nameof(InitializeServices), 0.1f);
        }
    }

    /// <summary>
    /// Called when waiting for input state changes
    /// </summary>
    private void OnWaitingForInputChanged(bool isWaitingForInput)
    {
        // The old value is saved before being overwritten so the true-to-false transition can be
        // seen.
        bool wasWaiting = wasWaitingForInput;
        wasWaitingForInput = isWaitingForInput;

        // Detect when user dismisses a line (was waiting, now not waiting)
        if (wasWaiting && !isWaitingForInput && audioManager != null)
        {
            // Skip and auto-play also end the wait, so they are excluded to let voices play
            // through; an empty path means nothing needs stopping.
            if (!scriptPlayer.SkipActive && !scriptPlayer.AutoPlayActive && !string.IsNullOrEmpty(audioManager.GetPlayedVoicePath()))
            {
                audioManager.StopVoice();
            }
        }
    }

    void OnDestroy()
    {
        if (scriptPlayer != null)
        {
            scriptPlayer.OnWaitingForInput -= OnWaitingForInputChanged;
        }
    }

    void OnDisable()
    {
        // Clean up if component is disabled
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
