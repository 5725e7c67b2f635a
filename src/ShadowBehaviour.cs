/*
 * A component whose Start and Update are both empty.
 */
using UnityEngine;

public class ShadowBehaviour : MonoBehaviour
{
    void Start()
    {

    }


    void Update()
    {
        
    }
}
