using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Visual indicator that shows one barrier "breaking" and how long until it's back.
/// Shown when the barrier is destroyed; uses fillImage and/or scaleTarget to show
/// cooldown progress (0 = just broke, 1 = barrier ready).
/// </summary>
public class BarrierCooldownIndicator : MonoBehaviour
{
    [Header("Style")]
    [Tooltip("Optional. Image Type = Filled, Fill Method = Radial 360. fillAmount 0 = just broke, 1 = ready.")]
    public Image fillImage;

    [Tooltip("Optional. Scales from scaleAtZero to scaleAtOne as progress goes 0→1 (e.g. ring that 'charges up').")]
    public Transform scaleTarget;

    [Tooltip("Scale at 0% progress.")]
    public float scaleAtZero = 0.1f;

    [Tooltip("Scale at 100% progress.")]
    public float scaleAtOne = 1f;

    /// <summary>
    /// Updates progress for one slot's indicator. Called by BarrierController.
    /// </summary>
    /// <param name="normalisedProgress">0 = just broke (empty / small), 1 = ready (full / large).</param>
    public void SetProgress(float normalisedProgress)
    {
        // Clamped because the controller can pass progress above 1 once the timer overshoots.
        normalisedProgress = Mathf.Clamp01(normalisedProgress);

        if (fillImage != null)
        {
            // Re-enabled on every call so an image hidden elsewhere shows again when progress
            // arrives.
            fillImage.enabled = true;
            fillImage.fillAmount = normalisedProgress;
        }

        if (scaleTarget != null)
        {
            scaleTarget.gameObject.SetActive(true);
            // For example, with scale 0.1 to 1, progress 0.5 gives 0.55 on all three axes.
            float s = Mathf.Lerp(scaleAtZero, scaleAtOne, normalisedProgress);
            scaleTarget.localScale = new Vector3(s, s, s);
        }
    }

    /// <summary>
    /// Shows or hides this indicator.
    /// </summary>
    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }
}
