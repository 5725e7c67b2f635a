using UnityEngine;
using Naninovel;
using Naninovel.Commands;
using Naninovel.UI;
using System;

namespace BravaTec.UI
{
    /// <summary>
    /// Listener that monitors Naninovel's HideUI/ShowUI commands and UI visibility changes
    /// and enables or disables the assigned sub-menus accordingly.
    /// </summary>
    public class NaninovelUIEventListener : MonoBehaviour
    {
        /// <summary>
        /// Sub-menus are toggled with SetActive, so a sub-menu that is an ancestor of this object
        /// also disables this listener and stops its Update polling.
        /// </summary>
        [Header("Sub Menu Management")]
        [SerializeField]
        [Tooltip("Array of GameObjects representing sub-menus to disable when UI is hidden")]
        private GameObject[] subMenus;

        /// <summary>
        /// Components here are toggled through enabled only, so their GameObjects stay active and
        /// keep receiving Unity callbacks other than Update-style ones.
        /// </summary>
        [SerializeField]
        [Tooltip("Array of MonoBehaviour components to disable when UI is hidden")]
        private MonoBehaviour[] subMenuComponents;

        [Header("Scene Management")]
        [SerializeField]
        [Tooltip("Automatically restore UI state when scenes change")]
        private bool restoreUIOnSceneChange = true;

        [SerializeField]
        [Tooltip("Automatically restore UI state when scripts stop unexpectedly")]
        private bool restoreUIOnScriptStop = true;

        [Header("Debug")]
        [SerializeField]
        [Tooltip("Enable debug logging")]
        private bool enableDebugLogs = false;

        // Cached services
        private ICameraManager cameraManager;
        /// <summary>
        /// uiManager and scriptPlayer are optional; without them the class falls back to polling
        /// cameraManager.RenderUI in Update.
        /// </summary>
        private IUIManager uiManager;
        private IScriptPlayer scriptPlayer;

        // State tracking
        private bool isInitialized = false;
        /// <summary>
        /// Starts true so that a camera already hiding UI at initialization is not reported as a
        /// change until cameraManager.RenderUI is read below.
        /// </summary>
        private bool wasUIVisible = true;
        /// <summary>
        /// Written on play, stop and scene load but never read in this class.
        /// </summary>
        private bool wasPlayingScript = false;

        // Event for external scripts to listen to
        public static event Action<bool> OnNaninovelUIVisibilityChanged;

        /// <summary>
        /// The engine may finish initializing after this Start runs, so subscription is deferred to
        /// OnInitializationFinished in that case.
        /// </summary>
        private void Start()
        {
            if (Engine.Initialized)
            {
                InitializeListeners();
            }
            else
            {
                // If initialization never finishes, isInitialized stays false and both Update
                // polling and scene-load restoration stay off.
                Engine.OnInitializationFinished += InitializeListeners;
            }

            // Subscribe to scene loading events
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
        }

        /// <summary>
        /// CleanupListeners only runs while the engine is still initialized, because the cached
        /// services may be gone after engine teardown.
        /// </summary>
        private void OnDestroy()
        {
            // Clean up event subscriptions
            if (Engine.Initialized)
            {
                CleanupListeners();
            }

            // Removing a handler that was never added is harmless, so both unsubscriptions run
            // unconditionally.
            Engine.OnInitializationFinished -= InitializeListeners;
            UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoaded;
        }

        /// <summary>
        /// RenderUI has no change event here, so it is polled every frame; the event handlers below
        /// only make the reaction faster.
        /// </summary>
        private void Update()
        {
            // Since there's no direct event for RenderUI changes, we need to check periodically
            if (isInitialized && cameraManager != null)
            {
                CheckUIVisibilityChange();
            }
        }

        /// <summary>
        /// Initialize event listeners for Naninovel services
        /// </summary>
        private void InitializeListeners()
        {
            // Any failure while fetching services or subscribing leaves isInitialized false, which
            // disables polling and scene restoration for this object.
            try
            {
                // Get service references
                cameraManager = Engine.GetService<ICameraManager>();
                uiManager = Engine.GetService<IUIManager>();
                scriptPlayer = Engine.GetService<IScriptPlayer>();

                // Returning here also skips the subscriptions below, because every visibility
                // check reads cameraManager.RenderUI.
                if (cameraManager == null)
                {
                    LogWarning("Failed to get ICameraManager service from Naninovel Engine");
                    return;
                }

                // Subscribe to script player events for command monitoring
                if (scriptPlayer != null)
                {
                    scriptPlayer.OnCommandExecutionStart += OnCommandExecutionStart;
                    scriptPlayer.OnCommandExecutionFinish += OnCommandExecutionFinish;
                    scriptPlayer.OnPlay += OnScriptPlay;
                    scriptPlayer.OnStop += OnScriptStop;
                }

                // Subscribe to individual UI visibility changes (this is event-driven)
                if (uiManager != null)
                {
                    // Only UIs managed at this moment are subscribed; UIs registered later are
                    // seen only through polling.
                    foreach (var managedUI in uiManager.GetManagedUIs())
                    {
                        managedUI.OnVisibilityChanged += OnIndividualUIVisibilityChanged;
                    }
                }

                // Initialize current state
                wasUIVisible = cameraManager.RenderUI;
                // Set last so Update and OnSceneLoaded never act on a partially subscribed
                // listener.
                isInitialized = true;

                LogDebug($"NaninovelUIEventListener initialized. Current UI visibility: {wasUIVisible}");
            }
            catch (Exception ex)
            {
                LogError($"Failed to initialize NaninovelUIEventListener: {ex.Message}");
            }
        }

        /// <summary>
        /// Clean up event subscriptions
        /// </summary>
        private void CleanupListeners()
        {
            // Each removal matches a subscription in InitializeListeners; anything left subscribed
            // would keep this destroyed object referenced by engine services.
            if (scriptPlayer != null)
            {
                scriptPlayer.OnCommandExecutionStart -= OnCommandExecutionStart;
                scriptPlayer.OnCommandExecutionFinish -= OnCommandExecutionFinish;
                scriptPlayer.OnPlay -= OnScriptPlay;
                scriptPlayer.OnStop -= OnScriptStop;
            }

            if (uiManager != null)
            {
                // This walks the managed UIs as they are now, so a UI removed from the manager
                // since initialization keeps its handler.
                foreach (var managedUI in uiManager.GetManagedUIs())
                {
                    managedUI.OnVisibilityChanged -= OnIndividualUIVisibilityChanged;
                }
            }

            // Stops Update polling and scene-load restoration once handlers are detached.
            isInitialized = false;
        }

        /// <summary>
        /// Called when a Naninovel command starts execution
        /// </summary>
        private void OnCommandExecutionStart(Command command)
        {
            // Logging only; the reaction happens when the command finishes, after RenderUI has
            // actually changed.
            if (command is HideUI || command is ShowUI || command is HideAllActors)
            {
                LogDebug($"UI-affecting command started: {command.GetType().Name}");
            }
        }

        /// <summary>
        /// Called when a Naninovel command finishes execution
        /// </summary>
        private void OnCommandExecutionFinish(Command command)
        {
            if (command is HideUI hideUICommand)
            {
                LogDebug($"HideUI command finished. UINames assigned: {Command.Assigned(hideUICommand.UINames)}");
                // HideUI with named UIs affects only those UIs, so sub-menus are hidden only for
                // the camera-wide form with no names.
                if (!Naninovel.Command.Assigned(hideUICommand.UINames))
                {
                    // Check if UI should now be hidden (camera-level)
                    HandleUIVisibilityChange(false);
                }
            }
            else if (command is ShowUI showUICommand)
            {
                LogDebug($"ShowUI command finished. UINames assigned: {Naninovel.Command.Assigned(showUICommand.UINames)}");
                // Same rule as HideUI: only the camera-wide ShowUI with no names re-enables
                // sub-menus.
                if (!Naninovel.Command.Assigned(showUICommand.UINames))
                {
                    // Check if UI should now be shown (camera-level)
                    HandleUIVisibilityChange(true);
                }
            }
            else if (command is HideAllActors)
            {
                // HideAllActors does not set UI visibility directly, so this compares the real
                // RenderUI value instead of assuming one.
                LogDebug("HideAllActors command finished - checking UI state");
                // This might also affect UI visibility, so check
                CheckUIVisibilityChange();
            }
        }

        /// <summary>
        /// Called when individual managed UI visibility changes
        /// </summary>
        private void OnIndividualUIVisibilityChanged(bool visible)
        {
            // Individual UI events do not carry the camera-wide state, so they only trigger a
            // fresh comparison.
            LogDebug($"Individual UI visibility changed: {visible}");

            // When any managed UI changes, check if the overall camera UI state changed
            CheckUIVisibilityChange();
        }

        /// <summary>
        /// Called when a Naninovel script starts playing
        /// </summary>
        private void OnScriptPlay(Script script)
        {
            LogDebug($"Script playback started: {script?.Name ?? "Unknown"}");
            wasPlayingScript = true;
        }

        /// <summary>
        /// Called when a Naninovel script stops playing
        /// </summary>
        private void OnScriptStop(Script script)
        {
            LogDebug($"Script playback stopped: {script?.Name ?? "Unknown"}");
            wasPlayingScript = false;

            // Check if UI needs to be restored after script stops
            RestoreUIStateAfterScriptStop();
        }

        /// <summary>
        /// Check if UI visibility has changed and handle accordingly
        /// </summary>
        private void CheckUIVisibilityChange()
        {
            // Safe to call before initialization; with no camera manager there is no state to
            // compare.
            if (cameraManager == null) return;

            bool currentUIVisible = cameraManager.RenderUI;

            // The comparison keeps sub-menus from being toggled and the static event from firing
            // every frame.
            if (currentUIVisible != wasUIVisible)
            {
                // A command handler may already have toggled the menus; SetActive and enabled are
                // idempotent, and wasUIVisible is updated so the next poll sees no change.
                HandleUIVisibilityChange(currentUIVisible);
                wasUIVisible = currentUIVisible;
            }
        }

        /// <summary>
        /// Handle UI visibility change events
        /// </summary>
        private void HandleUIVisibilityChange(bool isVisible)
        {
            LogDebug($"UI visibility changed to: {isVisible}");

            // Sub-menus simply follow the camera flag, so a sub-menu disabled on purpose elsewhere
            // is re-enabled the next time UI is shown.
            if (!isVisible)
            {
                // UI is being hidden - disable sub-menus
                DisableSubMenus();
            }
            else
            {
                // UI is being shown - re-enable sub-menus
                EnableSubMenus();
            }

            // Notify external listeners
            OnNaninovelUIVisibilityChanged?.Invoke(isVisible);
        }

        /// <summary>
        /// Restore UI state after script stops if needed
        /// </summary>
        private void RestoreUIStateAfterScriptStop()
        {
            // When disabled, a script that stops with UI hidden leaves the sub-menus disabled
            // until a ShowUI or a scene load.
            if (!restoreUIOnScriptStop)
            {
                LogDebug("Script stop UI restoration is disabled");
                return;
            }

            LogDebug("Restoring UI state after script stop");

            if (cameraManager != null)
            {
                // If UI was hidden when script stopped, restore it
                if (!cameraManager.RenderUI)
                {
                    LogDebug("Script stopped with UI hidden - restoring UI visibility");
                    // Forcing RenderUI on makes the next poll see a change;
                    // HandleUIVisibilityChange still runs now so listeners hear about it at once.
                    cameraManager.RenderUI = true;
                    HandleUIVisibilityChange(true);
                }
                else
                {
                    LogDebug("Script stopped with UI visible - ensuring sub-menus are enabled");
                    EnableSubMenus();
                }
            }
        }

        /// <summary>
        /// Called when a scene is loaded
        /// </summary>
        private void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
            // Scene loads before initialization are ignored because cameraManager is still null.
            LogDebug($"Scene loaded: {scene.name}, Mode: {mode}");

            // Always restore UI state after scene loads if enabled
            if (isInitialized && restoreUIOnSceneChange)
            {
                // The coroutine runs on this object, so destroying or deactivating it before the
                // next frame cancels the restore.
                StartCoroutine(RestoreUIStateAfterSceneLoad());
            }
        }

        /// <summary>
        /// Restore UI state after scene load with slight delay to ensure all systems are ready
        /// </summary>
        private System.Collections.IEnumerator RestoreUIStateAfterSceneLoad()
        {
            // Wait one frame for scene to fully initialize
            yield return null;

            // Runs after the one-frame wait, so objects from the new scene have run Awake and
            // Start before sub-menus are toggled.
            LogDebug("Restoring UI state after scene load");

            // Visibility is forced on unconditionally, so a scene that loads expecting hidden UI
            // shows it again.
            if (cameraManager != null)
            {
                // Force UI visible if it got hidden during scene transition
                if (!cameraManager.RenderUI)
                {
                    LogDebug("Scene loaded with UI hidden - restoring UI visibility");
                    // wasUIVisible is not updated here, so the next poll also reports a change and
                    // fires the static event a second time.
                    cameraManager.RenderUI = true;
                }

                // Always ensure sub-menus are enabled after scene loads
                EnableSubMenus();

                // Notify listeners that UI state is restored
                HandleUIVisibilityChange(true);
            }

            // Reset script state
            wasPlayingScript = false;
        }

        /// <summary>
        /// Disable all assigned sub-menus
        /// </summary>
        private void DisableSubMenus()
        {
            LogDebug("Disabling sub-menus due to UI being hidden");

            // Disable GameObjects
            if (subMenus != null)
            {
                foreach (var menu in subMenus)
                {
                    // activeInHierarchy is false when a parent is inactive; such entries are
                    // skipped, and the show path then calls SetActive(true) on them.
                    if (menu != null && menu.activeInHierarchy)
                    {
                        menu.SetActive(false);
                        LogDebug($"Disabled sub-menu: {menu.name}");
                    }
                }
            }

            // Disable Components
            if (subMenuComponents != null)
            {
                foreach (var component in subMenuComponents)
                {
                    if (component != null && component.enabled)
                    {
                        component.enabled = false;
                        LogDebug($"Disabled sub-menu component: {component.GetType().Name} on {component.name}");
                    }
                }
            }
        }

        /// <summary>
        /// Re-enable all assigned sub-menus
        /// </summary>
        private void EnableSubMenus()
        {
            LogDebug("Re-enabling sub-menus due to UI being shown");

            // Re-enable GameObjects
            if (subMenus != null)
            {
                foreach (var menu in subMenus)
                {
                    if (menu != null && !menu.activeInHierarchy)
                    {
                        menu.SetActive(true);
                        LogDebug($"Re-enabled sub-menu: {menu.name}");
                    }
                }
            }

            // Re-enable Components
            if (subMenuComponents != null)
            {
                foreach (var component in subMenuComponents)
                {
                    if (component != null && !component.enabled)
                    {
                        component.enabled = true;
                        LogDebug($"Re-enabled sub-menu component: {component.GetType().Name} on {component.name}");
                    }
                }
            }
        }

        /// <summary>
        /// Add a sub-menu GameObject to the managed list
        /// </summary>
        public void AddSubMenu(GameObject subMenu)
        {
            if (subMenu == null) return;

            // The serialized arrays are replaced rather than mutated, so an inspector or reference
            // copy never sees a partly edited array.
            var existingList = new System.Collections.Generic.List<GameObject>(subMenus ?? new GameObject[0]);

            // Duplicates are rejected so one entry is never toggled twice or left behind by a
            // single RemoveSubMenu.
            if (!existingList.Contains(subMenu))
            {
                existingList.Add(subMenu);
                subMenus = existingList.ToArray();
                LogDebug($"Added sub-menu: {subMenu.name}");
            }
        }

        /// <summary>
        /// Remove a sub-menu GameObject from the managed list
        /// </summary>
        public void RemoveSubMenu(GameObject subMenu)
        {
            if (subMenu == null || subMenus == null) return;

            var existingList = new System.Collections.Generic.List<GameObject>(subMenus);

            // List.Remove drops only the first match, which is enough because Add rejects
            // duplicates.
            if (existingList.Remove(subMenu))
            {
                subMenus = existingList.ToArray();
                LogDebug($"Removed sub-menu: {subMenu.name}");
            }
        }

        /// <summary>
        /// Add a sub-menu component to the managed list
        /// </summary>
        public void AddSubMenuComponent(MonoBehaviour component)
        {
            if (component == null) return;

            var existingList = new System.Collections.Generic.List<MonoBehaviour>(subMenuComponents ?? new MonoBehaviour[0]);

            if (!existingList.Contains(component))
            {
                existingList.Add(component);
                subMenuComponents = existingList.ToArray();
                LogDebug($"Added sub-menu component: {component.GetType().Name} on {component.name}");
            }
        }

        /// <summary>
        /// Remove a sub-menu component from the managed list
        /// </summary>
        public void RemoveSubMenuComponent(MonoBehaviour component)
        {
            if (component == null || subMenuComponents == null) return;

            var existingList = new System.Collections.Generic.List<MonoBehaviour>(subMenuComponents);

            if (existingList.Remove(component))
            {
                subMenuComponents = existingList.ToArray();
                LogDebug($"Removed sub-menu component: {component.GetType().Name} on {component.name}");
            }
        }

        /// <summary>
        /// Get current Naninovel UI visibility state
        /// </summary>
        public bool IsNaninovelUIVisible()
        {
            // Reports false before initialization even when the camera is rendering UI.
            return isInitialized && cameraManager != null && cameraManager.RenderUI;
        }

        private void LogDebug(string message)
        {
            if (enableDebugLogs)
                Debug.Log($"[NaninovelUIEventListener] {message}");
        }

        private void LogWarning(string message)
        {
            Debug.LogWarning($"[NaninovelUIEventListener] {message}");
        }

        private void LogError(string message)
        {
            Debug.LogError($"[NaninovelUIEventListener] {message}");
        }
    }
}
