using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Example showing how to integrate Boss Phase Monitor with existing game systems
/// </summary>
public class ExistingSystemIntegrationExample : MonoBehaviour
{
    [Header("Phase Monitor")]
    [SerializeField] private BossPhaseMonitor phaseMonitor;
    
    [Header("Phase Configuration")]
    [SerializeField] private PhaseEventConfig[] phaseConfigs;
    
    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = true;
    
    private void Start()
    {
        // The monitor must be resolved before subscribing; with no monitor, subscribing is
        // skipped.
        InitializePhaseMonitor();
        SubscribeToEvents();
    }
    
    private void OnDestroy()
    {
        // Unsubscribing keeps the monitor from calling handlers on a destroyed object.
        UnsubscribeFromEvents();
    }
    
    /// <summary>
    /// Initialize the phase monitor reference
    /// </summary>
    private void InitializePhaseMonitor()
    {
        if (phaseMonitor == null)
        {
            phaseMonitor = FindObjectOfType<BossPhaseMonitor>();
        }
        
        if (phaseMonitor == null)
        {
            Debug.LogError("ExistingSystemIntegration: No BossPhaseMonitor found!");
        }
    }
    
    /// <summary>
    /// Subscribe to phase monitor events
    /// </summary>
    private void SubscribeToEvents()
    {
        if (phaseMonitor == null) return;
        
        phaseMonitor.OnPhaseTransitionStarted += HandlePhaseTransition;
        phaseMonitor.OnPhaseTransitionCompleted += HandleTransitionComplete;
        phaseMonitor.OnBossSuspended += HandleBossSuspended;
        phaseMonitor.OnBossResumed += HandleBossResumed;
        
        if (enableDebugLogs)
        {
            Debug.Log("ExistingSystemIntegration: Subscribed to phase monitor events");
        }
    }
    
    /// <summary>
    /// Unsubscribe from phase monitor events
    /// </summary>
    private void UnsubscribeFromEvents()
    {
        if (phaseMonitor == null) return;
        
        phaseMonitor.OnPhaseTransitionStarted -= HandlePhaseTransition;
        phaseMonitor.OnPhaseTransitionCompleted -= HandleTransitionComplete;
        phaseMonitor.OnBossSuspended -= HandleBossSuspended;
        phaseMonitor.OnBossResumed -= HandleBossResumed;
    }
    
    /// <summary>
    /// Handle phase transition - trigger cutscene and dialogue
    /// </summary>
    private void HandlePhaseTransition(int oldPhase, int newPhase)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"🔄 Phase transition: {oldPhase} -> {newPhase}");
        }
        
        // The first config whose phaseIndex matches the new phase is used.
        PhaseEventConfig config = GetConfigForPhase(newPhase);
        if (config != null)
        {
            StartCoroutine(ExecutePhaseEvents(config, oldPhase, newPhase));
        }
        else
        {
            if (enableDebugLogs)
            {
                Debug.Log($"No events configured for phase {newPhase}, completing transition");
            }
            // With no config, the transition completes at once so the monitor is never left
            // waiting.
            phaseMonitor.CompletePhaseTransition();
        }
    }
    
    /// <summary>
    /// Execute cutscene and dialogue for a phase transition
    /// </summary>
    private IEnumerator ExecutePhaseEvents(PhaseEventConfig config, int oldPhase, int newPhase)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"Executing events for phase {newPhase}: Cutscene={config.hasCutscene}, Dialogue={config.hasDialogue}");
        }
        
        // Execute cutscene if configured
        if (config.hasCutscene)
        {
            // The cutscene and dialogue run one after the other. With the defaults of 3 s and 2 s,
            // the boss resumes after 5 s.
            yield return StartCoroutine(ExecuteCutscene(config));
        }
        
        // Execute dialogue if configured
        if (config.hasDialogue)
        {
            yield return StartCoroutine(ExecuteDialogue(config));
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"All events completed for phase {newPhase}, resuming boss");
        }
        
        // Resume boss fighting
        phaseMonitor.CompletePhaseTransition();
    }
    
    /// <summary>
    /// Execute cutscene by waiting for its configured duration
    /// </summary>
    private IEnumerator ExecuteCutscene(PhaseEventConfig config)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"🎬 Starting cutscene: {config.cutsceneName}");
        }
        
        // Nothing is played here; this only waits cutsceneDuration seconds.
        yield return new WaitForSeconds(config.cutsceneDuration);
        
        if (enableDebugLogs)
        {
            Debug.Log($"✅ Cutscene completed: {config.cutsceneName}");
        }
    }
    
    /// <summary>
    /// Execute dialogue by waiting for its configured duration
    /// </summary>
    private IEnumerator ExecuteDialogue(PhaseEventConfig config)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"💬 Starting dialogue: {config.dialogueName}");
        }
        
        // Only waits dialogueDuration seconds.
        yield return new WaitForSeconds(config.dialogueDuration);
        
        if (enableDebugLogs)
        {
            Debug.Log($"✅ Dialogue completed: {config.dialogueName}");
        }
    }
    
    /// <summary>
    /// Handle transition completion
    /// </summary>
    private void HandleTransitionComplete(int newPhase)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"✅ Phase {newPhase} transition completed, boss resumed");
        }
    }
    
    /// <summary>
    /// Handle boss suspension
    /// </summary>
    private void HandleBossSuspended()
    {
        if (enableDebugLogs)
        {
            Debug.Log("⏸️ Boss suspended - pausing game systems");
        }
    }
    
    /// <summary>
    /// Handle boss resumption
    /// </summary>
    private void HandleBossResumed()
    {
        if (enableDebugLogs)
        {
            Debug.Log("▶️ Boss resumed - resuming game systems");
        }
    }
    
    /// <summary>
    /// Get phase configuration for a specific phase
    /// </summary>
    private PhaseEventConfig GetConfigForPhase(int phaseIndex)
    {
        // A null array means no phase has events.
        if (phaseConfigs == null) return null;
        
        foreach (var config in phaseConfigs)
        {
            if (config.phaseIndex == phaseIndex)
                return config;
        }
        return null;
    }
    
    /// <summary>
    /// Test method to manually trigger a phase without boss monitoring
    /// </summary>
    [ContextMenu("Test Phase 1 Transition")]
    public void TestPhase1Transition()
    {
        // Calls the handler directly, but completion is still reported to phaseMonitor, so one
        // must be assigned.
        HandlePhaseTransition(0, 1);
    }
    
    /// <summary>
    /// Test method to manually trigger phase 2 without boss monitoring
    /// </summary>
    [ContextMenu("Test Phase 2 Transition")]
    public void TestPhase2Transition()
    {
        HandlePhaseTransition(1, 2);
    }
    
    /// <summary>
    /// Test method to force complete current transition
    /// </summary>
    [ContextMenu("Force Complete Current Transition")]
    public void ForceCompleteTransition()
    {
        if (phaseMonitor != null)
        {
            phaseMonitor.ForceCompleteTransition();
        }
    }
}

/// <summary>
/// Configuration for phase events (cutscene + dialogue)
/// </summary>
[System.Serializable]
public class PhaseEventConfig
{
    [Header("Phase Settings")]
    public int phaseIndex;
    public string phaseName;
    
    [Header("Cutscene Configuration")]
    public bool hasCutscene = false;
    public string cutsceneName;
    /// <summary>
    /// Seconds; used only when hasCutscene is true.
    /// </summary>
    public float cutsceneDuration = 3f; // How long the cutscene lasts
    
    [Header("Dialogue Configuration")]
    public bool hasDialogue = false;
    public string dialogueName;
    /// <summary>
    /// Seconds; used only when hasDialogue is true.
    /// </summary>
    public float dialogueDuration = 2f; // How long the dialogue lasts
    
    [Header("Additional Settings")]
    [TextArea(2, 3)]
    public string notes;
}
