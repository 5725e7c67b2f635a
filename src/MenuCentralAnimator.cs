/*
 * Drives a menu's intro and outro by calling PlayIn and PlayOut on an ordered list of animatable
 * behaviours. On enable it waits frameDelayBeforeIn frames, then starts each entry's PlayIn
 * delayBetween seconds apart without waiting for any of them to finish. Outro starts every
 * eligible PlayOut at once and waits until all of them finish. PlayAllOutAndDisable then
 * optionally waits disableDelay, deactivates the GameObject and raises onMenuDisabled. Entries
 * with no target or the wrong trigger are skipped, and targets that are not IMenuAnimatable only
 * log a warning.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

public enum MenuAnimationTrigger
{
    /// <summary>
    /// These numbers are what gets stored for each entry, so changing them would remap triggers
    /// already set on existing entries.
    /// </summary>
    Both = 1,        // Always animate in/out
    PlayInOnly = 0,  // Only animate in
    PlayOutOnly = 2  // Only animate out
}

public class MenuCentralAnimator : MonoBehaviour
{
    [Header("Assign item scripts and trigger modes in desired order")]
    public List<MenuAnimatableEntry> animatableItems = new List<MenuAnimatableEntry>();
    public float delayBetween = 0.1f;

    [Header("How many frames to wait before animating (to allow UI activation)")]
    public int frameDelayBeforeIn = 0;

    [Header("Delay before disabling after PlayAllOut")]
    public float disableDelay = 0f;

    [Header("Event to invoke after menu is disabled")]
    public UnityEvent onMenuDisabled;

    private void OnEnable()
    {
        StartCoroutine(DelayedPlayAllInSequence());
    }

    private IEnumerator DelayedPlayAllInSequence()
    {
        // Each null yield is one frame, so a value of 2 waits two frames and 0 starts at once.
        for (int i = 0; i < frameDelayBeforeIn; i++)
            yield return null;
        yield return PlayAllInSequence();
    }

    private IEnumerator PlayAllInSequence()
    {
        foreach (var entry in animatableItems)
        {
            if (entry.target == null || entry.trigger == MenuAnimationTrigger.PlayOutOnly)
                continue;

            if (entry.target is IMenuAnimatable animatable)
            {
                animatable.PlayIn();
                // The pause follows only entries that actually played, so skipped entries add no
                // delay.
                yield return new WaitForSeconds(delayBetween);
            }
            else
            {
                Debug.LogWarning($"{entry.target} does not implement IMenuAnimatable!");
            }
        }
    }

    public void PlayAllIn()
    {
        StartCoroutine(PlayAllInSequence());
    }

    public void PlayAllOut()
    {
        StartCoroutine(PlayAllOutSequence());
    }
    public IEnumerator PlayAllOutSequence()
    {
        // All PlayOut coroutines start in the same frame and run side by side, rather than one
        // after another.
        List<Coroutine> outCoroutines = new List<Coroutine>();
        foreach (var entry in animatableItems)
        {
            if (entry.target == null || entry.trigger == MenuAnimationTrigger.PlayInOnly)
                continue;

            if (entry.target is IMenuAnimatable animatable)
            {
                Coroutine c = StartCoroutine(animatable.PlayOut());
                outCoroutines.Add(c);
            }
            else
            {
                Debug.LogWarning($"{entry.target} does not implement IMenuAnimatable!");
            }
        }
        // Wait for all out coroutines to finish
        foreach (var c in outCoroutines)
            yield return c;
    }

    public void PlayAllOutAndDisable()
    {
        StartCoroutine(PlayAllOutAndDisableCoroutine());
    }

    private IEnumerator PlayAllOutAndDisableCoroutine()
    {
        yield return PlayAllOutSequence();
        if (disableDelay > 0)
            yield return new WaitForSeconds(disableDelay);
        // Deactivating the object means OnEnable will replay the whole intro the next time the
        // menu is shown.
        gameObject.SetActive(false);
        onMenuDisabled?.Invoke();
    }
}
