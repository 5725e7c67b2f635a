using System;
using System.Collections;
using UnityEngine;

public abstract class AdvancedBossPattern : MonoBehaviour
{
    [Header("Pattern Configuration")]
    [SerializeField] protected string patternName = "Default Pattern";
    [SerializeField] protected float patternDuration = 3f;
    [SerializeField] protected PatternChooseCriteria chooseCriteria;

    [Header("Pattern Events")]
    [SerializeField] protected bool enableDebugLogs = true;
    [SerializeField, Tooltip("If true, this pattern will be automatically picked as the first pattern when the phase starts. Only affects the first pick of the phase.")] protected bool alwaysFirstPick = false;
    [SerializeField, Tooltip("If true, this pattern will only be triggered once and never again.")] protected bool triggerOnlyOnce = false;

    // Events for other systems to hook into
    public event Action<string> OnPatternStarted;
    public event Action<string> OnPatternCompleted;
    public event Action<string> OnPatternInterrupted;

    // State tracking
    protected bool isPatternRunning = false;
    protected bool isPatternComplete = false;
    protected Coroutine patternCoroutine;

    // Runtime tracking
    protected bool hasBeenTriggered = false;

    // Abstract methods that custom patterns must implement
    protected abstract IEnumerator ExecutePatternCoroutine();
    protected abstract void OnPatternStart();
    protected abstract void OnPatternEnd();
    protected abstract void OnPatternInterrupt();

    // Properties
    public string PatternName => patternName;
    public float PatternDuration => patternDuration;
    public PatternChooseCriteria ChooseCriteria => chooseCriteria;
    public bool IsPatternRunning => isPatternRunning;
    public bool IsPatternComplete => isPatternComplete;
    public bool AlwaysFirstPick => alwaysFirstPick;
    public bool TriggerOnlyOnce => triggerOnlyOnce;
    public bool HasBeenTriggered => hasBeenTriggered;

    // Public methods
    public void StartPattern()
    {
        // A second start while running is ignored, so the running coroutine is never doubled and
        // the start hooks and event fire once per run.
        if (isPatternRunning)
        {
            Debug.LogWarning($"Pattern {patternName} is already running!");
            return;
        }

        isPatternRunning = true;
        isPatternComplete = false;
        // Set at start rather than on completion, so a pattern with Trigger Only Once is used up
        // even if it is later interrupted.
        hasBeenTriggered = true; // Mark as triggered

        if (enableDebugLogs)
            Debug.Log($"Starting pattern: {patternName}");

        OnPatternStart();
        OnPatternStarted?.Invoke(patternName);
        // The workflow starts only after OnPatternStart and the started event, so setup done there
        // is in place before the first step of ExecutePatternCoroutine runs.
        patternCoroutine = StartCoroutine(PatternWorkflow());
    }

    public void StopPattern()
    {
        if (!isPatternRunning)
        {
            Debug.LogWarning($"Pattern {patternName} is not running!");
            return;
        }

        // Stopping the outer workflow also ends the nested pattern coroutine, so OnPatternEnd and
        // the completed event never fire for an interrupted run.
        if (patternCoroutine != null)
        {
            StopCoroutine(patternCoroutine);
            patternCoroutine = null;
        }

        isPatternRunning = false;
        // An interrupted run counts as neither running nor complete; only PatternWorkflow sets the
        // complete flag.
        isPatternComplete = false;

        if (enableDebugLogs)
            Debug.Log($"Stopping pattern: {patternName}");

        OnPatternInterrupt();
        OnPatternInterrupted?.Invoke(patternName);
    }

    // Main workflow coroutine
    IEnumerator PatternWorkflow()
    {
        // Execute the specific pattern logic
        yield return ExecutePatternCoroutine();

        // Pattern completed
        isPatternRunning = false;
        isPatternComplete = true;

        if (enableDebugLogs)
            Debug.Log($"Pattern completed: {patternName}");

        OnPatternEnd();
        OnPatternCompleted?.Invoke(patternName);
    }

    // Check if this pattern can be chosen based on criteria
    public bool CanBeChosen(AdvancedBossStateMachine stateMachine, float playerDistance, bool isInCustomState)
    {
        // Check if pattern should only be triggered once and has already been triggered
        if (triggerOnlyOnce && hasBeenTriggered)
        {
            if (enableDebugLogs)
                Debug.Log($"Pattern {patternName} cannot be chosen - it has already been triggered (Trigger Only Once is enabled)");
            return false;
        }

        // Check if this is a forced trigger pattern (should never be randomly selected)
        if (chooseCriteria.forcedTriggerCycled > 0)
        {
            return false; // Forced trigger patterns are handled separately
        }

        // Check distance criteria
        if (chooseCriteria.useDistanceCriteria)
        {
            bool distanceMet = false;
            // A threshold equal to the distance fails both comparisons, and an unhandled
            // comparison value leaves distanceMet false, so the pattern is rejected.
            switch (chooseCriteria.distanceComparison)
            {
                case DistanceComparison.GreaterThan:
                    distanceMet = playerDistance > chooseCriteria.distanceThreshold;
                    break;
                case DistanceComparison.LessThan:
                    distanceMet = playerDistance < chooseCriteria.distanceThreshold;
                    break;
            }

            if (!distanceMet)
            {
                if (enableDebugLogs)
                    Debug.Log($"Pattern {patternName} failed distance criteria: {playerDistance} vs {chooseCriteria.distanceThreshold}");
                return false;
            }
        }

        // Check custom state criteria
        if (chooseCriteria.useCustomStateCriteria)
        {
            // The pattern is chosen only when the boss state matches requireCustomState, so with
            // it false the pattern is barred while in the custom state.
            if (isInCustomState != chooseCriteria.requireCustomState)
            {
                if (enableDebugLogs)
                    Debug.Log($"Pattern {patternName} failed custom state criteria: inCustom={isInCustomState}, requireCustom={chooseCriteria.requireCustomState}");
                return false;
            }
        }

        if (enableDebugLogs)
            Debug.Log($"Pattern {patternName} passed all criteria");

        return true;
    }

    // Check if this pattern has a forced trigger cycle
    public bool IsForcedTriggerPattern()
    {
        // Uses the same rule as CanBeChosen, so a pattern skipped there for a forced cycle is
        // reported here.
        return chooseCriteria.forcedTriggerCycled > 0;
    }

    // Get the cycle number this pattern should be triggered at
    public int GetForcedTriggerCycled()
    {
        return chooseCriteria.forcedTriggerCycled;
    }

    // Get the PatternChooseCriteria for this pattern
    public PatternChooseCriteria GetChooseCriteria()
    {
        return chooseCriteria;
    }

    // Utility methods
    public void SetPatternName(string newName)
    {
        patternName = newName;
    }

    public void SetPatternDuration(float duration)
    {
        patternDuration = duration;
    }

    public void SetChooseCriteria(PatternChooseCriteria criteria)
    {
        chooseCriteria = criteria;
    }

    public void EnableDebugLogs(bool enable)
    {
        enableDebugLogs = enable;
    }

    // Reset trigger flag (useful for testing or manual control)
    public void ResetTriggerFlag()
    {
        hasBeenTriggered = false;
        if (enableDebugLogs)
            Debug.Log($"Reset trigger flag for pattern: {patternName}");
    }

    // Debug method to log pattern info
    // Logs all configuration and runtime info for this pattern
    public void LogPatternInfo()
    {
        Debug.Log($"Pattern: {patternName}");
        Debug.Log($"Duration: {patternDuration}s");
        Debug.Log($"Always First Pick: {alwaysFirstPick}");
        Debug.Log($"Trigger Only Once: {triggerOnlyOnce} (Has Been Triggered: {hasBeenTriggered})");
        Debug.Log($"Forced Trigger: {chooseCriteria.forcedTriggerCycled}");
        Debug.Log($"Distance Criteria: {chooseCriteria.useDistanceCriteria} ({chooseCriteria.distanceComparison} {chooseCriteria.distanceThreshold})");
        Debug.Log($"Custom State Criteria: {chooseCriteria.useCustomStateCriteria} (Require Custom: {chooseCriteria.requireCustomState})");
    }
}

[System.Serializable]
public class AdvancedBossState
{
    [Header("Phase Configuration")]
    [SerializeField] public string phaseName = "Phase 1";
    /// <summary>
    /// Compared against HP as a percentage from 0 to 100, not against raw HP.
    /// </summary>
    [SerializeField, Range(0f, 100f)] public float hpThreshold = 100f; // HP percentage threshold for this state

    [SerializeField, Tooltip("Cooldown time in seconds for this phase")]
    public float phaseCooldown = 2f; // Default cooldown if not set

    [SerializeField]
    public string[] availablePatterns; // Available attack patterns for this state
    [SerializeField, Tooltip("Filler patterns that alternate with normal patterns. If any filler patterns are assigned, the workflow becomes: normal > filler > normal > filler > ...")]
    public string[] fillerPatterns; // Optional filler patterns

    // Check if this state should be active based on current HP percentage
    public bool IsActive(float currentHpPercentage)
    {
        // Inclusive check: with a threshold of 50, a boss at exactly 50 percent HP counts as in
        // this phase, and every state with a higher threshold is active too.
        return currentHpPercentage <= hpThreshold;
    }
}
