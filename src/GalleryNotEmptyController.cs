using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// Shows or hides its own GameObject depending on whether any gallery items are saved, or the
/// reverse when showWhenGalleryHasEntries is false.
/// </summary>
public class GalleryNotEmptyController : MonoBehaviour
{
    [Tooltip("If true, the object will be enabled when gallery has entries. If false, the object will be disabled when gallery has entries (inverse behavior).")]
    [SerializeField]
    private bool showWhenGalleryHasEntries = true;
    
    private bool hasChecked = false;
    /// <summary>
    /// Static, so it outlives scenes. Entries are removed in OnDestroy or skipped when Unity
    /// reports them destroyed.
    /// </summary>
    private static List<GalleryNotEmptyController> allControllers = new List<GalleryNotEmptyController>();
    private static MonoBehaviour staticHelper = null;

    private void Awake()
    {
        // Register this controller
        if (!allControllers.Contains(this))
        {
            allControllers.Add(this);
        }
        
        // Try to check immediately if GallerySave is available
        if (GallerySave.Instance != null)
        {
            CheckGalleryEntries();
            hasChecked = true;
        }
        else
        {
            // If GallerySave isn't ready, ensure one controller runs the coroutine
            EnsureStaticHelper();
        }
    }
    
    private void OnDestroy()
    {
        allControllers.Remove(this);
    }
    
    private static void EnsureStaticHelper()
    {
        // Create a helper GameObject if it doesn't exist
        if (staticHelper == null)
        {
            // A separate persistent helper runs the shared coroutine, because a controller that
            // disables itself would stop any coroutine running on it.
            GameObject helperObj = new GameObject("GalleryNotEmptyControllerHelper");
            staticHelper = helperObj.AddComponent<HelperMonoBehaviour>();
            DontDestroyOnLoad(helperObj);
            staticHelper.StartCoroutine(CheckAllControllersWhenReady());
        }
    }
    
    private static IEnumerator CheckAllControllersWhenReady()
    {
        // Wait for GallerySave to be available
        yield return null;
        
        // Waits at most 1 + 30 + 2 frames in total before checking every registered controller.
        int maxWaitFrames = 30;
        int waitFrames = 0;
        while (GallerySave.Instance == null && waitFrames < maxWaitFrames)
        {
            yield return null;
            waitFrames++;
        }
        
        // Wait 2 frames total to ensure all Awake() and Start() calls are complete
        yield return null;
        yield return null;
        
        // Check all controllers now that GallerySave is definitely ready
        for (int i = allControllers.Count - 1; i >= 0; i--)
        {
            // Destroyed Unity objects compare equal to null here, which is what lets stale entries
            // be dropped.
            if (allControllers[i] != null)
            {
                allControllers[i].CheckGalleryEntries();
                allControllers[i].hasChecked = true;
            }
            else
            {
                allControllers.RemoveAt(i);
            }
        }
    }

    private void Start()
    {
        // If we haven't checked yet, try again here (in case GallerySave wasn't ready in Awake)
        if (!hasChecked)
        {
            StartCoroutine(CheckGalleryWhenReady());
        }
        // If already checked, don't check again - this prevents race conditions
    }

    /// <summary>
    /// Calling SetActive(false) from CheckGalleryEntries stops this object's coroutines, so a later
    /// re-enable starts the check again.
    /// </summary>
    private void OnEnable()
    {
        // Only check on enable if GameObject is actually active (not during initial disabled state)
        if (gameObject.activeSelf)
        {
            // Wait for GallerySave to be ready before checking
            StartCoroutine(CheckGalleryWhenReady());
        }
        else if (GallerySave.Instance != null)
        {
            // GallerySave is ready, check immediately
            CheckGalleryEntries();
        }
    }
    
    private System.Collections.IEnumerator CheckGalleryWhenReady()
    {
        // Wait a frame to ensure all Awake() calls are complete
        yield return null;
        
        // Wait for GallerySave to be available
        int maxWaitFrames = 30;
        int waitFrames = 0;
        while (GallerySave.Instance == null && waitFrames < maxWaitFrames)
        {
            yield return null;
            waitFrames++;
        }
        
        // Wait 2 frames to ensure data is fully loaded (prevents race condition)
        yield return null;
        yield return null;
        
        // Set before the check because the check may deactivate this object.
        hasChecked = true;
        CheckGalleryEntries();
    }

    /// <summary>
    /// Checks if gallery has entries and enables/disables the GameObject accordingly.
    /// </summary>
    public void CheckGalleryEntries()
    {
        bool shouldBeActive;
        if (GallerySave.Instance == null)
        {
            Debug.LogWarning($"⚠️ GalleryNotEmptyController on {gameObject.name}: GallerySave.Instance is null. Object will be disabled.");
            // With no GallerySave, the object is shown only in inverse mode
            // (showWhenGalleryHasEntries false).
            shouldBeActive = showWhenGalleryHasEntries ? false : true; // If showing when empty, enable; if showing when full, disable
            gameObject.SetActive(shouldBeActive);
            return;
        }

        List<string> galleryItems = GallerySave.Instance.GetGalleryItems();
        bool hasEntries = galleryItems != null && galleryItems.Count > 0;
        
        Debug.Log($"🔍 GalleryNotEmptyController on {gameObject.name}: " +
                  $"showWhenGalleryHasEntries={showWhenGalleryHasEntries}, " +
                  $"galleryItems is null={galleryItems == null}, " +
                  $"galleryItems.Count={galleryItems?.Count ?? 0}, " +
                  $"hasEntries={hasEntries}, " +
                  $"current active state={gameObject.activeSelf}");
        
        // Example: 3 saved items with the flag true gives active; 0 items with the flag false also
        // gives active.
        shouldBeActive = showWhenGalleryHasEntries ? hasEntries : !hasEntries;
        Debug.Log($"🔍 GalleryNotEmptyController on {gameObject.name}: Setting active state to {shouldBeActive}");
        gameObject.SetActive(shouldBeActive);
    }

    /// <summary>
    /// Manually refresh the check (useful if you need to re-check after a delay or from other scripts).
    /// </summary>
    [ContextMenu("Refresh Check")]
    public void RefreshCheck()
    {
        CheckGalleryEntries();
    }
    
    /// <summary>
    /// Helper MonoBehaviour for static coroutine management
    /// </summary>
    private class HelperMonoBehaviour : MonoBehaviour { }
}
