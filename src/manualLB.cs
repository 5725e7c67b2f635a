/*
 * Activates the child named "LBPackage" on a unit found by name under one of three position
 * objects. Only direct children of each position are searched, in the order position1, position2,
 * position3, and the first name match wins; unassigned positions are skipped. If the unit has no
 * LBPackage child, or no unit matches, a warning is logged and nothing else happens.
 */
using UnityEngine;

public class ManualLB : MonoBehaviour
{
    public GameObject position1;
    public GameObject position2;
    public GameObject position3;

    public void ActivateLBPackage(string name)
    {
        GameObject obj = FindObjectByName(position1, name) ?? FindObjectByName(position2, name) ?? FindObjectByName(position3, name);
        if (obj != null)
        {
            // Transform.Find with a plain name looks only at the direct children of obj.
            Transform lbPackage = obj.transform.Find("LBPackage");
            if (lbPackage != null)
            {
                lbPackage.gameObject.SetActive(true);
                Debug.Log("LBPackage activated for " + name);
            }
            else
            {
                Debug.LogWarning("No object named 'LBPackage' found in children of the object " + name);
            }
        }
        else
        {
            Debug.LogWarning("Object with name " + name + " not found in Position 1, Position 2, or Position 3.");
        }
    }

    private GameObject FindObjectByName(GameObject parent, string name)
    {
        if (parent == null)
        {
            return null;
        }
        foreach (Transform child in parent.transform)
        {
            if (child.name == name)
            {
                return child.gameObject;
            }
        }
        return null;
    }
}
