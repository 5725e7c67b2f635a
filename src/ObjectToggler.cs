/*
 * On each call, inverts the own active flag of every assigned object and skips null entries, so
 * mixed states stay mixed.
 */
using UnityEngine;

public class ObjectToggler : MonoBehaviour
{
    [Header("Objects to Toggle")]
    public GameObject[] objectsToToggle;
    
    public void ToggleObjects()
    {
        foreach (GameObject obj in objectsToToggle)
        {
            if (obj != null)
            {
                obj.SetActive(!obj.activeSelf);
            }
        }
    }
}
