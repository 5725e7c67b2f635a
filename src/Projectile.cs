/*
 * Moves horizontally at a fixed speed and, on hitting a layer in affects, damages an enabled
 * Durable there and destroys itself.
 */
using UnityEngine;
using Interacting;

public class Projectile : MonoBehaviour
{
    public Rigidbody2D rb;
    public float speed = 10f;
    // Only Interacting.Durable, ...
    public LayerMask affects;
    public int AttackDamage {private get; set;}

	// Use this for initialization
	void Start ()
	{
        Vector3 t = transform.right; 
        // Sign of the facing's x, e.g. right.x of -0.7 gives -1, so only horizontal direction is
        // kept.
        float dir = t.x / System.Math.Abs(t.x);
        rb.velocity = new Vector2(dir * speed, 0f);
	}
	
    void OnCollisionEnter2D(Collision2D other)
    {
        GameObject otherGO = other.gameObject;
        // Collisions outside the mask leave the projectile alive.
        if ((affects & (1 << otherGO.layer)) == 0) return;

        Durable attackedObject = otherGO.GetComponent<Durable>();
        if (attackedObject != null && attackedObject.enabled)
        {
            attackedObject.ApplyDamage(AttackDamage);
        }
        Destroy(gameObject);
    }

}
