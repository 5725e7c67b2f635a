/*
 * Remembers which UI element was selected in the shop and gives focus back to it when the
 * confirmation menu closes. Update records the event system's selection only while the
 * confirmation menu is inactive. LateUpdate compares the menu's active state with the previous
 * frame's to detect opening and closing. On opening with nothing recorded, it falls back to the
 * first navigable child button; on closing, it reselects the remembered object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShopMenuManager : MonoBehaviour
{
    [Header("Confirmation Menu")]
    public GameObject confirmationMenu;

    /// <summary>
    /// The last selection made outside the confirmation menu; it is never cleared, so it can refer
    /// to an object selected long before the menu opened.
    /// </summary>
    private GameObject lastSelectedButton;
    private bool wasConfirmationMenuActive;
    private EventSystem eventSystem;
    /// <summary>
    /// Stays false if confirmationMenu was unassigned at Start, which turns off both Update and
    /// LateUpdate; the event system is also captured only once at Start.
    /// </summary>
    private bool hasInitialized = false;

    void Start()
    {
        eventSystem = EventSystem.current;

        if (confirmationMenu != null)
        {
            // Recording the initial state keeps LateUpdate from reporting an opening on the first
            // frame when the menu already starts active.
            wasConfirmationMenuActive = confirmationMenu.activeSelf;
            hasInitialized = true;
            Debug.Log($"ShopMenuManager initialized. Confirmation menu active: {wasConfirmationMenuActive}");
        }
        else
        {
            Debug.LogError("ShopMenuManager: confirmationMenu is not assigned!");
        }
    }

    void Update()
    {
        // Track selection changes when confirmation menu is not active
        if (hasInitialized && confirmationMenu != null && eventSystem != null && !confirmationMenu.activeSelf)
        {
            GameObject currentSelection = eventSystem.currentSelectedGameObject;
            // Null selections are ignored, so clicking empty space keeps the previously remembered
            // button.
            if (currentSelection != null && currentSelection != lastSelectedButton)
            {
                lastSelectedButton = currentSelection;
                Debug.Log($"Tracked new selected button: {lastSelectedButton.name}");
            }
        }
    }

    /// <summary>
    /// Running in LateUpdate lets this see menu activations made during this frame's Update calls,
    /// including UI input handling.
    /// </summary>
    void LateUpdate()
    {
        if (confirmationMenu == null || eventSystem == null || !hasInitialized) return;

        bool confirmationActiveNow = confirmationMenu.activeSelf;
       
        if (confirmationActiveNow != wasConfirmationMenuActive)
        {
            Debug.Log($"State change detected: {wasConfirmationMenuActive} -> {confirmationActiveNow}");
        }

        // Detect transition from false to true
        if (confirmationActiveNow && !wasConfirmationMenuActive)
        {
            Debug.Log("Calling OnConfirmationMenuOpened");
            OnConfirmationMenuOpened();
        }
        // Detect transition from true to false
        else if (!confirmationActiveNow && wasConfirmationMenuActive)
        {
            Debug.Log("Calling OnConfirmationMenuClosed");
            OnConfirmationMenuClosed();
        }

        // Stored after both checks so each change of state is handled once.
        wasConfirmationMenuActive = confirmationActiveNow;
    }

    void OnConfirmationMenuOpened()
    {
        if (lastSelectedButton != null)
        {
            Debug.Log($"Confirmation menu opened. Using cached button: {lastSelectedButton.name}");
        }
        else
        {
            // Fallback: try to find using normal methods as backup
            lastSelectedButton = FindLastSelectedButton();

            if (lastSelectedButton != null)
            {
                Debug.Log($"Confirmation menu opened. Found fallback button: {lastSelectedButton.name}");
            }
            else
            {
                Debug.LogWarning("Confirmation menu opened but no button was selected to cache.");
            }
        }
    }

    void OnConfirmationMenuClosed()
    {
        if (lastSelectedButton != null)
        {
            eventSystem.SetSelectedGameObject(lastSelectedButton);
            Debug.Log($"Confirmation menu closed. Restored focus to: {lastSelectedButton.name}");
        }
        else
        {
            Debug.LogWarning("Confirmation menu closed but no cached button to restore focus to.");
        }
    }

    private GameObject FindLastSelectedButton()
    {
        // Look for the first navigable button
        Button[] allButtons = GetComponentsInChildren<Button>();

        foreach (var button in allButtons)
        {
            // Check if this button takes part in navigation
            if (button.navigation.mode != Navigation.Mode.None)
            {
                Debug.Log($"Found fallback button: {button.name}");
                return button.gameObject;
            }
        }

        return null;
    }
}
