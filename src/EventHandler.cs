/*
 * Singleton relay that forwards SceneController's main-scene-reactivated notification, or a manual
 * TriggerMainSceneEvents call, to the inspector-assigned UnityEvent.
 */
using UnityEngine;
using UnityEngine.Events;

// Custom handler for unity events
public class EventHandler : MonoBehaviour
{
    public static EventHandler Instance { get; private set; }

    [Header("Settings")]
    [SerializeField] private bool useSceneControllerEvents = true;

    [Header("Events")]
    public UnityEvent onMainSceneReactivated;

    private void Awake()
    {
        // Singleton setup
        if (Instance == null)
            Instance = this;
        else
            Destroy(gameObject); // Destroy if another instance exists
    }

    /// <summary>
    /// Subscribes here and unsubscribes in OnDisable under the same flag, so toggling the component
    /// does not stack handlers; SceneController.Instance must already exist whenever the flag is
    /// set.
    /// </summary>
    private void OnEnable()
    {
        if (useSceneControllerEvents)
        {
            SceneController.Instance.OnMainSceneReactivated += MainSceneReactivated;
        }
    }

    private void OnDisable()
    {
        if (useSceneControllerEvents)
        {
            SceneController.Instance.OnMainSceneReactivated -= MainSceneReactivated;
        }
    }

    public void TriggerMainSceneEvents()
    {
        MainSceneReactivated();
    }

    private void MainSceneReactivated()
    {
        onMainSceneReactivated?.Invoke();
    }
}
