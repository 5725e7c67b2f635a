/*
 * Connects an AnimatorSoundTrigger and an Animator, clears the trigger's rules and installs five
 * rules that play clips based on Animator parameters. It also logs the trigger's three events.
 * Start finds missing references on the same GameObject, subscribes the handlers, installs the
 * rules and can start the demo. Update then steps the demo every demoUpdateInterval seconds,
 * writing Speed, IsJumping, IsAttacking and Health from a ten-second script so that rule
 * conditions switch on and off. Public and context-menu methods pass manual trigger, stop and
 * query calls on to the trigger, and OnDestroy removes the handlers Start added.
 */
using UnityEngine;

/// <summary>
/// Example script showing how to use the AnimatorSoundTrigger component.
/// This demonstrates setting up sound rules and controlling an Animator.
/// </summary>
public class AnimatorSoundExample : MonoBehaviour
{
    [Header("Example Configuration")]
    [SerializeField] private AnimatorSoundTrigger soundTrigger;
    [SerializeField] private Animator animator;
    
    [Header("Example Sounds")]
    [SerializeField] private AudioClip walkingSound;
    [SerializeField] private AudioClip jumpingSound;
    [SerializeField] private AudioClip attackSound;
    [SerializeField] private AudioClip idleAmbientSound;
    [SerializeField] private AudioClip healthLowSound;
    
    [Header("Demo Controls")]
    [SerializeField] private bool enableDemoMode = false;
    /// <summary>
    /// Kept at no less than 0.1 seconds by OnValidate and SetDemoUpdateInterval.
    /// </summary>
    [SerializeField] private float demoUpdateInterval = 1f;
    
    /// <summary>
    /// Time.time of the last demo step, or of StartDemo if no step has run yet; Update measures the
    /// interval from it.
    /// </summary>
    private float lastDemoUpdate = 0f;
    /// <summary>
    /// Update needs both this flag and enableDemoMode to be true, so StartDemo alone drives no
    /// parameters while enableDemoMode is false.
    /// </summary>
    private bool isDemoRunning = false;
    
    private void Start()
    {
        // Get components if not assigned
        if (soundTrigger == null)
        {
            // GetComponent gives null if the component is absent; every later use of soundTrigger
            // and animator checks for null first.
            soundTrigger = GetComponent<AnimatorSoundTrigger>();
        }
        
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }
        
        // Set up events
        if (soundTrigger != null)
        {
            // Subscribed only when a trigger was found; OnDestroy removes these same three
            // handlers under the same check.
            soundTrigger.OnSoundTriggered += OnSoundTriggered;
            soundTrigger.OnSoundStopped += OnSoundStopped;
            soundTrigger.OnRuleMatched += OnRuleMatched;
        }
        
        // Set up example rules
        SetupExampleRules();
        
        // Start demo mode if enabled
        if (enableDemoMode)
        {
            StartDemo();
        }
    }
    
    private void Update()
    {
        // Handle demo mode
        if (enableDemoMode && isDemoRunning && Time.time - lastDemoUpdate >= demoUpdateInterval)
        {
            // Example: with an interval of 1 and lastDemoUpdate at 3.0, a frame at Time.time 4.0
            // gives 1.0 >= 1, so a step runs and resets the timer.
            UpdateDemoParameters();
        }
    }
    
    /// <summary>
    /// Sets up example sound rules for demonstration
    /// </summary>
    private void SetupExampleRules()
    {
        // If either reference is missing, no rules are removed or added and the trigger keeps
        // whatever rules it already had.
        if (soundTrigger == null || animator == null)
        {
            return;
        }
        
        // Clear existing rules
        var existingRules = soundTrigger.GetSoundRules();
        // Each rule the trigger reports is passed to RemoveSoundRule by its name before the five
        // rules below are added.
        foreach (var rule in existingRules)
        {
            soundTrigger.RemoveSoundRule(rule.ruleName);
        }
        
        // Walking sound rule
        var walkingRule = new AnimatorSoundTrigger.SoundTriggerRule
        {
            ruleName = "Walking Sound",
            enabled = true,
            priority = 1,
            soundClip = walkingSound,
            soundCategory = AudioEnums.SoundCategory.SFX,
            volume = 0.8f,
            loop = true,
            playOnEnter = true,
            stopOnExit = true,
            conditions = new AnimatorSoundTrigger.ParameterCondition[]
            {
                new AnimatorSoundTrigger.ParameterCondition
                {
                    // The test is strictly greater than zero, so Speed 0 fails here but passes the
                    // idle rule's Equals 0 test; the two rules split on Speed.
                    parameterName = "Speed",
                    parameterType = AnimatorSoundTrigger.ParameterCondition.ParameterType.Float,
                    comparisonType = AnimatorSoundTrigger.ParameterCondition.ComparisonType.GreaterThan,
                    floatValue = 0f
                }
            }
        };
        
        // Jumping sound rule
        var jumpingRule = new AnimatorSoundTrigger.SoundTriggerRule
        {
            ruleName = "Jumping Sound",
            enabled = true,
            priority = 2,
            soundClip = jumpingSound,
            soundCategory = AudioEnums.SoundCategory.SFX,
            volume = 1f,
            loop = false,
            playOnEnter = true,
            stopOnExit = false,
            oneShot = true,
            conditions = new AnimatorSoundTrigger.ParameterCondition[]
            {
                new AnimatorSoundTrigger.ParameterCondition
                {
                    // One-shot and not stopped on exit, so the clip can finish after IsJumping
                    // turns false again.
                    parameterName = "IsJumping",
                    parameterType = AnimatorSoundTrigger.ParameterCondition.ParameterType.Bool,
                    comparisonType = AnimatorSoundTrigger.ParameterCondition.ComparisonType.Equals,
                    boolValue = true
                }
            }
        };
        
        // Attack sound rule
        var attackRule = new AnimatorSoundTrigger.SoundTriggerRule
        {
            ruleName = "Attack Sound",
            enabled = true,
            priority = 3,
            soundClip = attackSound,
            soundCategory = AudioEnums.SoundCategory.SFX,
            volume = 1f,
            loop = false,
            playOnEnter = true,
            stopOnExit = false,
            oneShot = true,
            interruptPrevious = true,
            conditions = new AnimatorSoundTrigger.ParameterCondition[]
            {
                new AnimatorSoundTrigger.ParameterCondition
                {
                    // This is the only example rule that sets interruptPrevious.
                    parameterName = "IsAttacking",
                    parameterType = AnimatorSoundTrigger.ParameterCondition.ParameterType.Bool,
                    comparisonType = AnimatorSoundTrigger.ParameterCondition.ComparisonType.Equals,
                    boolValue = true
                }
            }
        };
        
        // Idle ambient rule
        var idleRule = new AnimatorSoundTrigger.SoundTriggerRule
        {
            ruleName = "Idle Ambient",
            enabled = true,
            priority = 0,
            soundClip = idleAmbientSound,
            soundCategory = AudioEnums.SoundCategory.BGM,
            volume = 0.3f,
            loop = true,
            playOnEnter = true,
            stopOnExit = true,
            conditions = new AnimatorSoundTrigger.ParameterCondition[]
            {
                new AnimatorSoundTrigger.ParameterCondition
                {
                    // The float is compared for exact equality with 0; the demo always writes the
                    // literal 0f, which matches.
                    parameterName = "Speed",
                    parameterType = AnimatorSoundTrigger.ParameterCondition.ParameterType.Float,
                    comparisonType = AnimatorSoundTrigger.ParameterCondition.ComparisonType.Equals,
                    floatValue = 0f
                }
            }
        };
        
        // Health low rule
        var healthLowRule = new AnimatorSoundTrigger.SoundTriggerRule
        {
            ruleName = "Health Low",
            enabled = true,
            priority = 4, // Higher priority than other rules
            soundClip = healthLowSound,
            soundCategory = AudioEnums.SoundCategory.SFX,
            volume = 0.6f,
            loop = true,
            playOnEnter = true,
            stopOnExit = true,
            conditions = new AnimatorSoundTrigger.ParameterCondition[]
            {
                new AnimatorSoundTrigger.ParameterCondition
                {
                    // The demo writes 20 from 6 to 8 seconds into each cycle, which is below 25
                    // and matches; at every other time it writes 100, which fails.
                    parameterName = "Health",
                    parameterType = AnimatorSoundTrigger.ParameterCondition.ParameterType.Float,
                    comparisonType = AnimatorSoundTrigger.ParameterCondition.ComparisonType.LessThan,
                    floatValue = 25f
                }
            }
        };
        
        // Add all rules
        soundTrigger.AddSoundRule(walkingRule);
        soundTrigger.AddSoundRule(jumpingRule);
        soundTrigger.AddSoundRule(attackRule);
        soundTrigger.AddSoundRule(idleRule);
        soundTrigger.AddSoundRule(healthLowRule);
        
        // The count in this message is fixed text and is not read from the trigger.
        Debug.Log("AnimatorSoundExample: Set up 5 example sound rules");
    }
    
    /// <summary>
    /// Starts the demo mode that simulates parameter changes
    /// </summary>
    public void StartDemo()
    {
        isDemoRunning = true;
        lastDemoUpdate = Time.time;
        Debug.Log("AnimatorSoundExample: Demo started - simulating parameter changes");
    }
    
    /// <summary>
    /// Stops the demo mode
    /// </summary>
    public void StopDemo()
    {
        isDemoRunning = false;
        // Stops the trigger's sounds but leaves the last values the demo wrote in the Animator.
        soundTrigger?.StopAllSounds();
        Debug.Log("AnimatorSoundExample: Demo stopped");
    }
    
    /// <summary>
    /// Updates demo parameters to simulate animator changes
    /// </summary>
    private void UpdateDemoParameters()
    {
        if (animator == null)
        {
            return;
        }
        
        // Simulate different states
        float cycleTime = Time.time % 10f; // 10 second cycle
        
        // The windows are [0,2) idle, [2,4) walking, [4,5) jumping, [5,6) attacking, [6,8) low
        // health and [8,10) idle. For example, Time.time 13.5 gives 3.5, which is walking. With a
        // 1.5 s interval, steps at 4.8 and 6.3 jump straight from jumping to low health and miss
        // the one-second attack window.
        if (cycleTime < 2f) // Idle state
        {
            // Every branch writes all four parameters, so no value carries over from the previous
            // state.
            SetParameter("Speed", 0f);
            SetParameter("IsJumping", false);
            SetParameter("IsAttacking", false);
            SetParameter("Health", 100f);
        }
        else if (cycleTime < 4f) // Walking state
        {
            SetParameter("Speed", 5f);
            SetParameter("IsJumping", false);
            SetParameter("IsAttacking", false);
            SetParameter("Health", 100f);
        }
        else if (cycleTime < 5f) // Jumping state
        {
            SetParameter("Speed", 0f);
            SetParameter("IsJumping", true);
            SetParameter("IsAttacking", false);
            SetParameter("Health", 100f);
        }
        else if (cycleTime < 6f) // Attacking state
        {
            SetParameter("Speed", 0f);
            SetParameter("IsJumping", false);
            SetParameter("IsAttacking", true);
            SetParameter("Health", 100f);
        }
        else if (cycleTime < 8f) // Low health state
        {
            SetParameter("Speed", 0f);
            SetParameter("IsJumping", false);
            SetParameter("IsAttacking", false);
            SetParameter("Health", 20f);
        }
        else // Back to idle
        {
            SetParameter("Speed", 0f);
            SetParameter("IsJumping", false);
            SetParameter("IsAttacking", false);
            SetParameter("Health", 100f);
        }
        
        // Resetting to the current time, not lastDemoUpdate plus the interval, makes steps at
        // least one interval apart, and each step falls on a frame time.
        lastDemoUpdate = Time.time;
    }
    
    /// <summary>
    /// Sets an Animator parameter with type checking
    /// </summary>
    private void SetParameter(string parameterName, object value)
    {
        // The null check here lets the method be called safely from anywhere, not only from
        // UpdateDemoParameters.
        if (animator == null)
        {
            return;
        }
        
        // Check if parameter exists
        if (!animator.HasParameter(parameterName))
        {
            // A missing parameter is logged and skipped, so one absent name does not stop the
            // other writes in the same step.
            Debug.LogWarning($"AnimatorSoundExample: Parameter '{parameterName}' not found in Animator");
            return;
        }
        
        // Set parameter based on type
        switch (value)
        {
            // The switch matches the boxed value's runtime type, so 0f goes to SetFloat and 0
            // would go to SetInteger. A value of any other unlisted type, such as a double,
            // matches no case and is dropped without a log.
            case bool boolValue:
                animator.SetBool(parameterName, boolValue);
                break;
            case int intValue:
                animator.SetInteger(parameterName, intValue);
                break;
            case float floatValue:
                animator.SetFloat(parameterName, floatValue);
                break;
            // The case is listed so that a string value gets a warning instead of being dropped
            // silently.
            case string stringValue:
                // Note: Animator doesn't directly support setting string values
                Debug.LogWarning($"AnimatorSoundExample: String parameters not supported: {parameterName}");
                break;
        }
    }
    
    /// <summary>
    /// Manually triggers a specific sound rule
    /// </summary>
    public void TriggerRule(string ruleName)
    {
        if (soundTrigger != null)
        {
            // A false result from the trigger is logged. When soundTrigger is null, nothing
            // happens and nothing is logged.
            if (!soundTrigger.TriggerRule(ruleName))
            {
                Debug.LogWarning($"AnimatorSoundExample: Failed to trigger rule '{ruleName}'");
            }
        }
    }
    
    /// <summary>
    /// Manually stops a specific sound rule
    /// </summary>
    public void StopRule(string ruleName)
    {
        if (soundTrigger != null)
        {
            // Works like TriggerRule: a false result is logged, and a missing trigger is skipped
            // without a message.
            if (!soundTrigger.StopRule(ruleName))
            {
                Debug.LogWarning($"AnimatorSoundExample: Failed to stop rule '{ruleName}'");
            }
        }
    }
    
    /// <summary>
    /// Gets current status of all sound rules
    /// </summary>
    public AnimatorSoundTrigger.SoundTriggerRule[] GetSoundRules()
    {
        // Returns an empty array instead of null when there is no trigger, so callers can loop
        // over the result without a null check.
        return soundTrigger?.GetSoundRules() ?? new AnimatorSoundTrigger.SoundTriggerRule[0];
    }
    
    /// <summary>
    /// Gets a specific sound rule by name
    /// </summary>
    public AnimatorSoundTrigger.SoundTriggerRule GetSoundRule(string ruleName)
    {
        // Returns null when the trigger is missing, and otherwise whatever the trigger returns for
        // that name.
        return soundTrigger?.GetSoundRule(ruleName);
    }
    
    // Event handlers
    private void OnSoundTriggered(string ruleName)
    {
        Debug.Log($"AnimatorSoundExample: Sound triggered - {ruleName}");
    }
    
    private void OnSoundStopped(string ruleName)
    {
        Debug.Log($"AnimatorSoundExample: Sound stopped - {ruleName}");
    }
    
    private void OnRuleMatched(AnimatorSoundTrigger.SoundTriggerRule rule)
    {
        // Reads rule.ruleName and rule.priority directly, so it depends on the trigger raising
        // this event with a non-null rule.
        Debug.Log($"AnimatorSoundExample: Rule matched - {rule.ruleName} (Priority: {rule.priority})");
    }
    
    /// <summary>
    /// Toggles demo mode
    /// </summary>
    public void ToggleDemoMode()
    {
        // Flipping the flag and then calling StartDemo resets the timer, so the first step comes
        // one interval after the toggle.
        enableDemoMode = !enableDemoMode;
        
        if (enableDemoMode)
        {
            StartDemo();
        }
        else
        {
            StopDemo();
        }
    }
    
    /// <summary>
    /// Sets demo update interval
    /// </summary>
    public void SetDemoUpdateInterval(float interval)
    {
        // Example: an interval of 0 or -3 becomes 0.1, and 2 stays 2.
        demoUpdateInterval = Mathf.Max(0.1f, interval);
    }
    
    private void OnDestroy()
    {
        // Unsubscribe from events
        if (soundTrigger != null)
        {
            // Removing the handlers stops the trigger from keeping delegates to this component
            // after it is destroyed.
            soundTrigger.OnSoundTriggered -= OnSoundTriggered;
            soundTrigger.OnSoundStopped -= OnSoundStopped;
            soundTrigger.OnRuleMatched -= OnRuleMatched;
        }
    }
    
    /// <summary>
    /// Called when the script is loaded or a value is changed in the Inspector
    /// </summary>
    private void OnValidate()
    {
        // The same lookup as in Start, so the Inspector shows the found references before the game
        // runs.
        if (soundTrigger == null)
        {
            soundTrigger = GetComponent<AnimatorSoundTrigger>();
        }
        
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }
        
        // Clamp demo update interval
        demoUpdateInterval = Mathf.Max(0.1f, demoUpdateInterval);
    }
    
    /// <summary>
    /// Context menu item to print current sound rules
    /// </summary>
    [ContextMenu("Print Sound Rules")]
    private void PrintSoundRules()
    {
        if (soundTrigger == null)
        {
            Debug.Log("AnimatorSoundExample: Sound trigger not available");
            return;
        }
        
        Debug.Log("=== Sound Rules ===");
        var rules = soundTrigger.GetSoundRules();
        foreach (var rule in rules)
        {
            // Reports each rule's isPlaying value as the trigger stores it, not any state kept by
            // this component.
            Debug.Log($"Rule: {rule.ruleName} (Enabled: {rule.enabled}, Priority: {rule.priority}, Playing: {rule.isPlaying})");
        }
    }
    
    /// <summary>
    /// Context menu item to test walking sound
    /// </summary>
    [ContextMenu("Test Walking Sound")]
    private void TestWalkingSound()
    {
        // The name must match the ruleName string set in SetupExampleRules exactly, or TriggerRule
        // logs its failure warning.
        TriggerRule("Walking Sound");
    }
    
    /// <summary>
    /// Context menu item to test jumping sound
    /// </summary>
    [ContextMenu("Test Jumping Sound")]
    private void TestJumpingSound()
    {
        TriggerRule("Jumping Sound");
    }
    
    /// <summary>
    /// Context menu item to test attack sound
    /// </summary>
    [ContextMenu("Test Attack Sound")]
    private void TestAttackSound()
    {
        TriggerRule("Attack Sound");
    }
    
    /// <summary>
    /// Context menu item to stop all sounds
    /// </summary>
    [ContextMenu("Stop All Sounds")]
    private void StopAllSounds()
    {
        // Stops sounds like StopDemo but leaves isDemoRunning as it is, so a running demo keeps
        // changing parameters afterward.
        soundTrigger?.StopAllSounds();
    }
}
