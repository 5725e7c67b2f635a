using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Manages fade in/out effects independently from image display components.
/// Create an instance of this script and attach it to a GameObject to enable fade effects.
/// </summary>
public class FadeManager : MonoBehaviour
{
    public static FadeManager Instance { get; private set; }

    [SerializeField] private float fadeOutDuration = 1f;
    [SerializeField] private float fadeInDuration = 1f;
    [SerializeField] private float additionalWaitTime = 0.5f;
    [SerializeField] private bool fadeInOnStart = false;

    private CanvasGroup fadeCanvasGroup;
    private GameObject fadeCanvasObj;
    private BGMController bgmController;
    
    // Public property to check if FadeManager is ready
    public bool IsReady => fadeCanvasGroup != null && fadeCanvasObj != null;

    void Awake()
    {
        // Implement Singleton pattern
        if (Instance == null)
        {
            Instance = this;
            InitializeFadeManager();
        }
        else
        {
            // A later duplicate destroys its whole GameObject, not just this component.
            Destroy(gameObject);
        }
    }

    private void InitializeFadeManager()
    {
        try
        {
            // Create the fade canvas
            CreateFadeCanvas();
            
            // Find BGM controller
            bgmController = FindObjectOfType<BGMController>();
            
            // Verify initialization was successful
            if (!IsReady)
            {
                Debug.LogError("FadeManager: Initial creation failed, attempting recovery...");
                StartCoroutine(DelayedInitializationRetry());
            }
            else
            {
                Debug.Log($"FadeManager: Initialized successfully, IsReady = {IsReady}");
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError($"FadeManager: Critical error during initialization: {e.Message}");
            StartCoroutine(DelayedInitializationRetry());
        }
    }

    private System.Collections.IEnumerator DelayedInitializationRetry()
    {
        Debug.Log("FadeManager: Attempting delayed initialization retry...");
        yield return null; // Wait one frame
        
        CreateFadeCanvas();
        
        if (!IsReady)
        {
            Debug.LogError("FadeManager: Delayed initialization also failed. FadeManager may not function properly.");
        }
        else
        {
            Debug.Log("FadeManager: Delayed initialization successful!");
        }
    }

    void Start()
    {
        // If fadeInOnStart is selected, perform a fade-in from black at the beginning.
        if (fadeInOnStart && fadeCanvasGroup != null)
        {
            // Activate the fade canvas immediately so the black screen is visible.
            SetFadeCanvasVisibility(true);
            // Set the fade canvas alpha to fully black.
            fadeCanvasGroup.alpha = 1f;
            // Start the fade-in coroutine.
            StartCoroutine(FadeInCoroutine(true));
        }
    }

    /// <summary>
    /// Creates a canvas with a fullscreen black image for fade effects
    /// </summary>
    private void CreateFadeCanvas()
    {
        try
        {
            // Create the canvas object
            fadeCanvasObj = new GameObject("FadeCanvas");
            fadeCanvasObj.transform.SetParent(transform);

            // Add and configure canvas component
            Canvas fadeCanvas = fadeCanvasObj.AddComponent<Canvas>();
            fadeCanvas.renderMode = RenderMode.ScreenSpaceOverlay;
            // 9999 places the overlay above canvases with lower sorting orders.
            fadeCanvas.sortingOrder = 9999; // Very high to ensure it's on top
            fadeCanvasObj.AddComponent<GraphicRaycaster>();

            // Add canvas group for fading
            fadeCanvasGroup = fadeCanvasObj.AddComponent<CanvasGroup>();
            fadeCanvasGroup.alpha = 0f;
            // Raycasts are blocked only during a fade out and until the next fade in ends, so
            // input is held back while the screen is black.
            fadeCanvasGroup.blocksRaycasts = false;

            // Create a fullscreen black image
            RectTransform rectTransform = fadeCanvasObj.GetComponent<RectTransform>();
            rectTransform.anchorMin = Vector2.zero;
            rectTransform.anchorMax = Vector2.one;
            // Full-stretch anchors with zero size make the rect fill the screen.
            rectTransform.sizeDelta = Vector2.zero;

            // Add image component
            Image blackImage = fadeCanvasObj.AddComponent<Image>();
            blackImage.color = Color.black;
            blackImage.raycastTarget = true;

            // Hide the canvas initially
            SetFadeCanvasVisibility(false);
            
            Debug.Log("FadeManager: CreateFadeCanvas completed successfully");
        }
        catch (System.Exception e)
        {
            Debug.LogError($"FadeManager: Error creating fade canvas: {e.Message}");
            // Ensure fadeCanvasGroup is null if creation failed
            fadeCanvasGroup = null;
            fadeCanvasObj = null;
        }
    }

    /// <summary>
    /// Shows or hides the fade canvas
    /// </summary>
    public void SetFadeCanvasVisibility(bool isVisible)
    {
        if (fadeCanvasObj != null)
        {
            fadeCanvasObj.SetActive(isVisible);
        }
    }
    
    /// <summary>
    /// Coroutine for fade out effect (fade to black)
    /// </summary>
    public System.Collections.IEnumerator FadeOutCoroutine(System.Action onFadeComplete, bool fadeBGM = true)
    {
        // Try to recover fadeCanvasGroup if it's null
        if (fadeCanvasGroup == null)
        {
            Debug.LogError("FadeManager: fadeCanvasGroup is null! Attempting self-healing...");
            yield return StartCoroutine(AttemptSelfHeal());
            
            if (fadeCanvasGroup == null)
            {
                Debug.LogError("FadeManager: Self-healing failed. Cannot perform fade out.");
                // The callback still runs on failure so scene changes waiting on it do not stall.
                onFadeComplete?.Invoke();
                yield break;
            }
        }
        
        // Additional safety check
        if (fadeCanvasGroup == null)
        {
            Debug.LogError("FadeManager: fadeCanvasGroup became null during fade out! Aborting.");
            onFadeComplete?.Invoke();
            yield break;
        }
        
        // Activate fade canvas
        SetFadeCanvasVisibility(true);
        fadeCanvasGroup.alpha = 0;
        fadeCanvasGroup.blocksRaycasts = true;
        
        // Start BGM fadeout if requested
        if (fadeBGM && bgmController != null)
        {
            // The music fade gets the same duration as the screen fade so both finish together.
            bgmController.FadeOutBGM(fadeOutDuration);
        }

        // Perform fade to black
        float elapsedTime = 0f;
        // With a zero duration the loop is skipped and alpha jumps straight to 1.
        while (elapsedTime < fadeOutDuration)
        {
            // Check for null reference again during coroutine execution
            if (fadeCanvasGroup == null)
            {
                Debug.LogError("FadeManager: fadeCanvasGroup became null during fade out loop! Aborting.");
                onFadeComplete?.Invoke();
                yield break;
            }
            
            elapsedTime += Time.unscaledDeltaTime;
            fadeCanvasGroup.alpha = Mathf.Clamp01(elapsedTime / fadeOutDuration);
            yield return null;
        }

        // Final safety check before setting alpha
        if (fadeCanvasGroup != null)
        {
            fadeCanvasGroup.alpha = 1;
        }
        else
        {
            Debug.LogError("FadeManager: fadeCanvasGroup is null at end of fade out!");
        }
        
        // Optional additional wait time
        if (additionalWaitTime > 0)
        {
            // Realtime wait keeps a paused timeScale from holding the screen black forever.
            yield return new WaitForSecondsRealtime(additionalWaitTime);
        }
        
        // Execute callback if provided
        onFadeComplete?.Invoke();
    }
    
    /// <summary>
    /// Coroutine for fade in effect (fade from black)
    /// </summary>
    public System.Collections.IEnumerator FadeInCoroutine(bool fadeBGM = true)
    {
        // Try to recover fadeCanvasGroup if it's null
        if (fadeCanvasGroup == null)
        {
            Debug.LogError("FadeManager: fadeCanvasGroup is null! Attempting self-healing...");
            yield return StartCoroutine(AttemptSelfHeal());
            
            if (fadeCanvasGroup == null)
            {
                Debug.LogError("FadeManager: Self-healing failed. Cannot perform fade in.");
                yield break;
            }
        }
        
        // Additional safety check
        if (fadeCanvasGroup == null)
        {
            Debug.LogError("FadeManager: fadeCanvasGroup became null during fade in! Aborting.");
            yield break;
        }
        
        // Set fade canvas to fully opaque (black screen)
        SetFadeCanvasVisibility(true);
        // Always starts from full black, so a fade in while the screen is clear shows a sudden
        // black frame first.
        fadeCanvasGroup.alpha = 1;
        
        // Perform fade from black
        float elapsedTime = 0f;
        while (elapsedTime < fadeInDuration)
        {
            // Check for null reference again during coroutine execution
            if (fadeCanvasGroup == null)
            {
                Debug.LogError("FadeManager: fadeCanvasGroup became null during fade in loop! Aborting.");
                yield break;
            }
            
            elapsedTime += Time.unscaledDeltaTime;
            fadeCanvasGroup.alpha = Mathf.Clamp01(1f - (elapsedTime / fadeInDuration));
            yield return null;
        }
        
        // Clean up after fade in
        if (fadeCanvasGroup != null)
        {
            fadeCanvasGroup.alpha = 0;
            fadeCanvasGroup.blocksRaycasts = false;
            // The canvas is deactivated after the fade in, so it neither draws nor takes clicks
            // until the next fade.
            SetFadeCanvasVisibility(false);
        }
        else
        {
            Debug.LogError("FadeManager: fadeCanvasGroup is null at end of fade in!");
        }
    }

    /// <summary>
    /// Fade out to black (simplified version of FadeOutCoroutine)
    /// </summary>
    public void FadeOut(System.Action onComplete = null)
    {
        // Safety check
        if (fadeCanvasGroup != null)
        {
            StartCoroutine(FadeOutCoroutine(onComplete, true));
        }
        else
        {
            Debug.LogError("FadeManager: Cannot fade out - fadeCanvasGroup is null, attempting self-heal");
            StartCoroutine(SelfHealAndFadeOut(onComplete));
        }
    }
    
    /// <summary>
    /// Fade in from black (simplified version of FadeInCoroutine)
    /// </summary>
    public void FadeIn()
    {
        // Safety check
        if (fadeCanvasGroup != null)
        {
            StartCoroutine(FadeInCoroutine(true));
        }
        else
        {
            Debug.LogError("FadeManager: Cannot fade in - fadeCanvasGroup is null, attempting self-heal");
            StartCoroutine(SelfHealAndFadeIn());
        }
    }

    /// <summary>
    /// Attempts to fix missing components by recreating the fade canvas
    /// </summary>
    private System.Collections.IEnumerator SelfHealAndFadeOut(System.Action onComplete)
    {
        yield return StartCoroutine(AttemptSelfHeal());
        if (IsReady)
        {
            yield return StartCoroutine(FadeOutCoroutine(onComplete, true));
        }
        else
        {
            Debug.LogError("FadeManager: Self-heal failed for FadeOut");
            onComplete?.Invoke();
        }
    }
    
    private System.Collections.IEnumerator SelfHealAndFadeIn()
    {
        yield return StartCoroutine(AttemptSelfHeal());
        if (IsReady)
        {
            yield return StartCoroutine(FadeInCoroutine(true));
        }
        else
        {
            Debug.LogError("FadeManager: Self-heal failed for FadeIn");
        }
    }
    
    /// <summary>
    /// Attempts to fix the fade manager by recreating the canvas
    /// </summary>
    private System.Collections.IEnumerator AttemptSelfHeal()
    {
        Debug.Log("FadeManager: Attempting self-healing...");
        
        // Destroy and recreate the fade canvas if it exists but fadeCanvasGroup is null
        if (fadeCanvasObj != null && fadeCanvasGroup == null)
        {
            // Immediate destruction removes the old canvas this frame, before its replacement is
            // made.
            DestroyImmediate(fadeCanvasObj);
            fadeCanvasObj = null;
        }
        
        // Recreate the fade canvas
        CreateFadeCanvas();
        
        // Wait a frame to ensure everything is set up
        yield return null;
        
        if (IsReady)
        {
            Debug.Log("FadeManager: Self-healing successful!");
        }
        else
        {
            Debug.LogError("FadeManager: Self-healing failed!");
        }
    }

    /// <summary>
    /// Safe fade in that waits for FadeManager to be ready
    /// </summary>
    public void SafeFadeIn()
    {
        if (IsReady)
        {
            FadeIn();
        }
        else
        {
            Debug.LogWarning("FadeManager: Not ready yet, starting SafeFadeIn coroutine");
            StartCoroutine(SafeFadeInCoroutine());
        }
    }
    
    private System.Collections.IEnumerator SafeFadeInCoroutine()
    {
        Debug.Log("FadeManager: SafeFadeInCoroutine - waiting for initialization...");
        
        // Wait up to 5 seconds for initialization
        float startTime = Time.unscaledTime;
        // Five seconds of unscaled time before giving up and forcing a rebuild.
        float timeout = 5f;
        
        while (!IsReady && (Time.unscaledTime - startTime) < timeout)
        {
            yield return null;
        }
        
        if (!IsReady)
        {
            Debug.LogError("FadeManager: SafeFadeInCoroutine timeout - attempting self-healing");
            yield return StartCoroutine(AttemptSelfHeal());
            
            if (!IsReady)
            {
                Debug.LogError("FadeManager: SafeFadeInCoroutine failed even after self-healing");
                yield break;
            }
        }
        
        Debug.Log("FadeManager: SafeFadeInCoroutine - now ready, starting fade in");
        yield return StartCoroutine(FadeInCoroutine(true));
    }
    
    /// <summary>
    /// Manually force re-initialization of the fade canvas
    /// </summary>
    public void ForceReinitialize()
    {
        Debug.Log("FadeManager: Force reinitializing fade canvas...");
        
        // Clean up existing canvas if it exists
        if (fadeCanvasObj != null)
        {
            DestroyImmediate(fadeCanvasObj);
            fadeCanvasObj = null;
        }
        
        // Reset references
        fadeCanvasGroup = null;
        
        // Recreate everything
        CreateFadeCanvas();
        
        Debug.Log($"FadeManager: Reinitialization complete, fadeCanvasGroup = {(fadeCanvasGroup != null ? "ready" : "null")}");
    }
    
    /// <summary>
    /// Public method to trigger self-healing manually
    /// </summary>
    public void TriggerSelfHeal()
    {
        if (!IsReady)
        {
            Debug.Log("FadeManager: Manual self-heal triggered");
            StartCoroutine(AttemptSelfHeal());
        }
        else
        {
            Debug.Log("FadeManager: Self-heal not needed, already ready");
        }
    }
    
    /// <summary>
    /// Set fade alpha instantly without transition
    /// </summary>
    public void SetFadeAlpha(float alpha)
    {
        if (fadeCanvasGroup != null)
        {
            fadeCanvasGroup.alpha = Mathf.Clamp01(alpha);
            // Hides the canvas at alpha zero so an invisible overlay does not take input.
            SetFadeCanvasVisibility(alpha > 0);
        }
        else if (IsReady) // Try to find it again if IsReady but local var is null
        {
             // Recover reference
            fadeCanvasGroup = fadeCanvasObj?.GetComponent<CanvasGroup>();
            if (fadeCanvasGroup != null)
            {
                fadeCanvasGroup.alpha = Mathf.Clamp01(alpha);
                SetFadeCanvasVisibility(alpha > 0);
            }
        }
    }
}
