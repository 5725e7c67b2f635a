/*
 * Fades this object's CanvasGroup from transparent to opaque each time the object is enabled, and
 * TriggerFadeOut fades it from its current alpha to zero, then deactivates the object. Both use
 * one time-based lerp coroutine, and no fade runs unless Awake found a CanvasGroup.
 */
using System.Collections;
using UnityEngine;

public class UIEaseIn : MonoBehaviour
{
    [SerializeField] private float duration = 1f;
    private CanvasGroup canvasGroup;

    void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        if (canvasGroup == null)
        {
            Debug.LogError("CanvasGroup component not found on " + gameObject.name);
        }
    }

    void OnEnable()
    {
        if (canvasGroup != null)
        {
            canvasGroup.alpha = 0f;
            StartCoroutine(FadeCanvasGroup(canvasGroup, 0f, 1f, duration));
        }
    }

    public void TriggerFadeOut()
    {
        if (gameObject.activeInHierarchy && canvasGroup != null)
        {
            StartCoroutine(FadeOutAndDisable());
        }
        else
        {
            // An inactive object cannot start coroutines, so it is deactivated at once without a
            // fade.
            gameObject.SetActive(false);
        }
    }

    private IEnumerator FadeOutAndDisable()
    {
        yield return StartCoroutine(FadeCanvasGroup(canvasGroup, canvasGroup.alpha, 0f, duration));
        gameObject.SetActive(false);
    }

    private IEnumerator FadeCanvasGroup(CanvasGroup cg, float start, float end, float duration)
    {
        float elapsed = 0f;
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            cg.alpha = Mathf.Lerp(start, end, elapsed / duration);
            yield return null;
        }
        // Also applies the end value when duration is zero or less and the loop never runs.
        cg.alpha = end;
    }
}
