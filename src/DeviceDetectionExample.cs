/*
 * Reports which input device PlayerMovement thinks is active, by polling it every frame, logging
 * changes, handling F1–F3 debug keys and drawing an OnGUI panel. Start fills in a missing
 * reference with the first PlayerMovement in the scene, and if none is found, Update, OnGUI and
 * LogDeviceInfo return at once every frame. In PlayerMovement, HasMouseMoved is simply the
 * opposite of IsUsingGamepad, so the two states shown always mirror each other.
 */
using UnityEngine;

public class DeviceDetectionExample : MonoBehaviour
{
    [Header("References")]
    [SerializeField] private PlayerMovement playerMovement;
    
    [Header("Debug Settings")]
    [SerializeField] private bool showDebugInfo = true;
    [SerializeField] private bool logDeviceChanges = true;
    
    /// <summary>
    /// Both start false, so a gamepad already in use on the first frame is logged as a change.
    /// </summary>
    private bool lastGamepadState = false;
    private bool lastMouseMovementState = false;

    void Start()
    {
        if (playerMovement == null)
        {
            playerMovement = FindObjectOfType<PlayerMovement>();
        }
        
        if (playerMovement == null)
        {
            Debug.LogError("[DeviceDetectionExample] PlayerMovement not found!");
            return;
        }
        
        LogDeviceInfo("Initial state");
    }

    void Update()
    {
        if (playerMovement == null) return;
        
        // Monitor device changes
        bool currentGamepadState = playerMovement.IsUsingGamepad();
        bool currentMouseState = playerMovement.HasMouseMoved();
        
        if (logDeviceChanges)
        {
            // The stored state changes only while logging is on, so turning logging on later logs
            // one catch-up change.
            if (currentGamepadState != lastGamepadState)
            {
                Debug.Log($"[DeviceDetectionExample] Device changed to: {(currentGamepadState ? "Gamepad" : "Mouse")}");
                lastGamepadState = currentGamepadState;
            }
            
            // The stored value is written only when the new value is true and never goes back to
            // false, so this message appears at most once.
            if (currentMouseState != lastMouseMovementState && currentMouseState)
            {
                Debug.Log($"[DeviceDetectionExample] Mouse movement detected");
                lastMouseMovementState = currentMouseState;
            }
        }
        
        // Debug commands
        if (Input.GetKeyDown(KeyCode.F1))
        {
            playerMovement.ForceInputDevice(true);
            Debug.Log("[DeviceDetectionExample] Forced to gamepad mode");
        }
        
        if (Input.GetKeyDown(KeyCode.F2))
        {
            playerMovement.ForceInputDevice(false);
            Debug.Log("[DeviceDetectionExample] Forced to mouse mode");
        }
        
        if (Input.GetKeyDown(KeyCode.F3))
        {
            LogDeviceInfo("Manual check");
        }
    }

    private void OnGUI()
    {
        // Returns before BeginArea, so the Begin/End area pair is never left open.
        if (!showDebugInfo || playerMovement == null) return;
        
        // A fixed 300 by 200 pixel box in the top-left corner, and any content that doesn't fit is
        // cut off.
        GUILayout.BeginArea(new Rect(10, 10, 300, 200));
        GUILayout.Label("Device Detection Debug Info", GUI.skin.box);
        
        GUILayout.Label($"Current Device: {(playerMovement.IsUsingGamepad() ? "Gamepad" : "Mouse")}");
        GUILayout.Label($"Mouse Moved: {playerMovement.HasMouseMoved()}");
        GUILayout.Label($"Gamepad Connected: {playerMovement.IsGamepadConnected()}");
        GUILayout.Label($"Connected Gamepads: {playerMovement.GetConnectedGamepadCount()}");
        GUILayout.Label($"Cursor Forced: {playerMovement.IsCursorVisibilityForced()}");
        
        Vector3 mouseDelta = playerMovement.GetLastMouseDelta();
        GUILayout.Label($"Mouse Delta: {mouseDelta}");
        
        GUILayout.Space(10);
        GUILayout.Label("Controls:");
        GUILayout.Label("F1 - Force Gamepad Mode");
        GUILayout.Label("F2 - Force Mouse Mode");
        GUILayout.Label("F3 - Log Device Info");
        
        GUILayout.EndArea();
    }
    
    /// <summary>
    /// Called from Start and from the F3 key.
    /// </summary>
    private void LogDeviceInfo(string context)
    {
        if (playerMovement == null) return;
        
        Debug.Log($"[DeviceDetectionExample] {context}:");
        Debug.Log($"  - Using Gamepad: {playerMovement.IsUsingGamepad()}");
        Debug.Log($"  - Mouse Moved: {playerMovement.HasMouseMoved()}");
        Debug.Log($"  - Gamepad Connected: {playerMovement.IsGamepadConnected()}");
        Debug.Log($"  - Connected Gamepads: {playerMovement.GetConnectedGamepadCount()}");
        Debug.Log($"  - Cursor Visibility Forced: {playerMovement.IsCursorVisibilityForced()}");
    }
}
