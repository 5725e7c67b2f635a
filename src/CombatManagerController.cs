using UnityEngine;

/// <summary>
/// Runs before default-order scripts so the CombatManager lookup and cached state are ready before
/// other components read them in their own Awake or Start.
/// </summary>
[DefaultExecutionOrder(-50)]
public class CombatManagerController : MonoBehaviour
{
    [Header("Debug Settings")]
    [SerializeField] private bool enableDebugLogs = false;

    /// <summary>
    /// Null when no CombatManager exists in the scene; every public call checks it first and
    /// returns a neutral value or false.
    /// </summary>
    private CombatManager combatManager;
    /// <summary>
    /// Last values seen by the poll in Update; an event fires only when the live value differs from
    /// these, so each change is reported once.
    /// </summary>
    private CombatManager.GameState lastKnownState;
    private bool lastGameOverState;
    private bool lastCanMoveState;
    /// <summary>
    /// Game time at the last OnGameTimeUpdated; the next event waits until the live time differs by
    /// at least one second.
    /// </summary>
    private float lastGameTime;

    // Flag to track if we've already logged the missing CombatManager warning
    private bool hasLoggedMissingCombatManager = false;
    /// <summary>
    /// Set once the lookup has failed, so Start does not retry and later calls skip their debug
    /// warnings.
    /// </summary>
    private bool isInSceneWithoutCombatManager = false;

    // Events for other scripts to subscribe to
    public static event System.Action<CombatManager.GameState> OnStateChanged;
    public static event System.Action<bool> OnGameOverChanged;
    public static event System.Action<bool> OnMovementStateChanged;
    public static event System.Action<float> OnGameTimeUpdated;

    void Awake()
    {
        // Tried in Awake first; if the CombatManager sets its singleton in its own later Awake,
        // this attempt misses it and Start tries again.
        TryInitializeCombatManager();
    }

    void Start()
    {
        // Double-check if Awake didn't work
        if (combatManager == null && !isInSceneWithoutCombatManager)
        {
            TryInitializeCombatManager();
        }
    }

    /// <summary>
    /// Looks up the singleton first and falls back to a scene search; on failure it logs at most
    /// once and disables this component.
    /// </summary>
    private void TryInitializeCombatManager()
    {
        // Try to find CombatManager.instance
        combatManager = CombatManager.instance;

        if (enableDebugLogs)
        {
            Debug.Log("CombatManagerController: CombatManager.instance = " +
                     (combatManager != null ? "Found" : "Null"));
        }

        // If still null, try finding it in the scene
        if (combatManager == null)
        {
            // Covers a CombatManager present in the scene whose singleton field is not set yet.
            combatManager = FindObjectOfType<CombatManager>();
            if (enableDebugLogs)
            {
                Debug.Log("CombatManagerController: FindObjectOfType<CombatManager>() = " +
                         (combatManager != null ? "Found" : "Null"));
            }
        }

        if (combatManager == null)
        {
            // Only log this once per scene to avoid spam
            if (!hasLoggedMissingCombatManager)
            {
                // Repeats the search only for the warning text, so the count shows whether objects
                // exist without the singleton.
                CombatManager[] allManagers = FindObjectsOfType<CombatManager>();
                Debug.LogWarning($"CombatManagerController: No CombatManager found in this scene. " +
                               $"Found {allManagers.Length} CombatManager objects. Scene: {UnityEngine.SceneManagement.SceneManager.GetActiveScene().name}");

                if (allManagers.Length > 0)
                {
                    Debug.LogWarning("CombatManagerController: Found CombatManager objects but singleton instance is null. Check CombatManager.Awake() method.");
                }

                hasLoggedMissingCombatManager = true;
            }
            // Disabling stops Update, but the public methods can still be called and return false
            // because combatManager stays null.
            isInSceneWithoutCombatManager = true;

            // Disable this component to prevent further spam
            this.enabled = false;
            return;
        }

        // Initialize cached states
        lastKnownState = combatManager.currentState;
        lastGameOverState = combatManager.isGameOver;
        lastCanMoveState = combatManager.canMove;
        lastGameTime = combatManager.GetCurrentGameTime();

        if (enableDebugLogs)
        {
            Debug.Log($"CombatManagerController: Initialized successfully with CombatManager in state: {lastKnownState}");
        }
    }

    void Update()
    {
        if (combatManager == null) return;

        // Check for state changes and fire events
        MonitorStateChanges();
    }

    /// <summary>
    /// Polls once per frame, so several changes within one frame collapse into one event carrying
    /// the final value.
    /// </summary>
    private void MonitorStateChanges()
    {
        // Check for game state changes
        if (combatManager.currentState != lastKnownState)
        {
            // Subscribers run before the cache updates, so a handler that reads
            // lastKnownState-based logic here still sees the old value.
            OnStateChanged?.Invoke(combatManager.currentState);
            lastKnownState = combatManager.currentState;

            if (enableDebugLogs)
            {
                Debug.Log($"CombatManagerController: State changed to {combatManager.currentState}");
            }
        }

        // Check for game over state changes
        if (combatManager.isGameOver != lastGameOverState)
        {
            OnGameOverChanged?.Invoke(combatManager.isGameOver);
            lastGameOverState = combatManager.isGameOver;

            if (enableDebugLogs)
            {
                Debug.Log($"CombatManagerController: Game over state changed to {combatManager.isGameOver}");
            }
        }

        // Check for movement state changes
        if (combatManager.canMove != lastCanMoveState)
        {
            OnMovementStateChanged?.Invoke(combatManager.canMove);
            lastCanMoveState = combatManager.canMove;

            if (enableDebugLogs)
            {
                Debug.Log($"CombatManagerController: Movement state changed to {combatManager.canMove}");
            }
        }

        // Check for significant game time changes (once per second)
        float currentGameTime = combatManager.GetCurrentGameTime();
        // Absolute difference, so a reset to a lower time also fires once the drop reaches one
        // second. With 0.4 s frames, events fire near 1.2, 2.4, 3.6 s, not on whole seconds.
        if (Mathf.Abs(currentGameTime - lastGameTime) >= 1f)
        {
            OnGameTimeUpdated?.Invoke(currentGameTime);
            lastGameTime = currentGameTime;
        }
    }

    /// <summary>
    /// Change game state programmatically
    /// </summary>
    /// <param name="newState">The new state to transition to</param>
    /// <returns>True if the state change was successful</returns>
    public bool ChangeGameState(CombatManager.GameState newState)
    {
        if (combatManager == null)
        {
            if (enableDebugLogs && !isInSceneWithoutCombatManager)
            {
                Debug.LogWarning("CombatManagerController: Cannot change state - CombatManager not available");
            }
            return false;
        }

        try
        {
            combatManager.ChangeState(newState);

            if (enableDebugLogs)
            {
                Debug.Log($"CombatManagerController: Successfully changed state to {newState}");
            }

            return true;
        }
        catch (System.Exception e)
        {
            Debug.LogError($"CombatManagerController: Failed to change state to {newState}. Error: {e.Message}");
            return false;
        }
    }

    /// <summary>
    /// Start gameplay
    /// </summary>
    /// <returns>True if successful</returns>
    public bool StartGameplay()
    {
        return ChangeGameState(CombatManager.GameState.Gameplay);
    }

    /// <summary>
    /// Pause the game
    /// </summary>
    /// <returns>True if successful</returns>
    public bool PauseGameplay()
    {
        return ChangeGameState(CombatManager.GameState.Paused);
    }

    /// <summary>
    /// Show rogue choice screen
    /// </summary>
    /// <returns>True if successful</returns>
    public bool ShowRogueChoice()
    {
        if (combatManager == null) return false;

        try
        {
            combatManager.RogueChoiceAvailable();
            return true;
        }
        catch (System.Exception e)
        {
            Debug.LogError($"CombatManagerController: Failed to show rogue choice. Error: {e.Message}");
            return false;
        }
    }

    /// <summary>
    /// Enter dialogue mode
    /// </summary>
    /// <returns>True if successful</returns>
    public bool EnterDialogue()
    {
        return ChangeGameState(CombatManager.GameState.Dialogue);
    }

    /// <summary>
    /// Force game suspension
    /// </summary>
    /// <returns>True if successful</returns>
    public bool ForceSuspend()
    {
        return ChangeGameState(CombatManager.GameState.ForcedSuspend);
    }

    /// <summary>
    /// Trigger game over with specific result
    /// </summary>
    /// <param name="result">Result: "win", "lose", "timeover"</param>
    /// <returns>True if successful</returns>
    public bool TriggerGameOver(string result)
    {
        if (combatManager == null)
        {
            if (enableDebugLogs && !isInSceneWithoutCombatManager)
            {
                Debug.LogWarning("CombatManagerController: Cannot trigger game over - CombatManager not available");
            }
            return false;
        }

        try
        {
            // The coroutine runs on this component, so it stops if this object is disabled or
            // destroyed before it finishes. Only its first step runs inside this try; later
            // exceptions are not caught here.
            StartCoroutine(combatManager.GameOver(result));

            if (enableDebugLogs)
            {
                Debug.Log($"CombatManagerController: Triggered game over with result: {result}");
            }

            return true;
        }
        catch (System.Exception e)
        {
            Debug.LogError($"CombatManagerController: Failed to trigger game over. Error: {e.Message}");
            return false;
        }
    }

    /// <summary>
    /// Trigger win condition
    /// </summary>
    /// <returns>True if successful</returns>
    public bool TriggerWin()
    {
        return TriggerGameOver("win");
    }

    /// <summary>
    /// Trigger lose condition
    /// </summary>
    /// <returns>True if successful</returns>
    public bool TriggerLose()
    {
        return TriggerGameOver("lose");
    }

    /// <summary>
    /// Trigger time over condition
    /// </summary>
    /// <returns>True if successful</returns>
    public bool TriggerTimeOver()
    {
        return TriggerGameOver("timeover");
    }

    /// <summary>
    /// Pause the game
    /// </summary>
    /// <returns>True if successful</returns>
    public bool PauseGame()
    {
        if (combatManager == null) return false;

        try
        {
            combatManager.PauseGame();
            return true;
        }
        catch (System.Exception e)
        {
            Debug.LogError($"CombatManagerController: Failed to pause game. Error: {e.Message}");
            return false;
        }
    }

    /// <summary>
    /// Resume the game
    /// </summary>
    /// <returns>True if successful</returns>
    public bool ResumeGame()
    {
        if (combatManager == null) return false;

        try
        {
            combatManager.ResumeGame();
            return true;
        }
        catch (System.Exception e)
        {
            Debug.LogError($"CombatManagerController: Failed to resume game. Error: {e.Message}");
            return false;
        }
    }

    /// <summary>
    /// Freeze time (set time scale to 0)
    /// </summary>
    /// <returns>True if successful</returns>
    public bool FreezeTime()
    {
        if (combatManager == null) return false;

        try
        {
            combatManager.FreezeTime();
            return true;
        }
        catch (System.Exception e)
        {
            Debug.LogError($"CombatManagerController: Failed to freeze time. Error: {e.Message}");
            return false;
        }
    }

    /// <summary>
    /// Unfreeze time (set time scale to 1)
    /// </summary>
    /// <returns>True if successful</returns>
    public bool UnfreezeTime()
    {
        if (combatManager == null) return false;

        try
        {
            combatManager.UnfreezeTime();
            return true;
        }
        catch (System.Exception e)
        {
            Debug.LogError($"CombatManagerController: Failed to unfreeze time. Error: {e.Message}");
            return false;
        }
    }

    /// <summary>
    /// Restart the game
    /// </summary>
    /// <returns>True if successful</returns>
    public bool RestartGame()
    {
        if (combatManager == null) return false;

        try
        {
            combatManager.RestartGame();
            return true;
        }
        catch (System.Exception e)
        {
            Debug.LogError($"CombatManagerController: Failed to restart game. Error: {e.Message}");
            return false;
        }
    }

    /// <summary>
    /// Set player movement ability
    /// </summary>
    /// <param name="canMove">Whether player can move</param>
    public void SetMovementEnabled(bool canMove)
    {
        if (combatManager == null)
        {
            if (enableDebugLogs && !isInSceneWithoutCombatManager)
            {
                Debug.LogWarning("CombatManagerController: Cannot set movement - CombatManager not available");
            }
            return;
        }

        combatManager.canMove = canMove;

        if (enableDebugLogs)
        {
            Debug.Log($"CombatManagerController: Movement set to {canMove}");
        }
    }

    /// <summary>
    /// Record enemy kill (call this when enemies are defeated)
    /// </summary>
    public void RecordEnemyKill()
    {
        if (combatManager == null) return;

        combatManager.EnemyKilled();

        if (enableDebugLogs)
        {
            Debug.Log($"CombatManagerController: Enemy kill recorded. Total: {combatManager.enemiesKilled}");
        }
    }

    /// <summary>
    /// Get current game state
    /// </summary>
    /// <returns>Current GameState</returns>
    public CombatManager.GameState GetCurrentState()
    {
        // With no CombatManager this reports Gameplay, so IsInPlayableState can return true in a
        // scene with no combat.
        return combatManager?.currentState ?? CombatManager.GameState.Gameplay;
    }

    /// <summary>
    /// Get previous game state
    /// </summary>
    /// <returns>Previous GameState</returns>
    public CombatManager.GameState GetPreviousState()
    {
        return combatManager?.previousState ?? CombatManager.GameState.Gameplay;
    }

    /// <summary>
    /// Check if game is over
    /// </summary>
    /// <returns>True if game is over</returns>
    public bool IsGameOver()
    {
        return combatManager?.isGameOver ?? false;
    }

    /// <summary>
    /// Check if player can move
    /// </summary>
    /// <returns>True if player can move</returns>
    public bool CanPlayerMove()
    {
        return combatManager?.canMove ?? false;
    }

    /// <summary>
    /// Get current game time
    /// </summary>
    /// <returns>Current game time in seconds</returns>
    public float GetGameTime()
    {
        return combatManager?.GetCurrentGameTime() ?? 0f;
    }

    /// <summary>
    /// Get total enemies killed
    /// </summary>
    /// <returns>Number of enemies killed</returns>
    public int GetEnemiesKilled()
    {
        return combatManager?.enemiesKilled ?? 0;
    }

    /// <summary>
    /// Get current game result
    /// </summary>
    /// <returns>Current GameResult</returns>
    public CombatManager.GameResult GetGameResult()
    {
        return combatManager?.currentGameResult ?? CombatManager.GameResult.None;
    }

    /// <summary>
    /// Check if scene is changing
    /// </summary>
    /// <returns>True if scene is transitioning</returns>
    public bool IsSceneChanging()
    {
        return combatManager?.isSceneChanging ?? false;
    }

    /// <summary>
    /// Get formatted game time (HH:MM:SS)
    /// </summary>
    /// <returns>Formatted time string</returns>
    public string GetFormattedGameTime()
    {
        // TimeSpan.Hours wraps at 24, so 90061 s (25 h 1 min 1 s) prints as 01:01:01.
        float time = GetGameTime();
        System.TimeSpan timeSpan = System.TimeSpan.FromSeconds(time);
        return $"{timeSpan.Hours:D2}:{timeSpan.Minutes:D2}:{timeSpan.Seconds:D2}";
    }

    /// <summary>
    /// Check if CombatManager is available in this scene
    /// </summary>
    /// <returns>True if CombatManager is found and initialized</returns>
    public bool IsCombatManagerReady()
    {
        return combatManager != null;
    }

    /// <summary>
    /// Check if CombatManager is available with optional logging
    /// </summary>
    /// <param name="logWarning">Whether to log a warning if not available (only when debug enabled and not in known scene)</param>
    /// <param name="operationName">Name of the operation for logging context</param>
    /// <returns>True if CombatManager is available</returns>
    private bool IsCombatManagerAvailable(bool logWarning = false, string operationName = "")
    {
        if (combatManager != null)
        {
            return true;
        }

        if (logWarning && enableDebugLogs && !isInSceneWithoutCombatManager)
        {
            string context = string.IsNullOrEmpty(operationName) ? "CombatManagerController: CombatManager not available" : $"CombatManagerController: Cannot {operationName} - CombatManager not available";
            Debug.LogWarning(context);
        }

        return false;
    }

    /// <summary>
    /// Get detailed state information for debugging
    /// </summary>
    /// <returns>Formatted state information string</returns>
    public string GetStateInfo()
    {
        // Called without logWarning, so it never logs here.
        if (!IsCombatManagerAvailable())
        {
            return "CombatManager not available";
        }

        return $"State: {GetCurrentState()}, " +
               $"Previous: {GetPreviousState()}, " +
               $"GameOver: {IsGameOver()}, " +
               $"CanMove: {CanPlayerMove()}, " +
               $"Time: {GetFormattedGameTime()}, " +
               $"Enemies: {GetEnemiesKilled()}";
    }

    /// <summary>
    /// Check if current state allows player interaction
    /// </summary>
    /// <returns>True if in gameplay state and not game over</returns>
    public bool IsInPlayableState()
    {
        return GetCurrentState() == CombatManager.GameState.Gameplay && !IsGameOver();
    }

    /// <summary>
    /// Check if game is in a paused state
    /// </summary>
    /// <returns>True if game is paused by any means</returns>
    public bool IsGamePaused()
    {
        CombatManager.GameState state = GetCurrentState();
        // FreezeTime and ForcedSuspend do not count as paused here, only these three states.
        return state == CombatManager.GameState.Paused ||
               state == CombatManager.GameState.PauseScreen ||
               state == CombatManager.GameState.RogueChoice;
    }

    /// <summary>
    /// Refresh cached state values (useful after manual state changes)
    /// </summary>
    public void RefreshStateCache()
    {
        if (combatManager == null) return;

        // Resyncing without firing events means any change made since the last poll is never
        // announced.
        lastKnownState = combatManager.currentState;
        lastGameOverState = combatManager.isGameOver;
        lastCanMoveState = combatManager.canMove;
        lastGameTime = combatManager.GetCurrentGameTime();

        if (enableDebugLogs)
        {
            Debug.Log("CombatManagerController: State cache refreshed");
        }
    }

    // Timeline helper methods for common scenarios
    public void TimelineStartGameplay() => ChangeGameState(CombatManager.GameState.Gameplay);
    public void TimelinePauseGameplay() => ChangeGameState(CombatManager.GameState.Paused);
    /// <summary>
    /// Goes straight to ChangeState, unlike ShowRogueChoice, which calls RogueChoiceAvailable.
    /// </summary>
    public void TimelineShowRogueChoice() => ChangeGameState(CombatManager.GameState.RogueChoice);
    public void TimelineEnterDialogue() => ChangeGameState(CombatManager.GameState.Dialogue);
    public void TimelineShowPauseScreen() => ChangeGameState(CombatManager.GameState.PauseScreen);
    public void TimelineForceSuspend() => ChangeGameState(CombatManager.GameState.ForcedSuspend);
    /// <summary>
    /// Sets the state only; it does not run the GameOver coroutine that the Trigger methods start.
    /// </summary>
    public void TimelineGameOver() => ChangeGameState(CombatManager.GameState.GameOver);

    // Timeline-safe game over triggers
    public void TimelineTriggerWin() => TriggerWin();
    public void TimelineTriggerLose() => TriggerLose();
    public void TimelineTriggerTimeOver() => TriggerTimeOver();

    // Timeline-safe time controls
    public void TimelinePauseGame() => PauseGame();
    public void TimelineResumeGame() => ResumeGame();
    public void TimelineFreezeTime() => FreezeTime();
    public void TimelineUnfreezeTime() => UnfreezeTime();

    // Timeline-safe movement controls
    public void TimelineEnableMovement() => SetMovementEnabled(true);
    public void TimelineDisableMovement() => SetMovementEnabled(false);

    // Timeline-safe restart
    public void TimelineRestartGame() => RestartGame();

    /// <summary>
    /// Cleanup event subscriptions when this component is destroyed
    /// </summary>
    void OnDestroy()
    {
        // Clear all static event subscriptions to prevent memory leaks
        OnStateChanged = null;
        OnGameOverChanged = null;
        OnMovementStateChanged = null;
        OnGameTimeUpdated = null;
    }
}
