/*
 * Empty component: its Start and Update methods do nothing.
 */
using UnityEngine;

public class AudioDebugger : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
