using UnityEngine;

/// <summary>
/// Needs a SpriteRenderer on the same object. Without one it disables itself in Awake, which also
/// keeps Start from running.
/// </summary>
public class SpriteOpacityController : MonoBehaviour
{
    [Header("Configuration")]
    [SerializeField] private float defaultTransitionTime = 1f;
    [SerializeField] private bool initializeOnStart = true;
    [SerializeField] private float startingOpacity = 1f;
    
    // Cached component reference
    private SpriteRenderer spriteRenderer;
    private Coroutine fadeCoroutine;

    void Awake()
    {
        // Cache the sprite renderer reference
        spriteRenderer = GetComponent<SpriteRenderer>();
        
        // Add safety check
        if (spriteRenderer == null)
        {
            Debug.LogError($"❌ No SpriteRenderer found on {gameObject.name}!");
            enabled = false;
            return;
        }
    }

    void Start()
    {
        // Initialize with starting opacity if configured
        if (initializeOnStart)
        {
            SetInstantOpacity(startingOpacity);
        }
    }

    /// <summary>
    /// Sets the sprite's opacity to the target value with smooth transition
    /// </summary>
    /// <param name="targetOpacity">Opacity value between 0 (invisible) and 1 (fully visible)</param>
    public void SetOpacity(float targetOpacity)
    {
        // Clamp opacity value between 0 and 1
        targetOpacity = Mathf.Clamp01(targetOpacity);
        
        // Stop any existing fade coroutine
        if (fadeCoroutine != null)
        {
            // Only one fade runs at a time. The new one starts from whatever alpha the interrupted
            // fade reached.
            StopCoroutine(fadeCoroutine);
        }
        
        // Start new fade transition
        fadeCoroutine = StartCoroutine(FadeRoutine(targetOpacity, defaultTransitionTime));
    }
    
    /// <summary>
    /// Handles the actual fading process over time
    /// </summary>
    private System.Collections.IEnumerator FadeRoutine(float targetOpacity, float duration)
    {
        // Get current color from cached spriteRenderer
        Color currentColor = spriteRenderer.color;
        // RGB is captured once, so colour changes made elsewhere during a fade are overwritten
        // each frame.
        float startOpacity = currentColor.a;
        // With a duration of zero or less the loop is skipped and the target alpha is set at once.
        float elapsed = 0f;
        
        // Fade over time
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            float t = elapsed / duration;
            
            // Apply smooth transition using ease-in-out curve
            float currentOpacity = Mathf.Lerp(startOpacity, targetOpacity, SmoothStep(t));
            
            // Update sprite color with new opacity
            Color newColor = currentColor;
            newColor.a = currentOpacity;
            spriteRenderer.color = newColor;
            
            yield return null;
        }
        
        // Ensure final value is exact
        Color finalColor = currentColor;
        // Setting the exact target afterwards removes any frame-timing error from the last step.
        finalColor.a = targetOpacity;
        spriteRenderer.color = finalColor;
        
        // Cleared so IsFading reports false once the fade completes.
        fadeCoroutine = null;
    }
    
    /// <summary>
    /// Smoothstep function for easing the fade transition
    /// </summary>
    private float SmoothStep(float x)
    {
        // Eases both ends: 0.25 gives 0.156, 0.5 gives 0.5, 0.75 gives 0.844.
        return x * x * (3 - 2 * x);
    }
    
    /// <summary>
    /// Gets the current opacity value
    /// </summary>
    public float GetCurrentOpacity()
    {
        return spriteRenderer.color.a;
    }
    
    /// <summary>
    /// Convenience methods for common opacity levels
    /// </summary>
    public void FadeIn()
    {
        SetOpacity(1f);
    }
    
    public void FadeOut()
    {
        SetOpacity(0f);
    }
    
    /// <summary>
    /// Instantly sets opacity without transition
    /// </summary>
    public void SetInstantOpacity(float opacity)
    {
        if (fadeCoroutine != null)
        {
            StopCoroutine(fadeCoroutine);
            fadeCoroutine = null;
        }
        
        Color color = spriteRenderer.color;
        color.a = Mathf.Clamp01(opacity);
        spriteRenderer.color = color;
    }
    
    /// <summary>
    /// Checks if a fade is currently in progress
    /// </summary>
    public bool IsFading()
    {
        return fadeCoroutine != null;
    }
}
