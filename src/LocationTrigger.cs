using UnityEngine;

public class LocationTrigger : MonoBehaviour
{
    public string sceneToLoad; // Scene to load when the player enters this trigger

    /// <summary>
    /// Stay fires every physics step while overlapping. The self-destroy below keeps the overlay
    /// load to one request, though Destroy only takes effect at frame end.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        Debug.Log("Location Trigger entered");
        // Only objects tagged "Player" load the scene. Other colliders are only logged.
        if (other.CompareTag("Player"))
        {
            Debug.Log("Trigger activated, loading scene: " + sceneToLoad);
            SceneController.Instance.LoadOverlayScene(sceneToLoad);
            Destroy(gameObject);
        }
    }
}
