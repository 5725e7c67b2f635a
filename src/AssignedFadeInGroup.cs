/*
 * Fades a hand-ordered list of CanvasGroups in or out one after another, starting each fade
 * delayBetween seconds after the previous one. Fades run as DOTween tweens, and the coroutine only
 * spaces out their starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;


public class AssignedFadeInGroup : MonoBehaviour, IMenuAnimatable
{
    [Header("Assign UI elements to fade (in desired sequence)")]
    public List<CanvasGroup> elements = new List<CanvasGroup>();

    public float duration = 0.3f;
    public float delayBetween = 0.1f;

    public void PlayIn()
    {
        StartCoroutine(FadeElementsInSequence());
    }

    public IEnumerator PlayOut()
    {
        yield return StartCoroutine(FadeElementsOutSequence());
    }

    IEnumerator FadeElementsInSequence()
    {
        foreach (var element in elements)
        {
            if (element == null)
                continue;

            element.DOKill(); // Kill any active tweens
            // Alpha is forced to 0 first, so each element fades up from fully transparent even if
            // it was visible or mid-fade. The out sequence has no such reset and fades from the
            // current alpha.
            element.alpha = 0f;
            element.DOFade(1f, duration);
            yield return new WaitForSeconds(delayBetween);
        }
    }

    IEnumerator FadeElementsOutSequence()
    {
        foreach (var element in elements)
        {
            if (element == null)
                continue;

            element.DOKill(); // Kill any active tweens
            element.DOFade(0f, duration);
            yield return new WaitForSeconds(delayBetween);
        }
    }
}
