/*
 * Turns this object's Canvas into a World Space canvas whose world camera is found by name.
 * SetupCanvas can run from Start, OnEnable, ManualSetup or UpdateSettings; it adds a Canvas if one
 * is missing and stops before changing any canvas settings when no camera is found.
 */
using UnityEngine;

public class CanvasRenderSetup : MonoBehaviour
{
    [Header("Canvas Setup Settings")]
    [SerializeField] private string uiCameraName = "UI Cam";
    [SerializeField] private float planeDistance = 100f;
    [SerializeField] private string sortingLayerName = "UI";
    
    [Header("Auto Setup")]
    [SerializeField] private bool setupOnStart = true;
    [SerializeField] private bool setupOnEnable = false;
    
    private Canvas canvas;
    private Camera uiCamera;
    
    void Start()
    {
        if (setupOnStart)
        {
            SetupCanvas();
        }
    }
    
    void OnEnable()
    {
        if (setupOnEnable)
        {
            SetupCanvas();
        }
    }
    
    public void SetupCanvas()
    {
        // Get or add Canvas component
        canvas = GetComponent<Canvas>();
        if (canvas == null)
        {
            canvas = gameObject.AddComponent<Canvas>();
            Debug.Log($"CanvasRenderSetup: Added Canvas component to {gameObject.name}");
        }
        
        // Find the UI camera by name
        GameObject uiCameraObject = GameObject.Find(uiCameraName);
        // The named object must also carry a Camera; a match without one is treated as missing.
        uiCamera = uiCameraObject != null ? uiCameraObject.GetComponent<Camera>() : null;
        
        if (uiCamera == null)
        {
            Debug.LogWarning($"CanvasRenderSetup: Could not find camera named '{uiCameraName}' in scene");
            return;
        }
        
        // Configure Canvas settings
        canvas.renderMode = RenderMode.WorldSpace;
        // In World Space mode this camera is the one the canvas uses to process UI events.
        canvas.worldCamera = uiCamera;
        canvas.planeDistance = planeDistance;
        canvas.sortingLayerName = sortingLayerName;
        
        Debug.Log($"CanvasRenderSetup: Successfully configured canvas on {gameObject.name} with World Space mode, UI camera '{uiCameraName}' as event camera, and sorting layer '{sortingLayerName}'");
    }
    
    public void ManualSetup()
    {
        SetupCanvas();
    }
    
    // Method to update settings at runtime
    public void UpdateSettings(string newCameraName, float newPlaneDistance, string newSortingLayer)
    {
        // The new values are stored before setup runs, so a failed lookup still keeps them for
        // later calls.
        uiCameraName = newCameraName;
        planeDistance = newPlaneDistance;
        sortingLayerName = newSortingLayer;
        SetupCanvas();
    }
}
