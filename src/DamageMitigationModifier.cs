/*
 * On start, sets the player's damage mitigation stat to 1.0. It also fades a CanvasGroup's alpha
 * to zero over fadeDuration seconds, using the assigned group or one found on this object.
 */
using System.Collections;
using UnityEngine;

public class DamageMitigationModifier : MonoBehaviour
{
    [Header("Canvas Group Settings")]
    [Tooltip("The CanvasGroup to fade out. If null, will attempt to find one on this GameObject.")]
    [SerializeField] private CanvasGroup targetCanvasGroup;

    [Header("Fade Settings")]
    [Tooltip("Duration of the fade in seconds.")]
    [SerializeField] private float fadeDuration = 1.0f;

    void Start()
    {
        // Set DamageMitigation to 1.0
        if (BaseStats.instance != null)
        {
            // Assigns rather than adds, so any mitigation gained earlier is overwritten.
            BaseStats.instance.CurrentDamageMitigation = 1.0f;
            Debug.Log("DamageMitigationModifier: Set DamageMitigation to 1.0");
        }
        else
        {
            Debug.LogError("DamageMitigationModifier: BaseStats instance is null!");
        }

        // Start the fade effect
        if (targetCanvasGroup == null)
        {
            targetCanvasGroup = GetComponent<CanvasGroup>();
        }

        if (targetCanvasGroup != null)
        {
            StartCoroutine(FadeCanvasGroupToZero());
        }
        else
        {
            Debug.LogWarning("DamageMitigationModifier: No CanvasGroup assigned or found. Skipping fade.");
        }
    }

    /// <summary>
    /// A linear fade from the current alpha: starting at 1 with a duration of 1, alpha is 0.75
    /// after 0.25 s. With a duration of 0 the loop never runs and alpha is set straight to 0.
    /// </summary>
    private IEnumerator FadeCanvasGroupToZero()
    {
        float startAlpha = targetCanvasGroup.alpha;
        float elapsed = 0f;

        while (elapsed < fadeDuration)
        {
            elapsed += Time.deltaTime;
            float progress = Mathf.Clamp01(elapsed / fadeDuration);
            targetCanvasGroup.alpha = Mathf.Lerp(startAlpha, 0f, progress);
            yield return null;
        }

        targetCanvasGroup.alpha = 0f;
        Debug.Log("DamageMitigationModifier: CanvasGroup fade complete.");
    }
}
