using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pulls collectibles toward this object once they enter its trigger, and keeps pulling until they
/// are destroyed.
/// </summary>
public class PlayerCollector : MonoBehaviour
{
    private BaseStats stats;
    private CircleCollider2D playerCollector;
    private List<Rigidbody2D> itemsBeingPulled = new List<Rigidbody2D>(); // Track currently pulled items
    public float pullSpeed;

    void Start()
    {
        stats = BaseStats.instance;
        playerCollector = GetComponent<CircleCollider2D>();
    }

    void Update()
    {
    }

    void FixedUpdate()
    {
        // Continuously pull all items that are within range
        foreach (Rigidbody2D itemRb in itemsBeingPulled)
        {
            if (itemRb != null)
            {
                // The force is constant in size whatever the distance; only the direction changes
                // as the item moves.
                Vector2 pullDirection = (transform.position - itemRb.transform.position).normalized;
                itemRb.AddForce(pullDirection * pullSpeed);
            }
        }

        // Clean up any destroyed items from the list
        itemsBeingPulled.RemoveAll(item => item == null);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        ICollectible collectible;
        if (col.gameObject.TryGetComponent<ICollectible>(out collectible))
        {
            Rigidbody2D rb = col.gameObject.GetComponent<Rigidbody2D>();
            
            // The Contains check stops an item that re-enters the trigger from being pulled twice
            // as hard.
            if (rb != null && !itemsBeingPulled.Contains(rb))
            {
                // Add item to the continuously pulled list
                itemsBeingPulled.Add(rb);
            }
        }
    }
}
