/*
 * Fades a SpriteRenderer's alpha along a smoothstep curve. It fades in when the component is
 * enabled and, optionally, fades out when only the component is disabled. Every fade uses the
 * single fadeCoroutine slot, so starting a fade stops the one in progress. The slot returns to
 * null when a fade ends or is stopped, and IsFading reports that state. FadeOutAndDisable fades
 * toward targetAlphaOnDisable and then deactivates the GameObject.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(SpriteRenderer))]
public class FadeOnToggle : MonoBehaviour
{
    [Header("Fade Settings")]
    [SerializeField] private float fadeDuration = 1.0f;
    [SerializeField] private float targetAlphaOnEnable = 1.0f;

    [Header("Disable Fade (Optional)")]
    [SerializeField] private bool fadeOnDisable = false;
    [SerializeField] private float targetAlphaOnDisable = 0.0f;

    private SpriteRenderer spriteRenderer;
    private Coroutine fadeCoroutine;

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer == null)
        {
            Debug.LogError("No SpriteRenderer found on " + gameObject.name + "!");
            enabled = false;
            return;
        }
    }

    private void OnEnable()
    {
        if (spriteRenderer != null)
        {
            FadeToAlpha(targetAlphaOnEnable, fadeDuration);
        }
    }

    private void OnDisable()
    {
        // Interrupt the coroutine
        if (fadeCoroutine != null)
        {
            StopCoroutine(fadeCoroutine);
            // A stopped coroutine never reaches its own reset, so clearing the slot here keeps
            // IsFading from reporting true.
            fadeCoroutine = null;
        }

        // Optionally fade out while the GameObject itself stays active.
        if (fadeOnDisable && gameObject.activeInHierarchy && spriteRenderer != null)
        {
            FadeToAlpha(targetAlphaOnDisable, fadeDuration);
        }
    }

    private void FadeToAlpha(float targetAlpha, float duration)
    {
        // Clamps to the range 0..1, so a target of 1.5 fades to 1.
        targetAlpha = Mathf.Clamp01(targetAlpha);

        if (fadeCoroutine != null)
        {
            StopCoroutine(fadeCoroutine);
        }

        fadeCoroutine = StartCoroutine(FadeRoutine(targetAlpha, duration));
    }

    private IEnumerator FadeRoutine(float targetAlpha, float duration)
    {
        // Check if the reference is missing or null
        if (spriteRenderer == null)
        {
            fadeCoroutine = null;
            yield break;
        }

        // The color is captured once, so each frame writes the RGB values from the start of the
        // fade; only alpha changes.
        Color currentColor = spriteRenderer.color;
        float startAlpha = currentColor.a;
        float elapsed = 0f;

        // When duration is 0 or less, the loop is skipped and the final assignment sets the target
        // alpha at once.
        while (elapsed < duration)
        {
            // Again, check inside the loop in case it was destroyed mid-fade
            if (spriteRenderer == null)
            {
                fadeCoroutine = null;
                yield break;
            }

            elapsed += Time.deltaTime;
            // The clamp stops the last frame from overshooting: elapsed 1.1 over duration 1.0
            // gives t = 1.
            float t = Mathf.Clamp01(elapsed / duration);
            float smoothedT = SmoothStep(t);

            float newAlpha = Mathf.Lerp(startAlpha, targetAlpha, smoothedT);
            var c = currentColor;
            c.a = newAlpha;
            spriteRenderer.color = c;

            yield return null;
        }

        // Final assignment
        if (spriteRenderer != null)
        {
            var c = spriteRenderer.color;
            c.a = targetAlpha;
            spriteRenderer.color = c;
        }

        fadeCoroutine = null;
    }

    private float SmoothStep(float x)
    {
        // Smoothstep 3x² − 2x³ eases both ends: 0.25 maps to 0.15625, 0.5 to 0.5, and 1 to 1.
        return x * x * (3f - 2f * x);
    }

    public void FadeTo(float alpha, float duration = -1)
    {
        // Any negative duration, including the default -1, selects fadeDuration; 0 makes the fade
        // instant.
        if (duration < 0) duration = fadeDuration;
        FadeToAlpha(alpha, duration);
    }

    public bool IsFading()
    {
        return fadeCoroutine != null;
    }

    /// <summary>
    /// Fades the alpha channel to target alpha, then deactivates the GameObject
    /// </summary>
    public void FadeOutAndDisable(float duration = -1)
    {
        if (duration < 0) duration = fadeDuration;
        
        // Interrupt any existing fade
        if (fadeCoroutine != null)
        {
            StopCoroutine(fadeCoroutine);
        }

        fadeCoroutine = StartCoroutine(FadeOutAndDisableRoutine(duration));
    }

    private IEnumerator FadeOutAndDisableRoutine(float duration)
    {
        // Check if the reference is missing or null
        if (spriteRenderer == null)
        {
            fadeCoroutine = null;
            yield break;
        }

        Color currentColor = spriteRenderer.color;
        float startAlpha = currentColor.a;
        float elapsed = 0f;

        while (elapsed < duration)
        {
            // Again, check inside the loop in case it was destroyed mid-fade
            if (spriteRenderer == null)
            {
                fadeCoroutine = null;
                yield break;
            }

            elapsed += Time.deltaTime;
            float t = Mathf.Clamp01(elapsed / duration);
            float smoothedT = SmoothStep(t);

            float newAlpha = Mathf.Lerp(startAlpha, targetAlphaOnDisable, smoothedT);
            var c = currentColor;
            c.a = newAlpha;
            spriteRenderer.color = c;

            yield return null;
        }

        // Final assignment
        if (spriteRenderer != null)
        {
            var c = spriteRenderer.color;
            c.a = targetAlphaOnDisable;
            spriteRenderer.color = c;
        }

        // The slot is cleared before deactivating, so the OnDisable that deactivation triggers has
        // nothing to stop; activeInHierarchy is then false, so no second fade starts.
        fadeCoroutine = null;

        // Deactivate the GameObject after fade completes
        gameObject.SetActive(false);
    }
}
