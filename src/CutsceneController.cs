using UnityEngine;
using UnityEngine.Playables;
using System.Collections;
using Rewired;
using UnityEngine.Events;
using UnityEngine.Audio;

/// <summary>
/// Manages cutscene playback with timeline, camera switching, and auto-pause/resume
/// Attach this script to an empty GameObject that contains your cutscene camera and timeline
/// </summary>
public class CutsceneController : MonoBehaviour
{
    [Header("Cutscene Components")]
    [SerializeField] private GameObject cutsceneObject;
    [SerializeField] private PlayableDirector timeline;

    [Header("Camera References")]
    [SerializeField] private Camera mainCamera;
    [SerializeField] private Camera cutsceneCamera;

    [Header("Cutscene Settings")]
    [SerializeField] private bool autoResumeGameAfterCutscene = true;
    [SerializeField] private bool wasGameSuspendedByThis = false; // For tracking purposes
    [SerializeField] private bool playOnSceneStart = false;

    [Header("Optional: Mute Mixer During Cutscene")]
    [Tooltip("When enabled, the listed mixer parameters are muted during the cutscene and restored when it ends.")]
    [SerializeField] private bool muteMixerChannelsDuringCutscene;

    [Tooltip("Exposed parameter names on the mixer (e.g. \"BGM Volume\", \"SFX Volume\"). Must match exactly.")]
    [SerializeField] private string[] mixerParametersToMute = { "BGM Volume" };

    [SerializeField] private AudioMixer audioMixer;

    [Tooltip("Log success/fail for each mixer parameter (helps verify names).")]
    [SerializeField] private bool debugMixerMute;

    [Header("End Sequence Events")]
    [SerializeField] private UnityEvent onCutsceneFullyCompleted;
    [SerializeField] private bool executeEventsBeforeResume = false;

    /// <summary>Stored volumes so we can restore when cutscene ends.</summary>
    private float[] storedMixerVolumes;
    private const float MutedDb = -80f;
    private CombatManager.GameState previousGameState;
    private bool startedWithBlackScreen = false;

    void Awake()
    {
        // Deactivate cutscene object initially
        if (cutsceneObject != null)
        {
            // The object starts hidden so the cutscene camera and timeline under it stay inert
            // until a cutscene begins.
            cutsceneObject.SetActive(false);
        }
        
        // If play on scene start is enabled, immediately switch cameras to prevent warnings
        if (playOnSceneStart)
        {
            // Activate cutscene object BEFORE camera switching to ensure PlayableDirector has a valid object
            if (cutsceneObject != null && cutsceneCamera != null && cutsceneCamera.transform.IsChildOf(cutsceneObject.transform))
            {
                // The object is activated here only when the cutscene camera sits inside it;
                // otherwise it stays hidden until PlayCutsceneSequence activates it.
                cutsceneObject.SetActive(true);
            }
            
            // Disable main camera
            if (mainCamera != null)
            {
                mainCamera.enabled = false;
                Debug.Log("🎥 [Awake] Main camera disabled: " + mainCamera.name);
            }
            
            // Enable cutscene camera
            if (cutsceneCamera != null)
            {
                cutsceneCamera.enabled = true;
                Debug.Log("🎬 [Awake] Cutscene camera enabled: " + cutsceneCamera.name);
            }
            
            // Set fade to black screen immediately when scene loads
            if (FadeManager.Instance != null && FadeManager.Instance.IsReady)
            {
                // Alpha 1 is fully black; it only takes effect when FadeManager is already ready
                // in Awake, otherwise the cutscene opens with a normal fade-out instead.
                FadeManager.Instance.SetFadeAlpha(1f); // Set to fully black immediately
                // This flag makes PlayCutsceneSequence skip its fade-out; it is cleared once the
                // fade-in has finished.
                startedWithBlackScreen = true;
                Debug.Log("🖤 [Awake] Black screen set (fade alpha = 1.0) - startedWithBlackScreen = true");
            }
            else
            {
                Debug.LogWarning($"⚠️ [Awake] FadeManager not ready - cannot set black screen. FadeManager.Instance: {(FadeManager.Instance != null ? "exists" : "null")}, IsReady: {(FadeManager.Instance != null ? FadeManager.Instance.IsReady.ToString() : "N/A")}");
            }
        }
    }

    void Start()
    {
        // Check if cutscene should play on scene start
        // Other managers start in Start(), so we use Start() instead of Awake()
        if (playOnSceneStart)
        {
            // Playback waits for Start so that managers that set themselves up in Awake, such as
            // CombatManager and Suspend, exist when they are used.
            PlayCutscene();
        }
    }

    /// <summary>
    /// Public method to start the cutscene sequence
    /// Handles all necessary steps: pause game, switch cameras, play timeline
    /// </summary>
    public void PlayCutscene()
    {
        // Both cameras are required, and nothing is paused or faded when either is missing.
        if (mainCamera == null)
        {
            Debug.LogError("❌ Main camera reference is not assigned in CutsceneController!");
            return;
        }

        if (cutsceneCamera == null)
        {
            Debug.LogError("❌ Cutscene camera reference is not assigned in CutsceneController!");
            return;
        }

        StartCoroutine(PlayCutsceneSequence());
    }

    /// <summary>
    /// Coroutine that handles the complete cutscene playback sequence
    /// </summary>
    private IEnumerator PlayCutsceneSequence()
    {
        // Set CombatManager state to Dialogue
        if (CombatManager.instance != null)
        {
            // The prior state is kept for the log only; the end sequence always sets Gameplay
            // rather than this value.
            previousGameState = CombatManager.instance.currentState;
            CombatManager.instance.ChangeState(CombatManager.GameState.Dialogue);
            Debug.Log($"🎭 Changed CombatManager state to Dialogue (previous: {previousGameState})");
        }
        else
        {
            Debug.LogWarning("⚠️ CombatManager instance not found - cannot change game state");
        }

        // Use Suspend system to pause game (non-freeze pause)
        if (Suspend.instance != null)
        {
            // Only suspend if not already suspended
            if (!Suspend.instance.IsSuspended())
            {
                // The pause is recorded as ours only when we started it, so the end sequence never
                // resumes a pause that some other system owns.
                Suspend.instance.NonFreezePause();
                wasGameSuspendedByThis = true;
                Debug.Log("🎬 Game suspended for cutscene");
            }
            else
            {
                wasGameSuspendedByThis = false;
                Debug.Log("ℹ️ Game was already suspended before cutscene");
            }
        }
        else
        {
            Debug.LogError("❌ Suspend instance not found!");
            // By this point the game state has already been switched to Dialogue, so this early
            // exit leaves it there.
            yield break; // If suspension fails, exit safety measure
        }
        
        // Fade out (only if we didn't start with black screen)
        if (!startedWithBlackScreen && FadeManager.Instance != null)
        {
            Debug.Log("🌑 [Cutscene] Starting fade out (no black screen was set)");
            // Passing false makes the fade run on unscaled time, so it still advances while the
            // game is paused.
            yield return StartCoroutine(FadeManager.Instance.FadeOutCoroutine(() => {
                // Loading screen removed - fade is managed by FadeManager
            }, false)); // Use unscaled time since game is paused
            Debug.Log("🌑 [Cutscene] Fade out complete");
        }
        else if (startedWithBlackScreen)
        {
            Debug.Log("🖤 [Cutscene] Skipping fade out - already started with black screen");
        }
        else if (FadeManager.Instance == null)
        {
            Debug.LogWarning("⚠️ [Cutscene] FadeManager.Instance is null - cannot fade out");
        }
        
        // Activate cutscene object while screen is black (before fade in)
        cutsceneObject.SetActive(true);
        
        // Switch cameras while screen is black (so player doesn't see it)
        SwitchToCutsceneCamera();
        
        // Ensure cutscene camera GameObject is active (SwitchToCutsceneCamera only enables the component, not the GameObject)
        if (cutsceneCamera != null && !cutsceneCamera.gameObject.activeInHierarchy)
        {
            cutsceneCamera.gameObject.SetActive(true);
            Debug.LogWarning("⚠️ Cutscene camera GameObject was inactive, enabling it now");
        }
        
        // Fade in after camera is switched (fade to reveal the cutscene)
        if (FadeManager.Instance != null)
        {
            if (startedWithBlackScreen)
            {
                Debug.Log("🌅 [Cutscene] Fading in from black screen");
            }
            else
            {
                Debug.Log("🌅 [Cutscene] Fading in after fade out");
            }
            // Always fade in to reveal the cutscene
            yield return StartCoroutine(FadeManager.Instance.FadeInCoroutine(false)); // Use unscaled time since game is paused
            Debug.Log("🌅 [Cutscene] Fade in complete");
        }
        else
        {
            Debug.LogWarning("⚠️ [Cutscene] FadeManager.Instance is null - cannot fade in");
        }
        
        // Reset the black screen flag now that we've completed the flow properly
        bool wasStartedWithBlackScreen = startedWithBlackScreen;
        // The flag is cleared here so a later PlayCutscene call fades out normally instead of
        // assuming the screen is still black.
        startedWithBlackScreen = false;
        if (wasStartedWithBlackScreen)
        {
            Debug.Log("🖤 [Cutscene] Black screen flag reset (was true)");
        }

        // Safety check: Ensure cameras are still in correct state before playing timeline
        // This prevents warnings if something else re-enabled the main camera
        if (mainCamera != null && mainCamera.enabled)
        {
            // This runs after the fade-ins because other code may enable the main camera while the
            // coroutine is yielding.
            Debug.LogWarning("⚠️ Main camera is still enabled before timeline! Disabling it now.");
            mainCamera.enabled = false;
        }
        
        if (cutsceneCamera != null && !cutsceneCamera.enabled)
        {
            Debug.LogWarning("⚠️ Cutscene camera is disabled before timeline! Enabling it now.");
            cutsceneCamera.enabled = true;
        }

        // Mute mixer channels for cutscene (optional) — only the listed parameters
        if (muteMixerChannelsDuringCutscene && audioMixer != null && mixerParametersToMute != null && mixerParametersToMute.Length > 0)
        {
            // The override is set before muting, since it appears to stop the audio settings code
            // from writing these same parameters while the cutscene plays.
            AudioSettingsBootstrapper.SetMixerOverride(true);
            ApplyMuteMixerChannels();
        }

        // Play the timeline - subscribe to stopped event instead of using coroutine
        if (timeline != null)
        {
            // Subscribe to timeline events
            timeline.played += OnTimelineStarted;
            // The stopped event is also raised when the director is stopped early, so ending or
            // skipping a cutscene both go through EndCutscene; EndCutscene removes the stopped
            // handler and the played handler is removed at the end of that sequence.
            timeline.stopped += OnTimelineCompleted;

            // Play the timeline
            timeline.Play();
        }
        
        // Note: Don't call EndCutscene here since we're using events to handle completion
    }

    /// <summary>Mute only the exposed parameters on the mixer by setting their dB to -80 dB.</summary>
    private void ApplyMuteMixerChannels()
    {
        // Stored volumes are matched to parameters by index, so the array is resized to the list
        // length; an entry whose name is empty or cannot be read keeps whatever value it held
        // before.
        int count = mixerParametersToMute.Length;
        if (storedMixerVolumes == null || storedMixerVolumes.Length != count)
            storedMixerVolumes = new float[count];

        for (int i = 0; i < count; i++)
        {
            string paramName = mixerParametersToMute[i];
            if (string.IsNullOrEmpty(paramName))
                continue;

            if (audioMixer.GetFloat(paramName, out float currentDb))
            {
                storedMixerVolumes[i] = currentDb;
                // -80 dB is treated as silence; the volume read just before is kept so it can be
                // restored afterwards.
                bool ok = audioMixer.SetFloat(paramName, MutedDb);
                if (debugMixerMute)
                    Debug.Log($"[CutsceneController] Muted \"{paramName}\" (was {currentDb:F1} dB). SetFloat ok: {ok}");
            }
            else
            {
                Debug.LogWarning($"[CutsceneController] Could not get mixer parameter \"{paramName}\". Ensure it is exposed and the name matches exactly (case-sensitive).");
            }
        }
    }

    /// <summary>Restore only the listed mixer parameters to their stored dB values and remove override.</summary>
    private void RestoreMixerChannels()
    {
        if (storedMixerVolumes == null || mixerParametersToMute == null || audioMixer == null)
            return;

        // Using the smaller of the two lengths guards against the parameter list having changed
        // size after muting, for example 3 stored volumes and 4 names restores only 3.
        int count = Mathf.Min(storedMixerVolumes.Length, mixerParametersToMute.Length);
        for (int i = 0; i < count; i++)
        {
            string paramName = mixerParametersToMute[i];
            if (string.IsNullOrEmpty(paramName))
                continue;

            // If muting never ran for an index, this writes back a default of 0 dB or a value
            // stored by an earlier cutscene.
            bool ok = audioMixer.SetFloat(paramName, storedMixerVolumes[i]);
            if (debugMixerMute)
                Debug.Log($"[CutsceneController] Restored \"{paramName}\" to {storedMixerVolumes[i]:F1} dB. Ok: {ok}");
            if (!ok)
                Debug.LogWarning($"[CutsceneController] Could not restore mixer parameter \"{paramName}\".");
        }

        AudioSettingsBootstrapper.SetMixerOverride(false);
    }

    /// <summary>
    /// Switch to cutscene camera (main camera is already disabled in Awake)
    /// </summary>
    private void SwitchToCutsceneCamera()
    {
        // Disable main camera if it's enabled (safety check)
        if (mainCamera != null)
        {
            mainCamera.enabled = false;
            Debug.Log("🎥 Main camera disabled: " + mainCamera.name);
        }
        else
        {
            Debug.LogWarning("⚠️ Main camera reference is null!");
        }

        // Enable cutscene camera (should already be enabled from Awake, but ensure it)
        if (cutsceneCamera != null)
        {
            cutsceneCamera.enabled = true;
            Debug.Log("🎬 Cutscene camera enabled: " + cutsceneCamera.name);
        }
        else
        {
            Debug.LogError("❌ Cutscene camera reference is null!");
        }
    }

    /// <summary>
    /// Switch back to main camera
    /// </summary>
    private void SwitchToMainCamera()
    {
        // Enable main camera
        if (mainCamera != null)
        {
            mainCamera.enabled = true;
        }

        // Disable cutscene camera
        if (cutsceneCamera != null)
        {
            cutsceneCamera.enabled = false;
        }
    }

    /// <summary>
    /// Called when timeline starts playing
    /// </summary>
    private void OnTimelineStarted(PlayableDirector director)
    {
        Debug.Log("🎬 Cutscene started!");
    }

    /// <summary>
    /// Called when timeline finishes playing
    /// </summary>
    private void OnTimelineCompleted(PlayableDirector director)
    {
        // End the cutscene when the timeline completes
        EndCutscene();
    }

    /// <summary>
    /// Public method to manually end the cutscene (can be called from timeline markers or UI buttons)
    /// </summary>
    public void EndCutscene()
    {
        // The stopped handler is removed first, so the director stopping when the cutscene
        // object is hidden does not start a second end sequence.
        if (timeline != null)
            timeline.stopped -= OnTimelineCompleted;
        StartCoroutine(EndCutsceneSequence());
    }

    /// <summary>
    /// Coroutine that handles the complete end-of-cutscene sequence
    /// </summary>
    private IEnumerator EndCutsceneSequence()
    {
        // Restore mixer channels first (before fade out so audio returns during fade)
        if (muteMixerChannelsDuringCutscene && audioMixer != null)
        {
            // Audio is restored before the fade-out so it comes back while the screen darkens.
            RestoreMixerChannels();
        }
        else if (muteMixerChannelsDuringCutscene)
        {
            // With no mixer assigned there was nothing muted, but the override is still cleared so
            // the audio settings are not left locked.
            AudioSettingsBootstrapper.SetMixerOverride(false);
        }

        // Fade out
        if (FadeManager.Instance != null)
        {
            Debug.Log("🌑 [EndCutscene] Starting fade out");
            yield return StartCoroutine(FadeManager.Instance.FadeOutCoroutine(() => {
                // Loading screen removed - fade is managed by FadeManager
            }, false)); // Use unscaled time since game is paused
            Debug.Log("🌑 [EndCutscene] Fade out complete");
        }
        else
        {
            Debug.LogWarning("⚠️ [EndCutscene] FadeManager.Instance is null - cannot fade out");
        }
        
        // Switch back to main camera
        SwitchToMainCamera();

        // Deactivate cutscene object before fade in (screen is black, so player won't see it)
        cutsceneObject.SetActive(false);
        
        // Fade in after camera is switched (fade to reveal the game)
        if (FadeManager.Instance != null)
        {
            Debug.Log("🌅 [EndCutscene] Starting fade in");
            yield return StartCoroutine(FadeManager.Instance.FadeInCoroutine(false)); // Use unscaled time since game is still paused
            Debug.Log("🌅 [EndCutscene] Fade in complete");
        }
        else
        {
            Debug.LogWarning("⚠️ [EndCutscene] FadeManager.Instance is null - cannot fade in");
        }
        
        // Wait 2 seconds before continuing
        yield return new WaitForSeconds(2f);
        
        // Execute pre-resume events if specified
        if (executeEventsBeforeResume)
        {
            onCutsceneFullyCompleted?.Invoke();
            Debug.Log("🎯 End sequence events executed before resume");
        }
        
        // Resume game BEFORE setting Gameplay state
        if (autoResumeGameAfterCutscene && wasGameSuspendedByThis && Suspend.instance != null)
        {
            // The game is only resumed when this controller did the pausing, so a pause that was
            // already active stays in place.
            Suspend.instance.ResumeFromPause();
            Debug.Log("🎮 Game automatically resumed after cutscene");
        }
        
        // Set CombatManager state to Gameplay (after game resume)
        if (CombatManager.instance != null)
        {
            // This runs after the resume because the resume step may itself change game state, and
            // Gameplay must be the final state.
            CombatManager.instance.ChangeState(CombatManager.GameState.Gameplay);
            Debug.Log($"🎮 Set CombatManager state to Gameplay (was: {previousGameState})");
        }
        else
        {
            Debug.LogWarning("⚠️ CombatManager instance not found - cannot set game state");
        }
        
        // Execute post-resume events if specified
        if (!executeEventsBeforeResume)
        {
            onCutsceneFullyCompleted?.Invoke();
            Debug.Log("🎯 End sequence events executed after resume");
        }

        // Reset flags
        wasGameSuspendedByThis = false;
        
        // Unsubscribe from timeline events
        if (timeline != null)
        {
            timeline.played -= OnTimelineStarted;
            // Unsubscribing here keeps the next PlayCutscene from adding a second pair of
            // handlers.
            timeline.stopped -= OnTimelineCompleted;
        }
        
        Debug.Log("🎬 Cutscene completed!");
    }
}
