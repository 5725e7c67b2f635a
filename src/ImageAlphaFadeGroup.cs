/*
 * Fades the Image on the same GameObject from startAlpha to endAlpha whenever the object is
 * enabled, and back to startAlpha on PlayOut. Alphas are entered as 0–255 and divided by 255,
 * while the colour's RGB stays fixed to the value read in Awake. PlayOut yields for the fade
 * duration, so callers waiting on it resume once the tween should be done.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
    
public class ImageAlphaFadeGroup : MonoBehaviour, IMenuAnimatable
{
    [Header("Set alphas in 0-255 (not 0-1)!")]
    [Range(0f, 255f)]
    public int startAlpha;

    public float duration = 0.3f;
    public Ease easeIn = Ease.OutCubic;
    public Ease easeOut = Ease.InCubic;
    [Range(0f, 255f)]
    public int endAlpha = 255;


    private Image targetImage;
    private Color originalColor;

    void Awake()
    {
        targetImage = GetComponent<Image>();
        if (targetImage == null)
        {
            Debug.LogError("ImageAlphaFadeGroup requires an Image component!");
        }
        // RGB is cached once so later fades only change alpha. Without an Image it falls back to
        // white, and both routines then exit at once.
        originalColor = targetImage != null ? targetImage.color : Color.white;
    }

    void OnEnable()
    {
        // Each enable replays the fade-in from startAlpha.
        PlayIn();
    }

    /// <summary>
    /// Sets the alpha to startAlpha and fades in to endAlpha.
    /// </summary>
    public void PlayIn()
    {
        // Cancels a fade-in routine still waiting on its duration before starting a fresh one.
        StopAllCoroutines();
        StartCoroutine(FadeInRoutine());
    }

    /// <summary>
    /// Fades out to startAlpha.
    /// </summary>
    public IEnumerator PlayOut()
    {
        yield return StartCoroutine(FadeOutRoutine());
    }

    private IEnumerator FadeInRoutine()
    {
        if (targetImage == null)
            yield break;

        // Set to startAlpha instantly
        Color startColor = originalColor;
        // For example, startAlpha 128 gives 128 / 255 ≈ 0.502. Clamp01 keeps values outside 0–255
        // within a valid alpha.
        startColor.a = Mathf.Clamp01(startAlpha / 255f);
        targetImage.color = startColor;

        // Fade to endAlpha
        targetImage.DOKill();
        float endA = Mathf.Clamp01(endAlpha / 255f);
        targetImage.DOFade(endA, duration).SetEase(easeIn);
        yield return new WaitForSeconds(duration);
    }

    private IEnumerator FadeOutRoutine()
    {
        if (targetImage == null)
            yield break;

        // Fade to startAlpha
        targetImage.DOKill();
        float startA = Mathf.Clamp01(startAlpha / 255f);
        targetImage.DOFade(startA, duration).SetEase(easeOut);
        yield return new WaitForSeconds(duration);
    }
}
