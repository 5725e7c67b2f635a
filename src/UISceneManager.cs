/*
 * Works to keep a single EventSystem alive for the scene's UI. On Awake and on every OnEnable it
 * finds all EventSystems and destroys each one except the designated one. If none is designated,
 * it keeps the first one found or creates a new one with a StandaloneInputModule, tunes its repeat
 * rates, and may mark it DontDestroyOnLoad. A static field shares the chosen system across
 * instances and scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class UISceneManager : MonoBehaviour
{
    [SerializeField] private EventSystem sceneEventSystem;
    [SerializeField] private Canvas mainCanvas;
    [SerializeField] private bool isPersistent = false;

    /// <summary>
    /// Static, so it is shared by every UISceneManager and survives scene loads; it is assigned by
    /// the persistent designated path or the fallback path and cleared in OnDestroy.
    /// </summary>
    private static EventSystem persistentEventSystem;

    private void Awake()
    {
        InitializeEventSystem();
    }

    private void InitializeEventSystem()
    {
        // Auto-get references if not assigned
        if (sceneEventSystem == null)
        {
            // GetComponentInChildren also searches this object itself, and with no argument it
            // skips inactive objects, so a disabled child EventSystem is not picked up.
            sceneEventSystem = GetComponentInChildren<EventSystem>();
        }
        
        if (mainCanvas == null)
        {
            mainCanvas = GetComponentInChildren<Canvas>();
        }

        // Force proper UI setup
        EnsureUIInteractability();
    }

    private void OnEnable()
    {
        // On first enable this runs right after Awake, so setup runs twice then; it also reruns on
        // each re-enable, removing EventSystems added in the meantime.
        EnsureUIInteractability();
    }

    private void EnsureUIInteractability()
    {
        // Find all EventSystems in the scene
        EventSystem[] existingSystems = FindObjectsOfType<EventSystem>();
        
        // If we have a scene's EventSystem, make sure it's the only one active
        if (sceneEventSystem != null)
        {
            foreach (EventSystem system in existingSystems)
            {
                if (system != sceneEventSystem)
                {
                    Debug.Log($"[{gameObject.scene.name}] Removing conflicting EventSystem: {system.name} 🗑️");
                    // Destroy removes the whole GameObject at the end of the frame, taking any
                    // other components on it; a persistent system carried over from an earlier
                    // scene is removed here too.
                    Destroy(system.gameObject);
                }
            }

            // Ensure our EventSystem is enabled
            sceneEventSystem.gameObject.SetActive(true);
            
            // If this scene should persist, set up persistent EventSystem
            if (isPersistent)
            {
                persistentEventSystem = sceneEventSystem;
                DontDestroyOnLoad(sceneEventSystem.gameObject);
            }

            Debug.Log($"[{gameObject.scene.name}] Using scene's designated EventSystem ✅");
        }
        else
        {
            HandleNoSceneEventSystem(existingSystems);
        }
    }

    private void HandleNoSceneEventSystem(EventSystem[] existingSystems)
    {
        // Use existing EventSystem if available
        if (existingSystems.Length > 0)
        {
            // Example: with three systems found, index 0 is kept and 1 and 2 are destroyed;
            // FindObjectsOfType does not guarantee an order, so which one survives is not fixed.
            persistentEventSystem = existingSystems[0];
            for (int i = 1; i < existingSystems.Length; i++)
            {
                Debug.Log($"[{gameObject.scene.name}] Removing duplicate EventSystem: {existingSystems[i].name} 🗑️");
                Destroy(existingSystems[i].gameObject);
            }
        }
        else
        {
            CreateNewEventSystem();
        }

        // Configure the EventSystem properly
        ConfigureEventSystem(persistentEventSystem);
    }

    private void CreateNewEventSystem()
    {
        GameObject eventSystemObj = new GameObject($"EventSystem_{gameObject.scene.name}");
        persistentEventSystem = eventSystemObj.AddComponent<EventSystem>();
        eventSystemObj.AddComponent<StandaloneInputModule>();
        Debug.Log($"[{gameObject.scene.name}] Created new EventSystem 🎮");
    }

    /// <summary>
    /// Only a StandaloneInputModule is tuned; the system is made persistent only when this instance
    /// is persistent and the system is the shared one, which the fallback path always makes true.
    /// </summary>
    private void ConfigureEventSystem(EventSystem eventSystem)
    {
        var inputModule = eventSystem.GetComponent<StandaloneInputModule>();
        if (inputModule != null)
        {
            ConfigureInputModule(inputModule);
        }

        if (isPersistent && persistentEventSystem == eventSystem)
        {
            DontDestroyOnLoad(eventSystem.gameObject);
            Debug.Log($"[{gameObject.scene.name}] EventSystem set to persist between scenes 🔒");
        }
    }

    private void ConfigureInputModule(StandaloneInputModule inputModule)
    {
        // Set optimal input module settings
        inputModule.inputActionsPerSecond = 10f;
        // Held navigation input waits 0.5 seconds, then repeats at 10 moves per second.
        inputModule.repeatDelay = 0.5f;
    }

    // Method to force refresh UI if needed
    public void ForceUISetup()
    {
        EnsureUIInteractability();
        
        if (mainCanvas != null)
        {
            // Deactivating and then reactivating the canvas makes it and its children receive
            // OnDisable and OnEnable again.
            mainCanvas.gameObject.SetActive(false);
            mainCanvas.gameObject.SetActive(true);
        }
    }

    private void OnDestroy()
    {
        // Clean up persistent EventSystem if this is the last scene
        if (!isPersistent && persistentEventSystem != null)
        {
            // scene.isLoaded is false while the owning scene is being unloaded, so the shared
            // system is destroyed only then and not while the scene stays loaded.
            if (!gameObject.scene.isLoaded)
            {
                Destroy(persistentEventSystem.gameObject);
                persistentEventSystem = null;
                Debug.Log($"[{gameObject.scene.name}] Cleaned up EventSystem 🧹");
            }
        }
    }
}
