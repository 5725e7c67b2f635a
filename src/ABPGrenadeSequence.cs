using UnityEngine;
using System.Collections;

/// <summary>
/// Grenade Sequence pattern that throws bomb objects directly onto the player's position with carpet bombing effect.
/// Grenades follow a catapult arc from throw point to player location and are destroyed upon reaching destination.
/// Uses shared trigger system with multiple shoot points - can launch from single, multiple, or all points.
/// </summary>
public class ABPGrenadeSequence : AdvancedBossPattern
{
    [Header("Animator Configuration")]
    [SerializeField] private Animator bossAnimator;
    [SerializeField] private AnimatorParameterConfig parameterConfig;

    [Header("Parameter Selection")]
    [SerializeField] private ParameterSelectionMode selectionMode = ParameterSelectionMode.Random;

    [Header("Shoot Points Configuration")]
    [SerializeField] private Transform[] shootPoints = new Transform[0];
    [SerializeField] private string[] shootPointNames = new string[0];

    [SerializeField] private float triggerInterval = 1f;
    [SerializeField] private int totalTriggerCount = 3;
    [SerializeField] private float cooldownDelayAfterLastTrigger = 1f;

    [Header("Grenade Settings")]
    [SerializeField] private GameObject grenadePrefab;
    [SerializeField] private GameObject warningPrefab;
    [SerializeField] private float grenadeFlightTime = 1f;
    [SerializeField] private float arcHeight = 3f;

    [Header("Carpet Bombing Configuration")]
    [SerializeField] [Tooltip("Number of grenades to throw in the sequence")] 
    private int grenadeCount = 5;
    [SerializeField] [Tooltip("Time between each grenade throw (firing rate)")] 
    private float firingTimeBetweenGrenades = 0.5f;
    [SerializeField] [Tooltip("Spread distance around the player position (radius for circular spread)")] 
    private float spreadDistance = 2f;
    [SerializeField] [Tooltip("Spread pattern type")] 
    private SpreadPattern spreadPattern = SpreadPattern.Circular;
    
    // RandomLine orientation tracking
    private bool currentLineIsHorizontal = true;

    [Header("Target Reference")]
    [SerializeField] [Tooltip("Optional: Player/Formation Transform for targeting. If not assigned, will try to find player by tag.")] 
    private Transform targetTransform;

    private int currentGrenadeIndex;
    private Transform playerTransform;
    private Transform formationTransform;

    // Shared trigger and parameter state
    private int currentTriggerCount;
    private int currentParameterIndex;
    private string[] availableParameterNames;
    private bool hasSelectedFirstRandom;
    
    // Dynamic behavior tracking
    private bool isCurrentlyActivePattern = false;
    private bool isGrenadeSequenceActive = false;

    public enum SpreadPattern
    {
        Circular,        // Grenades spread in a circle around the position
        Rectangular,     // Grenades spread in a rectangular area around the position
        Line,           // Grenades spread in a line around the position
        RandomLine,      // Grenades spread in a random line orientation (horizontal or vertical)
        Grid            // Grenades spread in a grid pattern around the position
    }

    protected override void OnPatternStart()
    {
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Starting Grenade Sequence pattern");

        InitializeComponents();

        currentGrenadeIndex = 0;
        currentTriggerCount = 0;
        // Resetting this lets RandomFirstThenTurnBased draw a fresh random first pick on every
        // start, unless InitializeParameterSelection sets it again.
        hasSelectedFirstRandom = false;
        
        // Mark this as the currently active pattern
        isCurrentlyActivePattern = true;
        // Cleared here because the end and interrupt hooks do not stop coroutines, so a sequence
        // from an earlier run may still be going.
        isGrenadeSequenceActive = false;
        
        InitializeParameterSelection();

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Configuration - Total triggers: {totalTriggerCount}, Interval: {triggerInterval}s");
            Debug.Log($"[{patternName}] Grenades: {grenadeCount}, Firing Time: {firingTimeBetweenGrenades}s");
            Debug.Log($"[{patternName}] Spread Distance: {spreadDistance}, Pattern: {spreadPattern}");
        }
    }

    /// <summary>
    /// Main pattern coroutine that handles animator triggers.
    /// Grenade throwing only happens via external calls to LaunchGrenadeSequence() or LaunchFromIndex()
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Start shared trigger system - only animator triggers
        while (currentTriggerCount < totalTriggerCount)
        {
            // Trigger animator parameter
            TriggerAnimatorParameter();
            currentTriggerCount++;

            if (enableDebugLogs)
                Debug.Log($"[{patternName}] Triggered animation {currentTriggerCount}/{totalTriggerCount}");

            // Wait between triggers (except for the last one)
            if (currentTriggerCount < totalTriggerCount)
            {
                yield return new WaitForSeconds(triggerInterval);
            }
        }

        // Optional cooldown delay after last trigger
        if (cooldownDelayAfterLastTrigger > 0)
        {
            if (enableDebugLogs)
                Debug.Log($"[{patternName}] Waiting {cooldownDelayAfterLastTrigger}s before pattern completion");
            
            yield return new WaitForSeconds(cooldownDelayAfterLastTrigger);
        }

        // Wait for any active grenade sequences to complete
        if (isGrenadeSequenceActive)
        {
            yield return new WaitForSeconds(grenadeFlightTime);
        }

        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Pattern completed");
    }

    protected override void OnPatternEnd()
    {
        // Clearing the flag blocks new launches only. Throw and flight coroutines already running
        // still go on until they finish.
        isCurrentlyActivePattern = false;
        isGrenadeSequenceActive = false;
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Grenade Sequence pattern ended");
    }

    protected override void OnPatternInterrupt()
    {
        isCurrentlyActivePattern = false;
        isGrenadeSequenceActive = false;
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Grenade Sequence pattern interrupted");
    }

    private void InitializeComponents()
    {
        // Auto-find components if not assigned
        if (bossAnimator == null)
        {
            // First, try to find Animator on the same GameObject
            bossAnimator = GetComponent<Animator>();
            
            // If not found on this GameObject, search in parent
            if (bossAnimator == null)
            {
                bossAnimator = GetComponentInParent<Animator>();
            }
            
            // Debug log for Animator search result
            if (enableDebugLogs)
            {
                if (bossAnimator != null)
                {
                    Debug.Log($"[{patternName}] Auto-found Animator: {bossAnimator.name}");
                }
                else
                {
                    Debug.LogError($"[{patternName}] Could not find Animator component on {gameObject.name} or its parents!");
                }
            }
        }

        // Auto-find player
        if (playerTransform == null)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null)
            {
                playerTransform = player.transform;
            }
        }

        // Validate shoot points configuration
        ValidateShootPoints();
        
        // Auto-find target for carpet bombing - PRIORITIZE PLAYER
        if (targetTransform == null)
        {
            // Method 1: Try to find player first (highest priority for boss)
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null)
            {
                playerTransform = player.transform;
                targetTransform = playerTransform;
            }
            
            // Method 2: Fallback to formation only if no player found
            BossController bossController = GetComponent<BossController>();
            if (bossController == null)
            {
                bossController = GetComponentInParent<BossController>();
            }
            
            if (bossController != null && bossController.FormationTransform != null)
            {
                formationTransform = bossController.FormationTransform;
                if (targetTransform == null) // Only use formation if no player found
                {
                    targetTransform = formationTransform;
                }
            }
            
            // Debug log for target search result
            if (enableDebugLogs)
            {
                if (targetTransform != null)
                {
                    Debug.Log($"[{patternName}] Auto-found target transform: {targetTransform.name}");
                }
                else
                {
                    Debug.LogError($"[{patternName}] No target transform found! Cannot target player for carpet bombing.");
                }
            }
        }
        else
        {
            // If target is manually set, try to find corresponding player reference
            if (targetTransform.CompareTag("Player"))
            {
                playerTransform = targetTransform;
            }
        }

        if (grenadePrefab == null)
        {
            Debug.LogError($"[{patternName}] No grenade prefab assigned!");
        }
        if (bossAnimator == null)
        {
            Debug.LogError($"[{patternName}] Animator not found!");
        }

        // Check the configured parameters against the animator
        if (enableDebugLogs)
        {
            // parameterConfig is used without a null check here and in
            // InitializeParameterSelection, so it has to be assigned.
            string[] paramNames = parameterConfig.GetAllParameterNames();
            
            Debug.Log($"[{patternName}] Config Mode: {parameterConfig.configMode}");
            
            // Check if parameters exist in animator
            if (bossAnimator != null)
            {
                for (int i = 0; i < paramNames.Length; i++)
                {
                    bool hasParam = HasAnimatorParameter(bossAnimator, paramNames[i]);
                    if (!hasParam)
                    {
                        Debug.LogError($"[{patternName}] Animator does NOT have parameter: {paramNames[i]}");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks if an Animator has a specific parameter.
    /// </summary>
    /// <param name="animator">The Animator component to check</param>
    /// <param name="parameterName">The parameter name to look for</param>
    /// <returns>True if the parameter exists, false otherwise</returns>
    private bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        if (animator == null || string.IsNullOrEmpty(parameterName))
            return false;
            
        for (int i = 0; i < animator.parameterCount; i++)
        {
            if (animator.GetParameter(i).name == parameterName)
                return true;
        }
        
        return false;
    }

    private void InitializeParameterSelection()
    {
        // The names are captured once per start. Later calls to SetAnimatorParameterRange or
        // SetCustomParameterNames take effect only on the next start.
        availableParameterNames = parameterConfig.GetAllParameterNames();
        
        if (selectionMode == ParameterSelectionMode.RandomFirstThenTurnBased)
        {
            if (availableParameterNames.Length > 0)
            {
                currentParameterIndex = Random.Range(0, availableParameterNames.Length);
                hasSelectedFirstRandom = true;
            }
        }
        else
        {
            currentParameterIndex = 0;
        }
    }

    private void TriggerAnimatorParameter()
    {
        if (bossAnimator == null)
        {
            Debug.LogError($"[{patternName}] Cannot trigger animator parameter - bossAnimator is null!");
            return;
        }
        
        if (availableParameterNames == null || availableParameterNames.Length == 0)
        {
            Debug.LogError($"[{patternName}] Cannot trigger animator parameter - no available parameter names!");
            return;
        }

        int parameterIndex = GetNextParameterIndex();
        // The index is always within bounds, because every branch of GetNextParameterIndex returns
        // a value below the array length or 0, and an empty array has already returned.
        string parameterName = availableParameterNames[parameterIndex];
        
        // Log what we're about to trigger
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] About to trigger animator parameter: {parameterName} (index {parameterIndex})");
        }
        
        // Check if the parameter exists before triggering
        bool hasParameter = HasAnimatorParameter(bossAnimator, parameterName);
        // Checked every trigger because parameterConfig can be swapped at runtime. The check is a
        // linear scan over the animator's parameters.
        if (!hasParameter)
        {
            Debug.LogError($"[{patternName}] Animator parameter '{parameterName}' does not exist in animator!");
            return;
        }
        
        // Trigger the animator parameter
        bossAnimator.SetTrigger(parameterName);

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] ✓ Successfully triggered animator parameter: {parameterName}");
        }
    }

    private int GetNextParameterIndex()
    {
        if (availableParameterNames == null || availableParameterNames.Length == 0)
            return 0;

        switch (selectionMode)
        {
            case ParameterSelectionMode.Random:
                return Random.Range(0, availableParameterNames.Length);

            // The first call after a start is random, and each later call moves to the next name,
            // wrapping at the end. With 3 names starting at 2, the order is 2, 0, 1, 2.
            case ParameterSelectionMode.RandomFirstThenTurnBased:
                if (!hasSelectedFirstRandom)
                {
                    currentParameterIndex = Random.Range(0, availableParameterNames.Length);
                    hasSelectedFirstRandom = true;
                    return currentParameterIndex;
                }
                else
                {
                    currentParameterIndex = (currentParameterIndex + 1) % availableParameterNames.Length;
                    return currentParameterIndex;
                }

            // Any other selection mode always plays the first parameter.
            default:
                return 0;
        }
    }

    /// <summary>
    /// Static method to automatically route launch calls to the active Grenade Sequence pattern.
    /// This method finds the active pattern and calls LaunchGrenadeSequence() on it.
    /// </summary>
    /// <param name="bossObject">The boss GameObject that may have multiple pattern components</param>
    public static void RouteLaunchGrenadeSequence(GameObject bossObject)
    {
        ABPGrenadeSequence activePattern = GetActivePattern(bossObject);
        if (activePattern != null)
        {
            activePattern.LaunchGrenadeSequence();
        }
    }

    /// <summary>
    /// Static method to automatically route point-based launch calls to the active Grenade Sequence pattern.
    /// This method finds the active pattern and calls LaunchFromIndex() on it.
    /// </summary>
    /// <param name="bossObject">The boss GameObject that may have multiple pattern components</param>
    /// <param name="index">The index of the shoot point to launch from</param>
    public static void RouteLaunchFromIndex(GameObject bossObject, int index)
    {
        ABPGrenadeSequence activePattern = GetActivePattern(bossObject);
        if (activePattern != null)
        {
            activePattern.LaunchFromIndex(index);
        }
    }

    /// <summary>
    /// Static method to automatically route name-based launch calls to the active Grenade Sequence pattern.
    /// This method finds the active pattern and calls LaunchFromName() on it.
    /// </summary>
    /// <param name="bossObject">The boss GameObject that may have multiple pattern components</param>
    /// <param name="pointName">The name of the shoot point to launch from</param>
    public static void RouteLaunchFromName(GameObject bossObject, string pointName)
    {
        ABPGrenadeSequence activePattern = GetActivePattern(bossObject);
        if (activePattern != null)
        {
            activePattern.LaunchFromName(pointName);
        }
    }

    /// <summary>
    /// Static method to automatically route LaunchFromAll calls to the active Grenade Sequence pattern.
    /// This method finds the active Grenade Sequence pattern and calls LaunchFromAll() on it.
    /// Uses the same active pattern detection logic as other routing methods.
    /// </summary>
    /// <param name="bossObject">The boss GameObject that may have multiple pattern components</param>
    public static void RouteLaunchFromAll(GameObject bossObject)
    {
        ABPGrenadeSequence activePattern = GetActivePattern(bossObject);
        if (activePattern != null)
        {
            activePattern.LaunchFromAll();
        }
    }

    /// <summary>
    /// Static method to automatically route LaunchFromRandom calls to the active Grenade Sequence pattern.
    /// This method finds the active Grenade Sequence pattern and calls LaunchFromRandom() on it.
    /// </summary>
    /// <param name="bossObject">The boss GameObject that may have multiple pattern components</param>
    public static void RouteLaunchFromRandom(GameObject bossObject)
    {
        ABPGrenadeSequence activePattern = GetActivePattern(bossObject);
        if (activePattern != null)
        {
            activePattern.LaunchFromRandom();
        }
    }

    /// <summary>
    /// Helper method to get the active Grenade Sequence pattern.
    /// First checks state machine, then looks for any running pattern.
    /// </summary>
    /// <param name="bossObject">The boss GameObject to search on</param>
    /// <returns>The active Grenade Sequence pattern or null if none found</returns>
    private static ABPGrenadeSequence GetActivePattern(GameObject bossObject)
    {
        if (bossObject == null)
        {
            Debug.LogError("ABPGrenadeSequence: Boss object is null!");
            return null;
        }

        // First, try to get the currently active pattern from state machine
        AdvancedBossStateMachine stateMachine = bossObject.GetComponent<AdvancedBossStateMachine>();
        if (stateMachine != null)
        {
            AdvancedBossPattern currentPattern = stateMachine.GetCurrentPattern();
            if (currentPattern != null && currentPattern is ABPGrenadeSequence)
            {
                return currentPattern as ABPGrenadeSequence;
            }
        }

        // Fallback: find any active Grenade Sequence pattern component
        ABPGrenadeSequence[] patterns = bossObject.GetComponents<ABPGrenadeSequence>();
        // With several grenade components running, the first in component order is used.
        foreach (var pattern in patterns)
        {
            if (pattern.IsPatternRunning)
            {
                return pattern;
            }
        }

        Debug.LogWarning($"ABPGrenadeSequence: No active pattern found on {bossObject.name}");
        return null;
    }

    /// <summary>
    /// Automatically routes the launch call to the currently active Grenade Sequence pattern.
    /// This method checks if this pattern is currently active and launches grenade sequence accordingly.
    /// If this pattern is not active, it will search for other Grenade Sequence patterns and launch from the active one.
    /// </summary>
    public void AutoRouteLaunchGrenadeSequence()
    {
        // Trusts this component's own flag first and does not consult the state machine in that
        // case.
        if (isCurrentlyActivePattern)
        {
            LaunchGrenadeSequence();
        }
        else
        {
            // This pattern is not active, find the correct one
            ABPGrenadeSequence activePattern = GetActivePattern(gameObject);
            if (activePattern != null)
            {
                activePattern.LaunchGrenadeSequence();
            }
        }
    }

    /// <summary>
    /// Automatically routes the point-based launch call to the currently active Grenade Sequence pattern.
    /// This method checks if this pattern is currently active and launches from the specified point accordingly.
    /// If this pattern is not active, it will search for other Grenade Sequence patterns and launch from the active one.
    /// </summary>
    /// <param name="index">The index of the shoot point to launch from</param>
    public void AutoRouteLaunchFromIndex(int index)
    {
        if (isCurrentlyActivePattern)
        {
            LaunchFromIndex(index);
        }
        else
        {
            // This pattern is not active, find the correct one
            ABPGrenadeSequence activePattern = GetActivePattern(gameObject);
            if (activePattern != null)
            {
                activePattern.LaunchFromIndex(index);
            }
        }
    }

    /// <summary>
    /// Automatically routes the name-based launch call to the currently active Grenade Sequence pattern.
    /// This method checks if this pattern is currently active and launches from the specified point accordingly.
    /// If this pattern is not active, it will search for other Grenade Sequence patterns and launch from the active one.
    /// </summary>
    /// <param name="pointName">The name of the shoot point to launch from</param>
    public void AutoRouteLaunchFromName(string pointName)
    {
        if (isCurrentlyActivePattern)
        {
            LaunchFromName(pointName);
        }
        else
        {
            // This pattern is not active, find the correct one
            ABPGrenadeSequence activePattern = GetActivePattern(gameObject);
            if (activePattern != null)
            {
                activePattern.LaunchFromName(pointName);
            }
        }
    }

    /// <summary>
    /// Automatically routes the LaunchFromAll call to the currently active Grenade Sequence pattern.
    /// This method checks if this pattern is currently active and launches from all points accordingly.
    /// If this pattern is not active, it will search for other Grenade Sequence patterns and launch from the active one.
    /// Uses GetActivePattern logic to ensure consistent pattern detection across all launch methods.
    /// </summary>
    public void AutoRouteLaunchFromAll()
    {
        if (isCurrentlyActivePattern)
        {
            LaunchFromAll();
        }
        else
        {
            // This pattern is not active, find the correct one using GetActivePattern logic
            ABPGrenadeSequence activePattern = GetActivePattern(gameObject);
            if (activePattern != null)
            {
                activePattern.LaunchFromAll();
            }
        }
    }

    /// <summary>
    /// Automatically routes the LaunchFromRandom call to the currently active Grenade Sequence pattern.
    /// This method checks if this pattern is currently active and launches from a random point accordingly.
    /// If this pattern is not active, it will search for other Grenade Sequence patterns and launch from the active one.
    /// </summary>
    public void AutoRouteLaunchFromRandom()
    {
        if (isCurrentlyActivePattern)
        {
            LaunchFromRandom();
        }
        else
        {
            // This pattern is not active, find the correct one
            ABPGrenadeSequence activePattern = GetActivePattern(gameObject);
            if (activePattern != null)
            {
                activePattern.LaunchFromRandom();
            }
        }
    }

    /// <summary>
    /// External method to launch grenade sequence from outside the pattern.
    /// This method can be called by animation events or other systems.
    /// </summary>
    public void LaunchGrenadeSequence()
    {
        // Launches are ignored unless OnPatternStart has run and neither end nor interrupt has
        // cleared the flag.
        if (!isCurrentlyActivePattern)
        {
            if (enableDebugLogs)
                Debug.Log($"[{patternName}] LaunchGrenadeSequence called but pattern is not running - ignoring");
            return;
        }

        // Only this entry point checks for an active sequence. The point-based launches do not, so
        // they can stack several sequences on top of each other.
        if (isGrenadeSequenceActive)
        {
            if (enableDebugLogs)
                Debug.Log($"[{patternName}] Grenade sequence already active - ignoring duplicate call");
            return;
        }

        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Launching grenade sequence!");

        // Start grenade sequence from first shoot point (for backward compatibility)
        StartCoroutine(ThrowGrenadeSequence());
    }

    /// <summary>
    /// Launch grenade sequence from a specific shoot point by index.
    /// </summary>
    /// <param name="index">The index of the shoot point to launch from</param>
    public void LaunchFromIndex(int index)
    {
        if (!isCurrentlyActivePattern)
        {
            return;
        }

        if (index < 0 || index >= shootPoints.Length)
        {
            Debug.LogError($"[{patternName}] Invalid shoot point index {index}! Valid range: 0-{shootPoints.Length - 1}");
            return;
        }

        // Names are matched to shoot points by index. A point with no name at that index gets a
        // generated "Point{index}" label.
        string pointName = index < shootPointNames.Length ? shootPointNames[index] : $"Point{index}";
        LaunchFromShootPoint(shootPoints[index], pointName);
    }

    /// <summary>
    /// Launch grenade sequence from a specific shoot point by name.
    /// </summary>
    /// <param name="pointName">The name of the shoot point to launch from</param>
    public void LaunchFromName(string pointName)
    {
        if (!isCurrentlyActivePattern)
        {
            return;
        }

        // Matching is case-insensitive and returns the first hit, so duplicate names always
        // resolve to the lower index. A null entry in shootPointNames would throw here.
        int index = GetShootPointIndex(pointName);
        if (index == -1)
        {
            Debug.LogError($"[{patternName}] Shoot point '{pointName}' not found! Available: [{string.Join(", ", shootPointNames)}]");
            return;
        }

        // Passes the caller's spelling of the name rather than the stored one. This only affects
        // logs.
        LaunchFromShootPoint(shootPoints[index], pointName);
    }

    /// <summary>
    /// Launch grenade sequences from all shoot points simultaneously.
    /// </summary>
    public void LaunchFromAll()
    {
        if (!isCurrentlyActivePattern)
        {
            return;
        }

        // Starts one independent coroutine per point in the same frame. A null point is logged and
        // skipped, and the rest still launch.
        for (int i = 0; i < shootPoints.Length; i++)
        {
            string pointName = i < shootPointNames.Length ? shootPointNames[i] : $"Point{i}";
            LaunchFromShootPoint(shootPoints[i], pointName);
        }
    }

    /// <summary>
    /// Launch grenade sequence from a random shoot point.
    /// </summary>
    public void LaunchFromRandom()
    {
        if (!isCurrentlyActivePattern)
        {
            return;
        }

        if (shootPoints.Length == 0)
        {
            Debug.LogError($"[{patternName}] No shoot points configured!");
            return;
        }

        // The integer Range excludes the upper bound, so the index is always valid. It goes
        // through LaunchFromIndex, which checks the active flag and the name again.
        int randomIndex = Random.Range(0, shootPoints.Length);
        LaunchFromIndex(randomIndex);
    }

    /// <summary>
    /// Launch grenade sequence from a specific shoot point transform.
    /// </summary>
    /// <param name="shootPoint">The shoot point transform</param>
    /// <param name="pointName">The name of the shoot point for debug purposes</param>
    private void LaunchFromShootPoint(Transform shootPoint, string pointName)
    {
        if (shootPoint == null)
        {
            Debug.LogError($"[{patternName}] Cannot launch from {pointName} - shoot point is null!");
            return;
        }

        StartCoroutine(ThrowGrenadeSequenceFromPoint(shootPoint, pointName));
    }

    /// <summary>
    /// Throws grenade sequence from a specific shoot point.
    /// </summary>
    /// <param name="throwPoint">The shoot point transform</param>
    /// <param name="pointName">The name of the shoot point for debug purposes</param>
    private IEnumerator ThrowGrenadeSequenceFromPoint(Transform throwPoint, string pointName)
    {
        // The same flag is written by every sequence. When one finishes it clears the flag even if
        // others started by LaunchFromAll are still throwing.
        isGrenadeSequenceActive = true;
        currentGrenadeIndex = 0;

        // Initialize orientation for RandomLine spread pattern
        if (spreadPattern == SpreadPattern.RandomLine)
        {
            // Picks the RandomLine axis once per sequence and stores it in a field shared by all
            // sequences, so a sequence that starts later changes the axis for those already
            // running.
            currentLineIsHorizontal = Random.value > 0.5f;
            if (enableDebugLogs)
                Debug.Log($"[{patternName}] RandomLine pattern: Chose {(currentLineIsHorizontal ? "Horizontal" : "Vertical")} orientation");
        }

        // Check if target transform exists (should be auto-found from formation or player)
        if (targetTransform == null)
        {
            Debug.LogError($"[{patternName}] Cannot throw grenades - no target transform found!");
            isGrenadeSequenceActive = false;
            yield break;
        }

        // Throw grenades in sequence
        for (int i = 0; i < grenadeCount; i++)
        {
            // The gap between grenades is fixed, so one sequence lasts
            // firingTimeBetweenGrenades*(grenadeCount-1). For example, 5 grenades at 0.5s take 2s.
            // A grenadeCount of 0 or less throws nothing.
            currentGrenadeIndex = i;
            ThrowGrenade(throwPoint, pointName);

            // Wait between grenades (except after the last one)
            if (i < grenadeCount - 1)
            {
                yield return new WaitForSeconds(firingTimeBetweenGrenades);
            }
        }

        isGrenadeSequenceActive = false;
    }

    /// <summary>
    /// Throws grenade sequence from the first shoot point, or from this transform if none is configured.
    /// </summary>
    private IEnumerator ThrowGrenadeSequence()
    {
        isGrenadeSequenceActive = true;
        currentGrenadeIndex = 0;

        // Initialize orientation for RandomLine spread pattern
        if (spreadPattern == SpreadPattern.RandomLine)
        {
            currentLineIsHorizontal = Random.value > 0.5f; // Random orientation
            if (enableDebugLogs)
                Debug.Log($"[{patternName}] RandomLine pattern: Chose {(currentLineIsHorizontal ? "Horizontal" : "Vertical")} orientation");
        }

        // Check if target transform exists
        if (targetTransform == null)
        {
            Debug.LogError($"[{patternName}] Cannot throw grenades - no target transform found!");
            isGrenadeSequenceActive = false;
            yield break;
        }

        // Determine throw point and point name
        Transform throwPoint = shootPoints.Length > 0 && shootPoints[0] != null ? shootPoints[0] : transform;
        // The name comes from index 0 even when the transform fell back to this object, so the
        // logged name can be misleading.
        string pointName = shootPointNames.Length > 0 ? shootPointNames[0] : "Default";

        // Throw grenades in sequence
        for (int i = 0; i < grenadeCount; i++)
        {
            currentGrenadeIndex = i;
            ThrowGrenade(throwPoint, pointName);

            // Wait between grenades (except after the last one)
            if (i < grenadeCount - 1)
            {
                yield return new WaitForSeconds(firingTimeBetweenGrenades);
            }
        }

        isGrenadeSequenceActive = false;
    }

    /// <summary>
    /// Throws a single grenade with spread pattern around player position from specific shoot point.
    /// </summary>
    /// <param name="throwPoint">The shoot point transform to throw from</param>
    /// <param name="pointName">The name of the shoot point for debug purposes</param>
    private void ThrowGrenade(Transform throwPoint, string pointName)
    {
        if (throwPoint == null)
        {
            Debug.LogError($"[{patternName}] Cannot throw grenade - throw point is null!");
            return;
        }

        if (targetTransform == null)
        {
            Debug.LogError($"[{patternName}] Cannot throw grenade - target transform is null!");
            return;
        }
            
        // Calculate target position with spread from player location
        Vector2 playerPos = targetTransform.position;
        // currentGrenadeIndex is shared by every running sequence. Each sequence sets it to its
        // own loop index just before this call, so several sequences running at once (as with
        // LaunchFromAll) each step through their own run of pattern positions.
        Vector2 spreadOffset = CalculateSpreadOffset(currentGrenadeIndex);
        Vector2 targetPosition = playerPos + spreadOffset;

        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Throwing grenade {currentGrenadeIndex + 1}/{grenadeCount} from {pointName} at target: {targetPosition} (player: {playerPos}, spread: {spreadOffset})");

        // Spawn warning indicator at target position
        if (warningPrefab != null)
        {
            // The warning is only spawned here and is never destroyed or tracked by this class, so
            // the prefab has to handle its own lifetime.
            Instantiate(warningPrefab, targetPosition, Quaternion.identity);
        }

        // Spawn and throw grenade from shoot point
        if (grenadePrefab != null)
        {
            // The grenade appears at the shoot point's current position and then flies to a fixed
            // landing point. Moving the shoot point later does not change its path.
            GameObject grenade = Instantiate(grenadePrefab, throwPoint.position, Quaternion.identity);
            StartCoroutine(MoveGrenadeInArc(grenade, throwPoint.position, targetPosition));
        }

        currentGrenadeIndex++;
    }

    /// <summary>
    /// Calculates spread offset from player position based on spread pattern.
    /// </summary>
    /// <param name="grenadeIndex">Index of the current grenade in the sequence</param>
    /// <returns>Spread offset vector from player position</returns>
    private Vector2 CalculateSpreadOffset(int grenadeIndex)
    {
        switch (spreadPattern)
        {
            case SpreadPattern.Circular:
                // Random position within circle around player
                float randomAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
                float randomRadius = Random.Range(0f, spreadDistance);
                return new Vector2(
                    Mathf.Cos(randomAngle) * randomRadius,
                    Mathf.Sin(randomAngle) * randomRadius
                );
                
            case SpreadPattern.Rectangular:
                // Random position within rectangle around player
                return new Vector2(
                    Random.Range(-spreadDistance, spreadDistance),
                    Random.Range(-spreadDistance, spreadDistance)
                );
                
            case SpreadPattern.Line:
                // Linear spread from player position
                float normalizedPos = grenadeCount > 1 ? (float)grenadeIndex / (grenadeCount - 1) : 0.5f;
                return new Vector2(
                    Mathf.Lerp(-spreadDistance, spreadDistance, normalizedPos),
                    0f
                );
                
            case SpreadPattern.RandomLine:
                // Random line orientation - choose once, then spread along chosen direction
                float randomLineNormalized = grenadeCount > 1 ? (float)grenadeIndex / (grenadeCount - 1) : 0.5f;
                float randomLinePos = Mathf.Lerp(-spreadDistance, spreadDistance, randomLineNormalized);
                
                if (currentLineIsHorizontal)
                {
                    return new Vector2(randomLinePos, 0f);
                }
                else
                {
                    return new Vector2(0f, randomLinePos);
                }
                
            case SpreadPattern.Grid:
                // Grid pattern spread
                int gridSize = Mathf.CeilToInt(Mathf.Sqrt(grenadeCount));
                int row = grenadeIndex / gridSize;
                int col = grenadeIndex % gridSize;
                float gridSpacing = (spreadDistance * 2f) / gridSize;
                return new Vector2(
                    -spreadDistance + col * gridSpacing + gridSpacing * 0.5f,
                    -spreadDistance + row * gridSpacing + gridSpacing * 0.5f
                );
                
            default:
                return Vector2.zero;
        }
    }

    /// <summary>
    /// Moves grenade in a catapult arc from start to end position.
    /// </summary>
    private IEnumerator MoveGrenadeInArc(GameObject grenade, Vector2 start, Vector2 end)
    {
        // Runs once per grenade and ends by destroying it. The position is always recomputed from
        // start, end and elapsed time, so a long frame makes the grenade jump but cannot make it
        // drift off the arc.
        float elapsed = 0f;
        Vector2 previousPos = start;

        while (elapsed < grenadeFlightTime)
        {
            elapsed += Time.deltaTime;
            // On the last frame elapsed usually passes grenadeFlightTime, so progress can slightly
            // exceed 1 and the last drawn point can sit a little past the target. The loop then
            // exits and the grenade is destroyed. A zero flight time skips the loop, and the
            // grenade is destroyed where it spawned.
            float progress = elapsed / grenadeFlightTime;

            // Horizontal movement (straight line)
            Vector2 horizontalPos = Vector2.Lerp(start, end, progress);

            // Vertical movement (catapult arc)
            float arcOffset = Mathf.Sin(progress * Mathf.PI) * arcHeight;

            // Combine horizontal and arc movement
            Vector2 currentPosition = horizontalPos;
            // The sine offset is zero at both ends and reaches arcHeight at mid-flight. With
            // arcHeight 3 and progress 0.5, the grenade is 3 units above the straight start-to-end
            // line. A negative height makes the arc dip instead.
            currentPosition.y += arcOffset;

            // Calculate rotation based on movement direction
            if (elapsed > 0)
            {
                // The grenade faces its frame-to-frame motion, so it tilts up on the climb and
                // down on the fall. A zero step normalizes to a zero vector and fails the
                // magnitude check, which leaves the previous rotation in place.
                Vector2 movementDirection = (currentPosition - previousPos).normalized;
                if (movementDirection.magnitude > 0.01f)
                {
                    float angle = Mathf.Atan2(movementDirection.y, movementDirection.x) * Mathf.Rad2Deg;
                    grenade.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                }
            }

            // Move grenade to current position
            grenade.transform.position = currentPosition;

            previousPos = currentPosition;
            yield return null;
        }

        // Destroy grenade when it reaches the destination
        Destroy(grenade);
    }

    // Configuration methods for runtime adjustment
    public void SetGrenadeConfiguration(GameObject prefab, GameObject warning, int count, float firingTime)
    {
        grenadePrefab = prefab;
        warningPrefab = warning;
        grenadeCount = count;
        firingTimeBetweenGrenades = firingTime;
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Grenade configuration updated - Count: {count}, Firing Time: {firingTime}s");
    }

    public void SetCarpetBombingConfiguration(int count, float firingTime, float spreadDistance, SpreadPattern pattern)
    {
        grenadeCount = count;
        firingTimeBetweenGrenades = firingTime;
        this.spreadDistance = spreadDistance;
        this.spreadPattern = pattern;
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Carpet bombing configuration updated - Count: {count}, Firing Time: {firingTime}s, Spread: {spreadDistance}, Pattern: {pattern}");
    }

    public void SetArcConfiguration(float flightTime, float height)
    {
        grenadeFlightTime = flightTime;
        arcHeight = height;
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Arc configuration updated - Flight time: {flightTime}s, Height: {height}");
    }

    public void SetSpreadConfiguration(float spreadDistance, SpreadPattern pattern)
    {
        this.spreadDistance = spreadDistance;
        this.spreadPattern = pattern;
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Spread configuration updated - Distance: {spreadDistance}, Pattern: {pattern}");
    }
    
    /// <summary>
    /// A null argument becomes an empty array, so the Length reads elsewhere never hit null.
    /// </summary>
    public void SetShootPoints(Transform[] points, string[] names = null)
    {
        shootPoints = points ?? new Transform[0];
        shootPointNames = names ?? new string[0];
        ValidateShootPoints();
    }

    /// <summary>
    /// Both arrays grow together. If they were already unequal in length, the new name ends up
    /// paired with a different point index.
    /// </summary>
    public void AddShootPoint(Transform point, string name)
    {
        System.Array.Resize(ref shootPoints, shootPoints.Length + 1);
        System.Array.Resize(ref shootPointNames, shootPointNames.Length + 1);
        
        shootPoints[shootPoints.Length - 1] = point;
        shootPointNames[shootPointNames.Length - 1] = name;
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Added shoot point '{name}' at index {shootPoints.Length - 1}");
    }

    /// <summary>
    /// This changes the shared config object in place, so every user of it is affected. It takes
    /// effect on the next start.
    /// </summary>
    public void SetAnimatorParameterRange(string baseName, int start, int end)
    {
        parameterConfig.baseParameterName = baseName;
        parameterConfig.startIndex = start;
        parameterConfig.endIndex = end;
        parameterConfig.configMode = ParameterConfigMode.SequentialRange;
    }

    public void SetCustomParameterNames(string[] parameterNames)
    {
        parameterConfig.customParameterNames = parameterNames;
        parameterConfig.configMode = ParameterConfigMode.CustomList;
    }

    public void SetTriggerConfiguration(int triggerCount, float interval, float cooldownDelay)
    {
        totalTriggerCount = triggerCount;
        triggerInterval = interval;
        cooldownDelayAfterLastTrigger = cooldownDelay;
    }

    public void SetSelectionMode(ParameterSelectionMode mode)
    {
        selectionMode = mode;
    }

    /// <summary>
    /// Setting null does not stick past the next start, because OnPatternStart searches for a
    /// target again.
    /// </summary>
    public void SetTargetTransform(Transform target)
    {
        targetTransform = target;
        
        // Keep player reference updated if target is a player
        if (target != null && target.CompareTag("Player"))
        {
            playerTransform = target;
        }
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Target transform set to: {(target != null ? target.name : "null")}");
    }

    private int GetShootPointIndex(string pointName)
    {
        for (int i = 0; i < shootPointNames.Length; i++)
        {
            // Only LaunchFromName reads this.
            if (shootPointNames[i].Equals(pointName, System.StringComparison.OrdinalIgnoreCase))
            {
                return i;
            }
        }
        return -1;
    }

    private void ValidateShootPoints()
    {
        // With no shoot points, only the first-point sequence can throw, because it uses this
        // transform. The index, name, all and random launches all fail or do nothing.
        if (shootPoints.Length == 0)
        {
            if (enableDebugLogs)
                Debug.LogWarning($"[{patternName}] No shoot points configured! Will use transform position.");
            return;
        }

        for (int i = 0; i < shootPoints.Length; i++)
        {
            if (shootPoints[i] == null)
            {
                string pointName = i < shootPointNames.Length ? shootPointNames[i] : $"Point{i}";
                Debug.LogError($"[{patternName}] Shoot point '{pointName}' (index {i}) is null!");
            }
        }

        // Extra names beyond the number of points are allowed and are simply never used.
        if (shootPointNames.Length < shootPoints.Length)
        {
            Debug.LogWarning($"[{patternName}] {shootPointNames.Length} names provided for {shootPoints.Length} shoot points. Missing names will use default format.");
        }

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Configured {shootPoints.Length} shoot points:");
        }
    }

    /// <summary>
    /// StartPattern is defined on the base class. The grenades still rely on the launch methods
    /// being called.
    /// </summary>
    [ContextMenu("Test Grenade Sequence")]
    public void TestGrenadeSequence()
    {
        if (Application.isPlaying)
        {
            Debug.Log($"[{patternName}] Testing grenade sequence...");
            StartPattern();
        }
        else
        {
            Debug.LogWarning($"[{patternName}] Test grenade sequence only works in play mode!");
        }
    }

    public void LogPatternConfiguration()
    {
        LogPatternInfo();
        // Prints only the count. The points themselves are not listed.
        Debug.Log($"[{patternName}] Shoot Points ({shootPoints.Length}):");
        string configInfo = parameterConfig.configMode == ParameterConfigMode.CustomList ? 
            $"Custom Parameters: [{string.Join(", ", parameterConfig.GetAllParameterNames())}]" :
            $"Sequential Range: {parameterConfig.baseParameterName}{parameterConfig.startIndex}-{parameterConfig.endIndex}";
        Debug.Log($"[{patternName}] Parameter Config: {configInfo}");
        Debug.Log($"[{patternName}] Trigger Config - Count: {totalTriggerCount}, Interval: {triggerInterval}s, Cooldown Delay: {cooldownDelayAfterLastTrigger}s");
        Debug.Log($"[{patternName}] Selection Mode: {selectionMode}");
        Debug.Log($"[{patternName}] Grenade Configuration:");
        Debug.Log($"  Grenade Prefab: {(grenadePrefab != null ? grenadePrefab.name : "None")}");
        Debug.Log($"  Warning Prefab: {(warningPrefab != null ? warningPrefab.name : "None")}");
        Debug.Log($"  Grenade Count: {grenadeCount}");
        Debug.Log($"  Firing Time Between Grenades: {firingTimeBetweenGrenades}s");
        Debug.Log($"  Spread Distance: {spreadDistance}");
        Debug.Log($"  Spread Pattern: {spreadPattern}");
        Debug.Log($"  Flight Time: {grenadeFlightTime}s");
        Debug.Log($"  Arc Height: {arcHeight}");
        Debug.Log($"  Target Transform: {(targetTransform != null ? targetTransform.name : "None")}");
    }
}
