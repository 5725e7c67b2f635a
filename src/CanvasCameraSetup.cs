/*
 * Puts the attached Canvas in Screen Space - Camera mode, binds it to a camera found by name, and
 * applies the serialized plane distance, sorting layer and sorting order. Start runs SetupCanvas
 * once. SetTargetCamera repeats the lookup under a new name, and SetupWithCamera takes a camera
 * directly and stores its name. The sorting setters update both the field and the live Canvas, so
 * later setup calls reapply the new values.
 */
using UnityEngine;

public class CanvasCameraSetup : MonoBehaviour
{
    [Header("Camera Settings")]
    [SerializeField] private float planeDistance = 100f;
    [SerializeField] private string targetCameraName = "Main Camera";
    
    [Header("Sorting Settings")]
    [SerializeField] private string sortingLayerName = "Default";
    [SerializeField] private int sortingOrder = 0;
    
    private Camera targetCamera;

    void Start()
    {
        SetupCanvas();
    }

    public void SetupCanvas()
    {
        Canvas canvas = GetComponent<Canvas>();
        if (canvas == null)
        {
            return;
        }

        // Find camera by name
        targetCamera = FindCameraByName(targetCameraName);

        if (targetCamera == null)
        {
            targetCamera = Camera.main; // Fallback
            // If neither camera is found, the Canvas keeps its current mode and camera.
            if (targetCamera == null)
            {
                Debug.LogWarning("Neither camera '" + targetCameraName + "' nor Main Camera found!");
                return;
            }
        }

        // Force ScreenSpaceCamera mode
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = targetCamera;
        canvas.planeDistance = planeDistance;
        
        // Set sorting layer and order
        canvas.sortingLayerName = sortingLayerName;
        canvas.sortingOrder = sortingOrder;
    }

    private Camera FindCameraByName(string cameraName)
    {
        // First try to find by GameObject name
        GameObject cameraGO = GameObject.Find(cameraName);
        // GameObject.Find only returns active objects, so an inactive camera falls through to the
        // wider search below, as does a match that has no Camera component.
        Camera cam = cameraGO ? cameraGO.GetComponent<Camera>() : null;
        
        // If not found by GameObject name, search all cameras (including inactive ones)
        if (cam == null)
        {
            // This search includes inactive objects, and the first exact name match in the
            // returned array wins.
            Camera[] allCameras = Resources.FindObjectsOfTypeAll<Camera>();
            foreach (var c in allCameras)
            {
                if (c.name == cameraName)
                {
                    cam = c;
                    break;
                }
            }
        }
        
        return cam;
    }

    public void SetTargetCamera(string cameraName)
    {
        targetCameraName = cameraName;
        SetupCanvas();
    }

    public void SetupWithCamera(Camera newTargetCamera)
    {
        Canvas canvas = GetComponent<Canvas>();
        // A null camera or a missing Canvas changes nothing, not even the stored name.
        if (canvas != null && newTargetCamera != null)
        {
            targetCamera = newTargetCamera;
            targetCameraName = newTargetCamera.name;
            
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = targetCamera;
            canvas.planeDistance = planeDistance;
            
            // Set sorting layer and order
            canvas.sortingLayerName = sortingLayerName;
            canvas.sortingOrder = sortingOrder;
        }
    }

    public void SetSortingLayer(string layerName)
    {
        sortingLayerName = layerName;
        Canvas canvas = GetComponent<Canvas>();
        if (canvas != null)
        {
            canvas.sortingLayerName = layerName;
        }
    }

    public void SetSortingOrder(int order)
    {
        sortingOrder = order;
        Canvas canvas = GetComponent<Canvas>();
        if (canvas != null)
        {
            canvas.sortingOrder = order;
        }
    }

    public string GetCurrentCameraName()
    {
        // Returns the requested name, which differs from the bound camera when the Camera.main
        // fallback was used.
        return targetCameraName;
    }
}
