/*
 * Subtracts damage from health and destroys the GameObject once health reaches zero or below.
 */
using UnityEngine;

public class BreakableProps: MonoBehaviour
{
    public float health;

    public void TakeDamage(float dmg)
    {
        health -= dmg;
        if (health <= 0) Kill();
    }

    public void Kill()
    {
        Destroy(gameObject);
    }
}
