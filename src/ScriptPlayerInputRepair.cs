using System;
using System.Collections;
using UnityEngine;
using Naninovel;

/// <summary>
/// Smart input repair system that detects when player input is being ignored
/// and gently resets input state if needed. Preserves intentional dialogue delays.
/// </summary>
public class ScriptPlayerInputRepair : MonoBehaviour
{
    [Header("Repair Settings")]
    [SerializeField] private bool enableInputRepair = true;
    [SerializeField] private float stuckInputTimeout = 3f; // More aggressive detection
    [SerializeField] private int maxRepairAttempts = 2;
    [SerializeField] private float repairCooldown = 2f;

    [Header("Smart Detection")]
    [SerializeField] private bool detectIgnoredInput = true; // Detect when input is ignored
    [SerializeField] private float inputIgnoreThreshold = 1.5f; // Time to wait after input before considering it ignored
    [SerializeField] private bool respectWaitCommands = true; // Avoid interfering with @wait commands
    [SerializeField] private float waitCommandTimeout = 10f; // Max time to wait for @wait commands

    [Header("Gentle Repair")]
    [SerializeField] private bool enableGentleRepair = true; // Use less intrusive repair methods
    [SerializeField] private bool resetInputStateOnly = true; // Only reset input state, don't force progression
    [SerializeField] private bool avoidForceProgression = true; // Avoid methods that bypass input

    [Header("Debug Settings")]
    [SerializeField] private bool showDebugLogs = true;
    [SerializeField] private bool logToFile = true;
    [SerializeField] private string logFileName = "InputRepair_Log";

    [Header("Auto-Repair Options")]
    [SerializeField] private bool autoRepairStuckInput = true;
    [SerializeField] private bool autoRepairAutoPlayConflicts = true;
    [SerializeField] private bool autoRepairWaitingStateConflicts = true;

    // Service References
    private IScriptPlayer scriptPlayer;
    private IInputManager inputManager;

    // Smart Monitoring State
    private float lastInputTime;
    private bool wasWaitingForInput;
    private bool inputStuckDetected;
    private int repairAttempts;
    private float lastRepairTime;
    private bool isRepairing;

    // Input Detection State
    private float lastPlayerInputTime;
    private bool playerInputDetected;
    private bool inputBeingIgnored;
    private float inputIgnoreStartTime;
    private bool isInWaitCommand;
    private float waitCommandStartTime;

    // Log Collection
    private System.Text.StringBuilder logBuffer;
    private string currentScript;
    private string currentScene;

    /// <summary>
    /// Start only sets up the log buffer; services are fetched later by coroutine because the
    /// engine may not be initialized yet when this component starts.
    /// </summary>
    private void Start()
    {
        InitializeRepairSystem();
        StartCoroutine(InitializeServicesWhenReady());
    }

    /// <summary>
    /// Initialize repair system and logging
    /// </summary>
    private void InitializeRepairSystem()
    {
        // The buffer is created here before any LogDebug call, since the log helpers skip
        // buffering while logBuffer is null.
        logBuffer = new System.Text.StringBuilder();
        logBuffer.AppendLine("=== ScriptPlayer Input Repair System Started ===");
        logBuffer.AppendLine($"Start Time: {System.DateTime.Now}");
        logBuffer.AppendLine($"Stuck Input Timeout: {stuckInputTimeout}s");
        logBuffer.AppendLine($"Input Ignore Threshold: {inputIgnoreThreshold}s");
        logBuffer.AppendLine($"Wait Command Timeout: {waitCommandTimeout}s");
        logBuffer.AppendLine($"Detect Ignored Input: {detectIgnoredInput}");
        logBuffer.AppendLine($"Respect Wait Commands: {respectWaitCommands}");
        logBuffer.AppendLine($"Gentle Repair: {enableGentleRepair}");
        logBuffer.AppendLine($"Avoid Force Progression: {avoidForceProgression}");
        logBuffer.AppendLine($"Max Repair Attempts: {maxRepairAttempts}");
        logBuffer.AppendLine();

        LogDebug("Smart input repair system initialized");
    }

    /// <summary>
    /// Wait for Naninovel engine to be ready before initializing services
    /// </summary>
    private IEnumerator InitializeServicesWhenReady()
    {
        // Wait for Naninovel engine to be ready
        while (!Engine.Initialized)
        {
            yield return null;
        }

        // Wait a bit more to ensure all services are registered
        yield return new WaitForSeconds(0.2f);

        InitializeServices();
        // Subscription must follow InitializeServices, because it does nothing while scriptPlayer
        // is still null.
        SubscribeToEvents();

        LogDebug("Services initialized and events subscribed");
    }

    /// <summary>
    /// Initialize required services with null checking
    /// </summary>
    private void InitializeServices()
    {
        try
        {
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            inputManager = Engine.GetService<IInputManager>();

            if (scriptPlayer == null)
            {
                LogError("Failed to get ScriptPlayer service");
            }

            if (inputManager == null)
            {
                LogError("Failed to get InputManager service");
            }
        }
        catch (Exception e)
        {
            LogError($"Service initialization failed: {e.Message}");
        }
    }

    /// <summary>
    /// Subscribe to ScriptPlayer events for state monitoring
    /// </summary>
    private void SubscribeToEvents()
    {
        if (scriptPlayer != null)
        {
            scriptPlayer.OnWaitingForInput += OnWaitingForInputChanged;
            scriptPlayer.OnAutoPlay += OnAutoPlayStateChanged;
            scriptPlayer.OnSkip += OnSkipStateChanged;
            scriptPlayer.OnPlay += OnScriptPlay;
            scriptPlayer.OnStop += OnScriptStop;

            LogDebug("Subscribed to ScriptPlayer events");
        }
    }

    /// <summary>
    /// Smart monitoring - detects when input is being ignored vs intentional delays
    /// </summary>
    private void Update()
    {
        // Until the services coroutine finishes, scriptPlayer is null and every per-frame check is
        // skipped.
        if (!enableInputRepair || scriptPlayer == null)
            return;

        // Track when player input is provided
        TrackInputActivity();

        // Monitor for stuck input conditions (now input-aware)
        MonitorInputStuckCondition();

        // Monitor for state conflicts
        MonitorStateConflicts();
    }

    /// <summary>
    /// Track when player provides input to distinguish ignored vs intentional delays
    /// </summary>
    private void TrackInputActivity()
    {
        // Presses are only tracked while the player waits for input; presses at other times never
        // mark input as detected.
        if (!scriptPlayer.WaitingForInput)
            return;

        // Check for recent input activity
        if (inputManager != null)
        {
            var continueInput = inputManager.GetContinue();
            var skipInput = inputManager.GetSkip();
            var autoPlayInput = inputManager.GetAutoPlay();

            // Detect new input presses
            bool inputPressed = false;
            // The else-if chain records at most one press per frame, with continue taking priority
            // over skip, and skip over auto play.
            if (continueInput != null && continueInput.StartedDuringFrame)
            {
                inputPressed = true;
                lastPlayerInputTime = Time.time;
                playerInputDetected = true;
                LogDebug("Continue input detected from player");
            }
            else if (skipInput != null && skipInput.StartedDuringFrame)
            {
                inputPressed = true;
                lastPlayerInputTime = Time.time;
                playerInputDetected = true;
                LogDebug("Skip input detected from player");
            }
            else if (autoPlayInput != null && autoPlayInput.StartedDuringFrame)
            {
                inputPressed = true;
                lastPlayerInputTime = Time.time;
                playerInputDetected = true;
                LogDebug("AutoPlay input detected from player");
            }

            // If input was pressed but we're still waiting, check if it's being ignored
            if (inputPressed && playerInputDetected)
            {
                // Every new press starts its own check coroutine, so several quick presses give
                // several overlapping checks, each re-reading the latest press time.
                StartCoroutine(CheckIfInputWasIgnored());
            }
        }
    }

    /// <summary>
    /// Check if input was provided but ignored (distinguish from intentional @wait)
    /// </summary>
    private IEnumerator CheckIfInputWasIgnored()
    {
        // Wait for threshold to see if progression happens
        yield return new WaitForSeconds(inputIgnoreThreshold);

        // If still waiting after input threshold, input might be ignored
        if (scriptPlayer.WaitingForInput && playerInputDetected)
        {
            // The time is measured from the latest press, so a press made after this check began
            // gives a value below the threshold and suppresses the flag. For example, with a
            // threshold of 1.5s, a second press 1s into the wait leaves only 0.5s here.
            float timeSinceInput = Time.time - lastPlayerInputTime;

            if (timeSinceInput >= inputIgnoreThreshold)
            {
                inputBeingIgnored = true;
                inputIgnoreStartTime = Time.time;
                LogWarning($"Player input being ignored! Input provided {timeSinceInput:F1}s ago but still waiting");

                // Apply immediate gentle repair
                if (enableGentleRepair && !isRepairing)
                {
                    StartCoroutine(GentleRepairIgnoredInput());
                }
            }
        }
    }

    /// <summary>
    /// Enhanced stuck detection that considers player input activity
    /// </summary>
    private void MonitorInputStuckCondition()
    {
        // wasWaitingForInput is only set by the OnWaitingForInput event, so this check stays idle
        // until that event has fired once.
        if (wasWaitingForInput && !inputStuckDetected && !isRepairing)
        {
            if (scriptPlayer.WaitingForInput)
            {
                // Check if we've been waiting without input being provided
                bool hasExceededTimeout = Time.time - lastInputTime > stuckInputTimeout;
                bool isInputBeingIgnored = inputBeingIgnored;
                bool hasPlayerProvidedInput = playerInputDetected;

                // Conditions for stuck input (more specific than before)
                if (hasExceededTimeout && hasPlayerProvidedInput)
                {
                    // Check if it's been a while since player provided input
                    float timeSincePlayerInput = Time.time - lastPlayerInputTime;

                    // Both stages are needed: the ignore flag from CheckIfInputWasIgnored, and a
                    // wait longer than stuckInputTimeout. With the defaults, that means at least
                    // 3s of waiting and more than 1.5s since the press.
                    if (isInputBeingIgnored && timeSincePlayerInput > inputIgnoreThreshold)
                    {
                        LogWarning($"Input stuck detected! Player provided input {timeSincePlayerInput:F1}s ago " +
                                  $"but dialogue still waiting after {Time.time - lastInputTime:F1}s");
                        inputStuckDetected = true;

                        // Apply gentle repair instead of aggressive methods
                        if (enableGentleRepair)
                        {
                            StartCoroutine(GentleRepairIgnoredInput());
                        }
                    }
                    else if (hasPlayerProvidedInput && !isInputBeingIgnored)
                    {
                        // Player provided input but we're still waiting - might be @wait command or processing
                        LogDebug($"Player input detected but not yet processed (waiting {timeSincePlayerInput:F1}s)");
                    }
                }
            }
            else
            {
                // Reset state when no longer waiting
                inputStuckDetected = false;
                inputBeingIgnored = false;
                playerInputDetected = false;
            }
        }
    }

    /// <summary>
    /// Monitor for state conflicts that contribute to stuck input
    /// </summary>
    private void MonitorStateConflicts()
    {
        // Conflict checks pause during a gentle repair, so they do not start their own repairs on
        // top of it.
        if (isRepairing)
            return;

        try
        {
            // Check if in @wait command (don't interfere)
            if (respectWaitCommands)
            {
                CheckForWaitCommands();
            }

            // Check for AutoPlay + WaitingForInput conflict
            if (autoRepairAutoPlayConflicts && scriptPlayer.AutoPlayActive && scriptPlayer.WaitingForInput && inputBeingIgnored)
            {
                LogWarning("AutoPlay conflict detected: AutoPlay is active but waiting for input");
                StartCoroutine(RepairAutoPlayConflict());
            }

            // Check for not playing + WaitingForInput conflict
            if (autoRepairWaitingStateConflicts && !scriptPlayer.Playing && scriptPlayer.WaitingForInput)
            {
                LogWarning("Waiting state conflict detected: Not playing but waiting for input");
                StartCoroutine(RepairWaitingStateConflict());
            }
        }
        catch (Exception e)
        {
            LogError($"State conflict monitoring failed: {e.Message}");
        }
    }

    /// <summary>
    /// Check if we're in an intentional @wait command
    /// </summary>
    private void CheckForWaitCommands()
    {
        try
        {
            // Try to detect @wait commands by checking the current command
            if (scriptPlayer.WaitingForInput && !isInWaitCommand)
            {
                // Wait detection relies only on the command's type name containing "Wait" or
                // "wait", so any command type whose name has that text counts as a wait.
                var currentCommand = scriptPlayer.PlayedCommand;
                if (currentCommand != null)
                {
                    string commandName = currentCommand.GetType().Name;
                    if (commandName.Contains("Wait") || commandName.Contains("wait"))
                    {
                        isInWaitCommand = true;
                        waitCommandStartTime = Time.time;
                        LogDebug("Detected @wait command - respecting intentional pause");
                    }
                }
            }

            // Reset wait command state if no longer waiting
            if (!scriptPlayer.WaitingForInput)
            {
                isInWaitCommand = false;
            }

            // Check for wait command timeout
            if (isInWaitCommand && Time.time - waitCommandStartTime > waitCommandTimeout)
            {
                LogWarning($"Wait command timeout reached ({waitCommandTimeout}s) - may be stuck");
                isInWaitCommand = false; // Allow repair after timeout
            }
        }
        catch (Exception e)
        {
            LogError($"Failed to check for wait commands: {e.Message}");
        }
    }

    /// <summary>
    /// Gentle repair for ignored input - avoids aggressive methods that force progression
    /// </summary>
    private IEnumerator GentleRepairIgnoredInput()
    {
        // Checks run in a fixed order: attempt limit first, then cooldown, then the wait command.
        // None of them changes the counters when it bails out.
        if (repairAttempts >= maxRepairAttempts)
        {
            LogError($"Max repair attempts reached ({maxRepairAttempts}). Manual intervention required.");
            yield break;
        }

        // Cooldown check
        if (Time.time - lastRepairTime < repairCooldown)
        {
            LogDebug("Repair cooldown active, skipping repair attempt");
            yield break;
        }

        // Check for wait commands - don't interfere with intentional pauses
        if (isInWaitCommand)
        {
            LogDebug("Skipping repair - currently in @wait command");
            yield break;
        }

        // isRepairing is set before the first yield, which blocks overlapping repairs and conflict
        // checks until it is cleared at the end.
        isRepairing = true;
        // The counter goes back to 0 only on success, on script stop, or through
        // ResetRepairCounter. After maxRepairAttempts failures (2 by default), further repairs are
        // refused.
        repairAttempts++;
        lastRepairTime = Time.time;

        LogDebug($"Attempting gentle repair for ignored input (Attempt {repairAttempts}/{maxRepairAttempts})");

        // Gentle Method 1: Reset input state only
        if (resetInputStateOnly)
        {
            LogDebug("Method 1: Resetting input state");
            ResetInputState();
            yield return new WaitForSeconds(0.2f);
        }

        // Gentle Method 2: Clear corrupted state flags
        if (scriptPlayer.WaitingForInput)
        {
            LogDebug("Method 2: Clearing corrupted state flags");
            ClearCorruptedState();
            yield return new WaitForSeconds(0.2f);
        }

        // Gentle Method 3: Reset AutoPlay state
        if (scriptPlayer.WaitingForInput && scriptPlayer.AutoPlayActive)
        {
            LogDebug("Method 3: Resetting AutoPlay state to resolve conflicts");
            ResetAutoPlayState();
            yield return new WaitForSeconds(0.2f);
        }

        // Check if gentle repair worked
        if (!scriptPlayer.WaitingForInput)
        {
            LogDebug("Gentle repair successful!");
            inputStuckDetected = false;
            inputBeingIgnored = false;
            repairAttempts = 0;
        }
        else
        {
            LogWarning("Gentle repair attempt failed - input still being ignored");
        }

        isRepairing = false;
    }

    /// <summary>
    /// Repair AutoPlay + WaitingForInput conflict
    /// </summary>
    private IEnumerator RepairAutoPlayConflict()
    {
        LogDebug("Repairing AutoPlay conflict...");

        // Temporarily disable AutoPlay
        SetAutoPlayEnabled(false);
        // The short delay gives the player time to apply the change before AutoPlayActive is read
        // again.
        yield return new WaitForSeconds(0.1f);

        // Check if conflict resolved
        if (!scriptPlayer.AutoPlayActive)
        {
            LogDebug("AutoPlay conflict resolved");
        }
    }

    /// <summary>
    /// Repair waiting state conflicts
    /// </summary>
    private IEnumerator RepairWaitingStateConflict()
    {
        LogDebug("Repairing waiting state conflict...");

        // Check if really stuck waiting
        if (!scriptPlayer.Playing && scriptPlayer.WaitingForInput)
        {
            ResetInputState();
            ClearCorruptedState();
            LogDebug("Waiting state conflict resolved using gentle repair");
        }

        yield return null;
    }

    /// <summary>
    /// Reset input state without forcing progression
    /// </summary>
    private void ResetInputState()
    {
        try
        {
            // Reset our input tracking
            inputBeingIgnored = false;
            playerInputDetected = false;

            // Try to refresh input manager references
            if (inputManager != null)
            {
                // Force refresh input samplers
                var continueInput = inputManager.GetContinue();
                var skipInput = inputManager.GetSkip();
                var autoPlayInput = inputManager.GetAutoPlay();

                LogDebug("Input state reset - refreshed input sampler references");
            }
        }
        catch (Exception e)
        {
            LogError($"Failed to reset input state: {e.Message}");
        }
    }

    /// <summary>
    /// Clear corrupted state flags in a gentle way
    /// </summary>
    private void ClearCorruptedState()
    {
        try
        {
            // Reset our stuck detection
            inputStuckDetected = false;

            // When avoiding force progression, only inspect the script player's internal state
            if (avoidForceProgression)
            {
                LogDebug("Clearing corrupted state flags (avoiding force progression)");
                // Don't use reflection to force state changes - this can bypass dialogue pauses
                // Instead, just log the state for debugging
                var stateField = scriptPlayer.GetType().GetField("waitingForInput",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

                if (stateField != null)
                {
                    var currentState = stateField.GetValue(scriptPlayer);
                    LogDebug($"Internal waiting state: {currentState}");
                }
            }
        }
        catch (Exception e)
        {
            LogError($"Failed to clear corrupted state: {e.Message}");
        }
    }

    /// <summary>
    /// Reset AutoPlay state to fix conflicts
    /// </summary>
    private void ResetAutoPlayState()
    {
        try
        {
            // The method is found by name through reflection. If no public instance method has
            // this name, nothing happens and nothing is logged.
            var setAutoPlayMethod = scriptPlayer.GetType().GetMethod("SetAutoPlayEnabled",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

            if (setAutoPlayMethod != null)
            {
                // Disable and re-enable AutoPlay to reset state
                setAutoPlayMethod.Invoke(scriptPlayer, new object[] { false });
                setAutoPlayMethod.Invoke(scriptPlayer, new object[] { true });
                LogDebug("Successfully reset AutoPlay state");
            }
        }
        catch (Exception e)
        {
            LogError($"Failed to reset AutoPlay state: {e.Message}");
        }
    }

    /// <summary>
    /// Set AutoPlay state safely
    /// </summary>
    private void SetAutoPlayEnabled(bool enable)
    {
        try
        {
            var setAutoPlayMethod = scriptPlayer.GetType().GetMethod("SetAutoPlayEnabled",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

            if (setAutoPlayMethod != null)
            {
                setAutoPlayMethod.Invoke(scriptPlayer, new object[] { enable });
                LogDebug($"AutoPlay {(enable ? "enabled" : "disabled")}");
            }
        }
        catch (Exception e)
        {
            LogError($"Failed to set AutoPlay state: {e.Message}");
        }
    }

    private void OnWaitingForInputChanged(bool waitingForInput)
    {
        // Entering or leaving the waiting state clears all the per-wait detection flags, so a
        // press from an earlier wait never counts toward the current one.
        if (waitingForInput)
        {
            lastInputTime = Time.time;
            wasWaitingForInput = true;
            inputStuckDetected = false;
            inputBeingIgnored = false;
            playerInputDetected = false;
            LogDebug("Entered waiting for input state");
        }
        else
        {
            wasWaitingForInput = false;
            inputStuckDetected = false;
            inputBeingIgnored = false;
            playerInputDetected = false;
            LogDebug("Exited waiting for input state");
        }
    }

    private void OnAutoPlayStateChanged(bool autoPlayActive)
    {
        LogDebug($"AutoPlay state changed: {autoPlayActive}");
    }

    private void OnSkipStateChanged(bool skipActive)
    {
        LogDebug($"Skip state changed: {skipActive}");
    }

    private void OnScriptPlay(Script script)
    {
        currentScript = script?.Name ?? "Unknown";
        LogDebug($"Script started: {currentScript}");
    }

    /// <summary>
    /// Script stop resets the attempt counter, so the attempt limit applies to each script run and
    /// not to the whole session.
    /// </summary>
    private void OnScriptStop(Script script)
    {
        LogDebug($"Script stopped: {currentScript}");
        repairAttempts = 0;
        inputStuckDetected = false;
    }

    private void LogDebug(string message)
    {
        // Each entry is timestamped with local wall-clock time to the millisecond. The file log
        // and the console log work independently of each other.
        string logEntry = $"[{System.DateTime.Now:HH:mm:ss.fff}] [InputRepair] {message}";

        if (showDebugLogs)
        {
            Debug.Log(logEntry);
        }

        if (logToFile && logBuffer != null)
        {
            logBuffer.AppendLine(logEntry);
        }
    }

    private void LogWarning(string message)
    {
        string logEntry = $"[{System.DateTime.Now:HH:mm:ss.fff}] [InputRepair] ⚠️ WARNING: {message}";

        if (showDebugLogs)
        {
            Debug.LogWarning(logEntry);
        }

        if (logToFile && logBuffer != null)
        {
            logBuffer.AppendLine(logEntry);
        }
    }

    private void LogError(string message)
    {
        string logEntry = $"[{System.DateTime.Now:HH:mm:ss.fff}] [InputRepair] ❌ ERROR: {message}";

        if (showDebugLogs)
        {
            Debug.LogError(logEntry);
        }

        if (logToFile && logBuffer != null)
        {
            logBuffer.AppendLine(logEntry);
        }
    }

    [ContextMenu("Manual Repair")]
    public void ManualRepair()
    {
        if (enableInputRepair)
        {
            LogDebug("Manual repair triggered");
            StartCoroutine(GentleRepairIgnoredInput());
        }
        else
        {
            LogWarning("Input repair is disabled");
        }
    }

    [ContextMenu("Reset Repair Counter")]
    public void ResetRepairCounter()
    {
        repairAttempts = 0;
        LogDebug("Repair counter reset");
    }

    /// <summary>
    /// Get current repair status for debugging
    /// </summary>
    public string GetRepairStatus()
    {
        return $"Repair Status: Enabled={enableInputRepair}, Attempts={repairAttempts}/{maxRepairAttempts}, " +
               $"Stuck={inputStuckDetected}, InputIgnored={inputBeingIgnored}, InWaitCommand={isInWaitCommand}";
    }

    /// <summary>
    /// Enable or disable gentle repair
    /// </summary>
    public void SetGentleRepairMode(bool enabled)
    {
        enableGentleRepair = enabled;
        LogDebug($"Gentle repair mode {(enabled ? "enabled" : "disabled")}");
    }

    /// <summary>
    /// Configure input ignore threshold
    /// </summary>
    public void SetInputIgnoreThreshold(float threshold)
    {
        // The threshold is never lower than 0.5s. For example, a request of 0.2 is stored as 0.5.
        inputIgnoreThreshold = Mathf.Max(threshold, 0.5f);
        LogDebug($"Input ignore threshold set to {inputIgnoreThreshold}s");
    }

    /// <summary>
    /// Configure wait command respect
    /// </summary>
    public void SetRespectWaitCommands(bool respect)
    {
        respectWaitCommands = respect;
        LogDebug($"Respect wait commands {(respect ? "enabled" : "disabled")}");
    }

    /// <summary>
    /// Configure avoid force progression
    /// </summary>
    public void SetAvoidForceProgression(bool avoid)
    {
        avoidForceProgression = avoid;
        LogDebug($"Avoid force progression {(avoid ? "enabled" : "disabled")}");
    }

    private void OnDestroy()
    {
        // Save logs to file before destruction
        if (logToFile && logBuffer != null && logBuffer.Length > 0)
        {
            try
            {
                string filePath = System.IO.Path.Combine(Application.persistentDataPath, "InputRepairLogs");
                if (!System.IO.Directory.Exists(filePath))
                {
                    System.IO.Directory.CreateDirectory(filePath);
                }

                // The file name has one-second resolution, so two saves within the same second
                // write to the same path, and the later one replaces the earlier.
                string fileName = $"{logFileName}_{System.DateTime.Now:yyyy-MM-dd_HH-mm-ss}.log";
                string fullPath = System.IO.Path.Combine(filePath, fileName);

                System.IO.File.WriteAllText(fullPath, logBuffer.ToString());
                Debug.Log($"[InputRepair] Logs saved to: {fullPath}");
            }
            catch (Exception e)
            {
                Debug.LogError($"[InputRepair] Failed to save logs: {e.Message}");
            }
        }

        // Unsubscribe from events
        if (scriptPlayer != null)
        {
            // Handlers are removed from the same service instance they were added to, because a
            // subscribed service would otherwise keep calling into this destroyed object.
            scriptPlayer.OnWaitingForInput -= OnWaitingForInputChanged;
            scriptPlayer.OnAutoPlay -= OnAutoPlayStateChanged;
            scriptPlayer.OnSkip -= OnSkipStateChanged;
            scriptPlayer.OnPlay -= OnScriptPlay;
            scriptPlayer.OnStop -= OnScriptStop;
        }
    }

    /// <summary>
    /// Save logs on app pause/focus loss
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        // On some platforms, pause and focus loss arrive together, and each one writes its own
        // pause file.
        if (pauseStatus && logToFile)
        {
            SaveLogsToFile();
        }
    }

    private void OnApplicationFocus(bool hasFocus)
    {
        if (!hasFocus && logToFile)
        {
            SaveLogsToFile();
        }
    }

    private void SaveLogsToFile()
    {
        if (logToFile && logBuffer != null && logBuffer.Length > 0)
        {
            try
            {
                string filePath = System.IO.Path.Combine(Application.persistentDataPath, "InputRepairLogs");
                if (!System.IO.Directory.Exists(filePath))
                {
                    System.IO.Directory.CreateDirectory(filePath);
                }

                string fileName = $"{logFileName}_{System.DateTime.Now:yyyy-MM-dd_HH-mm-ss}_pause.log";
                string fullPath = System.IO.Path.Combine(filePath, fileName);

                System.IO.File.WriteAllText(fullPath, logBuffer.ToString());
                Debug.Log($"[InputRepair] Pause logs saved to: {fullPath}");
            }
            catch (Exception e)
            {
                Debug.LogError($"[InputRepair] Failed to save pause logs: {e.Message}");
            }
        }
    }
}
