using System.Collections.Generic; // Needed for List<GameObject>
using UnityEngine;

/// <summary>
/// Destroys this GameObject once its tracked children are gone, based either on the whole child
/// count or on an assigned list.
/// </summary>
public class SwampClearer : MonoBehaviour
{
    [SerializeField]
    private SwampClearer.ClearCriteria clearCriteria;

    [SerializeField]
    private List<GameObject> specificChildren = new List<GameObject>();

    private int initialChildCount;
    private int specificChildrenDestroyed;

    public enum ClearCriteria
    {
        AllChildrenDestroyed,
        SpecificChildrenDestroyed
    }

    void Start()
    {
        // The child count at start is recorded so a parent that began empty is never destroyed by
        // the all-children rule.
        initialChildCount = transform.childCount;
        ValidateSetup();
    }

    void Update()
    {
        switch (clearCriteria)
        {
            case ClearCriteria.AllChildrenDestroyed:
                CheckAllChildrenDestroyed();
                break;
            case ClearCriteria.SpecificChildrenDestroyed:
                CheckSpecificChildrenDestroyed();
                break;
        }
    }

    void CheckAllChildrenDestroyed()
    {
        // Destroy the parent object if all children, regardless of type, have been destroyed
        if (transform.childCount == 0 && initialChildCount > 0)
        {
            Debug.Log($"🧹 All children cleared from {gameObject.name}. Destroying parent object.");
            Destroy(gameObject);
        }
    }

    void CheckSpecificChildrenDestroyed()
    {
        // Remove all null entries from the specific children list, indicating destroyed children
        specificChildren.RemoveAll(child => child == null);

        // Destroy the parent object if all specific children have been destroyed
        if (specificChildren.Count == 0 && specificChildrenDestroyed > 0)
        {
            Debug.Log($"🎯 All specific children cleared from {gameObject.name}. Destroying parent object.");
            Destroy(gameObject);
        }
    }

    void ValidateSetup()
    {
        switch (clearCriteria)
        {
            case ClearCriteria.AllChildrenDestroyed:
                if (initialChildCount == 0)
                {
                    Debug.LogWarning($"⚠️ SwampClearer on {gameObject.name} has no child objects to track!");
                }
                break;
            case ClearCriteria.SpecificChildrenDestroyed:
                if (specificChildren.Count == 0)
                {
                    Debug.LogWarning($"⚠️ No specific children assigned to track in {gameObject.name}!");
                }
                // This must run in Start, before the first Update, or the specific-children check
                // can never pass.
                specificChildrenDestroyed = specificChildren.Count; // Initialize destroyed count based on list
                break;
        }
    }

    /// <summary>
    /// Editor-time check. Entries that are not direct children are removed with an error, because
    /// destroying some other object would not clear this area.
    /// </summary>
    void OnValidate()
    {
        if (clearCriteria == ClearCriteria.SpecificChildrenDestroyed)
        {
            // Clean up any null entries (e.g., when a child is deleted)
            specificChildren.RemoveAll(child => child == null);

            // Ensure that listed children are indeed children of this GameObject
            for (int i = specificChildren.Count - 1; i >= 0; i--)
            {
                if (specificChildren[i] != null && specificChildren[i].transform.parent != transform)
                {
                    Debug.LogError($"🚨 Object {specificChildren[i].name} is not a child of {gameObject.name}!");
                    specificChildren.RemoveAt(i);
                }
            }
        }
    }
}
