using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Fades one Image found by the name "Dim" between its starting alpha and targetAlpha, with only
/// one fade coroutine running at a time.
/// </summary>
public class DimController : MonoBehaviour
{
    [Header("Dim Settings")]
    [Tooltip("Duration for fade in when triggering dim")]
    [SerializeField] private float fadeInTime = 1f;
    
    [Tooltip("Duration for fade out when ending dim")]
    [SerializeField] private float fadeOutTime = 1f;
    
    [Tooltip("Target alpha value when dim is active (0 = transparent, 1 = opaque)")]
    [SerializeField, Range(0f, 1f)] private float targetAlpha = 0.5f;
    
    private Image dimImage;
    /// <summary>
    /// Alpha that EndDim returns to; captured in Awake, in SetDimImage, and again whenever
    /// TriggerDim starts while no fade is running.
    /// </summary>
    private float originalAlpha;
    private Coroutine currentFadeCoroutine;

    void Awake()
    {
        // Try to find the Dim image automatically
        dimImage = FindDimImage();
        
        if (dimImage == null)
        {
            Debug.LogWarning("DimController: Could not find Image object named 'Dim'. Please assign it manually or ensure it exists in the scene.");
            // Leaves dimImage null, so TriggerDim and EndDim log an error and do nothing until
            // SetDimImage is called.
            return;
        }
        
        // Store the original alpha
        originalAlpha = dimImage.color.a;
    }

    /// <summary>
    /// Searches for an Image object named "Dim" in the scene
    /// </summary>
    /// <returns>The found Image component, or null if not found</returns>
    private Image FindDimImage()
    {
        // First, try to find by name directly
        GameObject dimObject = GameObject.Find("Dim");
        // GameObject.Find only sees active objects, so an inactive "Dim" falls through to the
        // child search below.
        if (dimObject != null)
        {
            Image image = dimObject.GetComponent<Image>();
            if (image != null)
            {
                return image;
            }
        }
        
        // If not found by name, search all Image components for one named "Dim"
        Image[] allImages = GetComponentsInChildren<Image>(true);
        foreach (Image img in allImages)
        {
            if (img.gameObject.name == "Dim")
            {
                return img;
            }
        }
        
        // Last resort: check if this script is on an object named "Dim"
        Image thisImage = GetComponent<Image>();
        if (thisImage != null && gameObject.name == "Dim")
        {
            return thisImage;
        }
        
        return null;
    }

    /// <summary>
    /// Manually set the Dim Image if you prefer to assign it via code or if auto-finding doesn't work
    /// </summary>
    public void SetDimImage(Image image)
    {
        dimImage = image;
        if (dimImage != null)
        {
            originalAlpha = dimImage.color.a;
        }
    }

    /// <summary>
    /// Triggers the dim effect by fading to the target alpha
    /// </summary>
    public void TriggerDim()
    {
        if (dimImage == null)
        {
            Debug.LogError("DimController: Cannot trigger dim - Dim Image is not assigned!");
            return;
        }

        // Store original alpha before starting dim (if not already stored)
        if (currentFadeCoroutine == null)
        {
            originalAlpha = dimImage.color.a;
        }

        // Stop any existing fade coroutine
        if (currentFadeCoroutine != null)
        {
            StopCoroutine(currentFadeCoroutine);
        }

        // Start fade to target alpha
        currentFadeCoroutine = StartCoroutine(FadeToAlpha(dimImage, targetAlpha, fadeInTime));
    }

    /// <summary>
    /// Ends the dim effect by fading back to the original alpha
    /// </summary>
    public void EndDim()
    {
        if (dimImage == null)
        {
            Debug.LogError("DimController: Cannot end dim - Dim Image is not assigned!");
            return;
        }

        // Stop any existing fade coroutine
        if (currentFadeCoroutine != null)
        {
            StopCoroutine(currentFadeCoroutine);
        }

        // Start fade back to original alpha
        currentFadeCoroutine = StartCoroutine(FadeToAlpha(dimImage, originalAlpha, fadeOutTime));
    }

    /// <summary>
    /// Coroutine that smoothly fades the image alpha to the target value over the specified duration
    /// </summary>
    private IEnumerator FadeToAlpha(Image img, float targetAlpha, float duration)
    {
        Color startColor = img.color;
        float startAlpha = startColor.a;
        float elapsed = 0f;

        // With duration zero or negative the loop never runs and the alpha jumps straight to the
        // target.
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            // Clamp keeps t at 1 when the last frame overshoots, e.g. elapsed 1.02 over duration 1
            // gives t 1, not 1.02.
            float t = Mathf.Clamp01(elapsed / duration);
            Color newColor = startColor;
            newColor.a = Mathf.Lerp(startAlpha, targetAlpha, t);
            img.color = newColor;
            yield return null;
        }

        // Ensure we end up at exactly the target alpha
        Color finalColor = startColor;
        finalColor.a = targetAlpha;
        img.color = finalColor;
        
        // Cleared here so TriggerDim knows the fade is idle; a stopped coroutine never reaches
        // this line, and the next fade replaces the handle.
        currentFadeCoroutine = null;
    }
}
