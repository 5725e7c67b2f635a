/*
 * At start, copies the serialized sorting order and plane distance onto this object's Canvas and
 * forces screen-space overlay; without a Canvas nothing happens.
 */
using UnityEngine;

public class UICanvasPriority : MonoBehaviour
{
    [SerializeField] private int sortingOrder = 9999;
    [SerializeField] private int planeDistance = -9999;

    private void Start()
    {
        Canvas canvas = GetComponent<Canvas>();
        if (canvas != null)
        {
            canvas.sortingOrder = sortingOrder;
            canvas.planeDistance = planeDistance;
            canvas.renderMode = RenderMode.ScreenSpaceOverlay ;
        }
    }
}
