/*
 * Polls a fixed list of Rewired button and axis actions for player 0 and reports changes to the
 * console and to an on-screen panel. Start fetches the player and sizes the state arrays to match
 * the action lists; if the player is missing it stops there, and Update, OnGUI and each
 * context-menu method return early. Update calls UpdateInputState on a timer, or at once on any
 * button edge. UpdateInputState records new states and passes messages to LogInput, which sends
 * them to Debug.Log and to a ring buffer that OnGUI draws on each GUI pass. The context-menu
 * methods read actions directly for one-off checks without touching the stored state.
 */
using UnityEngine;
using Rewired;

/// <summary>
/// Monitors Rewired input actions and logs when button/axis values change.
/// Useful for debugging input bindings and verifying input system configuration.
/// </summary>
public class RewiredInputMonitor : MonoBehaviour
{
    [Header("Monitoring Settings")]
    [SerializeField] private bool enableMonitoring = true;
    [SerializeField] private bool showAllActions = false;
    [SerializeField] private bool showOnlyPressedActions = true;
    /// <summary>
    /// Minimum seconds between routine polls; a value of zero or less polls every frame.
    /// </summary>
    [SerializeField] private float updateInterval = 0.1f;
    
    [Header("Specific Actions to Monitor")]
    [SerializeField] private string[] buttonActionsToMonitor = {"Submit", "Cancel", "DPadUp", "DPadDown", "DPadLeft", "DPadRight"};
    [SerializeField] private string[] axisActionsToMonitor = {"UIHorizontal", "UIVertical", "MovementHorizontal", "MovementVertical"};
    
    [Header("Display Settings")]
    [SerializeField] private bool showInConsole = true;
    [SerializeField] private bool showOnScreen = true;
    /// <summary>
    /// Length of the on-screen ring buffer; it must be at least 1, because the write index is taken
    /// modulo this value.
    /// </summary>
    [SerializeField] private int maxOnScreenLines = 20;
    
    private Player rewiredPlayer;
    private const int PLAYER_ID = 0;
    private float lastUpdateTime = 0f;
    
    // On-screen logging
    private string[] onScreenLogs;
    /// <summary>
    /// Slot that the next on-screen message will overwrite; the newest message sits in the slot
    /// before it.
    /// </summary>
    private int currentLogIndex = 0;
    
    // Track previous states to detect changes
    private bool[] buttonStates;
    /// <summary>
    /// Last recorded value for each axis, used both as the change baseline and for the on-screen
    /// readout.
    /// </summary>
    private float[] axisValues;
    private bool[] buttonPressedThisFrame;
    private bool[] buttonReleasedThisFrame;

    void Start()
    {
        rewiredPlayer = ReInput.players.GetPlayer(PLAYER_ID);
        
        // In this case the tracking arrays stay null; the null rewiredPlayer is what keeps Update
        // and OnGUI from touching them.
        if (rewiredPlayer == null)
        {
            Debug.LogError($"[RewiredInputMonitor] Rewired Player not found! Make sure Rewired is properly initialized.");
            return;
        }
        
        // Initialize tracking arrays
        buttonStates = new bool[buttonActionsToMonitor.Length];
        axisValues = new float[axisActionsToMonitor.Length];
        buttonPressedThisFrame = new bool[buttonActionsToMonitor.Length];
        buttonReleasedThisFrame = new bool[buttonActionsToMonitor.Length];
        
        // Initialize on-screen logging
        onScreenLogs = new string[maxOnScreenLines];
        
        Debug.Log($"[RewiredInputMonitor] Started monitoring Player {PLAYER_ID}: {rewiredPlayer.name}");
        Debug.Log($"[RewiredInputMonitor] Monitoring {buttonActionsToMonitor.Length} button actions and {axisActionsToMonitor.Length} axis actions");
        
        // List the actions we're monitoring
        LogActionList();
    }

    void Update()
    {
        if (!enableMonitoring || rewiredPlayer == null) return;
        
        // Update at specified interval to reduce spam, and on any button press or release
        if (Time.time - lastUpdateTime >= updateInterval || rewiredPlayer.GetAnyButtonDown() || rewiredPlayer.GetAnyButtonUp())
        {
            // A button edge forces a poll even in the middle of an interval, so its GetButtonDown
            // or GetButtonUp frame isn't skipped. With the default 0.1 s interval, a press that
            // lands between timed polls is still logged on its own frame.
            UpdateInputState();
            // The timer restarts after any poll, including one forced by a button edge.
            lastUpdateTime = Time.time;
        }
    }

    private void UpdateInputState()
    {
        // Monitor button actions
        for (int i = 0; i < buttonActionsToMonitor.Length; i++)
        {
            string actionName = buttonActionsToMonitor[i];
            
            // Get current button state
            bool currentlyPressed = rewiredPlayer.GetButton(actionName);
            // GetButtonDown and GetButtonUp are true only on the frame the state flips, which is
            // why the forced polls in Update matter.
            bool justPressed = rewiredPlayer.GetButtonDown(actionName);
            bool justReleased = rewiredPlayer.GetButtonUp(actionName);
            
            // Check for any changes or JustPressed/JustReleased events
            bool hasChanged = justPressed || justReleased || (showAllActions && currentlyPressed != buttonStates[i]);
            
            // By default only press and release frames get here; with showAllActions, a pressed
            // state that differs from the stored one also counts. Each entry logs at most one
            // line, checking pressed first, then released, then held.
            if (hasChanged)
            {
                // Store the JustPressed/JustReleased states for this frame
                buttonPressedThisFrame[i] = justPressed;
                buttonReleasedThisFrame[i] = justReleased;
                buttonStates[i] = currentlyPressed;
                
                if (justPressed)
                {
                    LogInput($"[BUTTON PRESSED] {actionName}");
                }
                else if (justReleased)
                {
                    LogInput($"[BUTTON RELEASED] {actionName}");
                }
                else if (showAllActions && currentlyPressed)
                {
                    LogInput($"[BUTTON HELD] {actionName}");
                }
            }
        }
        
        // Monitor axis actions
        for (int i = 0; i < axisActionsToMonitor.Length; i++)
        {
            string actionName = axisActionsToMonitor[i];
            float currentValue = rewiredPlayer.GetAxis(actionName);
            
            // Check for changes (with small tolerance for floating point precision)
            if (Mathf.Abs(currentValue - axisValues[i]) > 0.01f)
            {
                // The baseline moves on any change above 0.01, even when nothing is logged. For
                // example, 0 to 0.05 updates silently, 0.05 to 0.3 logs 0.300, and 0.3 back to 0
                // updates silently because 0 is under the 0.1 logging floor.
                axisValues[i] = currentValue;
                
                // Only log if value is significant (not just drift/noise)
                if (Mathf.Abs(currentValue) > 0.1f)
                {
                    LogInput($"[AXIS] {actionName}: {currentValue:F3}");
                }
            }
        }
    }

    /// <summary>
    /// Sends one message to the console, the on-screen log, both or neither, according to the two
    /// display flags.
    /// </summary>
    private void LogInput(string message)
    {
        if (showInConsole)
        {
            Debug.Log($"[RewiredInputMonitor] {message}");
        }
        
        if (showOnScreen)
        {
            AddToOnScreenLog(message);
        }
    }

    private void AddToOnScreenLog(string message)
    {
        // Each entry is prefixed with the game time to one decimal place, and then the index
        // wraps; with 20 slots, the 21st message overwrites slot 0.
        onScreenLogs[currentLogIndex] = $"{Time.time:F1}: {message}";
        currentLogIndex = (currentLogIndex + 1) % maxOnScreenLines;
    }

    private void LogActionList()
    {
        Debug.Log("[RewiredInputMonitor] === MONITORING THESE ACTIONS ===");
        Debug.Log("[RewiredInputMonitor] Button Actions:");
        foreach (string action in buttonActionsToMonitor)
        {
            Debug.Log($"[RewiredInputMonitor]   - {action}");
        }
        
        Debug.Log("[RewiredInputMonitor] Axis Actions:");
        foreach (string action in axisActionsToMonitor)
        {
            Debug.Log($"[RewiredInputMonitor]   - {action}");
        }
        Debug.Log("[RewiredInputMonitor] =================================");
    }

    /// <summary>
    /// Manually test all configured actions and log their current states
    /// </summary>
    [ContextMenu("Test All Actions")]
    public void TestAllActions()
    {
        // Reads current values only; the stored baselines and the on-screen log are left as they
        // are.
        if (rewiredPlayer == null) return;
        
        Debug.Log("[RewiredInputMonitor] === TESTING ALL ACTIONS ===");
        
        // Test button actions
        Debug.Log("[RewiredInputMonitor] Button Actions Test:");
        foreach (string action in buttonActionsToMonitor)
        {
            bool pressed = rewiredPlayer.GetButton(action);
            bool justPressed = rewiredPlayer.GetButtonDown(action);
            Debug.Log($"[RewiredInputMonitor]   {action}: Pressed={pressed}, JustPressed={justPressed}");
        }
        
        // Test axis actions
        Debug.Log("[RewiredInputMonitor] Axis Actions Test:");
        foreach (string action in axisActionsToMonitor)
        {
            float value = rewiredPlayer.GetAxis(action);
            Debug.Log($"[RewiredInputMonitor]   {action}: {value:F3}");
        }
        
        Debug.Log("[RewiredInputMonitor] =================================");
    }

    /// <summary>
    /// Check which controllers are connected
    /// </summary>
    [ContextMenu("Check Controller Status")]
    public void CheckControllerStatus()
    {
        if (rewiredPlayer == null) return;
        
        Debug.Log("[RewiredInputMonitor] === CONTROLLER STATUS ===");
        
        // Only joysticks are listed; other controller types assigned to the player are not
        // reported.
        Player.ControllerHelper controllers = rewiredPlayer.controllers;
        Debug.Log($"[RewiredInputMonitor] Connected controllers: {controllers.joystickCount} joysticks");
        
        for (int i = 0; i < controllers.joystickCount; i++)
        {
            Joystick joystick = controllers.Joysticks[i];
            if (joystick != null)
            {
                Debug.Log($"[RewiredInputMonitor] Joystick {i}: {joystick.name} (ID: {joystick.id}) - Connected: {joystick.isConnected}");
                Debug.Log($"[RewiredInputMonitor]   Buttons: {joystick.buttonCount}, Axes: {joystick.axisCount}");
            }
        }
        
        Debug.Log("[RewiredInputMonitor] =================================");
    }

    /// <summary>
    /// Test which categories are available in the player
    /// </summary>
    [ContextMenu("Check Action Categories")]
    public void CheckActionCategories()
    {
        if (rewiredPlayer == null) return;
        
        // The action names below are fixed and independent of the inspector lists. If any read
        // throws, the remaining reads and their log lines are skipped, but the closing banner
        // still prints.
        Debug.Log("[RewiredInputMonitor] === ACTION CATEGORIES ===");
        
        // Try to get actions from different common categories
        try
        {
            // Test UI actions (common in UI screens)
            bool uiSubmit = rewiredPlayer.GetButton("Submit") || rewiredPlayer.GetButtonDown("Submit");
            bool uiCancel = rewiredPlayer.GetButton("Cancel") || rewiredPlayer.GetButtonDown("Cancel");
            float uiHorizontal = rewiredPlayer.GetAxis("UIHorizontal");
            float uiVertical = rewiredPlayer.GetAxis("UIVertical");
            
            Debug.Log("[RewiredInputMonitor] Default Category Actions Test:");
            Debug.Log($"[RewiredInputMonitor]   Submit: {uiSubmit}");
            Debug.Log($"[RewiredInputMonitor]   Cancel: {uiCancel}");
            Debug.Log($"[RewiredInputMonitor]   UIHorizontal: {uiHorizontal:F3}");
            Debug.Log($"[RewiredInputMonitor]   UIVertical: {uiVertical:F3}");
            
            // Test gameplay actions
            float movementHorizontal = rewiredPlayer.GetAxis("MovementHorizontal");
            float movementVertical = rewiredPlayer.GetAxis("MovementVertical");
            
            Debug.Log("[RewiredInputMonitor] Gameplay Category Actions Test:");
            Debug.Log($"[RewiredInputMonitor]   MovementHorizontal: {movementHorizontal:F3}");
            Debug.Log($"[RewiredInputMonitor]   MovementVertical: {movementVertical:F3}");
        }
        catch (System.Exception e)
        {
            Debug.Log($"[RewiredInputMonitor] Error testing actions: {e.Message}");
        }
        
        Debug.Log("[RewiredInputMonitor] =================================");
    }

    /// <summary>
    /// Discovery method - tries to access actions by attempting API calls and catching exceptions
    /// </summary>  
    [ContextMenu("Test Action Existence")]
    public void TestActionExistence()
    {
        if (rewiredPlayer == null) return;
        
        Debug.Log("[RewiredInputMonitor] === TESTING ACTION EXISTENCE ===");
        
        // A fixed list matching the default inspector values, so actions added in the inspector
        // aren't checked here.
        string[] commonActions = {
            "Submit", "Cancel", "DPadUp", "DPadDown", "DPadLeft", "DPadRight",
            "UIHorizontal", "UIVertical", "MovementHorizontal", "MovementVertical"
        };
        
        foreach (string actionName in commonActions)
        {
            try
            {
                // Try button action
                bool buttonValue = false;
                float axisValue = 0f;
                
                // Button and axis reads have separate handlers, so a failing button lookup still
                // lets the axis lookup run. The outer catch only sees exceptions from outside
                // these two blocks, and either way the loop moves on to the next name.
                try
                {
                    buttonValue = rewiredPlayer.GetButton(actionName);
                    Debug.Log($"[RewiredInputMonitor] ✓ {actionName} (Button): {buttonValue}");
                }
                catch
                {
                    Debug.Log($"[RewiredInputMonitor] ✗ {actionName} (Button): Action not found");
                }
                
                try
                {
                    axisValue = rewiredPlayer.GetAxis(actionName);
                    Debug.Log($"[RewiredInputMonitor] ✓ {actionName} (Axis): {axisValue:F3}");
                }
                catch
                {
                    Debug.Log($"[RewiredInputMonitor] ✗ {actionName} (Axis): Action not found");
                }
            }
            catch (System.Exception e)
            {
                Debug.Log($"[RewiredInputMonitor] ✗ {actionName}: Error - {e.Message}");
            }
        }
        
        Debug.Log("[RewiredInputMonitor] =================================");
    }

    void OnGUI()
    {
        // Also returns when Start failed, since the state arrays are null in that case.
        if (!showOnScreen || !enableMonitoring || rewiredPlayer == null) return;
        
        // Display monitoring status
        GUILayout.BeginArea(new Rect(10, 10, 400, Screen.height - 20));
        
        GUILayout.Label("Rewired Input Monitor", GUI.skin.box);
        
        // Show button states
        GUILayout.Label("Button States:", GUI.skin.box);
        for (int i = 0; i < buttonActionsToMonitor.Length; i++)
        {
            string state = buttonStates[i] ? "PRESSED" : "released";
            // Colours are passed as rich-text color tags inside the label text.
            string color = buttonStates[i] ? "green" : "white";
            
            GUILayout.Label($"<color={color}>{buttonActionsToMonitor[i]}: {state}</color>");
        }
        
        // Show axis values
        GUILayout.Label("Axis Values:", GUI.skin.box);
        for (int i = 0; i < axisActionsToMonitor.Length; i++)
        {
            float value = axisValues[i];
            // The same 0.1 threshold used as the logging floor decides the highlight.
            string color = Mathf.Abs(value) > 0.1f ? "yellow" : "white";
            
            GUILayout.Label($"<color={color}>{axisActionsToMonitor[i]}: {value:F3}</color>");
        }
        
        // Show recent log entries
        GUILayout.Label("Recent Activity:", GUI.skin.box);
        for (int i = 0; i < maxOnScreenLines; i++)
        {
            // Walks backward from the newest entry. With 20 slots and currentLogIndex at 3, i = 0
            // gives (3 - 1 - 0 + 20) % 20 = 2, the latest message, and i = 2 gives slot 0. Then i
            // = 3 gives slot 19, which stays empty and is skipped until the buffer has wrapped.
            // Adding maxOnScreenLines keeps the dividend non-negative.
            int index = (currentLogIndex - 1 - i + maxOnScreenLines) % maxOnScreenLines;
            if (!string.IsNullOrEmpty(onScreenLogs[index]))
            {
                GUILayout.Label(onScreenLogs[index], GUI.skin.label);
            }
        }
        
        // Every BeginArea needs this matching EndArea in the same GUI pass.
        GUILayout.EndArea();
    }
}
