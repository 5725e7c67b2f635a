/*
 * Runs a timed boss attack. OnPatternStart fires a start trigger on the boss animator. The
 * coroutine then waits, spawns one orbiting-attack object near the boss, waits again, fires an end
 * trigger and waits a final delay. The spawned object is held in a field so OnPatternInterrupt can
 * destroy it; on a normal finish it is left in the scene. InitializeComponents looks up the
 * animator and checks the prefab, and it must run before TriggerStartAnimation, which is the order
 * OnPatternStart uses.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Advanced Boss Pattern for spawning OrbitingRingAttackPattern prefab with animation triggers
/// </summary>
public class ABPOrbitingRingAttack : AdvancedBossPattern
{
    /// <summary>
    /// Can be left empty: InitializeComponents then searches this object and its parents and keeps
    /// any match, so later starts skip the search.
    /// </summary>
    [Header("Animator Configuration")]
    [SerializeField]
    private Animator bossAnimator;
    
    [Tooltip("The animator parameter name to trigger when the pattern starts")]
    [SerializeField]
    private string startAnimationParameter = "OrbitStart";
    
    [Tooltip("The animator parameter name to trigger before pattern ends")]
    [SerializeField]
    private string endAnimationParameter = "OrbitEnd";

    [Header("Spawn Configuration")]
    [Tooltip("The OrbitingRingAttackPattern prefab to spawn")]
    [SerializeField]
    private GameObject orbitingPatternPrefab;
    
    /// <summary>
    /// The offset is added to the boss's world position as a plain world-space vector, ignoring the
    /// boss's rotation and scale. A boss at (10, 0, 0) with offset (0, 2, 0) spawns the object at
    /// (10, 2, 0). The object gets identity rotation and no parent, so it does not follow the boss
    /// afterwards.
    /// </summary>
    [Tooltip("Spawn position offset from boss center (in local space)")]
    [SerializeField]
    private Vector3 spawnOffset = Vector3.zero;

    [Header("Timing Configuration")]
    [Tooltip("Delay after start animation trigger before spawning the pattern")]
    [SerializeField]
    private float spawnDelay = 0.5f;
    
    [Tooltip("Duration to wait after spawning before triggering end animation")]
    [SerializeField]
    private float waitBeforeEndAnimation = 5f;
    
    [Tooltip("Delay after end animation trigger before pattern completes")]
    [SerializeField]
    private float endDelay = 1f;

    /// <summary>
    /// Not cleared on a normal end, so it keeps pointing at the last spawned object until the next
    /// spawn or an interrupt.
    /// </summary>
    private GameObject spawnedPattern;

    protected override void OnPatternStart()
    {
        // Runs first so that an auto-found animator is available to the trigger call on the next
        // line.
        InitializeComponents();
        TriggerStartAnimation();
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPOrbitingRingAttack '{patternName}' started");
        }
    }

    protected override void OnPatternEnd()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"ABPOrbitingRingAttack '{patternName}' ended");
        }
    }

    protected override void OnPatternInterrupt()
    {
        // Clean up spawned pattern if pattern is interrupted
        if (spawnedPattern != null)
        {
            // Destroy takes effect at the end of the frame. Clearing the field at once means no
            // later code here acts on the object.
            Destroy(spawnedPattern);
            spawnedPattern = null;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPOrbitingRingAttack '{patternName}' interrupted");
        }
    }

    /// <summary>
    /// With the defaults, frame timing ignored, the object spawns at 0.5 s, the end trigger fires
    /// at 5.5 s and the coroutine finishes at 6.5 s. The start trigger fires earlier, in
    /// OnPatternStart, not here.
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Wait for spawn delay
        yield return new WaitForSeconds(spawnDelay);
        
        // Spawn the pattern
        SpawnOrbitingPattern();
        
        // Wait before triggering end animation
        yield return new WaitForSeconds(waitBeforeEndAnimation);
        
        // Trigger end animation
        TriggerEndAnimation();
        
        // Wait after end animation before completing
        yield return new WaitForSeconds(endDelay);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPOrbitingRingAttack '{patternName}' completed");
        }
    }

    /// <summary>
    /// Spawns the OrbitingRingAttackPattern prefab at boss position
    /// </summary>
    private void SpawnOrbitingPattern()
    {
        if (orbitingPatternPrefab == null)
        {
            // This is logged as an error, but the coroutine carries on: the end trigger and both
            // later waits still run with nothing spawned.
            Debug.LogError($"ABPOrbitingRingAttack '{patternName}': Cannot spawn pattern - orbitingPatternPrefab is null!");
            return;
        }

        // Calculate spawn position in world space
        Vector3 spawnPosition = transform.position + spawnOffset;
        
        // Instantiate the pattern prefab without a parent
        spawnedPattern = Instantiate(orbitingPatternPrefab, spawnPosition, Quaternion.identity);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPOrbitingRingAttack '{patternName}': Spawned orbiting pattern at {spawnPosition}");
        }
    }

    /// <summary>
    /// Triggers the start animation on the boss Animator
    /// </summary>
    private void TriggerStartAnimation()
    {
        if (bossAnimator == null)
        {
            Debug.LogWarning($"ABPOrbitingRingAttack '{patternName}': Cannot trigger start animation - bossAnimator is null!");
            return;
        }

        if (string.IsNullOrEmpty(startAnimationParameter))
        {
            Debug.LogWarning($"ABPOrbitingRingAttack '{patternName}': Start animation parameter name is empty!");
            return;
        }

        // The parameter is checked first so that a missing one is reported as an error that names
        // it.
        if (HasAnimatorParameter(bossAnimator, startAnimationParameter))
        {
            bossAnimator.SetTrigger(startAnimationParameter);
            
            if (enableDebugLogs)
            {
                Debug.Log($"ABPOrbitingRingAttack '{patternName}': ✓ Successfully triggered start animator parameter: {startAnimationParameter}");
            }
        }
        else
        {
            Debug.LogError($"ABPOrbitingRingAttack '{patternName}': Animator parameter '{startAnimationParameter}' does not exist in animator!");
        }
    }

    /// <summary>
    /// Triggers the end animation on the boss Animator
    /// </summary>
    private void TriggerEndAnimation()
    {
        if (bossAnimator == null)
        {
            Debug.LogWarning($"ABPOrbitingRingAttack '{patternName}': Cannot trigger end animation - bossAnimator is null!");
            return;
        }

        if (string.IsNullOrEmpty(endAnimationParameter))
        {
            Debug.LogWarning($"ABPOrbitingRingAttack '{patternName}': End animation parameter name is empty!");
            return;
        }

        // Runs after the long wait; if the animator or the parameter name is missing, the final
        // delay still runs.
        if (HasAnimatorParameter(bossAnimator, endAnimationParameter))
        {
            bossAnimator.SetTrigger(endAnimationParameter);
            
            if (enableDebugLogs)
            {
                Debug.Log($"ABPOrbitingRingAttack '{patternName}': ✓ Successfully triggered end animator parameter: {endAnimationParameter}");
            }
        }
        else
        {
            Debug.LogError($"ABPOrbitingRingAttack '{patternName}': Animator parameter '{endAnimationParameter}' does not exist in animator!");
        }
    }

    /// <summary>
    /// Checks if an Animator has a specific parameter
    /// </summary>
    private bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        // Matches by name only, whatever the parameter's type, and scans the animator's whole
        // parameter list on each call.
        if (animator == null || string.IsNullOrEmpty(parameterName))
            return false;
            
        foreach (AnimatorControllerParameter param in animator.parameters)
        {
            if (param.name == parameterName)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Initializes and validates component references
    /// </summary>
    private void InitializeComponents()
    {
        // Try to find Animator if not assigned
        if (bossAnimator == null)
        {
            bossAnimator = GetComponent<Animator>();
            if (bossAnimator == null)
            {
                // GetComponentInParent also checks this object first, so after the line above
                // fails it effectively adds only the parent chain.
                bossAnimator = GetComponentInParent<Animator>();
            }
            
            if (enableDebugLogs)
            {
                if (bossAnimator != null)
                {
                    Debug.Log($"ABPOrbitingRingAttack '{patternName}': Auto-found Animator: {bossAnimator.name}");
                }
                else
                {
                    Debug.LogWarning($"ABPOrbitingRingAttack '{patternName}': Could not find Animator component on {gameObject.name} or its parents!");
                }
            }
        }

        // Validate orbiting pattern prefab
        if (orbitingPatternPrefab == null)
        {
            Debug.LogWarning($"ABPOrbitingRingAttack '{patternName}': Orbiting pattern prefab is not assigned!");
            // Returning here skips the component check, which needs a prefab to inspect; the
            // Animator lookup above has already finished.
            return;
        }

        // Check if prefab has OrbitingRingAttackPattern component
        if (orbitingPatternPrefab.GetComponent<OrbitingRingAttackPattern>() == null)
        {
            // Only a warning: the prefab is still spawned later even without this component.
            Debug.LogWarning($"ABPOrbitingRingAttack '{patternName}': Orbiting pattern prefab does not have OrbitingRingAttackPattern component!");
        }
    }
}
