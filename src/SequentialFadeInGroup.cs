using UnityEngine;
using System.Collections;
using DG.Tweening;
    
/// <summary>
/// Fades all direct children in and out by transform order, adding a CanvasGroup where needed.
/// </summary>
public class SequentialFadeInGroup : MonoBehaviour, IMenuAnimatable
{
    public float duration = 0.3f;
    public float delayBetween = 0.1f;

    /// <summary>
    /// Fades in all children sequentially, assuming all are inactive. Sets alpha to 0 and animates to 1.
    /// </summary>
    public void PlayIn()
    {
        StartCoroutine(FadeChildrenInSequence());
    }

    /// <summary>
    /// Fades out all children sequentially.
    /// </summary>
    public void TriggerOut()
    {
        StartCoroutine(FadeChildrenOutSequence());
    }

    /// <summary>
    /// Standard Out method for IMenuAnimatable.
    /// Always fades out all children.
    /// </summary>
    public IEnumerator PlayOut()
    {
        yield return StartCoroutine(FadeChildrenOutSequence());
    }

    IEnumerator FadeChildrenInSequence()
    {
        // Inactive children are also counted and add a delay step each.
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            CanvasGroup group = child.GetComponent<CanvasGroup>();
            if (group == null)
            {
                group = child.gameObject.AddComponent<CanvasGroup>();
            }
            // Alpha is set before DOKill, so a running fade is dropped and the child restarts from
            // transparent.
            group.alpha = 0f;
            group.DOKill(); // Kill any active tweens
            group.DOFade(1f, duration);
            yield return new WaitForSeconds(delayBetween);
        }
    }

    IEnumerator FadeChildrenOutSequence()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            CanvasGroup group = child.GetComponent<CanvasGroup>();
            if (group == null)
            {
                group = child.gameObject.AddComponent<CanvasGroup>();
            }
            group.DOKill(); // Kill any active tweens
            group.DOFade(0f, duration);
            yield return new WaitForSeconds(delayBetween);
        }
    }
}
