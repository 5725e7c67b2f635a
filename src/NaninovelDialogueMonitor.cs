using UnityEngine;
using Naninovel;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;
using System.IO;

/// <summary>
/// A GameObject-based monitor for Naninovel dialogue state
/// Provides real-time dialogue state visibility without requiring debugger attachment
/// </summary>
public class NaninovelDialogueMonitor : MonoBehaviour
{
    [Header("GUI Configuration")]
    [Tooltip("Whether to show the monitor GUI on startup")]
    [SerializeField] private bool showOnStart = true;

    [Tooltip("Position of the monitor panel on screen")]
    [SerializeField] private Vector2 panelPosition = new Vector2(10f, 10f);

    [Tooltip("Size of the monitor panel")]
    [SerializeField] private Vector2 panelSize = new Vector2(500f, 600f);

    [Tooltip("Key to toggle the monitor visibility")]
    [SerializeField] private KeyCode toggleKey = KeyCode.F1;

    [Tooltip("Enable/disable the toggle key functionality")]
    [SerializeField] private bool enableToggleKey = true;

    [Header("Display Options")]
    [Tooltip("Show script player state information")]
    [SerializeField] private bool showScriptPlayerState = true;

    [Tooltip("Show text printer state information")]
    [SerializeField] private bool showTextPrinterState = true;

    [Tooltip("Show UI manager state information")]
    [SerializeField] private bool showUIManagerState = true;

    [Tooltip("Show current script and command details")]
    [SerializeField] private bool showScriptDetails = true;

    [Tooltip("Show event history")]
    [SerializeField] private bool showEventHistory = false;

    [Tooltip("Maximum number of events to keep in history")]
    [SerializeField] private int maxEventHistory = 20;

    [Header("Service Initialization")]
    [Tooltip("Maximum number of retries for service retrieval")]
    [SerializeField] private int maxRetries = 50;

    [Tooltip("Delay between retry attempts in seconds")]
    [SerializeField] private float retryDelay = 0.1f;

    [Tooltip("Enable debug logging for service retrieval")]
    [SerializeField] private bool enableDebugLogs = false;

    [Header("Logging Configuration")]
    [Tooltip("Enable standalone log file output")]
    [SerializeField] private bool enableLogFile = true;
    
    [Tooltip("Log file name (without extension)")]
    [SerializeField] private string logFileName = "NaninovelDialogueLog";
    
    [Tooltip("Maximum log file size in MB before rotation")]
    [SerializeField] private int maxLogFileSizeMB = 10;
    
    [Tooltip("Enable state change logging")]
    [SerializeField] private bool logStateChanges = true;
    
    [Tooltip("Enable special condition logging (text printing + waiting for input both false > 1s)")]
    [SerializeField] private bool logSpecialConditions = true;

    // Monitor state
    private IScriptPlayer scriptPlayer;
    private ITextPrinterManager textPrinterManager;
    private IUIManager uiManager;

    // GUI state
    private bool isMonitorVisible = false;
    private Queue<string> eventHistory = new Queue<string>();

    // Initialization state
    private bool isInitialized = false;

    // Current dialogue state
    private DialogueState currentState = new DialogueState();
    private DialogueState previousState = new DialogueState();

    // Logging state
    private string logFilePath;
    private StreamWriter logWriter;
    private bool isLogFileOpen = false;
    private float lastSpecialConditionTime = 0f;
    private bool specialConditionTimerRunning = false;
    
    // Stuck dialogue detection
    private float stuckDialogueDetectionTime = 0f;
    private bool stuckDialogueDetected = false;
    private bool autoFixEnabled = true;

    /// <summary>
    /// Represents the current state of dialogue systems
    /// </summary>
    [Serializable]
    public class DialogueState
    {
        public bool Playing { get; set; }
        public bool Synchronizing { get; set; }
        public bool SkipActive { get; set; }
        public bool AutoPlayActive { get; set; }
        public bool WaitingForInput { get; set; }
        public string PlayedScriptName { get; set; }
        public string PlayedCommandType { get; set; }
        public int PlayedIndex { get; set; }
        public int PlayedCommandsCount { get; set; }

        public bool IsTextPrinting { get; set; }
        public string CurrentPrinterName { get; set; }
        public bool HasActivePrinters { get; set; }

        public int ManagedUICount { get; set; }
        public string CurrentFontName { get; set; }
        public int CurrentFontSize { get; set; }

        public float LastUpdateTime { get; set; }

        public DialogueState Clone()
        {
            return new DialogueState
            {
                Playing = Playing,
                Synchronizing = Synchronizing,
                SkipActive = SkipActive,
                AutoPlayActive = AutoPlayActive,
                WaitingForInput = WaitingForInput,
                PlayedScriptName = PlayedScriptName,
                PlayedCommandType = PlayedCommandType,
                PlayedIndex = PlayedIndex,
                PlayedCommandsCount = PlayedCommandsCount,
                IsTextPrinting = IsTextPrinting,
                CurrentPrinterName = CurrentPrinterName,
                HasActivePrinters = HasActivePrinters,
                ManagedUICount = ManagedUICount,
                CurrentFontName = CurrentFontName,
                CurrentFontSize = CurrentFontSize,
                LastUpdateTime = LastUpdateTime
            };
        }
    }

    // GUI styles
    private GUIStyle panelStyle;
    private GUIStyle headerStyle;
    private GUIStyle labelStyle;
    private GUIStyle valueStyle;
    private GUIStyle historyStyle;
    private bool stylesInitialized = false;

    /// <summary>
    /// Initialize the monitor
    /// </summary>
    private void Start()
    {
        // Initialize display state
        isMonitorVisible = showOnStart;

        // Initialize log file if enabled
        if (enableLogFile)
        {
            InitializeLogFile();
        }

        // Start initialization with retry mechanism
        StartCoroutine(InitializeServicesWithRetry());
    }

    /// <summary>
    /// Update state and handle input
    /// </summary>
    private void Update()
    {
        // Handle toggle key input
        if (enableToggleKey && Input.GetKeyDown(toggleKey))
        {
            ToggleMonitor();
        }

        // Update dialogue state if services are available
        if (isInitialized)
        {
            UpdateDialogueState();
        }

        // Check for special conditions and log them
        if (logSpecialConditions && isInitialized)
        {
            CheckSpecialConditions();
        }

        // Check for stuck dialogue and trigger automatic fix
        if (isInitialized && autoFixEnabled)
        {
            // The stuck check runs after the state update in the same frame, so it always sees the
            // values polled this frame.
            CheckForStuckDialogue();
        }
    }

    /// <summary>
    /// Coroutine to initialize services with retry mechanism
    /// </summary>
    private IEnumerator InitializeServicesWithRetry()
    {
        int retryCount = 0;

        // Wait for Naninovel Engine to be ready
        while (retryCount < maxRetries)
        {
            if (!Engine.Initialized)
            {
                if (enableDebugLogs)
                {
                    Debug.Log($"🔄 DialogueMonitor: Waiting for Naninovel Engine initialization... (attempt {retryCount + 1})");
                }
                retryCount++;
                yield return new WaitForSeconds(retryDelay);
                continue;
            }

            // Engine is ready, try to retrieve services
            try
            {
                scriptPlayer = Engine.GetService<IScriptPlayer>();
                textPrinterManager = Engine.GetService<ITextPrinterManager>();
                uiManager = Engine.GetService<IUIManager>();

                // Check if all services are available
                if (scriptPlayer != null && textPrinterManager != null && uiManager != null)
                {
                    if (enableDebugLogs)
                    {
                        Debug.Log($"✅ DialogueMonitor: Successfully retrieved all services after {retryCount + 1} attempts");
                    }

                    // Subscribe to events
                    InitializeMonitor();
                    yield break;
                }
            }
            catch (System.Exception ex)
            {
                if (enableDebugLogs)
                {
                    Debug.LogWarning($"⚠️ DialogueMonitor: Exception while retrieving services: {ex.Message}");
                }
            }

            retryCount++;
            if (enableDebugLogs)
            {
                Debug.Log($"⚠️ DialogueMonitor: Attempt {retryCount}/{maxRetries} - Services not ready yet, retrying in {retryDelay}s...");
            }

            yield return new WaitForSeconds(retryDelay);
        }

        // After this point isInitialized stays false. Update never polls, OnGUI draws nothing, and
        // no retry is made.
        Debug.LogError($"❌ DialogueMonitor: Failed to retrieve services after {maxRetries} attempts!");
    }

    /// <summary>
    /// Initialize the monitor by subscribing to events (only called when services are ready)
    /// </summary>
    private void InitializeMonitor()
    {
        // Subscribe to ScriptPlayer events
        if (scriptPlayer != null)
        {
            scriptPlayer.OnPlay += OnScriptPlay;
            scriptPlayer.OnStop += OnScriptStop;
            scriptPlayer.OnCommandExecutionStart += OnCommandExecutionStart;
            scriptPlayer.OnCommandExecutionFinish += OnCommandExecutionFinish;
            scriptPlayer.OnSkip += OnSkipChanged;
            scriptPlayer.OnAutoPlay += OnAutoPlayChanged;
            scriptPlayer.OnWaitingForInput += OnWaitingForInputChanged;
            scriptPlayer.OnPreloadProgress += OnPreloadProgress;
        }

        // Subscribe to TextPrinterManager events
        if (textPrinterManager != null)
        {
            textPrinterManager.OnPrintTextStarted += OnPrintTextStarted;
            textPrinterManager.OnPrintTextFinished += OnPrintTextFinished;
        }

        // Subscribe to UIManager events
        if (uiManager != null)
        {
            uiManager.OnFontNameChanged += OnFontNameChanged;
            uiManager.OnFontSizeChanged += OnFontSizeChanged;
        }

        // Mark as initialized
        isInitialized = true;

        // Add initialization event to history
        AddEventToHistory("DialogueMonitor initialized successfully");

        if (enableDebugLogs)
        {
            Debug.Log("✅ DialogueMonitor: Monitor initialized and event subscriptions active");
        }
    }

    /// <summary>
    /// Clean up event subscriptions
    /// </summary>
    private void OnDestroy()
    {
        // Unsubscribing and closing can both run twice, once from OnApplicationQuit and again from
        // OnDestroy. Both tolerate this: removing a handler that is not attached has no effect,
        // and CloseLogFile checks isLogFileOpen.
        UnsubscribeFromEvents();
        CloseLogFile();
    }

    /// <summary>
    /// Handle application quit
    /// </summary>
    private void OnApplicationQuit()
    {
        UnsubscribeFromEvents();
        CloseLogFile();
    }

    /// <summary>
    /// Unsubscribe from all events
    /// </summary>
    private void UnsubscribeFromEvents()
    {
        try
        {
            // Unsubscribe from ScriptPlayer events
            if (scriptPlayer != null)
            {
                scriptPlayer.OnPlay -= OnScriptPlay;
                scriptPlayer.OnStop -= OnScriptStop;
                scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
                scriptPlayer.OnCommandExecutionFinish -= OnCommandExecutionFinish;
                scriptPlayer.OnSkip -= OnSkipChanged;
                scriptPlayer.OnAutoPlay -= OnAutoPlayChanged;
                scriptPlayer.OnWaitingForInput -= OnWaitingForInputChanged;
                scriptPlayer.OnPreloadProgress -= OnPreloadProgress;
            }

            // Unsubscribe from TextPrinterManager events
            if (textPrinterManager != null)
            {
                textPrinterManager.OnPrintTextStarted -= OnPrintTextStarted;
                textPrinterManager.OnPrintTextFinished -= OnPrintTextFinished;
            }

            // Unsubscribe from UIManager events
            if (uiManager != null)
            {
                uiManager.OnFontNameChanged -= OnFontNameChanged;
                uiManager.OnFontSizeChanged -= OnFontSizeChanged;
            }
        }
        catch (System.Exception ex)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"⚠️ DialogueMonitor: Error during event unsubscription: {ex.Message}");
            }
        }
    }

    /// <summary>
    /// Update the current dialogue state
    /// </summary>
    private void UpdateDialogueState()
    {
        if (!isInitialized) return;

        try
        {
            // Store previous state for comparison
            if (previousState == null)
            {
                previousState = currentState.Clone();
            }
            else
            {
                previousState = currentState.Clone();
            }

            // Update timestamp
            currentState.LastUpdateTime = Time.time;

            // Update ScriptPlayer state
            if (scriptPlayer != null)
            {
                currentState.Playing = scriptPlayer.Playing;
                currentState.Synchronizing = scriptPlayer.Synchronizing;
                currentState.SkipActive = scriptPlayer.SkipActive;
                currentState.AutoPlayActive = scriptPlayer.AutoPlayActive;
                currentState.WaitingForInput = scriptPlayer.WaitingForInput;
                // Missing script or command values become "None". This keeps the GUI and log
                // strings non-null, and the stuck check depends on the same placeholder for the
                // printer name.
                currentState.PlayedScriptName = scriptPlayer.PlayedScript?.Name ?? "None";
                currentState.PlayedCommandType = scriptPlayer.PlayedCommand?.GetType().Name ?? "None";
                currentState.PlayedIndex = scriptPlayer.PlayedIndex;
                currentState.PlayedCommandsCount = scriptPlayer.PlayedCommandsCount;
            }

            // Update TextPrinterManager state
            if (textPrinterManager != null)
            {
                var activePrinters = textPrinterManager.GetAllActors();
                currentState.HasActivePrinters = activePrinters.Count > 0;

                // Find the first visible printer
                currentState.CurrentPrinterName = "None";
                // Only the first printer with Visible set is reported. The order depends on what
                // GetAllActors returns.
                foreach (var printer in activePrinters)
                {
                    if (printer.Visible)
                    {
                        currentState.CurrentPrinterName = printer.Id;
                        break;
                    }
                }
            }

            // Update UIManager state
            if (uiManager != null)
            {
                currentState.ManagedUICount = uiManager.GetManagedUIs().Count;
                // A null font name is stored as "Default", so a change to or from null shows up as
                // "Default" in the change log.
                currentState.CurrentFontName = uiManager.FontName ?? "Default";
                currentState.CurrentFontSize = uiManager.FontSize;
            }

            // Log state changes if enabled
            LogStateChanges();
        }
        catch (System.Exception ex)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"⚠️ DialogueMonitor: Error updating dialogue state: {ex.Message}");
            }
        }
    }

    // Public API methods

    /// <summary>
    /// Toggle the monitor visibility
    /// </summary>
    public void ToggleMonitor()
    {
        isMonitorVisible = !isMonitorVisible;
        AddEventToHistory($"Monitor visibility toggled: {(isMonitorVisible ? "Visible" : "Hidden")}");
    }

    /// <summary>
    /// Show the monitor
    /// </summary>
    public void ShowMonitor()
    {
        if (!isMonitorVisible)
        {
            isMonitorVisible = true;
            AddEventToHistory("Monitor shown");
        }
    }

    /// <summary>
    /// Hide the monitor
    /// </summary>
    public void HideMonitor()
    {
        if (isMonitorVisible)
        {
            isMonitorVisible = false;
            AddEventToHistory("Monitor hidden");
        }
    }

    /// <summary>
    /// Add an event to the history
    /// </summary>
    private void AddEventToHistory(string eventText)
    {
        string timestamp = System.DateTime.Now.ToString("HH:mm:ss.fff");
        string eventEntry = $"[{timestamp}] {eventText}";

        eventHistory.Enqueue(eventEntry);

        // Trim history if it exceeds maximum
        while (eventHistory.Count > maxEventHistory)
        {
            eventHistory.Dequeue();
        }
    }

    // Event handlers that log state changes

    /// <summary>
    /// Handle script play event
    /// </summary>
    private void OnScriptPlay(Script script)
    {
        // Log to file if enabled
        if (enableLogFile)
        {
            WriteToLog($"🎭 Script Play Event: {script?.Name ?? "Unknown"}");
        }
        AddEventToHistory($"Script started: {script?.Name ?? "Unknown"}");
    }

    private void OnScriptStop(Script script)
    {
        // Log to file if enabled
        if (enableLogFile)
        {
            WriteToLog($"⏹️ Script Stop Event: {script?.Name ?? "Unknown"}");
        }
        AddEventToHistory($"Script stopped: {script?.Name ?? "Unknown"}");
    }

    /// <summary>
    /// Handle command execution start event
    /// </summary>
    private void OnCommandExecutionStart(Command command)
    {
        // Log to file if enabled
        if (enableLogFile)
        {
            WriteToLog($"▶️ Command Execution Start: {command?.GetType().Name ?? "Unknown"}");
        }
        AddEventToHistory($"Command started: {command?.GetType().Name ?? "Unknown"}");
    }

    /// <summary>
    /// Handle command execution finish event
    /// </summary>
    private void OnCommandExecutionFinish(Command command)
    {
        // Log to file if enabled
        if (enableLogFile)
        {
            WriteToLog($"✅ Command Execution Finish: {command?.GetType().Name ?? "Unknown"}");
        }
        AddEventToHistory($"Command finished: {command?.GetType().Name ?? "Unknown"}");
    }

    /// <summary>
    /// Handle skip state change event
    /// </summary>
    private void OnSkipChanged(bool active)
    {
        // Log to file if enabled
        if (enableLogFile)
        {
            WriteToLog($"⏭️ Skip State Changed: {active}");
        }
        AddEventToHistory($"Skip: {active}");
    }

    /// <summary>
    /// Handle autoplay state change event
    /// </summary>
    private void OnAutoPlayChanged(bool active)
    {
        // Log to file if enabled
        if (enableLogFile)
        {
            WriteToLog($"▶️ AutoPlay State Changed: {active}");
        }
        AddEventToHistory($"AutoPlay: {active}");
    }

    /// <summary>
    /// Handle waiting for input state change event
    /// </summary>
    private void OnWaitingForInputChanged(bool waiting)
    {
        // Log to file if enabled
        if (enableLogFile)
        {
            WriteToLog($"⏳ Waiting for Input Changed: {waiting}");
        }
        AddEventToHistory($"Waiting for input: {waiting}");
    }

    /// <summary>
    /// Handle preload progress event
    /// </summary>
    private void OnPreloadProgress(float progress)
    {
        // Progress values of exactly 0 and 1 are skipped, so only intermediate preload steps are
        // logged.
        if (enableLogFile && progress > 0f && progress < 1f)
        {
            WriteToLog($"📥 Preload Progress: {progress:P0}");
        }
    }

    /// <summary>
    /// Handle text printing started event
    /// </summary>
    private void OnPrintTextStarted(object args)
    {
        // IsTextPrinting is the only field driven by events and not by polling in
        // UpdateDialogueState. It holds its last event value between frames.
        currentState.IsTextPrinting = true;

        // Log to file if enabled
        if (enableLogFile)
        {
            WriteToLog("📝 Text Printing Started");
        }
        AddEventToHistory("Text printing started");
    }

    /// <summary>
    /// Handle text printing finished event
    /// </summary>
    private void OnPrintTextFinished(object args)
    {
        currentState.IsTextPrinting = false;

        // Log to file if enabled
        if (enableLogFile)
        {
            WriteToLog("📝 Text Printing Finished");
        }
        AddEventToHistory("Text printing finished");
    }

    /// <summary>
    /// Handle font name changed event
    /// </summary>
    private void OnFontNameChanged(string fontName)
    {
        // Log to file if enabled
        if (enableLogFile)
        {
            WriteToLog($"🔤 Font Name Changed: {fontName ?? "Default"}");
        }
        AddEventToHistory($"Font changed: {fontName ?? "Default"}");
    }

    /// <summary>
    /// Handle font size changed event
    /// </summary>
    private void OnFontSizeChanged(int fontSize)
    {
        // Log to file if enabled
        if (enableLogFile)
        {
            WriteToLog($"🔤 Font Size Changed: {fontSize}");
        }
        AddEventToHistory($"Font size changed: {fontSize}");
    }

    // Properties for external access
    /// <summary>
    /// Whether the monitor has been successfully initialized
    /// </summary>
    public bool IsInitialized => isInitialized;

    /// <summary>
    /// Whether the monitor GUI is currently visible
    /// </summary>
    public bool IsVisible => isMonitorVisible;

    /// <summary>
    /// Get the current dialogue state
    /// </summary>
    public DialogueState CurrentState => currentState;

    /// <summary>
    /// Whether autofix is enabled for stuck dialogue
    /// </summary>
    public bool AutoFixEnabled
    {
        get => autoFixEnabled;
        set => autoFixEnabled = value;
    }

    /// <summary>
    /// Whether the toggle key functionality is enabled
    /// </summary>
    public bool ToggleKeyEnabled
    {
        get => enableToggleKey;
        set => enableToggleKey = value;
    }

    /// <summary>
    /// Get the log file path for external applications to read
    /// </summary>
    public string LogFilePath => logFilePath;

    /// <summary>
    /// Rotate the current log file if it exceeds the maximum size
    /// </summary>
    public void RotateLogFile()
    {
        // Rotation only takes place when the current file is already over the limit. This method
        // does not force a new file.
        if (enableLogFile)
        {
            CheckLogFileSize();
        }
    }

    /// <summary>
    /// Write a custom message to the log file
    /// </summary>
    public void LogCustomMessage(string message)
    {
        if (enableLogFile)
        {
            // Custom messages go through the same path as other log writes, so they are dropped
            // while logging is disabled or the file is closed.
            WriteToLog($"📝 CUSTOM: {message}");
        }
    }

    /// <summary>
    /// GUI rendering method
    /// </summary>
    private void OnGUI()
    {
        if (!isMonitorVisible || !isInitialized)
            return;

        // Initialize GUI styles if needed
        InitializeGUIStyles();

        // Draw monitor panel
        DrawMonitorPanel();
    }

    /// <summary>
    /// Initialize GUI styles
    /// </summary>
    private void InitializeGUIStyles()
    {
        // Styles are built once, inside OnGUI, because GUI.skin is only available during GUI
        // calls. The background texture is created once and never destroyed.
        if (stylesInitialized)
            return;

        // Panel style with semi-transparent background
        panelStyle = new GUIStyle(GUI.skin.box)
        {
            normal = { background = MakeColorTexture(new Color(0f, 0f, 0f, 0.8f)) },
            padding = new RectOffset(10, 10, 10, 10)
        };

        // Header style
        headerStyle = new GUIStyle(GUI.skin.label)
        {
            fontSize = 14,
            fontStyle = FontStyle.Bold,
            normal = { textColor = Color.white }
        };

        // Label style for state values
        labelStyle = new GUIStyle(GUI.skin.label)
        {
            fontSize = 11,
            normal = { textColor = Color.cyan },
            fontStyle = FontStyle.Bold
        };

        // Value style for state values
        valueStyle = new GUIStyle(GUI.skin.label)
        {
            fontSize = 11,
            normal = { textColor = Color.white }
        };

        // History style for event history
        historyStyle = new GUIStyle(GUI.skin.label)
        {
            fontSize = 10,
            normal = { textColor = Color.yellow },
            wordWrap = true
        };

        stylesInitialized = true;
    }

    /// <summary>
    /// Create a color texture for backgrounds
    /// </summary>
    private Texture2D MakeColorTexture(Color color)
    {
        Texture2D texture = new Texture2D(1, 1);
        texture.SetPixel(0, 0, color);
        texture.Apply();
        return texture;
    }

    /// <summary>
    /// Draw the entire monitor panel
    /// </summary>
    private void DrawMonitorPanel()
    {
        // Calculate panel bounds
        Rect panelRect = new Rect(panelPosition.x, panelPosition.y, panelSize.x, panelSize.y);

        // Draw panel background
        GUI.Box(panelRect, "", panelStyle);

        // Begin GUI area for positioning
        GUILayout.BeginArea(new Rect(panelRect.x + 10, panelRect.y + 10,
                                     panelRect.width - 20, panelRect.height - 20));

        // Draw monitor content
        DrawMonitorContent();

        // End GUI area
        GUILayout.EndArea();
    }

    /// <summary>
    /// Draw the monitor content
    /// </summary>
    private void DrawMonitorContent()
    {
        GUILayout.BeginVertical();

        // Header
        GUILayout.Label("Naninovel Dialogue Monitor", headerStyle);
        GUILayout.Space(5);

        // Script Player State
        if (showScriptPlayerState)
        {
            DrawScriptPlayerState();
            GUILayout.Space(5);
        }

        // Text Printer Manager State
        if (showTextPrinterState)
        {
            DrawTextPrinterState();
            GUILayout.Space(5);
        }

        // UI Manager State
        if (showUIManagerState)
        {
            DrawUIManagerState();
            GUILayout.Space(5);
        }

        // Script Details
        if (showScriptDetails)
        {
            DrawScriptDetails();
            GUILayout.Space(5);
        }

        // Event History
        if (showEventHistory)
        {
            DrawEventHistory();
        }

        GUILayout.EndVertical();
    }

    /// <summary>
    /// Draw ScriptPlayer state information
    /// </summary>
    private void DrawScriptPlayerState()
    {
        GUILayout.Label("Script Player State:", headerStyle);
        DrawStateRow("Playing:", currentState.Playing.ToString());
        DrawStateRow("Synchronizing:", currentState.Synchronizing.ToString());
        DrawStateRow("Skip Active:", currentState.SkipActive.ToString());
        DrawStateRow("AutoPlay Active:", currentState.AutoPlayActive.ToString());
        DrawStateRow("Waiting for Input:", currentState.WaitingForInput.ToString());
        DrawStateRow("Commands Count:", currentState.PlayedCommandsCount.ToString());
    }

    /// <summary>
    /// Draw TextPrinterManager state information
    /// </summary>
    private void DrawTextPrinterState()
    {
        GUILayout.Label("Text Printer State:", headerStyle);
        DrawStateRow("Text Printing:", currentState.IsTextPrinting.ToString());
        DrawStateRow("Has Active Printers:", currentState.HasActivePrinters.ToString());
        DrawStateRow("Current Printer:", currentState.CurrentPrinterName);
    }

    /// <summary>
    /// Draw UIManager state information
    /// </summary>
    private void DrawUIManagerState()
    {
        GUILayout.Label("UI Manager State:", headerStyle);
        DrawStateRow("Managed UIs:", currentState.ManagedUICount.ToString());
        DrawStateRow("Current Font:", currentState.CurrentFontName);
        DrawStateRow("Font Size:", currentState.CurrentFontSize.ToString());
    }

    /// <summary>
    /// Draw script details
    /// </summary>
    private void DrawScriptDetails()
    {
        GUILayout.Label("Script Details:", headerStyle);
        DrawStateRow("Script Name:", currentState.PlayedScriptName);
        DrawStateRow("Command Type:", currentState.PlayedCommandType);
        DrawStateRow("Command Index:", currentState.PlayedIndex.ToString());
    }

    /// <summary>
    /// Draw event history
    /// </summary>
    private void DrawEventHistory()
    {
        GUILayout.Label("Event History:", headerStyle);

        // Display events in reverse order (newest first)
        string[] events = eventHistory.ToArray();
        for (int i = events.Length - 1; i >= 0; i--)
        {
            GUILayout.Label(events[i], historyStyle);
        }
    }

    /// <summary>
    /// Draw a single state row with label and value
    /// </summary>
    private void DrawStateRow(string label, string value)
    {
        GUILayout.BeginHorizontal();
        GUILayout.Label(label, labelStyle, GUILayout.Width(120));
        GUILayout.Label(value, valueStyle);
        GUILayout.EndHorizontal();
    }

    // Logging methods

    /// <summary>
    /// Initialize the log file for standalone logging
    /// </summary>
    private void InitializeLogFile()
    {
        try
        {
            // Create log directory if it doesn't exist
            string logDirectory = Path.Combine(Application.persistentDataPath, "Logs");
            if (!Directory.Exists(logDirectory))
            {
                Directory.CreateDirectory(logDirectory);
            }

            // Create log file with timestamp
            string timestamp = System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
            // The file name carries a timestamp down to the second, so every run and every
            // rotation starts a separate file. An example is
            // NaninovelDialogueLog_2024-01-31_13-05-09.txt.
            logFilePath = Path.Combine(logDirectory, $"{logFileName}_{timestamp}.txt");

            // Open log file
            logWriter = new StreamWriter(logFilePath, true); // Append mode
            isLogFileOpen = true;

            // Write header information
            WriteToLog("=== NANINOVEL DIALOGUE MONITOR LOG STARTED ===");
            WriteToLog($"Log file created: {logFilePath}");
            WriteToLog($"Unity version: {Application.unityVersion}");
            WriteToLog($"Platform: {Application.platform}");
            WriteToLog($"Target frame rate: {Application.targetFrameRate}");
            WriteToLog("=============================================");

            Debug.Log($"✅ DialogueMonitor: Log file initialized at {logFilePath}");
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"❌ DialogueMonitor: Failed to initialize log file: {ex.Message}");
            // If initialization fails, file logging is disabled, so every WriteToLog call becomes
            // a no-op instead of throwing.
            enableLogFile = false;
        }
    }

    /// <summary>
    /// Write a message to the log file with timestamp
    /// </summary>
    private void WriteToLog(string message)
    {
        // All three checks are needed. enableLogFile can be cleared after a failure, isLogFileOpen
        // is false during and after rotation or close, and logWriter is null if initialization
        // threw before it was assigned.
        if (!enableLogFile || !isLogFileOpen || logWriter == null)
            return;

        try
        {
            string timestamp = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            string logEntry = $"[{timestamp}] {message}";

            logWriter.WriteLine(logEntry);
            // Flushing on every line keeps the file current for anyone reading it, and it keeps
            // FileInfo.Length accurate for the size check that follows. Without the flush,
            // buffered text would not count toward rotation.
            logWriter.Flush(); // Ensure immediate write

            // Check file size and rotate if needed
            CheckLogFileSize();
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"❌ DialogueMonitor: Failed to write to log file: {ex.Message}");
            // Any write failure turns logging off for the rest of this component's life. Every
            // later WriteToLog then returns immediately.
            enableLogFile = false;
        }
    }

    /// <summary>
    /// Check log file size and rotate if necessary
    /// </summary>
    private void CheckLogFileSize()
    {
        try
        {
            if (File.Exists(logFilePath))
            {
                FileInfo fileInfo = new FileInfo(logFilePath);
                // The multiplication is done in int before it widens to long. This is fine for
                // small values, but above 2047 MB it overflows, because 2048 * 1024 * 1024 exceeds
                // int.MaxValue.
                long maxSizeBytes = maxLogFileSizeMB * 1024 * 1024;

                // Rotation triggers only when the file is strictly larger than the limit. With the
                // default of 10 MB that limit is 10 * 1024 * 1024 = 10,485,760 bytes, so a file of
                // exactly that size keeps growing until the next write pushes it past.
                if (fileInfo.Length > maxSizeBytes)
                {
                    // Close current log file
                    logWriter?.Close();
                    isLogFileOpen = false;

                    // Create new log file with timestamp
                    string timestamp = System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
                    // The new name uses second resolution. A rotation within the same second as
                    // the file's creation produces the same path as the file being moved away.
                    string newLogFilePath = Path.Combine(Path.GetDirectoryName(logFilePath),
                                                       $"{logFileName}_{timestamp}.txt");

                    // Rename old log file
                    string backupFilePath = logFilePath.Replace(".txt", "_FULL.txt");
                    // The move happens after the writer is closed, so the file handle is released
                    // first. If a file already exists at the backup path, File.Move throws and the
                    // catch below is taken. By then the writer is closed and isLogFileOpen is
                    // false, so every later WriteToLog returns early.
                    File.Move(logFilePath, backupFilePath);

                    // Create new log file
                    logFilePath = newLogFilePath;
                    // The writer is opened in append mode. If the timestamped path already exists,
                    // new entries are added after its old content instead of replacing it.
                    logWriter = new StreamWriter(logFilePath, true);
                    isLogFileOpen = true;

                    // This call runs while the rotation is still in progress. It re-enters
                    // WriteToLog, which calls CheckLogFileSize again. The fresh file is tiny, so
                    // the recursion stops after one level.
                    WriteToLog($"=== LOG FILE ROTATED - PREVIOUS FILE WAS FULL ===");
                    Debug.Log($"✅ DialogueMonitor: Log file rotated to {logFilePath}");
                }
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"❌ DialogueMonitor: Failed to rotate log file: {ex.Message}");
        }
    }

    /// <summary>
    /// Check for special conditions and log them
    /// </summary>
    private void CheckSpecialConditions()
    {
        // Special condition: "Text printing" and "Waiting for input" both false for more than 1 second
        if (!currentState.IsTextPrinting && !currentState.WaitingForInput)
        {
            // The first frame of the condition only starts the timer by stamping the start time.
            if (!specialConditionTimerRunning)
            {
                lastSpecialConditionTime = Time.time;
                specialConditionTimerRunning = true;
            }
            else if (Time.time - lastSpecialConditionTime > 1.0f)
            {
                // Special condition met for more than 1 second
                WriteToLog($"🚨 SPECIAL CONDITION: Text printing and waiting for input are both FALSE for more than 1 second!");
                WriteToLog($"   - Time since condition started: {Time.time - lastSpecialConditionTime:F2} seconds");
                WriteToLog($"   - Current script: {currentState.PlayedScriptName}");
                WriteToLog($"   - Current command: {currentState.PlayedCommandType}");
                WriteToLog($"   - Command index: {currentState.PlayedIndex}");
                WriteToLog($"   - Playing state: {currentState.Playing}");
                WriteToLog($"   - Synchronizing: {currentState.Synchronizing}");
                WriteToLog($"   - Skip active: {currentState.SkipActive}");
                WriteToLog($"   - AutoPlay active: {currentState.AutoPlayActive}");
                WriteToLog($"   - Has active printers: {currentState.HasActivePrinters}");
                WriteToLog($"   - Current printer: {currentState.CurrentPrinterName}");
                // This line closes the block with a divider of 50 dashes.
                WriteToLog($"   " + new string('-', 50));

                // Reset to prevent spam
                specialConditionTimerRunning = false;
            }
        }
        else
        {
            specialConditionTimerRunning = false;
        }
    }

    /// <summary>
    /// Check for stuck dialogue state and trigger automatic fix
    /// </summary>
    private void CheckForStuckDialogue()
    {
        // Detect stuck dialogue: Playing=true, WaitingForInput=true, but no visible printer
        bool isStuck = currentState.Playing &&
                      currentState.WaitingForInput &&
                      !currentState.IsTextPrinting &&
                      currentState.CurrentPrinterName == "None";

        if (isStuck)
        {
            if (!stuckDialogueDetected)
            {
                // First detection
                stuckDialogueDetectionTime = Time.time;
                stuckDialogueDetected = true;

                if (enableLogFile)
                {
                    WriteToLog("🚨 STUCK DIALOGUE DETECTED: Playing=true, WaitingForInput=true, but no printer visible");
                    WriteToLog($"   - Script: {currentState.PlayedScriptName}");
                    WriteToLog($"   - Command: {currentState.PlayedCommandType}");
                    WriteToLog($"   - Index: {currentState.PlayedIndex}");
                    WriteToLog($"   - Current Printer: {currentState.CurrentPrinterName}");
                    WriteToLog($"   - Has Active Printers: {currentState.HasActivePrinters}");
                }

                AddEventToHistory($"🚨 Stuck dialogue detected - starting auto-fix timer");
            }
            else if (Time.time - stuckDialogueDetectionTime > 3.0f) // 3 second timeout
            {
                // Trigger automatic fix after 3 seconds
                TriggerAutomaticStuckDialogueFix();
                // Resetting the flag lets the next frame count as a new detection. If the fix does
                // not clear the state, the detect, wait 3 s and fix cycle repeats for as long as
                // it persists.
                stuckDialogueDetected = false; // Reset for next detection
            }
        }
        else
        {
            // Reset detection if state is back to normal
            if (stuckDialogueDetected)
            {
                float resolutionTime = Time.time - stuckDialogueDetectionTime;
                if (enableLogFile)
                {
                    WriteToLog($"✅ Stuck dialogue resolved after {resolutionTime:F2} seconds");
                }
                AddEventToHistory($"✅ Stuck dialogue resolved ({resolutionTime:F1}s)");
                stuckDialogueDetected = false;
            }
        }
    }

    /// <summary>
    /// Automatically trigger the stuck dialogue fix
    /// </summary>
    private void TriggerAutomaticStuckDialogueFix()
    {
        if (enableLogFile)
        {
            WriteToLog($"🔧 TRIGGERING AUTOMATIC STUCK DIALOGUE FIX");
        }
        
        AddEventToHistory($"🔧 Auto-fixing stuck dialogue...");
        
        // Try to find and trigger the StuckDialogueFixer component
        var fixer = FindObjectOfType<StuckDialogueFixer>();
        if (fixer != null)
        {
            if (enableLogFile)
            {
                WriteToLog($"✅ Found StuckDialogueFixer - triggering fix");
            }
            fixer.FixStuckDialogue();
        }
        else
        {
            // Fallback: try to find and trigger the script starter
            var scriptStarter = FindObjectOfType<NaninovelScripts.NaninovelScriptStarter>();
            if (scriptStarter != null)
            {
                if (enableLogFile)
                {
                    WriteToLog($"✅ Found NaninovelScriptStarter - triggering fix");
                }
                scriptStarter.FixStuckDialogueButton();
            }
            else
            {
                if (enableLogFile)
                {
                    WriteToLog($"❌ No stuck dialogue fixer found - manual intervention required");
                }
                // This message refers to a manual key that this component does not bind. It is
                // only text in the history.
                AddEventToHistory($"❌ No auto-fixer found - press F12 manually");
            }
        }
    }

    /// <summary>
    /// Log state changes between updates
    /// </summary>
    private void LogStateChanges()
    {
        // LogStateChanges compares against the snapshot taken at the start of the same update. It
        // must run after every field of currentState has been refreshed, or changes will be missed
        // or logged one frame late.
        if (!logStateChanges || previousState == null)
            return;

        // Special logging for dialogue start events
        if (!previousState.Playing && currentState.Playing)
        {
            WriteToLog($"🎬 DIALOGUE STARTED - Playing state changed from FALSE to TRUE!");
            WriteToLog($"   SCRIPT: {currentState.PlayedScriptName}");
            WriteToLog($"   COMMAND TYPE: {currentState.PlayedCommandType}");
            WriteToLog($"   COMMAND INDEX: {currentState.PlayedIndex}");
            WriteToLog($"   COMMANDS COUNT: {currentState.PlayedCommandsCount}");
            WriteToLog($"   " + new string('=', 60));
        }

        // Log ScriptPlayer state changes
        if (previousState.Playing != currentState.Playing)
        {
            WriteToLog($"State Change: Playing: {previousState.Playing} → {currentState.Playing}");
        }

        if (previousState.Synchronizing != currentState.Synchronizing)
        {
            WriteToLog($"State Change: Synchronizing: {previousState.Synchronizing} → {currentState.Synchronizing}");
        }

        if (previousState.SkipActive != currentState.SkipActive)
        {
            WriteToLog($"State Change: SkipActive: {previousState.SkipActive} → {currentState.SkipActive}");
        }

        if (previousState.AutoPlayActive != currentState.AutoPlayActive)
        {
            WriteToLog($"State Change: AutoPlayActive: {previousState.AutoPlayActive} → {currentState.AutoPlayActive}");
        }

        if (previousState.WaitingForInput != currentState.WaitingForInput)
        {
            WriteToLog($"State Change: WaitingForInput: {previousState.WaitingForInput} → {currentState.WaitingForInput}");
        }

        if (previousState.PlayedScriptName != currentState.PlayedScriptName)
        {
            WriteToLog($"State Change: Script: {previousState.PlayedScriptName} → {currentState.PlayedScriptName}");
        }

        if (previousState.PlayedCommandType != currentState.PlayedCommandType)
        {
            WriteToLog($"State Change: Command: {previousState.PlayedCommandType} → {currentState.PlayedCommandType}");
        }

        if (previousState.PlayedIndex != currentState.PlayedIndex)
        {
            WriteToLog($"State Change: Index: {previousState.PlayedIndex} → {currentState.PlayedIndex}");
        }

        if (previousState.PlayedCommandsCount != currentState.PlayedCommandsCount)
        {
            WriteToLog($"State Change: CommandsCount: {previousState.PlayedCommandsCount} → {currentState.PlayedCommandsCount}");
        }

        // Log TextPrinterManager state changes
        if (previousState.IsTextPrinting != currentState.IsTextPrinting)
        {
            WriteToLog($"State Change: TextPrinting: {previousState.IsTextPrinting} → {currentState.IsTextPrinting}");
        }

        if (previousState.CurrentPrinterName != currentState.CurrentPrinterName)
        {
            WriteToLog($"State Change: Printer: {previousState.CurrentPrinterName} → {currentState.CurrentPrinterName}");
        }

        if (previousState.HasActivePrinters != currentState.HasActivePrinters)
        {
            WriteToLog($"State Change: HasActivePrinters: {previousState.HasActivePrinters} → {currentState.HasActivePrinters}");
        }

        // Log UIManager state changes
        if (previousState.ManagedUICount != currentState.ManagedUICount)
        {
            WriteToLog($"State Change: ManagedUIs: {previousState.ManagedUICount} → {currentState.ManagedUICount}");
        }

        if (previousState.CurrentFontName != currentState.CurrentFontName)
        {
            WriteToLog($"State Change: Font: {previousState.CurrentFontName} → {currentState.CurrentFontName}");
        }

        if (previousState.CurrentFontSize != currentState.CurrentFontSize)
        {
            WriteToLog($"State Change: FontSize: {previousState.CurrentFontSize} → {currentState.CurrentFontSize}");
        }
    }

    /// <summary>
    /// Close the log file
    /// </summary>
    private void CloseLogFile()
    {
        if (isLogFileOpen && logWriter != null)
        {
            try
            {
                // This header line must be written before Close. Once the writer is closed,
                // WriteToLog would fail and would switch logging off.
                WriteToLog("=== NANINOVEL DIALOGUE MONITOR LOG ENDED ===");
                logWriter.Close();
                // Dispose follows Close on the same writer, so the second call does no further
                // work.
                logWriter.Dispose();
                isLogFileOpen = false;

                Debug.Log($"✅ DialogueMonitor: Log file closed successfully");
            }
            catch (System.Exception ex)
            {
                Debug.LogError($"❌ DialogueMonitor: Failed to close log file: {ex.Message}");
            }
        }
    }
}
