using UnityEngine;
using Naninovel;
using System;
using Cysharp.Threading.Tasks;
using System.Threading;
using UniTask = Cysharp.Threading.Tasks.UniTask;

namespace NaninovelScripts
{
    /// <summary>
    /// Picks a script name (GameManager first, then the fallback), readies the locale helper and
    /// the Naninovel engine, hides the UI, applies the saved locale, and then plays the script. It
    /// also offers public entry points for manual starts and for forcing dialogue printers visible.
    /// </summary>
    public class NaninovelScriptStarter : MonoBehaviour
    {
        [Header("Script Configuration")]
        [SerializeField] private string fallbackScriptName = "DefaultScript";
        [SerializeField] private string label = "";
        [SerializeField] private bool startOnAwake = true;
        [SerializeField] private float delayBeforeStart = 0.5f;
        
        [Header("Initialization Settings")]
        [SerializeField] private float dependencyWaitTimeout = 10f;
        /// <summary>
        /// Seconds to wait for Naninovel's own auto-initialization to begin before starting it
        /// manually.
        /// </summary>
        [SerializeField] private float naninovelAutoInitTimeout = 2f;
        /// <summary>
        /// When true, the auto-init wait is always skipped.
        /// </summary>
        [SerializeField] private bool forceManualInit = false; // Force manual init for problematic scene transitions
        
        [Header("Debug")]
        [SerializeField] private bool enableDebugLogs = true;

        /// <summary>
        /// CENTRALIZED INITIALIZATION SEQUENCE
        /// Handles Naninovel engine initialization and script playback in a single, coordinated process
        /// </summary>
        private async void Start()
        {
            if (!startOnAwake) return;
            float startTime = Time.time;
            LogDebug($"🚀 NaninovelScriptStarter.Start() - Beginning initialization at {startTime:F2}s");
            
            // STEP 0: Wait a few frames to ensure all MonoBehaviours are initialized
            await UniTask.DelayFrame(5);
            await UniTask.Delay((int)(delayBeforeStart * 1000));
            LogDebug($"⏱️ Scene stabilization complete after {Time.time - startTime:F2}s");
            
            try
            {
                // STEP 1: Read script name first (before waiting for dependencies)
                await InitializeAndStartScript();
                LogDebug($"✅ Full initialization completed in {Time.time - startTime:F2}s");   
            }
            catch (Exception ex)
            {
                LogDebug($"🚨 Error in NaninovelScriptStarter after {Time.time - startTime:F2}s: {ex.Message}\n{ex.StackTrace}");
            }
        }
        
        /// <summary>
        /// Centralized initialization sequence: Get script name → Start Naninovel engine → Start script playback
        /// </summary>
        private async UniTask InitializeAndStartScript()
        {
            float stepStartTime = Time.time;
            LogDebug($"🏁 InitializeAndStartScript() - Starting at {stepStartTime:F2}s");
            
            // SYNCHRONOUS STEP 1: Get script name from GameManager (no async waiting)
            string scriptName = GetScriptNameFromGameManager();
            LogDebug($"📜 Final script name: {scriptName} (after {Time.time - stepStartTime:F2}s)");
            
            // SYNCHRONOUS STEP 2: Wait for LocaleSyncManager and pre-initialize locale sync
            LogDebug($"🌐 STEP 1: Starting LocaleSyncManager wait at {Time.time - stepStartTime:F2}s");
            // Pre-initialization must come before engine init, while the saved locale is applied
            // only after all services exist (LoadLocale). Keep this order.
            await WaitForLocaleSyncManager();
            LogDebug($"🌐 STEP 1: LocaleSyncManager wait completed at {Time.time - stepStartTime:F2}s");
            
            // Pre-initialize locale sync if LocaleSyncManager is ready
            if (LocaleSyncManager.Instance != null)
            {
                LogDebug($"🌐 Pre-initializing locale sync at {Time.time - stepStartTime:F2}s...");
                try
                {
                    await LocaleSyncManager.Instance.PreInitializeLocaleSync();
                    LogDebug($"✅ Locale sync pre-initialized at {Time.time - stepStartTime:F2}s");
                }
                catch (Exception ex)
                {
                    LogDebug($"⚠️ Error during locale sync pre-initialization: {ex.Message}");
                }
            }
            
            // SYNCHRONOUS STEP 3: Initialize Naninovel (auto-init or manual fallback)
            LogDebug($"⏳ STEP 2: Starting Naninovel initialization at {Time.time - stepStartTime:F2}s");
            await InitializeNaninovel();
            LogDebug($"✅ STEP 2: Naninovel initialization completed at {Time.time - stepStartTime:F2}s");
            
            // STEP 4: Hide UI elements and stop any auto-playing scripts to prevent interference
            LogDebug($"🔄 STEP 2.5: Hiding UI and stopping auto-playing scripts at {Time.time - stepStartTime:F2}s");
            await HideUIAndStopAutoPlayingScripts();
            LogDebug($"✅ STEP 2.5: UI hidden and scripts stopped at {Time.time - stepStartTime:F2}s");
            
            // STEP 5: Delay to ensure UI cleanup
            LogDebug($"⏱️ STEP 3: UI cleanup delay at {Time.time - stepStartTime:F2}s");
            // Two frames let the hidden-UI state render before the locale change and script start.
            await UniTask.DelayFrame(2);
            LogDebug($"⏱️ STEP 3: UI cleanup delay completed at {Time.time - stepStartTime:F2}s");
            
            // STEP 5.5: Finalize locale after all Naninovel services are initialized
            LogDebug($"🌐 STEP 4: Starting locale loading at {Time.time - stepStartTime:F2}s");
            await LoadLocale();
            LogDebug($"🌐 STEP 4: Locale loading completed at {Time.time - stepStartTime:F2}s");
            
            // STEP 6: Start script with proper state management
            LogDebug($"🎬 STEP 5: Starting script with proper state management: {scriptName} at {Time.time - stepStartTime:F2}s");
            await StartScriptWithProperStateManagement(scriptName);
            LogDebug($"✅ STEP 5: Script started successfully at {Time.time - stepStartTime:F2}s");
        }
        
        /// <summary>
        /// Get the script name from GameManager and consume the one-way flag
        /// </summary>
        private string GetScriptNameFromGameManager()
        {
            string scriptToLoad = "";
            
            if (GameManager.Instance != null)
            {
                // The name is consumed here, so a later call to this method only gets a non-empty
                // name if GameManager provides a new one. Otherwise it gets the fallback.
                scriptToLoad = GameManager.Instance.ConsumeScriptNameToLoad();
                if (!string.IsNullOrEmpty(scriptToLoad))
                {
                    LogDebug($"✅ Script name consumed from GameManager: {scriptToLoad}");
                }
                else
                {
                    LogDebug($"⚠️ GameManager.ScriptNameToLoad was empty or null");
                }
            }
            else
            {
                LogDebug($"🚨 GameManager instance is null!");
            }
            
            // Use fallback if no script name was found
            if (string.IsNullOrEmpty(scriptToLoad))
            {
                scriptToLoad = fallbackScriptName;
                LogDebug($"⚠️ Using fallback script name: {scriptToLoad}");
            }
            
            return scriptToLoad;
        }
        
        /// <summary>
        /// Initialize Naninovel engine with robust fallback handling
        /// </summary>
        private async UniTask InitializeNaninovel()
        {
            if (Engine.Initialized)
            {
                LogDebug("✅ Naninovel is already initialized");
                return;
            }
            
            // Enhanced scene transition detection for pre-initializer scenes
            bool isQuickSceneChange = DetectSceneTransition();
            LogDebug($"🔍 Scene transition detected: {isQuickSceneChange}");
            
            // Force manual init or use optimized path for scene transitions
            if (forceManualInit || isQuickSceneChange)
            {
                LogDebug("🚀 Skipping auto-init wait, proceeding with manual initialization");
                try
                {
                    // Direct manual initialization for scene transitions or when forced
                    await RuntimeInitializer.InitializeAsync();
                    LogDebug("✅ Naninovel initialized successfully via optimized manual init");
                }
                catch (Exception ex)
                {
                    LogDebug($"🚨 Optimized manual Naninovel initialization failed: {ex.Message}");
                    // Rethrowing stops InitializeAndStartScript, so no UI hiding, locale loading
                    // or playback happens after a failed init. The catch in Start logs it.
                    throw; // Re-throw to let the caller handle it
                }
            }
            else
            {
                // Standard auto-initialization path for normal scene loads
                float elapsed = 0f;
                LogDebug($"⏳ Waiting for auto-initialization (reduced timeout: {naninovelAutoInitTimeout}s)");
                // The loop ends as soon as auto-init has started (Initializing) or finished, or
                // when the timeout runs out. Elapsed time is summed from unscaled frame deltas, so
                // a paused timeScale does not stall it. For example, a 2 s timeout at 60 fps is
                // about 120 frames.
                while (!Engine.Initialized && !Engine.Initializing && elapsed < naninovelAutoInitTimeout)
                {
                    await UniTask.DelayFrame(1);
                    elapsed += Time.unscaledDeltaTime;
                }
            
            // If auto-init didn't start, use manual initialization
            if (elapsed >= naninovelAutoInitTimeout && !Engine.Initialized && !Engine.Initializing)
            {
                LogDebug($"⚠️ Auto-initialization didn't start within {naninovelAutoInitTimeout}s timeout. Using manual initialization...");
                try
                {
                    await RuntimeInitializer.InitializeAsync();
                    LogDebug("✅ Naninovel initialized successfully via manual fallback");
                }
                catch (Exception ex)
                {
                    LogDebug($"🚨 Manual Naninovel initialization failed: {ex.Message}");
                    throw; // Re-throw to let the caller handle it
                }
            }
            else if (Engine.Initializing)
            {
                // Wait for auto-initialization to complete
                LogDebug("🔄 Naninovel is auto-initializing, waiting for completion...");
                // This wait has no timeout. It lasts for as long as the engine reports
                // Initializing.
                while (Engine.Initializing)
                {
                    await UniTask.DelayFrame(1);
                }
                
                // Initializing can end without Initialized becoming true, so this second check
                // decides whether a manual start-up attempt is still needed.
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
                    catch (Exception ex)
                    {
                        LogDebug($"🚨 Manual Naninovel initialization fallback failed: {ex.Message}");
                        throw; // Re-throw to let the caller handle it
                    }
                }
            }
            }
        }
        
        /// <summary>
        /// Hide UI elements and stop any auto-playing scripts to prevent flickering and interference
        /// </summary>
        private async UniTask HideUIAndStopAutoPlayingScripts()
        {
            // Returning early leaves any auto-played script and UI untouched when the engine
            // failed to come up.
            if (!Engine.Initialized)
            {
                LogDebug("⚠️ Engine not initialized yet, skipping UI hide");
                return;
            }
            
            try
            {
                var scriptPlayer = Engine.GetService<IScriptPlayer>();
                var uiManager = Engine.GetService<IUIManager>();
                var cameraManager = Engine.GetService<ICameraManager>();
                
                // STEP 1: Stop any auto-playing scripts immediately
                if (scriptPlayer != null && scriptPlayer.Playing)
                {
                    LogDebug("🛑 Stopping auto-playing script to prevent flicker");
                    scriptPlayer.Stop();
                    await UniTask.Delay(50); // Give it time to stop
                }
                
                // STEP 2: Hide UI components immediately
                if (uiManager != null && cameraManager != null)
                {
                    LogDebug("👁️ Hiding UI immediately to prevent flicker");
                    // The UI is hidden before the new script starts so a previously running
                    // script's UI does not show over it.
                    uiManager.SetUIVisibleWithToggle(false, false);
                    
                    // Wait a bit for UI to hide
                    await UniTask.Delay(50);
                    
                    // Verify UI is hidden
                    if (!cameraManager.RenderUI)
                    {
                        LogDebug("✅ UI successfully hidden");
                    }
                    else
                    {
                        LogDebug("⚠️ UI hide may have failed");
                    }
                }
            }
            catch (Exception ex)
            {
                LogDebug($"⚠️ Error hiding UI/stopping scripts: {ex.Message}");
            }
        }
        
        /// <summary>
        /// Load and apply locale after Naninovel is fully initialized
        /// </summary>
        private async UniTask LoadLocale()
        {
            if (LocaleSyncManager.Instance != null)
            {
                LogDebug("🌐 Loading and applying saved locale...");
                try
                {
                    await LocaleSyncManager.Instance.LoadAndApplySavedLocale();
                    LogDebug("✅ Saved locale applied successfully");
                }
                catch (Exception ex)
                {
                    LogDebug($"⚠️ Error loading saved locale: {ex.Message}");
                }
            }
            else
            {
                LogDebug("⚠️ LocaleSyncManager not found. Proceeding without locale loading.");
            }
        }
        
        /// <summary>
        /// Start script with proper state management to handle preloaded states correctly
        /// </summary>
        private async UniTask StartScriptWithProperStateManagement(string scriptName)
        {
            LogDebug($"🎬 Starting script with proper state management: {scriptName}");
            
            if (!Engine.Initialized)
            {
                LogDebug("❌ Naninovel not initialized - cannot start script");
                return;
            }
            
            try
            {
                var scriptPlayer = Engine.GetService<IScriptPlayer>();
                var scriptManager = Engine.GetService<IScriptManager>();
                var stateManager = Engine.GetService<IStateManager>();
                
                if (scriptPlayer == null || scriptManager == null)
                {
                    LogDebug("❌ Script player or manager not available");
                    return;
                }
                
                // Step 1: Check if this is a restore point load and handle accordingly
                bool isRestorePointLoad = false;
                // Restore detection must happen before the stop below, because Stop clears Playing
                // and the same-name check would then always fail.
                if (scriptPlayer.Playing)
                {
                    var currentScript = scriptPlayer.PlayedScript;
                    // A playing script counts as a restore point only when its name matches
                    // exactly. The null-conditional makes a missing PlayedScript count as no
                    // match.
                    if (currentScript?.Name == scriptName)
                    {
                        LogDebug("🔄 Detected restore point load - same script already playing");
                        isRestorePointLoad = true;
                    }
                }
                
                // Step 2: Handle normal script switching
                if (scriptPlayer.Playing)
                {
                    LogDebug("🛑 Force stopping current script");
                    scriptPlayer.Stop();
                    
                    // Wait for script to fully stop
                    await UniTask.Delay(200);
                }
                
                // Step 3: For restore points, reset the state manager before replaying
                if (isRestorePointLoad)
                {
                    LogDebug("🧹 Performing restore point cleanup");
                    if (stateManager != null)
                    {
                        try
                        {
                            await stateManager.ResetStateAsync();
                            LogDebug("✅ State manager reset completed");
                        }
                        catch (Exception ex)
                        {
                            LogDebug($"⚠️ State manager reset failed: {ex.Message}");
                        }
                    }
                    
                    // Step 4: Additional cleanup delay
                    await UniTask.Delay(100);
                }
                
                // Step 5: Reset the script player to ensure clean state
                LogDebug("🔄 Resetting script player state");
                // The player is reset on every start, restore or not, after any stop and state
                // reset have finished.
                scriptPlayer.ResetService();
                
                // Step 6: Wait for reset to complete
                await UniTask.Delay(100);
                
                // Step 7: Get the script and validate
                if (!scriptManager.TryGetScript(scriptName, out var script))
                {
                    LogDebug($"❌ Script not found: {scriptName}");
                    return;
                }
                
                // An empty label skips the check and later plays from the start. The label comes
                // from the serialized field, which StartScriptAsync may set for its own call.
                if (!string.IsNullOrEmpty(label) && !script.LabelExists(label))
                {
                    LogDebug($"❌ Label not found in script: {label}");
                    return;
                }
                
                // Step 8: Start the script with force preload
                LogDebug($"▶️ Starting script with proper preloading");
                
                if (isRestorePointLoad)
                {
                    LogDebug("🔄 Restore point load: Ensuring dialogue window visibility");
                    
                    // Ensure dialogue window is visible for restore points
                    await EnsureDialogueWindowVisible();
                    
                    // Because the player was stopped and reset above, Playing is normally false
                    // here, so the restore path usually replays the script from the label.
                    if (!scriptPlayer.Playing)
                    {
                        LogDebug("🔄 Script not playing, starting fresh");
                        await scriptPlayer.PreloadAndPlayAsync(scriptName, label);
                    }
                    else
                    {
                        LogDebug("✅ Script is already playing, visibility fix should be sufficient");
                    }
                }
                else
                {
                    // Normal script start with force preload
                    LogDebug("🖥️ Ensuring UI is visible before starting script");
                    var uiManager = Engine.GetService<IUIManager>();
                    if (uiManager != null)
                    {
                        // Ensure UI is visible before starting script
                        uiManager.SetUIVisibleWithToggle(true, true);
                        await UniTask.Delay(50); // Give time for UI to become visible
                    }
                    
                    // Preload and start the script to ensure body text is visible
                    if (!string.IsNullOrEmpty(label))
                    {
                        await scriptPlayer.PreloadAndPlayAsync(scriptName, label);
                    }
                    else
                    {
                        // With no label, playback starts from index 0, which is the beginning of
                        // the script.
                        await scriptPlayer.PreloadAndPlayAsync(scriptName, 0);
                    }
                }
                
                LogDebug($"✅ Script started successfully");
            }
            catch (Exception ex)
            {
                LogDebug($"❌ Failed to start script properly: {ex.Message}");
                // Rethrowing lets Start's catch log the failure. Button callers discard the task,
                // so for them the exception goes unobserved.
                throw;
            }
        }
        
        private async UniTask EnsureDialogueWindowVisible()
        {
            LogDebug("🖥️ Ensuring dialogue window visibility for restore point load");
            
            try
            {
                var uiManager = Engine.GetService<IUIManager>();
                var cameraManager = Engine.GetService<ICameraManager>();
                var textPrinterManager = Engine.GetService<ITextPrinterManager>();
                
                // Step 1: Force global UI visibility
                if (uiManager != null && cameraManager != null)
                {
                    LogDebug("🖥️ Forcing global UI visibility");
                    uiManager.SetUIVisibleWithToggle(true, true);
                    await UniTask.Delay(50);
                    
                    if (cameraManager.RenderUI)
                    {
                        LogDebug("✅ Global UI is now visible");
                    }
                    else
                    {
                        LogDebug("⚠️ Global UI visibility failed");
                    }
                }
                
                // Step 2: Force all text printer visibility
                if (textPrinterManager != null)
                {
                    LogDebug("📝 Forcing all text printers to be visible");
                    var allPrinters = textPrinterManager.GetAllActors();
                    
                    // Each printer is shown on its own, so one failure is logged and the loop
                    // moves on to the rest.
                    foreach (var printer in allPrinters)
                    {
                        if (!printer.Visible)
                        {
                            LogDebug($"📝 Making printer '{printer.Id}' visible");
                            try
                            {
                                // A 0.1 s fade is used, so printers appear almost at once.
                                await printer.ChangeVisibilityAsync(true, 0.1f);
                            }
                            catch (Exception ex)
                            {
                                LogDebug($"⚠️ Failed to show printer '{printer.Id}': {ex.Message}");
                            }
                        }
                        else
                        {
                            LogDebug($"📝 Printer '{printer.Id}' is already visible");
                        }
                    }
                }
                
                // Step 3: Try to show a specific text printer (default Dialogue printer)
                if (textPrinterManager != null)
                {
                    // When no default printer id is set, "Dialogue" is used. GetOrAddActorAsync
                    // may create that printer if it does not exist.
                    var defaultPrinterId = textPrinterManager.DefaultPrinterId ?? "Dialogue";
                    LogDebug($"📝 Ensuring default printer '{defaultPrinterId}' is visible");
                    
                    try
                    {
                        // Try to get the default text printer and force it visible
                        var textPrinter = await textPrinterManager.GetOrAddActorAsync(defaultPrinterId);
                        if (!textPrinter.Visible)
                        {
                            await textPrinter.ChangeVisibilityAsync(true, 0.1f);
                            LogDebug($"✅ Default printer '{defaultPrinterId}' is now visible");
                        }
                        else
                        {
                            LogDebug($"✅ Default printer '{defaultPrinterId}' was already visible");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogDebug($"⚠️ Failed to show default printer: {ex.Message}");
                    }
                }
                
                LogDebug("✅ Dialogue window visibility ensured");
            }
            catch (Exception ex)
            {
                LogDebug($"❌ Failed to ensure dialogue window visibility: {ex.Message}");
            }
        }
        
        /// <summary>
        /// Wait only if LocaleSyncManager doesn't exist yet
        /// </summary>
        private async UniTask WaitForLocaleSyncManager()
        {
            // If already exists, no wait needed
            if (LocaleSyncManager.Instance != null)
            {
                LogDebug("✅ LocaleSyncManager already exists - skipping wait");
                return;
            }
            
            LogDebug("⏳ Waiting for LocaleSyncManager to be ready...");
            float startTime = Time.time;
            
            while (LocaleSyncManager.Instance == null)
            {
                // The timeout uses scaled Time.time, unlike the unscaled counter in
                // InitializeNaninovel.
                if (Time.time - startTime > dependencyWaitTimeout)
                {
                    LogDebug($"⚠️ Timeout waiting for LocaleSyncManager after {dependencyWaitTimeout} seconds (waited {Time.time - startTime:F2}s).");
                    return;
                }
                // Yielding checks once per frame, so the wait costs at most about
                // dependencyWaitTimeout seconds.
                await UniTask.Yield(); // Yield to allow other potential MonoBehaviours to Awake
            }
            LogDebug($"✅ LocaleSyncManager is now ready after {Time.time - startTime:F2}s wait.");
        }
        
        /// <summary>
        /// Enhanced scene transition detection for pre-initializer scenes
        /// </summary>
        private bool DetectSceneTransition()
        {
            // Method 1: Check if GameManager has a script name (indicating scene transition)
            if (GameManager.Instance != null && !string.IsNullOrEmpty(GameManager.Instance.ScriptNameToLoad))
            {
                LogDebug("🔍 Scene transition detected: GameManager has ScriptNameToLoad");
                return true;
            }
            
            // Method 2: Check for clean engine state with persistent managers (pre-initializer scenes)
            if (!Engine.Initialized && !Engine.Initializing && FindObjectsOfType<GameManager>().Length > 0)
            {
                LogDebug("🔍 Scene transition detected: Clean engine state with persistent managers");
                return true;
            }
            
            // Method 3: Check if this is not a fresh project start (missing some managers)
            int persistentManagerCount = 0;
            if (GameManager.Instance != null) persistentManagerCount++;
            if (LocaleSyncManager.Instance != null) persistentManagerCount++;
            
            // If we have managers but engine isn't initialized, likely pre-initializer scene
            if (persistentManagerCount >= 2 && !Engine.Initialized && !Engine.Initializing)
            {
                LogDebug("🔍 Scene transition detected: Multiple managers with clean engine state");
                return true;
            }
            
            // Method 4: Check for recent scene load (within last 5 seconds)
            if (Time.timeSinceLevelLoad < 5f && Time.timeSinceLevelLoad > 0.1f)
            {
                LogDebug($"🔍 Scene transition detected: Recent scene load (timeSinceLevelLoad: {Time.timeSinceLevelLoad:F2}s)");
                return true;
            }
            
            LogDebug("🔍 Scene transition not detected - using standard initialization");
            return false;
        }
        
        /// <summary>
        /// Log debug messages if debug logging is enabled
        /// </summary>
        private void LogDebug(string message)
        {
            // All progress and error reporting goes through this method, so turning the flag off
            // silences even the failure messages from the catch blocks.
            if (enableDebugLogs)
            {
                Debug.Log($"[NaninovelScriptStarter] {message}");
            }
        }
        
        /// <summary>
        /// Manually start a specific Naninovel script (for external calls)
        /// </summary>
        public async UniTask StartScriptAsync(string customScriptName, string customLabel = null)
        {
            var savedLabel = label;
            if (customLabel != null) label = customLabel;
            try
            {
                await StartScriptWithProperStateManagement(customScriptName);
            }
            finally
            {
                label = savedLabel;
            }
        }
        
        /// <summary>
        /// Manually start the configured script (for external calls)
        /// </summary>
        public async UniTask StartConfiguredScriptAsync()
        {
            // Because the name was consumed during Start, this usually resolves to the fallback
            // unless GameManager was given a new name.
            string scriptName = GetScriptNameFromGameManager();
            await StartScriptWithProperStateManagement(scriptName);
        }
        
        /// <summary>
        /// Public method to force UI visibility and dialogue controls
        /// </summary>
        public async UniTask FixStuckDialogueAsync()
        {
            LogDebug("🚨 Emergency fix for stuck dialogue - forcing dialogue window visibility");
            
            // No UI or printer changes are attempted before the engine is initialized.
            if (!Engine.Initialized)
            {
                LogDebug("❌ Naninovel not initialized - cannot fix stuck dialogue");
                return;
            }
            
            try
            {
                var uiManager = Engine.GetService<IUIManager>();
                var cameraManager = Engine.GetService<ICameraManager>();
                var textPrinterManager = Engine.GetService<ITextPrinterManager>();
                
                // Force global UI visibility
                if (uiManager != null && cameraManager != null)
                {
                    LogDebug("🖥️ Forcing global UI visibility");
                    uiManager.SetUIVisibleWithToggle(true, true);
                    await UniTask.Delay(50);
                    
                    if (cameraManager.RenderUI)
                    {
                        LogDebug("✅ Global UI is now visible");
                    }
                    else
                    {
                        LogDebug("⚠️ Global UI visibility failed");
                    }
                }
                
                // Force all text printer visibility
                if (textPrinterManager != null)
                {
                    LogDebug("📝 Forcing all text printers to be visible");
                    var allPrinters = textPrinterManager.GetAllActors();
                    
                    foreach (var printer in allPrinters)
                    {
                        if (!printer.Visible)
                        {
                            LogDebug($"📝 Making printer '{printer.Id}' visible");
                            try
                            {
                                await printer.ChangeVisibilityAsync(true, 0.1f);
                            }
                            catch (Exception ex)
                            {
                                LogDebug($"⚠️ Failed to show printer '{printer.Id}': {ex.Message}");
                            }
                        }
                        else
                        {
                            LogDebug($"📝 Printer '{printer.Id}' is already visible");
                        }
                    }
                    
                    // Try to show default printer as well
                    var defaultPrinterId = textPrinterManager.DefaultPrinterId ?? "Dialogue";
                    LogDebug($"📝 Ensuring default printer '{defaultPrinterId}' is visible");
                    
                    try
                    {
                        // Try to get the default text printer and force it visible
                        var textPrinter = await textPrinterManager.GetOrAddActorAsync(defaultPrinterId);
                        if (!textPrinter.Visible)
                        {
                            await textPrinter.ChangeVisibilityAsync(true, 0.1f);
                            LogDebug($"✅ Default printer '{defaultPrinterId}' is now visible");
                        }
                        else
                        {
                            LogDebug($"✅ Default printer '{defaultPrinterId}' was already visible");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogDebug($"⚠️ Failed to show default printer: {ex.Message}");
                    }
                }
                
                LogDebug("✅ Dialogue window visibility fix completed - user can now continue with built-in controls");
            }
            catch (Exception ex)
            {
                LogDebug($"❌ Failed to fix dialogue visibility: {ex.Message}");
            }
        }
        
        /// <summary>
        /// Button handler for manually starting the configured script
        /// </summary>
        public void StartScriptButton()
        {
            // The task is discarded. Exceptions it throws are not observed by this handler.
            _ = StartConfiguredScriptAsync();
        }
        
        /// <summary>
        /// Button handler for manually starting a script with custom name
        /// </summary>
        public void StartScriptWithNameButton(string scriptName)
        {
            _ = StartScriptAsync(scriptName);
        }
        
        /// <summary>
        /// Button handler for starting a script with custom name and label
        /// </summary>
        public void StartScriptWithNameAndLabelButton(string scriptName, string label)
        {
            // The label argument reaches StartScriptAsync, which uses it for this playback.
            _ = StartScriptAsync(scriptName, label);
        }
        
        /// <summary>
        /// Button handler for fixing stuck dialogue with UI reset
        /// </summary>
        public void FixStuckDialogueButton()
        {
            _ = FixStuckDialogueAsync();
        }
    }
}
