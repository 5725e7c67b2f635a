using System.Collections.Generic;
using System.Collections;
using UnityEngine;

// Structure to hold a menu item and its activation string
[System.Serializable]
public class GalleryMenuItem
{
    [Tooltip("The GameObject (menu item) that will be enabled if activationString is found in galleryMenu")]
    public GameObject menuItemObject;
    
    [Tooltip("The string that must exist in GallerySave's galleryMenu list to enable this menu item")]
    public string activationString;
}

/// <summary>
/// Shows or hides each configured menu object depending on whether its activation string is in
/// GallerySave's menu list.
/// </summary>
public class GalleryMenuActivator : MonoBehaviour
{
    [Tooltip("List of menu items to check and activate based on galleryMenu")]
    [SerializeField]
    private List<GalleryMenuItem> menuItems = new List<GalleryMenuItem>();
    
    [Tooltip("If true, will re-check menu items when gallery data changes")]
    [SerializeField]
    private bool reactToGalleryChanges = true;

    private void Awake()
    {
        // Subscribe to gallery changes
        if (reactToGalleryChanges)
        {
            SubscribeToGalleryEvents();
        }
    }

    private void Start()
    {
        // Check menu items during start (once GallerySave is available)
        StartCoroutine(CheckMenuItemsWhenReady());
    }

    /// <summary>
    /// On the first enable this runs before Start, so two delayed checks are queued at startup.
    /// </summary>
    private void OnEnable()
    {
        // Re-check whenever this object is enabled
        StartCoroutine(CheckMenuItemsWhenReady());
    }

    private void OnDestroy()
    {
        UnsubscribeFromGalleryEvents();
    }

    private void SubscribeToGalleryEvents()
    {
        // Removing before adding keeps exactly one subscription, even if this runs more than once.
        GallerySave.OnGalleryDataChanged -= OnGalleryDataChanged;
        GallerySave.OnGalleryDataChanged += OnGalleryDataChanged;
    }

    private void UnsubscribeFromGalleryEvents()
    {
        GallerySave.OnGalleryDataChanged -= OnGalleryDataChanged;
    }

    private void OnGalleryDataChanged()
    {
        // Inactive objects are skipped here; OnEnable runs a fresh check when they come back.
        if (gameObject.activeInHierarchy)
        {
            CheckMenuItems();
        }
    }
    
    /// <summary>
    /// Waits one frame, then up to 10 more for GallerySave, and checks anyway. If the instance is
    /// still missing, CheckMenuItems only logs and changes nothing.
    /// </summary>
    private System.Collections.IEnumerator CheckMenuItemsWhenReady()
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
        
        CheckMenuItems();
    }

    /// <summary>
    /// Checks all menu items and activates/deactivates them based on galleryMenu contents
    /// </summary>
    public void CheckMenuItems()
    {
        // Menu objects keep whatever active state they already had.
        if (GallerySave.Instance == null)
        {
            Debug.LogWarning($"⚠️ GalleryMenuActivator on {gameObject.name}: GallerySave.Instance is null. Menu items will remain disabled.");
            return;
        }

        List<string> galleryMenu = GallerySave.Instance.GetGalleryMenu();
        
        // Check each menu item
        foreach (GalleryMenuItem menuItem in menuItems)
        {
            if (menuItem.menuItemObject == null)
            {
                Debug.LogWarning($"⚠️ GalleryMenuActivator on {gameObject.name}: Menu item object is null. Skipping.");
                continue;
            }

            if (string.IsNullOrEmpty(menuItem.activationString))
            {
                Debug.LogWarning($"⚠️ GalleryMenuActivator on {gameObject.name}: Activation string is empty for menu item '{menuItem.menuItemObject.name}'. Skipping.");
                continue;
            }

            // Check if the activation string exists in galleryMenu
            bool shouldBeActive = galleryMenu.Contains(menuItem.activationString);
            
            // Enable or disable the menu item based on the check
            menuItem.menuItemObject.SetActive(shouldBeActive);
            
            if (shouldBeActive)
            {
                Debug.Log($"✅ Menu item '{menuItem.menuItemObject.name}' enabled (activation string '{menuItem.activationString}' found in galleryMenu)");
            }
        }
    }

    /// <summary>
    /// Adds a menu item to check
    /// </summary>
    public void AddMenuItem(GameObject menuItemObject, string activationString)
    {
        if (menuItemObject == null || string.IsNullOrEmpty(activationString))
        {
            Debug.LogWarning($"⚠️ Cannot add menu item: object or activation string is null/empty.");
            return;
        }
        
        // Duplicate entries are not filtered out; a repeated object is simply set twice per check.
        menuItems.Add(new GalleryMenuItem
        {
            menuItemObject = menuItemObject,
            activationString = activationString
        });
        
        CheckMenuItems();
    }
    
    /// <summary>
    /// Gets all menu items and their activation strings
    /// </summary>
    public List<GalleryMenuItem> GetMenuItems()
    {
        // Returns the live list, so outside changes apply from the next check.
        return menuItems;
    }
}
