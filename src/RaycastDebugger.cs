/*
 * When the debug key is pressed, casts a UI ray at the mouse position through the current
 * EventSystem. It logs the front-most hit with its layer and canvas sorting order, then tints that
 * object's Image red for two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class RaycastDebugger : MonoBehaviour
{
    public bool debugMode = true; // Toggle debug mode
    public KeyCode debugKey = KeyCode.D; // Key to trigger raycast debug

    void Update()
    {
        if (debugMode && Input.GetKeyDown(debugKey))
        {
            PointerEventData pointerData = new PointerEventData(EventSystem.current)
            {
                position = Input.mousePosition
            };

            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(pointerData, results);

            if (results.Count > 0)
            {
                // EventSystem.RaycastAll sorts its results front to back, so the first entry is
                // the element that would receive a click there.
                RaycastResult topHit = results[0];
                Debug.Log($"Top hit: {topHit.gameObject.name} (Layer: {topHit.gameObject.layer}, Order: {GetCanvasOrder(topHit.gameObject)})");
                StartCoroutine(HighlightObject(topHit.gameObject));
            }
            else
            {
                Debug.Log("No UI element hit at this position.");
            }
        }
    }

    private int GetCanvasOrder(GameObject obj)
    {
        // Searches the object itself and then its parents; returns -1 when no Canvas is found.
        Canvas canvas = obj.GetComponentInParent<Canvas>();
        return canvas != null ? canvas.sortingOrder : -1;
    }

    private System.Collections.IEnumerator HighlightObject(GameObject obj)
    {
        Color originalColor = Color.white;
        // Objects without an Image still run the two-second wait but are never recoloured.
        Image image = obj.GetComponent<Image>();

        if (image != null)
        {
            originalColor = image.color;
            image.color = Color.red;
        }

        yield return new WaitForSeconds(2f); // Highlight for 2 seconds

        if (image != null)
        {
            image.color = originalColor;
        }
    }
}
