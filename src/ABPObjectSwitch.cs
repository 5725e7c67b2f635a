using System.Collections;
using UnityEngine;

/// <summary>
/// Advanced Boss Pattern for switching on game objects via switches
/// </summary>
public class ABPObjectSwitch : AdvancedBossPattern
{
    [Header("Animator Configuration")]
    [SerializeField]
    [Tooltip("The animator parameter name to trigger when the pattern starts")]
    private string startAnimationTrigger = "ObjectSwitchStart";
    [SerializeField]
    private Animator bossAnimator;

    [Header("Object Configuration")]
    [SerializeField]
    [Tooltip("List of GameObjects that can be switched on")]
    private GameObject[] objectsToSwitch = new GameObject[0];

    [Header("Audio Configuration")]
    [SerializeField]
    [Tooltip("Optional sound clip to play in the VFX channel when the pattern starts")]
    private AudioClip startSoundClip;

    private bool isCurrentlyActivePattern = false;

    protected override void OnPatternStart()
    {
        InitializeComponents();
        // The animation and sound are cued once at pattern start; the coroutine below only waits,
        // and switching objects on is left to SwitchOnObject calls.
        TriggerStartAnimation();
        PlayStartSound();
        // Set after the cue and sound, so those run even when validation found nothing to animate.
        isCurrentlyActivePattern = true;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPObjectSwitch '{patternName}' started - Duration: {patternDuration}s, Objects count: {objectsToSwitch.Length}");
        }
    }

    protected override void OnPatternEnd()
    {
        isCurrentlyActivePattern = false;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPObjectSwitch '{patternName}' ended");
        }
    }

    protected override void OnPatternInterrupt()
    {
        isCurrentlyActivePattern = false;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPObjectSwitch '{patternName}' interrupted");
        }
    }

    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Wait for the pattern duration
        yield return new WaitForSeconds(patternDuration);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPObjectSwitch '{patternName}' completed after {patternDuration:F2}s");
        }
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
                // Used only when no Animator is on this object; GetComponentInParent also checks
                // this object first, and the found Animator is cached for later starts.
                bossAnimator = GetComponentInParent<Animator>();
            }
            
            if (enableDebugLogs)
            {
                if (bossAnimator != null)
                {
                    Debug.Log($"Auto-found Animator: {bossAnimator.name}");
                }
                else
                {
                    Debug.LogWarning($"Could not find Animator component on {gameObject.name} or its parents!");
                }
            }
        }
    }

    /// <summary>
    /// Triggers the start animation on the boss Animator
    /// </summary>
    private void TriggerStartAnimation()
    {
        if (bossAnimator == null)
        {
            Debug.LogWarning($"ABPObjectSwitch '{patternName}': Cannot trigger animation - bossAnimator is null!");
            return;
        }

        if (string.IsNullOrEmpty(startAnimationTrigger))
        {
            Debug.LogWarning($"ABPObjectSwitch '{patternName}': Animation trigger name is empty!");
            return;
        }

        // Checking first avoids asking the Animator for a trigger it does not have, and a missing
        // name is reported as an error.
        if (HasAnimatorParameter(bossAnimator, startAnimationTrigger))
        {
            bossAnimator.SetTrigger(startAnimationTrigger);
            
            if (enableDebugLogs)
            {
                Debug.Log($"✓ Successfully triggered animator parameter: {startAnimationTrigger}");
            }
        }
        else
        {
            Debug.LogError($"ABPObjectSwitch '{patternName}': Animator parameter '{startAnimationTrigger}' does not exist in animator!");
        }
    }
    
    /// <summary>
    /// Checks if an Animator has a specific parameter
    /// </summary>
    private bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        if (animator == null || string.IsNullOrEmpty(parameterName))
            return false;
            
        // A match on name alone is enough, so a parameter of another type with that name also
        // passes this check.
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
    /// Plays the start sound clip in the SFX channel
    /// </summary>
    private void PlayStartSound()
    {
        if (startSoundClip == null)
        {
            return; // No sound assigned, skip silently
        }

        if (SoundManager.Instance == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPObjectSwitch '{patternName}': Cannot play start sound - SoundManager.Instance is null!");
            }
            return;
        }

        // Play in SFX category
        SoundManager.Instance.PlaySound(startSoundClip, AudioEnums.SoundCategory.SFX, 1f, true);

        if (enableDebugLogs)
        {
            Debug.Log($"✓ Playing start sound: {startSoundClip.name}");
        }
    }

    /// <summary>
    /// Switches on a GameObject at the specified index
    /// </summary>
    /// <param name="index">Index of the object in the objectsToSwitch array</param>
    public void SwitchOnObject(int index)
    {
        if (index < 0 || index >= objectsToSwitch.Length)
        {
            Debug.LogError($"ABPObjectSwitch '{patternName}': Index {index} is out of range! Valid range: 0-{objectsToSwitch.Length - 1}");
            return;
        }

        if (objectsToSwitch[index] == null)
        {
            Debug.LogError($"ABPObjectSwitch '{patternName}': GameObject at index {index} is null!");
            return;
        }

        // Objects are only ever switched on; nothing in this pattern switches them off again, even
        // when it ends or is interrupted.
        objectsToSwitch[index].SetActive(true);
        
        if (enableDebugLogs)
        {
            Debug.Log($"✓ Switched on GameObject at index {index}: {objectsToSwitch[index].name}");
        }
    }

    /// <summary>
    /// Sets the animation trigger name at runtime
    /// </summary>
    public void SetAnimationTrigger(string triggerName)
    {
        startAnimationTrigger = triggerName;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPObjectSwitch '{patternName}': Animation trigger set to '{triggerName}'");
        }
    }

    /// <summary>
    /// Sets the objects to switch at runtime
    /// </summary>
    public void SetObjectsToSwitch(GameObject[] objects)
    {
        // The array is kept by reference, so later changes to the caller's array show up here. A
        // null array is kept as an empty one.
        objectsToSwitch = objects ?? new GameObject[0];
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPObjectSwitch '{patternName}': Objects to switch set to {(objects != null ? objects.Length : 0)} objects");
        }
    }

    /// <summary>
    /// Logs current pattern configuration
    /// </summary>
    public void LogPatternConfiguration()
    {
        LogPatternInfo();
        Debug.Log($"Animation Trigger: {startAnimationTrigger}");
        Debug.Log($"Objects Count: {objectsToSwitch.Length}");
        for (int i = 0; i < objectsToSwitch.Length; i++)
        {
            Debug.Log($"  [{i}] {(objectsToSwitch[i] != null ? objectsToSwitch[i].name : "NULL")}");
        }
        Debug.Log($"Pattern Duration: {patternDuration}s");
    }
}
