using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Naninovel;
using Naninovel.UI;
using UnityEngine.InputSystem;
using static RuntimeResetManager;

/// <summary>
/// Persistent scene controller. Every public scene change funnels into a coroutine that first winds
/// down the story engine (confirming first if a script is playing), then destroys the active
/// scene's root objects and loads the target. Only one instance survives; later copies destroy
/// themselves in Awake.
/// </summary>
public class GameManager : ResettableManager
{
    public static GameManager Instance { get; private set; }
    
    // Script scene support
    public string ScriptNameToLoad { get; private set; }

    [Header("Naninovel Integration")]
    [SerializeField] 
    [Tooltip("Naninovel-safe scene transitions are now always enabled for maximum safety")]
    private bool useNaninovelSafeByDefault = true;
    [SerializeField]
    [Tooltip("Show confirmation when exiting from active dialogue")]
    private bool confirmExitFromDialogue = true;
    [SerializeField]
    [Tooltip("Enable debug logging for Naninovel operations")]
    private bool enableNaninovelDebugLogs = true;
    [SerializeField]
    [Tooltip("Confirmation message when exiting dialogue")]
    private string exitDialogueMessage = "Exit current dialogue?\nProgress may be lost.";
    
    [Header("Scene Loading")]
    [SerializeField]
    [Tooltip("Name of the loading screen scene")]
    private string loadingScreenSceneName = "Loading";

    private void Awake()
    {
        // Call base Awake for proper reset system integration
        base.Awake();

        // Singleton pattern
        if (Instance == null)
        {
            Instance = this;
            // DontDestroyOnLoad moves this object out of the active scene, so the nuclear cleanups
            // never destroy it.
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // Destroy is deferred to the end of the frame. The duplicate's OnEnable still
            // subscribes, and its OnDisable unsubscribes again when it is destroyed.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Custom reset logic for GameManager when Title button is pressed
    /// </summary>
    public override void ResetState()
    {
        // Clear singleton instance to prepare for reset
        Instance = null;
        
        // Clear any cached scene data
        ScriptNameToLoad = null;
        
        // Stop all coroutines to prevent scene loading issues
        StopAllCoroutines();
        
        // Clear any scene management state
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    private void OnEnable()
    {
        // Subscribe to scene loaded event for automatic cleanup
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void OnDisable()
    {
        // Unsubscribe when disabled
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Special handling for loading screen scene
        if (scene.name.Equals(loadingScreenSceneName, System.StringComparison.OrdinalIgnoreCase))
        {
            // Force activate loading scene to ensure UI components are active
            if (scene.IsValid() && scene.isLoaded)
            {
                // Making the loaded scene active means new objects are instantiated into it, and
                // GetActiveScene-based cleanup targets it.
                SceneManager.SetActiveScene(scene);
            }
            else
            {
                Debug.LogWarning($"GameManager: Cannot activate loading scene {scene.name} - scene is invalid or unloaded");
            }
            
            // Safety timer for loading scene transitions
            StartCoroutine(LoadingSceneSafetyTimer());
        }
        else
        {
            // Force activate the target scene
            if (scene.IsValid() && scene.isLoaded)
            {
                SceneManager.SetActiveScene(scene);
            }
            else
            {
                Debug.LogWarning($"GameManager: Cannot activate scene {scene.name} - scene is invalid or unloaded");
            }
            
            // Automatically trigger fade in when any scene loads
            StartCoroutine(WaitForFadeManagerAndFadeIn());
            
            // Additional safety: Ensure scene is active after a delay
            StartCoroutine(ForceSceneActivationTimeout(scene));
        }
    }

    /// <summary>
    /// Safety timer for loading scene to prevent black screen hanging
    /// </summary>
    private IEnumerator LoadingSceneSafetyTimer()
    {
        // Use unscaled time to work even if Time.timeScale is 0
        yield return new WaitForSecondsRealtime(45f);
        
        // If we're still in the loading scene after 45 seconds, force continuation
        if (IsInLoadingScene())
        {
            Debug.LogWarning("GameManager: Loading scene safety timer expired, forcing continuation");
            ForceContinueLoading();
        }
        else
        {
            Debug.Log("GameManager: Loading scene safety timer completed - scene transition successful");
        }
    }

    /// <summary>
    /// Additional safety timeout to ensure scene activation
    /// </summary>
    private IEnumerator ForceSceneActivationTimeout(Scene scene)
    {
        // Use unscaled time to work even if Time.timeScale is 0
        yield return new WaitForSecondsRealtime(20f);
        
        // Scene equality compares handles, so a reloaded scene with the same name counts as a
        // different scene.
        if (SceneManager.GetActiveScene() != scene)
        {
            if (scene.IsValid() && scene.isLoaded)
            {
                Debug.LogWarning($"GameManager: Force activating scene {scene.name} after timeout");
                SceneManager.SetActiveScene(scene);
            }
            else
            {
                Debug.LogWarning($"GameManager: Cannot activate scene {scene.name} - scene is invalid or unloaded. Using current active scene instead.");
                // Keep the current active scene if the target is invalid
                Scene currentActive = SceneManager.GetActiveScene();
                if (currentActive.IsValid() && currentActive.isLoaded)
                {
                    // When the target is gone, the active scene is set to itself. That re-asserts
                    // the current scene without switching away from it.
                    SceneManager.SetActiveScene(currentActive);
                }
                else
                {
                    Debug.LogError("GameManager: Current active scene is also invalid! Scene management may be corrupted.");
                }
            }
        }
    }

    /// <summary>
    /// Wait for FadeManager to be ready then trigger fade in
    /// </summary>
    private IEnumerator WaitForFadeManagerAndFadeIn()
    {
        // Wait for FadeManager to be created with timeout
        float startTime = Time.unscaledTime;
        // The worst case is 10 s for FadeManager to appear plus 5 s for IsReady, about 15 s of
        // real time before giving up.
        float timeout = 10f; // Prevent infinite loop
        
        // Wait for FadeManager to be created and call Awake()
        while (FadeManager.Instance == null && Time.unscaledTime - startTime < timeout)
        {
            // One iteration runs per frame, so a FadeManager created in this scene's Awake is seen
            // on the next frame.
            yield return null;
        }
        
        if (FadeManager.Instance == null)
        {
            Debug.LogError("GameManager: Timeout waiting for FadeManager after 10 seconds");
            // Force scene activation as fallback
            SceneManager.SetActiveScene(SceneManager.GetActiveScene());
            yield break;
        }
        
        // Debug current FadeManager state
        Debug.Log($"GameManager: FadeManager found, IsReady = {FadeManager.Instance.IsReady}");
        
        // Wait for FadeManager.IsReady to be true with additional safety checks
        if (!FadeManager.Instance.IsReady)
        {
            Debug.LogWarning("GameManager: FadeManager not ready, waiting...");
            startTime = Time.unscaledTime;
            timeout = 5f; // Additional timeout for IsReady
            
            while (!FadeManager.Instance.IsReady && Time.unscaledTime - startTime < timeout)
            {
                yield return null;
            }
            
            if (!FadeManager.Instance.IsReady)
            {
                Debug.LogError("GameManager: FadeManager still not ready after additional wait, forcing scene activation");
                // Force scene activation as fallback
                SceneManager.SetActiveScene(SceneManager.GetActiveScene());
                yield break;
            }
        }
        
        // Use SafeFadeIn for Naninovel-compatible fade
        try
        {
            // SafeFadeIn is called without waiting for it. Only a synchronous throw reaches the
            // catch below.
            FadeManager.Instance.SafeFadeIn();
        }
        catch (System.Exception e)
        {
            Debug.LogError($"GameManager: Error during fade in: {e.Message}");
            // Force scene activation as additional fallback
            SceneManager.SetActiveScene(SceneManager.GetActiveScene());
        }
    }

    // ================== LEGACY SCENE CHANGE METHODS (UPDATED TO USE NUCLEAR CLEANUP) ==================
    
    /// <summary>
    /// Legacy method - redirects to safe version that now uses nuclear cleanup
    /// </summary>
    public void ChangeSceneWithFade(string sceneName)
    {
        // Every legacy entry point forwards to its Safe counterpart, so all of them get the
        // dialogue confirmation and engine cleanup.
        SafeChangeSceneWithFade(sceneName);
    }

    /// <summary>
    /// Legacy method - redirects to safe version that now uses nuclear cleanup
    /// </summary>
    public void ChangeSceneWithLoadingAndFade(string sceneName)
    {
        SafeChangeSceneWithLoadingAndFade(sceneName);
    }

    /// <summary>
    /// Legacy method - redirects to safe version that now uses nuclear cleanup
    /// </summary>
    public void ChangeSceneWithScriptAndFade(string scriptName)
    {
        SafeChangeSceneWithScriptAndFade(scriptName);
    }

    // ================== NON-FADE SCENE CHANGE METHODS (UPDATED TO USE NUCLEAR CLEANUP) ==================
    
    /// <summary>
    /// Legacy method - redirects to safe version that now uses nuclear cleanup
    /// </summary>
    public void ChangeScene(string sceneName)
    {
        SafeChangeScene(sceneName);
    }

    /// <summary>
    /// Legacy method - redirects to safe version that now uses nuclear cleanup
    /// </summary>
    public void ChangeSceneWithLoading(string sceneName)
    {
        SafeChangeSceneWithLoading(sceneName);
    }

    /// <summary>
    /// Legacy method - redirects to safe version that now uses nuclear cleanup
    /// </summary>
    public void ChangeSceneWithScript(string scriptName)
    {
        SafeChangeSceneWithScript(scriptName);
    }

    /// <summary>
    /// Legacy method - redirects to safe version that now uses nuclear cleanup
    /// </summary>
    public AsyncOperation ChangeScriptWithAsync(string scriptName)
    {
        // Use the safe async version that handles Naninovel properly
        StartCoroutine(SafeChangeSceneWithScriptCoroutine(scriptName, false));
        
        // Store script name for when the scene loads
        ScriptNameToLoad = scriptName;
        
        // The coroutine above loads AVG itself, so no separate load operation is returned
        return null;
    }
    
    // ================== NANINOVEL-AWARE METHODS ==================

    /// <summary>
    /// Safely changes scene with fade, ensuring Naninovel is properly handled
    /// </summary>
    /// <param name="sceneName">Target scene name</param>
    public void SafeChangeSceneWithFade(string sceneName)
    {
        StartCoroutine(SafeChangeSceneCoroutine(sceneName, true, false));
    }

    /// <summary>
    /// Safely changes scene with loading screen and fade
    /// </summary>
    /// <param name="sceneName">Target scene name</param>
    public void SafeChangeSceneWithLoadingAndFade(string sceneName)
    {
        StartCoroutine(SafeChangeSceneCoroutine(sceneName, true, true));
    }

    /// <summary>
    /// Safely changes to script scene with fade
    /// </summary>
    /// <param name="scriptName">Script to load</param>
    public void SafeChangeSceneWithScriptAndFade(string scriptName)
    {
        StartCoroutine(SafeChangeSceneWithScriptCoroutine(scriptName, true));
    }

    /// <summary>
    /// Safely changes scene without fade
    /// </summary>
    /// <param name="sceneName">Target scene name</param>
    public void SafeChangeScene(string sceneName)
    {
        StartCoroutine(SafeChangeSceneCoroutine(sceneName, false, false));
    }

    /// <summary>
    /// Safely changes scene with loading screen
    /// </summary>
    /// <param name="sceneName">Target scene name</param>
    public void SafeChangeSceneWithLoading(string sceneName)
    {
        StartCoroutine(SafeChangeSceneCoroutine(sceneName, false, true));
    }

    /// <summary>
    /// Safely changes to script scene
    /// </summary>
    /// <param name="scriptName">Script to load</param>
    public void SafeChangeSceneWithScript(string scriptName)
    {
        StartCoroutine(SafeChangeSceneWithScriptCoroutine(scriptName, false));
    }

    /// <summary>
    /// Safely returns to main menu/title using Naninovel commands
    /// </summary>
    public void SafeReturnToMainMenu()
    {
        StartCoroutine(SafeReturnToMainMenuCoroutine());
    }

    /// <summary>
    /// Emergency scene change that bypasses Naninovel and just uses SceneManager directly
    /// </summary>
    public void EmergencyChangeScene(string sceneName)
    {
        StartCoroutine(EmergencyChangeSceneCoroutine(sceneName));
    }

    /// <summary>
    /// Emergency scene change with fade - closes curtains, unloads scene, then opens curtains
    /// </summary>
    public void EmergencyChangeSceneWithFade(string sceneName)
    {
        // StopAllCoroutines halts every coroutine on this component, including pending safety
        // timers and any transition already in progress. This stops a competing transition from
        // loading a different scene.
        StopAllCoroutines();
        StartCoroutine(EmergencyChangeSceneWithFadeCoroutine(sceneName));
    }

    // ================== IMPLEMENTATION COROUTINES ==================

    private IEnumerator SafeChangeSceneCoroutine(string sceneName, bool useFade, bool useLoading)
    {
        LogNaninovelDebug($"SafeChangeScene: {sceneName}, fade: {useFade}, loading: {useLoading}");

        // Check if Naninovel is running
        if (IsNaninovelInitialized())
        {
            // Check for active dialogue that might be interrupted
            if (IsInActiveDialogue() && confirmExitFromDialogue)
            {
                bool confirmed = false;
                // The lambda writes to the local, and the child coroutine has fully finished
                // before execution resumes here, so confirmed already holds the player's answer.
                yield return StartCoroutine(ShowExitConfirmationCoroutine(result => confirmed = result));
                
                // A cancelled confirmation aborts the whole transition. No cleanup has run yet, so
                // the current scene and script stay intact.
                if (!confirmed)
                {
                    LogNaninovelDebug("User cancelled scene transition");
                    yield break;
                }
            }

            // Special handling for Title scene - perform complete script player reset
            if (sceneName.Equals("Title", System.StringComparison.OrdinalIgnoreCase))
            {
                LogNaninovelDebug("🔄 Transitioning to Title scene - performing complete script player reset");
                yield return StartCoroutine(CompleteScriptPlayerResetCoroutine());
            }
            else
            {
                // Execute Naninovel cleanup for other scenes
                yield return StartCoroutine(SafeStopNaninovelCoroutine());
            }
        }

        // In the fade paths, destruction and loading run inside the fade-out callback, so they
        // happen after the screen is covered. The non-fade paths instead wait for the coroutine
        // cleanup, including the asset unload, before loading.
        if (useFade)
        {
            // Use nuclear cleanup methods for fade transitions
            if (useLoading)
            {
                NuclearChangeSceneWithLoadingAndFade(sceneName);
            }
            else
            {
                NuclearChangeSceneWithFade(sceneName);
            }
        }
        else
        {
            // For non-fade, use nuclear cleanup coroutine directly
            yield return StartCoroutine(NuclearSceneCleanupCoroutine());
            
            if (useLoading)
            {
                // LoadingScreenManager.Instance is used without a null check. The loading screen
                // path therefore requires that manager to exist already.
                LoadingScreenManager.Instance.LoadSceneWithLoadingScreen(sceneName);
            }
            else
            {
                UnsafeChangeScene(sceneName);
            }
        }
    }

    private IEnumerator SafeChangeSceneWithScriptCoroutine(string scriptName, bool useFade)
    {
        LogNaninovelDebug($"SafeChangeSceneWithScript: {scriptName}, fade: {useFade}");

        if (IsNaninovelInitialized())
        {
            // Check for active dialogue
            if (IsInActiveDialogue() && confirmExitFromDialogue)
            {
                bool confirmed = false;
                yield return StartCoroutine(ShowExitConfirmationCoroutine(result => confirmed = result));
                
                if (!confirmed)
                {
                    LogNaninovelDebug("User cancelled script scene transition");
                    yield break;
                }
            }

            // Stop current script safely
            var scriptPlayer = Engine.GetService<IScriptPlayer>();
            // BGM is stopped only when a script was actually playing. An idle player leaves the
            // music untouched across the transition.
            if (scriptPlayer != null && scriptPlayer.Playing)
            {
                scriptPlayer.Stop();
                LogNaninovelDebug("Stopped current script before transition");
                
                // Stop BGM to prevent continuation into CG scene
                var audioManager = Engine.GetService<IAudioManager>();
                if (audioManager != null)
                {
                    yield return StartCoroutine(UniTask.ToCoroutine(() => audioManager.StopAllBgmAsync(0.2f)));
                    LogNaninovelDebug("BGM stopped for script transition");
                }
            }

            // Wait a moment for Naninovel to settle
            yield return new WaitForSecondsRealtime(0.1f);
        }

        if (useFade)
        {
            // Use FadeManager for coroutine-based fade
            StartCoroutine(FadeManager.Instance.FadeOutCoroutine(() =>
            {
                // Execute Naninovel cleanup within fade
                ImmediateNuclearCleanup();
                
                // The name is stored immediately before the load, so the AVG scene can read it
                // through ConsumeScriptNameToLoad. ResetState clears it.
                ScriptNameToLoad = scriptName;
                SceneManager.LoadScene("AVG");
            }, true));
        }
        else
        {
            // Execute cleanup without fade
            yield return StartCoroutine(NuclearSceneCleanupCoroutine());
            
            ScriptNameToLoad = scriptName;
            SceneManager.LoadScene("AVG");
        }
    }

    /// <summary>
    /// Coroutine for safely returning to title using Naninovel commands
    /// </summary>
    private IEnumerator SafeReturnToMainMenuCoroutine()
    {
        LogNaninovelDebug("SafeReturnToMainMenu called");
        
        if (IsNaninovelInitialized())
        {
            var exitCommand = new Naninovel.Commands.ExitToTitle();
            
            // Execute the command and wait for it to complete
            bool commandSucceeded = false;
            System.Exception commandError = null;
            
            // Execute command with error handling
            yield return StartCoroutine(ExecuteNaninovelCommandWithErrorHandlingCoroutine(exitCommand, (success, error) => {
                commandSucceeded = success;
                commandError = error;
            }));
            
            if (commandSucceeded)
            {
                LogNaninovelDebug("Successfully returned to title via Naninovel");
            }
            else
            {
                LogNaninovelDebug($"Error during Naninovel title transition: {commandError?.Message}");
                // Fallback to manual scene change
                yield return StartCoroutine(FallbackToManualSceneChangeCoroutine("MainMenu"));
            }
        }
        else
        {
            LogNaninovelDebug("Naninovel not initialized, using standard main menu transition");
            ChangeSceneWithFade("MainMenu");
        }
    }

    /// <summary>
    /// Emergency scene change that bypasses Naninovel cleanup when needed
    /// NOW uses nuclear cleanup for complete scene destruction
    /// </summary>
    private IEnumerator EmergencyChangeSceneCoroutine(string sceneName)
    {
        LogNaninovelDebug($"Emergency scene change to: {sceneName}");

        // Try to stop any Naninovel processes first (minimal cleanup)
        if (IsNaninovelInitialized())
        {
            var scriptPlayer = Engine.GetService<IScriptPlayer>();
            var stateManager = Engine.GetService<IStateManager>();
            
            try
            {
                // Stop script player immediately
                if (scriptPlayer != null)
                {
                    scriptPlayer.Stop();
                }
            }
            catch (System.Exception e)
            {
                LogNaninovelDebug($"Error stopping script player: {e.Message}");
            }

            // Stop BGM quickly even in emergency mode
            var audioManager = Engine.GetService<IAudioManager>();
            if (audioManager != null)
            {
                yield return StartCoroutine(UniTask.ToCoroutine(() => audioManager.StopAllBgmAsync(0.1f)));
                LogNaninovelDebug("BGM stopped in emergency scene change");
            }

            // Quick state reset
            if (stateManager != null)
            {
                // Use a timeout for the state reset to prevent hanging
                UniTask resetTask = default;
                // The reset is awaited for at most 0.5 s of real time. After that the method
                // continues even if the task is still running, and the task is not cancelled.
                bool resetStarted = false;
                
                try
                {
                    // Calling ResetStateAsync inside try catches only a synchronous throw while
                    // the task is being created. Faults that happen later are not observed here.
                    resetTask = stateManager.ResetStateAsync();
                    resetStarted = true;
                }
                catch (System.Exception e)
                {
                    LogNaninovelDebug($"Error starting state reset: {e.Message}");
                }
                
                if (resetStarted)
                {
                    // Give it a short time to complete
                    float timeout = 0.5f;
                    float startTime = Time.unscaledTime;
                    
                    while (!resetTask.IsCompleted && (Time.unscaledTime - startTime) < timeout)
                    {
                        yield return null;
                    }
                }
            }
        }

        // NUCLEAR CLEANUP - Immediate cleanup for emergency scenarios
        StartCoroutine(EmergencyNuclearCleanup());
        
        // Load scene immediately
        SceneManager.LoadScene(sceneName);
    }

    /// <summary>
    /// Emergency scene change with fade - closes curtains, unloads scene, then opens curtains
    /// </summary>
    private IEnumerator EmergencyChangeSceneWithFadeCoroutine(string sceneName)
    {
        Debug.LogWarning($"GameManager: EMERGENCY scene change with fade to {sceneName}");

        // Stop Naninovel first
        if (IsNaninovelInitialized())
        {
            try
            {
                Engine.GetService<IScriptPlayer>()?.Stop();
            }
            catch (System.Exception e)
            {
                Debug.LogError($"Emergency: Error stopping Naninovel: {e.Message}");
            }
        }

        // Use FadeManager to close curtains, then change scene
        if (FadeManager.Instance != null && FadeManager.Instance.IsReady)
        {
            // The fade callback both sets the flag and loads the scene. If the fade does not
            // complete within 2 s of real time, the scene is loaded directly below instead.
            bool fadeCompleted = false;

            // Close curtains with fade out
            StartCoroutine(FadeManager.Instance.FadeOutCoroutine(() =>
            {
                fadeCompleted = true;
                // After curtains close, instantly unload scene and load new one
                SceneManager.LoadScene(sceneName, LoadSceneMode.Single);
            }, true));

            // Wait for fade to complete with timeout
            float startTime = Time.unscaledTime;
            float timeout = 2f;

            while (!fadeCompleted && (Time.unscaledTime - startTime) < timeout)
            {
                yield return null;
            }

            // If fade timed out, force scene change
            if (!fadeCompleted)
            {
                Debug.LogError($"Emergency: Fade timeout, forcing scene change to {sceneName}");
                SceneManager.LoadScene(sceneName, LoadSceneMode.Single);
            }
        }
        else
        {
            Debug.LogWarning("Emergency: No FadeManager, forcing immediate scene change");
            SceneManager.LoadScene(sceneName, LoadSceneMode.Single);
        }
    }

    /// <summary>
    /// Safely stops Naninovel processes with full purge (@hideAll and @stop equivalent)
    /// </summary>
    private IEnumerator SafeStopNaninovelCoroutine()
    {
        LogNaninovelDebug("Safely stopping Naninovel");
        
        // Check if Naninovel is initialized
        if (!IsNaninovelInitialized())
        {
            LogNaninovelDebug("Naninovel not initialized, skipping stop");
            yield break;
        }

        // Declare all variables at the top to avoid scope issues
        IScriptPlayer scriptPlayer = null;
        IUIManager uiManager = null;
        bool serviceError = false;
        string errorMessage = "";

        // Get services safely
        try
        {
            scriptPlayer = Naninovel.Engine.GetService<IScriptPlayer>();
            uiManager = Naninovel.Engine.GetService<IUIManager>();
        }
        catch (System.Exception e)
        {
            serviceError = true;
            errorMessage = e.Message;
            LogNaninovelDebug($"Error getting Naninovel services: {errorMessage}");
        }

        // Skip if services failed
        if (serviceError)
        {
            LogNaninovelDebug("Skipping Naninovel purge due to service errors");
            yield break;
        }

        // Step 1: Execute @hideAll equivalent - Hide all actors
        LogNaninovelDebug("Executing @hideAll equivalent to purge all actors");
        
        // Collect all hide tasks from all actor managers
        System.Collections.Generic.List<UniTask> allHideTasks = new System.Collections.Generic.List<UniTask>();
        int actorCount = 0;
        
        try
        {
            // Get all actor managers
            var actorManagers = Naninovel.Engine.FindAllServices<IActorManager>();
            
            LogNaninovelDebug($"Found {actorManagers.Count} actor managers");
            
            foreach (var actorMgr in actorManagers)
            {
                if (actorMgr != null)
                {
                    var allActors = actorMgr.GetAllActors();
                    LogNaninovelDebug($"Manager {actorMgr.GetType().Name} has {allActors.Count} actors");
                    
                    foreach (var actor in allActors)
                    {
                        if (actor.Visible)
                        {
                            // Use the actor manager's configuration directly
                            float duration = actorMgr.ActorManagerConfiguration?.DefaultDuration ?? 0.35f;
                            Naninovel.EasingType easing = actorMgr.ActorManagerConfiguration?.DefaultEasing ?? Naninovel.EasingType.Linear;
                            
                            LogNaninovelDebug($"Hiding actor: {actor.Id} from {actorMgr.GetType().Name} (duration: {duration})");
                            
                            // Use ChangeVisibilityAsync (this is @hideAll equivalent)
                            var hideTask = actor.ChangeVisibilityAsync(false, duration: duration, easingType: easing);
                            // The hide tasks are started here and collected. They are awaited
                            // outside the try block because yield return is not allowed inside a
                            // try that has a catch.
                            allHideTasks.Add(hideTask);
                            actorCount++;
                        }
                    }
                }
            }
            
            // Wait for all hide tasks to complete
            if (allHideTasks.Count > 0)
            {
                LogNaninovelDebug($"Waiting for {allHideTasks.Count} actors to finish hiding...");
                // We'll wait for them in the coroutine part
                LogNaninovelDebug($"@hideAll equivalent executed successfully - {actorCount} actors hidden");
            }
            else
            {
                LogNaninovelDebug("No visible actors found to hide");
            }
        }
        catch (System.Exception e)
        {
            LogNaninovelDebug($"Error executing @hideAll equivalent: {e.Message}");
        }

        // Wait for actor hide operations to complete
        if (allHideTasks.Count > 0)
        {
            // WhenAll completes once every actor has finished hiding. The step is skipped when
            // nothing was visible.
            yield return StartCoroutine(UniTask.ToCoroutine(() => UniTask.WhenAll(allHideTasks)));
        }

        // Step 2: Stop the script player
        if (scriptPlayer != null && scriptPlayer.Playing)
        {
            LogNaninovelDebug("Stopping active script");
            try
            {
                scriptPlayer.Stop();
                LogNaninovelDebug("Script player stopped successfully");
            }
            catch (System.Exception e)
            {
                LogNaninovelDebug($"Error stopping script player: {e.Message}");
            }

            // Wait for script to stop
            yield return new WaitForSecondsRealtime(0.1f);
        }

        // Step 3: Execute @stop equivalent - stop the script player once more
        LogNaninovelDebug("Executing @stop equivalent for complete cleanup");
        try
        {
            if (scriptPlayer != null)
            {
                // Stop is called again whether or not the player was playing. A stop that is
                // already in effect is simply repeated.
                scriptPlayer.Stop();
                LogNaninovelDebug("@stop equivalent executed successfully");
            }
            else
            {
                LogNaninovelDebug("ScriptPlayer not available for @stop");
            }
        }
        catch (System.Exception e)
        {
            LogNaninovelDebug($"Error executing @stop equivalent: {e.Message}");
        }

        // Step 4: Stop all BGM audio
        LogNaninovelDebug("Stopping Naninovel BGM");
        var audioManager = Naninovel.Engine.GetService<IAudioManager>();
        if (audioManager != null)
        {
            // Stop all background music with a short fade
            yield return StartCoroutine(UniTask.ToCoroutine(() => audioManager.StopAllBgmAsync(0.35f)));
            LogNaninovelDebug("Naninovel BGM stopped successfully");
        }
        else
        {
            LogNaninovelDebug("IAudioManager not available for BGM stopping");
        }

        // Step 5: Hide Naninovel UI
        if (uiManager != null)
        {
            LogNaninovelDebug("Hidden Naninovel UI");
            try
            {
                // Hide all Naninovel UI
                uiManager.SetUIVisibleWithToggle(visible: false, toggleModifiers: false);
            }
            catch (System.Exception e)
            {
                LogNaninovelDebug($"Error hiding UI: {e.Message}");
            }
        }

        // Final wait to ensure all commands process
        yield return new WaitForSecondsRealtime(0.1f);

        LogNaninovelDebug("Naninovel purge complete - all actors hidden, scripts stopped, UI hidden");
    }

    /// <summary>
    /// Performs complete script player reset when transitioning to Title scene
    /// This ensures the script player can start fresh
    /// </summary>
    private IEnumerator CompleteScriptPlayerResetCoroutine()
    {
        LogNaninovelDebug("🔄 Starting complete script player reset for Title transition");
        
        if (!IsNaninovelInitialized())
        {
            LogNaninovelDebug("Naninovel not initialized, skipping complete reset");
            yield break;
        }

        // Declare variables to avoid scope issues
        IScriptPlayer scriptPlayer = null;
        IStateManager stateManager = null;
        IUIManager uiManager = null;
        ICameraManager cameraManager = null;
        System.Collections.Generic.IReadOnlyCollection<IActorManager> actorManagers = null;

        // Get services safely
        try
        {
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            stateManager = Engine.GetService<IStateManager>();
            uiManager = Engine.GetService<IUIManager>();
        }
        catch (System.Exception e)
        {
            LogNaninovelDebug($"Error getting Naninovel services: {e.Message}");
            yield break;
        }

        // Step 1: Stop any active script execution
        if (scriptPlayer != null && scriptPlayer.Playing)
        {
            LogNaninovelDebug("🛑 Stopping active script");
            try
            {
                scriptPlayer.Stop();
                LogNaninovelDebug("✅ Script stopped successfully");
            }
            catch (System.Exception e)
            {
                LogNaninovelDebug($"⚠️ Error stopping script: {e.Message}");
            }
            // The 0.2 s real-time pause lets the stopped script settle before its service is reset
            // in the next step.
            yield return new WaitForSecondsRealtime(0.2f);
        }

        // Step 2: Reset script player completely
        if (scriptPlayer != null)
        {
            LogNaninovelDebug("🔄 Resetting script player completely");
            try
            {
                ((IEngineService)scriptPlayer).ResetService();
                LogNaninovelDebug("✅ Script player reset successfully");
            }
            catch (System.Exception e)
            {
                LogNaninovelDebug($"⚠️ Error resetting script player: {e.Message}");
            }
            yield return new WaitForSecondsRealtime(0.1f);
        }

        // Step 3: Reset state manager
        if (stateManager != null)
        {
            LogNaninovelDebug("🔄 Resetting state manager");
            bool resetStarted = false;
            
            try
            {
                resetStarted = true;
            }
            catch (System.Exception e)
            {
                LogNaninovelDebug($"⚠️ Error preparing state manager reset: {e.Message}");
            }
            
            if (resetStarted)
            {
                // The state reset is awaited to completion with no timeout, unlike the 0.5 s limit
                // on the emergency path.
                yield return StartCoroutine(UniTask.ToCoroutine(() => stateManager.ResetStateAsync()));
                LogNaninovelDebug("✅ State manager reset successfully");
            }
        }

        // Step 4: Hide all UI
        if (uiManager != null)
        {
            LogNaninovelDebug("🖥️ Hiding all Naninovel UI completely");
            try
            {
                // Hide all UI aggressively
                uiManager.SetUIVisibleWithToggle(visible: false, toggleModifiers: false);
                
                // Also explicitly disable specific UI elements
                var pauseUI = uiManager.GetUI<IPauseUI>();
                // Pause and title UIs are hidden explicitly on top of the global hide, so neither
                // shows over the Title scene.
                if (pauseUI != null) pauseUI.Hide();
                
                var titleUI = uiManager.GetUI<ITitleUI>();
                if (titleUI != null) titleUI.Hide();
                
                LogNaninovelDebug("✅ All UI elements hidden successfully");
            }
            catch (System.Exception e)
            {
                LogNaninovelDebug($"⚠️ Error hiding UI: {e.Message}");
            }
        }

        // Step 5: Disable camera UI rendering explicitly
        cameraManager = Engine.GetService<ICameraManager>();
        if (cameraManager != null)
        {
            LogNaninovelDebug("📷 Disabling camera UI rendering");
            try
            {
                // Turning off RenderUI stops the engine camera from drawing its UI layer while the
                // Title scene loads.
                cameraManager.RenderUI = false;
                LogNaninovelDebug("✅ Camera UI rendering disabled");
            }
            catch (System.Exception e)
            {
                LogNaninovelDebug($"⚠️ Error disabling camera UI rendering: {e.Message}");
            }
        }

        // Step 6: Hide all actors
        LogNaninovelDebug("🎭 Hiding all actors");
        actorManagers = Naninovel.Engine.FindAllServices<IActorManager>();
        
        System.Collections.Generic.List<UniTask> allHideTasks = new System.Collections.Generic.List<UniTask>();
        try
        {
            foreach (var actorMgr in actorManagers)
            {
                if (actorMgr != null)
                {
                    var allActors = actorMgr.GetAllActors();
                    foreach (var actor in allActors)
                    {
                        if (actor.Visible)
                        {
                            float duration = actorMgr.ActorManagerConfiguration?.DefaultDuration ?? 0.35f;
                            // This pass uses only the default duration. It leaves the easing at
                            // the engine's default, unlike SafeStopNaninovelCoroutine.
                            var hideTask = actor.ChangeVisibilityAsync(false, duration: duration);
                            allHideTasks.Add(hideTask);
                        }
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            LogNaninovelDebug($"⚠️ Error preparing to hide actors: {e.Message}");
        }
        
        if (allHideTasks.Count > 0)
        {
            yield return StartCoroutine(UniTask.ToCoroutine(() => UniTask.WhenAll(allHideTasks)));
            LogNaninovelDebug($"✅ {allHideTasks.Count} actors hidden successfully");
        }

        // Step 7: Stop all audio completely
        LogNaninovelDebug("🔊 Stopping all audio");
        var audioManager = Naninovel.Engine.GetService<IAudioManager>();
        if (audioManager != null)
        {
            // BGM fades out over 0.35 s. SFX are then stopped with no fade, and voice is stopped
            // last, synchronously.
            yield return StartCoroutine(StopBgmCoroutine(audioManager));
            yield return StartCoroutine(StopSfxCoroutine(audioManager));
            try
            {
                audioManager.StopVoice();
                LogNaninovelDebug("✅ Voice stopped successfully");
            }
            catch (System.Exception e)
            {
                LogNaninovelDebug($"⚠️ Error stopping voice: {e.Message}");
            }
        }

        // Step 8: Final cleanup - destroy any remaining Naninovel UI GameObjects
        LogNaninovelDebug("🧹 Final cleanup - destroying remaining Naninovel UI GameObjects");
        try
        {
            // Find and destroy any remaining Naninovel UI GameObjects by tag
            GameObject[] naninovelUIObjects = GameObject.FindGameObjectsWithTag("NaninovelUI");
            foreach (GameObject uiObj in naninovelUIObjects)
            {
                if (uiObj != null)
                {
                    LogNaninovelDebug($"🧹 Destroying Naninovel UI object: {uiObj.name}");
                    // Objects tagged "NaninovelUI" are found only while active.
                    // FindGameObjectsWithTag skips inactive objects, so hidden UI with this tag
                    // survives this pass.
                    DestroyImmediate(uiObj);
                }
            }
            
            // Also destroy by name pattern for safety
            var allCanvases = FindObjectsOfType<UnityEngine.UI.Graphic>();
            // This matches any object that has a UI Graphic and whose name contains "Naninovel".
            // The match is ordinal and case-sensitive. An object can already have been destroyed
            // by the tag pass above; the null check covers those destroyed Unity objects.
            foreach (var canvas in allCanvases)
            {
                if (canvas != null && canvas.gameObject.name.Contains("Naninovel"))
                {
                    LogNaninovelDebug($"🧹 Destroying Naninovel UI component: {canvas.gameObject.name}");
                    DestroyImmediate(canvas.gameObject);
                }
            }
            
            LogNaninovelDebug("✅ Final cleanup completed");
        }
        catch (System.Exception e)
        {
            LogNaninovelDebug($"⚠️ Error during final cleanup: {e.Message}");
        }

        // Final wait to ensure all commands process
        yield return new WaitForSecondsRealtime(0.1f);

        LogNaninovelDebug("✅ Complete script player reset finished - ready for Title scene");
    }

    private IEnumerator StopBgmCoroutine(IAudioManager audioManager)
    {
        bool bgmStarted = false;
        
        try
        {
            bgmStarted = true;
        }
        catch (System.Exception e)
        {
            LogNaninovelDebug($"⚠️ Error preparing BGM stop: {e.Message}");
        }
        
        if (bgmStarted)
        {
            yield return StartCoroutine(UniTask.ToCoroutine(() => audioManager.StopAllBgmAsync(0.35f)));
            LogNaninovelDebug("✅ BGM stopped successfully");
        }
    }

    private IEnumerator StopSfxCoroutine(IAudioManager audioManager)
    {
        bool sfxStarted = false;
        
        try
        {
            sfxStarted = true;
        }
        catch (System.Exception e)
        {
            LogNaninovelDebug($"⚠️ Error preparing SFX stop: {e.Message}");
        }
        
        if (sfxStarted)
        {
            // Use 0 fade for immediate stop during transition
            yield return StartCoroutine(UniTask.ToCoroutine(() => audioManager.StopAllSfxAsync(0f)));
            LogNaninovelDebug("✅ SFX stopped successfully");
        }
    }

    /// <summary>
    /// NUCLEAR cleanup - destroys EVERYTHING in the scene
    /// </summary>
    private IEnumerator NuclearSceneCleanupCoroutine()
    {
        var currentScene = SceneManager.GetActiveScene();
        LogNaninovelDebug($"🧨 NUCLEAR CLEANUP: Starting complete scene destruction for {currentScene.name}");

        // Get all root GameObjects in the scene
        var rootObjects = currentScene.GetRootGameObjects();
        int destroyedCount = 0;
        int skippedCount = 0;

        // Only root objects of the active scene are visited. Objects marked DontDestroyOnLoad live
        // in Unity's separate "DontDestroyOnLoad" scene, and the name check skips any such root
        // that does appear, so this manager, FadeManager and LoadingScreenManager are left alone.
        foreach (var rootObj in rootObjects)
        {
            // Skip DontDestroyOnLoad objects - these should never be destroyed
            if (IsDontDestroyOnLoadObject(rootObj))
            {
                LogNaninovelDebug($"⏭️ NUCLEAR: Skipping DontDestroyOnLoad object: {rootObj.name}");
                skippedCount++;
                continue;
            }

            LogNaninovelDebug($"💥 NUCLEAR: Destroying {rootObj.name}");
            
            // Stop all coroutines on this object first
            var components = rootObj.GetComponentsInChildren<MonoBehaviour>(true);
            foreach (var comp in components)
            {
                if (comp != null)
                {
                    try
                    {
                        comp.StopAllCoroutines();
                    }
                    catch { /* Ignore errors */ }
                }
            }

            // DESTROY THE ENTIRE OBJECT
            DestroyImmediate(rootObj);
            destroyedCount++;
        }

        LogNaninovelDebug($"🧨 NUCLEAR CLEANUP COMPLETE: Destroyed {destroyedCount} objects, skipped {skippedCount} DontDestroyOnLoad objects");

        // Force garbage collection to clean up references
        System.GC.Collect();
        // Resources.UnloadUnusedAssets returns an AsyncOperation. Yielding it makes this coroutine
        // wait until the unload finishes before the caller loads the next scene.
        yield return Resources.UnloadUnusedAssets();
        
        // Final wait to ensure destruction is complete
        yield return new WaitForSecondsRealtime(0.1f);

        LogNaninovelDebug("✨ Nuclear cleanup and garbage collection complete - scene fully nuked");
    }

    /// <summary>
    /// Helper method to check if a GameObject is marked as DontDestroyOnLoad
    /// </summary>
    private bool IsDontDestroyOnLoadObject(GameObject obj)
    {
        // Check if the object's scene is "DontDestroyOnLoad"
        return obj.scene.name == "DontDestroyOnLoad";
    }

    /// <summary>
    /// Emergency nuclear cleanup with garbage collection
    /// </summary>
    private IEnumerator EmergencyNuclearCleanup()
    {
        var currentScene = SceneManager.GetActiveScene();
        Debug.LogWarning($"🚨 EMERGENCY NUCLEAR CLEANUP: {currentScene.name}");

        // Immediate destruction without fade
        var rootObjects = currentScene.GetRootGameObjects();
        foreach (var rootObj in rootObjects)
        {
            // Skip DontDestroyOnLoad objects - these should never be destroyed
            if (IsDontDestroyOnLoadObject(rootObj))
            {
                continue;
            }

            try
            {
                // Each root is destroyed in its own try, so one failure does not stop the rest
                // from being destroyed. Unlike the other cleanups, coroutines are not stopped
                // first here.
                DestroyImmediate(rootObj);
            }
            catch (System.Exception e)
            {
                Debug.LogError($"Emergency cleanup failed for {rootObj.name}: {e.Message}");
            }
        }

        // Force garbage collection
        System.GC.Collect();
        yield return null;
    }

    /// <summary>
    /// Immediate nuclear cleanup without waiting (for use within fade transitions)
    /// </summary>
    private void ImmediateNuclearCleanup()
    {
        var currentScene = SceneManager.GetActiveScene();
        LogNaninovelDebug($"⚡ IMMEDIATE NUCLEAR CLEANUP: {currentScene.name}");

        // Get all root objects and destroy them immediately
        var rootObjects = currentScene.GetRootGameObjects();
        int destroyedCount = 0;
        int skippedCount = 0;

        foreach (var rootObj in rootObjects)
        {
            // Skip DontDestroyOnLoad objects - these should never be destroyed
            if (IsDontDestroyOnLoadObject(rootObj))
            {
                LogNaninovelDebug($"⏭️ IMMEDIATE: Skipping DontDestroyOnLoad object: {rootObj.name}");
                skippedCount++;
                continue;
            }

            LogNaninovelDebug($"💥 IMMEDIATE: Destroying {rootObj.name}");
            try
            {
                // Stop all coroutines first
                var components = rootObj.GetComponentsInChildren<MonoBehaviour>(true);
                foreach (var comp in components)
                {
                    if (comp != null)
                    {
                        try { comp.StopAllCoroutines(); } catch { }
                    }
                }

                DestroyImmediate(rootObj);
                destroyedCount++;
            }
            catch (System.Exception e)
            {
                LogNaninovelDebug($"❌ Failed to destroy {rootObj.name}: {e.Message}");
            }
        }

        LogNaninovelDebug($"⚡ IMMEDIATE NUCLEAR CLEANUP COMPLETE: Destroyed {destroyedCount} objects, skipped {skippedCount} DontDestroyOnLoad objects");

        // Force garbage collection
        System.GC.Collect();
    }

    /// <summary>
    /// Shows exit confirmation dialog
    /// </summary>
    private IEnumerator ShowExitConfirmationCoroutine(System.Action<bool> callback)
    {
        // When the engine is not initialized or no confirmation UI exists, this stays true and the
        // transition goes ahead without asking.
        bool confirmed = true; // Default to true if no confirmation UI available
        
        if (IsNaninovelInitialized())
        {
            var confirmationUI = Naninovel.Engine.GetService<IUIManager>()?.GetUI<IConfirmationUI>();
            if (confirmationUI != null)
            {
                bool confirmationComplete = false;
                bool confirmationResult = false;
                
                StartCoroutine(ExecuteConfirmationAsync(confirmationUI, result => {
                    confirmationResult = result;
                    confirmationComplete = true;
                }));
                
                // Wait for confirmation to complete
                while (!confirmationComplete)
                {
                    yield return null;
                }
                
                confirmed = confirmationResult;
            }
            else
            {
                LogNaninovelDebug("No confirmation UI available, proceeding without confirmation");
            }
        }
        
        callback(confirmed);
    }

    /// <summary>
    /// Helper method to execute confirmation asynchronously
    /// </summary>
    private IEnumerator ExecuteConfirmationAsync(IConfirmationUI confirmationUI, System.Action<bool> callback)
    {
        bool isComplete = false;
        bool result = false;
        
        // ConfirmAsync is bridged to the coroutine through a flag set in the continuation. The
        // loop below returns only once the task has completed.
        confirmationUI.ConfirmAsync(exitDialogueMessage).ContinueWith(confirmed => {
            result = confirmed;
            isComplete = true;
        });
        
        // Wait for completion
        while (!isComplete)
        {
            yield return null;
        }
        
        callback(result);
    }

    /// <summary>
    /// Executes a Naninovel command and waits for completion
    /// </summary>
    private IEnumerator ExecuteNaninovelCommandCoroutine(Naninovel.Command command)
    {
        // Execute command and wait for completion
        bool commandComplete = false;
        System.Exception commandException = null;
        
        StartCoroutine(ExecuteCommandAsync(command, (success, error) => {
            commandException = error;
            commandComplete = true;
        }));
        
        // Wait for command completion
        while (!commandComplete)
        {
            yield return null;
        }
        
        // Throw exception if command failed
        if (commandException != null)
        {
            // Throwing inside an iterator propagates out of MoveNext, which ends this coroutine
            // and the one waiting on it.
            throw commandException;
        }
    }

    /// <summary>
    /// Helper method to execute a command with completion callback
    /// </summary>
    private IEnumerator ExecuteCommandAsync(Naninovel.Command command, System.Action<bool, System.Exception> callback)
    {
        bool isComplete = false;
        System.Exception exception = null;
        
        // A fault from ExecuteAsync is captured into exception, and isComplete is set either way,
        // so the callback reports the outcome.
        async UniTask RunCommandAsync()
        {
            try { await command.ExecuteAsync(); }
            catch (System.Exception e) { exception = e; }
        }
        RunCommandAsync().ContinueWith(() => {
            isComplete = true;
        });
        
        // Wait for completion
        while (!isComplete)
        {
            yield return null;
        }
        
        callback(exception == null, exception);
    }

    /// <summary>
    /// Execute a Naninovel command with proper error handling
    /// </summary>
    private IEnumerator ExecuteNaninovelCommandWithErrorHandlingCoroutine(Naninovel.Command command, System.Action<bool, System.Exception> callback)
    {
        bool success = false;
        System.Exception error = null;
        
        yield return StartCoroutine(ExecuteCommandAsync(command, (commandSuccess, commandError) => {
            success = commandSuccess;
            error = commandError;
        }));
        
        callback(success, error);
    }

    /// <summary>
    /// Fallback to manual scene change when Naninovel commands fail
    /// </summary>
    private IEnumerator FallbackToManualSceneChangeCoroutine(string sceneName)
    {
        LogNaninovelDebug($"Fallback to manual scene change: {sceneName}");
        
        // Use unsafe scene change with fade
        UnsafeChangeSceneWithFade(sceneName);
        yield return null;
    }

    // ================== UTILITY METHODS ==================

    /// <summary>
    /// Checks if Naninovel is initialized
    /// </summary>
    private bool IsNaninovelInitialized()
    {
        try
        {
            return Naninovel.Engine.Initialized;
        }
        catch (System.Exception e)
        {
            LogNaninovelDebug($"Error checking Naninovel initialization: {e.Message}");
            // Any exception is treated as "not initialized", which skips all engine cleanup and
            // confirmation.
            return false; // Assume not initialized if we can't check
        }
    }

    /// <summary>
    /// Checks if we're currently in active dialogue
    /// </summary>
    private bool IsInActiveDialogue()
    {
        if (!IsNaninovelInitialized())
            return false;

        try
        {
            var scriptPlayer = Naninovel.Engine.GetService<IScriptPlayer>();
            // "Active dialogue" means only that the script player is currently playing.
            return scriptPlayer != null && scriptPlayer.Playing;
        }
        catch (System.Exception e)
        {
            LogNaninovelDebug($"Error checking dialogue state: {e.Message}");
            return false;
        }
    }

    /// <summary>
    /// Logs debug information for Naninovel operations
    /// </summary>
    private void LogNaninovelDebug(string message)
    {
        if (enableNaninovelDebugLogs)
        {
            Debug.Log($"[GameManager-Naninovel] {message}");
        }
    }

    // ================== SMART METHODS (AUTO-DETECT NEEDS) ==================

    /// <summary>
    /// Smart scene change that automatically uses safe methods when Naninovel is active
    /// </summary>
    public void SmartChangeSceneWithFade(string sceneName)
    {
        // Both branches end in the same Safe method, because the legacy method forwards to it as
        // well.
        if (IsNaninovelInitialized() && IsInActiveDialogue())
        {
            SafeChangeSceneWithFade(sceneName);
        }
        else
        {
            ChangeSceneWithFade(sceneName); // Use original method
        }
    }

    public void SmartChangeSceneWithLoadingAndFade(string sceneName)
    {
        if (IsNaninovelInitialized() && IsInActiveDialogue())
        {
            SafeChangeSceneWithLoadingAndFade(sceneName);
        }
        else
        {
            ChangeSceneWithLoadingAndFade(sceneName); // Use original method
        }
    }

    public void SmartChangeSceneWithScriptAndFade(string scriptName)
    {
        if (IsNaninovelInitialized() && IsInActiveDialogue())
        {
            SafeChangeSceneWithScriptAndFade(scriptName);
        }
        else
        {
            ChangeSceneWithScriptAndFade(scriptName); // Use original method
        }
    }

    // ================== UNSAFE METHODS (FOR MAINTENANCE) ==================

    /// <summary>
    /// Original scene change methods (for special cases where you don't want Naninovel cleanup)
    /// </summary>
    public void UnsafeChangeSceneWithFade(string sceneName)
    {
        StartCoroutine(FadeManager.Instance.FadeOutCoroutine(() => {
            SceneManager.LoadScene(sceneName, LoadSceneMode.Single);
        }, true));
    }

    public void UnsafeChangeSceneWithLoadingAndFade(string sceneName)
    {
        StartCoroutine(FadeManager.Instance.FadeOutCoroutine(() => {
            LoadingScreenManager.Instance.LoadSceneWithLoadingScreen(sceneName);
        }, true));
    }

    public void UnsafeChangeScene(string sceneName)
    {
        // Single mode unloads every loaded scene except the DontDestroyOnLoad scene.
        SceneManager.LoadScene(sceneName, LoadSceneMode.Single);
    }

    // ================== NUCLEAR CLEANUP METHODS ==================

    /// <summary>
    /// NUCLEAR scene change - destroys ALL objects and restarts fresh
    /// </summary>
    private void NuclearChangeSceneWithFade(string sceneName)
    {
        // FadeManager.Instance is used without a null check. The callback runs once the fade-out
        // finishes, so cleanup and load happen behind a covered screen.
        StartCoroutine(FadeManager.Instance.FadeOutCoroutine(() => {
            // Destroy everything immediately
            ImmediateNuclearCleanup();
            SceneManager.LoadScene(sceneName, LoadSceneMode.Single);
        }, true));
    }

    /// <summary>
    /// NUCLEAR scene change with loading screen - destroys ALL objects and restarts fresh
    /// </summary>
    private void NuclearChangeSceneWithLoadingAndFade(string sceneName)
    {
        StartCoroutine(FadeManager.Instance.FadeOutCoroutine(() => {
            // Destroy everything immediately
            ImmediateNuclearCleanup();
            // After cleanup, the loading screen manager drives the rest of the transition to
            // sceneName.
            LoadingScreenManager.Instance.LoadSceneWithLoadingScreen(sceneName);
        }, true));
    }

    // ================== INEDITOR MAINTENANCE METHODS ==================

    /// <summary>
    /// Emergency method to disable the dialogue exit confirmation and enable debug logs
    /// </summary>
    [ContextMenu("EMERGENCY: Modify Naninovel Settings")]
    public void EmergencyDisableNaninovelIntegration()
    {
        // We can't actually disable safe mode anymore - it's always enabled for safety
        // But we can disable the confirmation dialog and debug logs
        confirmExitFromDialogue = false;
        // Debug logs are forced on so the emergency path stays visible in the console. Safe-mode
        // behavior itself is not changed.
        enableNaninovelDebugLogs = true;
        Debug.LogWarning("[GameManager] EMERGENCY: Naninovel-safe mode remains enabled for safety! Only dialogue confirmation and debug logs modified.");
    }

    /// <summary>
    /// Toggle Naninovel safe mode (now permanently enabled, this method only logs a message)
    /// </summary>
    public void SetNaninovelSafeMode(bool enabled)
    {
        // The argument is ignored. Only the log line is written.
        LogNaninovelDebug("Naninovel safe mode is always enabled for maximum safety");
    }

    /// <summary>
    /// Check if Naninovel safe mode is enabled (always returns true now)
    /// </summary>
    public bool IsNaninovelSafeModeEnabled()
    {
        // Always true; the serialized useNaninovelSafeByDefault field is not read anywhere.
        return true;
    }

    /// <summary>
    /// Toggle dialogue exit confirmation
    /// </summary>
    public void SetDialogueExitConfirmation(bool enabled)
    {
        confirmExitFromDialogue = enabled;
        LogNaninovelDebug($"Dialogue exit confirmation {(enabled ? "enabled" : "disabled")}");
    }

    /// <summary>
    /// Get current scene manager status for debugging
    /// </summary>
    public string GetSceneManagerStatus()
    {
        string status = $"Safe Mode: Always Enabled (Maximum Safety)\n";
        status += $"Naninovel Initialized: {IsNaninovelInitialized()}\n";
        status += $"In Active Dialogue: {IsInActiveDialogue()}\n";
        status += $"Confirmation Enabled: {confirmExitFromDialogue}\n";
        status += $"Current Scene: {SceneManager.GetActiveScene().name}";
        
        if (!string.IsNullOrEmpty(ScriptNameToLoad))
        {
            status += $"\nPending Script: {ScriptNameToLoad}";
        }
        
        return status;
    }

    /// <summary>
    /// Consume the current ScriptNameToLoad and clear it to prevent stale script names
    /// This method should be called once when the AVG scene is loaded
    /// </summary>
    public string ConsumeScriptNameToLoad()
    {
        // Returns null or empty when nothing is pending. The stored name is cleared only when one
        // was present, so a second call returns nothing.
        string scriptName = ScriptNameToLoad;
        if (!string.IsNullOrEmpty(scriptName))
        {
            LogNaninovelDebug($"🔄 Consuming ScriptNameToLoad: {scriptName}");
            ScriptNameToLoad = null;
        }
        else
        {
            LogNaninovelDebug($"⚠️ ConsumeScriptNameToLoad called but ScriptNameToLoad is empty");
        }
        return scriptName;
    }

    /// <summary>
    /// Clear ScriptNameToLoad if it's stale (not being actively consumed)
    /// This prevents unwanted script loading during normal game flow
    /// </summary>
    public void ClearScriptNameToLoadIfStale()
    {
        if (!string.IsNullOrEmpty(ScriptNameToLoad))
        {
            LogNaninovelDebug($"🧹 Clearing stale ScriptNameToLoad: {ScriptNameToLoad}");
            // Clearing prevents an old script name from starting when AVG is loaded later by
            // another route.
            ScriptNameToLoad = null;
        }
    }

    public void Quit()
    {
        // Quit the application
        Application.Quit();
    }

    /// <summary>
    /// Emergency method to force scene activation if normal activation fails
    /// </summary>
    public void ForceActivateCurrentScene()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        if (currentScene.IsValid())
        {
            Debug.LogWarning($"GameManager: Force activating scene {currentScene.name}");
            SceneManager.SetActiveScene(currentScene);
        }
        else
        {
            Debug.LogError("GameManager: No valid scene to activate");
        }
    }

    /// <summary>
    /// Get current scene loading status for debugging
    /// </summary>
    public string GetSceneLoadingStatus()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        Scene loadingScene = SceneManager.GetSceneByName(loadingScreenSceneName);
        
        string status = $"Current Scene: {currentScene.name} (Valid: {currentScene.IsValid()}, Loaded: {currentScene.isLoaded})\n";
        status += $"Loading Scene: {loadingScreenSceneName} (Valid: {loadingScene.IsValid()}, Loaded: {loadingScene.isLoaded})\n";
        // The null-conditional operators print an empty value when either manager is absent,
        // instead of throwing.
        status += $"FadeManager Ready: {FadeManager.Instance?.IsReady}\n";
        status += $"LoadingScreenManager Loading: {LoadingScreenManager.Instance?.IsLoading}";
        
        return status;
    }

    /// <summary>
    /// Force complete any stuck loading operations
    /// </summary>
    public void ForceCompleteStuckLoading()
    {
        if (LoadingScreenManager.Instance != null && LoadingScreenManager.Instance.IsLoading)
        {
            Debug.LogWarning("GameManager: Force completing stuck loading operation");
            // This only acts while LoadingScreenManager reports IsLoading. Otherwise it just logs.
            LoadingScreenManager.Instance.ForceCompleteLoading();
        }
        else
        {
            Debug.Log("GameManager: No stuck loading operation detected");
        }
    }

    /// <summary>
    /// Emergency scene change that bypasses all loading mechanics
    /// </summary>
    public void EmergencyDirectSceneChange(string sceneName)
    {
        Debug.LogWarning($"GameManager: Emergency direct scene change to {sceneName}");
        
        // Stop all running operations
        StopAllCoroutines();
        
        // Force complete any stuck loading
        ForceCompleteStuckLoading();
        
        // Stop Naninovel if active
        if (IsNaninovelInitialized())
        {
            try
            {
                Engine.GetService<IScriptPlayer>()?.Stop();
            }
            catch (System.Exception e)
            {
                Debug.LogError($"Emergency: Error stopping Naninovel: {e.Message}");
            }
        }
        
        // Direct scene load without any loading screen or fade
        SceneManager.LoadScene(sceneName, LoadSceneMode.Single);
    }

    /// <summary>
    /// Check if we're currently in the loading scene
    /// </summary>
    public bool IsInLoadingScene()
    {
        return SceneManager.GetActiveScene().name.Equals(loadingScreenSceneName, System.StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Force continue loading process if stuck in loading scene
    /// </summary>
    public void ForceContinueLoading()
    {
        if (IsInLoadingScene())
        {
            Debug.LogWarning("GameManager: Force continuing loading process");
            
            // Force complete any stuck loading operations
            if (LoadingScreenManager.Instance != null && LoadingScreenManager.Instance.IsLoading)
            {
                // While a load is in progress, the manager is asked to finish it. Otherwise the
                // game jumps to "Title" so it does not stay on the loading screen.
                LoadingScreenManager.Instance.ForceCompleteLoading();
            }
            else
            {
                // If LoadingScreenManager doesn't exist or isn't loading, directly load Title scene
                Debug.LogWarning("GameManager: LoadingScreenManager not available, directly loading Title scene");
                SceneManager.LoadScene("Title", LoadSceneMode.Single);
            }
        }
        else
        {
            Debug.Log("GameManager: Not in loading scene, no action needed");
        }
    }
}
