using UnityEngine;

namespace Interacting
{
    /// <summary>
    /// An object that projectiles can wear down: each hit takes its damage off the durability, and
    /// the object is destroyed when none is left.
    /// </summary>
    public class Durable : MonoBehaviour
    {
        public int durability = 1;

        public void ApplyDamage(int damage)
        {
            durability -= damage;
            if (durability <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
