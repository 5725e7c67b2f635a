using UnityEngine;
using System.Collections;
using Rewired;

/// <summary>
/// Persistent singleton that picks cursorA for menus and cursorB for gameplay, and hides the cursor
/// while a gamepad is the active device.
/// </summary>
public class CursorSwitcher : MonoBehaviour
    {
        public enum DeviceState
        {
            Mouse,
            Gamepad,
            Unknown
        }

        public static CursorSwitcher instance;
        public Texture2D cursorA;
        public Texture2D cursorB;
        public Vector2 hotspotA = Vector2.zero;
        public Vector2 hotspotB = new Vector2(16, 16);
        
        [Header("Cursor Scaling Settings")]
        [SerializeField] private bool enableDPIScaling = true;
        [SerializeField] private float baseDPI = 96f; // Standard DPI for scaling calculations
        
        [Header("Device Detection Settings")]
        [SerializeField] private float mouseSensitivity = 0.1f; // Minimum mouse movement to detect input
        [SerializeField] private float gamepadInputThreshold = 0.3f; // Minimum gamepad input to detect
        /// <summary>
        /// Gamepad input counts only once this many seconds have passed since the last mouse
        /// movement, so mouse movement wins when both happen together.
        /// </summary>
        [SerializeField] private float mousePriorityDelay = 0.2f; // Delay before switching from mouse to gamepad after gamepad input
        /// <summary>
        /// After this many seconds with neither device used, the device falls back to Unknown.
        /// </summary>
        [SerializeField] private float inputTimeout = 5f; // Time after which to consider input device as inactive
        
        private Texture2D lastCursor;
        private bool isGameplay;
        /// <summary>
        /// While true, UpdateCursor applies only forcedVisible and skips the gameplay-state cursor
        /// logic.
        /// </summary>
        private bool forceVisibility = false;
        private bool forcedVisible = true;
        /// <summary>
        /// Holds the cursor texture that was showing when the cursor was force-hidden, so showing
        /// it again can put the same texture back.
        /// </summary>
        private Texture2D savedCursor;
        /// <summary>
        /// True while the forced visibility is the device logic's own, so a level's forced
        /// visibility is left for the level to release.
        /// </summary>
        private bool visibilityForcedByDevice;
        
        // Device detection fields
        private DeviceState currentDevice = DeviceState.Unknown;
        private float lastMouseInputTime;
        private float lastGamepadInputTime;
        private Vector3 lastMouseDelta;
        private Player rewiredPlayer;
        private const int PLAYER_ID = 0;
        
        // Events
        public static event System.Action<bool> OnInputDeviceChanged;
        public static event System.Action<bool> OnCursorVisibilityChanged;
        
        // Public properties
        public bool IsUsingGamepad => currentDevice == DeviceState.Gamepad;
        public bool IsUsingMouse => currentDevice == DeviceState.Mouse;
        public bool IsCursorVisible => UnityEngine.Cursor.visible;
        public bool IsForceVisibilityActive => forceVisibility;
        public DeviceState CurrentDevice => currentDevice;

        void Awake()
        {
            // A duplicate from a later scene destroys itself, so the first instance and its
            // Rewired player stay in charge.
            if (instance != null && instance != this) 
            {
                Destroy(gameObject);
            }
            else 
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
                
                // Initialize Rewired player
                rewiredPlayer = ReInput.players.GetPlayer(PLAYER_ID);
                if (rewiredPlayer == null)
                {
                    Debug.LogError("[CursorSwitcher] Rewired Player not found! Make sure Rewired is properly initialized.");
                }
            }
        }

        void Start()
        {
            UpdateCursor();
            // This static event subscription is removed in OnDestroy, so a destroyed duplicate is
            // never called back.
            CombatManager.OnGameplayStateChanged += OnGameplayStateChanged;
            
            // Initial device detection
            DetectInputDevice();
            
            Debug.Log($"[CursorSwitcher] Initialized with device: {currentDevice}");
        }
        
        void OnDestroy()
        {
            CombatManager.OnGameplayStateChanged -= OnGameplayStateChanged;
        }

        void Update()
        {
            // Continuous device detection
            DetectInputDevice();
            // Device detection runs first, so a device change in this frame sets the forced
            // visibility before UpdateCursor reads it.
            UpdateCursor();
        }

        void OnGameplayStateChanged(bool enteringGameplay)
        {
            isGameplay = enteringGameplay;
            SetCursorByState();
        }

        /// <summary>
        /// Detects the current input device based on recent input activity
        /// </summary>
        void DetectInputDevice()
        {
            bool mouseInputDetected = false;
            bool gamepadInputDetected = false;
            
            // Check for mouse input - only if mouse moved significantly
            Vector3 currentMouseDelta = new Vector3(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"), 0f);
            if (currentMouseDelta.magnitude > mouseSensitivity)
            {
                mouseInputDetected = true;
                lastMouseInputTime = Time.time;
            }
            
            // Check for gamepad input using Rewired
            gamepadInputDetected = DetectGamepadInput();
            
            // Device switching logic
            bool shouldSwitchToMouse = mouseInputDetected;
            // Mouse movement is checked first and always wins. Gamepad input within
            // mousePriorityDelay of the last mouse movement is ignored.
            bool shouldSwitchToGamepad = gamepadInputDetected && (Time.time - lastMouseInputTime > mousePriorityDelay);
            
            DeviceState newDevice = DeviceState.Unknown;
            
            if (shouldSwitchToMouse)
            {
                newDevice = DeviceState.Mouse;
            }
            else if (shouldSwitchToGamepad)
            {
                newDevice = DeviceState.Gamepad;
            }
            else if (Time.time - lastMouseInputTime > inputTimeout && Time.time - lastGamepadInputTime > inputTimeout)
            {
                // No recent input, set to unknown
                newDevice = DeviceState.Unknown;
            }
            else
            {
                // Keep current device if no new input detected
                newDevice = currentDevice;
            }
            
            // Handle device state changes
            if (newDevice != currentDevice)
            {
                DeviceState previousDevice = currentDevice;
                currentDevice = newDevice;
                
                Debug.Log($"[CursorSwitcher] Input device changed from {previousDevice} to {currentDevice}");
                
                // Fire events
                OnInputDeviceChanged?.Invoke(currentDevice == DeviceState.Gamepad);
                
                // Update cursor based on new device
                UpdateCursorForDevice();
            }
            
            // Store mouse delta for next frame comparison
            lastMouseDelta = currentMouseDelta;
        }
        
        /// <summary>
        /// Detects gamepad input using Rewired
        /// </summary>
        /// <returns>True if gamepad input is detected</returns>
        bool DetectGamepadInput()
        {
            // With no Rewired player or no connected joystick, the result is always false, so the
            // cursor can never switch to gamepad mode.
            if (rewiredPlayer == null)
                return false;
            
            // Check if any joysticks are connected
            Joystick[] joysticks = ReInput.controllers.GetJoysticks();
            if (joysticks.Length == 0)
                return false;
            
            // Check for gamepad movement (left/right sticks) - use actual axis names from Rewired
            float leftStickMagnitude = new Vector2(
                rewiredPlayer.GetAxis("MovementHorizontal"), 
                rewiredPlayer.GetAxis("MovementVertical")
            ).magnitude;
            
            float rightStickMagnitude = new Vector2(
                rewiredPlayer.GetAxis("RotationHorizontal"), 
                rewiredPlayer.GetAxis("RotationVertical")
            ).magnitude;
            
            // Check for gamepad buttons - use actual button names from Rewired
            bool gamepadButtonPressed = rewiredPlayer.GetButtonDown("Dash") || rewiredPlayer.GetButton("Dash");
            
            // Also check for gamepad input using joystick buttons directly as fallback
            bool directGamepadInput = false;
            
            // Check D-pad buttons first (these are confirmed to work)
            string[] dpadButtonNames = {"DPadUp", "DPadDown", "DPadLeft", "DPadRight", "DpadUp", "DpadDown", "DpadLeft", "DpadRight"};
            foreach (string buttonName in dpadButtonNames)
            {
                if (rewiredPlayer.GetButtonDown(buttonName) || rewiredPlayer.GetButton(buttonName))
                {
                    directGamepadInput = true;
                    break;
                }
            }
            
            // Fallback: Check for D-pad button indices directly (17-20 are typically D-pad buttons)
            if (!directGamepadInput)
            {
                foreach (Joystick joystick in ReInput.controllers.GetJoysticks())
                {
                    if (joystick.isConnected)
                    {
                        // Check D-pad button indices (17-20)
                        for (int i = 17; i <= 20; i++)
                        {
                            // Controllers with fewer buttons skip the indices they lack, so
                            // GetButton is never called out of range.
                            if (i < joystick.buttonCount)
                            {
                                if (joystick.GetButton(i))
                                {
                                    directGamepadInput = true;
                                    break;
                                }
                            }
                        }
                        if (directGamepadInput) break;
                    }
                }
            }
            
            // Check if any gamepad input is detected
            if (leftStickMagnitude > gamepadInputThreshold || rightStickMagnitude > gamepadInputThreshold || 
                gamepadButtonPressed || directGamepadInput)
            {
                // Additional check: ensure we're actually using a gamepad, not keyboard
                // by checking if any joystick buttons are pressed
                bool hasJoystickButtonPress = false;
                
                foreach (Joystick joystick in ReInput.controllers.GetJoysticks())
                {
                    if (joystick.isConnected)
                    {
                        // Check for any button presses on this joystick
                        for (int i = 0; i < joystick.axisCount; i++)
                        {
                            if (Mathf.Abs(joystick.GetAxis(i)) > gamepadInputThreshold)
                            {
                                hasJoystickButtonPress = true;
                                break;
                            }
                        }
                        
                        // Also check button inputs
                        for (int i = 0; i < joystick.buttonCount; i++)
                        {
                            if (joystick.GetButton(i))
                            {
                                hasJoystickButtonPress = true;
                                break;
                            }
                        }
                        
                        if (hasJoystickButtonPress) break;
                    }
                }
                
                if (hasJoystickButtonPress)
                {
                    // Updated only on confirmed joystick input, so keyboard-driven actions never
                    // delay the inactivity timeout.
                    lastGamepadInputTime = Time.time;
                    
                    // Debug logging for D-pad input to help with troubleshooting
                    if (directGamepadInput)
                    {
                        Debug.Log("[CursorSwitcher] D-pad input detected from gamepad");
                    }
                    
                    return true;
                }
            }
            
            return false;
        }
        
        /// <summary>
        /// Updates cursor visibility based on the current input device
        /// </summary>
        void UpdateCursorForDevice()
        {
            if (forceVisibility && !visibilityForcedByDevice)
                return;
            // Unknown changes nothing, so the cursor keeps whatever state it had before.
            if (currentDevice == DeviceState.Gamepad)
            {
                // Hide cursor when using gamepad
                SetCursorVisibility(false);
                visibilityForcedByDevice = true;
            }
            else if (currentDevice == DeviceState.Mouse)
            {
                // Ensure cursor can be shown when using mouse
                SetCursorVisibility(true);
                visibilityForcedByDevice = true;
                
                // After a short delay, return control to normal cursor behavior
                StartCoroutine(ReleaseCursorVisibilityAfterDelay(0.1f));
            }
        }

        void UpdateCursor()
        {
            // Handle forced visibility first
            if (forceVisibility)
            {
                // While forced, this runs every frame. On a hide, the current texture is saved
                // only once. On a show, the saved texture is restored and cleared.
                if (forcedVisible)
                {
                    // Show cursor
                    UnityEngine.Cursor.lockState = CursorLockMode.None;
                    UnityEngine.Cursor.visible = true;
                    
                    if (savedCursor != null)
                    {
                        UnityEngine.Cursor.SetCursor(savedCursor, GetHotspotForCursor(savedCursor), CursorMode.ForceSoftware);
                        savedCursor = null;
                        Debug.Log("[CursorSwitcher] Restored saved cursor");
                    }
                }
                else
                {
                    // Hide cursor
                    UnityEngine.Cursor.lockState = CursorLockMode.Locked;
                    UnityEngine.Cursor.visible = false;
                    
                    // The null check keeps the real texture from being replaced by a later save of
                    // the already-hidden state.
                    if (savedCursor == null)
                    {
                        savedCursor = lastCursor;
                        UnityEngine.Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
                        Debug.Log("[CursorSwitcher] Saved cursor and set to null");
                    }
                    
                    // Always force cursor visibility to false when forcing hide
                    UnityEngine.Cursor.visible = false;
                }
                return;
            }

            // Normal cursor logic based on gameplay state
            if (CombatManager.instance != null)
            {
                // Polling this state also catches gameplay changes made without the
                // OnGameplayStateChanged event.
                bool shouldShowGameplayCursor = CombatManager.instance.currentState == CombatManager.GameState.Gameplay;
                
                // Check if gameplay state changed
                if (shouldShowGameplayCursor != isGameplay)
                {
                    isGameplay = shouldShowGameplayCursor;
                    Debug.Log($"[CursorSwitcher] Gameplay state changed to: {isGameplay}");
                    SetCursorByState();
                }
            }
            else
            {
                // Fallback if CombatManager is missing
                if (lastCursor != cursorA)
                {
                    UnityEngine.Cursor.SetCursor(cursorA, hotspotA, CursorMode.ForceSoftware);
                    lastCursor = cursorA;
                    Debug.Log("[CursorSwitcher] CombatManager missing, using cursorA");
                }
                isGameplay = false;
            }
        }
        
        void SetCursorByState()
        {
            // Comparing with lastCursor avoids calling SetCursor again every frame for the same
            // texture.
            if (isGameplay)
            {
                if (lastCursor != cursorB)
                {
                    UnityEngine.Cursor.SetCursor(cursorB, hotspotB, CursorMode.ForceSoftware);
                    lastCursor = cursorB;
                }
            }
            else
            {
                if (lastCursor != cursorA)
                {
                    UnityEngine.Cursor.SetCursor(cursorA, hotspotA, CursorMode.ForceSoftware);
                    lastCursor = cursorA;
                }
            }
        }
        
        /// <summary>
        /// Gets the appropriate hotspot for the given cursor texture
        /// </summary>
        /// <param name="cursor">The cursor texture</param>
        /// <returns>The hotspot vector</returns>
        Vector2 GetHotspotForCursor(Texture2D cursor)
        {
            Vector2 baseHotspot;
            
            // Only cursorA and cursorB have hotspots. Any other texture, including null, gets the
            // top-left corner.
            if (cursor == cursorA)
            {
                baseHotspot = hotspotA;
            }
            else if (cursor == cursorB)
            {
                baseHotspot = hotspotB;
            }
            else
            {
                return Vector2.zero;
            }
            
            // Apply DPI scaling if enabled
            if (enableDPIScaling)
            {
                float currentDPI = Screen.dpi;
                // Screen.dpi is 0 when the platform cannot report it, so scaling is skipped in
                // that case. The cursor texture is not resized, so the hotspot keeps its
                // texture-pixel position.
                if (currentDPI > 0)
                {
                    float scaleFactor = currentDPI / baseDPI;
                    return baseHotspot;
                }
            }
            
            return baseHotspot;
        }
        
        /// <summary>
        /// Forces cursor visibility to be hidden or shown (for rhythm levels, systems with custom cursors)
        /// </summary>
        /// <param name="visible">True to show cursor, false to hide it</param>
        public void SetCursorVisibility(bool visible)
        {
            Debug.Log($"[CursorSwitcher] SetCursorVisibility called with visible={visible}. Current Cursor.visible={UnityEngine.Cursor.visible}, Cursor.lockState={UnityEngine.Cursor.lockState}");
            
            // Any call, even one that shows the cursor, overrides the gameplay-based logic until
            // ReleaseCursorVisibility is called.
            forceVisibility = true;
            forcedVisible = visible;
            visibilityForcedByDevice = false;
            
            if (visible)
            {
                // Show cursor
                UnityEngine.Cursor.lockState = CursorLockMode.None;
                UnityEngine.Cursor.visible = true;
                
                // Restore cursor appearance if it was saved
                if (savedCursor != null)
                {
                    savedCursor = lastCursor;
                    UnityEngine.Cursor.SetCursor(savedCursor, GetHotspotForCursor(savedCursor), CursorMode.ForceSoftware);
                    // lastCursor follows gameplay changes made while hidden, so it is the texture
                    // restored here and later comparisons in SetCursorByState match what is shown.
                    lastCursor = savedCursor;
                    savedCursor = null;
                }
            }
            else
            {
                // Hide cursor
                UnityEngine.Cursor.lockState = CursorLockMode.Locked;  // Keep cursor locked
                UnityEngine.Cursor.visible = false;                    // Remove cursor visibility
                
                // Also clear the cursor appearance to ensure it's completely invisible
                if (savedCursor == null)
                {
                    savedCursor = lastCursor;  // Save current cursor
                    UnityEngine.Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);  // Set to null cursor
                }
                
                // Force hide over the next frames to ensure it sticks
                StartCoroutine(ForceHideCursor());
            }
            
            // Fire event
            OnCursorVisibilityChanged?.Invoke(visible);
            
            Debug.Log($"[CursorSwitcher] After setting - Cursor.visible={UnityEngine.Cursor.visible}, Cursor.lockState={UnityEngine.Cursor.lockState}, forceVisibility={forceVisibility}");
        }
        
        /// <summary>
        /// Coroutine to force hide the cursor and ensure it stays hidden
        /// </summary>
        IEnumerator ForceHideCursor()
        {
            // Force hide on the next frames to ensure other systems don't override
            yield return null;
            UnityEngine.Cursor.visible = false;
            UnityEngine.Cursor.lockState = CursorLockMode.Locked;
            yield return null;
            
            // Do one final check at the end
            UnityEngine.Cursor.visible = false;
            
            Debug.Log($"[CursorSwitcher] ForceHideCursor completed - Cursor.visible={UnityEngine.Cursor.visible}, Cursor.lockState={UnityEngine.Cursor.lockState}");
        }
        
        /// <summary>
        /// Releases forced cursor visibility control, allowing the system to manage cursor automatically
        /// </summary>
        public void ReleaseCursorVisibility()
        {
            Debug.Log("[CursorSwitcher] Releasing forced cursor visibility");
            forceVisibility = false;
            
            if (currentDevice == DeviceState.Mouse)
            {
                UnityEngine.Cursor.lockState = CursorLockMode.None;
                UnityEngine.Cursor.visible = true;
            }
            
            // Restore cursor if it was saved
            if (savedCursor != null)
            {
                // Restores with CursorMode.Auto, while the other restores use ForceSoftware.
                savedCursor = lastCursor;
                UnityEngine.Cursor.SetCursor(savedCursor, GetHotspotForCursor(savedCursor), CursorMode.Auto);
                lastCursor = savedCursor;
                savedCursor = null;
            }
        }
        
        /// <summary>
        /// Emergency method to force cursor back to visible - for debugging
        /// </summary>
        public void EmergencyCursorRecovery()
        {
            Debug.LogWarning("[CursorSwitcher] Emergency cursor recovery initiated");
            
            // Force release all cursor control
            forceVisibility = false;
            // Discards any saved texture and always ends in mouse mode with cursorA, whatever
            // state came before.
            forcedVisible = true;
            
            // Clear saved cursor
            savedCursor = null;
            
            // Force cursor visible with system default
            UnityEngine.Cursor.lockState = CursorLockMode.None;
            UnityEngine.Cursor.visible = true;
            
            // Reset cursor to default texture
            if (cursorA != null)
            {
                UnityEngine.Cursor.SetCursor(cursorA, hotspotA, CursorMode.ForceSoftware);
                lastCursor = cursorA;
            }
            
            // Reset state
            currentDevice = DeviceState.Mouse;
            OnInputDeviceChanged?.Invoke(false);
            
            Debug.Log("[CursorSwitcher] Emergency recovery completed");
        }
        
        /// <summary>
        /// Coroutine to release cursor visibility control after a delay
        /// </summary>
        IEnumerator ReleaseCursorVisibilityAfterDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            ReleaseCursorVisibility();
            
            Debug.Log($"[CursorSwitcher] Released cursor visibility after {delay}s delay");
        }
        
        /// <summary>
        /// Override cursor visibility temporarily (for special cases like UI animations)
        /// </summary>
        /// <param name="visible">True to show cursor, false to hide it</param>
        /// <param name="duration">How long to maintain override (0 = indefinite until ReleaseCursorVisibility)</param>
        public void OverrideCursorVisibility(bool visible, float duration = 0f)
        {
            Debug.Log($"[CursorSwitcher] Override cursor visibility to {visible} for {duration}s");
            SetCursorVisibility(visible);
            
            if (duration > 0f)
            {
                StartCoroutine(RestoreCursorAfterDelay(duration));
            }
        }
        
        /// <summary>
        /// Coroutine to restore cursor to device-based state after delay
        /// </summary>
        IEnumerator RestoreCursorAfterDelay(float delay)
        {
            // After a release, the current device decides visibility again: a gamepad hides it
            // once more, and a mouse shows it briefly before releasing.
            yield return new WaitForSeconds(delay);
            ReleaseCursorVisibility();
            
            // Let device-based logic take over
            UpdateCursorForDevice();
            
            Debug.Log("[CursorSwitcher] Restored device-based cursor state after override");
        }
        
        /// <summary>
        /// Forces an immediate update of the cursor (useful after UI changes)
        /// </summary>
        public void ForceCursorUpdate()
        {
            Debug.Log("[CursorSwitcher] Forcing cursor update");
            
            // Re-apply the current cursor with proper hotspot
            if (lastCursor != null)
            {
                UnityEngine.Cursor.SetCursor(lastCursor, GetHotspotForCursor(lastCursor), CursorMode.ForceSoftware);
            }
        }
        
        /// <summary>
        /// Manually adjusts the cursor scale factor
        /// </summary>
        /// <param name="scaleFactor">The scale factor to apply (1.0 = normal, 2.0 = double size, etc.)</param>
        public void SetCursorScale(float scaleFactor)
        {
            Debug.Log($"[CursorSwitcher] Setting cursor scale to {scaleFactor}");
            
            // Temporarily disable DPI scaling to apply custom scale
            bool originalDPIScaling = enableDPIScaling;
            enableDPIScaling = false;
            
            // Apply the custom scale by temporarily modifying hotspots
            Vector2 scaledHotspotA = hotspotA * scaleFactor;
            Vector2 scaledHotspotB = hotspotB * scaleFactor;
            
            // Set cursor with scaled texture and hotspot
            if (lastCursor == cursorA)
            {
                UnityEngine.Cursor.SetCursor(ScaleCursorTexture(cursorA, scaleFactor), scaledHotspotA, CursorMode.ForceSoftware);
            }
            else if (lastCursor == cursorB)
            {
                UnityEngine.Cursor.SetCursor(ScaleCursorTexture(cursorB, scaleFactor), scaledHotspotB, CursorMode.ForceSoftware);
            }
            
            // Restore DPI scaling setting
            enableDPIScaling = originalDPIScaling;
        }
        
        private Texture2D scaledCursorTexture;
        
        private Texture2D ScaleCursorTexture(Texture2D source, float scaleFactor)
        {
            if (source == null)
                return null;
            int width = Mathf.Max(1, Mathf.RoundToInt(source.width * scaleFactor));
            int height = Mathf.Max(1, Mathf.RoundToInt(source.height * scaleFactor));
            RenderTexture rt = RenderTexture.GetTemporary(width, height, 0, RenderTextureFormat.ARGB32);
            RenderTexture previous = RenderTexture.active;
            Graphics.Blit(source, rt);
            RenderTexture.active = rt;
            Texture2D scaled = new Texture2D(width, height, TextureFormat.RGBA32, false);
            scaled.ReadPixels(new Rect(0, 0, width, height), 0, 0);
            scaled.Apply();
            RenderTexture.active = previous;
            RenderTexture.ReleaseTemporary(rt);
            if (scaledCursorTexture != null)
                Destroy(scaledCursorTexture);
            scaledCursorTexture = scaled;
            return scaled;
        }
    }
