/*
 * Lets a second click on an already selected object clear the selection: pointer-down records the
 * prior state and the click acts on it.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Deselect : Selectable, IPointerClickHandler
{
    private bool wasSelected;

    public override void OnPointerDown(PointerEventData eventData)
    {
        // Read before the base call, because Selectable.OnPointerDown may select this object, and
        // the check would then always be true.
        wasSelected = EventSystem.current.currentSelectedGameObject == gameObject;
        base.OnPointerDown(eventData);
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if (wasSelected)
        {
            UnityEngine.Debug.Log("Deselecting " + gameObject.name);
            EventSystem.current.SetSelectedGameObject(null); // Deselect
        }
        else
        {
            UnityEngine.Debug.Log("Selecting " + gameObject.name);
            EventSystem.current.SetSelectedGameObject(gameObject); // Select normally
        }
    }
}
