using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class GalleryVisibilityController : MonoBehaviour
{
    [Tooltip("The gallery item string to check. If this string is NOT in GallerySave, the object will be disabled.")]
    [SerializeField]
    private string galleryItemKey = "";

    [Tooltip("If true, the object will be enabled when the item exists. If false, the object will be disabled when the item exists (inverse behavior).")]
    [SerializeField]
    private bool showWhenItemExists = true;

    [Tooltip("Negative key: If this string exists in GallerySave, the object will be disabled regardless of any other conditions.")]
    [SerializeField]
    private string negativeKey = "";

    private void Start()
    {
        // Check after a delay to ensure GallerySave is initialized
        StartCoroutine(CheckGalleryItemWhenReady());
        SubscribeToGalleryEvents();
    }

    private void OnEnable()
    {
        // Re-check whenever this object is enabled (delayed to ensure GallerySave is ready)
        StartCoroutine(CheckGalleryItemWhenReady());
        SubscribeToGalleryEvents();
    }

    private void OnDestroy()
    {
        UnsubscribeFromGalleryEvents();
    }

    private void SubscribeToGalleryEvents()
    {
        GallerySave.OnGalleryDataChanged -= OnGalleryDataChanged;
        GallerySave.OnGalleryDataChanged += OnGalleryDataChanged;
    }

    private void UnsubscribeFromGalleryEvents()
    {
        GallerySave.OnGalleryDataChanged -= OnGalleryDataChanged;
    }

    private void OnGalleryDataChanged()
    {
        CheckGalleryItem();
    }
    
    private System.Collections.IEnumerator CheckGalleryItemWhenReady()
    {
        // Wait a frame to ensure all Awake() calls are complete
        yield return null;
        
        // Wait for GallerySave to be available
        int maxWaitFrames = 10;
        int waitFrames = 0;
        while (GallerySave.Instance == null && waitFrames < maxWaitFrames)
        {
            yield return null;
            waitFrames++;
        }
        
        CheckGalleryItem();
    }

    /// <summary>
    /// Checks if the gallery item exists and enables/disables the GameObject accordingly.
    /// </summary>
    public void CheckGalleryItem()
    {
        if (GallerySave.Instance == null)
        {
            Debug.LogWarning($"⚠️ GalleryVisibilityController on {gameObject.name}: GallerySave.Instance is null. Object will be disabled.");
            gameObject.SetActive(false);
            return;
        }

        // Check negative key first - if it exists, disable regardless of other conditions
        if (!string.IsNullOrEmpty(negativeKey) && GallerySave.Instance.HasItem(negativeKey))
        {
            gameObject.SetActive(false);
            return;
        }

        // Check if gallery has "All" entry - if so, always enable
        if (GallerySave.Instance.HasItem("All"))
        {
            gameObject.SetActive(true);
            return;
        }

        // Check if gallery item key is valid
        if (string.IsNullOrEmpty(galleryItemKey))
        {
            Debug.LogWarning($"⚠️ GalleryVisibilityController on {gameObject.name}: Gallery item key is empty. Object will be disabled.");
            gameObject.SetActive(false);
            return;
        }

        bool itemExists = GallerySave.Instance.HasItem(galleryItemKey);
        
        // Determine final state based on showWhenItemExists flag
        bool finalState = showWhenItemExists ? itemExists : !itemExists;
        
        gameObject.SetActive(finalState);
    }

    /// <summary>
    /// Sets the gallery item key to check.
    /// </summary>
    public void SetGalleryItemKey(string key)
    {
        galleryItemKey = key;
        CheckGalleryItem();
    }
    
    /// <summary>
    /// Gets the current gallery item key being checked.
    /// </summary>
    public string GetGalleryItemKey()
    {
        return galleryItemKey;
    }
}
