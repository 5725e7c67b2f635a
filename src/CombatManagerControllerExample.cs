using UnityEngine;

/// <summary>
/// Example script showing how to use CombatManagerController
/// Attach this to a GameObject to see the controller in action
/// </summary>
public class CombatManagerControllerExample : MonoBehaviour
{
    [Header("Example Controls")]
    [SerializeField] private bool enableExampleControls = true;

    private CombatManagerController controller;

    [SerializeField] private KeyCode pauseKey = KeyCode.P;
    [SerializeField] private KeyCode winKey = KeyCode.F1;
    [SerializeField] private KeyCode loseKey = KeyCode.F2;
    [SerializeField] private KeyCode freezeTimeKey = KeyCode.F3;
    [SerializeField] private KeyCode toggleMovementKey = KeyCode.M;

    /// <summary>
    /// Depends on the controller having already run its lookup; its order of -50 puts its Awake
    /// before this Start.
    /// </summary>
    void Start()
    {
        // Find the CombatManagerController
        controller = FindObjectOfType<CombatManagerController>();

        if (controller == null)
        {
            if (enableExampleControls)
            {
                Debug.LogWarning("CombatManagerControllerExample: CombatManagerController not found in scene. Example controls disabled.");
            }
            this.enabled = false;
            return;
        }

        // Check if CombatManager is available
        if (!controller.IsCombatManagerReady())
        {
            if (enableExampleControls)
            {
                Debug.Log("CombatManagerControllerExample: No CombatManager in scene. Example will be inactive.");
            }
            this.enabled = false;
            return;
        }

        // Subscribe to events
        CombatManagerController.OnStateChanged += OnStateChanged;
        CombatManagerController.OnGameOverChanged += OnGameOverChanged;
        CombatManagerController.OnMovementStateChanged += OnMovementStateChanged;
        CombatManagerController.OnGameTimeUpdated += OnGameTimeUpdated;

        if (enableExampleControls)
        {
            Debug.Log("📝 CombatManagerControllerExample: Initialized and subscribed to events");
        }
    }

    void Update()
    {
        // Update keeps running with the flag off, but does nothing until the flag is set.
        if (!enableExampleControls || controller == null) return;

        HandleExampleInputs();

        // Log current state periodically
        if (Input.GetKeyDown(KeyCode.I))
        {
            LogGameInfo();
        }
    }

    /// <summary>
    /// Handle example input controls to demonstrate controller functionality
    /// </summary>
    private void HandleExampleInputs()
    {
        // Pause/Resume toggle example
        if (Input.GetKeyDown(pauseKey))
        {
            // Paused, PauseScreen and RogueChoice all count as paused, so the key resumes from any
            // of them.
            if (controller.IsGamePaused())
            {
                controller.ResumeGame();
                Debug.Log("Example: Resumed game");
            }
            else
            {
                controller.PauseGame();
                Debug.Log("Example: Paused game");
            }
        }

        // Game over triggers (for testing)
        if (Input.GetKeyDown(winKey))
        {
            controller.TriggerWin();
            Debug.Log("Example: Triggered win condition");
        }

        if (Input.GetKeyDown(loseKey))
        {
            controller.TriggerLose();
            Debug.Log("Example: Triggered lose condition");
        }

        // Time controls
        if (Input.GetKeyDown(freezeTimeKey))
        {
            // Checks the Paused state, not the time scale, so this toggles only if FreezeTime
            // moves the manager into Paused.
            if (controller.GetCurrentState() == CombatManager.GameState.Paused)
            {
                controller.UnfreezeTime();
                Debug.Log("Example: Unfroze time");
            }
            else
            {
                controller.FreezeTime();
                Debug.Log("Example: Froze time");
            }
        }

        // Movement controls
        if (Input.GetKeyDown(toggleMovementKey))
        {
            // Reads the live flag, so the toggle also works after other code has changed movement.
            bool currentMovement = controller.CanPlayerMove();
            controller.SetMovementEnabled(!currentMovement);
            Debug.Log($"Example: Movement set to {!currentMovement}");
        }
    }

    /// <summary>
    /// Log comprehensive game information
    /// </summary>
    private void LogGameInfo()
    {
        if (controller == null) return;

        Debug.Log("=== GAME STATE INFO ===");
        Debug.Log(controller.GetStateInfo());
        Debug.Log($"Is Playable: {controller.IsInPlayableState()}");
        Debug.Log($"Is Paused: {controller.IsGamePaused()}");
        Debug.Log($"Combat Manager Ready: {controller.IsCombatManagerReady()}");
        Debug.Log("=======================");
    }

    /// <summary>
    /// Event handler for state changes
    /// </summary>
    /// <param name="newState">The new game state</param>
    private void OnStateChanged(CombatManager.GameState newState)
    {
        Debug.Log($"Example Event: Game state changed to {newState}");

        // Example: Show different UI based on state
        switch (newState)
        {
            case CombatManager.GameState.Gameplay:
                Debug.Log("Example: Entered gameplay - game is active");
                break;
            case CombatManager.GameState.RogueChoice:
                Debug.Log("Example: Rogue choice screen opened");
                break;
            case CombatManager.GameState.GameOver:
                Debug.Log("Example: Game over state reached");
                break;
            case CombatManager.GameState.Paused:
                Debug.Log("Example: Game was paused");
                break;
        }
    }

    /// <summary>
    /// Event handler for game over state changes
    /// </summary>
    /// <param name="isGameOver">Whether game is over</param>
    private void OnGameOverChanged(bool isGameOver)
    {
        Debug.Log($"Example Event: Game over state changed to {isGameOver}");

        if (isGameOver)
        {
            // Example: Stop music, show result screen, etc.
            Debug.Log("Example: Game is now over - disabling some systems...");
        }
        else
        {
            // Example: Resume music, restore gameplay, etc.
            Debug.Log("Example: Game is no longer over - re-enabling systems...");
        }
    }

    /// <summary>
    /// Event handler for movement state changes
    /// </summary>
    /// <param name="canMove">Whether player can move</param>
    private void OnMovementStateChanged(bool canMove)
    {
        Debug.Log($"Example Event: Player movement changed to {canMove}");

        // Example: Update UI, show/hide movement controls, etc.
        if (canMove)
        {
            Debug.Log("Example: Player can now move - enable movement UI");
        }
        else
        {
            Debug.Log("Example: Player movement disabled - show restricted UI");
        }
    }

    /// <summary>
    /// Event handler for game time updates
    /// </summary>
    /// <param name="gameTime">Current game time</param>
    private void OnGameTimeUpdated(float gameTime)
    {
        // Only log every 10 seconds to avoid spam
        int minutes = Mathf.FloorToInt(gameTime / 60f);
        int seconds = Mathf.FloorToInt(gameTime % 60f);

        if (seconds % 10 == 0)
        {
            Debug.Log($"Example Event: Game time updated - {minutes:00}:{seconds:00}");
        }
    }

    /// <summary>
    /// Check if current state allows player actions
    /// </summary>
    /// <returns>True if player can perform actions</returns>
    public bool CanPerformAction()
    {
        if (controller == null) return false;

        // Example: Only allow actions during active gameplay
        return controller.IsInPlayableState() && controller.CanPlayerMove() && !controller.IsGameOver();
    }

    /// <summary>
    /// Example of triggering game over with additional safety checks
    /// </summary>
    /// <param name="condition">The outcome condition</param>
    public void SafeTriggerGameOver(string condition)
    {
        if (controller == null)
        {
            Debug.LogError("Example: Cannot trigger game over - controller not available");
            return;
        }

        if (controller.IsGameOver())
        {
            Debug.LogWarning("Example: Game is already over, ignoring trigger");
            return;
        }

        bool success = false;
        // Compared lower-case, so "WIN" and "Win" both match. Throws on a null condition.
        switch (condition.ToLower())
        {
            case "victory":
            case "win":
                success = controller.TriggerWin();
                break;
            case "defeat":
            case "lose":
                success = controller.TriggerLose();
                break;
            case "timeout":
            case "timeover":
                success = controller.TriggerTimeOver();
                break;
            default:
                Debug.LogError($"Example: Unknown game over condition: {condition}");
                return;
        }

        if (success)
        {
            Debug.Log($"Example: Successfully triggered game over with condition: {condition}");
        }
        else
        {
            Debug.LogError($"Example: Failed to trigger game over with condition: {condition}");
        }
    }

    /// <summary>
    /// Log gameplay progression information
    /// </summary>
    public void LogGameProgression()
    {
        if (controller == null) return;

        float gameTime = controller.GetGameTime();
        int enemiesKilled = controller.GetEnemiesKilled();

        Debug.Log($"Game Progression - Time: {controller.GetFormattedGameTime()}, " +
                 $"Enemies Killed: {enemiesKilled}, " +
                 $"Enemies per Minute: {enemiesKilled / (gameTime / 60f):F1}");
    }

    /// <summary>
    /// Cleanup unsubscribe from events when disabled or destroyed
    /// </summary>
    void OnDestroy()
    {
        // Unsubscribe from events to prevent memory leaks
        CombatManagerController.OnStateChanged -= OnStateChanged;
        CombatManagerController.OnGameOverChanged -= OnGameOverChanged;
        CombatManagerController.OnMovementStateChanged -= OnMovementStateChanged;
        CombatManagerController.OnGameTimeUpdated -= OnGameTimeUpdated;
    }

    /// <summary>
    /// Display on-screen instructions (optional)
    /// </summary>
    void OnGUI()
    {
        if (!enableExampleControls || controller == null) return;

        // Simple on-screen instructions
        GUI.Box(new Rect(10, 10, 300, 150), "Combat Manager Controller Example");

        // The label text is fixed and does not follow the serialized key fields if they are
        // changed in the inspector.
        GUI.Label(new Rect(20, 30, 280, 20), "P - Toggle Pause");
        GUI.Label(new Rect(20, 50, 280, 20), "F1 - Trigger Win");
        GUI.Label(new Rect(20, 70, 280, 20), "F2 - Trigger Lose");
        GUI.Label(new Rect(20, 90, 280, 20), "F3 - Toggle Freeze Time");
        GUI.Label(new Rect(20, 110, 280, 20), "M - Toggle Movement");
        GUI.Label(new Rect(20, 130, 280, 20), "I - Log Game Info");

        // Show current state
        GUI.Box(new Rect(10, 170, 300, 60), "Current State");
        GUI.Label(new Rect(20, 190, 280, 20), $"State: {controller.GetCurrentState()}");
        GUI.Label(new Rect(20, 210, 280, 20), $"Time: {controller.GetFormattedGameTime()}");
    }
}
