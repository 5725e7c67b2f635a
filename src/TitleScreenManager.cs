using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Title screen controller: shows the load button only when a save has reached "Opening", starts a
/// new story otherwise, and reopens the gallery on its last page unless Safe Mode is on.
/// </summary>
public class TitleScreenManager : MonoBehaviour
{
    [SerializeField] private Button loadGameButton; 
    [SerializeField] private GameObject existingSaveUI;
    [SerializeField] private GameManagerSwitch gameManagerSwitch; 
    
    [SerializeField] private GameObject galleryPanel;
    [SerializeField] private Button galleryButton; 

    [SerializeField] private GameObject safeModeAlternativeObject;

    // Static variable to persist gallery state across scene loads
    private static bool wasGalleryOpen = false;
    
    // Static variable to persist gallery page index across scene loads
    private static int savedGalleryPageIndex = -1; // -1 means no saved page, 0-5 for pages

    /// <summary>
    /// The three page arrays are parallel: index N in each refers to the same gallery page, and
    /// restore code assumes six entries (0-5).
    /// </summary>
    [Header("Gallery Page Management")]
    [Tooltip("Array of 6 toggle buttons for gallery pages (index 0-5)")]
    [SerializeField] private Toggle[] galleryPageToggles = new Toggle[6];
    
    [Tooltip("Array of 6 backdrop images for gallery pages (index 0-5)")]
    [SerializeField] private GameObject[] galleryPageBackdrops = new GameObject[6];
    
    [Tooltip("Array of 6 gallery objects for gallery pages (index 0-5)")]
    [SerializeField] private GameObject[] galleryPageObjects = new GameObject[6];

    void Start()
    {
        // Uses the same "Opening" rule as CheckExistingSave, so the button and the popup agree on
        // what counts as a save.
        bool hasValidSave = CheckForValidSave();

        // Show or hide the load button based on saves
        if (loadGameButton != null)
        {
            loadGameButton.gameObject.SetActive(hasValidSave);
        }

        // Check Safe Mode after a frame to ensure SafeModeManager is ready
        StartCoroutine(CheckSafeModeAfterFrame());
    }

    void Update()
    {
        // F11 toggles Safe Mode (for testing without full playthrough)
        if (Input.GetKeyDown(KeyCode.F11))
        {
            ToggleSafeModeForTesting();
        }
    }

    /// <summary>
    /// Flips the stored Safe Mode flag and pushes it to SafeModeManager, then reruns the check so
    /// the gallery closes or reopens to match.
    /// </summary>
    private void ToggleSafeModeForTesting()
    {
        bool current = SettingsSaver.LoadSafeMode();
        bool newValue = !current;
        SettingsSaver.SaveSafeMode(newValue);
        Debug.Log($"[TitleScreenManager] 🧪 TEST: Safe Mode toggled to: {newValue}");
        
        // Update SafeModeManager if it exists
        if (SafeModeManager.Instance != null)
        {
            SafeModeManager.Instance.SetSafeMode(newValue);
        }
        
        // Re-check safe mode status after toggle
        StartCoroutine(CheckSafeModeAfterFrame());
    }

    /// <summary>
    /// Statics survive scene loads, so this runs on every return to the title screen and decides
    /// whether the gallery reopens. If SafeModeManager never appears, neither branch runs and the
    /// gallery stays as the scene left it.
    /// </summary>
    private System.Collections.IEnumerator CheckSafeModeAfterFrame()
    {
        // Wait one frame to ensure GameManager and SafeModeManager are initialized
        yield return null;
        
        Debug.Log($"[TitleScreenManager] Checking Safe Mode... SafeModeManager.Instance: {(SafeModeManager.Instance != null ? "EXISTS" : "NULL")}");
        
        // Try to ensure SafeModeManager exists
        EnsureSafeModeManagerExists();
        
        if (SafeModeManager.Instance != null)
        {
            Debug.Log($"[TitleScreenManager] Safe Mode is: {(SafeModeManager.Instance.IsSafeMode ? "ON" : "OFF")}");
        }
        
        if (SafeModeManager.Instance != null)
        {
            Debug.Log($"[TitleScreenManager] Safe Mode status checked: {(SafeModeManager.Instance.IsSafeMode ? "ON" : "OFF")}");
        }
        
        // Restore gallery state if it was previously open and safe mode is off
        if (SafeModeManager.Instance != null && !SafeModeManager.Instance.IsSafeMode)
        {
            // Only reopens when the gallery was open on leaving; wasGalleryOpen is set by
            // OpenGallery and cleared by CloseGallery or Safe Mode.
            if (wasGalleryOpen && galleryPanel != null)
            {
                Debug.Log("[TitleScreenManager] Restoring gallery panel (was previously open)");
                galleryPanel.SetActive(true);
                // Restore gallery page after gallery is shown
                StartCoroutine(RestoreGalleryPageAfterFrame());
            }
        }
        else if (SafeModeManager.Instance != null && SafeModeManager.Instance.IsSafeMode)
        {
            // If safe mode is on, make sure gallery is closed
            if (galleryPanel != null)
            {
                galleryPanel.SetActive(false);
            }
            // Cleared here so turning Safe Mode off later does not reopen a gallery the player
            // never chose to open again.
            wasGalleryOpen = false; // Reset state when safe mode is on
        }
    }
    
    /// <summary>
    /// Only reports; it never creates a manager, so callers must still null-check
    /// SafeModeManager.Instance afterwards.
    /// </summary>
    private void EnsureSafeModeManagerExists()
    {
        if (SafeModeManager.Instance == null)
        {
            Debug.LogWarning("[TitleScreenManager] SafeModeManager.Instance is null! Creating one...");
            
            // Try to find existing SafeModeManager in scene
            SafeModeManager existingManager = FindObjectOfType<SafeModeManager>();
            if (existingManager != null)
            {
                Debug.Log("[TitleScreenManager] Found existing SafeModeManager in scene");
                return;
            }
            
            // None found: report it
            Debug.LogError("[TitleScreenManager] No SafeModeManager found in scene! Safe Mode functionality will not work.");
        }
    }
    
    private bool CheckForValidSave()
    {
        PlayerData data = SaveSystem.LoadPlayerData();
        // A save counts only when its Story contains "Opening"; a null save or null Story means no
        // save.
        return data != null && data.Story != null && data.Story.Contains("Opening");
    }

    /// <summary>
    /// Button handler: with a valid save it shows the existing-save popup instead of loading; with
    /// none it resets data and goes straight to PrologueAV.
    /// </summary>
    public void CheckExistingSave()
    {
        PlayerData data = SaveSystem.LoadPlayerData();
        
        if (data != null && data.Story != null && data.Story.Contains("Opening"))
        {
            if (existingSaveUI != null)
            {
                existingSaveUI.SetActive(true); // Show popup for existing save
            }

            // 🔥 Enable the load game button if the save is valid
            if (loadGameButton != null)
            {
                loadGameButton.gameObject.SetActive(true);
                
            }
        }
        else
        {
            // Start a fresh game, then call the same transition as "Load Game"
            if (gameManagerSwitch != null)
            {
                // StartNewGame must run before the fade so the prologue scene loads with reset
                // data.
                gameManagerSwitch.StartNewGame(); // This will reset story and data
                gameManagerSwitch.AVGSwitchFade("PrologueAV");
            }
            else
            {
                Debug.LogError("🚫 GameManagerSwitch reference is missing!");
            }
        }
    }

    /// <summary>
    /// In Safe Mode the alternative object is shown and wasGalleryOpen is left untouched, so the
    /// gallery cannot be restored later.
    /// </summary>
    public void OpenGallery()
    {
        Debug.Log($"[TitleScreenManager] OpenGallery called. SafeModeManager.Instance: {(SafeModeManager.Instance != null ? "EXISTS" : "NULL")}");
        
        // Ensure SafeModeManager exists
        EnsureSafeModeManagerExists();
        
        // Check Safe Mode
        if (SafeModeManager.Instance != null && SafeModeManager.Instance.IsSafeMode)
        {
            Debug.Log("🛡️ Gallery access blocked: Safe Mode is enabled - showing alternative object");
            // Show the safe mode alternative object instead of gallery
            if (safeModeAlternativeObject != null)
            {
                safeModeAlternativeObject.SetActive(true);
                Debug.Log("[TitleScreenManager] Safe Mode alternative object enabled");
            }
            else
            {
                Debug.LogWarning("[TitleScreenManager] Safe Mode is ON but safeModeAlternativeObject is not assigned!");
            }
            return; // Don't open gallery
        }

        if (galleryPanel != null)
        {
            galleryPanel.SetActive(true);
            wasGalleryOpen = true; // Remember that gallery is open
            Debug.Log("[TitleScreenManager] Gallery panel opened successfully");
            
            // Restore gallery page after gallery is shown
            StartCoroutine(RestoreGalleryPageAfterFrame());
        }
    }

    public void CloseGallery()
    {
        if (galleryPanel != null)
        {
            galleryPanel.SetActive(false); // Hide the gallery panel
            wasGalleryOpen = false; // Remember that gallery is closed
        }
    }

    /// <summary>
    /// Check if gallery was open before leaving title screen
    /// </summary>
    public static bool WasGalleryOpen()
    {
        return wasGalleryOpen;
    }

    /// <summary>
    /// Reset gallery state (call when safe mode is enabled)
    /// </summary>
    public static void ResetGalleryState()
    {
        wasGalleryOpen = false;
        savedGalleryPageIndex = -1; // Also reset page index
    }
    
    /// <summary>
    /// Save the current gallery page index for persistence across scene loads
    /// </summary>
    /// <param name="pageIndex">Index of the gallery page (0-5)</param>
    public static void SaveGalleryPage(int pageIndex)
    {
        // Indices outside 0-5 are logged and ignored, keeping the previous saved page; -1 is
        // reserved for "nothing saved".
        if (pageIndex >= 0 && pageIndex < 6) // Validate: must be within array bounds
        {
            savedGalleryPageIndex = pageIndex;
            Debug.Log($"[TitleScreenManager] Saved gallery page index: {pageIndex}");
        }
        else
        {
            Debug.LogWarning($"[TitleScreenManager] Invalid gallery page index: {pageIndex}. Must be between 0 and {6 - 1}.");
        }
    }
    
    /// <summary>
    /// Restore the last saved gallery page (called when gallery opens)
    /// Only restores if a page has been saved
    /// </summary>
    private void RestoreGalleryPage()
    {
        // If no page has been saved, don't restore anything (let the first page in Inspector be active)
        if (savedGalleryPageIndex < 0 || savedGalleryPageIndex >= 6)
        {
            Debug.Log("[TitleScreenManager] No saved gallery page to restore");
            return; // Exit WITHOUT disabling any pages - let the first page in Inspector stay active
        }
        
        int pageIndex = savedGalleryPageIndex;
        Debug.Log($"[TitleScreenManager] Restoring gallery page index: {pageIndex}");
        
        // Restore toggle state
        if (galleryPageToggles != null && pageIndex < galleryPageToggles.Length && galleryPageToggles[pageIndex] != null)
        {
            // Temporarily allow switching off to set the toggle
            ToggleGroup toggleGroup = galleryPageToggles[pageIndex].group;
            if (toggleGroup != null)
            {
                // With allowSwitchOff false, the group can refuse to change its active toggle
                // here; it is turned on only while setting isOn and then turned off again.
                toggleGroup.allowSwitchOff = true;
            }
            
            galleryPageToggles[pageIndex].isOn = true;
            
            // Restore allowSwitchOff to false
            if (toggleGroup != null)
            {
                toggleGroup.allowSwitchOff = false;
            }
            
            Debug.Log($"[TitleScreenManager] Restored toggle for page {pageIndex}");
        }
        else
        {
            Debug.LogWarning($"[TitleScreenManager] Toggle for page {pageIndex} is not assigned!");
        }
        
        // Restore backdrop state
        if (galleryPageBackdrops != null)
        {
            for (int i = 0; i < galleryPageBackdrops.Length; i++)
            {
                if (galleryPageBackdrops[i] != null)
                {
                    // Enables only the saved page and disables the others, so exactly one backdrop
                    // is visible; null slots are skipped.
                    galleryPageBackdrops[i].SetActive(i == pageIndex);
                }
            }
            Debug.Log($"[TitleScreenManager] Restored backdrop for page {pageIndex}");
        }
        
        // Restore gallery object state
        if (galleryPageObjects != null)
        {
            for (int i = 0; i < galleryPageObjects.Length; i++)
            {
                if (galleryPageObjects[i] != null)
                {
                    galleryPageObjects[i].SetActive(i == pageIndex);
                }
            }
            Debug.Log($"[TitleScreenManager] Restored gallery object for page {pageIndex}");
        }
    }
    
    /// <summary>
    /// Wait two frames before restoring gallery page to ensure UI is ready
    /// </summary>
    private System.Collections.IEnumerator RestoreGalleryPageAfterFrame()
    {
        // Wait two frames to ensure all initialization is complete
        yield return null;
        yield return null;
        RestoreGalleryPage();
    }

    public void GoToViewScene()
    {
    }
}
