/*
 * Hooks this scene's panels and HUD components into a NaninovelUIEventListener and gates panel
 * opening on its visibility. Start finds an existing listener or creates one. It registers each
 * assigned GameObject with AddSubMenu and each assigned component with AddSubMenuComponent, then
 * subscribes to the listener's static visibility event, which OnDestroy removes again. The open
 * and toggle methods only log and return while the listener reports its UI as not visible.
 */
using UnityEngine;
using BravaTec.UI;

public class MyGameUIManager : MonoBehaviour
{
    [Header("UI Elements to Manage")]
    public GameObject inventoryPanel;
    public GameObject mapPanel;
    public GameObject questLogPanel;
    public GameObject chatPanel;
    
    [Header("Components to Manage")]
    public MonoBehaviour miniMapController;
    public MonoBehaviour healthBarDisplay;
    public MonoBehaviour expBarDisplay;

    private BravaTec.UI.NaninovelUIEventListener uiListener;

    void Start()
    {
        SetupUIEventListener();
    }

    private void SetupUIEventListener()
    {
        // Find or create the UI event listener
        uiListener = FindObjectOfType<BravaTec.UI.NaninovelUIEventListener>();
        
        // A listener is created on a new root GameObject only when none is found. FindObjectOfType
        // skips inactive objects, so an inactive existing listener also leads to a new one.
        if (uiListener == null)
        {
            GameObject listenerObj = new GameObject("NaninovelUIEventListener");
            uiListener = listenerObj.AddComponent<BravaTec.UI.NaninovelUIEventListener>();
        }

        // Register all UI elements that should be hidden/shown
        RegisterUIElements();

        // Listen for UI visibility changes
        BravaTec.UI.NaninovelUIEventListener.OnNaninovelUIVisibilityChanged += OnUIVisibilityChanged;
    }

    /// <summary>
    /// Runs after uiListener has been set, so it is not null here; unassigned fields are skipped
    /// rather than passed to the listener.
    /// </summary>
    private void RegisterUIElements()
    {
        // Register GameObject UI panels
        if (inventoryPanel != null)
            uiListener.AddSubMenu(inventoryPanel);
            
        if (mapPanel != null)
            uiListener.AddSubMenu(mapPanel);
            
        if (questLogPanel != null)
            uiListener.AddSubMenu(questLogPanel);
            
        if (chatPanel != null)
            uiListener.AddSubMenu(chatPanel);

        // Register specific components
        if (miniMapController != null)
            uiListener.AddSubMenuComponent(miniMapController);
            
        if (healthBarDisplay != null)
            uiListener.AddSubMenuComponent(healthBarDisplay);
            
        if (expBarDisplay != null)
            uiListener.AddSubMenuComponent(expBarDisplay);

        Debug.Log("Registered UI elements with NaninovelUIEventListener");
    }

    private void OnUIVisibilityChanged(bool isVisible)
    {
        Debug.Log($"Naninovel UI is now {(isVisible ? "visible" : "hidden")}");
        
        // Both branches only log; any work tied to a visibility change belongs in the two methods
        // below.
        if (!isVisible)
        {
            // Additional cleanup when UI is hidden
            OnNaninovelUIHidden();
        }
        else
        {
            // Things to restore when UI is shown
            OnNaninovelUIShown();
        }
    }

    private void OnNaninovelUIHidden()
    {
        Debug.Log("Performing additional cleanup for hidden UI");
    }

    private void OnNaninovelUIShown()
    {
        Debug.Log("Restoring normal UI operation");
    }

    // Methods to open panels while the Naninovel UI is visible
    public void OpenInventory()
    {
        // If no listener was found, the check is skipped and the panel opens; only a listener that
        // reports hidden blocks the call.
        if (uiListener != null && !uiListener.IsNaninovelUIVisible())
        {
            Debug.Log("Cannot open inventory while Naninovel UI is hidden");
            return;
        }
        
        if (inventoryPanel != null)
        {
            inventoryPanel.SetActive(true);
            Debug.Log("Inventory opened");
        }
    }

    public void OpenMap()
    {
        if (uiListener != null && !uiListener.IsNaninovelUIVisible())
        {
            Debug.Log("Cannot open map while Naninovel UI is hidden");
            return;
        }
        
        if (mapPanel != null)
        {
            mapPanel.SetActive(true);
            Debug.Log("Map opened");
        }
    }

    // Example method that respects the global hide setting
    public void ToggleQuestLog()
    {
        if (uiListener != null && !uiListener.IsNaninovelUIVisible())
        {
            Debug.Log("Cannot toggle quest log while Naninovel UI is hidden");
            return;
        }
        
        if (questLogPanel != null)
        {
            // activeInHierarchy also reads false while a parent is inactive, so in that case each
            // call sets the panel's own flag to true.
            bool isActive = questLogPanel.activeInHierarchy;
            questLogPanel.SetActive(!isActive);
            Debug.Log($"Quest log {(questLogPanel.activeInHierarchy ? "opened" : "closed")}");
        }
    }

    /// <summary>
    /// The event is static, so without this removal it would keep calling into this destroyed
    /// component.
    /// </summary>
    void OnDestroy()
    {
        // Clean up event subscription
        BravaTec.UI.NaninovelUIEventListener.OnNaninovelUIVisibilityChanged -= OnUIVisibilityChanged;
    }
}
