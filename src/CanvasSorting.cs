/*
 * In Awake, copies the serialized sorting layer name and order onto the attached Canvas, and does
 * nothing when there is no Canvas.
 */
using UnityEngine;

public class CanvasSorting : MonoBehaviour
{
    [SerializeField] private string targetSortingLayer = "YourLayerName";
    [SerializeField] private int targetSortingOrder = 0;

    void Awake()
    {
        Canvas canvas = GetComponent<Canvas>();
        if (canvas != null)
        {
            canvas.sortingLayerName = targetSortingLayer;
            canvas.sortingOrder = targetSortingOrder;
        }
    }
}
