/*
 * Recovers a Naninovel dialogue that has become invisible, or tears the whole Naninovel UI down,
 * on demand from other code such as a UI button event. Each public entry point starts an async
 * routine and returns at once without awaiting it, so callers get no completion signal and the
 * outcome shows only in the log. Both routines return early unless Engine.Initialized is true,
 * fetch engine services fresh on each call, and catch exceptions so that a failure is logged
 * rather than thrown. All logging goes through LogDebug, so with enableDebugLogs off every
 * message, failures included, is dropped.
 */
using System;
using UnityEngine;
using Naninovel;
using Naninovel.UI;

public class StuckDialogueFixer : MonoBehaviour
{
    [Header("Emergency Fix Settings")]
    [Tooltip("Enable debug logging")]
    [SerializeField] private bool enableDebugLogs = true;

    public void FixStuckDialogue()
    {
        // Fire-and-forget: the discarded UniTask keeps running across later frames after this
        // method has returned.
        _ = FixStuckDialogueAsync();
    }

    public void ForceHideAllNaninovelUI()
    {
        _ = ForceHideAllNaninovelUIAsync();
    }

    /// <summary>
    /// Runs three passes in order: show the global UI, show every registered printer that reports
    /// not Visible, then fetch the default printer and show it. A missing service only skips the
    /// passes that need it.
    /// </summary>
    private async Cysharp.Threading.Tasks.UniTask FixStuckDialogueAsync()
    {
        LogDebug("🚨 Emergency fix for stuck dialogue - forcing dialogue window visibility");

        if (!Engine.Initialized)
        {
            LogDebug("❌ Naninovel not initialized - cannot fix stuck dialogue");
            return;
        }

        try
        {
            // 1. Force global UI visibility through UI Manager
            var uiManager = Engine.GetService<IUIManager>();
            var cameraManager = Engine.GetService<ICameraManager>();
            var textPrinterManager = Engine.GetService<ITextPrinterManager>();
            
            // Both services are needed; if either is null the global pass is skipped without any
            // log line.
            if (uiManager != null && cameraManager != null)
            {
                LogDebug("🖥️ Forcing global UI visibility");
                
                // Force global UI visible using existing UI system
                uiManager.SetUIVisibleWithToggle(true, true);
                // The 50 ms wait lets the toggle take effect before RenderUI is read; the result
                // is only reported, not retried.
                await Cysharp.Threading.Tasks.UniTask.Delay(50); // Give UI system time to process
                
                if (cameraManager.RenderUI)
                {
                    LogDebug("✅ Global UI is now visible");
                }
                else
                {
                    LogDebug("⚠️ Global UI visibility failed");
                }
            }
            
            // 2. Force all text printers visible through ActorManager
            if (textPrinterManager != null)
            {
                LogDebug("📝 Forcing all text printers to be visible");
                
                var allPrinters = textPrinterManager.GetAllActors();
                // Printers are shown one after another, each awaited, and each has its own
                // try/catch so one failing printer does not stop the rest.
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
            }
            
            // 3. Ensure default printer is visible
            if (textPrinterManager != null)
            {
                // Falls back to "Dialogue" only when DefaultPrinterId is null.
                var defaultPrinterId = textPrinterManager.DefaultPrinterId ?? "Dialogue";
                LogDebug($"📝 Ensuring default printer '{defaultPrinterId}' is visible");
                try
                {
                    // Runs even when the previous pass already showed this printer, in which case
                    // Visible is true and only the log line follows.
                    var defaultPrinter = await textPrinterManager.GetOrAddActorAsync(defaultPrinterId);
                    if (!defaultPrinter.Visible)
                    {
                        await defaultPrinter.ChangeVisibilityAsync(true, 0.1f);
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
    /// Prefers GameManager's ScriptNameToLoad when it is non-empty, then the name of the script the
    /// player currently holds, and returns null when neither is available. Errors from the
    /// script-player lookup are logged and swallowed.
    /// </summary>
    private string GetCurrentScriptName()
    {
        // Try to get script name from GameManager first
        if (GameManager.Instance != null && !string.IsNullOrEmpty(GameManager.Instance.ScriptNameToLoad))
        {
            return GameManager.Instance.ScriptNameToLoad;
        }

        // Try to get from script player
        try
        {
            var scriptPlayer = Engine.GetService<IScriptPlayer>();
            if (scriptPlayer != null && scriptPlayer.PlayedScript != null)
            {
                return scriptPlayer.PlayedScript.Name;
            }
        }
        catch (Exception ex)
        {
            LogDebug($"⚠️ Could not get script name from script player: {ex.Message}");
        }

        return null;
    }

    /// <summary>
    /// Hides in layers: the UI manager toggle, the pause UI explicitly, camera UI rendering, and
    /// finally destroys every active GameObject tagged NaninovelUI.
    /// </summary>
    private async Cysharp.Threading.Tasks.UniTask ForceHideAllNaninovelUIAsync()
    {
        LogDebug("🧹 Force hiding all Naninovel UI elements");

        if (!Engine.Initialized)
        {
            LogDebug("❌ Naninovel not initialized - cannot hide UI");
            return;
        }

        try
        {
            var uiManager = Engine.GetService<IUIManager>();
            var cameraManager = Engine.GetService<ICameraManager>();
            
            if (uiManager != null)
            {
                LogDebug("🖥️ Hiding all UI via UI Manager");
                uiManager.SetUIVisibleWithToggle(false, false);
                
                // Hide specific UI components that might not be caught by global hide
                var pauseUI = uiManager.GetUI<IPauseUI>();
                if (pauseUI != null)
                {
                    pauseUI.Hide();
                }
                
                LogDebug("✅ All UI elements hidden via UI Manager");
            }
            
            if (cameraManager != null)
            {
                LogDebug("📷 Disabling camera UI rendering");
                cameraManager.RenderUI = false;
                LogDebug("✅ Camera UI rendering disabled");
            }
            
            // Also try to destroy any remaining Naninovel UI GameObjects
            LogDebug("🧹 Destroying remaining Naninovel UI GameObjects");
            // Unity throws if the NaninovelUI tag is not defined in the project; the outer catch
            // then logs it, and only the destroy loop is skipped since the earlier steps have
            // already run.
            var naninovelUIObjects = GameObject.FindGameObjectsWithTag("NaninovelUI");
            foreach (var obj in naninovelUIObjects)
            {
                // Destroying a parent also destroys its tagged children, which may appear later in
                // the array; Unity's overloaded null check then reports them as null, so they are
                // skipped before obj.name is read.
                if (obj != null)
                {
                    LogDebug($"🧹 Destroying Naninovel UI object: {obj.name}");
                    DestroyImmediate(obj);
                }
            }
            
            LogDebug("✅ All Naninovel UI elements force hidden");
        }
        catch (Exception ex)
        {
            LogDebug($"❌ Failed to force hide Naninovel UI: {ex.Message}");
        }
    }

    private void LogDebug(string message)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[StuckDialogueFixer] {message}");
        }
    }
}
