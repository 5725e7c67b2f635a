/*
 * Fades only the alpha of one SpriteRenderer, keeping its RGB, in a single coroutine started from
 * Start. The handle is kept so OnDisable can stop it. Start runs once per component, so
 * re-enabling does not replay the sequence.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// World SpriteRenderer: fade in → hold → fade out.
/// </summary>
[DisallowMultipleComponent]
public class SpriteRendererFadeInHoldFadeOut : MonoBehaviour
{
    [SerializeField] private SpriteRenderer spriteRenderer;
    [SerializeField] private float fadeInDuration = 0.35f;
    [SerializeField] private float holdDuration = 1f;
    [SerializeField] private float fadeOutDuration = 0.35f;

    private Coroutine _routine;

    private void Reset()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void Awake()
    {
        if (spriteRenderer == null)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }
    }

    private void Start()
    {
        if (spriteRenderer == null)
        {
            Debug.LogWarning($"{nameof(SpriteRendererFadeInHoldFadeOut)} on {name}: no SpriteRenderer; disabling.", this);
            enabled = false;
            return;
        }

        _routine = StartCoroutine(RunSequence());
    }

    private void OnDisable()
    {
        if (_routine != null)
        {
            StopCoroutine(_routine);
            _routine = null;
        }
    }

    private IEnumerator RunSequence()
    {
        SetAlpha(0f);

        // Yielding the inner IEnumerator runs it as a nested coroutine and resumes here when it
        // finishes.
        yield return FadeAlpha(0f, 1f, fadeInDuration);

        if (holdDuration > 0f)
        {
            yield return new WaitForSeconds(holdDuration);
        }

        yield return FadeAlpha(1f, 0f, fadeOutDuration);
    }

    private IEnumerator FadeAlpha(float from, float to, float duration)
    {
        // A zero or negative duration jumps straight to the end value, with no frame spent on the
        // fade.
        if (duration <= 0f)
        {
            SetAlpha(to);
            yield break;
        }

        float elapsed = 0f;
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            // Example: with duration 0.35 and elapsed 0.2, t ≈ 0.571, so alpha is about 0.571
            // while fading in and 0.429 while fading out.
            float t = Mathf.Clamp01(elapsed / duration);
            SetAlpha(Mathf.Lerp(from, to, t));
            yield return null;
        }

        SetAlpha(to);
    }

    private void SetAlpha(float alpha)
    {
        // Color is a struct, so it is copied, changed and written back to reach the renderer.
        Color c = spriteRenderer.color;
        c.a = alpha;
        spriteRenderer.color = c;
    }
}
