using UnityEngine;

/// <summary>
/// Keeps this object glued to the world position of the child named "char_bo_name" under the object
/// named by formationName.
/// </summary>
public class RopeOwner : MonoBehaviour
{
    public string formationName = "Formation";
    private Transform boTransform;         // Reference to the Bo object

    /// <summary>
    /// If either lookup fails, boTransform stays null and Update leaves this object where it is.
    /// </summary>
    void Start()
    {
        // Find the Formation GameObject by name
        GameObject formationObject = GameObject.Find(formationName);

        if (formationObject == null)
        {
            Debug.LogError("Formation GameObject not found.");
            return;
        }

        // Find the Bo object within the Formation recursively
        boTransform = FindChildRecursive(formationObject.transform, "char_bo_name");
        if (boTransform == null)
        {
            Debug.LogError("Bo object not found in the Formation hierarchy.");
        }
    }

    void Update()
    {
        // Continuously update this object's position to match the Bo's position
        if (boTransform != null)
        {
            // Only position is copied; rotation and scale stay this object's own.
            transform.position = boTransform.position;
        }
    }

    // Recursive method to find a child by name
    Transform FindChildRecursive(Transform parent, string childName)
    {
        // Depth-first search: the first match in child order wins, including matches nested inside
        // earlier siblings.
        foreach (Transform child in parent)
        {
            if (child.name == childName)
            {
                return child;
            }

            // Recursively search within this child
            Transform found = FindChildRecursive(child, childName);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
