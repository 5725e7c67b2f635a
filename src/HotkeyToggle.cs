/*
 * Turns a target GameObject on and off from a Unity key, a Rewired keyboard action or a Rewired
 * gamepad action. Start runs InitializeComponent once: it resolves the target, the Rewired player,
 * the start state, an overlay feedback label and the SFX mixer routing. After that, each Update
 * polls input, refreshes the read-only status fields and fades the label. Input goes to TryToggle,
 * which checks an unscaled-time cooldown and a selectable condition. It then flips the target
 * through SetTargetState, the only place that plays sounds, shows the label and raises OnToggled,
 * and only when the active state really changes.
 */
using UnityEngine;
using Rewired;
using System;

/// <summary>
/// Toggles any GameObject on/off using a keyboard hotkey or Rewired action.
/// 
/// SETUP:
/// 1. Attach this script to any GameObject (can be the target itself)
/// 2. Set the target GameObject to toggle
/// 3. Configure the keyboard hotkey or Rewired action name
/// 4. Optionally add audio feedback
/// 
/// REWIRED ACTION SETUP (for Gamepad):
/// 1. Open Rewired Input Manager
/// 2. Create an action (e.g., "ToggleUI") with the appropriate category
/// 3. Bind your gamepad buttons to that action
/// 4. Enter the action name in the inspector
/// </summary>
public class HotkeyToggle : MonoBehaviour
{
    /// <summary>
    /// When left empty, this is replaced by this GameObject during initialization, before the start
    /// state is applied.
    /// </summary>
    [Header("Target Settings")]
    [Tooltip("The GameObject to toggle on/off. If null, will toggle this GameObject")]
    [SerializeField] private GameObject targetObject;
    /// <summary>
    /// Applied through SetTargetState at Start. If it differs from the target's current hierarchy
    /// state, sound and OnToggled fire at startup.
    /// </summary>
    [Tooltip("Start with the target object enabled")]
    [SerializeField] private bool startEnabled = true;
    
    /// <summary>
    /// Read with Input.GetKeyDown whenever Rewired keyboard mode is off or Rewired failed to
    /// initialize.
    /// </summary>
    [Header("Hotkey Configuration")]
    [Tooltip("Keyboard key to toggle the object")]
    [SerializeField] private KeyCode keyboardHotkey = KeyCode.Tab;
    
    // Gamepad: Case-sensitive, copy/paste the EXACT name from Rewired Input Manager. Check for typos.
    [Tooltip("Rewired action name for gamepad input (configure this in Rewired Input Manager)")]
    [SerializeField] private string gamepadActionName = "ToggleUI";
    
    // Keyboard: Same rules as above
    [Tooltip("Rewired action name for keyboard input (when useRewiredForKeyboard is true)")]
    [SerializeField] private string keyboardActionName = "ToggleKeyboard";
    
    /// <summary>
    /// Passed to ReInput.players.GetPlayer once at Start, so changing it at runtime has no effect.
    /// </summary>
    [Header("Rewired Settings")]
    [Tooltip("Rewired Player ID (usually 0 for Player 1)")]
    [SerializeField] private int playerId = 0;
    /// <summary>
    /// KeyCode.None turns this off; otherwise it is checked exactly like the main hotkey.
    /// </summary>
    [Tooltip("Alternative keyboard key (optional)")]
    [SerializeField] private KeyCode alternativeKey = KeyCode.None;
    /// <summary>
    /// Takes effect only when rewiredInitialized is true; otherwise input quietly falls back to
    /// keyboardHotkey.
    /// </summary>
    [Tooltip("Use Rewired for keyboard input instead of Unity's Input system")]
    [SerializeField] private bool useRewiredForKeyboard = false;
    
    /// <summary>
    /// Compared against Time.unscaledTime, so it keeps counting while timeScale is 0. With 0.2, a
    /// toggle at 5.0s blocks a press at 5.1s but allows one at 5.2s.
    /// </summary>
    [Header("Toggle Settings")]
    [Tooltip("Minimum time between toggles to prevent spam")]
    [SerializeField] private float toggleCooldown = 0.2f;
    /// <summary>
    /// Checked by CanToggleNow for TryToggle and for the canToggle status. ForceEnable and
    /// ForceDisable ignore it.
    /// </summary>
    [Tooltip("Allow toggling only when this condition is met")]
    [SerializeField] private ToggleCondition toggleCondition = ToggleCondition.Always;
    
    /// <summary>
    /// Read only at Start to decide whether to build the label. Enabling it later shows nothing,
    /// because feedbackText stays null.
    /// </summary>
    [Header("Visual Feedback")]
    [Tooltip("Show visual indicator when object state changes")]
    [SerializeField] private bool showVisualFeedback = true;
    /// <summary>
    /// Measured with scaled Time.time, unlike the cooldown.
    /// </summary>
    [Tooltip("Duration to show visual feedback")]
    [SerializeField] private float feedbackDuration = 1f;
    
    /// <summary>
    /// If empty, looked up on this GameObject at Start, after the start state has already been
    /// applied.
    /// </summary>
    [Header("Audio Feedback")]
    [Tooltip("Audio source for toggle sound effects")]
    [SerializeField] private AudioSource audioSource;
    [Tooltip("Sound to play when enabling the object")]
    [SerializeField] private AudioClip enableSound;
    [Tooltip("Sound to play when disabling the object")]
    [SerializeField] private AudioClip disableSound;
    
    [Header("Debug Settings")]
    [Tooltip("Enable debug logging")]
    [SerializeField] private bool enableDebugLogs = false;
    
    [Header("Status (Read-Only)")]
    [SerializeField] private bool isTargetEnabled;
    [SerializeField] private bool canToggle = true;
    /// <summary>
    /// Set true only when GetPlayer returns a player, and it guards every Rewired read below.
    /// </summary>
    [SerializeField] private bool rewiredInitialized;
    
    // Private variables
    private Player rewiredPlayer;
    /// <summary>
    /// Starts at 0, so any toggle before unscaled time reaches toggleCooldown is blocked.
    /// </summary>
    private float lastToggleTime;
    /// <summary>
    /// Keeps Update idle until InitializeComponent has finished.
    /// </summary>
    private bool isInitialized;
    
    // Visual feedback
    private Canvas feedbackCanvas;
    private UnityEngine.UI.Text feedbackText;
    private float feedbackStartTime;
    private bool showingFeedback;
    
    // Events for external systems
    public System.Action<bool> OnToggled;
    /// <summary>
    /// Consulted only under CustomCondition. With no delegate assigned, toggling is allowed.
    /// </summary>
    public System.Func<bool> CustomToggleCondition;

    /// <summary>
    /// Condition required for toggling to be allowed.
    /// </summary>
    public enum ToggleCondition
    {
        Always,
        /// <summary>
        /// Paused means Time.timeScale exactly 0; slow motion such as 0.5 counts as not paused.
        /// </summary>
        WhenGameIsPaused,
        WhenGameIsNotPaused,
        CustomCondition
    }
    
    // Public properties
    public GameObject TargetObject => targetObject;
    public bool IsTargetEnabled => isTargetEnabled;
    public bool CanToggle => canToggle;
    public bool IsRewiredInitialized => rewiredInitialized;
    
    private void Start()
    {
        InitializeComponent();
    }
    
    private void Update()
    {
        if (!isInitialized) return;
        
        // Check for toggle input
        CheckForToggleInput();
        
        // Update status
        UpdateStatus();
        
        // Handle visual feedback fade
        UpdateVisualFeedback();
    }
    
    /// <summary>
    /// The order matters. The label is created and a missing audioSource is looked up only after
    /// SetTargetState, so the startup change shows no text and sounds only if a source was assigned
    /// in the inspector. Mixer routing prefers the bootstrapper's SFX group, falls back to
    /// SoundManager's SFX category, and otherwise leaves the source's output unchanged.
    /// </summary>
    private void InitializeComponent()
    {
        // Set default target if none assigned
        if (targetObject == null)
        {
            targetObject = gameObject;
        }
        
        // Initialize Rewired
        InitializeRewired();
        
        // Set initial state
        SetTargetState(startEnabled);
        
        // Setup visual feedback
        if (showVisualFeedback)
        {
            CreateVisualFeedback();
        }
        
        // Setup audio
        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
        }

        if (audioSource != null)
        {
            var sfxMixerGroup = AudioSettingsBootstrapper.Instance != null
                ? AudioSettingsBootstrapper.Instance.GetSFXMixerGroup()
                : null;

            if (sfxMixerGroup == null && SoundManager.Instance != null)
            {
                sfxMixerGroup = SoundManager.Instance.GetMixerGroupForCategory(AudioEnums.SoundCategory.SFX);
            }

            if (sfxMixerGroup != null)
            {
                audioSource.outputAudioMixerGroup = sfxMixerGroup;
            }
        }
        
        isInitialized = true;
        
        if (enableDebugLogs)
        {
            Debug.Log($"[HotkeyToggle] Initialized - Target: {targetObject.name}, Keyboard: {keyboardHotkey}, Gamepad Action: {gamepadActionName}");
        }
    }
    
    /// <summary>
    /// A null player logs a warning even with debug logs off. An exception is logged as an error.
    /// In both cases rewiredInitialized stays false, so input uses Unity keys only.
    /// </summary>
    private void InitializeRewired()
    {
        try
        {
            rewiredPlayer = ReInput.players.GetPlayer(playerId);
            if (rewiredPlayer != null)
            {
                rewiredInitialized = true;
                if (enableDebugLogs)
                {
                    Debug.Log($"[HotkeyToggle] Rewired player {playerId} initialized successfully");
                }
            }
            else
            {
                Debug.LogWarning($"[HotkeyToggle] Failed to get Rewired player with ID {playerId}");
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError($"[HotkeyToggle] Rewired initialization failed: {e.Message}");
        }
    }
    
    /// <summary>
    /// The keyboard source is tried first, and the gamepad action is read only when it didn't fire,
    /// so one frame triggers at most one TryToggle.
    /// </summary>
    private void CheckForToggleInput()
    {
        bool keyPressed = false;
        
        // Check keyboard hotkey
        if (useRewiredForKeyboard && rewiredInitialized)
        {
            // Use Rewired for keyboard input (if configured)
            if (!string.IsNullOrEmpty(keyboardActionName))
            {
                keyPressed = rewiredPlayer.GetButtonDown(keyboardActionName);
            }
        }
        else
        {
            // Use Unity's Input system for keyboard (default)
            keyPressed = Input.GetKeyDown(keyboardHotkey) || 
                        (alternativeKey != KeyCode.None && Input.GetKeyDown(alternativeKey));
        }
        
        // Check Rewired gamepad action
        if (!keyPressed && rewiredInitialized && !string.IsNullOrEmpty(gamepadActionName))
        {
            try
            {
                // Exceptions for this action are swallowed, and keyPressed stays false.
                keyPressed = rewiredPlayer.GetButtonDown(gamepadActionName);
            }
            catch (System.Exception e)
            {
                if (enableDebugLogs)
                {
                    Debug.LogWarning($"[HotkeyToggle] Error checking gamepad action '{gamepadActionName}': {e.Message}");
                }
            }
        }
        
        // Toggle if either keyboard hotkey or Rewired action is pressed
        if (keyPressed)
        {
            TryToggle();
        }
    }
    
    /// <summary>
    /// The cooldown is checked before the condition. lastToggleTime is updated only after a
    /// successful toggle, so blocked presses don't extend the cooldown.
    /// </summary>
    public void TryToggle()
    {
        // Check cooldown
        if (Time.unscaledTime - lastToggleTime < toggleCooldown)
        {
            if (enableDebugLogs)
            {
                Debug.Log("[HotkeyToggle] Toggle blocked - cooldown active");
            }
            return;
        }
        
        // Check toggle condition
        if (!CanToggleNow())
        {
            if (enableDebugLogs)
            {
                Debug.Log("[HotkeyToggle] Toggle blocked - condition not met");
            }
            return;
        }
        
        // Perform the toggle
        bool newState = !targetObject.activeInHierarchy;
        SetTargetState(newState);
        
        lastToggleTime = Time.unscaledTime;
        
        if (enableDebugLogs)
        {
            Debug.Log($"[HotkeyToggle] Toggled {targetObject.name} to {(newState ? "ENABLED" : "DISABLED")}");
        }
    }
    
    private bool CanToggleNow()
    {
        switch (toggleCondition)
        {
            case ToggleCondition.Always:
                return true;
                
            case ToggleCondition.WhenGameIsPaused:
                return Time.timeScale == 0f;
                
            case ToggleCondition.WhenGameIsNotPaused:
                return Time.timeScale > 0f;
                
            case ToggleCondition.CustomCondition:
                // A delegate returning false blocks; a missing delegate allows.
                return CustomToggleCondition?.Invoke() ?? true;
                
            default:
                return true;
        }
    }
    
    /// <summary>
    /// The prior hierarchy state is captured before SetActive, and side effects run only when it
    /// differs from the request, so ForceEnable on an active target is silent. isTargetEnabled
    /// stores the requested value until UpdateStatus replaces it with activeInHierarchy.
    /// </summary>
    private void SetTargetState(bool enabled)
    {
        // Returns before any state, sound or event is touched.
        if (targetObject == null) return;
        
        bool baseState = targetObject.activeInHierarchy;
        targetObject.SetActive(enabled);
        isTargetEnabled = enabled;
        
        // Audio and visual feedback
        if (baseState != enabled)
        {
            PlayToggleSound(enabled);
            
            if (showVisualFeedback)
            {
                ShowFeedback(enabled ? "ENABLED" : "DISABLED");
            }
            
            // Invoke events
            OnToggled?.Invoke(enabled);
        }
    }
    
    /// <summary>
    /// PlayOneShot lets overlapping clips play together. A missing clip for that direction is
    /// silent.
    /// </summary>
    private void PlayToggleSound(bool enabled)
    {
        if (audioSource == null) return;
        
        AudioClip soundToPlay = enabled ? enableSound : disableSound;
        if (soundToPlay != null)
        {
            audioSource.PlayOneShot(soundToPlay);
        }
    }
    
    /// <summary>
    /// The canvas is parented under this transform. When this GameObject is itself the target,
    /// disabling it also hides the label.
    /// </summary>
    private void CreateVisualFeedback()
    {
        // Create a simple canvas for visual feedback
        GameObject canvasObj = new GameObject("HotkeyToggle_FeedbackCanvas");
        canvasObj.transform.SetParent(transform, false);
        feedbackCanvas = canvasObj.AddComponent<Canvas>();
        feedbackCanvas.renderMode = RenderMode.ScreenSpaceOverlay;
        // Sort order 1000 draws above overlay canvases with lower orders.
        feedbackCanvas.sortingOrder = 1000;
        
        // Add CanvasScaler for proper UI scaling at different resolutions
        UnityEngine.UI.CanvasScaler canvasScaler = canvasObj.AddComponent<UnityEngine.UI.CanvasScaler>();
        
        // Add GraphicRaycaster for UI interaction
        UnityEngine.UI.GraphicRaycaster raycaster = canvasObj.AddComponent<UnityEngine.UI.GraphicRaycaster>();
        
        // Create text object
        GameObject textObj = new GameObject("FeedbackText");
        textObj.transform.SetParent(canvasObj.transform, false);
        
        feedbackText = textObj.AddComponent<UnityEngine.UI.Text>();
        feedbackText.text = "";
        feedbackText.font = Resources.GetBuiltinResource<Font>("Arial.ttf");
        feedbackText.fontSize = 24;
        feedbackText.alignment = TextAnchor.MiddleCenter;
        feedbackText.color = Color.white;
        
        // Add outline for better visibility
        UnityEngine.UI.Outline outline = textObj.AddComponent<UnityEngine.UI.Outline>();
        outline.effectColor = Color.black;
        outline.effectDistance = new Vector2(2, 2);
        
        // Position text
        RectTransform textRect = feedbackText.GetComponent<RectTransform>();
        // Both anchors sit at the same point, 50% across and 80% up the screen, with a fixed
        // 200x50 box centred on it.
        textRect.anchorMin = new Vector2(0.5f, 0.8f);
        textRect.anchorMax = new Vector2(0.5f, 0.8f);
        textRect.pivot = new Vector2(0.5f, 0.5f);
        textRect.sizeDelta = new Vector2(200, 50);
        
        // Stays hidden until ShowFeedback turns it on.
        feedbackCanvas.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Restarts the timer on every call. Alpha isn't reset here; the next UpdateVisualFeedback
    /// recomputes it from the elapsed time.
    /// </summary>
    private void ShowFeedback(string message)
    {
        if (feedbackText == null) return;
        
        feedbackText.text = $"{targetObject.name}: {message}";
        feedbackCanvas.gameObject.SetActive(true);
        feedbackStartTime = Time.time;
        showingFeedback = true;
    }
    
    /// <summary>
    /// The fade is linear. With a duration of 1 and 0.25s elapsed, alpha is 0.75. A duration of 0
    /// hides the label on the first pass, so the division is never reached.
    /// </summary>
    private void UpdateVisualFeedback()
    {
        if (!showingFeedback) return;
        
        float elapsed = Time.time - feedbackStartTime;
        if (elapsed >= feedbackDuration)
        {
            feedbackCanvas.gameObject.SetActive(false);
            showingFeedback = false;
        }
        else
        {
            // Fade out effect
            float alpha = 1f - (elapsed / feedbackDuration);
            Color color = feedbackText.color;
            color.a = alpha;
            feedbackText.color = color;
        }
    }
    
    private void UpdateStatus()
    {
        isTargetEnabled = targetObject != null && targetObject.activeInHierarchy;
        // Can lag a frame behind, since it's computed after input handling in the same Update.
        canToggle = CanToggleNow() && (Time.unscaledTime - lastToggleTime >= toggleCooldown);
    }
    
    // Public methods for external control
    public void ForceEnable()
    {
        SetTargetState(true);
        if (enableDebugLogs)
        {
            Debug.Log($"[HotkeyToggle] Force enabled {targetObject.name}");
        }
    }
    
    public void ForceDisable()
    {
        SetTargetState(false);
        if (enableDebugLogs)
        {
            Debug.Log($"[HotkeyToggle] Force disabled {targetObject.name}");
        }
    }
    
    /// <summary>
    /// Only reassigns the field. No state is applied to the new target, and isTargetEnabled catches
    /// up on the next Update.
    /// </summary>
    public void SetTargetObject(GameObject newTarget)
    {
        targetObject = newTarget;
        if (enableDebugLogs)
        {
            Debug.Log($"[HotkeyToggle] Target changed to {(newTarget != null ? newTarget.name : "NULL")}");
        }
    }
    
    // Context menu methods for testing in editor
    [ContextMenu("Test Toggle")]
    public void TestToggle()
    {
        TryToggle();
    }
    
    [ContextMenu("Force Enable Target")]
    public void TestForceEnable()
    {
        ForceEnable();
    }
    
    [ContextMenu("Force Disable Target")]
    public void TestForceDisable()
    {
        ForceDisable();
    }
    
    [ContextMenu("Log Current Status")]
    public void LogCurrentStatus()
    {
        Debug.Log($"[HotkeyToggle] Status Report:\n" +
                 $"  Target: {(targetObject != null ? targetObject.name : "NULL")}\n" +
                 $"  Target Enabled: {isTargetEnabled}\n" +
                 $"  Can Toggle: {canToggle}\n" +
                 $"  Rewired Initialized: {rewiredInitialized}\n" +
                 $"  Keyboard Hotkey: {keyboardHotkey}\n" +
                 $"  Alternative Key: {alternativeKey}\n" +
                 $"  Gamepad Action: {gamepadActionName}\n" +
                 $"  Toggle Condition: {toggleCondition}\n" +
                 $"  Time Since Last Toggle: {(Time.unscaledTime - lastToggleTime):F2}s");
    }
    
    private void OnDestroy()
    {
        // Clean up events
        OnToggled = null;
        CustomToggleCondition = null;
    }
}
