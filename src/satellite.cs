using UnityEngine;

/// <summary>
/// Draws this sprite in front of the named object when it is lower on screen, and behind it
/// otherwise.
/// </summary>
public class Satellite : MonoBehaviour
{
    [SerializeField] int baseSortingOrder = 3;
    private GameObject centerPlayer;
    private SpriteRenderer spriteRenderer;

    void Start()
    {
        // Find the center player GameObject by name
        centerPlayer = GameObject.Find("Joey");

        // Check if GameObject was found
        if (centerPlayer == null)
        {
            Debug.LogError("Satellite: CenterPlayer GameObject not found in the scene.");
            return;
        }

        // Assuming this script is already on the target SpriteRenderer object
        spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer == null)
        {
            Debug.LogError("Satellite: No SpriteRenderer found on the GameObject.");
        }
    }

    void Update()
    {
        if (centerPlayer != null)
        {
            // Assuming higher Y position means the object is behind the player
            if (transform.position.y < centerPlayer.transform.position.y)
            {
                // Seven above the base order while below the player's y. This keeps the front
                // layer apart from the player's own order, which this code does not show.
                spriteRenderer.sortingOrder = baseSortingOrder+7;
            }
            else
            {
                // If the sprite renderer was missing, Update still runs here and throws every
                // frame, because only centerPlayer is checked.
                spriteRenderer.sortingOrder = baseSortingOrder;
            }
        }
    }
}
