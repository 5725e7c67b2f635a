using UnityEngine;
using System.Collections;

/// <summary>
/// Fades a CanvasGroup in, holds it, fades it out, then asks CombatManager to display results.
/// </summary>
public class TransitionalScreen : MonoBehaviour
{
    [SerializeField] private float fadeDuration = 1.0f;
    [SerializeField] private float displayDuration = 3.0f;
    [SerializeField] private CanvasGroup canvasGroup;
    private CombatManager combatManager;

    private void Awake()
    {
        // Get required components
        if (canvasGroup == null)
        {
            canvasGroup = GetComponent<CanvasGroup>();
            if (canvasGroup == null)
            {
                Debug.LogError("TransitionalScreen: No CanvasGroup found. Please add a CanvasGroup component.");
                enabled = false;
            }
        }

        // Get required game manager references
        combatManager = FindObjectOfType<CombatManager>();
        if (combatManager == null)
        {
            Debug.LogError("TransitionalScreen: CombatManager not found in the scene.");
        }
    }

    /// <summary>
    /// Starts the transition sequence that leads to results display.
    /// </summary>
    public void ShowScreen()
    {
        // The coroutine is owned by this object, so the GameObject is activated first; calling
        // it twice runs two overlapping sequences.
        gameObject.SetActive(true);
        StartCoroutine(TransitionCoroutine());
    }

    /// <summary>
    /// Coroutine that handles the fade-in, display delay, and fade-out of the screen.
    /// </summary>
    private IEnumerator TransitionCoroutine()
    {
        // Start with transparent screen
        canvasGroup.alpha = 0f;
        // The screen blocks clicks for the whole sequence, including while it is still
        // transparent.
        canvasGroup.blocksRaycasts = true;
        gameObject.SetActive(true);

        // Fade in
        yield return StartCoroutine(FadeCoroutine(0f, 1f));

        // Display for set duration
        yield return new WaitForSeconds(displayDuration);

        // Fade out
        yield return StartCoroutine(FadeCoroutine(1f, 0f));

        // Disable screen and display results
        canvasGroup.blocksRaycasts = false;
        // Deactivating stops this object's coroutines, so everything after this line runs only
        // because no further yield follows.
        gameObject.SetActive(false);

        if (combatManager != null)
        {
            combatManager.DisplayResults();
            Debug.Log("Successfully called DisplayResults() in CombatManager");
        }
        else
        {
            Debug.LogError("TransitionalScreen: Cannot call DisplayResults(). CombatManager is null.");
        }
    }

    /// <summary>
    /// Coroutine that handles the fade animation.
    /// </summary>
    private IEnumerator FadeCoroutine(float startAlpha, float endAlpha)
    {
        float elapsedTime = 0f;
        while (elapsedTime < fadeDuration)
        {
            // This uses scaled time, so a timeScale of 0 stalls the fade.
            elapsedTime += Time.deltaTime;
            canvasGroup.alpha = Mathf.Lerp(startAlpha, endAlpha, elapsedTime / fadeDuration);
            yield return null;
        }
        // Snaps to the exact end value, since the last Lerp step can overshoot past 1 and be
        // clamped.
        canvasGroup.alpha = endAlpha;
    }

    /// <summary>
    /// Updates the duration settings for fade and display.
    /// </summary>
    public void SetDurations(float newFadeDuration, float newDisplayDuration)
    {
        // Kept at least 0.1 so fades never become instant or divide by zero.
        fadeDuration = Mathf.Max(0.1f, newFadeDuration);
        displayDuration = Mathf.Max(0f, newDisplayDuration);
    }
}
