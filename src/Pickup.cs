/*
 * Base class for collectibles: a Player-tagged collider entering the trigger runs Collect, which
 * subclasses override, and then the pickup is destroyed.
 */
using UnityEngine;

public class Pickup : MonoBehaviour, ICollectible
{
    public virtual void Collect(GameObject player)
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            Debug.Log("Collided with Player");
            Collect(col.gameObject);
            Destroy(gameObject);
        }
    }
}
