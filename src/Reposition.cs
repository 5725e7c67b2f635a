using UnityEngine;

public class Reposition : MonoBehaviour
{
    public GameObject position1;
    public GameObject position2;
    public GameObject position3;
    public GameObject position4;
    public GameObject position5;
    public GameObject position6;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Swaps world positions only; parents and rotations stay unchanged, and passing the same
    /// object twice changes nothing.
    /// </summary>
    public void SwitchPositions(GameObject obj1, GameObject obj2)
    {
        Vector3 tempPosition = obj1.transform.position;
        obj1.transform.position = obj2.transform.position;
        obj2.transform.position = tempPosition;
    }

}
