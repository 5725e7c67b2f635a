using UnityEngine;

/// <summary>
/// Has no behaviour yet; Start and Update are empty.
/// </summary>
public class WeakChargeBehaviour : MonoBehaviour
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
