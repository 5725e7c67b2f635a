/*
 * Destroys its GameObject destructionTimer seconds after Start, five by default.
 */
using UnityEngine;

public class SelfDestruct : MonoBehaviour
{
    [SerializeField] private float destructionTimer = 5;

    void Start()
    {
        Destroy(gameObject, destructionTimer);
    }
}
