/*
 * Destroys this object in the first frame that owner is null or destroyed.
 */
using UnityEngine;

public class ObjectDestroyer : MonoBehaviour
{
    public Transform owner;
    void Update()
    {
        if (owner == null)
        {
            Destroy(gameObject);
        }
    }
}
