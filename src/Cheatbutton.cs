using UnityEngine;
using TMPro;

/// <summary>
/// Has no behaviour yet.
/// </summary>
public class Cheatbutton : MonoBehaviour
{
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
