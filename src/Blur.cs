/*
 * An empty MonoBehaviour: its Start and Update hooks run no code.
 */
using UnityEngine;

public class Blur : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
