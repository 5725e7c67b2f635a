/*
 * At Start, sets this object's Canvas worldCamera to whatever Camera.main returns then.
 */
using UnityEngine;

public class SetCanvasCamera : MonoBehaviour
{
    private Canvas canvas;

    void Awake()
    {
        canvas = GetComponent<Canvas>();
    }

    void Start()
    {
        canvas.worldCamera = Camera.main;
    }

}
