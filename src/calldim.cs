using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades one Image's alpha down to dimAlpha and back to the alpha it had before the first dim.
/// </summary>
public class CallDim : MonoBehaviour
{
    [Header("Image Assignment")]
    [Tooltip("The Image to fade")]
    public Image image;
    
    [Header("Dim Settings")]
    [Tooltip("Target alpha value when dimming starts")]
    [SerializeField] private float dimAlpha = 0.5f;    
    [Tooltip("Duration for Start Dim fade")]
    [SerializeField] private float startDimDuration = 1f;    
    [Tooltip("Duration for End Dim fade")]
    [SerializeField] private float endDimDuration = 1f;
    
    private float originalAlpha;
    private Coroutine currentFadeCoroutine;
    
    void Awake()
    {
        // Auto-find image if not assigned
        if (image == null)
        {
            image = GetComponent<Image>();            
            if (image == null)
            {
                Debug.LogWarning($"CallDim: No Image assigned and none found on GameObject {gameObject.name}");
            }
        }
    }
    
    /// <summary>
    /// Called when dimming should start - fades image to dim alpha
    /// </summary>
    public void StartDim()
    {
        if (image == null)
        {
            Debug.LogError("CallDim: Cannot start dim - Image is not assigned!");
            return;
        }
        
        // Store original alpha if we haven't stored it yet
        if (currentFadeCoroutine == null)
        {
            originalAlpha = image.color.a;
        }
        
        // Stop any existing fade
        if (currentFadeCoroutine != null)
        {
            StopCoroutine(currentFadeCoroutine);
        }
        
        currentFadeCoroutine = StartCoroutine(FadeToAlpha(image, dimAlpha, startDimDuration, true));
    }
    
    /// <summary>
    /// Called when dimming should end - fades image back to original alpha
    /// </summary>
    public void EndDim()
    {
        if (image == null)
        {
            Debug.LogError("CallDim: Cannot end dim - Image is not assigned!");
            return;
        }
        
        // Stop any existing fade
        if (currentFadeCoroutine != null)
        {
            StopCoroutine(currentFadeCoroutine);
        }
        
        currentFadeCoroutine = StartCoroutine(FadeToAlpha(image, originalAlpha, endDimDuration, false));
    }
    
    /// <summary>
    /// The colour's RGB comes from the start of the fade; any colour change made elsewhere during
    /// it is overwritten. A duration of zero or less skips the loop and sets the target at once.
    /// </summary>
    private IEnumerator FadeToAlpha(Image img, float targetAlpha, float duration, bool isDimming)
    {
        Color startColor = img.color;
        float startAlpha = startColor.a;
        float elapsed = 0f;
        
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            float t = Mathf.Clamp01(elapsed / duration);
            
            Color newColor = startColor;
            newColor.a = Mathf.Lerp(startAlpha, targetAlpha, t);
            img.color = newColor;
            
            yield return null;
        }
        
        // Ensure we reach the exact target alpha
        Color finalColor = startColor;
        finalColor.a = targetAlpha;
        img.color = finalColor;
        
        // If this was an end dim operation, clear the coroutine reference
        if (!isDimming)
        {
            currentFadeCoroutine = null;
        }
    }
}
