/*
 * Shows how game menus and components are handed to NaninovelUIEventListener, and how gameplay
 * code can check the Naninovel UI before opening them. Start finds the listener, creating one on a
 * new GameObject if the scene has none, and registers every assigned menu and component with it.
 * It also subscribes to the listener's static visibility event, which OnDestroy removes. The
 * public open methods ask the listener whether the Naninovel UI is visible and refuse to open
 * menus otherwise.
 */
using UnityEngine;
using Naninovel;

namespace BravaTec.UI
{
    public class ExampleSubMenuManager : MonoBehaviour
    {
        [Header("Example Sub-Menus")]
        [SerializeField] private GameObject inventoryMenu;
        [SerializeField] private GameObject settingsMenu;
        [SerializeField] private GameObject mapMenu;
        
        [Header("Example Components")]
        [SerializeField] private MonoBehaviour miniMapComponent;
        [SerializeField] private MonoBehaviour statusBarComponent;

        private NaninovelUIEventListener uiListener;

        private void Start()
        {
            // Find or get the UI listener
            uiListener = FindObjectOfType<NaninovelUIEventListener>();
            // Creating the listener here means this component never runs without one. A component
            // that looked the listener up in a Start that ran earlier will not see this instance.
            if (uiListener == null)
            {
                GameObject listenerObj = new GameObject("NaninovelUIEventListener");
                uiListener = listenerObj.AddComponent<NaninovelUIEventListener>();
            }

            // Register sub-menus
            RegisterSubMenus();

            // Subscribe to global UI visibility events
            NaninovelUIEventListener.OnNaninovelUIVisibilityChanged += OnUIVisibilityChanged;
        }

        private void OnDestroy()
        {
            // Unsubscribe from global events
            NaninovelUIEventListener.OnNaninovelUIVisibilityChanged -= OnUIVisibilityChanged;
        }

        /// <summary>
        /// Unassigned inspector fields are skipped, so any subset of the five can be left empty.
        /// </summary>
        private void RegisterSubMenus()
        {
            // Register game objects (will be automatically disabled when Naninovel UI is hidden)
            if (inventoryMenu != null)
            {
                uiListener.AddSubMenu(inventoryMenu);
            }
            
            if (settingsMenu != null)
            {
                uiListener.AddSubMenu(settingsMenu);
            }
            
            if (mapMenu != null)
            {
                uiListener.AddSubMenu(mapMenu);
            }

            // Register components (will be automatically disabled when Naninovel UI is hidden)
            if (miniMapComponent != null)
            {
                uiListener.AddSubMenuComponent(miniMapComponent);
            }
            
            if (statusBarComponent != null)
            {
                uiListener.AddSubMenuComponent(statusBarComponent);
            }
        }

        private void OnUIVisibilityChanged(bool isVisible)
        {
            Debug.Log($"[ExampleSubMenuManager] Naninovel UI visibility changed: {isVisible}");
            
            if (!isVisible)
            {
                // Naninovel UI is hidden - all registered sub-menus are automatically disabled
                Debug.Log("Naninovel UI is hidden - all registered sub-menus should be disabled");
            }
            else
            {
                // Naninovel UI is visible - sub-menus can be used normally
                Debug.Log("Naninovel UI is visible - sub-menus can be used normally");
            }
        }

        // Public methods for UI buttons or other controls
        public void ToggleInventory()
        {
            // uiListener is assigned in Start, so calling this from a button before Start has run
            // throws a NullReferenceException.
            if (uiListener.IsNaninovelUIVisible())
            {
                if (inventoryMenu != null)
                {
                    // Toggles against activeInHierarchy. A menu whose own flag is on but whose
                    // parent is inactive reads as closed, so the call sets it active again and it
                    // stays hidden.
                    inventoryMenu.SetActive(!inventoryMenu.activeInHierarchy);
                }
            }
            else
            {
                Debug.Log("Cannot open inventory while Naninovel UI is hidden");
            }
        }

        public void OpenSettings()
        {
            if (uiListener.IsNaninovelUIVisible())
            {
                if (settingsMenu != null)
                {
                    // This method only activates the menu and never deactivates it.
                    settingsMenu.SetActive(true);
                }
            }
            else
            {
                Debug.Log("Cannot open settings while Naninovel UI is hidden");
            }
        }
    }
}
