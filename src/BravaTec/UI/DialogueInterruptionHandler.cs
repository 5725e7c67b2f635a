/*
 * Reacts to three kinds of events around Naninovel playback: the visibility event raised by
 * NaninovelUIEventListener, the script player's OnStop, and Unity scene unload and load. Start
 * wires every subscription through Initialize, and OnDestroy removes them through Cleanup. When a
 * script stops, the configured InterruptionHandling mode decides what happens to the camera
 * manager's RenderUI. It can be turned back on after a delay, turned on with game UI restoration,
 * or briefly forced off. A scene unload sets isTransitioning and deactivates the listed menus, and
 * the frame after a load clears the flag and reactivates only the menus this component
 * deactivated.
 */
using UnityEngine;
using Naninovel;
using Naninovel.Commands;
using BravaTec.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace BravaTec.UI
{
    public class DialogueInterruptionHandler : MonoBehaviour
    {
        [Header("Interruption Management")]
        [SerializeField] 
        [Tooltip("What to do when dialogue is abruptly interrupted")]
        private InterruptionHandling interruptionHandling = InterruptionHandling.RestoreUIAndMenus;
        
        /// <summary>
        /// Seconds passed to WaitForSeconds, which runs on scaled time, so with Time.timeScale at 0
        /// the restoration coroutines do not finish.
        /// </summary>
        [SerializeField]
        [Tooltip("Delay before restoring UI after interruption (in seconds)")]
        private float restorationDelay = 0.1f;

        [Header("Scene Transition")]
        [SerializeField]
        [Tooltip("Ensure menus are disabled during scene transitions")]
        private bool disableMenusDuringTransition = true;
        
        /// <summary>
        /// May be null or hold null or repeated entries. Both loops skip nulls, and a repeated
        /// entry is handled once because the second visit finds it already toggled.
        /// </summary>
        [SerializeField]
        [Tooltip("GameObjects to disable during scene transitions")]
        private GameObject[] transitionSensitiveMenus;

        private NaninovelUIEventListener uiListener;
        private IScriptPlayer scriptPlayer;
        /// <summary>
        /// True from a scene unload until the frame after the next scene load. While it is set,
        /// OnUIShown skips re-enabling game-specific UI.
        /// </summary>
        private bool isTransitioning = false;
        /// <summary>
        /// Records which menus this component itself deactivated, so the reload step does not
        /// switch on menus that were already inactive before the unload.
        /// </summary>
        private readonly List<GameObject> menusDisabledForTransition = new List<GameObject>();

        public enum InterruptionHandling
        {
            DoNothing,                  // Let Naninovel handle it normally
            RestoreUIOnly,             // Just make UI visible again
            RestoreUIAndMenus,         // Restore UI and other managed menus
            DisableAllMenus            // Disable all managed menus
        }

        private void Start()
        {
            Initialize();
        }

        private void OnDestroy()
        {
            Cleanup();
        }

        private void Initialize()
        {
            // The listener must already exist when this Start runs. If it does not, the method
            // returns before any subscription, and neither scene nor script-stop events are
            // handled by this component.
            uiListener = FindObjectOfType<NaninovelUIEventListener>();
            if (uiListener == null)
            {
                Debug.LogWarning("[DialogueInterruptionHandler] No NaninovelUIEventListener found in scene");
                return;
            }

            // Subscribe to UI events
            NaninovelUIEventListener.OnNaninovelUIVisibilityChanged += OnUIVisibilityChanged;

            // Subscribe to scene transition events
            SceneManager.sceneUnloaded += OnSceneUnloaded;
            SceneManager.sceneLoaded += OnSceneLoaded;

            // Subscribe to Naninovel events if engine is ready
            if (Engine.Initialized)
            {
                // The script player service is requested only once the engine is initialized,
                // either immediately or from the initialization-finished callback.
                SetupScriptPlayerListeners();
            }
            else
            {
                Engine.OnInitializationFinished += SetupScriptPlayerListeners;
            }
        }

        private void SetupScriptPlayerListeners()
        {
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            // If the service is missing, no OnStop handler is attached, and Cleanup's null check
            // skips the matching removal.
            if (scriptPlayer != null)
            {
                scriptPlayer.OnStop += OnScriptStop;
                Debug.Log("[DialogueInterruptionHandler] Script player listeners set up");
            }
        }

        private void Cleanup()
        {
            // These events are static and outlive this object. Without removing the handlers, a
            // destroyed instance would keep receiving callbacks.
            NaninovelUIEventListener.OnNaninovelUIVisibilityChanged -= OnUIVisibilityChanged;
            
            SceneManager.sceneUnloaded -= OnSceneUnloaded;
            SceneManager.sceneLoaded -= OnSceneLoaded;
            
            Engine.OnInitializationFinished -= SetupScriptPlayerListeners;
            
            if (scriptPlayer != null)
            {
                scriptPlayer.OnStop -= OnScriptStop;
            }
        }

        private void OnUIVisibilityChanged(bool isVisible)
        {
            Debug.Log($"[DialogueInterruptionHandler] UI visibility changed: {isVisible}");
            
            if (!isVisible)
            {
                // Naninovel UI got hidden - perform any additional cleanup needed
                OnUIHidden();
            }
            else
            {
                // UI became visible again - restore any additional state
                OnUIShown();
            }
        }

        private void OnUIHidden()
        {
            Debug.Log("[DialogueInterruptionHandler] Naninovel UI hidden - performing additional cleanup");
            
            // At this point, Naninovel has already hidden its UI
            DisableGameSpecificUI();
        }

        private void OnUIShown()
        {
            Debug.Log("[DialogueInterruptionHandler] Naninovel UI shown - restoring normal operation");
            
            // Re-enable any game-specific UI if needed
            if (!isTransitioning)
            {
                EnableGameSpecificUI();
            }
        }

        private void OnScriptStop(Script script)
        {
            Debug.Log($"[DialogueInterruptionHandler] Script stopped: {script?.Name ?? "Unknown"}");
            
            // The mode is read at the moment the script stops. SetInterruptionHandling affects
            // only later stops, not coroutines already running.
            switch (interruptionHandling)
            {
                case InterruptionHandling.RestoreUIOnly:
                    StartCoroutine(RestoreUIAfterDelay());
                    break;
                    
                case InterruptionHandling.RestoreUIAndMenus:
                    StartCoroutine(RestoreUIAndMenusAfterDelay());
                    break;
                    
                case InterruptionHandling.DisableAllMenus:
                    // Runs immediately rather than after restorationDelay. The re-enable it
                    // schedules uses its own fixed 0.1 second wait.
                    DisableAllManagedMenus();
                    break;
                    
                case InterruptionHandling.DoNothing:
                default:
                    // Let Naninovel handle it normally
                    break;
            }
        }

        private void OnSceneUnloaded(Scene scene)
        {
            Debug.Log($"[DialogueInterruptionHandler] Scene unloaded: {scene.name}");
            // Set before the menus are disabled, so a UI-shown event arriving during the
            // transition does not restore game UI.
            isTransitioning = true;
            
            if (disableMenusDuringTransition)
            {
                DisableTransitionSensitiveMenus();
            }
        }

        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            Debug.Log($"[DialogueInterruptionHandler] Scene loaded: {scene.name}");
            
            // Wait a frame for all objects to be set up, then restore normal state
            StartCoroutine(HandleSceneLoadComplete());
        }

        private IEnumerator RestoreUIAfterDelay()
        {
            // A coroutine started here stops if this GameObject is deactivated or destroyed during
            // the wait, and RenderUI is then left unchanged.
            yield return new WaitForSeconds(restorationDelay);
            
            Debug.Log("[DialogueInterruptionHandler] Restoring UI after script interruption");
            
            // Restore UI visibility
            var engine = Engine.GetService<ICameraManager>();
            // RenderUI is written only when it is currently false, so an already visible UI is
            // left untouched.
            if (engine != null && !engine.RenderUI)
            {
                engine.RenderUI = true;
            }
        }

        private IEnumerator RestoreUIAndMenusAfterDelay()
        {
            yield return new WaitForSeconds(restorationDelay);
            
            Debug.Log("[DialogueInterruptionHandler] Restoring UI and menus after script interruption");
            
            // Restore UI visibility
            var engine = Engine.GetService<ICameraManager>();
            if (engine != null && !engine.RenderUI)
            {
                engine.RenderUI = true;
            }
            
            // Restore other managed menus
            if (uiListener != null)
            {
                // Guarded by the listener reference. When ForceRestoreUIState runs on a component
                // whose Initialize found no listener, only RenderUI is restored.
                EnableGameSpecificUI();
            }
        }

        private IEnumerator HandleSceneLoadComplete()
        {
            // Wait a frame to ensure all objects are set up
            yield return null;
            
            // The flag is cleared before menus are re-enabled. If a load arrives with no preceding
            // unload, the recorded list is empty and nothing is reactivated.
            isTransitioning = false;
            
            Debug.Log("[DialogueInterruptionHandler] Scene load complete - restoring normal operation");
            
            if (disableMenusDuringTransition)
            {
                EnableTransitionSensitiveMenus();
            }
        }

        private void DisableGameSpecificUI()
        {
            Debug.Log("[DialogueInterruptionHandler] Disabling game-specific UI");
        }

        private void EnableGameSpecificUI()
        {
            Debug.Log("[DialogueInterruptionHandler] Enabling game-specific UI");
        }

        private void DisableAllManagedMenus()
        {
            Debug.Log("[DialogueInterruptionHandler] Disabling all managed menus");
            
            // Force hide all menus
            if (uiListener != null)
            {
                // Force the UI to be hidden
                var engine = Engine.GetService<ICameraManager>();
                if (engine != null)
                {
                    // Skipped entirely when no listener was found. Otherwise the UI is hidden now
                    // and shown again after about 0.1 seconds of scaled time.
                    engine.RenderUI = false;
                    StartCoroutine(RestoreUIAfterForceDisable());
                }
            }
        }

        private IEnumerator RestoreUIAfterForceDisable()
        {
            yield return new WaitForSeconds(0.1f);
            
            // Restore UI visibility after forcing disable
            var engine = Engine.GetService<ICameraManager>();
            if (engine != null)
            {
                engine.RenderUI = true;
            }
        }

        private void DisableTransitionSensitiveMenus()
        {
            if (transitionSensitiveMenus == null) return;
            
            foreach (var menu in transitionSensitiveMenus)
            {
                // activeInHierarchy is false for a menu under an inactive parent. Such a menu is
                // neither deactivated nor recorded, so its own active flag is kept.
                if (menu != null && menu.activeInHierarchy)
                {
                    menu.SetActive(false);
                    menusDisabledForTransition.Add(menu);
                    Debug.Log($"[DialogueInterruptionHandler] Disabled transition-sensitive menu: {menu.name}");
                }
            }
        }

        private void EnableTransitionSensitiveMenus()
        {
            if (transitionSensitiveMenus == null) return;
            
            foreach (var menu in transitionSensitiveMenus)
            {
                // Only entries that this handler disabled for the transition are re-enabled.
                if (menu != null && !menu.activeInHierarchy && menusDisabledForTransition.Contains(menu))
                {
                    // Example: with menus A and B listed and only A active at unload, A is
                    // disabled and recorded while B is skipped. After the load, only A is
                    // reactivated.
                    menu.SetActive(true);
                    Debug.Log($"[DialogueInterruptionHandler] Re-enabled transition-sensitive menu: {menu.name}");
                }
            }
            
            // Cleared only here, so a second unload before a load adds to the same list, and every
            // recorded menu is restored together.
            menusDisabledForTransition.Clear();
        }

        [ContextMenu("Force Restore UI State")]
        public void ForceRestoreUIState()
        {
            Debug.Log("[DialogueInterruptionHandler] Manually forcing UI state restoration");
            // Runs the RestoreUIAndMenus path regardless of the configured mode, including the
            // restorationDelay wait.
            StartCoroutine(RestoreUIAndMenusAfterDelay());
        }

        // Public property to check if we're in a transition state
        public bool IsTransitioning => isTransitioning;

        // Public property to get current interruption handling mode
        public InterruptionHandling CurrentHandlingMode => interruptionHandling;

        // Public method to change interruption handling at runtime
        public void SetInterruptionHandling(InterruptionHandling mode)
        {
            interruptionHandling = mode;
            Debug.Log($"[DialogueInterruptionHandler] Interruption handling changed to: {mode}");
        }
    }
}
