using UnityEngine;
using System.Collections;

/// <summary>
/// Pattern that raises the boss and triggers a WebAmbush event. When the event finishes,
/// it teleports to the player and enables a designated object until the pattern is ended manually.
/// </summary>
public class ABPWebAmbushPattern : AdvancedBossPattern
{
    [Header("Object Management")]
    [SerializeField] private GameObject firstDesignatedObject;
    [Tooltip("Object to enable at pattern start")]
    [SerializeField] private GameObject secondDesignatedObject;
    [Tooltip("Object to enable when WebAmbush finishes")]
    
    [Header("Animator Settings")]
    [SerializeField] private Animator bossAnimator;
    [SerializeField] private string spiderUpTrigger = "SpiderUp";
    [SerializeField] private string spiderDownTrigger = "SpiderDown";
    
    [Header("WebAmbush Settings")]
    [SerializeField] private WebAmbush webAmbush;
    [Tooltip("Delay in seconds before triggering WebAmbush after pattern starts")]
    [SerializeField] private float webAmbushDelay = 1f;
    
    [Header("Teleport Settings")]
    [Tooltip("Should teleport to player when WebAmbush finishes?")]
    [SerializeField] private bool teleportToPlayer = true;
    
    private bool webAmbushFinished = false;
    private bool waitingForManualEnd = false;
    private Coroutine webAmbushMonitorCoroutine = null;
    private Coroutine firstObjectMonitorCoroutine = null;
    private bool hasEnabledFirstObject = false; // Track if we enabled firstDesignatedObject
    private bool shouldManageFirstObject = true; // Whether pattern should manage firstDesignatedObject's state
    private bool firstObjectInitialState = false; // Track initial state of firstDesignatedObject
    private bool firstObjectInitialStateSet = false; // Whether we've captured the initial state
    private bool firstObjectDisabledByPattern = false; // Whether this pattern itself last disabled firstDesignatedObject
    private bool manualEndRequested = false; // Whether EndPatternManually was called during this run
    
    protected override void OnPatternStart()
    {
        // Guard against multiple initializations if pattern is already running
        if (isPatternRunning && hasEnabledFirstObject)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] OnPatternStart called while pattern is already running! Skipping re-initialization.");
            }
            return;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Starting WebAmbush pattern");
        }
        
        // Get animator component
        if (bossAnimator == null)
        {
            // Only this GameObject is searched; an animator on a child must be assigned in the
            // inspector.
            bossAnimator = GetComponent<Animator>();
        }
        
        // Get WebAmbush reference
        if (webAmbush == null)
        {
            // The first WebAmbush found is kept in the field, so later runs reuse it without
            // searching again.
            webAmbush = FindObjectOfType<WebAmbush>();
            if (webAmbush == null)
            {
                Debug.LogError($"[{patternName}] No WebAmbush found in scene!");
            }
        }
        
        // Initialize state
        webAmbushFinished = false;
        waitingForManualEnd = false;
        manualEndRequested = false;
        hasEnabledFirstObject = false;
        // Manual control detected in an earlier run is cleared here, so management is decided
        // again on each start.
        shouldManageFirstObject = true; // Reset to manage at pattern start
        
        // Stop any existing monitoring coroutines
        if (webAmbushMonitorCoroutine != null)
        {
            // Old monitors are stopped so that two coroutines never write the same flags at once.
            StopCoroutine(webAmbushMonitorCoroutine);
            webAmbushMonitorCoroutine = null;
        }
        if (firstObjectMonitorCoroutine != null)
        {
            StopCoroutine(firstObjectMonitorCoroutine);
            firstObjectMonitorCoroutine = null;
        }
        
        // Stop any existing WebAmbush event first
        if (webAmbush != null && webAmbush.IsEventActive)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] WebAmbush was still active from previous run. Stopping it.");
            }
            // The leftover event is stopped first so that IsEventActive starts false. Otherwise
            // the completion monitor would mistake the old event for the new one.
            webAmbush.StopEvent();
        }
        
        // Capture and manage firstDesignatedObject BEFORE running other logic
        // Manage first designated object - enable it for the duration of the pattern
        // BUT respect initial state - don't override user changes
        if (firstDesignatedObject != null)
        {
            // Capture initial state if we haven't yet
            if (!firstObjectInitialStateSet)
            {
                // activeSelf is the object's own flag, so a disabled parent does not change the
                // captured value.
                firstObjectInitialState = firstDesignatedObject.activeSelf;
                firstObjectInitialStateSet = true;
                if (enableDebugLogs)
                {
                    Debug.Log($"[{patternName}] Captured initial state of firstDesignatedObject: {firstObjectInitialState}");
                }
            }
            
            // Ensure parent is active first (if parent is disabled, child can't be enabled)
            if (firstDesignatedObject.transform.parent != null && !firstDesignatedObject.transform.parent.gameObject.activeSelf)
            {
                if (enableDebugLogs)
                {
                    Debug.LogWarning($"[{patternName}] Parent of firstDesignatedObject is disabled! Enabling parent first.");
                }
                // Enabling the parent also affects its other children, and the parent is never
                // disabled again when the pattern ends.
                firstDesignatedObject.transform.parent.gameObject.SetActive(true);
            }
            
            // Add tracker to detect when something else disables it
            ActiveStateTracker tracker = firstDesignatedObject.GetComponent<ActiveStateTracker>();
            if (tracker == null)
            {
                // The added component remains on the object after the pattern ends and is reused
                // on later runs.
                tracker = firstDesignatedObject.AddComponent<ActiveStateTracker>();
                if (enableDebugLogs)
                {
                    Debug.Log($"[{patternName}] Added ActiveStateTracker to {firstDesignatedObject.name} for debugging");
                }
            }
            
            // Check if user has changed it from initial state - if so, don't override
            bool currentState = firstDesignatedObject.activeSelf;
            // The baseline is captured only on the first start and is never reset. A disable left
            // by this pattern's previous run is not counted as a manual change.
            bool userHasChangedState = (currentState != firstObjectInitialState)
                && !(firstObjectDisabledByPattern && !currentState);
            firstObjectDisabledByPattern = false;
            
            if (!userHasChangedState)
            {
                // User hasn't changed it, so manage it according to initial state
                if (!currentState && shouldManageFirstObject)
                {
                    // Enable it for the pattern duration (it was disabled initially)
                    firstDesignatedObject.SetActive(true);
                    hasEnabledFirstObject = true; // Mark that we enabled it
                    if (enableDebugLogs)
                    {
                        Debug.Log($"[{patternName}] Enabled first designated object: {firstDesignatedObject.name} (was disabled initially)");
                    }
                }
                else if (currentState)
                {
                    // Already enabled (was enabled initially), don't change it
                    hasEnabledFirstObject = false; // We didn't change it ourselves
                    if (enableDebugLogs)
                    {
                        Debug.Log($"[{patternName}] First designated object already enabled (initial state): {firstDesignatedObject.name}. Will respect manual changes.");
                    }
                }
            }
            else
            {
                // User changed it from initial state - respect that, don't manage
                shouldManageFirstObject = false;
                hasEnabledFirstObject = false; // We didn't change it ourselves
                if (enableDebugLogs)
                {
                    Debug.LogWarning($"[{patternName}] First designated object state ({currentState}) differs from initial state ({firstObjectInitialState}). User has manual control - pattern will not manage this object.");
                }
            }
            
            // Extra verification - log final state
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] First designated object state: active={firstDesignatedObject.activeSelf}, initial={firstObjectInitialState}, managing={shouldManageFirstObject}, parent active: {(firstDesignatedObject.transform.parent != null ? firstDesignatedObject.transform.parent.gameObject.activeSelf.ToString() : "no parent")}");
            }
        }
        
        // Trigger SpiderUp animator parameter at the start of the pattern
        // This works whether the animator is on the boss or a child object
        if (bossAnimator != null)
        {
            // A trigger stays set until the animator consumes it, so a second start before that
            // has no extra effect.
            bossAnimator.SetTrigger(spiderUpTrigger);
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] Triggered animator parameter: {spiderUpTrigger}");
            }
        }
        else
        {
            Debug.LogWarning($"[{patternName}] No animator assigned! Cannot trigger {spiderUpTrigger}");
        }
    }
    
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Watch firstDesignatedObject for manual state changes while the pattern runs
        if (enableDebugLogs && firstDesignatedObject != null)
        {
            Debug.Log($"[{patternName}] ExecutePatternCoroutine started. firstDesignatedObject active: {firstDesignatedObject.activeSelf}, initial state: {firstObjectInitialState}, managing: {shouldManageFirstObject}, parent active: {(firstDesignatedObject.transform.parent != null ? firstDesignatedObject.transform.parent.gameObject.activeSelf.ToString() : "no parent")}");
        }
        
        if (firstDesignatedObject != null)
        {
            // This starts after OnPatternStart, so the monitor reads the hasEnabledFirstObject
            // value decided there.
            firstObjectMonitorCoroutine = StartCoroutine(MonitorFirstObjectState());
        }
        
        // Wait for configured delay
        if (webAmbushDelay > 0f)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] Waiting {webAmbushDelay}s before triggering WebAmbush");
            }
            yield return new WaitForSeconds(webAmbushDelay);
        }
        
        // Trigger WebAmbush event
        if (webAmbush != null)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] Triggering WebAmbush event");
            }
            webAmbush.StartEvent();
            
            // Start monitoring coroutine to wait for WebAmbush to finish
            webAmbushMonitorCoroutine = StartCoroutine(MonitorWebAmbushCompletion());
        }
        else
        {
            Debug.LogError($"[{patternName}] Cannot trigger WebAmbush - no reference assigned!");
            // Marking the event finished lets the teleport and the second object still happen, so
            // the pattern does not hang when no WebAmbush exists.
            webAmbushFinished = true; // Allow pattern to end if WebAmbush is missing
        }
        
        // Wait for WebAmbush to finish
        while (!webAmbushFinished && isPatternRunning && !manualEndRequested)
        {
            // Polling every 0.1 s means the reaction to the event ending or the pattern stopping
            // can lag by up to 0.1 s.
            yield return new WaitForSeconds(0.1f);
        }
        
        // This is false when the wait loop ended because the pattern stopped running or an end was
        // requested manually. In that case the teleport and the object changes are skipped.
        if (webAmbushFinished && !manualEndRequested)
        {
            
            // Teleport to player before enabling the final object
            if (teleportToPlayer)
            {
                TeleportToPlayer();
            }
            
            // Manage first designated object - only if we're managing it (didn't change it manually)
            if (firstDesignatedObject != null && shouldManageFirstObject)
            {
                // Disable it if we enabled it or if it was enabled initially
                if (hasEnabledFirstObject || firstObjectInitialState)
                {
                    firstDesignatedObject.SetActive(false);
                    firstObjectDisabledByPattern = true;
                    if (enableDebugLogs)
                    {
                        Debug.Log($"[{patternName}] Disabled first designated object: {firstDesignatedObject.name} (we enabled it or it was enabled initially)");
                    }
                }
                else
                {
                    if (enableDebugLogs)
                    {
                        Debug.Log($"[{patternName}] Skipping disable of first designated object (was disabled initially and we didn't enable it)");
                    }
                }
            }
            else if (firstDesignatedObject != null && !shouldManageFirstObject)
            {
                if (enableDebugLogs)
                {
                    Debug.Log($"[{patternName}] Skipping disable of first designated object (user has manual control)");
                }
            }
            
            // Enable second designated object
            if (secondDesignatedObject != null)
            {
                secondDesignatedObject.SetActive(true);
                if (enableDebugLogs)
                {
                    Debug.Log($"[{patternName}] Enabled second designated object: {secondDesignatedObject.name}");
                }
            }
            
            // Wait for manual pattern end (EndPatternManually should be called)
            waitingForManualEnd = true;
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] Waiting for manual pattern end...");
            }
            
            while (waitingForManualEnd && isPatternRunning)
            {
                yield return new WaitForSeconds(0.1f);
            }
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Pattern execution completed");
        }
    }
    
    /// <summary>
    /// Monitors WebAmbush completion by checking its state
    /// </summary>
    private IEnumerator MonitorWebAmbushCompletion()
    {
        if (webAmbush == null)
        {
            webAmbushFinished = true;
            yield break;
        }
        
        // Wait a bit to ensure WebAmbush has started
        float checkInterval = 0.2f;
        // At 0.2 s per check, 300 s is about 1500 polls. Elapsed time is summed from the interval,
        // not read from a clock, so frame timing can make the real wait somewhat longer.
        float timeout = 300f; // Max 5 minutes wait time to prevent infinite loop
        float elapsed = 0f;
        
        // First, wait for WebAmbush to actually start (in case it has a delay or hasn't initialized yet)
        while (!webAmbush.IsEventActive && elapsed < 5f && isPatternRunning)
        {
            yield return new WaitForSeconds(checkInterval);
            elapsed += checkInterval;
        }
        
        // If WebAmbush never started, log warning and continue
        if (!webAmbush.IsEventActive)
        {
            Debug.LogWarning($"[{patternName}] WebAmbush event did not start within 5 seconds");
            webAmbushFinished = true;
            yield break;
        }
        
        // Now wait for WebAmbush to finish
        elapsed = 0f;
        while (webAmbush.IsEventActive && elapsed < timeout && isPatternRunning)
        {
            yield return new WaitForSeconds(checkInterval);
            elapsed += checkInterval;
        }
        
        // WebAmbush has finished or timed out
        if (!webAmbush.IsEventActive)
        {
            webAmbushFinished = true;
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] WebAmbush event finished");
            }
        }
        else if (elapsed >= timeout)
        {
            Debug.LogWarning($"[{patternName}] WebAmbush monitoring timed out after {timeout}s - assuming finished");
            webAmbushFinished = true;
        }
    }
    
    /// <summary>
    /// Static method to route EndPatternManually from other scripts
    /// </summary>
    public static void RouteEndPatternManually(GameObject bossObject)
    {
        ABPWebAmbushPattern activePattern = GetActivePattern(bossObject);
        if (activePattern != null)
        {
            activePattern.EndPatternManually();
        }
    }
    
    /// <summary>
    /// Gets the currently active ABPWebAmbushPattern from the boss's state machine
    /// </summary>
    private static ABPWebAmbushPattern GetActivePattern(GameObject bossObject)
    {
        if (bossObject == null)
        {
            Debug.LogError("ABPWebAmbushPattern: Boss object is null!");
            return null;
        }
        
        // Try to find the state machine first
        AdvancedBossStateMachine stateMachine = bossObject.GetComponent<AdvancedBossStateMachine>();
        if (stateMachine != null)
        {
            AdvancedBossPattern currentPattern = stateMachine.GetCurrentPattern();
            // The state machine's current pattern is used only when it is of this type. Any other
            // pattern falls through to the component scan.
            if (currentPattern != null && currentPattern is ABPWebAmbushPattern)
            {
                return currentPattern as ABPWebAmbushPattern;
            }
        }
        
        // Fallback: Find any active ABPWebAmbushPattern on the boss
        ABPWebAmbushPattern[] patterns = bossObject.GetComponents<ABPWebAmbushPattern>();
        // The first running component found wins, in the order GetComponents returns them.
        foreach (var pattern in patterns)
        {
            if (pattern.IsPatternRunning)
            {
                return pattern;
            }
        }
        
        Debug.LogWarning($"ABPWebAmbushPattern: No active pattern found on {bossObject.name}");
        return null;
    }
    
    /// <summary>
    /// Automatically finds and calls EndPatternManually on the active pattern
    /// </summary>
    public void AutoRouteEndPatternManually()
    {
        // This instance is preferred when it is running. Otherwise the lookup goes through the
        // boss's state machine and its other pattern components.
        if (IsPatternRunning)
        {
            EndPatternManually();
            return;
        }
        
        ABPWebAmbushPattern activePattern = GetActivePattern(gameObject);
        if (activePattern != null)
        {
            activePattern.EndPatternManually();
        }
    }
    
    /// <summary>
    /// Ends the pattern immediately (can be called from another script)
    /// </summary>
    public void EndPatternManually()
    {
        // Nothing is changed when the pattern is not running, so the second object and the
        // animator are left untouched.
        if (!isPatternRunning)
        {
            Debug.LogWarning($"[{patternName}] Cannot end pattern - pattern is not running!");
            return;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Ending pattern manually");
        }
        
        // Disable second designated object
        if (secondDesignatedObject != null)
        {
            secondDesignatedObject.SetActive(false);
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] Disabled second designated object: {secondDesignatedObject.name}");
            }
        }
        
        // Trigger SpiderDown animator parameter to return to original position
        // This works whether the animator is on the boss or a child object
        if (bossAnimator != null)
        {
            bossAnimator.SetTrigger(spiderDownTrigger);
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] Triggered animator parameter: {spiderDownTrigger}");
            }
        }
        
        // Signal to end the wait loop
        waitingForManualEnd = false;
        manualEndRequested = true;
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Pattern end signal sent");
        }
    }
    
    /// <summary>
    /// Watches firstDesignatedObject and stops managing it if its state is changed manually
    /// </summary>
    private IEnumerator MonitorFirstObjectState()
    {
        if (firstDesignatedObject == null || !shouldManageFirstObject)
        {
            yield break;
        }
        
        // Track what we expect the state to be
        bool lastKnownState = firstDesignatedObject.activeSelf;
        // The expected state is "on" if this pattern enabled the object or if it started enabled;
        // otherwise it is "off". A change that lands on this value is accepted, and any other
        // change counts as manual control.
        bool expectedState = hasEnabledFirstObject || firstObjectInitialState;
        
        while (isPatternRunning && shouldManageFirstObject)
        {
            yield return new WaitForSeconds(0.1f);
            
            // Unity's overloaded null check is true for a destroyed object, so monitoring stops
            // instead of throwing.
            if (firstDesignatedObject == null)
            {
                yield break; // Object was destroyed
            }
            
            bool currentState = firstDesignatedObject.activeSelf;
            
            // If state changed unexpectedly, user has manually changed it
            if (currentState != lastKnownState)
            {
                // State changed - check if it's an unexpected change
                if (currentState != expectedState)
                {
                    // User manually changed it to something different than what we expect
                    // Stop managing it
                    shouldManageFirstObject = false;
                    if (enableDebugLogs)
                    {
                        Debug.LogWarning($"[{patternName}] User manually changed firstDesignatedObject state from {lastKnownState} to {currentState} (expected {expectedState}). Stopping automatic management to respect manual control.");
                    }
                    yield break;
                }
                else
                {
                    // It changed to the state we expect (e.g., we enabled it earlier)
                    expectedState = currentState;
                }
            }
            
            lastKnownState = currentState;
        }
    }
    
    /// <summary>
    /// Finds the player with tag "Player" and teleports boss object to that position
    /// </summary>
    private void TeleportToPlayer()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        
        if (player == null)
        {
            Debug.LogError($"[{patternName}] Could not find player with tag 'Player'! Cannot teleport.");
            return;
        }
        
        // Set boss position to player position
        Vector3 playerPos = player.transform.position;
        // The boss moves to the player's exact position, height included, in a single frame with
        // no path check.
        transform.position = playerPos;
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Teleported to player position: {playerPos}");
        }
    }
    
    /// <summary>
    /// shouldManageFirstObject is not reset here; it keeps its value until the next OnPatternStart.
    /// </summary>
    protected override void OnPatternEnd()
    {
        // Stop monitoring coroutines
        if (webAmbushMonitorCoroutine != null)
        {
            StopCoroutine(webAmbushMonitorCoroutine);
            webAmbushMonitorCoroutine = null;
        }
        if (firstObjectMonitorCoroutine != null)
        {
            StopCoroutine(firstObjectMonitorCoroutine);
            firstObjectMonitorCoroutine = null;
        }
        
        // Stop WebAmbush event if it's still running
        if (webAmbush != null && webAmbush.IsEventActive)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] WebAmbush was still active on pattern end. Stopping it.");
            }
            webAmbush.StopEvent();
        }
        
        // Ensure the second object is disabled (safety check - only if enabled during pattern)
        // This is a safety check in case pattern ended unexpectedly before manually disabling it
        if (secondDesignatedObject != null && secondDesignatedObject.activeSelf)
        {
            secondDesignatedObject.SetActive(false);
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] Cleaned up second designated object on pattern end");
            }
        }
        
        // Don't disable firstDesignatedObject - leave it as is after pattern ends
        
        // Reset pattern state
        webAmbushFinished = false;
        waitingForManualEnd = false;
        // Clearing this lets the start guard run full initialization on the next run.
        hasEnabledFirstObject = false; // Reset flag for next run
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] WebAmbush pattern ended");
        }
    }
    
    protected override void OnPatternInterrupt()
    {
        // Stop monitoring coroutines
        if (webAmbushMonitorCoroutine != null)
        {
            StopCoroutine(webAmbushMonitorCoroutine);
            webAmbushMonitorCoroutine = null;
        }
        if (firstObjectMonitorCoroutine != null)
        {
            StopCoroutine(firstObjectMonitorCoroutine);
            firstObjectMonitorCoroutine = null;
        }
        
        // Stop WebAmbush event
        if (webAmbush != null)
        {
            // Unlike the normal end, an interrupt calls StopEvent even when the event is not
            // reported active.
            webAmbush.StopEvent();
        }
        
        // Disable second designated object
        if (secondDesignatedObject != null)
        {
            secondDesignatedObject.SetActive(false);
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] Disabled second designated object on interrupt");
            }
        }
        
        // Don't disable firstDesignatedObject - leave it as is
        
        // Reset pattern state
        webAmbushFinished = false;
        waitingForManualEnd = false;
        hasEnabledFirstObject = false; // Reset flag for next run
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] WebAmbush pattern interrupted");
        }
    }
}
