/*
 * Runs a boss as a chain of BossPattern components chosen at run time. Awake resolves references,
 * registers each configured pattern under its name, then starts the initial pattern, else the
 * default one. Each pattern is stepped from Update or FixedUpdate, as the pattern asks. When it
 * reports completion, the controller ends it and counts down that pattern's cooldown. After the
 * cooldown, the next pattern is drawn by weight from the finished pattern's transitions, or the
 * default name is used.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossController : MonoBehaviour
{
    [Header("Components")]
    [SerializeField] private EnemyStats stats;
    [SerializeField] private Animator animator;
    [SerializeField] private EnemyAnimator enemyAnimator;
    [SerializeField] private Transform formationTransform;
    
    [Header("Pattern Configuration")]
    [SerializeField] private PatternConfig[] patternSequence = new PatternConfig[0];
    [SerializeField] private string defaultPatternName;
    [SerializeField] private string initialPatternName;
    
    /// <summary>
    /// Both maps are keyed by patternName and filled together in RegisterPatterns, so any name
    /// found in patterns also has an entry in patternConfigs.
    /// </summary>
    private Dictionary<string, BossPattern> patterns = new Dictionary<string, BossPattern>();
    private Dictionary<string, PatternConfig> patternConfigs = new Dictionary<string, PatternConfig>();
    private BossPattern currentPattern;
    private PatternConfig currentConfig;
    private bool isWaitingCooldown;
    private float cooldownTimer;
    
    // Property to safely access formation transform
    public Transform FormationTransform => formationTransform;

    private void Update()
    {
        if (isWaitingCooldown)
        {
            cooldownTimer -= Time.deltaTime;
            if (cooldownTimer <= 0)
            {
                isWaitingCooldown = false;
                ExecuteNextPattern();
            }
            // Returning here keeps the pattern that was just started from being stepped in the
            // same frame.
            return;
        }

        // A pattern is stepped from exactly one of Update and FixedUpdate, chosen by its
        // UseFixedUpdateForPatternStep flag; FixedUpdate applies the opposite test.
        if (currentPattern != null && !currentPattern.UseFixedUpdateForPatternStep)
        {
            TickCurrentPattern();
        }
    }

    private void FixedUpdate()
    {
        if (isWaitingCooldown || currentPattern == null || !currentPattern.UseFixedUpdateForPatternStep)
            return;

        TickCurrentPattern();
    }

    private void TickCurrentPattern()
    {
        currentPattern.UpdatePattern();

        // Completion is checked right after the step, so the pattern's last step still runs before
        // EndPattern is called.
        if (currentPattern.IsPatternComplete())
        {
            StartCooldown();
        }
    }

    private void Awake()
    {
        // Order matters: RegisterPatterns passes stats, enemyAnimator and formationTransform to
        // each pattern, so those must be resolved first.
        InitializeComponents();
        RegisterPatterns();

        // The initial name wins over the default one. With neither set and a non-empty sequence,
        // currentPattern stays null and the boss is never stepped.
        if (!string.IsNullOrEmpty(initialPatternName))
        {
            StartInitialPattern();
        }
        else if (!string.IsNullOrEmpty(defaultPatternName))
        {
            ExecutePattern(defaultPatternName);
        }
        else if (patternSequence != null && patternSequence.Length > 0)
        {
            Debug.LogWarning("No initial or default pattern set! Boss will be idle. 🟡");
        }
    }

    private void OnEnable()
    {

        Debug.Log($"BossController Enabled on {gameObject.name} 🟢", this);
    }

    private void OnDisable()
    {
        Debug.Log($"BossController Disabled on {gameObject.name} 🔴", this);
        
        // Logs the current call stack so the caller that disabled the boss shows up in the
        // console.
        Debug.Log($"Disable Stack Trace: {System.Environment.StackTrace} 📑");
    }


    /// <summary>
    /// Tries to fill missing references and collects the names still missing into one comma list.
    /// For example, with both animators unset the log reads "EnemyAnimator, Animator" after TrimEnd
    /// strips the trailing comma and space. Stats fall back to a component on this object, and the
    /// formation falls back to a scene object named Formation; the two animators have no fallback.
    /// </summary>
    private bool InitializeComponents()
    {
        bool success = true;
        string missingComponents = "";

        // Check stats
        if (stats == null)
        {
            stats = GetComponent<EnemyStats>();
            if (stats == null)
            {
                missingComponents += "EnemyStats, ";
                success = false;
            }
        }

        // Check animators
        if (enemyAnimator == null || animator == null)
        {
            missingComponents += (enemyAnimator == null ? "EnemyAnimator, " : "") +
                               (animator == null ? "Animator, " : "");
            success = false;
        }

        // Check formation
        if (formationTransform == null)
        {
            GameObject formation = GameObject.Find("Formation");
            if (formation != null)
            {
                formationTransform = formation.transform;
            }
            else
            {
                missingComponents += "Formation Transform, ";
                success = false;
            }
        }

        // Check pattern configurations
        bool hasPatternSequence = patternSequence != null && patternSequence.Length > 0;
        bool hasInitialOrDefaultPattern =
            !string.IsNullOrEmpty(initialPatternName) || !string.IsNullOrEmpty(defaultPatternName);

        // Only the pairing of a pattern name with an empty sequence counts as a failure, since the
        // name then has nothing to resolve against.
        if (!hasPatternSequence && hasInitialOrDefaultPattern)
        {
            missingComponents += "Pattern Sequence (required when initial/default pattern is set), ";
            success = false;
        }

        // Final status check
        if (!success)
        {
            Debug.LogError($"BossController disabled due to missing components: {missingComponents.TrimEnd(',', ' ')} 🚫");
            return false;
        }

        Debug.Log("BossController initialized successfully! ✅");
        return true;
    }

    /// <summary>
    /// Registering a name twice replaces the earlier pattern.
    /// </summary>
    private void RegisterPattern(string name, BossPattern pattern)
    {
        if (pattern != null)
        {
            pattern.Initialize(stats, enemyAnimator, formationTransform, this);
            patterns[name] = pattern;
            Debug.Log($"Successfully registered pattern: {name}");
        }
        else
        {
            Debug.LogError($"Pattern '{name}' is null!");
        }
    }

    private void RegisterPatterns()
    {
        // Expects a non-null array. Entries without a pattern are left out of both maps, so their
        // names later fail in ExecutePattern; with duplicate names the last entry wins.
        foreach (var patternConfig in patternSequence)
        {
            if (patternConfig.pattern != null)
            {
                RegisterPattern(patternConfig.patternName, patternConfig.pattern);
                patternConfigs[patternConfig.patternName] = patternConfig;
            }
            else
            {
                Debug.LogWarning($"Pattern '{patternConfig.patternName}' is not assigned!");
            }
        }
    }

    private void StartInitialPattern()
    {
        if (string.IsNullOrEmpty(initialPatternName))
        {
            Debug.LogError("Initial pattern name not set!");
            return;
        }
        ExecutePattern(initialPatternName);
    }

    private void ExecuteNextPattern()
    {
        string nextPattern = SelectNextPattern();
        ExecutePattern(nextPattern);
    }

    /// <summary>
    /// Weighted draw: with probabilities 1 and 3 the total is 4. A roll of 2.5 passes the first
    /// running sum of 1 and stops at 4, picking the second target. The default name is used when
    /// the current config has no transitions or no running sum reaches the roll.
    /// </summary>
    private string SelectNextPattern()
    {
        if (currentConfig == null || currentConfig.possibleNextPatterns == null || 
            currentConfig.possibleNextPatterns.Length == 0)
        {
            Debug.Log($"No transitions defined, using default pattern: {defaultPatternName}");
            return defaultPatternName;
        }

        // Calculate total probability
        float totalProbability = 0;
        foreach (var pattern in currentConfig.possibleNextPatterns)
            totalProbability += pattern.probability;

        // Random selection based on probability
        float randomValue = Random.Range(0f, totalProbability);
        float currentSum = 0;

        foreach (var transition in currentConfig.possibleNextPatterns)
        {
            currentSum += transition.probability;
            if (randomValue <= currentSum)
            {
                Debug.Log($"Selected next pattern: {transition.targetPatternName}");
                return transition.targetPatternName;
            }
        }

        Debug.Log($"Falling back to default pattern: {defaultPatternName}");
        return defaultPatternName;
    }

    private void ExecutePattern(string patternName)
    {
        if (patterns.TryGetValue(patternName, out BossPattern pattern))
        {
            currentPattern = pattern;
            // This lookup cannot miss, because any name in patterns was added to patternConfigs in
            // the same step.
            currentConfig = patternConfigs[patternName];
            currentPattern.StartPattern();
            Debug.Log($"Started pattern: {patternName}");
        }
        else
        {
            Debug.LogError($"Pattern {patternName} not found!");
        }
    }

    private void StartCooldown()
    {
        currentPattern?.EndPattern();
        isWaitingCooldown = true;
        // A cooldown of 0 runs out on the next Update, so the next pattern starts one frame later.
        cooldownTimer = currentConfig.cooldown;
    }
}
