using UnityEngine;
using UnityEngine.EventSystems; // Required for UI interaction
using UnityEngine.UI; // Required for Selectable

/// <summary>
/// Each click on this element flips a private flag; no other component or visual state is changed,
/// and the flag is not reset when the object is disabled.
/// </summary>
public class SelectToggle : MonoBehaviour, IPointerClickHandler
{
    private bool isSelected = false; // Track if the object is selected
    private Selectable selectable;   // Reference to the Selectable component

    void Start()
    {
        // Get the Selectable component from the GameObject
        selectable = GetComponent<Selectable>();

        // A missing Selectable only logs an error; clicks still toggle the flag afterwards.
        if (selectable == null)
        {
            Debug.LogError("Deselect needs to be attached to a GameObject with a Selectable component.");
        }
    }

    // This function is called when the object is clicked
    public void OnPointerClick(PointerEventData eventData)
    {
        // Alternates on every click, so two clicks return to unselected.
        if (isSelected)
        {
            DeselectThis();
        }
        else
        {
            SelectThis();
        }
    }

    // Mark this GameObject as selected
    private void SelectThis()
    {
        isSelected = true;
    }

    // Mark this GameObject as not selected
    private void DeselectThis()
    {
        isSelected = false;
    }
}
