using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Example implementation showing how to set up scoped navigation using UIFocusHandle
/// This example demonstrates a main menu with a nested settings submenu
/// </summary>
public class UIFocusHandleExample : MonoBehaviour
{
    [Header("Menu References")]
    [SerializeField] private GameObject mainMenu;
    [SerializeField] private GameObject settingsMenu;
    [SerializeField] private GameObject dropdownMenu;
    [Header("Navigation Buttons")]
    [SerializeField] private Button openSettingsButton;
    [SerializeField] private Button closeSettingsButton;
    [SerializeField] private Button openDropdownButton;
    [SerializeField] private Button closeDropdownButton;
    [Header("Focus Handles")]
    [SerializeField] private UIFocusHandle mainMenuFocusHandle;
    [SerializeField] private UIFocusHandle settingsMenuFocusHandle;
    [SerializeField] private UIFocusHandle dropdownFocusHandle;
    
    private void Start()
    {
        SetupButtonListeners();
        SetupInitialState();
    }

    private void SetupButtonListeners()
    {
        if (openSettingsButton != null)
        {
            openSettingsButton.onClick.AddListener(OpenSettingsMenu);
        }

        if (closeSettingsButton != null)
        {
            closeSettingsButton.onClick.AddListener(CloseSettingsMenu);
        }
        
        if (openDropdownButton != null)
        {
            openDropdownButton.onClick.AddListener(OpenDropdownMenu);
        }

        if (closeDropdownButton != null)
        {
            closeDropdownButton.onClick.AddListener(CloseDropdownMenu);
        }
    }

    private void SetupInitialState()
    {
        // Ensure main menu is active and has focus
        if (mainMenu != null)
        {
            mainMenu.SetActive(true);
        }

        // Hide submenu initially
        if (settingsMenu != null)
        {
            settingsMenu.SetActive(false);
        }
        
        if (dropdownMenu != null)
        {
            dropdownMenu.SetActive(false);
        }
        
        // Capture focus for main menu
        if (mainMenuFocusHandle != null)
        {
            // Called explicitly because main menu may already have been enabled, and its OnEnable
            // capture may have run, before Start.
            mainMenuFocusHandle.CaptureFocus();
        }
    }

    /// <summary>
    /// Open the settings submenu - this will automatically capture focus for the settings container
    /// </summary>
    public void OpenSettingsMenu()
    {
        if (settingsMenu != null)
        {
            // Enabling triggers OnEnable, which captures focus if autoCaptureOnEnable is set on
            // that handle.
            settingsMenu.SetActive(true);
            // The settings menu's own UIFocusHandle will automatically capture focus when enabled
        }
    }

    /// <summary>
    /// Close the settings submenu - focus will automatically return to main menu
    /// </summary>
    public void CloseSettingsMenu()
    {
        if (settingsMenu != null)
        {
            // Disabling triggers OnDisable; selection returns to what was selected before the
            // settings menu opened.
            settingsMenu.SetActive(false);
            // The settings menu's UIFocusHandle will automatically release focus when disabled
        }
    }
    
    /// <summary>
    /// Open the dropdown menu - this will automatically capture focus for the dropdown container
    /// </summary>
    public void OpenDropdownMenu()
    {
        if (dropdownMenu != null)
        {
            dropdownMenu.SetActive(true);
            // The dropdown menu's own UIFocusHandle will automatically capture focus when enabled
        }
    }

    /// <summary>
    /// Close the dropdown menu - focus will automatically return to its parent
    /// </summary>
    public void CloseDropdownMenu()
    {
        if (dropdownMenu != null)
        {
            dropdownMenu.SetActive(false);
            // The dropdown menu's UIFocusHandle will automatically release focus when disabled
        }
    }

    /// <summary>
    /// Example method to demonstrate force focus management
    /// This can be useful for implementing "back to main" navigation
    /// </summary>
    public void ForceReturnToMainMenu()
    {
        // Close any open submenus
        if (settingsMenu != null)
        {
            // Submenus are closed first so their release runs before the main menu capture below.
            settingsMenu.SetActive(false);
        }

        if (dropdownMenu != null)
        {
            dropdownMenu.SetActive(false);
        }

        // Force focus back to main menu
        if (mainMenuFocusHandle != null)
        {
            // Has no effect if the main menu handle already reports focus.
            mainMenuFocusHandle.CaptureFocus();
        }
    }

    /// <summary>
    /// Example method to check current focus state (useful for debugging)
    /// </summary>
    public string GetCurrentFocusStatus()
    {
        // Checked in fixed order, so when several handles report focus the earliest listed one is
        // returned.
        if (mainMenuFocusHandle != null && mainMenuFocusHandle.HasFocus())
        {
            return "Main Menu";
        }
        if (settingsMenuFocusHandle != null && settingsMenuFocusHandle.HasFocus())
        {
            return "Settings Menu";
        }
        if (dropdownFocusHandle != null && dropdownFocusHandle.HasFocus())
        {
            return "Dropdown Menu";
        }
        return "No Focus";
    }
}
