/*
 * Destroys its own game object whenever destroyEvent is called.
 */
using UnityEngine;

public class Effects4_DestroyEvent : MonoBehaviour {
    public void destroyEvent() {
        Destroy(gameObject);
    }
}
