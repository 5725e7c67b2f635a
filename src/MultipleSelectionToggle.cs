/*
 * Click-driven on/off flag for a UI element that tints its Image green when selected and white
 * when not.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MultipleSelectionToggle : MonoBehaviour, IPointerClickHandler
{
    private Image image;
    public bool IsSelected { get; private set; }

    private void Start()
    {
        image = GetComponent<Image>();
        if (image == null)
        {
            Debug.LogError("MultipleSelectionToggle needs to be attached to a GameObject with an Image component.");
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        ToggleSelection();
    }

    public void ToggleSelection()
    {
        // The flag flips even when no Image was found; in that case only the tint is skipped.
        IsSelected = !IsSelected;

        if (image != null)
        {
            image.color = IsSelected ? Color.green : Color.white;
        }
    }
}
