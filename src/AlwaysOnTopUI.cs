/*
 * Gives the attached Canvas its own sorting order, 9999 by default, in Awake, and moves its
 * transform last among its siblings on every enable.
 */
using UnityEngine;

[RequireComponent(typeof(Canvas))]
public class AlwaysOnTopUI : MonoBehaviour
{
    public int sortingOrder = 9999;

    void Awake()
    {
        Canvas canvas = GetComponent<Canvas>();
        canvas.overrideSorting = true;
        canvas.sortingOrder = sortingOrder;
    }

    void OnEnable()
    {
        // Keep this transform on the last sibling
        transform.SetAsLastSibling();
    }
}
