using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Main state machine for boss AI that manages pattern selection, execution, and transitions
/// </summary>
public class AdvancedBossStateMachine : MonoBehaviour
{
    [Header("State Machine Configuration")]
    [SerializeField] private BossState initialState = BossState.Ready;
    [SerializeField] private float patternSelectionDelay = 0.5f;
    [SerializeField] private float readyStateDuration = 1.0f;
    [SerializeField] private float defaultCooldownDuration = 2.0f;
    [SerializeField] [Tooltip("If enabled, phase changes will occur automatically without triggering suspension and transition events")] private bool autoPhaseChange = false;

    [Header("Phase Configuration")]
    [SerializeField] private AdvancedBossState[] phases = new AdvancedBossState[0];
    [SerializeField] private bool usePhaseSystem = true;
    [SerializeField] [Tooltip("If enabled, phase changes will be controlled by HP thresholds. If disabled, use AdvanceToNextPhase() method to manually trigger phase changes")] private bool useHPBasedPhaseChange = true;

    [Header("Pattern Variety Configuration")]
    [SerializeField] [Tooltip("Try to pick different patterns every time if possible")] private bool usePatternVariety = false;
    [SerializeField] [Tooltip("Number of recent patterns to avoid (when variety is enabled)")] [Range(1, 10)] private int patternHistorySize = 3;
    [SerializeField] [Tooltip("Allow fallback to recent patterns if no other options available")] private bool allowFallbackToRecentPatterns = true;

    [Header("Components")]
    [SerializeField] private EnemyStats enemyStats;
    [SerializeField] private Transform playerTransform;
    [SerializeField] [Tooltip("If enabled, will update facing direction using FaceDirectionChecker when a new pattern starts")] private bool checkFacingDirection = false;
    
    // State machine variables
    private BossState currentState = BossState.Ready;
    private BossState previousState = BossState.Ready;
    private float stateTimer = 0f;
    private bool isStateComplete = false;
    
    // Phase system variables
    private int currentPhaseIndex = 0;
    private float currentCooldownDuration;
    private bool phaseManuallyChanged = false;
    
    // Pattern management
    private List<AdvancedBossPattern> availablePatterns = new List<AdvancedBossPattern>();
    private AdvancedBossPattern currentPattern;
    private string selectedPatternName;
    
    // Pattern choice tracking
    private int patternChoiceCounter = 0; // Tracks how many patterns have been chosen
    private bool shouldPickFillerPattern = false; // Flag to track if next pattern should be a filler
    private bool isFirstPickOfPhase = true; // Flag to track if this is the first pick of the current phase
    
    // Pattern variety tracking
    private Queue<string> recentPatternHistory = new Queue<string>(); // Tracks recent patterns to avoid repetition
    
    // Direction checking
    private FaceDirectionChecker faceDirectionChecker;
    
    // When boss has no AdvancedBossPattern components, bypass this machine (other components bring attack pattern).
    private bool bypassPatternLogic;
    
    // Events
    public event Action<BossState> OnStateChanged;
    public event Action<BossState> OnStateEntered;
    public event Action<BossState> OnStateExited;
    public event Action OnBossDeath;
    public event Action<int> OnPhaseChanged;
    public event Action<string> OnPatternSelected;
    
    // Properties
    public BossState CurrentState => currentState;
    public BossState PreviousState => previousState;
    public bool IsStateComplete => isStateComplete;
    public int CurrentPhaseIndex => currentPhaseIndex;
    public AdvancedBossState CurrentPhase => phases.Length > 0 && currentPhaseIndex < phases.Length ? phases[currentPhaseIndex] : null;
    public float CurrentCooldownDuration => currentCooldownDuration;
    public bool IsInCustomState => currentState == BossState.Custom;
    public bool AutoPhaseChange => autoPhaseChange;
    public bool UseHPBasedPhaseChange => useHPBasedPhaseChange;
    /// <summary>True when there are no patterns to run; other components may control facing and attacks.</summary>
    public bool BypassPatternLogic => bypassPatternLogic;
    
    /// <summary>
    /// Components are resolved before the first phase check so that enemyStats can be filled in
    /// from GetComponent. The cooldown is read only after the phase is set, so it comes from the
    /// phase the boss actually starts in.
    /// </summary>
    private void Start()
    {
        InitializeComponents();
        UpdatePhaseBasedOnHP();
        // ValidatePhaseConfigurations runs inside InitializeComponents, so any negative phase
        // cooldown has already been clamped to 0 by this point.
        currentCooldownDuration = GetCurrentPhaseCooldown();
        isFirstPickOfPhase = true; // Reset first pick flag on start
        shouldPickFillerPattern = false; // Start with normal pattern
        // currentState starts as Ready. If initialState is also Ready, ChangeState returns early,
        // so no enter handler or state events fire for the first state.
        ChangeState(initialState);
    }
    
    /// <summary>
    /// While bypassed, the state timer, state handlers and HP-based phase checks are all skipped.
    /// The boss stays in its starting state.
    /// </summary>
    private void Update()
    {
        // If no patterns are configured, do not run pattern logic.
        // Other components are expected to handle attacking/facing when bypassed.
        if (bypassPatternLogic)
            return;

        // The state update runs before the phase check, so a phase change caused by this frame's
        // HP is seen by the pattern picker on the next frame, not this one.
        UpdateCurrentState();
        
        if (usePhaseSystem && useHPBasedPhaseChange)
        {
            UpdatePhaseBasedOnHP();
        }
    }
    
    private void InitializeComponents()
    {
        // Get enemy stats
        if (enemyStats == null)
        {
            enemyStats = GetComponent<EnemyStats>();
            if (enemyStats == null)
            {
                Debug.LogError("EnemyStats component not found on boss GameObject!");
            }
        }
        
        // Find player
        if (playerTransform == null)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null)
            {
                playerTransform = player.transform;
            }
            else
            {
                Debug.LogWarning("Player Transform not found! Distance-based pattern selection will not work.");
            }
        }
        
        // Collect all patterns on this GameObject
        CollectAvailablePatterns();

        // If the boss has no attack patterns at all, do not perform any pattern logic.
        // Other components (e.g. AI, facing, weapons) may handle behavior instead.
        if (availablePatterns.Count == 0)
        {
            // bypassPatternLogic is set only here. Patterns added later through RegisterPattern or
            // ReloadPatternsAndPhases do not clear it.
            bypassPatternLogic = true;
            Debug.Log($"AdvancedBossStateMachine on {gameObject.name}: no patterns configured; bypassing pattern logic (other components take control).");
        }
        else
        {
            bypassPatternLogic = false;
        }
        
        // Get face direction checker if enabled
        if (checkFacingDirection)
        {
            faceDirectionChecker = GetComponent<FaceDirectionChecker>();
            if (faceDirectionChecker == null)
            {
                Debug.LogWarning("checkFacingDirection is enabled but FaceDirectionChecker component not found on boss GameObject!");
            }
        }
        
        // Validate phase configurations
        ValidatePhaseConfigurations();
    }
    
    private void CollectAvailablePatterns()
    {
        availablePatterns.Clear();
        
        AdvancedBossPattern[] patterns = GetComponents<AdvancedBossPattern>();
        foreach (AdvancedBossPattern pattern in patterns)
        {
            availablePatterns.Add(pattern);
            // PatternName is the key for phase lists, recent history and ForcePattern(string), so
            // two components sharing a name are treated as the same pattern in those lookups.
            Debug.Log($"Registered pattern: {pattern.PatternName}");
        }
        
        Debug.Log($"Total patterns registered: {availablePatterns.Count}");
    }

    private void ValidatePhaseConfigurations()
    {
        if (phases.Length == 0)
        {
            Debug.LogWarning("No phases configured! Boss will use default cooldown.");
            return;
        }
        
        for (int i = 0; i < phases.Length; i++)
        {
            AdvancedBossState phase = phases[i];
            
            // Validate cooldown
            if (phase.phaseCooldown < 0)
            {
                Debug.LogError($"Phase {i} ({phase.phaseName}) has negative cooldown: {phase.phaseCooldown}s. Setting to 0.");
                // This writes into the shared phase object, so the clamped value persists and
                // GetCooldownForPhase returns it too.
                phase.phaseCooldown = 0f;
            }
            
            // Validate HP threshold
            if (phase.hpThreshold < 0 || phase.hpThreshold > 100)
            {
                // Out-of-range thresholds are only logged and kept as they are; the phase is still
                // used.
                Debug.LogError($"Phase {i} ({phase.phaseName}) has invalid HP threshold: {phase.hpThreshold}%. Must be 0-100.");
            }
            
            Debug.Log($"Phase {i}: {phase.phaseName} - HP Threshold: {phase.hpThreshold}%, Cooldown: {phase.phaseCooldown}s");
        }
    }
    
    /// <summary>
    /// Picks the phase from HP percentage. A manual phase set through SetPhase or
    /// AdvanceToNextPhase stays locked until the HP also satisfies that phase's IsActive.
    /// </summary>
    private void UpdatePhaseBasedOnHP()
    {
        if (enemyStats == null || phases.Length == 0) return;
        
        float currentHP = GetCurrentHPPercentage();
        
        // If phase was manually changed via SetPhase() or AdvanceToNextPhase(), check if we should resume HP-based phase changes
        // Resume HP-based changes if the current HP qualifies for the manually set phase
        if (phaseManuallyChanged)
        {
            // Check if current HP qualifies for the manually set phase
            if (currentPhaseIndex < phases.Length && phases[currentPhaseIndex].IsActive(currentHP))
            {
                // HP qualifies for manually set phase, resume HP-based phase changes
                phaseManuallyChanged = false;
                Debug.Log($"HP now qualifies for manually set phase {currentPhaseIndex}, resuming HP-based phase changes");
            }
            else
            {
                // HP doesn't qualify for manually set phase, keep it locked
                return;
            }
        }
        
        // Find the LOWEST threshold phase that is still active (for progression as HP decreases)
        int targetPhaseIndex = -1;
        // Among phases whose IsActive returns true, the one with the smallest hpThreshold wins.
        // Because the comparison is strict, a tie keeps the earlier index. For example, if phases
        // with thresholds 100, 60 and 30 report active as 100 and 60 at 50% HP, the 60 phase is
        // chosen.
        float lowestActiveThreshold = float.MaxValue;
        
        for (int i = 0; i < phases.Length; i++)
        {
            if (phases[i].IsActive(currentHP) && phases[i].hpThreshold < lowestActiveThreshold)
            {
                targetPhaseIndex = i;
                lowestActiveThreshold = phases[i].hpThreshold;
            }
        }
        
        // Change phase if needed (only if an active phase was found and it is different)
        if (targetPhaseIndex != -1 && targetPhaseIndex != currentPhaseIndex)
        {
            ChangePhase(targetPhaseIndex);
        }
    }
    
    /// <summary>
    /// Out-of-range indices are ignored. patternChoiceCounter and the recent history carry over
    /// into the new phase; only the first-pick and filler flags restart.
    /// </summary>
    private void ChangePhase(int newPhaseIndex)
    {
        if (newPhaseIndex < 0 || newPhaseIndex >= phases.Length) return;
        
        int previousPhaseIndex = currentPhaseIndex;
        currentPhaseIndex = newPhaseIndex;
        currentCooldownDuration = GetCurrentPhaseCooldown();
        
        // Reset first pick flag when phase changes
        isFirstPickOfPhase = true;
        shouldPickFillerPattern = false; // Reset to start with normal pattern after phase change
            
        // Notify listeners about phase change
        OnPhaseChanged?.Invoke(currentPhaseIndex);
            
        Debug.Log($"Boss Phase Changed: {previousPhaseIndex} -> {currentPhaseIndex} ({phases[currentPhaseIndex].phaseName}) - New Cooldown: {currentCooldownDuration}s, isFirstPickOfPhase = {isFirstPickOfPhase}");
    }
    
    private float GetCurrentHPPercentage()
    {
        // With no stats or a non-positive max, the boss reads as full health (100). Example: 250
        // of 1000 HP gives 25.
        if (enemyStats == null) return 100f;
        
        float currentHP = enemyStats.currentHealth;
        float maxHP = enemyStats.maxHealth;
        
        if (maxHP <= 0) return 100f;
        
        return (currentHP / maxHP) * 100f;
    }
    
    /// <summary>
    /// Falls back to defaultCooldownDuration only when there are no phases or the index is past the
    /// end. A phase cooldown of 0 is returned as is.
    /// </summary>
    private float GetCurrentPhaseCooldown()
    {
        if (phases.Length == 0 || currentPhaseIndex >= phases.Length)
        {
            Debug.Log($"No phases configured or invalid phase index, using default cooldown: {defaultCooldownDuration}s");
            return defaultCooldownDuration;
        }
        
        float phaseCooldown = phases[currentPhaseIndex].phaseCooldown;
        Debug.Log($"Using cooldown for phase {currentPhaseIndex} ({phases[currentPhaseIndex].phaseName}): {phaseCooldown}s");
        return phaseCooldown;
    }
    
    // Public methods for state management
    public void ChangeState(BossState newState)
    {
        if (currentState == newState) return;
        
        // The exit handler runs while currentState still holds the old state, so OnStateExited and
        // the matching Exit* method see the state being left.
        ExitCurrentState();
        
        previousState = currentState;
        currentState = newState;
        stateTimer = 0f;
        isStateComplete = false;
        
        // An enter handler may call ChangeState itself (ExecutePattern does when no pattern is
        // set). The events below then run after that nested change has completed, reading whatever
        // currentState is by then.
        EnterCurrentState();
        
        // Listeners are notified only after the enter handler has run, so they observe its side
        // effects, such as a pattern already started.
        OnStateChanged?.Invoke(currentState);
        OnStateEntered?.Invoke(currentState);
        
        Debug.Log($"Boss State Changed: {previousState} -> {currentState}");
    }
    
    private void EnterCurrentState()
    {
        switch (currentState)
        {
            case BossState.Ready:
                EnterReadyState();
                break;
            case BossState.ChoosePattern:
                EnterChoosePatternState();
                break;
            case BossState.ExecutePattern:
                EnterExecutePatternState();
                break;
            case BossState.Cooldown:
                EnterCooldownState();
                break;
            case BossState.Suspend:
                EnterSuspendState();
                break;
            case BossState.Death:
                EnterDeathState();
                break;
            case BossState.Custom:
                EnterCustomState();
                break;
        }
    }
    
    private void ExitCurrentState()
    {
        OnStateExited?.Invoke(currentState);
        
        switch (currentState)
        {
            case BossState.Ready:
                ExitReadyState();
                break;
            case BossState.ChoosePattern:
                ExitChoosePatternState();
                break;
            case BossState.ExecutePattern:
                ExitExecutePatternState();
                break;
            case BossState.Cooldown:
                ExitCooldownState();
                break;
            case BossState.Suspend:
                ExitSuspendState();
                break;
            case BossState.Death:
                ExitDeathState();
                break;
            case BossState.Custom:
                ExitCustomState();
                break;
        }
    }
    
    /// <summary>
    /// stateTimer is reset to 0 by ChangeState, so every duration check below measures time spent
    /// in the current state only.
    /// </summary>
    private void UpdateCurrentState()
    {
        stateTimer += Time.deltaTime;
        
        switch (currentState)
        {
            case BossState.Ready:
                UpdateReadyState();
                break;
            case BossState.ChoosePattern:
                UpdateChoosePatternState();
                break;
            case BossState.ExecutePattern:
                UpdateExecutePatternState();
                break;
            case BossState.Cooldown:
                UpdateCooldownState();
                break;
            case BossState.Suspend:
                UpdateSuspendState();
                break;
            case BossState.Death:
                UpdateDeathState();
                break;
            case BossState.Custom:
                UpdateCustomState();
                break;
        }
    }
    
    // State handlers
    private void EnterReadyState() 
    { 
        Debug.Log("Entering Ready State - Boss is preparing for next action"); 
    }
    
    private void UpdateReadyState()
    {
        if (stateTimer >= readyStateDuration)
        {
            isStateComplete = true;
            ChangeState(BossState.ChoosePattern);
        }
    }
    
    private void ExitReadyState() 
    { 
        Debug.Log("Exiting Ready State"); 
    }
    
    private void EnterChoosePatternState() 
    { 
        Debug.Log("Entering Choose Pattern State - Selecting next attack pattern"); 
    }
    
    private void UpdateChoosePatternState()
    {
        if (stateTimer >= patternSelectionDelay)
        {
            SelectNextPattern();
            isStateComplete = true;
            ChangeState(BossState.ExecutePattern);
        }
    }
    
    private void ExitChoosePatternState() 
    { 
        Debug.Log("Exiting Choose Pattern State"); 
    }
    
    /// <summary>
    /// Selection order is: Always First Pick (only on the first pick of a phase), then a due
    /// forced-trigger pattern, then a normal or filler pick by alternation with fallback. Each
    /// earlier step returns as soon as it finds a pattern.
    /// </summary>
    private void SelectNextPattern()
    {
        if (availablePatterns.Count == 0)
        {
            Debug.LogWarning("No patterns available!");
            // currentPattern is left unchanged here, so ExecutePattern may start whatever pattern
            // was set before.
            selectedPatternName = "NoPattern";
            return;
        }

        float playerDistance = GetPlayerDistance();
        // Selection runs in ChoosePattern, so the custom state is the one the boss came from.
        bool isInCustomState = previousState == BossState.Custom;

        // Check if current phase has filler patterns configured (needed for alternation logic)
        bool hasFillerPatterns = CurrentPhase != null && CurrentPhase.fillerPatterns != null && CurrentPhase.fillerPatterns.Length > 0;
        
        // Always First Pick patterns bypass ALL criteria - check them FIRST, before forced triggers
        // Only check for first pick of each phase
        if (isFirstPickOfPhase)
        {
            Debug.Log($"[AlwaysFirstPick] Checking for Always First Pick patterns (isFirstPickOfPhase = {isFirstPickOfPhase}, Phase: {currentPhaseIndex})");
            AdvancedBossPattern alwaysFirstPickPattern = GetAlwaysFirstPickPattern();
            if (alwaysFirstPickPattern != null)
            {
                selectedPatternName = alwaysFirstPickPattern.PatternName;
                currentPattern = alwaysFirstPickPattern;
                isFirstPickOfPhase = false; // No longer first pick
                
                // Update alternation state for next pick
                shouldPickFillerPattern = hasFillerPatterns; // Next pick will be filler if phase has filler patterns
                
                AddPatternToHistory(selectedPatternName);
                // The first-pick pattern counts toward forced-trigger cycles, unlike a forced
                // pick, which resets the counter.
                patternChoiceCounter++; // Still increment counter for forced patterns
                Debug.Log($"✅ Always First Pick pattern selected: {selectedPatternName} (bypasses all criteria including forced triggers, patternChoiceCounter now: {patternChoiceCounter})");
                return;
            }
            Debug.Log($"[AlwaysFirstPick] No Always First Pick pattern found for phase {currentPhaseIndex}");
        }
        else
        {
            Debug.Log($"[AlwaysFirstPick] Skipping Always First Pick check (isFirstPickOfPhase = {isFirstPickOfPhase})");
        }
        
        // After Always First Pick (or if not first pick), check for forced trigger patterns
        AdvancedBossPattern forcedPattern = GetForcedTriggerPattern();
        if (forcedPattern != null)
        {
            selectedPatternName = forcedPattern.PatternName;
            currentPattern = forcedPattern;
            
            // Reset counter when forced pattern is selected
            Debug.Log($"[ForcedTrigger] Resetting patternChoiceCounter from {patternChoiceCounter} to 0 after selecting forced pattern");
            // After a reset, a forced pattern whose required cycle count is 0 or less is due again
            // on the very next pick.
            patternChoiceCounter = 0;
            
            // Reset first pick flag for new phase after forced trigger
            isFirstPickOfPhase = false;
            
            // Update alternation state for next pick
            shouldPickFillerPattern = hasFillerPatterns; // Next pick will be filler if phase has filler patterns
            
            AddPatternToHistory(selectedPatternName);
            Debug.Log($"✅ Forced pattern selected: {selectedPatternName} (counter reset to 0)");
            return;
        }

        // Determine which category to pick from based on alternation (only if not first pick)
        bool shouldPickFiller = shouldPickFillerPattern && hasFillerPatterns;
        
        // Get eligible patterns from the appropriate category
        List<AdvancedBossPattern> eligiblePatterns = new List<AdvancedBossPattern>();
        List<AdvancedBossPattern> patternsToConsider;
        
        if (shouldPickFiller)
        {
            patternsToConsider = GetFillerPatternsAllowedByCurrentPhase();
            Debug.Log($"[FillerPattern] Selecting from filler patterns (shouldPickFillerPattern = {shouldPickFillerPattern})");
        }
        else
        {
            patternsToConsider = GetPatternsAllowedByCurrentPhase();
            Debug.Log($"[NormalPattern] Selecting from normal patterns (shouldPickFillerPattern = {shouldPickFillerPattern})");
        }
        
        foreach (AdvancedBossPattern pattern in patternsToConsider)
        {
            // Use the pattern's CanBeChosen method which checks both Always First Pick and choosable criteria
            // Note: Always First Pick patterns are handled above, but we check here too in case this is not first pick
            if (pattern.CanBeChosen(this, playerDistance, isInCustomState))
            {
                eligiblePatterns.Add(pattern);
            }
        }
        
        if (eligiblePatterns.Count == 0)
        {
            // If no eligible patterns in the preferred category, try the other category
            if (shouldPickFiller)
            {
                Debug.LogWarning("No eligible filler patterns found! Falling back to normal patterns.");
                patternsToConsider = GetPatternsAllowedByCurrentPhase();
                shouldPickFiller = false; // Update for next pick logic
            }
            else
            {
                Debug.LogWarning("No eligible normal patterns found! Falling back to filler patterns.");
                // If the phase has no fillers, patternsToConsider remains the normal list, and the
                // loop below simply rechecks it.
                if (hasFillerPatterns)
                {
                    patternsToConsider = GetFillerPatternsAllowedByCurrentPhase();
                    shouldPickFiller = true; // Update for next pick logic
                }
            }
            
            // Re-evaluate eligibility for the fallback category
            eligiblePatterns.Clear();
            foreach (AdvancedBossPattern pattern in patternsToConsider)
            {
                // Use the pattern's CanBeChosen method which checks both Always First Pick and choosable criteria
                if (pattern.CanBeChosen(this, playerDistance, isInCustomState))
                {
                    eligiblePatterns.Add(pattern);
                }
            }
            
            // Last resort: it ignores CanBeChosen and takes the first pattern of the fallback
            // list, or the first registered pattern if that list is empty. This path does not
            // increment patternChoiceCounter.
            if (eligiblePatterns.Count == 0)
            {
                Debug.LogWarning("No eligible patterns found in fallback category! Using first available pattern.");
                // Last resort: use first pattern from available list
                if (patternsToConsider.Count > 0)
                {
                    selectedPatternName = patternsToConsider[0].PatternName;
                    currentPattern = patternsToConsider[0];
                }
                else
                {
                    selectedPatternName = availablePatterns[0].PatternName;
                    currentPattern = availablePatterns[0];
                }
                
                // Reset first pick flag for new phase
                isFirstPickOfPhase = false;
                
                // Update alternation state for next pick
                shouldPickFillerPattern = hasFillerPatterns && !shouldPickFiller; // Next pick will be opposite category
                
                AddPatternToHistory(selectedPatternName);
                return;
            }
        }
        
        // Pick weighted random pattern with variety consideration
        AdvancedBossPattern selectedPattern;
        // Variety only matters with two or more eligible patterns. A single eligible pattern is
        // picked even if it was just used.
        if (usePatternVariety && eligiblePatterns.Count > 1)
        {
            selectedPattern = SelectPatternWithVariety(eligiblePatterns);
        }
        else
        {
            // Simple random selection when variety is disabled or only one pattern available
            int randomIndex = UnityEngine.Random.Range(0, eligiblePatterns.Count);
            selectedPattern = eligiblePatterns[randomIndex];
        }
        

        
        currentPattern = selectedPattern;
        selectedPatternName = currentPattern.PatternName;
        
        // Add pattern to history for variety tracking
        AddPatternToHistory(selectedPatternName);
        
        // Increment pattern choice counter only when a pattern is actually chosen
        patternChoiceCounter++;
        
        // Reset first pick flag for new phase (only if not first pick already reset above)
        isFirstPickOfPhase = false;
        
        // Update alternation state: toggle the category flag for next pick if phase has both types
        if (hasFillerPatterns)
        {
            shouldPickFillerPattern = !shouldPickFillerPattern;
        }
        else
        {
            shouldPickFillerPattern = false; // Only normal patterns available
        }
        
        string patternType = shouldPickFiller ? "Filler" : "Normal";
        Debug.Log($"{patternType} pattern selected: {selectedPatternName} (Eligible: {eligiblePatterns.Count}, Variety: {usePatternVariety}, patternChoiceCounter now: {patternChoiceCounter}, next will be {(shouldPickFillerPattern ? "Filler" : "Normal")})");
    }
    
    /// <summary>
    /// Returns a new list each time, so callers can modify it without touching availablePatterns.
    /// The order follows availablePatterns, not the order of names in the phase.
    /// </summary>
    private List<AdvancedBossPattern> GetPatternsAllowedByCurrentPhase()
    {
        List<AdvancedBossPattern> allowedPatterns = new List<AdvancedBossPattern>();
        
        // If phase system is disabled or no phases configured, return standard patterns
        if (!usePhaseSystem || CurrentPhase == null || CurrentPhase.availablePatterns == null)
        {
            return new List<AdvancedBossPattern>(availablePatterns);
        }
        
        // Filter patterns based on current phase's available pattern names
        foreach (AdvancedBossPattern pattern in availablePatterns)
        {
            foreach (string phasePatternName in CurrentPhase.availablePatterns)
            {
                if (pattern.PatternName == phasePatternName)
                {
                    allowedPatterns.Add(pattern);
                    break;
                }
            }
        }
        
        Debug.Log($"Phase {currentPhaseIndex} allows {allowedPatterns.Count} patterns: {string.Join(", ", CurrentPhase.availablePatterns)}");
        return allowedPatterns;
    }
    
    /// <summary>
    /// Unlike the normal list, a missing or empty filler list yields nothing rather than every
    /// pattern.
    /// </summary>
    private List<AdvancedBossPattern> GetFillerPatternsAllowedByCurrentPhase()
    {
        List<AdvancedBossPattern> fillerPatterns = new List<AdvancedBossPattern>();
        
        // If phase system is disabled or no phases configured, return empty list
        if (!usePhaseSystem || CurrentPhase == null || CurrentPhase.fillerPatterns == null || CurrentPhase.fillerPatterns.Length == 0)
        {
            return fillerPatterns;
        }
        
        // Filter patterns based on current phase's filler pattern names
        foreach (AdvancedBossPattern pattern in availablePatterns)
        {
            foreach (string fillerPatternName in CurrentPhase.fillerPatterns)
            {
                if (pattern.PatternName == fillerPatternName)
                {
                    fillerPatterns.Add(pattern);
                    break;
                }
            }
        }
        
        Debug.Log($"Phase {currentPhaseIndex} allows {fillerPatterns.Count} filler patterns: {string.Join(", ", CurrentPhase.fillerPatterns)}");
        return fillerPatterns;
    }
    
    /// <summary>
    /// Patterns are checked in registration order, and the first due one that passes its criteria
    /// wins. With several due patterns, later ones wait until a later pick.
    /// </summary>
    private AdvancedBossPattern GetForcedTriggerPattern()
    {
        float playerDistance = GetPlayerDistance();
        // Selection runs in ChoosePattern, so the custom state is the one the boss came from.
        bool isInCustomState = previousState == BossState.Custom;

        Debug.Log($"[ForcedTrigger] Checking forced triggers - patternChoiceCounter: {patternChoiceCounter}, playerDistance: {playerDistance:F2}, isInCustomState: {isInCustomState}");

        // Check patterns in current phase that are forced triggers
        List<AdvancedBossPattern> patternsToCheck = GetPatternsAllowedByCurrentPhase();

        foreach (AdvancedBossPattern pattern in patternsToCheck)
        {
            if (pattern.IsForcedTriggerPattern())
            {
                int requiredCycles = pattern.GetForcedTriggerCycled();
                Debug.Log($"[ForcedTrigger] Found forced pattern: {pattern.PatternName}, requiredCycles: {requiredCycles}, currentCounter: {patternChoiceCounter}");
                
                // Check if counter has reached the required cycle (counter >= requiredCycles)
                if (patternChoiceCounter >= requiredCycles)
                {
                    Debug.Log($"[ForcedTrigger] Pattern {pattern.PatternName} is due (counter {patternChoiceCounter} >= required {requiredCycles}), checking criteria...");
                    
                    // Check if pattern meets criteria (distance, custom state, can be chosen)
                    if (CheckForcedPatternCriteria(pattern, playerDistance, isInCustomState))
                    {
                        Debug.Log($"✅ Forced pattern {pattern.PatternName} meets all criteria and is due (cycle {requiredCycles}, counter was {patternChoiceCounter})");
                        return pattern;
                    }
                    else
                    {
                        Debug.LogWarning($"[ForcedTrigger] Pattern {pattern.PatternName} is due but failed other criteria - skipping");
                    }
                }
                else
                {
                    Debug.Log($"[ForcedTrigger] Pattern {pattern.PatternName} not yet due (counter {patternChoiceCounter} < required {requiredCycles})");
                }
            }
        }

        Debug.Log("[ForcedTrigger] No forced patterns are due and meet all criteria");
        return null;
    }
    
    /// <summary>
    /// Only patterns in the current phase's allowed list qualify. The scan over all patterns exists
    /// only to log a warning when such patterns are excluded by the phase.
    /// </summary>
    private AdvancedBossPattern GetAlwaysFirstPickPattern()
    {
        List<AdvancedBossPattern> patternsToCheck = GetPatternsAllowedByCurrentPhase();
        
        // Debug: Log all available patterns and their AlwaysFirstPick status
        Debug.Log($"[AlwaysFirstPick] Phase {currentPhaseIndex} has {patternsToCheck.Count} allowed patterns. Checking for AlwaysFirstPick...");
        
        // First, check ALL available patterns (not just ones in allowed list) for AlwaysFirstPick
        List<AdvancedBossPattern> allAlwaysFirstPickPatterns = new List<AdvancedBossPattern>();
        foreach (AdvancedBossPattern pattern in availablePatterns)
        {
            if (pattern.AlwaysFirstPick)
            {
                allAlwaysFirstPickPatterns.Add(pattern);
                Debug.Log($"[AlwaysFirstPick] Found pattern with AlwaysFirstPick: {pattern.PatternName} (in phase allowed list: {patternsToCheck.Contains(pattern)})");
            }
        }
        
        // Filter to only those in allowed patterns for this phase
        List<AdvancedBossPattern> alwaysFirstPickPatterns = new List<AdvancedBossPattern>();
        foreach (AdvancedBossPattern pattern in patternsToCheck)
        {
            if (pattern.AlwaysFirstPick)
            {
                // Check TriggerOnlyOnce - if pattern has TriggerOnlyOnce and has already been triggered, skip it
                if (pattern.TriggerOnlyOnce && pattern.HasBeenTriggered)
                {
                    Debug.Log($"[AlwaysFirstPick] Pattern {pattern.PatternName} has AlwaysFirstPick but has already been triggered (Trigger Only Once is enabled) - skipping");
                    continue;
                }
                
                alwaysFirstPickPatterns.Add(pattern);
                Debug.Log($"[AlwaysFirstPick] Pattern {pattern.PatternName} is in phase allowed list and has AlwaysFirstPick = true");
            }
        }
        
        // If patterns with AlwaysFirstPick exist but aren't in allowed list, log a warning
        if (alwaysFirstPickPatterns.Count == 0)
        {
            if (allAlwaysFirstPickPatterns.Count > 0)
            {
                Debug.LogWarning($"[AlwaysFirstPick] Found {allAlwaysFirstPickPatterns.Count} pattern(s) with AlwaysFirstPick, but none are in the current phase's allowed patterns list!");
                Debug.LogWarning($"[AlwaysFirstPick] Phase {currentPhaseIndex} allowed patterns: {string.Join(", ", CurrentPhase?.availablePatterns ?? new string[0])}");
            }
            else
            {
                Debug.Log($"[AlwaysFirstPick] No Always First Pick patterns found in current phase (and no AlwaysFirstPick patterns exist at all)");
            }
            return null;
        }
        
        // If multiple patterns have AlwaysFirstPick, randomly select one
        if (alwaysFirstPickPatterns.Count > 1)
        {
            int randomIndex = UnityEngine.Random.Range(0, alwaysFirstPickPatterns.Count);
            Debug.Log($"[AlwaysFirstPick] Multiple Always First Pick patterns found ({alwaysFirstPickPatterns.Count}), randomly selected: {alwaysFirstPickPatterns[randomIndex].PatternName}");
            return alwaysFirstPickPatterns[randomIndex];
        }
        
        Debug.Log($"[AlwaysFirstPick] Always First Pick pattern found: {alwaysFirstPickPatterns[0].PatternName}");
        return alwaysFirstPickPatterns[0];
    }

    /// <summary>
    /// Forced patterns are checked here instead of through CanBeChosen. Only trigger-once, distance
    /// and custom-state rules apply.
    /// </summary>
    private bool CheckForcedPatternCriteria(AdvancedBossPattern pattern, float playerDistance, bool isInCustomState)
    {
        PatternChooseCriteria criteria = pattern.GetChooseCriteria();
        
        Debug.Log($"[ForcedTrigger] Checking criteria for {pattern.PatternName}: distance={playerDistance:F2}, isInCustomState={isInCustomState}");
        
        // Check if pattern can only be triggered once and has already been triggered
        if (pattern.TriggerOnlyOnce && pattern.HasBeenTriggered)
        {
            Debug.LogWarning($"[ForcedTrigger] Pattern {pattern.PatternName} cannot be chosen - it has already been triggered (Trigger Only Once is enabled)");
            return false;
        }
        
        // Check distance criteria
        if (criteria.useDistanceCriteria)
        {
            bool distanceMet = false;
            // Comparisons are strict, so a distance exactly equal to the threshold fails both
            // GreaterThan and LessThan.
            switch (criteria.distanceComparison)
            {
                case DistanceComparison.GreaterThan:
                    distanceMet = playerDistance > criteria.distanceThreshold;
                    break;
                case DistanceComparison.LessThan:
                    distanceMet = playerDistance < criteria.distanceThreshold;
                    break;
            }
            
            if (!distanceMet)
            {
                Debug.LogWarning($"[ForcedTrigger] Pattern {pattern.PatternName} failed distance criteria: {playerDistance:F2} vs {criteria.distanceThreshold} ({criteria.distanceComparison})");
                return false;
            }
            else
            {
                Debug.Log($"[ForcedTrigger] Pattern {pattern.PatternName} passed distance criteria: {playerDistance:F2} vs {criteria.distanceThreshold} ({criteria.distanceComparison})");
            }
        }
        else
        {
            Debug.Log($"[ForcedTrigger] Pattern {pattern.PatternName} has no distance criteria");
        }

        // Check custom state criteria
        if (criteria.useCustomStateCriteria)
        {
            if (isInCustomState != criteria.requireCustomState)
            {
                Debug.LogWarning($"[ForcedTrigger] Pattern {pattern.PatternName} failed custom state criteria: inCustom={isInCustomState}, requireCustom={criteria.requireCustomState}");
                return false;
            }
            else
            {
                Debug.Log($"[ForcedTrigger] Pattern {pattern.PatternName} passed custom state criteria: inCustom={isInCustomState}, requireCustom={criteria.requireCustomState}");
            }
        }
        else
        {
            Debug.Log($"[ForcedTrigger] Pattern {pattern.PatternName} has no custom state criteria");
        }

        // Forced triggers must ALWAYS trigger if they meet the criteria
        // They are forced regardless of density percentage, so we skip density check entirely
        // Density is NEVER used in forced trigger pattern checks - forced patterns always trigger when criteria are met

        Debug.Log($"[ForcedTrigger] Pattern {pattern.PatternName} passed all criteria checks");
        return true;
    }
    
    /// <summary>
    /// With no player found this returns 0. LessThan criteria with a positive threshold then pass,
    /// and GreaterThan criteria fail.
    /// </summary>
    private float GetPlayerDistance()
    {
        if (playerTransform == null) return 0f;
        return Vector3.Distance(transform.position, playerTransform.position);
    }
    
    /// <summary>
    /// Select a pattern with variety consideration - avoids recently used patterns when possible
    /// </summary>
    /// <param name="eligiblePatterns">List of patterns that meet all criteria</param>
    /// <returns>Selected pattern with variety consideration</returns>
    private AdvancedBossPattern SelectPatternWithVariety(List<AdvancedBossPattern> eligiblePatterns)
    {
        // First, try to find patterns that haven't been used recently
        List<AdvancedBossPattern> nonRecentPatterns = new List<AdvancedBossPattern>();
        
        foreach (AdvancedBossPattern pattern in eligiblePatterns)
        {
            if (!IsPatternInRecentHistory(pattern.PatternName))
            {
                nonRecentPatterns.Add(pattern);
            }
        }
        
        // If we have non-recent patterns, select randomly from them
        if (nonRecentPatterns.Count > 0)
        {
            int randomIndex = UnityEngine.Random.Range(0, nonRecentPatterns.Count);
            Debug.Log($"Pattern variety: Selected from {nonRecentPatterns.Count} non-recent patterns (avoiding {recentPatternHistory.Count} recent patterns)");
            return nonRecentPatterns[randomIndex];
        }
        
        // If no non-recent patterns available, check if we should fall back to recent patterns
        if (allowFallbackToRecentPatterns)
        {
            int randomIndex = UnityEngine.Random.Range(0, eligiblePatterns.Count);
            Debug.Log($"Pattern variety: No non-recent patterns available, falling back to random selection from {eligiblePatterns.Count} patterns");
            return eligiblePatterns[randomIndex];
        }
        
        // If no fallback allowed, clear history and select randomly
        Debug.Log("Pattern variety: No non-recent patterns and fallback disabled, clearing history and selecting randomly");
        // Clearing here means the next picks treat every pattern as fresh again.
        ClearPatternHistory();
        
        int fallbackIndex = UnityEngine.Random.Range(0, eligiblePatterns.Count);
        return eligiblePatterns[fallbackIndex];
    }
    
    /// <summary>
    /// Add a pattern to the recent history for variety tracking
    /// </summary>
    /// <param name="patternName">Name of the pattern to add</param>
    private void AddPatternToHistory(string patternName)
    {
        if (!usePatternVariety) return;
        
        // Add to history queue
        recentPatternHistory.Enqueue(patternName);
        
        // Remove oldest pattern if we exceed the history size
        while (recentPatternHistory.Count > patternHistorySize)
        {
            recentPatternHistory.Dequeue();
        }
        
        Debug.Log($"Pattern history updated: {string.Join(" -> ", recentPatternHistory)} (Size: {recentPatternHistory.Count}/{patternHistorySize})");
    }
    
    /// <summary>
    /// Check if a pattern is in the recent history
    /// </summary>
    /// <param name="patternName">Name of the pattern to check</param>
    /// <returns>True if pattern is in recent history</returns>
    private bool IsPatternInRecentHistory(string patternName)
    {
        return recentPatternHistory.Contains(patternName);
    }
    
    /// <summary>
    /// Clear the pattern selection history
    /// </summary>
    private void ClearPatternHistory()
    {
        recentPatternHistory.Clear();
        Debug.Log("Pattern history cleared");
    }
    
    /// <summary>
    /// Pattern events are subscribed here and removed in ExitExecutePatternState. Each Execute
    /// entry must be paired with an exit, or the handlers would be added twice.
    /// </summary>
    private void EnterExecutePatternState() 
    { 
        Debug.Log("Entering Execute Pattern State - Executing selected pattern");
        
        // Update facing direction if enabled
        if (checkFacingDirection && faceDirectionChecker != null)
        {
            faceDirectionChecker.CheckAndUpdateFacing();
        }
        
        if (currentPattern != null)
        {
            // Subscribe to pattern events
            currentPattern.OnPatternStarted += OnPatternStarted;
            currentPattern.OnPatternCompleted += OnPatternCompleted;
            currentPattern.OnPatternInterrupted += OnPatternInterrupted;
            
            currentPattern.StartPattern();
        }
        else
        {
            Debug.LogError("No pattern selected for execution!");
            // The nested state change runs the Ready enter handler before the outer ChangeState
            // sends its events.
            ChangeState(BossState.Ready);
        }
    }
    
    private void UpdateExecutePatternState()
    {
        // Pattern execution is handled by the pattern itself
        // The pattern will call OnPatternCompleted when finished
    }
    
    private void ExitExecutePatternState()
    {
        Debug.Log("Exiting Execute Pattern State");
        
        // Unsubscribe from pattern events
        if (currentPattern != null)
        {
            currentPattern.OnPatternStarted -= OnPatternStarted;
            currentPattern.OnPatternCompleted -= OnPatternCompleted;
            currentPattern.OnPatternInterrupted -= OnPatternInterrupted;
            
            // Stop pattern if still running
            if (currentPattern.IsPatternRunning)
            {
                currentPattern.StopPattern();
            }
        }
    }
    
    private void OnPatternStarted(string patternName)
    {
        Debug.Log($"Pattern started: {patternName}");
        OnPatternSelected?.Invoke(patternName);
    }
    
    /// <summary>
    /// Reached only while subscribed, that is, for a pattern started from ExecutePattern.
    /// </summary>
    private void OnPatternCompleted(string patternName)
    {
        Debug.Log($"Pattern completed: {patternName}");
        isStateComplete = true;
        // ForcePattern can leave previousState as Suspend, so a completion after that returns the
        // boss to Suspend instead of entering cooldown.
        if(previousState == BossState.Suspend)
        {
            ChangeState(BossState.Suspend);
            return;
        }
        // Only proceed to cooldown if not transitioning to a different state
        ChangeState(BossState.Cooldown);
    }
    
    private void OnPatternInterrupted(string patternName)
    {
        Debug.Log($"Pattern interrupted: {patternName}");
    }
    
    private bool IsPatternComplete()
    {
        return currentPattern != null && currentPattern.IsPatternComplete;
    }
    
    private void EnterCooldownState() 
    { 
        Debug.Log($"Entering Cooldown State - Waiting {currentCooldownDuration} seconds"); 
    }
    
    private void UpdateCooldownState()
    {
        // The cooldown length comes from currentCooldownDuration, which is updated on phase
        // change. A phase change in the middle of a cooldown applies to the remaining wait.
        if (stateTimer >= currentCooldownDuration)
        {
            isStateComplete = true;
            ChangeState(BossState.Ready);
        }
    }
    
    private void ExitCooldownState() 
    { 
        Debug.Log("Exiting Cooldown State"); 
    }
    
    private void EnterSuspendState() 
    { 
        Debug.Log("Entering Suspend State - Boss is temporarily suspended"); 
    }
    
    private void UpdateSuspendState()
    {
    }
    
    private void ExitSuspendState() 
    { 
        Debug.Log("Exiting Suspend State"); 
    }
    
    private void EnterDeathState() 
    { 
        Debug.Log("Entering Death State - Boss has been defeated"); 
        OnBossDeath?.Invoke();
    }
    
    private void UpdateDeathState()
    {
        // Death state is typically permanent
    }
    
    private void ExitDeathState() 
    { 
        Debug.Log("Exiting Death State"); 
    }
    
    private void EnterCustomState() 
    { 
        Debug.Log("Entering Custom State - Boss is in a custom state"); 
    }
    
    private void UpdateCustomState()
    {
    }
    
    private void ExitCustomState() 
    { 
        Debug.Log("Exiting Custom State"); 
    }
    
    // Public methods for external control
    public void Resume() 
    {
        // Only valid from Suspend. From any other state this call does nothing.
        if (currentState == BossState.Suspend) 
        {
            ChangeState(BossState.Ready);
        }
    }
    
    public void Suspend() 
    {
        // Death cannot be left through Suspend, but ChangeState and Resume do not check for Death
        // themselves.
        if (currentState != BossState.Death) 
        {
            ChangeState(BossState.Suspend);
        }
    }
    
    public void ForceDeath() 
    {
        // OnBossDeath fires once per entry. Calling this again while already dead is a no-op
        // because ChangeState ignores a repeat of the current state.
        ChangeState(BossState.Death);
    }
    
    /// <summary>
    /// Force the boss to trigger a specific attack state by name
    /// </summary>
    /// <param name="patternName">Name of the attack state/pattern to force</param>
    public void ForcePattern(string patternName)
    {
        // Matches on the first pattern with this exact name, including patterns outside the
        // current phase.
        AdvancedBossPattern pattern = availablePatterns.Find(p => p.PatternName == patternName);
        if (pattern == null)
        {
            Debug.LogError($"Pattern '{patternName}' not found!");
            return;
        }
        
        ForcePattern(pattern);
    }
    
    /// <summary>
    /// Force the boss to trigger a specific attack pattern instance
    /// </summary>
    /// <param name="pattern">The attack pattern instance to force</param>
    public void ForcePattern(AdvancedBossPattern pattern)
    {
        if (pattern == null)
        {
            Debug.LogError("Cannot force null pattern!");
            return;
        }
        
        // Store current state before forcing
        BossState stateBeforeForcing = currentState;
        
        // Stop current pattern if running
        if (currentPattern != null && currentPattern.IsPatternRunning)
        {
            currentPattern.StopPattern();
        }
        
        // Set the pattern
        currentPattern = pattern;
        selectedPatternName = pattern.PatternName;
        
        Debug.Log($"Forcing pattern: {selectedPatternName} (Current State: {currentState})");
        
        // Start the pattern without changing state
        pattern.StartPattern();
        
        // Store previous state for proper transition after completion
        if (stateBeforeForcing != BossState.ExecutePattern)
        {
            previousState = stateBeforeForcing;
        }
    }
    
    /// <summary>
    /// Force the boss to trigger an attack by index
    /// </summary>
    /// <param name="patternIndex">Index of the attack state to force</param>
    public void ForcePatternByIndex(int patternIndex)
    {
        if (patternIndex < 0 || patternIndex >= availablePatterns.Count)
        {
            Debug.LogError($"Pattern index {patternIndex} is out of range!");
            return;
        }
        
        ForcePattern(availablePatterns[patternIndex]);
    }
    
    /// <summary>
    /// Stop the current forced pattern and return to normal state flow
    /// </summary>
    public void StopForcedPattern()
    {
        if (currentPattern != null && currentPattern.IsPatternRunning)
        {
            Debug.Log($"Stopping forced pattern: {currentPattern.PatternName}");
            if (currentState == BossState.ExecutePattern)
            {
                // Leaving ExecutePattern unsubscribes and stops the running pattern
                ChangeState(BossState.Cooldown);
            }
            else
            {
                currentPattern.StopPattern();
            }
            // currentPattern is cleared only if the pattern was running. A finished pattern stays
            // referenced.
            currentPattern = null;
            selectedPatternName = null;
        }
    }
    
    /// <summary>
    /// Check if a pattern is currently being forced/executed outside normal state machine
    /// </summary>
    public bool IsForcedPatternRunning()
    {
        return currentPattern != null && currentPattern.IsPatternRunning;
    }
    
    // Phase management methods
    public void SetPhase(int phaseIndex)
    {
        if (phaseIndex >= 0 && phaseIndex < phases.Length)
        {
           
            phaseManuallyChanged = true;

            ChangePhase(phaseIndex);
        }
    }
    
    /// <summary>
    /// Advance to the next phase (current phase index + 1) without requiring HP thresholds
    /// </summary>
    public void AdvanceToNextPhase()
    {
        if (!usePhaseSystem)
        {
            Debug.LogWarning("Phase system is disabled. Cannot advance phase.");
            return;
        }
        
        if (phases.Length == 0)
        {
            Debug.LogWarning("No phases configured. Cannot advance phase.");
            return;
        }
        
        int nextPhaseIndex = currentPhaseIndex + 1;
        
        if (nextPhaseIndex < phases.Length)
        {
            int previousPhase = currentPhaseIndex;
            
            // Mark as manual override to prevent HP-based system from reverting
            phaseManuallyChanged = true;
            
            ChangePhase(nextPhaseIndex);
            Debug.Log($"Phase advanced manually: {previousPhase} -> {currentPhaseIndex} ({phases[currentPhaseIndex].phaseName})");
        }
        else
        {
            Debug.Log($"Boss is already at the final phase ({currentPhaseIndex}). Cannot advance further.");
        }
    }
    
    public AdvancedBossState GetPhase(int phaseIndex)
    {
        if (phaseIndex >= 0 && phaseIndex < phases.Length)
        {
            return phases[phaseIndex];
        }
        return null;
    }
    
    public string[] GetAvailablePatternsForCurrentPhase()
    {
        // This returns the phase's own array, not a copy.
        return CurrentPhase != null ? CurrentPhase.availablePatterns : new string[0];
    }
    
    public float GetCooldownForPhase(int phaseIndex)
    {
        if (phaseIndex >= 0 && phaseIndex < phases.Length)
        {
            return phases[phaseIndex].phaseCooldown;
        }
        return defaultCooldownDuration;
    }
    
    // Pattern management methods
    public void RegisterPattern(AdvancedBossPattern pattern)
    {
        // Duplicates are ignored by reference, so two components sharing a name can both be
        // registered.
        if (pattern != null && !availablePatterns.Contains(pattern))
        {
            availablePatterns.Add(pattern);
            Debug.Log($"Registered pattern: {pattern.PatternName}");
        }
    }
    
    public void UnregisterPattern(AdvancedBossPattern pattern)
    {
        if (availablePatterns.Contains(pattern))
        {
            availablePatterns.Remove(pattern);
            Debug.Log($"Unregistered pattern: {pattern.PatternName}");
        }
    }
    
    public List<AdvancedBossPattern> GetAvailablePatterns()
    {
        // This is a copy, so callers cannot change the registered set through it.
        return new List<AdvancedBossPattern>(availablePatterns);
    }
    
    public AdvancedBossPattern GetCurrentPattern()
    {
        return currentPattern;
    }
    
    /// <summary>
    /// Enable or disable pattern variety system
    /// </summary>
    /// <param name="enabled">True to enable pattern variety, false to disable</param>
    public void SetPatternVariety(bool enabled)
    {
        usePatternVariety = enabled;
        Debug.Log($"Pattern variety {(enabled ? "enabled" : "disabled")}");
    }
    
    /// <summary>
    /// Check if pattern variety is currently enabled
    /// </summary>
    /// <returns>True if pattern variety is enabled</returns>
    public bool IsPatternVarietyEnabled()
    {
        return usePatternVariety;
    }
    
    /// <summary>
    /// Set the pattern history size for variety tracking
    /// </summary>
    /// <param name="size">Number of recent patterns to avoid (1-10)</param>
    public void SetPatternHistorySize(int size)
    {
        // Kept to the same 1 to 10 range as the inspector slider. Older entries are dropped first.
        patternHistorySize = Mathf.Clamp(size, 1, 10);
        
        // Trim current history if it's larger than new size
        while (recentPatternHistory.Count > patternHistorySize)
        {
            recentPatternHistory.Dequeue();
        }
        
        Debug.Log($"Pattern history size set to {patternHistorySize}");
    }
    
    /// <summary>
    /// Get the current pattern history size
    /// </summary>
    /// <returns>Current pattern history size</returns>
    public int GetPatternHistorySize()
    {
        return patternHistorySize;
    }
    
    /// <summary>
    /// Get the current pattern history
    /// </summary>
    /// <returns>Array of recently used pattern names</returns>
    public string[] GetRecentPatternHistory()
    {
        return recentPatternHistory.ToArray();
    }
    
    /// <summary>
    /// Enable or disable fallback to recent patterns when no others are available
    /// </summary>
    /// <param name="allow">True to allow fallback, false to disable</param>
    public void SetAllowFallbackToRecentPatterns(bool allow)
    {
        allowFallbackToRecentPatterns = allow;
        Debug.Log($"Fallback to recent patterns {(allow ? "enabled" : "disabled")}");
    }
    
    /// <summary>
    /// Check if fallback to recent patterns is allowed
    /// </summary>
    /// <returns>True if fallback is allowed</returns>
    public bool IsAllowFallbackToRecentPatterns()
    {
        return allowFallbackToRecentPatterns;
    }
    
    /// <summary>
    /// Clear the pattern history (public wrapper)
    /// </summary>
    [ContextMenu("Clear Pattern History")]
    public void ClearPatternHistoryPublic()
    {
        ClearPatternHistory();
    }
    
    /// <summary>
    /// Reload patterns and phases - useful when patterns change
    /// </summary>
    [ContextMenu("Reload Patterns and Phases")]
    public void ReloadPatternsAndPhases()
    {
        Debug.Log("🔄 Reloading boss patterns and phases...");
        
        // Reload patterns
        CollectAvailablePatterns();
        
        // Revalidate phase configurations
        ValidatePhaseConfigurations();
        
        Debug.Log("✅ Reload complete!");
    }
    
    // Utility methods
    public void LogCurrentState()
    {
        Debug.Log($"Current Boss State: {currentState}, Timer: {stateTimer:F2}, Phase: {currentPhaseIndex}");
    }
    
    public void LogPhaseInfo()
    {
        if (CurrentPhase != null)
        {
            Debug.Log($"Current Phase: {CurrentPhase.phaseName}, HP Threshold: {CurrentPhase.hpThreshold}%, Cooldown: {CurrentPhase.phaseCooldown}s");
        }
        else
        {
            Debug.Log("No phases configured");
        }
    }
    
    public void LogPatternInfo()
    {
        Debug.Log($"Available Patterns: {availablePatterns.Count}");
        foreach (AdvancedBossPattern pattern in availablePatterns)
        {
            Debug.Log($"- {pattern.PatternName}");
        }
        
        if (currentPattern != null)
        {
            Debug.Log($"Current Pattern: {currentPattern.PatternName}");
        }
        else
        {
            Debug.Log("No current pattern");
        }
    }
    
    /// <summary>
    /// Log detailed information about pattern variety and history
    /// </summary>
    public void LogPatternVarietyInfo()
    {
        Debug.Log($"=== Pattern Variety Info ===");
        Debug.Log($"Variety Enabled: {usePatternVariety}");
        Debug.Log($"History Size: {patternHistorySize}");
        Debug.Log($"Allow Fallback: {allowFallbackToRecentPatterns}");
        Debug.Log($"Current History ({recentPatternHistory.Count}): {string.Join(" -> ", recentPatternHistory)}");
        
        if (usePatternVariety && availablePatterns.Count > 0)
        {
            List<string> avoidedPatterns = new List<string>();
            foreach (AdvancedBossPattern pattern in availablePatterns)
            {
                if (IsPatternInRecentHistory(pattern.PatternName))
                {
                    avoidedPatterns.Add(pattern.PatternName);
                }
            }
            
            if (avoidedPatterns.Count > 0)
            {
                Debug.Log($"Currently Avoided Patterns: {string.Join(", ", avoidedPatterns)}");
            }
            else
            {
                Debug.Log("No patterns currently avoided");
            }
        }
    }
    
    // Custom state transition methods
    public bool CanTransitionFromCustomState(BossState targetState)
    {
        // This only reports the rule. ChangeState does not call it, so other transitions out of
        // Custom still go through.
        return targetState == BossState.Suspend || targetState == BossState.Death;
    }
    
    
}
