using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Controls the alpha (visibility) of a target CanvasGroup's UI elements.
/// Can be called from a button click or other UI events.
/// Clicking anywhere on the screen will restore the alpha.
/// </summary>
public class GalleryViewerAlphaController : MonoBehaviour
{
    [Header("Canvas Group Reference")]
    [Tooltip("The CanvasGroup whose alpha will be controlled")]
    [SerializeField] private CanvasGroup targetCanvasGroup;

    [Header("Toggle Button")]
    [Tooltip("Button that will toggle the UI visibility (hide/show). Leave empty if you want to call ToggleUI() or HideUI()/RestoreUI() manually.")]
    [SerializeField] private Button toggleButton;

    [Header("Click Detection")]
    [Tooltip("If true, clicking anywhere on the screen will restore the alpha. Requires a full-screen transparent Image/Button.")]
    [SerializeField] private bool useClickToRestore = true;

    [Tooltip("Full-screen transparent Image/Button used to detect clicks for restoring. Only needed if useClickToRestore is true.")]
    [SerializeField] private GameObject clickDetectionArea;

    [Header("Settings")]
    [Tooltip("If true, the click detection area will be automatically created if not assigned.")]
    [SerializeField] private bool autoCreateClickArea = true;

    private bool isHidden;
    /// <summary>
    /// Starts at 1 so restoring before any hide shows the group fully.
    /// </summary>
    private float previousAlpha = 1f;

    private void Awake()
    {
        // Auto-find CanvasGroup if not assigned
        if (targetCanvasGroup == null)
        {
            targetCanvasGroup = GetComponent<CanvasGroup>();
            if (targetCanvasGroup == null)
            {
                Debug.LogError($"[GalleryViewerAlphaController] No CanvasGroup found on {gameObject.name} and none assigned in inspector!");
            }
        }

        // Store initial alpha value
        if (targetCanvasGroup != null)
        {
            // Captured after auto-finding so restore returns to the alpha set up in the scene.
            previousAlpha = targetCanvasGroup.alpha;
        }

        // Setup toggle button
        if (toggleButton != null)
        {
            toggleButton.onClick.AddListener(ToggleUI);
        }

        // Setup click detection area
        if (useClickToRestore)
        {
            // Runs in Awake, so a created overlay joins the canvas before any HideUI call.
            SetupClickDetectionArea();
        }
    }

    private void OnDestroy()
    {
        if (toggleButton != null)
        {
            toggleButton.onClick.RemoveListener(ToggleUI);
        }
    }

    /// <summary>
    /// Sets up the click detection area for restoring alpha on click.
    /// </summary>
    private void SetupClickDetectionArea()
    {
        if (clickDetectionArea != null)
        {
            // Use the assigned area
            SetupClickAreaComponent(clickDetectionArea);
        }
        else if (autoCreateClickArea)
        {
            // Create a full-screen transparent overlay
            Canvas canvas = GetComponentInParent<Canvas>();
            if (canvas == null)
            {
                // Falls back to any Canvas in the scene, which may not be the one holding this UI.
                canvas = FindObjectOfType<Canvas>();
            }

            if (canvas != null)
            {
                GameObject overlay = new GameObject("GalleryClickRestoreArea");
                // false keeps local layout values so the stretched anchors below fill the parent.
                overlay.transform.SetParent(canvas.transform, false);

                // Setup RectTransform for full-screen
                RectTransform overlayRect = overlay.AddComponent<RectTransform>();
                overlayRect.anchorMin = Vector2.zero;
                overlayRect.anchorMax = Vector2.one;
                // Zero size delta with 0..1 anchors makes the rect exactly cover the canvas.
                overlayRect.sizeDelta = Vector2.zero;
                overlayRect.anchoredPosition = Vector2.zero;

                // Ensure it's rendered on top
                overlay.transform.SetAsLastSibling();

                // Add Image component for click detection
                Image overlayImage = overlay.AddComponent<Image>();
                // Alpha 0 stays invisible, while raycastTarget still lets it catch clicks.
                overlayImage.color = new Color(0, 0, 0, 0); // Fully transparent
                overlayImage.raycastTarget = true;

                // Add Button component and wire it up
                Button button = overlay.AddComponent<Button>();
                button.onClick.AddListener(RestoreUI);

                // Initially disabled - only enabled when hidden
                overlay.SetActive(false);

                clickDetectionArea = overlay;
                Debug.Log($"[GalleryViewerAlphaController] Created automatic click detection area on {overlay.name}");
            }
            else
            {
                Debug.LogWarning("[GalleryViewerAlphaController] Could not find Canvas to create click detection area!");
            }
        }
    }

    /// <summary>
    /// Sets up an existing GameObject as a click detection area.
    /// </summary>
    private void SetupClickAreaComponent(GameObject clickArea)
    {
        // Ensure it has a Button component
        Button button = clickArea.GetComponent<Button>();
        if (button == null)
        {
            button = clickArea.AddComponent<Button>();
        }

        // Remove existing listeners and add our restore listener
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(RestoreUI);

        // Ensure it has an Image component for raycast detection
        Image image = clickArea.GetComponent<Image>();
        if (image == null)
        {
            image = clickArea.AddComponent<Image>();
            image.color = new Color(0, 0, 0, 0); // Fully transparent
        }
        // Without a raycast target the Button never receives pointer clicks.
        image.raycastTarget = true;

        // Initially disabled
        clickArea.SetActive(false);
    }

    /// <summary>
    /// Toggles the UI between hidden and visible states.
    /// </summary>
    public void ToggleUI()
    {
        if (isHidden)
        {
            RestoreUI();
        }
        else
        {
            HideUI();
        }
    }

    /// <summary>
    /// Hides the UI by setting alpha to 0.
    /// </summary>
    public void HideUI()
    {
        if (targetCanvasGroup == null)
        {
            return;
        }

        // Store current alpha before hiding
        if (!isHidden)
        {
            previousAlpha = targetCanvasGroup.alpha;
        }

        targetCanvasGroup.alpha = 0f;
        isHidden = true;

        // Enable the click detection area when hidden (if using click to restore)
        if (useClickToRestore && clickDetectionArea != null)
        {
            clickDetectionArea.SetActive(true);
        }

        Debug.Log($"[GalleryViewerAlphaController] UI hidden. Previous alpha: {previousAlpha}");
    }

    /// <summary>
    /// Restores the UI to its previous alpha state.
    /// Can be called by clicking anywhere on screen.
    /// </summary>
    public void RestoreUI()
    {
        if (targetCanvasGroup == null)
        {
            return;
        }

        // Prevents a stray overlay click from overwriting a visible alpha.
        if (!isHidden)
        {
            // Already restored, do nothing
            return;
        }

        targetCanvasGroup.alpha = previousAlpha;
        isHidden = false;

        // Disable the click detection area when restored (if using click to restore)
        if (clickDetectionArea != null)
        {
            // Not gated on useClickToRestore, so an assigned area is always turned off on restore.
            clickDetectionArea.SetActive(false);
        }

        Debug.Log($"[GalleryViewerAlphaController] UI restored. Alpha: {previousAlpha}");
    }

    /// <summary>
    /// Sets the UI to a specific alpha value.
    /// </summary>
    public void SetAlpha(float alpha)
    {
        if (targetCanvasGroup == null)
        {
            return;
        }

        // If not currently hidden, update the previous alpha
        if (!isHidden)
        {
            previousAlpha = alpha;
        }

        targetCanvasGroup.alpha = alpha;
    }

    /// <summary>
    /// Gets the current alpha value.
    /// </summary>
    public float GetAlpha()
    {
        return targetCanvasGroup != null ? targetCanvasGroup.alpha : 0f;
    }

    /// <summary>
    /// Returns true if the UI is currently hidden.
    /// </summary>
    public bool IsHidden()
    {
        return isHidden;
    }
}
