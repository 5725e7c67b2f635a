using Naninovel;
using UnityEngine;

/// <summary>
/// Startup sequence for a story scene: picks a script name, waits for locale sync, makes sure
/// Naninovel is initialized, applies the saved locale, then switches to novel mode.
/// </summary>
public class SetupAVG : MonoBehaviour
{
    /// <summary>
    /// Inspector value is used only when GameManager has no ScriptNameToLoad; a non-empty
    /// GameManager value always overrides it.
    /// </summary>
    public string ScriptName;

    [SerializeField]
    private string fallbackScriptName = "DefaultScript";

    [SerializeField]
    private float dependencyWaitTimeout = 10f;

    [SerializeField]
    private float naninovelAutoInitTimeout = 2f;

    [SerializeField]
    private bool forceManualInit = false;

    /// <summary>
    /// async void: an exception escaping here would be lost, so the whole body after the frame
    /// delay is wrapped in try/catch and only logged.
    /// </summary>
    private async void Start()
    {
        var startTime = Time.time;
        Debug.Log($"🚀 SetupAVG.Start() - Beginning initialization at {startTime:F2}s");


        // Wait for all persistent managers to initialize in correct order
        // This ensures GameManager and LocaleSyncManager are ready before Naninovel
        await UniTask.DelayFrame(5); // Give time for persistent manager initialization

        Debug.Log($"⏱️ SetupAVG.Start() - Scene stabilization complete after {Time.time - startTime:F2}s");

        try
        {
            await InitializeAndStartNovelMode();
            Debug.Log($"✅ SetupAVG.Start() - Full initialization completed in {Time.time - startTime:F2}s");
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"🚨 Error in SetupAVG after {Time.time - startTime:F2}s: {ex.Message}\n{ex.StackTrace}");
        }
    }

    /// <summary>
    /// Order matters: locale sync is prepared before the engine starts and the saved locale is
    /// applied after it, so the script opens with the right language.
    /// </summary>
    private async UniTask InitializeAndStartNovelMode()
    {
        var stepStartTime = Time.time;
        Debug.Log($"🏁 SetupAVG.InitializeAndStartNovelMode() - Starting at {stepStartTime:F2}s");
        Debug.Log($"🏁 SetupAVG Start: Initial ScriptName = {ScriptName}");

        // Get script name from GameManager if available (immediate access, no waiting since GameManager persists)
        if (GameManager.Instance != null)
        {
            if (!string.IsNullOrEmpty(GameManager.Instance.ScriptNameToLoad))
            {
                ScriptName = GameManager.Instance.ScriptNameToLoad;
                Debug.Log($"✅ Script name loaded from GameManager: {ScriptName} (after {Time.time - stepStartTime:F2}s)");
            }
            else
            {
                Debug.LogWarning($"⚠️ GameManager.ScriptNameToLoad is empty or null (after {Time.time - stepStartTime:F2}s)");
            }
        }
        else
        {
            Debug.LogError($"🚨 GameManager instance is null! (after {Time.time - stepStartTime:F2}s)");
        }

        // Ensure ScriptName is set
        if (string.IsNullOrEmpty(ScriptName))
        {
            Debug.LogWarning($"⚠️ ScriptName is still empty. Using inspector-set value: {ScriptName} (after {Time.time - stepStartTime:F2}s)");
        }

        // Fallback if ScriptName is still empty
        if (string.IsNullOrEmpty(ScriptName))
        {
            ScriptName = fallbackScriptName;
            Debug.LogWarning($"⚠️ Using fallback script name: {ScriptName} (after {Time.time - stepStartTime:F2}s)");
        }

        // STEP 1: Wait for LocaleSyncManager to be ready before starting Naninovel initialization
        Debug.Log($"🌐 STEP 1: Starting LocaleSyncManager wait at {Time.time - stepStartTime:F2}s");
        // Returns on timeout without throwing, so the null check right after still has to handle a
        // missing manager.
        await WaitForLocaleSyncManager();
        Debug.Log($"🌐 STEP 1: LocaleSyncManager wait completed at {Time.time - stepStartTime:F2}s");

        // Pre-initialize locale sync to ensure it's ready for Naninovel
        if (LocaleSyncManager.Instance != null)
        {
            Debug.Log($"🌐 Pre-initializing locale sync at {Time.time - stepStartTime:F2}s...");
            try
            {
                // Pre-init failures are downgraded to warnings so the engine still starts in the
                // default language.
                await LocaleSyncManager.Instance.PreInitializeLocaleSync();
                Debug.Log($"✅ Locale sync pre-initialized at {Time.time - stepStartTime:F2}s");
            }
            catch (System.Exception ex)
            {
                Debug.LogWarning($"⚠️ Error during locale sync pre-initialization at {Time.time - stepStartTime:F2}s: {ex.Message}");
            }
        }
        else
        {
            Debug.LogWarning($"⚠️ LocaleSyncManager not found at {Time.time - stepStartTime:F2}s. Proceeding without locale sync.");
        }

        // STEP 2: OPTIMIZED INITIALIZATION - Reduce timeout and add fallback
        Debug.Log($"⏳ STEP 2: Starting optimized Naninovel initialization at {Time.time - stepStartTime:F2}s");

        if (Engine.Initialized)
        {
            Debug.Log($"✅ STEP 2: Naninovel is already initialized at {Time.time - stepStartTime:F2}s");
        }
        else
        {
            // ENHANCED SCENE TRANSITION DETECTION
            // Check for multiple conditions that indicate scene transition
            bool isSceneTransition = DetectSceneTransition();

            Debug.Log($"🔍 Scene transition detected: {isSceneTransition} at {Time.time - stepStartTime:F2}s");

            // Force manual initialization OR if scene transition detected, skip auto-init waiting entirely
            if (forceManualInit || isSceneTransition)
            {
                Debug.Log($"🚀 Skipping auto-init wait, proceeding with manual initialization at {Time.time - stepStartTime:F2}s");
                try
                {
                    await RuntimeInitializer.InitializeAsync();
                    Debug.Log($"✅ Naninovel initialized successfully via optimized manual init at {Time.time - stepStartTime:F2}s");
                }
                catch (System.Exception ex)
                {
                    Debug.LogError($"🚨 Optimized manual Naninovel initialization failed at {Time.time - stepStartTime:F2}s: {ex.Message}");
                    throw;
                }
            }
            else
            {
                // OPTIMIZED WAIT - Reduced timeout with fallback
                float elapsed = 0f;
                Debug.Log($"⏳ Waiting for auto-initialization (reduced timeout: {naninovelAutoInitTimeout}s) at {Time.time - stepStartTime:F2}s");
                // Stops as soon as initialization starts, not when it finishes; the Initializing
                // branch below waits for completion.
                while (!Engine.Initialized && !Engine.Initializing && elapsed < naninovelAutoInitTimeout)
                {
                    await UniTask.DelayFrame(1); // Wait 1 frame
                    // Counts unscaled time per frame; with about 60 fps the 2 s default is roughly
                    // 120 frames.
                    elapsed += Time.unscaledDeltaTime;
                }

                // Initializing is rechecked so an init that started on the final frame is not run
                // a second time.
                if (elapsed >= naninovelAutoInitTimeout && !Engine.Initialized && !Engine.Initializing)
                {
                    Debug.LogWarning($"⚠️ Auto-initialization didn't start within {naninovelAutoInitTimeout}s timeout at {Time.time - stepStartTime:F2}s. Using manual initialization...");
                    // FALLBACK: Manual initialization if auto-init fails
                    try
                    {
                        await RuntimeInitializer.InitializeAsync();
                        Debug.Log($"✅ Naninovel initialized successfully via manual fallback at {Time.time - stepStartTime:F2}s");
                    }
                    catch (System.Exception ex)
                    {
                        Debug.LogError($"🚨 Manual Naninovel initialization failed at {Time.time - stepStartTime:F2}s: {ex.Message}");
                        throw;
                    }
                }
                else if (Engine.Initializing)
                {
                    Debug.Log($"🔄 Naninovel is auto-initializing at {Time.time - stepStartTime:F2}s, waiting for completion...");
                    // No timeout here: if Initializing never clears, this loop never ends.
                    while (Engine.Initializing)
                    {
                        await UniTask.DelayFrame(1);
                    }

                    // Initializing cleared without Initialized means auto-init ended
                    // unsuccessfully, so a manual init is tried.
                    if (Engine.Initialized)
                    {
                        Debug.Log($"✅ Naninovel auto-initialization completed successfully at {Time.time - stepStartTime:F2}s");
                    }
                    else
                    {
                        Debug.LogError($"🚨 Auto-initialization failed at {Time.time - stepStartTime:F2}s. Attempting manual fallback...");
                        // FALLBACK: If auto-init failed, try manual initialization
                        try
                        {
                            await RuntimeInitializer.InitializeAsync();
                            Debug.Log($"✅ Naninovel initialized successfully via manual fallback at {Time.time - stepStartTime:F2}s");
                        }
                        catch (System.Exception ex)
                        {
                            Debug.LogError($"🚨 Manual Naninovel initialization fallback failed at {Time.time - stepStartTime:F2}s: {ex.Message}");
                            throw;
                        }
                    }
                }
            }
        }

        // STEP 3: Small delay for UI cleanup
        Debug.Log($"⏱️ STEP 3: UI cleanup delay at {Time.time - stepStartTime:F2}s");
        await UniTask.DelayFrame(2);
        Debug.Log($"⏱️ STEP 3: UI cleanup delay completed at {Time.time - stepStartTime:F2}s");

        // STEP 4: OPTIMIZED LOCALE LOADING - Only wait if LocaleSyncManager is needed
        Debug.Log($"🌐 STEP 4: Starting optimized locale loading at {Time.time - stepStartTime:F2}s");

        // Only wait for LocaleSyncManager if we actually need it for locale loading
        if (LocaleSyncManager.Instance != null)
        {
            Debug.Log($"🌐 STEP 4: LocaleSyncManager available immediately - no wait needed at {Time.time - stepStartTime:F2}s");
        }
        else
        {
            Debug.Log($"🌐 STEP 4: LocaleSyncManager not available, performing reduced wait at {Time.time - stepStartTime:F2}s");
            // Caps the second wait at 2 s instead of dependencyWaitTimeout, since the first wait
            // already ran.
            await WaitForLocaleSyncManagerOptimized();
        }

        Debug.Log($"🌐 STEP 4: Locale loading preparation completed at {Time.time - stepStartTime:F2}s");

        // Load and apply the saved locale using LocaleSyncManager
        if (LocaleSyncManager.Instance != null)
        {
            Debug.Log($"🌐 Loading and applying saved locale at {Time.time - stepStartTime:F2}s...");
            try
            {
                // Runs after the engine is initialized so the locale can be applied to Naninovel
                // services; failures only warn.
                await LocaleSyncManager.Instance.LoadAndApplySavedLocale();
                Debug.Log($"✅ Saved locale applied successfully at {Time.time - stepStartTime:F2}s");
            }
            catch (System.Exception ex)
            {
                Debug.LogWarning($"⚠️ Error loading saved locale at {Time.time - stepStartTime:F2}s: {ex.Message}");
            }
        }
        else
        {
            Debug.LogWarning($"⚠️ LocaleSyncManager not found at {Time.time - stepStartTime:F2}s. Proceeding without locale loading.");
        }

        // STEP 5: SIMPLIFIED SCRIPT LOADING - Trust Naninovel's built-in script caching
        Debug.Log($"🎬 STEP 5: Attempting to switch to novel mode with script: {ScriptName} at {Time.time - stepStartTime:F2}s");
        try
        {
            var scriptPlayer = Engine.GetService<IScriptPlayer>();
            // Only when the same script is already playing is the player stopped and reset; a
            // different script is left to SwitchToNovelMode.
            if (scriptPlayer != null && scriptPlayer.Playing && scriptPlayer.PlayedScript?.Name == ScriptName)
            {
                // Only handle the case where the same script is already playing (restore point scenario)
                Debug.Log($"🔄 Detected restore point load - same script already playing at {Time.time - stepStartTime:F2}s");

                // Simplified and more reliable script reset for restore point loads
                Debug.Log($"🛑 Force stopping current script for restore point load at {Time.time - stepStartTime:F2}s");
                // Stop, short delay, then ResetService clears the player's playback state before
                // the script is started again.
                scriptPlayer.Stop();
                await UniTask.Delay(200); // Wait for stop to complete

                Debug.Log($"🔄 Resetting script player state for restore point load at {Time.time - stepStartTime:F2}s");
                Engine.GetService<IScriptPlayer>().ResetService(); // Fully reset script player state
                await UniTask.Delay(100); // Brief pause after reset
            }

            // Now switch to novel mode with the script
            // Naninovel's ScriptPlayer will handle script loading/caching properly
            await new SwitchToNovelMode { ScriptName = ScriptName }.ExecuteAsync();
            Debug.Log($"✅ STEP 5: Successfully switched to novel mode with script: {ScriptName} at {Time.time - stepStartTime:F2}s");

        }
        catch (System.Exception ex)
        {
            Debug.LogError($"🚨 Error switching to novel mode with script '{ScriptName}' at {Time.time - stepStartTime:F2}s: {ex.Message}");
            // Rethrown so Start logs the total elapsed time with the failure.
            throw;
        }
    }

    /// <summary>
    /// Waits for LocaleSyncManager to become available with a generous timeout.
    /// </summary>
    private async UniTask WaitForLocaleSyncManager()
    {
        // Check if LocaleSyncManager already exists
        if (LocaleSyncManager.Instance != null)
        {
            Debug.Log("✅ LocaleSyncManager already exists - skipping wait");
            return;
        }

        Debug.Log("⏳ Waiting for LocaleSyncManager to be ready...");

        // Give LocaleSyncManager more time to initialize
        var startTime = Time.time;
        while (LocaleSyncManager.Instance == null)
        {
            // Check for timeout to prevent getting stuck
            if (Time.time - startTime > dependencyWaitTimeout)
            {
                Debug.LogWarning($"⚠️ Timeout waiting for LocaleSyncManager after {dependencyWaitTimeout} seconds (waited {Time.time - startTime:F2}s).");
                return;
            }
            await UniTask.Yield();
        }

        Debug.Log($"✅ LocaleSyncManager is now ready after {Time.time - startTime:F2}s wait.");
    }

    /// <summary>
    /// OPTIMIZED VERSION: Waits for LocaleSyncManager with reduced timeout (2s instead of 10s).
    /// Used when LocaleSyncManager is missing to avoid unnecessary long waits.
    /// </summary>
    private async UniTask WaitForLocaleSyncManagerOptimized()
    {
        // Check if LocaleSyncManager already exists
        if (LocaleSyncManager.Instance != null)
        {
            Debug.Log("✅ LocaleSyncManager already exists - skipping optimized wait");
            return;
        }

        Debug.Log("⏳ Performing optimized wait for LocaleSyncManager (reduced timeout: 2s)...");

        // Reduced timeout for missing LocaleSyncManager scenarios
        var startTime = Time.time;
        // Fixed, unlike dependencyWaitTimeout, which is configurable in the inspector.
        const float reducedTimeout = 2.0f; // 2 seconds instead of 10

        while (LocaleSyncManager.Instance == null)
        {
            // Check for reduced timeout
            if (Time.time - startTime > reducedTimeout)
            {
                Debug.LogWarning($"⚠️ Optimized timeout waiting for LocaleSyncManager after {reducedTimeout}s (waited {Time.time - startTime:F2}s). Proceeding without it.");
                return;
            }
            await UniTask.Yield();
        }

        Debug.Log($"✅ LocaleSyncManager is now ready after optimized {Time.time - startTime:F2}s wait.");
    }

    /// <summary>
    /// ENHANCED SCENE TRANSITION DETECTION
    /// Detects when we're in a scene transition scenario by checking multiple conditions
    /// </summary>
    private bool DetectSceneTransition()
    {
        // Check if GameManager has a script ready to load (strong indicator of scene transition)
        if (GameManager.Instance != null && !string.IsNullOrEmpty(GameManager.Instance.ScriptNameToLoad))
        {
            Debug.Log("🔍 Scene transition detected: GameManager has ScriptNameToLoad");
            return true;
        }

        // Check if Naninovel is in a clean state (not initialized and not initializing)
        // but we have persistent managers (indicating this is a new scene, not first-time startup)
        if (!Engine.Initialized && !Engine.Initializing)
        {
            // Look for persistent managers that should exist after first-time setup
            var hasGameManagers = FindObjectsOfType<GameManager>().Length > 0;
            if (hasGameManagers)
            {
                Debug.Log("🔍 Scene transition detected: Clean engine state with persistent managers");
                return true;
            }
        }

        // Check if LocaleSyncManager is available immediately (indicator of returning to established scene)
        // If managers are ready instantly, we're likely in a scene transition
        int readyManagerCount = 0;
        if (GameManager.Instance != null)
            readyManagerCount++;
        if (LocaleSyncManager.Instance != null)
            readyManagerCount++;

        if (readyManagerCount >= 2 && !Engine.Initialized && !Engine.Initializing)
        {
            Debug.Log("🔍 Scene transition detected: Multiple managers with clean engine state");
            return true;
        }

        // Final check: if Unity reports this scene loaded very recently (timeSinceLevelLoad < 5 seconds)
        // and we have some indication that we're not doing first-time setup, assume scene transition
        if (Time.timeSinceLevelLoad < 5f && Time.timeSinceLevelLoad > 0.1f)
        {
            Debug.Log($"🔍 Scene transition detected: Recent scene load (timeSinceLevelLoad: {Time.timeSinceLevelLoad:F2}s)");
            return true;
        }

        Debug.Log("🔍 Scene transition not detected - using standard initialization");
        return false;
    }
}
