/*
 * Fades a set of CanvasGroups to transparent over fadeDuration in real time. OnEnable puts every
 * group back at full alpha with input on. StartFadeOut runs a coroutine that records each group's
 * starting alpha and input flags, optionally blocks input, lerps all groups to zero, and restores
 * the recorded input flags 1.2 seconds later.
 */
using System.Collections;
using UnityEngine;

public class CanvasGroupFader : MonoBehaviour
{
    [Header("Assign the CanvasGroups to fade out")]
    public CanvasGroup[] targetGroups;
    
    [Header("Fade Settings")]
    public float fadeDuration = 1f;
    
    [Header("Fade End Options")]
    public bool disableInteractivity = true;
    
    /// <summary>
    /// Null entries in the array are skipped here and in the fade, so gaps in the inspector list
    /// are allowed.
    /// </summary>
    void OnEnable()
    {
        // Reset alpha and interactivity when enabled
        foreach (CanvasGroup group in targetGroups)
        {
            if (group != null)
            {
                group.alpha = 1f;
                group.interactable = true;
                group.blocksRaycasts = true;
            }
        }
    }
    
    public void StartFadeOut()
    {
        Debug.Log($"CanvasGroupFader: Starting fade out with {targetGroups.Length} target groups");
        // Each call starts a new coroutine without stopping an earlier one, so overlapping calls
        // write alpha together.
        StartCoroutine(FadeOutRoutine());
    }
    
    IEnumerator FadeOutRoutine()
    {
        float elapsed = 0f;
        // Null groups get a placeholder start alpha of 1 so indexes stay aligned with
        // targetGroups.
        float[] startAlphas = new float[targetGroups.Length];
        for (int i = 0; i < targetGroups.Length; i++)
            startAlphas[i] = targetGroups[i] != null ? targetGroups[i].alpha : 1f;

        // Input flags are captured before they are switched off, so the restore step puts back the
        // original values and not false.
        bool[] initialInteractable = new bool[targetGroups.Length];
        bool[] initialBlocksRaycasts = new bool[targetGroups.Length];
        for (int i = 0; i < targetGroups.Length; i++)
        {
            if (targetGroups[i] != null)
            {
                initialInteractable[i] = targetGroups[i].interactable;
                initialBlocksRaycasts[i] = targetGroups[i].blocksRaycasts;
            }
        }

        // Optionally set interactable/blocksRaycasts to false at start of fade
        if (disableInteractivity)
        {
            foreach (var group in targetGroups)
            {
                if (group != null)
                {
                    group.interactable = false;
                    group.blocksRaycasts = false;
                }
            }
        }

        while (elapsed < fadeDuration)
        {
            // Unscaled time lets the fade advance while Time.timeScale is zero.
            elapsed += Time.unscaledDeltaTime;
            float t = Mathf.Clamp01(elapsed / fadeDuration);
            for (int i = 0; i < targetGroups.Length; i++)
            {
                if (targetGroups[i] != null)
                {
                    // Each group fades from its own start alpha; with fadeDuration 1 and a start
                    // of 0.8, at elapsed 0.5 alpha is 0.4.
                    float alpha = Mathf.Lerp(startAlphas[i], 0f, t);
                    targetGroups[i].alpha = alpha;
                    Debug.Log($"CanvasGroupFader: Group {i} alpha = {alpha:F3} (t={t:F3})");
                }
            }
            yield return null;
        }

        // Ensure all are set to fully transparent at the end
        foreach (var group in targetGroups)
        {
            if (group != null)
                group.alpha = 0f;
        }

        // Optionally, restore interactable/blocksRaycasts after fade ends (with delay)
        if (disableInteractivity)
        {
            // Input comes back while the groups stay fully transparent, so they can take clicks
            // again without being visible.
            yield return new WaitForSecondsRealtime(1.2f);
            for (int i = 0; i < targetGroups.Length; i++)
            {
                if (targetGroups[i] != null)
                {
                    targetGroups[i].interactable = initialInteractable[i];
                    targetGroups[i].blocksRaycasts = initialBlocksRaycasts[i];
                }
            }
        }
    }
}
