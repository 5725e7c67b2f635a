using UnityEngine;

/// <summary>
/// Switches a CanvasGroup between maxAlpha and dimAlpha, optionally easing over transitionDuration,
/// and registers itself with VisibilitySettingsManager.
/// </summary>
public class CanvasGroupAlphaController : MonoBehaviour
{
    [Header("CanvasGroup Reference")]
    [Tooltip("The CanvasGroup to control. If null, will try to find one on this GameObject.")]
    [SerializeField] private CanvasGroup targetCanvasGroup;

    [Header("Alpha Values")]
    [Tooltip("Maximum alpha value (fully visible).")]
    [SerializeField, Range(0f, 1f)] private float maxAlpha = 1f;
    
    [Tooltip("Dimmed alpha value (semi-transparent).")]
    [SerializeField, Range(0f, 1f)] private float dimAlpha = 0.5f;

    [Header("Transition Settings")]
    [Tooltip("Enable smooth transitions between alpha values.")]
    [SerializeField] private bool useSmoothTransition = true;
    
    [Tooltip("Duration of the transition in seconds (only used if useSmoothTransition is true).")]
    [SerializeField] private float transitionDuration = 0.3f;

    // Track current state
    private bool isAtMax = true;
    private Coroutine currentTransition;

    private void Awake()
    {
        // Auto-find CanvasGroup if not assigned
        if (targetCanvasGroup == null)
        {
            targetCanvasGroup = GetComponent<CanvasGroup>();
            if (targetCanvasGroup == null)
            {
                Debug.LogError($"[CanvasGroupAlphaController] No CanvasGroup found on {gameObject.name} and none assigned in inspector!");
            }
        }
    }

    private void Start()
    {
        // Initialize to max alpha
        if (targetCanvasGroup != null)
        {
            targetCanvasGroup.alpha = maxAlpha;
            isAtMax = true;
        }

        // Register with settings manager
        RegisterWithManager();
    }
    
    /// <summary>
    /// OnEnable runs before Start, so an object enabled in the scene registers twice; the manager
    /// has to tolerate duplicate registration.
    /// </summary>
    private void OnEnable()
    {
        // Also register when enabled (handles prefab instantiation and scene loading)
        RegisterWithManager();
    }
    
    /// <summary>
    /// If the manager is missing, retries exactly once on the next frame and then gives up with a
    /// warning.
    /// </summary>
    private void RegisterWithManager()
    {
        if (VisibilitySettingsManager.Instance != null)
        {
            VisibilitySettingsManager.Instance.RegisterAlphaController(this);
        }
        else
        {
            // Try again next frame if manager doesn't exist yet
            StartCoroutine(DelayedRegistration());
        }
    }
    
    private System.Collections.IEnumerator DelayedRegistration()
    {
        yield return null; // Wait one frame
        
        if (VisibilitySettingsManager.Instance != null)
        {
            VisibilitySettingsManager.Instance.RegisterAlphaController(this);
        }
        else
        {
            Debug.LogWarning($"[CanvasGroupAlphaController] VisibilitySettingsManager not found after delay. Visibility settings may not apply to {gameObject.name}");
        }
    }
    
    /// <summary>
    /// Nothing unregisters on disable, so a disabled controller stays registered until destroyed.
    /// </summary>
    private void OnDestroy()
    {
        // Unregister from settings manager
        if (VisibilitySettingsManager.Instance != null)
        {
            VisibilitySettingsManager.Instance.UnregisterAlphaController(this);
        }
    }

    /// <summary>
    /// Sets the alpha to the maximum value.
    /// </summary>
    /// <param name="instant">If true, ignores smooth transition and sets immediately.</param>
    public void SetToMax(bool instant = false)
    {
        if (targetCanvasGroup == null)
        {
            Debug.LogWarning("[CanvasGroupAlphaController] Cannot set to max - targetCanvasGroup is null!");
            return;
        }

        if (instant || !useSmoothTransition)
        {
            StopTransition();
            targetCanvasGroup.alpha = maxAlpha;
        }
        else
        {
            // Eases from the current alpha, so interrupting a transition continues from wherever
            // it stopped without a jump.
            StartTransition(targetCanvasGroup.alpha, maxAlpha);
        }

        isAtMax = true;
    }

    /// <summary>
    /// Sets the alpha to the dimmed value.
    /// </summary>
    /// <param name="instant">If true, ignores smooth transition and sets immediately.</param>
    public void SetToDim(bool instant = false)
    {
        if (targetCanvasGroup == null)
        {
            Debug.LogWarning("[CanvasGroupAlphaController] Cannot set to dim - targetCanvasGroup is null!");
            return;
        }

        if (instant || !useSmoothTransition)
        {
            StopTransition();
            targetCanvasGroup.alpha = dimAlpha;
        }
        else
        {
            StartTransition(targetCanvasGroup.alpha, dimAlpha);
        }

        isAtMax = false;
    }

    /// <summary>
    /// Toggles between max and dim alpha.
    /// </summary>
    public void Toggle()
    {
        if (isAtMax)
        {
            SetToDim();
        }
        else
        {
            SetToMax();
        }
    }

    /// <summary>
    /// Gets the current alpha value.
    /// </summary>
    /// <returns>Current alpha value.</returns>
    public float GetCurrentAlpha()
    {
        return targetCanvasGroup != null ? targetCanvasGroup.alpha : 0f;
    }

    /// <summary>
    /// Checks if the current state is at max alpha.
    /// </summary>
    /// <returns>True if at max alpha, false if dimmed.</returns>
    public bool IsAtMax()
    {
        return isAtMax;
    }

    /// <summary>
    /// Sets the maximum alpha value at runtime.
    /// </summary>
    /// <param name="value">New max alpha value (0-1).</param>
    public void SetMaxAlpha(float value)
    {
        maxAlpha = Mathf.Clamp01(value);
    }

    /// <summary>
    /// Sets the dim alpha value at runtime.
    /// </summary>
    /// <param name="value">New dim alpha value (0-1).</param>
    public void SetDimAlpha(float value)
    {
        dimAlpha = Mathf.Clamp01(value);
    }

    /// <summary>
    /// Gets the current max alpha value.
    /// </summary>
    /// <returns>Max alpha value.</returns>
    public float GetMaxAlpha()
    {
        return maxAlpha;
    }

    /// <summary>
    /// Gets the current dim alpha value.
    /// </summary>
    /// <returns>Dim alpha value.</returns>
    public float GetDimAlpha()
    {
        return dimAlpha;
    }

    private void StartTransition(float startAlpha, float targetAlpha)
    {
        // Stop any existing transition
        if (currentTransition != null)
        {
            StopCoroutine(currentTransition);
        }

        currentTransition = StartCoroutine(TransitionCoroutine(startAlpha, targetAlpha));
    }

    /// <summary>
    /// Uses scaled time, so with Time.timeScale at 0 the alpha never moves and the coroutine never
    /// ends. A duration of zero or less sets the target at once.
    /// </summary>
    private System.Collections.IEnumerator TransitionCoroutine(float startAlpha, float targetAlpha)
    {
        if (targetCanvasGroup == null)
        {
            yield break;
        }

        float elapsed = 0f;

        while (elapsed < transitionDuration)
        {
            elapsed += Time.deltaTime;
            float t = Mathf.Clamp01(elapsed / transitionDuration);
            
            targetCanvasGroup.alpha = Mathf.Lerp(startAlpha, targetAlpha, t);
            
            yield return null;
        }

        // Ensure we reach the exact target alpha
        targetCanvasGroup.alpha = targetAlpha;
        currentTransition = null;
    }

    /// <summary>
    /// Stops any ongoing transition, leaving the current alpha as it is.
    /// </summary>
    public void StopTransition()
    {
        if (currentTransition != null)
        {
            StopCoroutine(currentTransition);
            currentTransition = null;
        }
    }
}
