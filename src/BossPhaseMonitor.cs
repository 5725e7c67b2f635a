using System;
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Manages boss phase transitions by monitoring the AdvancedBossStateMachine.
/// Handles pausing the boss during phase changes and executing programmable events.
/// </summary>
public class BossPhaseMonitor : MonoBehaviour
{
    [Header("Boss Reference")]
    [SerializeField] private AdvancedBossStateMachine bossSM;
    
    [Header("Phase Transition Configuration")]
    [SerializeField] private bool enablePhaseTransitionEvents = true;
    [SerializeField] private float transitionDelay = 0.5f; // Delay before triggering events
    
    [Header("Phase Actions")]
    [SerializeField] private PhaseAction[] phaseActions = new PhaseAction[0];
    
    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = true;
    
    // State tracking
    private int lastPhaseIndex = -1;
    private bool isTransitionInProgress = false;
    /// <summary>
    /// Written both at the start of a transition and by every SuspendBoss call, so it holds the
    /// state from the latest suspension.
    /// </summary>
    private BossState stateBeforeSuspension;
    private Coroutine currentTransitionCoroutine;
    private bool bossWasSuspended = false;
    
    // Events
    public event Action<int, int> OnPhaseTransitionStarted; // oldPhase, newPhase
    public event Action<int> OnPhaseTransitionCompleted; // newPhase
    public event Action OnBossSuspended;
    public event Action OnBossResumed;
    
    // Properties
    public bool IsTransitionInProgress => isTransitionInProgress;
    public int LastPhaseIndex => lastPhaseIndex;
    /// <summary>
    /// Same check as IsBossCurrentlySuspended.
    /// </summary>
    public bool IsBossSuspended => bossSM != null && bossSM.CurrentState == BossState.Suspend;
    
    private void Start()
    {
        // Initialize boss reference
        InitializeBossReference();
        
        // Subscribe to boss events
        SubscribeToBossEvents();
    }
    
    private void OnDestroy()
    {
        // Unsubscribe from events
        UnsubscribeFromBossEvents();
    }
    
    private void InitializeBossReference()
    {
        if (bossSM == null)
        {
            // Try to find the boss in scene
            bossSM = FindObjectOfType<AdvancedBossStateMachine>();
            
            if (bossSM == null)
            {
                Debug.LogError("BossPhaseMonitor: No AdvancedBossStateMachine found in scene!");
                return;
            }
        }
        
        // Initialize with current phase
        lastPhaseIndex = bossSM.CurrentPhaseIndex;
        bossWasSuspended = bossSM.CurrentState == BossState.Suspend;
        
        if (enableDebugLogs)
        {
            Debug.Log($"BossPhaseMonitor: Initialized with boss '{bossSM.name}', current phase: {lastPhaseIndex}");
        }
    }
    
    private void SubscribeToBossEvents()
    {
        if (bossSM == null) return;
        
        // Subscribe to phase changes
        bossSM.OnPhaseChanged += HandlePhaseChanged;
        
        // Subscribe to state changes to detect manual suspension
        bossSM.OnStateChanged += HandleBossStateChanged;
        
        if (enableDebugLogs)
        {
            Debug.Log("BossPhaseMonitor: Subscribed to boss events");
        }
    }
    
    private void UnsubscribeFromBossEvents()
    {
        if (bossSM == null) return;
        
        bossSM.OnPhaseChanged -= HandlePhaseChanged;
        bossSM.OnStateChanged -= HandleBossStateChanged;
        
        if (enableDebugLogs)
        {
            Debug.Log("BossPhaseMonitor: Unsubscribed from boss events");
        }
    }
    
    private void HandlePhaseChanged(int newPhaseIndex)
    {
        if (!enablePhaseTransitionEvents) return;

        // When AutoPhaseChange is on, HP-based changes should not suspend
        // or run transition events (jumping past a threshold can pick the wrong phase).
        if (bossSM != null && bossSM.AutoPhaseChange)
        {
            if (enableDebugLogs)
            {
                Debug.Log("BossPhaseMonitor: Phase change detected but AutoPhaseChange is enabled - skipping suspension and transition events");
            }
            lastPhaseIndex = newPhaseIndex;
            return;
        }

        int previousPhase = lastPhaseIndex;
        lastPhaseIndex = newPhaseIndex;
        
        if (enableDebugLogs)
        {
            Debug.Log($"BossPhaseMonitor: Phase change detected - {previousPhase} -> {newPhaseIndex}");
        }
        
        // Start phase transition sequence
        StartPhaseTransition(previousPhase, newPhaseIndex);
    }
    
    private void HandleBossStateChanged(BossState newState)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"BossPhaseMonitor: Boss state changed to {newState}");
        }
        
        bool wasSuspended = bossWasSuspended;
        bossWasSuspended = newState == BossState.Suspend;
        
        // Track if boss is manually suspended vs during phase transition
        if (newState == BossState.Suspend && !isTransitionInProgress)
        {
            OnBossSuspended?.Invoke();
        }
        else if (wasSuspended && newState != BossState.Suspend)
        {
            OnBossResumed?.Invoke();
        }
    }
    
    private void StartPhaseTransition(int oldPhase, int newPhase)
    {
        // Stop any existing transition
        if (currentTransitionCoroutine != null)
        {
            StopCoroutine(currentTransitionCoroutine);
        }
        
        currentTransitionCoroutine = StartCoroutine(PhaseTransitionSequence(oldPhase, newPhase));
    }
    
    private IEnumerator PhaseTransitionSequence(int oldPhase, int newPhase)
    {
        isTransitionInProgress = true;
        
        if (enableDebugLogs)
        {
            Debug.Log($"BossPhaseMonitor: Starting phase transition sequence {oldPhase} -> {newPhase}");
        }
        
        // Wait for transition delay
        yield return new WaitForSeconds(transitionDelay);
        
        if (!isTransitionInProgress) yield break;
        
        // Store current state before suspension
        stateBeforeSuspension = bossSM.CurrentState;
        
        // Suspend the boss
        SuspendBoss();
        
        // Start phase transition event
        OnPhaseTransitionStarted?.Invoke(oldPhase, newPhase);
        
        // Execute phase-specific actions
        yield return ExecutePhaseActions(oldPhase, newPhase);
        
        if (enableDebugLogs)
        {
            Debug.Log($"BossPhaseMonitor: Phase transition events triggered, boss suspended");
        }
        
        // Note: The boss remains suspended until CompletePhaseTransition() is called
        // This allows external systems (animations) to control when to resume
        
        // Wait for external resume call
        yield return new WaitUntil(() => !isTransitionInProgress);
        
        if (enableDebugLogs)
        {
            Debug.Log($"BossPhaseMonitor: Phase transition sequence completed");
        }
    }
    
    private IEnumerator ExecutePhaseActions(int oldPhase, int newPhase)
    {
        if (phaseActions == null || phaseActions.Length == 0) yield break;

        PhaseAction[] actionsForPhase = GetActionsForPhase(newPhase);
        if (actionsForPhase.Length == 0) yield break;

        if (enableDebugLogs)
        {
            Debug.Log($"BossPhaseMonitor: Executing {actionsForPhase.Length} actions for phase {newPhase}");
        }

        foreach (var action in actionsForPhase)
        {
            // GetActionsForPhase already filters on enabled, so this check only repeats it.
            if (action.enabled)
            {
                yield return ExecuteSinglePhaseAction(action);
            }
        }

        if (enableDebugLogs)
        {
            Debug.Log($"BossPhaseMonitor: All phase actions completed for phase {newPhase}");
        }
    }

    private IEnumerator ExecuteSinglePhaseAction(PhaseAction action)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"BossPhaseMonitor: Executing action '{action.actionName}' for phase {action.phaseIndex}");
        }

        // Execute the action
        action.onActionExecuted?.Invoke();
        
        // Wait for action duration
        if (action.duration > 0)
        {
            yield return new WaitForSeconds(action.duration);
        }

        if (enableDebugLogs)
        {
            Debug.Log($"BossPhaseMonitor: Action '{action.actionName}' completed");
        }
    }

    private PhaseAction[] GetActionsForPhase(int phaseIndex)
    {
        if (phaseActions == null) return new PhaseAction[0];
        
        // Collect actions for this phase
        List<PhaseAction> phaseSpecificActions = new List<PhaseAction>();

        foreach (var action in phaseActions)
        {
            if (action.phaseIndex == phaseIndex && action.enabled)
            {
                phaseSpecificActions.Add(action);
            }
        }

        return phaseSpecificActions.ToArray();
    }
    
    /// <summary>
    /// Suspends the boss immediately
    /// </summary>
    public void SuspendBoss()
    {
        if (bossSM == null) return;
        
        stateBeforeSuspension = bossSM.CurrentState;
        bossSM.Suspend();
        
        if (enableDebugLogs)
        {
            Debug.Log($"BossPhaseMonitor: Boss suspended (was in {stateBeforeSuspension} state)");
        }
    }
    
    /// <summary>
    /// Resumes the boss immediately (use with caution during transitions)
    /// </summary>
    public void ResumeBoss()
    {
        if (bossSM == null) return;
        
        bossSM.Resume();
        
        if (enableDebugLogs)
        {
            Debug.Log($"BossPhaseMonitor: Boss resumed");
        }
    }
    
    /// <summary>
    /// Completes the current phase transition and resumes the boss
    /// </summary>
    public void CompletePhaseTransition()
    {
        if (!isTransitionInProgress)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning("BossPhaseMonitor: CompletePhaseTransition called but no transition in progress");
            }
            // Without this return a stray call would resume the boss and raise the completion
            // event outside a transition.
            return;
        }
        if (enableDebugLogs)
        {
            Debug.Log("BossPhaseMonitor: Completing phase transition");
        }
        
        // Resume boss using the boss state machine's method
        ResumeBoss();
        
        // End transition
        isTransitionInProgress = false;
        
        // Trigger completion event
        OnPhaseTransitionCompleted?.Invoke(lastPhaseIndex);
    }
    
    /// <summary>
    /// Force stops any running phase transition
    /// </summary>
    public void ForceCompleteTransition()
    {
        // The coroutine is stopped before completing so its wait never runs after the flag resets.
        if (currentTransitionCoroutine != null)
        {
            StopCoroutine(currentTransitionCoroutine);
            currentTransitionCoroutine = null;
        }
        
        if (isTransitionInProgress)
        {
            CompletePhaseTransition();
        }
        
        if (enableDebugLogs)
        {
            Debug.Log("BossPhaseMonitor: Force completed transition");
        }
    }
    
    /// <summary>
    /// Enables or disables phase transition events
    /// </summary>
    public void SetPhaseTransitionEventsEnabled(bool enabled)
    {
        enablePhaseTransitionEvents = enabled;
        
        if (!enabled && isTransitionInProgress)
        {
            ForceCompleteTransition();
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"BossPhaseMonitor: Phase transition events {(enabled ? "enabled" : "disabled")}");
        }
    }
    
    /// <summary>
    /// Gets current phase information
    /// </summary>
    public AdvancedBossState GetCurrentPhaseInfo()
    {
        return bossSM?.CurrentPhase;
    }
    
    /// <summary>
    /// Gets specific phase information by index
    /// </summary>
    public AdvancedBossState GetPhaseInfo(int phaseIndex)
    {
        return bossSM?.GetPhase(phaseIndex);
    }
    
    /// <summary>
    /// Checks if boss is currently suspended
    /// </summary>
    public bool IsBossCurrentlySuspended()
    {
        return bossSM != null && bossSM.CurrentState == BossState.Suspend;
    }
    
    /// <summary>
    /// Gets the boss's current state
    /// </summary>
    public BossState GetCurrentBossState()
    {
        // Returns Ready when no state machine is assigned.
        return bossSM?.CurrentState ?? BossState.Ready;
    }
    
    /// <summary>
    /// Adds a phase action at runtime
    /// </summary>
    public void AddPhaseAction(PhaseAction action)
    {
        // Throws if phaseActions is null, since the list constructor needs a collection.
        List<PhaseAction> actionsList = new List<PhaseAction>(phaseActions);
        actionsList.Add(action);
        phaseActions = actionsList.ToArray();
        
        if (enableDebugLogs)
        {
            Debug.Log($"BossPhaseMonitor: Added phase action '{action.actionName}' for phase {action.phaseIndex}");
        }
    }
    
    /// <summary>
    /// Gets all phase actions for a specific phase
    /// </summary>
    public PhaseAction[] GetPhaseActions(int phaseIndex)
    {
        return GetActionsForPhase(phaseIndex);
    }
    
    // Context menu for testing in editor
    [ContextMenu("Test Suspend Boss")]
    public void TestSuspendBoss()
    {
        SuspendBoss();
    }
    
    [ContextMenu("Test Resume Boss")]
    public void TestResumeBoss()
    {
        ResumeBoss();
    }
    
    [ContextMenu("Test Complete Transition")]
    public void TestCompleteTransition()
    {
        CompletePhaseTransition();
    }
    
    [ContextMenu("Log Current Status")]
    public void LogCurrentStatus()
    {
        Debug.Log($"=== BossPhaseMonitor Status ===");
        Debug.Log($"Boss State Machine: {(bossSM != null ? bossSM.name : "NULL")}");
        Debug.Log($"Current Boss State: {GetCurrentBossState()}");
        Debug.Log($"Current Phase Index: {lastPhaseIndex}");
        Debug.Log($"Transition In Progress: {isTransitionInProgress}");
        Debug.Log($"Phase Events Enabled: {enablePhaseTransitionEvents}");
        
        if (bossSM?.CurrentPhase != null)
        {
            var currentPhase = bossSM.CurrentPhase;
            Debug.Log($"Current Phase Info: {currentPhase.phaseName} (HP: {currentPhase.hpThreshold}%, Cooldown: {currentPhase.phaseCooldown}s)");
        }
    }
}

/// <summary>
/// Represents an action to be executed during a boss phase transition
/// </summary>
[System.Serializable]
public class PhaseAction
{
    [Header("Configuration")]
    public bool enabled = true;
    public string actionName = "New Action";
    /// <summary>
    /// Matched against the new phase index reported by the state machine.
    /// </summary>
    public int phaseIndex;
    
    [Header("Timing")]
    public float duration = 0f;
    
    [Header("Notes")]
    [TextArea(2, 3)]
    public string description = "Describe what this action does";
    
    [Header("Action")]
    public UnityEvent onActionExecuted;
}
