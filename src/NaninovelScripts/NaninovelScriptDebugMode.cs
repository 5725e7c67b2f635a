using UnityEngine;
using Naninovel;
using System;
using Cysharp.Threading.Tasks;
using UniTask = Cysharp.Threading.Tasks.UniTask;

namespace NaninovelScripts
{
    /// <summary>
    /// Developer tool that starts the story engine on scene start and plays scriptName from label.
    /// While playing, it watches both fields and reloads the script or jumps to the label when they
    /// change. OnValidate and Update run the same detection and share one set of flags, so each
    /// change is handled once, by whichever method sees it first.
    /// </summary>
    public class NaninovelScriptDebugMode : MonoBehaviour
    {
        [Header("Debug Script Configuration")]
        [Tooltip("Script name to load. Changing this at runtime will immediately load the new script.")]
        [SerializeField] private string scriptName = "";
        
        [Tooltip("Label to jump to. Changing this at runtime will immediately jump to the new label.")]
        [SerializeField] private string label = "";
        
        [Header("Initialization Settings")]
        [SerializeField] private float dependencyWaitTimeout = 10f;
        [SerializeField] private float naninovelAutoInitTimeout = 2f;
        [SerializeField] private bool forceManualInit = false; // Skip auto-init waiting
        
        [Header("Debug")]
        [SerializeField] private bool enableDebugLogs = true;
        [SerializeField] private bool enableAutoChangeDetection = true;

        // Private fields for change detection
        private string previousScriptName = "";
        private string previousLabel = "";
        private bool isInitialized = false;
        private bool isProcessingChange = false;
        private float lastChangeTime = 0f;
        /// <summary>
        /// Debounce window in seconds, measured with Time.time. A change that arrives less than
        /// 0.5s after the previous one is not dropped. The previous* fields stay unchanged, so the
        /// edit is picked up on a later Update once the window has passed.
        /// </summary>
        private const float CHANGE_DEBOUNCE_TIME = 0.5f; // Prevent rapid-fire changes
        /// <summary>
        /// Stays false until half a second after the first script load, so that load and the
        /// inspector refresh around it are not taken as user edits.
        /// </summary>
        private bool allowChangeDetection = false; // Prevent early change detection

        /// <summary>
        /// async void: exceptions that escape here are not observed by Unity. The try/catch below
        /// logs them instead.
        /// </summary>
        private async void Start()
        {
            float startTime = Time.time;
            LogDebug($"🚀 NaninovelScriptDebugMode.Start() - Beginning initialization at {startTime:F2}s");
            
            // CRITICAL: Wait for scene to fully stabilize before any Naninovel operations
            await UniTask.DelayFrame(5);
            LogDebug($"⏱️ Scene stabilization complete after {Time.time - startTime:F2}s");
            
            try
            {
                // Smart Naninovel initialization with auto-init detection and fast-path optimization
                await InitializeNaninovel();
                // Not reached when InitializeNaninovel rethrows a failed manual init.
                // isInitialized and allowChangeDetection then stay false, and change detection
                // never runs in this scene.
                isInitialized = true;
                
                // Store initial values
                previousScriptName = scriptName;
                previousLabel = label;
                
                // Load initial script if specified
                if (!string.IsNullOrEmpty(scriptName))
                {
                    // An empty label is passed through, and LoadScriptAsync treats it as play from
                    // the start.
                    await LoadScriptAsync(scriptName, label);
                }
                
                // Add a small delay before enabling change detection to prevent false triggers
                await UniTask.Delay(500);
                allowChangeDetection = true; // NOW enable change detection
                
                LogDebug($"✅ Full initialization completed in {Time.time - startTime:F2}s");
            }
            catch (Exception e)
            {
                LogDebug($"🚨 Error in NaninovelScriptDebugMode after {Time.time - startTime:F2}s: {e.Message}\n{e.StackTrace}");
            }
        }
        
        // Handle changes when values are modified in Inspector
        private void OnValidate()
        {
            // Only process changes when running in Play mode
            if (!Application.isPlaying) return;
            
            // Check if change detection is enabled
            if (!enableAutoChangeDetection) return;
            
            // Don't process if we're still initializing or processing another change
            if (!isInitialized || isProcessingChange || !Engine.Initialized || !allowChangeDetection) return;
            
            // Debounce rapid changes
            if (Time.time - lastChangeTime < CHANGE_DEBOUNCE_TIME) return;
            
            // Check for script name change
            if (scriptName != previousScriptName)
            {
                LogDebug($"🔄 Script name changed from '{previousScriptName}' to '{scriptName}'");
                // The new value is recorded before the handler runs. Without this, Update would
                // see the same difference on the next frame and start a second reload.
                previousScriptName = scriptName;
                lastChangeTime = Time.time;
                
                // Handle script name change
                HandleScriptNameChangeAsync();
            }
            // Check for label change (only if script name didn't change)
            else if (label != previousLabel && scriptName == previousScriptName)
            {
                LogDebug($"🔄 Label changed from '{previousLabel}' to '{label}'");
                // The new label is recorded before the handler runs, so the jump is started only
                // once.
                previousLabel = label;
                lastChangeTime = Time.time;
                
                // Handle label change
                HandleLabelChangeAsync();
            }
        }
        
        // Alternative continuous monitoring approach (backup method)
        private void Update()
        {
            // Only process changes when running in Play mode
            if (!Application.isPlaying) return;
            
            // Only process change detection if enabled
            if (!enableAutoChangeDetection) return;
            
            // Don't process if we're still initializing or processing another change
            if (!isInitialized || isProcessingChange || !Engine.Initialized || !allowChangeDetection) return;
            
            // Debounce rapid changes
            if (Time.time - lastChangeTime < CHANGE_DEBOUNCE_TIME) return;
            
            // Check for script name change
            if (scriptName != previousScriptName)
            {
                LogDebug($"🔄 [Update] Script name changed from '{previousScriptName}' to '{scriptName}'");
                // The same bookkeeping as in OnValidate, because either path may be the one that
                // notices an edit first.
                previousScriptName = scriptName;
                lastChangeTime = Time.time;
                
                // Handle script name change
                HandleScriptNameChangeAsync();
            }
            // Check for label change (only if script name didn't change)
            else if (label != previousLabel && scriptName == previousScriptName)
            {
                LogDebug($"🔄 [Update] Label changed from '{previousLabel}' to '{label}'");
                previousLabel = label;
                lastChangeTime = Time.time;
                
                // Handle label change
                HandleLabelChangeAsync();
            }
        }
        
        // Handle script name changes
        private async UniTask HandleScriptNameChangeAsync()
        {
            if (isProcessingChange)
            {
                LogDebug("⚠️ Already processing a change, skipping...");
                return;
            }
            
            // Check if we're in play mode
            if (!Application.isPlaying)
            {
                LogDebug("⚠️ Not in play mode, cannot handle script name change");
                return;
            }
            
            // Set before the try, so the finally always clears it, including after an error.
            isProcessingChange = true;
            
            try
            {
                // Stop current script and load new one
                try
                {
                    LogDebug($"🛑 Stopping current script and loading new script: {scriptName}");
                    
                    // Stop the current script safely
                    await StopCurrentScriptAsync();
                    
                    // Wait briefly to ensure clean state
                    await UniTask.Delay(100);
                    
                    // Load new script if not empty
                    if (!string.IsNullOrEmpty(scriptName))
                    {
                        await LoadScriptAsync(scriptName, label);
                    }
                    
                    // Update previous label to match new script
                    previousLabel = label;
                }
                catch (System.Exception error)
                {
                    LogDebug($"🚨 Error handling script name change: {error.Message}\n{error.StackTrace}");
                }
            }
            finally
            {
                // Add final delay before allowing next change
                await UniTask.Delay(100);
                isProcessingChange = false;
            }
        }
        
        // Handle label changes
        private async UniTask HandleLabelChangeAsync()
        {
            if (isProcessingChange)
            {
                LogDebug("⚠️ Already processing a change, skipping...");
                return;
            }
            
            // Check if we're in play mode
            if (!Application.isPlaying)
            {
                LogDebug("⚠️ Not in play mode, cannot handle label change");
                return;
            }
            
            isProcessingChange = true;
            
            try
            {
                // Check if Naninovel is initialized
                if (!Engine.Initialized)
                {
                    LogDebug("⚠️ Engine not initialized, cannot handle label change");
                    // Early returns inside the try still pass through the finally, so the
                    // processing flag is always reset.
                    return;
                }
                
                // Get current script player
                var scriptPlayer = Engine.GetService<IScriptPlayer>();
                if (scriptPlayer == null)
                {
                    LogDebug("⚠️ Script player not available, cannot handle label change");
                    return;
                }
                
                // Check if there's a currently playing script
                if (!scriptPlayer.Playing || scriptPlayer.PlayedScript == null)
                {
                    LogDebug($"📜 No script playing, loading script '{scriptName}' with label '{label}'");
                    if (!string.IsNullOrEmpty(scriptName))
                    {
                        await LoadScriptAsync(scriptName, label);
                    }
                    return;
                }
                
                // Check if we need to switch to a different script
                var currentScriptName = scriptPlayer.PlayedScript.Name;
                if (currentScriptName != scriptName)
                {
                    LogDebug($"⚠️ Current script '{currentScriptName}' doesn't match target '{scriptName}'. Loading new script instead.");
                    await StopCurrentScriptAsync();
                    await UniTask.Delay(100);
                    if (!string.IsNullOrEmpty(scriptName))
                    {
                        await LoadScriptAsync(scriptName, label);
                    }
                    return;
                }
                
                // Handle label jump within the same script
                LogDebug($"🔄 Jumping to label '{label}' in current script '{currentScriptName}'");
                
                // Stop current playback first
                await StopCurrentScriptAsync();
                await UniTask.Delay(100);
                
                // If label is empty, restart from beginning
                if (string.IsNullOrEmpty(label))
                {
                    // An empty label means a restart from the first line instead of a jump.
                    await scriptPlayer.PreloadAndPlayAsync(scriptName);
                    LogDebug($"✅ Restarted script '{scriptName}' from beginning");
                }
                else
                {
                    // Jump to specific label
                    var scriptManager = Engine.GetService<IScriptManager>();
                    if (scriptManager != null && scriptManager.TryGetScript(scriptName, out var script))
                    {
                        // A missing label is only logged. Playback stays stopped after the Stop
                        // call above.
                        if (script.LabelExists(label))
                        {
                            await scriptPlayer.PreloadAndPlayAsync(scriptName, label);
                            LogDebug($"✅ Jumped to label '{label}' successfully");
                        }
                        else
                        {
                            LogDebug($"❌ Label '{label}' not found in script '{scriptName}'");
                        }
                    }
                }
            }
            catch (System.Exception error)
            {
                LogDebug($"🚨 Error handling label change: {error.Message}\n{error.StackTrace}");
            }
            finally
            {
                // Add final delay before allowing next change
                await UniTask.Delay(100);
                isProcessingChange = false;
            }
        }
        
        // Safely stop current script
        private async UniTask StopCurrentScriptAsync()
        {
            if (!Engine.Initialized) return;
            
            try
            {
                var scriptPlayer = Engine.GetService<IScriptPlayer>();
                if (scriptPlayer != null && scriptPlayer.Playing)
                {
                    LogDebug("🛑 Stopping current script");
                    
                    // Stop the script
                    scriptPlayer.Stop();
                    
                    // Wait multiple frames to ensure the script has stopped
                    await UniTask.DelayFrame(3);
                    
                    // Double-check that playing has stopped
                    var waitFrames = 0;
                    while (scriptPlayer.Playing && waitFrames < 10)
                    {
                        await UniTask.DelayFrame(1);
                        waitFrames++;
                    }
                    
                    if (!scriptPlayer.Playing)
                    {
                        LogDebug("✅ Script stopped successfully");
                    }
                    else
                    {
                        LogDebug("⚠️ Script may still be playing, but continuing anyway");
                    }
                }
            }
            catch (System.Exception error)
            {
                LogDebug($"⚠️ Error stopping script: {error.Message}");
                // Continue anyway - the load might still work
            }
        }
        
        /// <summary>
        /// Plays targetScriptName from targetLabel, or from the start when the label is null or
        /// empty. A missing service, script or label is logged and returns without throwing, so
        /// callers cannot tell success from failure.
        /// </summary>
        private async UniTask LoadScriptAsync(string targetScriptName, string targetLabel = null)
        {
            LogDebug($"📜 Loading script: {targetScriptName}" + (string.IsNullOrEmpty(targetLabel) ? "" : $" with label: {targetLabel}"));
            
            // Guard: Check if Naninovel is initialized
            if (!Engine.Initialized)
            {
                LogDebug("❌ Naninovel not initialized - cannot load script");
                return;
            }
            
            try
            {
                var scriptPlayer = Engine.GetService<IScriptPlayer>();
                var scriptManager = Engine.GetService<IScriptManager>();
                
                if (scriptPlayer == null || scriptManager == null)
                {
                    LogDebug("❌ Script player or manager not available");
                    return;
                }
                
                // Validate script exists
                if (!scriptManager.TryGetScript(targetScriptName, out var script))
                {
                    LogDebug($"❌ Script not found: {targetScriptName}");
                    return;
                }
                
                // Validate label exists if specified
                if (!string.IsNullOrEmpty(targetLabel))
                {
                    if (!script.LabelExists(targetLabel))
                    {
                        LogDebug($"❌ Label not found in script: {targetLabel}");
                        return;
                    }
                }
                
                // Show UI
                var uiManager = Engine.GetService<IUIManager>();
                if (uiManager != null)
                {
                    // The UI is made visible before playback, and the short delay lets it appear
                    // first.
                    uiManager.SetUIVisibleWithToggle(true, true);

                    // Wait a bit for UI to show
                    await UniTask.Delay(50);
                }
                
                // Load and play script
                if (!string.IsNullOrEmpty(targetLabel))
                {
                    // Load and play from specific label
                    await scriptPlayer.PreloadAndPlayAsync(targetScriptName, targetLabel);
                    LogDebug($"✅ Script '{targetScriptName}' loaded and playing from label '{targetLabel}'");
                }
                else
                {
                    // Load and play from start
                    await scriptPlayer.PreloadAndPlayAsync(targetScriptName);
                    LogDebug($"✅ Script '{targetScriptName}' loaded and playing from start");
                }
            }
            catch (System.Exception error)
            {
                LogDebug($"❌ Failed to load script: {error.Message}\n{error.StackTrace}");
            }
        }

        /// <summary>
        /// Returns once the engine is initialized. It waits for the engine's own start-up only when
        /// neither forceManualInit nor the transition check says otherwise. Failures of manual
        /// initialization are rethrown to Start.
        /// </summary>
        private async UniTask InitializeNaninovel()
        {
            // PRIORITY 1: Check if Naninovel is already fully initialized
            if (Engine.Initialized)
            {
                LogDebug("✅ Naninovel is already initialized");
                return;
            }
            
            // PRIORITY 2: Detect scene transition using multiple indicators
            bool isSceneTransition = DetectSceneTransition();
            LogDebug($"🔍 Scene transition detected: {isSceneTransition}");
            
            // PRIORITY 3: FAST TRACK - Skip auto-init waiting on scene transitions or when configured
            if (forceManualInit || isSceneTransition)
            {
                LogDebug("🚀 Skipping auto-init wait, proceeding with manual initialization");
                
                try
                {
                    // Direct initialization without waiting for auto-init
                    await RuntimeInitializer.InitializeAsync();
                    LogDebug("✅ Naninovel initialized successfully via optimized manual init");
                }
                catch (System.Exception error)
                {
                    LogDebug($"🚨 Optimized manual Naninovel initialization failed: {error.Message}");
                    throw; // This is critical - if manual init fails, the system is broken
                }
            }
            // PRIORITY 4: STANDARD PATH - Wait for auto-initialization (for fresh game starts)
            else
            {
                LogDebug($"⏳ Waiting for auto-initialization (reduced timeout: {naninovelAutoInitTimeout}s)");
                
                float elapsed = 0f;
                // The loop also ends as soon as the engine reports Initializing, so a start-up
                // that has already begun is waited on below rather than duplicated.
                while (!Engine.Initialized && !Engine.Initializing && elapsed < naninovelAutoInitTimeout)
                {
                    await UniTask.DelayFrame(1);
                    // Unscaled time keeps the timeout running when Time.timeScale is 0. With the
                    // default of 2s at 60fps, that is about 120 frames.
                    elapsed += Time.unscaledDeltaTime; // Use unscaledDeltaTime for consistency
                }
                
                // Check if we timed out without any initialization happening
                if (elapsed >= naninovelAutoInitTimeout && !Engine.Initialized && !Engine.Initializing)
                {
                    LogDebug($"⚠️ Auto-initialization didn't start within {naninovelAutoInitTimeout}s timeout. Using manual initialization...");
                    
                    try
                    {
                        await RuntimeInitializer.InitializeAsync();
                        LogDebug("✅ Naninovel initialized successfully via manual fallback");
                    }
                    catch (System.Exception error)
                    {
                        LogDebug($"🚨 Manual Naninovel initialization failed: {error.Message}");
                        throw;
                    }
                }
                // Auto-initialization is in progress, wait for it to complete
                else if (Engine.Initializing)
                {
                    LogDebug("🔄 Naninovel is auto-initializing, waiting for completion...");
                    
                    // Wait for auto-initialization to complete
                    while (Engine.Initializing)
                    {
                        await UniTask.DelayFrame(1);
                    }
                    
                    // Verify that auto-initialization completed successfully
                    if (Engine.Initialized)
                    {
                        LogDebug("✅ Naninovel auto-initialization completed successfully");
                    }
                    else
                    {
                        LogDebug("🚨 Auto-initialization failed. Attempting manual fallback...");
                        try
                        {
                            await RuntimeInitializer.InitializeAsync();
                            LogDebug("✅ Naninovel initialized successfully via manual fallback");
                        }
                        catch (System.Exception error)
                        {
                            LogDebug($"🚨 Manual Naninovel initialization fallback failed: {error.Message}");
                            throw;
                        }
                    }
                }
            }
        }
        
        // Scene transition detection
        private bool DetectSceneTransition()
        {
            // PRIORITY 1: Check if GameManager has ScriptNameToLoad (strongest indicator)
            if (GameManager.Instance != null && !string.IsNullOrEmpty(GameManager.Instance.ScriptNameToLoad))
            {
                LogDebug("🔍 Scene transition detected: GameManager has ScriptNameToLoad");
                return true;
            }
            
            // PRIORITY 2: Check for clean engine state after scene load (common 2nd+ time pattern)
            bool cleanState = !Engine.Initialized && !Engine.Initializing;
            
            // FindObjectsOfType searches the scene, so this check also counts GameManager objects
            // that have not set Instance.
            if (cleanState && FindObjectsOfType<GameManager>().Length > 0)
            {
                LogDebug("🔍 Scene transition detected: Clean engine state with persistent managers");
                return true;
            }
            
            // PRIORITY 3: Check for multiple persistent manager instances (another strong indicator)
            int activeManagers = 0;
            if (GameManager.Instance != null) activeManagers++;
            if (LocaleSyncManager.Instance != null) activeManagers++;
            
            if (activeManagers >= 2 && cleanState)
            {
                LogDebug("🔍 Scene transition detected: Multiple managers with clean engine state");
                return true;
            }
            
            // PRIORITY 4: Check if scene was recently loaded
            if (Time.timeSinceLevelLoad < 5f && Time.timeSinceLevelLoad > 0.1f)
            {
                LogDebug($"🔍 Scene transition detected: Recent scene load (timeSinceLevelLoad: {Time.timeSinceLevelLoad:F2}s)");
                return true;
            }
            
            LogDebug("🔍 Scene transition not detected - using standard initialization");
            return false;
        }

        /// <summary>
        /// The interpolated message is built by the caller even when logging is off.
        /// </summary>
        private void LogDebug(string message)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"[NaninovelScriptDebugMode] {message}");
            }
        }

        /// <summary>
        /// Public entry point that forces a reload with the current scriptName. The handler is not
        /// awaited, and previousScriptName is updated even if the handler skipped the request
        /// because another change was in progress.
        /// </summary>
        public void RefreshScriptName()
        {
            if (!isInitialized || !Engine.Initialized)
            {
                LogDebug("⚠️ Cannot refresh script name - not initialized yet");
                return;
            }
            
            LogDebug($"🔄 Refreshing script name: {scriptName}");
            HandleScriptNameChangeAsync();
            previousScriptName = scriptName;
        }
        
        /// <summary>
        /// Public entry point that forces a label jump with the current values. As with
        /// RefreshScriptName, previousLabel is updated whether or not the handler ran.
        /// </summary>
        public void RefreshLabel()
        {
            if (!isInitialized || !Engine.Initialized)
            {
                LogDebug("⚠️ Cannot refresh label - not initialized yet");
                return;
            }
            
            LogDebug($"🔄 Refreshing label: {label}");
            HandleLabelChangeAsync();
            previousLabel = label;
        }
    }
}
