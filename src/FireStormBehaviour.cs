/*
 * Runs a fire storm attack that alternates without end between an active phase and an inactive
 * phase. The active phase lasts the weapon's lifetime scaled by the duration stat, and the
 * inactive phase lasts the cooldown. Start caches the animators of the optional red screen and
 * inner circle, subscribes to the global Suspend events and launches the cycle coroutine.
 * Suspending stops the cycle and forces the inactive state, and resuming restarts it with a fresh
 * active phase. Each phase change sets the same Expand animator flag on this object, the red
 * screen and the inner circle.
 */
using System.Collections;
using UnityEngine;

public class FireStormBehaviour : MeleeWeaponBehaviour
{
    private Animator animator;
    private bool isActive;
    Coroutine fireStormCoroutine;

    [SerializeField] private GameObject redScreen;

    [SerializeField] private GameObject innerCircle;
    private Animator redScreenAnimator;
    private Animator innerCircleAnimator;

    /// <summary>
    /// Replaces the base Start without calling it, so no timed Destroy is scheduled and
    /// destroyAfterSeconds keeps its inspector value. Each CalculateDestroyAfterSeconds call
    /// therefore scales that raw value anew instead of an already scaled one.
    /// </summary>
    protected override void Start() {
        ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
        animator = GetComponent<Animator>();
        
        if (innerCircle != null)
        {
            innerCircleAnimator = innerCircle.GetComponent<Animator>();
            if (innerCircleAnimator == null)
            {
                Debug.LogWarning("Inner circle GameObject doesn't have an Animator component!");
            }
        }
        else
        {
            Debug.LogWarning("Inner circle GameObject is not assigned!");
        }

        if (redScreen != null) 
        {
            redScreenAnimator = redScreen.GetComponent<Animator>();
            if (redScreenAnimator == null)
            {
                Debug.LogWarning("redScreen GameObject doesn't have an Animator component!");
            }
        }
        else 
        {
            Debug.LogWarning("redScreen GameObject is not assigned!");
        }

        // Subscribe to the Suspend events
        Suspend.OnSuspend += HandleSuspend;
        Suspend.OnResume += HandleResume;

        fireStormCoroutine = StartCoroutine(FireStormCycle());
    }

    private void OnDestroy()
    {
        // Ensure we unsubscribe to prevent memory leaks
        Suspend.OnSuspend -= HandleSuspend;
        Suspend.OnResume -= HandleResume;
    }

    private void HandleSuspend(string caller)
    {
        // Stop the coroutine when suspended
        if (fireStormCoroutine != null)
        {
            StopCoroutine(fireStormCoroutine);
            fireStormCoroutine = null;
        }
        
        // Set the fire storm to inactive state
        SetFireStormActive(false);
    }

    /// <summary>
    /// Restarts the cycle from the top rather than from where it stopped. A storm suspended two
    /// seconds into a 4.5 s active phase comes back with a full 4.5 s active phase.
    /// </summary>
    private void HandleResume(string caller)
    {
        // Resume the coroutine when unsuspended
        if (fireStormCoroutine == null)
        {
            fireStormCoroutine = StartCoroutine(FireStormCycle());
        }
    }

    /// <summary>
    /// Phase lengths are read again at each phase, so stat changes apply from the next phase.
    /// Example: destroyAfterSeconds 3 with CurrentDuration 1.5 gives 4.5 s active, then a
    /// currentCooldownDuration of 2 (copied in Awake by ApplyWeaponData) gives 2 s inactive, and
    /// the pair repeats.
    /// </summary>
    IEnumerator FireStormCycle()
    {
        SetFireStormActive(true);
        yield return new WaitForSeconds(CalculateDestroyAfterSeconds()); 

        while (true) 
        {
            SetFireStormActive(false);
            yield return new WaitForSeconds(currentCooldownDuration);
            SetFireStormActive(true); 
            yield return new WaitForSeconds(CalculateDestroyAfterSeconds());
        }
    }

    void SetFireStormActive(bool active)
    {
        isActive = active;
        animator.SetBool("Expand", active);

        if (redScreen != null)
            redScreenAnimator.SetBool("Expand", active);
        else
            Debug.LogWarning("Red screen GameObject is not assigned!");
            
        if (innerCircleAnimator != null)
            innerCircleAnimator.SetBool("Expand", active);
    }
}
