/*
 * Keeps a second, orthographic camera aligned with the main camera so that it draws only the
 * chosen layers over the main view. Start fills in missing camera references, disabling the
 * component if either is still absent, and then sets clear flags and the culling mask once.
 * LateUpdate then copies the main camera's position (shifted along z), its rotation and,
 * optionally, its orthographic size.
 */
using UnityEngine;

public class UICam : MonoBehaviour
{
    [Header("Camera References")]
    public Camera mainCamera;
    public Camera uiCamera; // assign your UI camera here

    [Header("Settings")]
    [SerializeField] private float zOffset = -1f;
    [SerializeField] private bool matchOrthoSize = true;

    [Header("Layer Settings")]
    [SerializeField]
    private string[] layersToRender = new string[] { "UI", "HUD" }; // Layers to include in UI camera

    void Start()
    {
        ValidateReferences();
        SetupUICamera();
    }

    private void ValidateReferences()
    {
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }

        if (uiCamera == null)
        {
            uiCamera = GetComponent<Camera>();
        }

        if (mainCamera == null || uiCamera == null)
        {
            Debug.LogError("Missing camera references!");
            enabled = false;
        }
    }

    private void SetupUICamera()
    {
        // Set UI camera defaults
        uiCamera.orthographic = true;
        // Clearing only depth keeps the main camera's image underneath, so this camera draws its
        // layers on top of it.
        uiCamera.clearFlags = CameraClearFlags.Depth;
        SetCullingMask();
    }

    private void SetCullingMask()
    {
        // Each found layer sets one bit; for example, layers 5 and 8 give 32 | 256 = 288. If no
        // name resolves, the mask stays 0 and the camera renders nothing.
        int maskValue = 0;
        foreach (string layerName in layersToRender)
        {
            int layer = LayerMask.NameToLayer(layerName);
            if (layer != -1)
            {
                maskValue |= (1 << layer);
            }
            else
            {
                Debug.LogWarning($"Layer '{layerName}' not found in project settings! ⚠️");
            }
        }
        uiCamera.cullingMask = maskValue;
    }

    void LateUpdate()
    {
        // Running in LateUpdate means camera movement done in Update this frame has already
        // happened.
        if (mainCamera == null || uiCamera == null) return;

        // Apply offsets
        Vector3 newPosition = mainCamera.transform.position;
        // The default of -1 puts this camera one unit behind the main camera along z.
        newPosition.z += zOffset;

        // Update UI camera transform
        uiCamera.transform.position = newPosition;
        uiCamera.transform.rotation = mainCamera.transform.rotation;

        // Sync orthographic size if enabled
        if (matchOrthoSize && mainCamera.orthographic)
        {
            uiCamera.orthographicSize = mainCamera.orthographicSize;
        }
    }

    // Optional: Public method to adjust offset at runtime
    public void SetZOffset(float newOffset)
    {
        zOffset = newOffset;
    }
}
