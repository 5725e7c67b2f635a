using UnityEngine;
using Naninovel;
using System.Collections;

/// <summary>
/// Controls blocking/unblocking of Naninovel hotkeys by toggling InputManager.ProcessInput
/// Block hotkeys: ProcessInput = false
/// Unblock hotkeys: ProcessInput = true
/// </summary>
public class NaninovelHotkeyBlocker : MonoBehaviour
{
    [Header("Configuration")]
    [Tooltip("Automatically block hotkeys when this component starts")]
    [SerializeField] private bool blockOnStart = true;
    
    [Tooltip("Enable debug logging")]
    [SerializeField] private bool enableDebugLogs = false;
    
    [Header("Status (Read-Only)")]
    [Tooltip("Whether Naninovel Engine is ready")]
    [SerializeField] private bool engineReady = false;
    [Tooltip("Whether this component is initialized")]
    [SerializeField] private bool isInitialized = false;
    [Tooltip("Whether hotkeys are currently blocked")]
    [SerializeField] private bool hotkeysBlocked = false;
    
    /// <summary>
    /// This is only set once the engine reports Initialized; it stays null until then.
    /// </summary>
    private IInputManager inputManager;
    private bool originalProcessInputState;
    private bool shouldBlockWhenEnabled = true;
    
    void Start()
    {
        if (enableDebugLogs)
        {
            Debug.Log("🔒 NaninovelHotkeyBlocker: Starting initialization...");
        }
        
        // Start checking for Naninovel Engine
        StartCoroutine(InitializeWithEngine());
    }
    
    /// <summary>
    /// Mirrors the engine flag every frame so the read-only inspector field stays current.
    /// </summary>
    void Update()
    {
        // Update engine ready status
        engineReady = Naninovel.Engine.Initialized;
    }
    
    void OnEnable()
    {
        if (enableDebugLogs)
        {
            Debug.Log("🔒 NaninovelHotkeyBlocker: OnEnable called");
        }
        
        // OnEnable runs before Start, so on first enable isInitialized is still false and nothing
        // is blocked here; the first block happens at the end of the coroutine instead. Later
        // re-enables block only if ForceUnblockHotkeys has not cleared shouldBlockWhenEnabled.
        if (isInitialized && shouldBlockWhenEnabled)
        {
            BlockHotkeys();
        }
    }
    
    void OnDisable()
    {
        if (enableDebugLogs)
        {
            Debug.Log("🔓 NaninovelHotkeyBlocker: OnDisable called");
        }
        
        // Disabling always sets ProcessInput to true, whatever the original state was; only
        // OnDestroy and ResetToOriginalState put the captured original value back.
        if (isInitialized)
        {
            UnblockHotkeys();
        }
    }
    
    /// <summary>
    /// Wait for Naninovel Engine to be ready before initializing
    /// </summary>
    private IEnumerator InitializeWithEngine()
    {
        // Wait for Naninovel Engine to be fully initialized
        while (!Naninovel.Engine.Initialized)
        {
            if (enableDebugLogs)
            {
                Debug.Log("🔒 NaninovelHotkeyBlocker: Waiting for Naninovel Engine...");
            }
            // Polls twice a second. Unity stops this coroutine if the GameObject is deactivated,
            // and it is not restarted on re-enable, so the component can stay uninitialized.
            yield return new WaitForSeconds(0.5f);
        }
        
        try
        {
            // Get InputManager service
            inputManager = Naninovel.Engine.GetService<IInputManager>();
            
            // The original state is captured only once, here, so later changes made by other code
            // are not seen by the reset or the restore on destroy.
            if (inputManager != null)
            {
                // Store original state
                originalProcessInputState = inputManager.ProcessInput;
                
                // Mark as initialized
                isInitialized = true;
                
                if (enableDebugLogs)
                {
                    Debug.Log($"✅ NaninovelHotkeyBlocker: Successfully initialized! Original ProcessInput state: {originalProcessInputState}");
                }
                
                // Block hotkeys if auto-start is enabled and component is active
                if (blockOnStart && gameObject.activeInHierarchy && enabled)
                {
                    BlockHotkeys();
                }
            }
            else
            {
                Debug.LogError("❌ NaninovelHotkeyBlocker: Failed to get InputManager service!");
            }
        }
        catch (System.Exception e)
        {
            // Only the message is logged. isInitialized stays false, so every block, unblock and
            // reset call afterwards does nothing.
            Debug.LogError($"❌ NaninovelHotkeyBlocker: Exception during initialization: {e.Message}");
        }
    }
    
    /// <summary>
    /// Block all Naninovel hotkeys by setting ProcessInput to false
    /// </summary>
    public void BlockHotkeys()
    {
        if (!isInitialized)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning("⚠️ NaninovelHotkeyBlocker: Not initialized yet!");
            }
            return;
        }
        
        if (inputManager != null)
        {
            inputManager.ProcessInput = false;
            // This reflects only what this component last wrote; other code that changes
            // ProcessInput is not tracked here.
            hotkeysBlocked = true;
            
            if (enableDebugLogs)
            {
                Debug.Log("🔒 NaninovelHotkeyBlocker: Hotkeys BLOCKED!");
            }
        }
    }
    
    /// <summary>
    /// Unblock Naninovel hotkeys by setting ProcessInput to true
    /// </summary>
    public void UnblockHotkeys()
    {
        if (!isInitialized)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning("⚠️ NaninovelHotkeyBlocker: Not initialized yet!");
            }
            return;
        }
        
        if (inputManager != null)
        {
            inputManager.ProcessInput = true;
            hotkeysBlocked = false;
            
            if (enableDebugLogs)
            {
                Debug.Log("🔓 NaninovelHotkeyBlocker: Hotkeys UNBLOCKED!");
            }
        }
    }
    
    /// <summary>
    /// Block hotkeys even if component is disabled (use with caution)
    /// </summary>
    [ContextMenu("Force Block Hotkeys")]
    public void ForceBlockHotkeys()
    {
        // This has no effect before initialization. The flag it sets still makes a later OnEnable
        // block once initialized.
        shouldBlockWhenEnabled = true;
        BlockHotkeys();
    }
    
    /// <summary>
    /// Unblock hotkeys even if component is disabled (use with caution)
    /// </summary>
    [ContextMenu("Force Unblock Hotkeys")]
    public void ForceUnblockHotkeys()
    {
        // Clearing the flag stops later OnEnable calls from blocking again, until
        // ForceBlockHotkeys or ResetToOriginalState sets it back.
        shouldBlockWhenEnabled = false;
        UnblockHotkeys();
    }
    
    /// <summary>
    /// Reset to original ProcessInput state
    /// </summary>
    [ContextMenu("Reset to Original State")]
    public void ResetToOriginalState()
    {
        if (!isInitialized)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning("⚠️ NaninovelHotkeyBlocker: Not initialized yet!");
            }
            return;
        }
        
        if (inputManager != null)
        {
            inputManager.ProcessInput = originalProcessInputState;
            // This is the inverse of the restored input flag. For example, an original
            // ProcessInput of true gives hotkeysBlocked false.
            hotkeysBlocked = !originalProcessInputState;
            // Reset also re-arms blocking on the next enable, even if ForceUnblockHotkeys cleared
            // it earlier.
            shouldBlockWhenEnabled = true;
            
            if (enableDebugLogs)
            {
                Debug.Log($"🔄 NaninovelHotkeyBlocker: Reset to original state (ProcessInput: {originalProcessInputState})");
            }
        }
    }
    
    /// <summary>
    /// Get current ProcessInput state for debugging
    /// </summary>
    [ContextMenu("Log Current Status")]
    public void LogCurrentStatus()
    {
        if (!isInitialized)
        {
            // This warns even when debug logs are off, because it is an explicit status request.
            Debug.LogWarning("⚠️ NaninovelHotkeyBlocker: Not initialized yet!");
            return;
        }
        
        if (inputManager != null)
        {
            bool currentState = inputManager.ProcessInput;
            Debug.Log($"📊 NaninovelHotkeyBlocker Status:\n" +
                     $"  - Engine Ready: {Naninovel.Engine.Initialized}\n" +
                     $"  - Initialized: {isInitialized}\n" +
                     $"  - GameObject Active: {gameObject.activeInHierarchy}\n" +
                     $"  - Component Enabled: {enabled}\n" +
                     $"  - Should Block When Enabled: {shouldBlockWhenEnabled}\n" +
                     $"  - Current ProcessInput: {currentState}\n" +
                     $"  - Original ProcessInput: {originalProcessInputState}\n" +
                     $"  - Hotkeys Blocked: {hotkeysBlocked}");
        }
    }
    
    /// <summary>
    /// Unity calls OnDisable before OnDestroy, so by this point ProcessInput has already been set
    /// to true and is now overwritten with the original value.
    /// </summary>
    void OnDestroy()
    {
        // Restore original state when destroyed
        if (isInitialized && inputManager != null)
        {
            inputManager.ProcessInput = originalProcessInputState;
            
            if (enableDebugLogs)
            {
                Debug.Log("🔄 NaninovelHotkeyBlocker: Restored original ProcessInput state on destroy");
            }
        }
    }
    
    /// <summary>
    /// Check if the blocker is initialized
    /// </summary>
    public bool IsInitialized => isInitialized;
    
    /// <summary>
    /// Check if hotkeys are currently blocked
    /// </summary>
    public bool AreHotkeysBlocked => hotkeysBlocked;
    
    /// <summary>
    /// Check if Naninovel Engine is ready
    /// </summary>
    public bool IsEngineReady => Naninovel.Engine.Initialized;
}
