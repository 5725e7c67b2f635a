using System;
using System.Collections;
using Naninovel;
using Rewired;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.InputSystem;
using UnityEngine.UI;

/// <summary>
/// TEST SCRIPT: Block Naninovel 2 hotkeys when attached to GameObject
/// This script tries to disable/block Naninovel's built-in hotkeys like Auto, Skip, etc.
/// 
/// NEW: Automatically detects when a script is playing and blocks hotkeys during dialogue.
/// Uses NaninovelDialogueMonitor for real-time script execution detection.
/// 
/// ENHANCED: Integrated hotkey toggle functionality for direct GameObject control.
/// Combines Naninovel input blocking with direct object toggling in one component.
/// 
/// Attach this to any GameObject in your scene to test hotkey blocking functionality.
/// 
/// IMPORTANT: Make sure you have:
/// - ✅ Naninovel Engine initialized
/// - ✅ Either manually assign NaninovelDialogueMonitor OR enable "Auto Find Dialogue Monitor"
/// - ✅ "Enable Auto Blocking" checkbox is checked (default: ON)
/// - ✅ InputManager exists in Naninovel configuration
/// 
/// The script automatically blocks hotkeys when no script is playing and unblocks while a script is playing.
/// Use F12 to manually toggle, or configure Rewired actions for the target object toggle.
/// </summary>
public class NaninovelHotkeyBlockerTest : MonoBehaviour
{
    // Dialogue Monitor Integration
    [Tooltip("Automatically find dialogue monitor if not assigned")]
    [SerializeField] private bool autoFindDialogueMonitor = true;
    [Header("Dialogue Monitor Integration")]
    [Tooltip("Reference to the NaninovelDialogueMonitor component")]
    [SerializeField] private NaninovelDialogueMonitor dialogueMonitor;
    [Tooltip("Enable automatic hotkey blocking based on script state")]
    [SerializeField] private bool enableAutoBlocking = true;
    
    // Test Configuration
    [Tooltip("Test key to toggle hotkey blocking on/off")]
    [SerializeField] private KeyCode toggleKey = KeyCode.F12;
    [Header("Test Configuration")]
    [Tooltip("Manually block hotkeys when this component starts (overridden by auto-blocking)")]
    [SerializeField] private bool blockOnStart = false;
    [Tooltip("Enable debug logging for testing")]
    [SerializeField] private bool enableDebugLogs = true;
    
    // Integrated HotkeyToggle Configuration
    [Header("Integrated HotkeyToggle Settings")]
    [Tooltip("Enable the integrated hotkey toggle functionality")]
    [SerializeField] private bool enableHotkeyToggle = true;
    [Tooltip("The GameObject to toggle on/off. If null, will toggle this GameObject")]
    [SerializeField] private GameObject targetObject;
    [Tooltip("Start with the target object enabled")]
    [SerializeField] private bool startTargetEnabled = true;
    
    // Keyboard Toggle Configuration
    [Tooltip("Keyboard key to toggle the target object")]
    [SerializeField] private KeyCode toggleHotkey = KeyCode.Tab;
    [Header("Toggle Hotkey Configuration")]
    [Tooltip("Rewired Player ID (usually 0 for Player 1)")]
    [SerializeField] private int playerId = 0;
    [Tooltip("Rewired action name for gamepad input")]
    [SerializeField] private string gamepadToggleAction = "ToggleUI";
    [Tooltip("Rewired action name for keyboard input (when useRewiredForKeyboard is true)")]
    [SerializeField] private string keyboardToggleAction = "ToggleKeyboard";
    [Tooltip("Alternative keyboard key (optional)")]
    [SerializeField] private KeyCode alternativeToggleKey = KeyCode.None;
    [Tooltip("Use Rewired for keyboard input instead of Unity's Input system")]
    [SerializeField] private bool useRewiredForKeyboard = false;
    [Tooltip("Minimum time between toggles to prevent spam")]
    [SerializeField] private float toggleCooldown = 0.2f;
    
    // Audio Configuration
    [Header("Toggle Audio Feedback")]
    [Tooltip("Audio source for toggle sound effects")]
    [SerializeField] private AudioSource toggleAudioSource;
    [Tooltip("Sound to play when enabling the target object")]
    [SerializeField] private AudioClip enableSound;
    [Tooltip("Sound to play when disabling the target object")]
    [SerializeField] private AudioClip disableSound;
    
    // Visual Feedback Configuration
    [Header("Toggle Visual Feedback")]
    [Tooltip("Show visual indicator when target object state changes")]
    [SerializeField] private bool showToggleFeedback = true;
    [Tooltip("Duration to show visual feedback")]
    [SerializeField] private float feedbackDuration = 1.0f;
    
    // Test Results Display
    [Header("Current Status")]
    [Tooltip("Current state of hotkey blocking (read-only)")]
    [SerializeField] private bool hotkeysBlocked = false;
    [Tooltip("Whether Naninovel Engine is ready (read-only)")]
    [SerializeField] private bool engineReady = false;
    [Tooltip("Whether a script is currently playing (read-only)")]
    [SerializeField] private bool scriptCurrentlyPlaying = false;
    [Tooltip("Whether dialogue monitor is connected (read-only)")]
    [SerializeField] private bool dialogueMonitorConnected = false;
    
    // Toggle State Display
    [Header("Toggle Status (Read-Only)")]
    [Tooltip("Whether the target object is currently enabled")]
    [SerializeField] private bool targetObjectEnabled = false;
    [Tooltip("Whether toggle hotkeys can currently be used")]
    [SerializeField] private bool canToggle = true;
    [Tooltip("Whether Rewired is initialized for toggle functionality")]
    [SerializeField] private bool rewiredInitialized = false;
    
    // Internal References
    private IInputManager inputManager;
    private bool isInitialized = false;
    private bool originalProcessInputState = true;
    private bool lastScriptPlayingState = false;
    private bool autoStateApplied = false;
    private bool manualOverrideActive = false;
    
    // Toggle Functionality Internal State
    private Player rewiredPlayer;
    private float lastToggleTime = 0f;
    
    // Events for Integration
    public System.Action<bool> OnTargetToggled;
    
    // Visual Feedback Components
    private Canvas toggleFeedbackCanvas;
    private Text toggleFeedbackText;
    private float feedbackStartTime = 0f;
    private bool showingToggleFeedback = false;
    
    /// <summary>
    /// Start the test script - called when the GameObject starts
    /// </summary>
    void Start()
    {
        if (enableDebugLogs)
        {
            Debug.Log("🧪 NaninovelHotkeyBlockerTest: Starting initialization...");
        }
        
        // Set up dialogue monitor if auto-finding is enabled
        SetupDialogueMonitor();
        
        // Initialize hotkey toggle functionality
        InitializeHotkeyToggle();
        
        // Try to get the Naninovel Engine
        StartCoroutine(InitializeWithEngine());
    }
    
    /// <summary>
    /// Update method to handle toggle key press and process toggle input
    /// </summary>
    void Update()
    {
        // Handle test key toggle (legacy F12 functionality)
        if (Input.GetKeyDown(toggleKey))
        {
            ToggleHotkeyBlocking();
        }
        
        // Process integrated hotkey toggle input
        if (enableHotkeyToggle)
        {
            CheckForToggleInput();
        }
        
        // Update engine ready status
        engineReady = Engine.Initialized;
        
        // Update toggle status
        UpdateToggleStatus();
        
        // Update visual feedback
        if (showingToggleFeedback)
        {
            UpdateToggleVisualFeedback();
        }
        
        // Monitor script state for auto-blocking (only if initialized and auto-blocking enabled)
        if (enableAutoBlocking && !manualOverrideActive) // Don't interfere with manual tests
        {
            MonitorDialogueState();
        }
    }
    
    /// <summary>
    /// Coroutine to initialize with Naninovel Engine
    /// </summary>
    private IEnumerator InitializeWithEngine()
    {
        // Wait for Naninovel Engine to be ready
        while (!Engine.Initialized)
        {
            if (enableDebugLogs)
            {
                Debug.Log("🧪 NaninovelHotkeyBlockerTest: Waiting for Naninovel Engine...");
            }
            yield return new WaitForSeconds(0.5f);
        }
        
        // Get the input manager service
        try
        {
            inputManager = Engine.GetService<IInputManager>();
            if (inputManager != null)
            {
                // Store original state
                originalProcessInputState = inputManager.ProcessInput;
                
                // Set only after the input manager is found; every manual context-menu action and
                // MonitorDialogueState return early until then.
                isInitialized = true;
                
                if (enableDebugLogs)
                {
                    Debug.Log($"✅ NaninovelHotkeyBlockerTest: Successfully initialized! Original ProcessInput state: {originalProcessInputState}");
                }
                
                // Optional: Block hotkeys immediately if configured (overridden by auto-blocking)
                if (blockOnStart && !enableAutoBlocking)
                {
                    BlockAllHotkeys();
                }
                
                // List available input samplers for debugging
                LogCurrentHotkeys();
                
                // Initialize auto-blocking based on current script state
                if (enableAutoBlocking)
                {
                    InitializeAutoBlocking();
                }
            }
            else
            {
                Debug.LogError("❌ NaninovelHotkeyBlockerTest: Failed to get InputManager service!");
            }
        }
        catch (Exception ex)
        {
            Debug.LogError($"❌ NaninovelHotkeyBlockerTest: Exception during initialization: {ex.Message}");
        }
    }
    
    /// <summary>
    /// Set up dialogue monitor integration
    /// </summary>
    private void SetupDialogueMonitor()
    {
        if (dialogueMonitor == null && autoFindDialogueMonitor)
        {
            dialogueMonitor = FindObjectOfType<NaninovelDialogueMonitor>();
            if (dialogueMonitor != null)
            {
                if (enableDebugLogs)
                {
                    Debug.Log("✅ NaninovelHotkeyBlockerTest: Automatically found dialogue monitor");
                }
            }
            else
            {
                if (enableDebugLogs)
                {
                    Debug.LogWarning("⚠️ NaninovelHotkeyBlockerTest: Could not find NaninovelDialogueMonitor in scene");
                }
            }
        }
        
        // Update connection status
        dialogueMonitorConnected = dialogueMonitor != null;
    }
    
    /// <summary>
    /// Initialize automatic blocking state based on current script
    /// </summary>
    private void InitializeAutoBlocking()
    {
        if (dialogueMonitor == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning("⚠️ NaninovelHotkeyBlockerTest: Auto-blocking enabled but no dialogue monitor found!");
            }
            return;
        }
        
        // Check initial state
        MonitorDialogueState();
        
        if (enableDebugLogs)
        {
            Debug.Log("✅ NaninovelHotkeyBlockerTest: Auto-blocking system initialized");
        }
    }
    
    /// <summary>
    /// Monitor dialogue monitor state and update hotkey blocking accordingly
    /// This is the core of the automatic script detection system
    /// </summary>
    private void MonitorDialogueState()
    {
        if (!isInitialized || dialogueMonitor == null || !dialogueMonitor.IsInitialized)
        {
            // Reports not playing but leaves hotkeysBlocked and ProcessInput untouched, so nothing
            // is blocked before the engine and monitor are ready.
            scriptCurrentlyPlaying = false;
            return;
        }
        
        // Smart script execution detection: Playing OR WaitingForInput
        // This handles all cases including dialogue with modifiers (@)
        NaninovelDialogueMonitor.DialogueState state = dialogueMonitor.CurrentState;
        // WaitingForInput counts as playing, so a line waiting on a click still leaves hotkeys
        // unblocked; only when both flags are false does blocking start.
        bool currentScriptPlaying = state.Playing || state.WaitingForInput;
        
        // Update status display
        scriptCurrentlyPlaying = currentScriptPlaying;
        
        // Debug: Log state changes
        if (enableDebugLogs && currentScriptPlaying != lastScriptPlayingState)
        {
            Debug.Log($"🔍 Script state change detected:\n" +
                $"  - Playing: {state.Playing}\n" +
                $"  - WaitingForInput: {state.WaitingForInput}\n" +
                $"  - ScriptName: {state.PlayedScriptName}\n" +
                $"  - Computed scriptPlaying: {currentScriptPlaying}");
        }
        
        // Check if script state changed
        if (!autoStateApplied || currentScriptPlaying != lastScriptPlayingState)
        {
            autoStateApplied = true;
            lastScriptPlayingState = currentScriptPlaying;
            
            if (currentScriptPlaying)
            {
                // Script is playing - unblock hotkeys
                UnblockHotkeysInternal("Script started playing");
            }
            else
            {
                // No script playing - block hotkeys
                BlockHotkeysInternal("No script playing");
            }
        }
    }
    
    /// <summary>
    /// Initialize hotkey toggle functionality
    /// </summary>
    private void InitializeHotkeyToggle()
    {
        if (!enableHotkeyToggle)
            return;
            
        // Set target object (this GameObject if not specified)
        if (targetObject == null)
        {
            // Falling back to this GameObject means toggling it off deactivates this component
            // too, which stops Update and so the toggle input that would turn it back on.
            targetObject = gameObject;
        }
        
        // Initialize Rewired for keyboard actions
        InitializeRewiredForToggle();
        
        // Set initial state
        SetTargetObjectState(startTargetEnabled);
        
        // Set up visual feedback if enabled
        if (showToggleFeedback)
        {
            // The canvas is a child of this object, so it is hidden whenever this object is
            // inactive.
            CreateToggleVisualFeedback();
        }
        
        // Set up audio if needed
        if (toggleAudioSource == null)
        {
            toggleAudioSource = GetComponent<AudioSource>();
        }
        
        // Configure AudioMixerGroup like other hotkeys
        if (toggleAudioSource != null)
        {
            AudioMixerGroup sfxMixerGroup = null;
            
            // Try to get mixer group from AudioSettingsBootstrapper
            if (AudioSettingsBootstrapper.Instance != null)
            {
                sfxMixerGroup = AudioSettingsBootstrapper.Instance.GetSFXMixerGroup();
            }
            
            // Fallback to SoundManager if AudioSettingsBootstrapper not available
            if (sfxMixerGroup == null && SoundManager.Instance != null)
            {
                sfxMixerGroup = SoundManager.Instance.GetMixerGroupForCategory(AudioEnums.SoundCategory.SFX);
            }
            
            if (sfxMixerGroup != null)
            {
                toggleAudioSource.outputAudioMixerGroup = sfxMixerGroup;
            }
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"🎮 NaninovelHotkeyBlockerTest: HotkeyToggle initialized - Target: {targetObject.name}, Keyboard: {toggleHotkey}, Gamepad Action: {gamepadToggleAction}");
        }
    }
    
    /// <summary>
    /// Initialize Rewired for toggle functionality
    /// </summary>
    private void InitializeRewiredForToggle()
    {
        try
        {
            // Get the Rewired player
            rewiredPlayer = ReInput.players.GetPlayer(playerId);
            
            if (rewiredPlayer != null)
            {
                rewiredInitialized = true;
                
                if (enableDebugLogs)
                {
                    Debug.Log($"🎮 NaninovelHotkeyBlockerTest: Rewired player {playerId} initialized for toggle functionality");
                }
            }
            else
            {
                Debug.LogWarning($"🎮 NaninovelHotkeyBlockerTest: Failed to get Rewired player with ID {playerId}");
            }
        }
        catch (Exception ex)
        {
            Debug.LogError($"🎮 NaninovelHotkeyBlockerTest: Rewired initialization failed: {ex.Message}");
        }
    }
    
    /// <summary>
    /// Check for input using both keyboard and gamepad
    /// </summary>
    private void CheckForToggleInput()
    {
        bool input = false;
        
        // Check keyboard input
        if (useRewiredForKeyboard && rewiredInitialized)
        {
            // Use Rewired for keyboard
            if (!string.IsNullOrEmpty(keyboardToggleAction))
            {
                // Rewired calls made here are not wrapped in try and catch, unlike the gamepad
                // check below, so an exception will propagate.
                input = rewiredPlayer.GetButtonDown(keyboardToggleAction);
            }
        }
        else
        {
            // Use Unity's Input system for keyboard
            input = Input.GetKeyDown(toggleHotkey);
            
            // Check alternative keyboard key
            if (!input && alternativeToggleKey != KeyCode.None)
            {
                input = Input.GetKeyDown(alternativeToggleKey);
            }
        }
        
        // Check gamepad input via Rewired (this is the main method for gamepad)
        if (!input && rewiredInitialized && !string.IsNullOrEmpty(gamepadToggleAction))
        {
            try
            {
                input = rewiredPlayer.GetButtonDown(gamepadToggleAction);
            }
            catch (Exception ex)
            {
                if (enableDebugLogs)
                {
                    Debug.LogWarning($"🎮 NaninovelHotkeyBlockerTest: Error checking gamepad action '{gamepadToggleAction}': {ex.Message}");
                }
            }
        }
        
        // Process the input
        if (input)
        {
            TryToggleTarget();
        }
    }
    
    /// <summary>
    /// Attempt to toggle the target object
    /// </summary>
    public void TryToggleTarget()
    {
        // Check cooldown
        if (Time.time - lastToggleTime < toggleCooldown)
        {
            if (enableDebugLogs)
            {
                Debug.Log("🎮 NaninovelHotkeyBlockerTest: Toggle blocked - cooldown active");
            }
            return;
        }
        
        // Check if input system allows toggling
        if (hotkeysBlocked)
        {
            if (enableDebugLogs)
            {
                Debug.Log("🎮 NaninovelHotkeyBlockerTest: Toggle blocked - Naninovel hotkeys are currently blocked");
            }
            return;
        }
        
        // Perform toggle
        bool newState = !targetObject.activeInHierarchy;
        SetTargetObjectState(newState);
        
        lastToggleTime = Time.time;
        
        if (enableDebugLogs)
        {
            Debug.Log($"🎮 NaninovelHotkeyBlockerTest: Toggled {targetObject.name} to {(newState ? "ENABLED" : "DISABLED")}");
        }
    }
    
    /// <summary>
    /// Set the target object's active state with effects
    /// </summary>
    private void SetTargetObjectState(bool enabled)
    {
        if (targetObject == null)
            return;
            
        // The sound, the on-screen note and the event fire only on a real change; setting the same
        // state again only updates the status field.
        bool wasEnabled = targetObject.activeInHierarchy;
        targetObject.SetActive(enabled);
        targetObjectEnabled = enabled;
        
        // Play audio feedback if state actually changed
        if (wasEnabled != enabled)
        {
            PlayToggleSound(enabled);
            
            if (showToggleFeedback)
            {
                ShowToggleFeedback(enabled ? "ENABLED" : "DISABLED");
            }
            
            // Invoke integration event
            OnTargetToggled?.Invoke(enabled);
        }
    }
    
    /// <summary>
    /// Play audio feedback for toggle
    /// </summary>
    private void PlayToggleSound(bool enabled)
    {
        if (toggleAudioSource == null)
            return;
            
        AudioClip clipToPlay = enabled ? enableSound : disableSound;
        if (clipToPlay != null)
        {
            toggleAudioSource.PlayOneShot(clipToPlay);
        }
    }
    
    /// <summary>
    /// Create visual feedback UI for toggle state
    /// </summary>
    private void CreateToggleVisualFeedback()
    {
        // Create Canvas for feedback
        GameObject canvasGO = new GameObject("ToggleFeedbackCanvas");
        canvasGO.transform.SetParent(transform, false);
        
        toggleFeedbackCanvas = canvasGO.AddComponent<Canvas>();
        toggleFeedbackCanvas.renderMode = RenderMode.ScreenSpaceOverlay;
        // A high sort order keeps the note drawn above other overlay canvases with lower order.
        toggleFeedbackCanvas.sortingOrder = 1000;
        
        // Add CanvasScaler
        canvasGO.AddComponent<CanvasScaler>();
        canvasGO.AddComponent<GraphicRaycaster>();
        
        // Create text object
        GameObject textGO = new GameObject("FeedbackText");
        textGO.transform.SetParent(canvasGO.transform, false);
        
        toggleFeedbackText = textGO.AddComponent<Text>();
        toggleFeedbackText.text = "";
        toggleFeedbackText.font = Resources.GetBuiltinResource<Font>("Arial.ttf");
        toggleFeedbackText.fontSize = 24;
        toggleFeedbackText.alignment = TextAnchor.MiddleCenter;
        toggleFeedbackText.color = Color.white;
        
        // Add outline
        Outline outline = textGO.AddComponent<Outline>();
        outline.effectColor = Color.black;
        outline.effectDistance = new Vector2(2, 2);
        
        // Position text
        RectTransform textRT = toggleFeedbackText.GetComponent<RectTransform>();
        // Anchored at 80 % of the screen height, centred horizontally, in a 300 by 50 box.
        textRT.anchorMin = new Vector2(0.5f, 0.8f);
        textRT.anchorMax = new Vector2(0.5f, 0.8f);
        textRT.pivot = new Vector2(0.5f, 0.5f);
        textRT.sizeDelta = new Vector2(300, 50);
        
        // Initially hidden
        toggleFeedbackCanvas.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Show visual feedback message
    /// </summary>
    private void ShowToggleFeedback(string message)
    {
        if (toggleFeedbackText == null)
            return;
            
        toggleFeedbackText.text = $"{targetObject.name}: {message}";
        toggleFeedbackCanvas.gameObject.SetActive(true);
        feedbackStartTime = Time.time;
        showingToggleFeedback = true;
        
        // Set initial alpha
        Color color = toggleFeedbackText.color;
        color.a = 1.0f;
        toggleFeedbackText.color = color;
    }
    
    /// <summary>
    /// Update visual feedback fade
    /// </summary>
    private void UpdateToggleVisualFeedback()
    {
        if (!showingToggleFeedback)
            return;
            
        float elapsed = Time.time - feedbackStartTime;
        if (elapsed >= feedbackDuration)
        {
            toggleFeedbackCanvas.gameObject.SetActive(false);
            showingToggleFeedback = false;
            return;
        }
        
        // Fade out
        float alpha = 1.0f - (elapsed / feedbackDuration);
        Color color = toggleFeedbackText.color;
        color.a = alpha;
        toggleFeedbackText.color = color;
    }
    
    /// <summary>
    /// Update toggle status for read-only display
    /// </summary>
    private void UpdateToggleStatus()
    {
        if (enableHotkeyToggle)
        {
            targetObjectEnabled = targetObject != null && targetObject.activeInHierarchy;
            // Display only: TryToggleTarget does its own checks and does not read this.
            canToggle = !hotkeysBlocked && (Time.time - lastToggleTime >= toggleCooldown);
        }
    }
    
    /// <summary>
    /// Block hotkeys with a specific reason (used for automatic blocking)
    /// </summary>
    private void BlockHotkeysInternal(string reason)
    {
        if (inputManager != null)
        {
            inputManager.ProcessInput = false;
            hotkeysBlocked = true;
            
            if (enableDebugLogs)
            {
                Debug.Log($"🔒 NaninovelHotkeyBlockerTest: Auto-blocked hotkeys - {reason}");
            }
        }
    }
    
    /// <summary>
    /// Unblock hotkeys with a specific reason (used for automatic unblocking)
    /// </summary>
    private void UnblockHotkeysInternal(string reason)
    {
        if (inputManager != null)
        {
            inputManager.ProcessInput = true;
            hotkeysBlocked = false;
            
            if (enableDebugLogs)
            {
                Debug.Log($"🔓 NaninovelHotkeyBlockerTest: Auto-unblocked hotkeys - {reason}");
            }
        }
    }
    
    /// <summary>
    /// Block all Naninovel input - manual override
    /// </summary>
    [ContextMenu("Block All Hotkeys")]
    public void BlockAllHotkeys()
    {
        if (!isInitialized)
        {
            Debug.LogWarning("⚠️ NaninovelHotkeyBlockerTest: Not initialized yet!");
            return;
        }
        
        if (inputManager != null)
        {
            // Set ProcessInput to false (blocks new input but keeps samplers enabled)
            inputManager.ProcessInput = false;
            hotkeysBlocked = true;
            // Also set on a manual unblock, so any manual action pauses the automatic switching.
            manualOverrideActive = true; // Mark as manual override
            
            if (enableDebugLogs)
            {
                Debug.Log("🔒 NaninovelHotkeyBlockerTest: Manual BLOCK - All Naninovel hotkeys BLOCKED!");
            }
        }
    }
    
    /// <summary>
    /// Unblock all Naninovel input - manual override
    /// </summary>
    [ContextMenu("Unblock All Hotkeys")]
    public void UnblockAllHotkeys()
    {
        if (!isInitialized)
        {
            Debug.LogWarning("⚠️ NaninovelHotkeyBlockerTest: Not initialized yet!");
            return;
        }
        
        if (inputManager != null)
        {
            // Allow input again
            inputManager.ProcessInput = true;
            hotkeysBlocked = false;
            manualOverrideActive = true; // Mark as manual override
            
            if (enableDebugLogs)
            {
                Debug.Log("🔓 NaninovelHotkeyBlockerTest: Manual UNBLOCK - All Naninovel hotkeys UNBLOCKED!");
            }
        }
    }
    
    /// <summary>
    /// Toggle hotkey blocking on/off - manual override
    /// </summary>
    [ContextMenu("Toggle Hotkey Blocking")]
    public void ToggleHotkeyBlocking()
    {
        if (!isInitialized)
        {
            Debug.LogWarning("⚠️ NaninovelHotkeyBlockerTest: Not initialized yet!");
            return;
        }
        
        if (hotkeysBlocked)
        {
            UnblockAllHotkeys();
        }
        else
        {
            BlockAllHotkeys();
        }
    }
    
    /// <summary>
    /// Reset to automatic blocking mode
    /// </summary>
    [ContextMenu("Reset to Auto Mode")]
    public void ResetToAutoMode()
    {
        if (!isInitialized)
        {
            Debug.LogWarning("⚠️ NaninovelHotkeyBlockerTest: Not initialized yet!");
            return;
        }
        
        manualOverrideActive = false;
        if (enableAutoBlocking)
        {
            // Applies at once only if the script state differs from the last recorded one;
            // otherwise the current manual state stays until the next change.
            MonitorDialogueState(); // Immediately apply auto-blocking
            
            if (enableDebugLogs)
            {
                Debug.Log("🔄 NaninovelHotkeyBlockerTest: Reset to auto-blocking mode");
            }
        }
        else
        {
            if (enableDebugLogs)
            {
                Debug.Log("🔄 NaninovelHotkeyBlockerTest: Manual override cleared (auto-blocking disabled)");
            }
        }
    }
    
    /// <summary>
    /// Reset hotkeys to their original state
    /// </summary>
    [ContextMenu("Reset to Original State")]
    public void ResetToOriginalState()
    {
        if (!isInitialized)
        {
            Debug.LogWarning("⚠️ NaninovelHotkeyBlockerTest: Not initialized yet!");
            return;
        }
        
        if (inputManager != null)
        {
            inputManager.ProcessInput = originalProcessInputState;
            // Restores the engine's original value and also drops the manual override.
            // lastScriptPlayingState is kept, so auto mode will only act again on the next change
            // of script state.
            hotkeysBlocked = !originalProcessInputState;
            manualOverrideActive = false; // Clear manual override
            
            if (enableDebugLogs)
            {
                Debug.Log($"🔄 NaninovelHotkeyBlockerTest: Reset to original state (ProcessInput: {originalProcessInputState})");
            }
        }
    }
    
    /// <summary>
    /// Log current status for debugging
    /// </summary>
    [ContextMenu("Log Current Status")]
    public void LogCurrentStatus()
    {
        if (!isInitialized)
        {
            Debug.LogWarning("⚠️ NaninovelHotkeyBlockerTest: Not initialized yet!");
            return;
        }
        
        if (inputManager != null)
        {
            bool currentProcessInput = inputManager.ProcessInput;
            Debug.Log($"📊 NaninovelHotkeyBlockerTest Status:\n" +
                $"  - Engine Ready: {Engine.Initialized}\n" +
                $"  - Initialized: {isInitialized}\n" +
                $"  - Dialogue Monitor Connected: {dialogueMonitorConnected}\n" +
                $"  - Script Currently Playing: {scriptCurrentlyPlaying}\n" +
                $"  - Auto-Blocking Enabled: {enableAutoBlocking}\n" +
                $"  - Manual Override Active: {manualOverrideActive}\n" +
                $"  - Current ProcessInput: {currentProcessInput}\n" +
                $"  - Original ProcessInput: {originalProcessInputState}\n" +
                $"  - Hotkeys Blocked: {hotkeysBlocked}\n" +
                $"  - Toggle Key: {toggleKey}\n" +
                $"\n🎮 Integrated HotkeyToggle Status:\n" +
                $"  - Toggle Enabled: {enableHotkeyToggle}\n" +
                $"  - Target Object: {(targetObject != null ? targetObject.name : "NULL")}\n" +
                $"  - Target Object Enabled: {targetObjectEnabled}\n" +
                $"  - Can Toggle: {canToggle}\n" +
                $"  - Rewired Initialized: {rewiredInitialized}\n" +
                $"  - Toggle Hotkey: {toggleHotkey}\n" +
                $"  - Alt Toggle Key: {alternativeToggleKey}\n" +
                $"  - Gamepad Action: {gamepadToggleAction}\n" +
                $"  - Time Since Last Toggle: {Time.time - lastToggleTime:F2}s");
        }
    }
    
    /// <summary>
    /// Debug method to list available hotkey samplers
    /// </summary>
    private void LogCurrentHotkeys()
    {
        if (!enableDebugLogs)
            return;
            
        // A fixed list for reference only; it is not read from the engine's bindings.
        Debug.Log("🎮 Available Naninovel Hotkeys:\n" +
            "  - AutoPlay: A key\n" +
            "  - Skip: Ctrl keys\n" +
            "  - ToggleSkip: Tab key\n" +
            "  - Continue: Enter/Return keys\n" +
            "  - Pause: Backspace key\n" +
            "  - ToggleUI: Space key\n" +
            "  - ShowBacklog: L key\n" +
            "  - ToggleConsole: Tilde (~) key");
    }
    
    /// <summary>
    /// Test method to try individual sampler control
    /// </summary>
    [ContextMenu("Test Individual Samplers")]
    public void TestIndividualSamplers()
    {
        if (!isInitialized)
        {
            Debug.LogWarning("⚠️ NaninovelHotkeyBlockerTest: Not initialized yet!");
            return;
        }
        
        // Common hotkey samplers in Naninovel
        string[] hotkeyNames = {
            "AutoPlay", "Skip", "ToggleSkip", "Continue", 
            "Pause", "ToggleUI", "ShowBacklog"
        };
        
        Debug.Log("🔍 Testing individual input samplers:");
        
        foreach (string hotkeyName in hotkeyNames)
        {
            // Any names missing from the engine are reported as not found, not thrown.
            var sampler = inputManager.GetSampler(hotkeyName);
            if (sampler != null)
            {
                bool isSampling = inputManager.IsSampling(hotkeyName);
                Debug.Log($"  - {hotkeyName}: Enabled={sampler.Enabled}, Sampling={isSampling}");
            }
            else
            {
                Debug.Log($"  - {hotkeyName}: [NOT FOUND]");
            }
        }
    }
    
    /// <summary>
    /// Test the toggle functionality manually
    /// </summary>
    [ContextMenu("Test Toggle Target")]
    public void TestToggleTarget()
    {
        TryToggleTarget();
    }
    
    /// <summary>
    /// Force enable target object (bypasses blocking checks)
    /// </summary>
    [ContextMenu("Force Enable Target")]
    public void ForceEnableTarget()
    {
        if (targetObject != null)
        {
            SetTargetObjectState(true);
            if (enableDebugLogs)
            {
                Debug.Log($"🎮 NaninovelHotkeyBlockerTest: Force enabled {targetObject.name}");
            }
        }
    }
    
    /// <summary>
    /// Force disable target object (bypasses blocking checks)
    /// </summary>
    [ContextMenu("Force Disable Target")]
    public void ForceDisableTarget()
    {
        if (targetObject != null)
        {
            SetTargetObjectState(false);
            if (enableDebugLogs)
            {
                Debug.Log($"🎮 NaninovelHotkeyBlockerTest: Force disabled {targetObject.name}");
            }
        }
    }
    
    /// <summary>
    /// Clean up when component is destroyed
    /// </summary>
    void OnDestroy()
    {
        // Restore original state when destroyed
        if (isInitialized && inputManager != null)
        {
            inputManager.ProcessInput = originalProcessInputState;
            
            if (enableDebugLogs)
            {
                Debug.Log("🔄 NaninovelHotkeyBlockerTest: Restored original ProcessInput state on destroy");
            }
        }
        
        // Clean up event connections
        OnTargetToggled = null;
    }
    
    /// <summary>
    /// Public properties to check blocking and initialization status
    /// </summary>
    public bool IsInitialized => isInitialized;
    public bool AreHotkeysBlocked => hotkeysBlocked;
    public bool IsEngineReady => Engine.Initialized;
    public bool IsScriptCurrentlyPlaying => scriptCurrentlyPlaying;
    public bool IsDialogueMonitorConnected => dialogueMonitorConnected;
    public bool IsAutoBlockingEnabled => enableAutoBlocking;
    public bool IsManualOverrideActive => manualOverrideActive;
    
    /// <summary>
    /// Public properties for integrated hotkey toggle status
    /// </summary>
    public bool IsHotkeyToggleEnabled => enableHotkeyToggle;
    public GameObject TargetObject => targetObject;
    public bool IsTargetObjectEnabled => targetObjectEnabled;
    public bool CanToggleTarget => canToggle;
    public bool IsRewiredInitializedForToggle => rewiredInitialized;
}
