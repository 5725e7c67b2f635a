using System;
using UnityEngine;

/// <summary>
/// Debug GUI for Advanced Boss State Machine monitoring and testing.
/// Displays real-time boss state information, phase details, and enables manual control for debugging.
/// </summary>
public class BossDebugGUI : MonoBehaviour
{
    /// <summary>
    /// Filled from the scene in Start when left unassigned. SetBossStateMachine can replace it
    /// later.
    /// </summary>
    [Header("Boss Reference")]
    [SerializeField]
    private AdvancedBossStateMachine bossStateMachine;
    
    [Header("GUI Configuration")]
    [SerializeField]
    private bool showDebugGUI = true;
    /// <summary>
    /// Both this and the fields below may be overwritten through reflection by
    /// BossDebugGUISetup.ConfigureDebugGUI, which looks them up by name. Renaming any of them makes
    /// that setup skip the field without an error.
    /// </summary>
    [SerializeField]
    private KeyCode toggleKey = KeyCode.F1;
    [SerializeField]
    private int guiWidth = 350;
    [SerializeField]
    private int guiHeight = 600;
    [SerializeField]
    private int margin = 20;
    
    // GUI styling and state
    private GUIStyle headerStyle;
    private GUIStyle labelStyle;
    private GUIStyle valueStyle;
    private GUIStyle boxStyle;
    private GUIStyle buttonStyle;
    
    // Real-time data tracking
    private string lastKnownState = "Unknown";
    private string lastKnownPhase = "Unknown";
    private string lastKnownPattern = "None";
    private float lastKnownHP = 100f;
    private float lastKnownStateTimer = 0f;
    private int lastKnownPhaseIndex = 0;
    
    // Color coding for different states
    private Color stateColor = Color.white;
    private Color phaseColor = Color.cyan;
    private Color patternColor = Color.yellow;
    private Color hpColor = Color.green;
    
    void Start()
    {
        // If no boss is found, Start returns before subscribing and before the styles are built.
        // OnGUI then draws nothing while the reference stays null.
        if (bossStateMachine == null)
        {
            bossStateMachine = FindObjectOfType<AdvancedBossStateMachine>();
            if (bossStateMachine == null)
            {
                Debug.LogWarning("BossDebugGUI: No AdvancedBossStateMachine found in scene!");
                return;
            }
        }
        
        // Events keep the state, phase and pattern text up to date. HP and the timer are polled
        // every frame in UpdateCachedInfo instead.
        SubscribeToBossEvents();
        InitializeGUIStyles();
    }
    
    void OnDestroy()
    {
        // Every handler added in SubscribeToBossEvents is removed here. Without this, the boss
        // would keep calling into a destroyed overlay.
        UnsubscribeFromBossEvents();
    }
    
    void Update()
    {
        // Toggle GUI visibility
        if (Input.GetKeyDown(toggleKey))
        {
            showDebugGUI = !showDebugGUI;
        }
        
        // Update cached state information
        UpdateCachedInfo();
    }
    
    /// <summary>
    /// Subscribe to boss state machine events for real-time updates
    /// </summary>
    private void SubscribeToBossEvents()
    {
        // A null reference is accepted, so SetBossStateMachine(null) simply leaves the overlay
        // unsubscribed.
        if (bossStateMachine == null) return;
        
        bossStateMachine.OnStateChanged += OnBossStateChanged;
        bossStateMachine.OnPhaseChanged += OnBossPhaseChanged;
        bossStateMachine.OnPatternSelected += OnBossPatternSelected;
    }
    
    /// <summary>
    /// Unsubscribe from boss state machine events
    /// </summary>
    private void UnsubscribeFromBossEvents()
    {
        // Must be called while the old boss is still assigned, because the same handler instances
        // are removed from that boss.
        if (bossStateMachine == null) return;
        
        bossStateMachine.OnStateChanged -= OnBossStateChanged;
        bossStateMachine.OnPhaseChanged -= OnBossPhaseChanged;
        bossStateMachine.OnPatternSelected -= OnBossPatternSelected;
    }
    
    /// <summary>
    /// Event handler for boss state changes
    /// </summary>
    private void OnBossStateChanged(BossState newState)
    {
        // The colour is only a tint. It is applied through GUI.color when the state section is
        // drawn.
        lastKnownState = newState.ToString();
        
        // Update state color based on state type
        switch (newState)
        {
            case BossState.Ready:
                stateColor = Color.green;
                break;
            case BossState.ChoosePattern:
                stateColor = Color.yellow;
                break;
            case BossState.ExecutePattern:
                stateColor = Color.red;
                break;
            case BossState.Cooldown:
                stateColor = Color.blue;
                break;
            case BossState.Suspend:
                stateColor = Color.gray;
                break;
            case BossState.Death:
                stateColor = Color.black;
                break;
            case BossState.Custom:
                stateColor = Color.magenta;
                break;
            default:
                stateColor = Color.white;
                break;
        }
    }
    
    /// <summary>
    /// Event handler for boss phase changes
    /// </summary>
    private void OnBossPhaseChanged(int phaseIndex)
    {
        lastKnownPhaseIndex = phaseIndex;
        var currentPhase = bossStateMachine.GetPhase(phaseIndex);
        // Falls back to a generic name when GetPhase returns null, for example index 2 shows as
        // "Phase 2".
        lastKnownPhase = currentPhase != null ? currentPhase.phaseName : $"Phase {phaseIndex}";
    }
    
    /// <summary>
    /// Event handler for boss pattern selection
    /// </summary>
    private void OnBossPatternSelected(string patternName)
    {
        lastKnownPattern = patternName;
    }
    
    /// <summary>
    /// Update cached information for display
    /// </summary>
    private void UpdateCachedInfo()
    {
        if (bossStateMachine == null) return;
        
        // Update HP information
        var enemyStats = bossStateMachine.GetComponent<EnemyStats>();
        if (enemyStats != null)
        {
            // Example: 30 of 120 health gives 25. The thresholds use strict "greater than", so
            // exactly 25 shows red and exactly 75 shows yellow.
            lastKnownHP = (enemyStats.currentHealth / enemyStats.maxHealth) * 100f;
            
            // Update HP color based on percentage
            if (lastKnownHP > 75f)
                hpColor = Color.green;
            else if (lastKnownHP > 50f)
                hpColor = Color.yellow;
            else if (lastKnownHP > 25f)
                hpColor = new Color(1f, 0.5f, 0f); // Orange
            else
                hpColor = Color.red;
        }
        
        // Update state timer (using reflection to access private field)
        var stateTimerField = typeof(AdvancedBossStateMachine).GetField("stateTimer", 
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        // The private field is looked up by its name "stateTimer". If it is missing, the timer
        // keeps its last value, which starts at 0. The cast to float throws if the field has a
        // different type.
        if (stateTimerField != null)
        {
            lastKnownStateTimer = (float)stateTimerField.GetValue(bossStateMachine);
        }
    }
    
    /// <summary>
    /// Initialize GUI styles for better visual presentation
    /// </summary>
    private void InitializeGUIStyles()
    {
        headerStyle = new GUIStyle();
        labelStyle = new GUIStyle();
        valueStyle = new GUIStyle();
        boxStyle = new GUIStyle();
        buttonStyle = new GUIStyle();
    }
    
    /// <summary>
    /// Main GUI rendering method
    /// </summary>
    private void OnGUI()
    {
        // IMGUI calls OnGUI several times per frame, once per layout and input event. Everything
        // below therefore runs repeatedly each frame.
        if (!showDebugGUI || bossStateMachine == null) return;
        
        // Update styles with current colors
        if (headerStyle == null) InitializeGUIStyles();
        UpdateGUIStyles();
        
        // Position GUI on the right side of screen
        float guiX = Screen.width - guiWidth - margin;
        float guiY = margin;
        
        // Background box
        GUI.Box(new Rect(guiX, guiY, guiWidth, guiHeight), "", boxStyle);
        
        // Start layout
        GUILayout.BeginArea(new Rect(guiX + 10, guiY + 10, guiWidth - 20, guiHeight - 20));
        
        // Header
        GUILayout.Label("BOSS DEBUG INFO", headerStyle);
        GUILayout.Space(10);
        
        // State Machine Info
        DrawStateSection();
        
        GUILayout.Space(10);
        
        // Phase Info
        DrawPhaseSection();
        
        GUILayout.Space(10);
        
        // Pattern Info
        DrawPatternSection();
        
        GUILayout.Space(10);
        
        // Health & Status
        DrawHealthSection();
        
        GUILayout.Space(10);
        
        // Control Buttons
        DrawControlSection();
        
        GUILayout.Space(10);
        
        // Instructions
        DrawInstructions();
        
        GUILayout.EndArea();
    }
    
    /// <summary>
    /// Update GUI styles with current colors and settings
    /// </summary>
    private void UpdateGUIStyles()
    {
        headerStyle.fontSize = 16;
        headerStyle.fontStyle = FontStyle.Bold;
        headerStyle.normal.textColor = Color.white;
        headerStyle.alignment = TextAnchor.MiddleCenter;
        
        labelStyle.fontSize = 12;
        labelStyle.fontStyle = FontStyle.Bold;
        labelStyle.normal.textColor = Color.white;
        
        valueStyle.fontSize = 12;
        valueStyle.normal.textColor = Color.white;
        valueStyle.wordWrap = true;
        
        // The box only shows a background once a texture is assigned. MakeTexture supplies a 2x2
        // tile filled with a single colour.
        if (boxStyle.normal.background == null)
            boxStyle.normal.background = MakeTexture(2, 2, new Color(0, 0, 0, 0.8f));
        boxStyle.border = new RectOffset(2, 2, 2, 2);
        
        buttonStyle.fontSize = 11;
        buttonStyle.normal.textColor = Color.white;
        if (buttonStyle.normal.background == null)
            buttonStyle.normal.background = MakeTexture(2, 2, new Color(0.3f, 0.3f, 0.3f, 0.8f));
        if (buttonStyle.hover.background == null)
            buttonStyle.hover.background = MakeTexture(2, 2, new Color(0.5f, 0.5f, 0.5f, 0.8f));
        buttonStyle.padding = new RectOffset(5, 5, 3, 3);
    }
    
    /// <summary>
    /// Draw state machine information section
    /// </summary>
    private void DrawStateSection()
    {
        GUILayout.Label("STATE MACHINE", labelStyle);
        
        // Current state with color coding
        Color originalColor = GUI.color;
        // The original GUI.color is restored after each tinted label so the tint does not spill
        // into later controls.
        GUI.color = stateColor;
        GUILayout.Label($"State: {lastKnownState}", valueStyle);
        GUI.color = originalColor;
        
        // State timer
        GUILayout.Label($"Timer: {lastKnownStateTimer:F2}s", valueStyle);
        
        // Previous state
        string prevState = bossStateMachine.PreviousState.ToString();
        GUILayout.Label($"Previous: {prevState}", valueStyle);
        
        // State completion status
        bool isComplete = bossStateMachine.IsStateComplete;
        GUI.color = isComplete ? Color.green : Color.red;
        GUILayout.Label($"Complete: {isComplete}", valueStyle);
        GUI.color = originalColor;
    }
    
    /// <summary>
    /// Draw phase system information section
    /// </summary>
    private void DrawPhaseSection()
    {
        GUILayout.Label("PHASE SYSTEM", labelStyle);
        
        var currentPhase = bossStateMachine.CurrentPhase;
        if (currentPhase != null)
        {
            Color originalColor = GUI.color;
            GUI.color = phaseColor;
            GUILayout.Label($"Phase: {currentPhase.phaseName}", valueStyle);
            GUI.color = originalColor;
            
            GUILayout.Label($"Index: {lastKnownPhaseIndex}", valueStyle);
            GUILayout.Label($"HP Threshold: {currentPhase.hpThreshold:F1}%", valueStyle);
            GUILayout.Label($"Cooldown: {currentPhase.phaseCooldown:F1}s", valueStyle);
            
            // Patterns in this phase
            var patterns = currentPhase.availablePatterns;
            if (patterns != null && patterns.Length > 0)
            {
                GUILayout.Label($"Available Patterns: {patterns.Length}", valueStyle);
                // At most three pattern names are listed. For example, five patterns show three
                // names plus "... and 2 more".
                for (int i = 0; i < Mathf.Min(patterns.Length, 3); i++) // Show max 3 to save space
                {
                    GUILayout.Label($"  • {patterns[i]}", valueStyle);
                }
                if (patterns.Length > 3)
                {
                    GUILayout.Label($"  ... and {patterns.Length - 3} more", valueStyle);
                }
            }
        }
        else
        {
            GUILayout.Label("No Phase System", valueStyle);
        }
    }
    
    /// <summary>
    /// Draw pattern system information section
    /// </summary>
    private void DrawPatternSection()
    {
        GUILayout.Label("PATTERN SYSTEM", labelStyle);
        
        // Current pattern with color coding
        Color originalColor = GUI.color;
        GUI.color = patternColor;
        GUILayout.Label($"Current: {lastKnownPattern}", valueStyle);
        GUI.color = originalColor;
        
        // Pattern execution status
        var currentPattern = bossStateMachine.GetCurrentPattern();
        if (currentPattern != null)
        {
            bool isRunning = currentPattern.IsPatternRunning;
            bool isComplete = currentPattern.IsPatternComplete;
            
            GUI.color = isRunning ? Color.green : Color.gray;
            GUILayout.Label($"Running: {isRunning}", valueStyle);
            
            GUI.color = isComplete ? Color.green : Color.gray;
            GUILayout.Label($"Complete: {isComplete}", valueStyle);
            
            GUI.color = originalColor;
            
            GUILayout.Label($"Duration: {currentPattern.PatternDuration:F1}s", valueStyle);
        }
        
        // Available patterns count
        var availablePatterns = bossStateMachine.GetAvailablePatterns();
        GUILayout.Label($"Total Patterns: {availablePatterns.Count}", valueStyle);
    }
    
    /// <summary>
    /// Draw health and status information section
    /// </summary>
    private void DrawHealthSection()
    {
        GUILayout.Label("HEALTH & STATUS", labelStyle);
        
        // Boss HP with color coding
        Color originalColor = GUI.color;
        GUI.color = hpColor;
        GUILayout.Label($"HP: {lastKnownHP:F1}%", valueStyle);
        GUI.color = originalColor;
        
        // Player distance
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            float distance = Vector3.Distance(bossStateMachine.transform.position, player.transform.position);
            GUILayout.Label($"Player Distance: {distance:F1}m", valueStyle);
        }
        
        // Custom state status
        bool isCustom = bossStateMachine.IsInCustomState;
        GUI.color = isCustom ? Color.magenta : Color.gray;
        GUILayout.Label($"Custom State: {isCustom}", valueStyle);
        GUI.color = originalColor;
    }
    
    /// <summary>
    /// Draw control buttons section
    /// </summary>
    private void DrawControlSection()
    {
        GUILayout.Label("CONTROLS", labelStyle);
        
        GUILayout.BeginHorizontal();
        
        if (GUILayout.Button("Suspend", buttonStyle)) 
        {
            // Button bodies run inside OnGUI on the event where the click registers, so these
            // calls are made from the GUI pass.
            bossStateMachine.Suspend();
        }
        
        if (GUILayout.Button("Resume", buttonStyle)) 
        {
            bossStateMachine.Resume();
        }
        
        GUILayout.EndHorizontal();
        
        GUILayout.BeginHorizontal();
        
        if (GUILayout.Button("Force Death", buttonStyle)) 
        {
            bossStateMachine.ForceDeath();
        }
        
        if (GUILayout.Button("Log State", buttonStyle)) 
        {
            bossStateMachine.LogCurrentState();
        }
        
        GUILayout.EndHorizontal();
        
        // Force pattern buttons (if patterns available)
        var availablePatterns = bossStateMachine.GetAvailablePatterns();
        if (availablePatterns.Count > 0)
        {
            GUILayout.Label("Force Pattern:", labelStyle);
            
            // At most four force-pattern buttons are drawn. Patterns beyond the fourth cannot be
            // forced from here.
            for (int i = 0; i < Mathf.Min(availablePatterns.Count, 4); i++)
            {
                if (GUILayout.Button(availablePatterns[i].PatternName, buttonStyle))
                {
                    bossStateMachine.ForcePattern(availablePatterns[i]);
                }
            }
        }
    }
    
    /// <summary>
    /// Draw instructions section
    /// </summary>
    private void DrawInstructions()
    {
        Color originalColor = GUI.color;
        GUI.color = new Color(0.7f, 0.7f, 0.7f, 1f); // Light gray instructions
        GUILayout.Label("INSTRUCTIONS", labelStyle);
        GUILayout.Label($"Press {toggleKey} to toggle this GUI", valueStyle);
        GUILayout.Label("Use control buttons to test boss behavior", valueStyle);
        GUI.color = originalColor;
    }
    
    /// <summary>
    /// Create a texture with solid color for GUI backgrounds
    /// </summary>
    private Texture2D MakeTexture(int width, int height, Color color)
    {
        Color[] pixels = new Color[width * height];
        for (int i = 0; i < pixels.Length; i++)
        {
            pixels[i] = color;
        }
        
        // SetPixels only changes the CPU-side copy. Apply uploads it to the GPU so the GUI can
        // draw the new pixels.
        Texture2D texture = new Texture2D(width, height);
        texture.SetPixels(pixels);
        texture.Apply();
        return texture;
    }
    
    /// <summary>
    /// Public method to set boss reference (useful for dynamic assignment)
    /// </summary>
    public void SetBossStateMachine(AdvancedBossStateMachine stateMachine)
    {
        // Unsubscribes from the previous boss before swapping the reference, so only one boss
        // feeds the event handlers at a time.
        UnsubscribeFromBossEvents();
        bossStateMachine = stateMachine;
        SubscribeToBossEvents();
    }
    
    /// <summary>
    /// Public method to toggle GUI visibility from other scripts
    /// </summary>
    public void ToggleGUI()
    {
        showDebugGUI = !showDebugGUI;
    }
    
    /// <summary>
    /// Public method to set GUI visibility
    /// </summary>
    public void SetGUIVisible(bool visible)
    {
        showDebugGUI = visible;
    }
}
