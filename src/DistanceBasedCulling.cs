using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Simple distance-based culling for mobile-friendly performance
/// Monitors a container object and enables/disables objects based on distance from camera
/// </summary>
public class DistanceBasedCulling : MonoBehaviour
{
    [Header("Settings")]
    [Tooltip("Container object that holds all objects to be culled")]
    [SerializeField] private Transform objectContainer;
    
    [Tooltip("Camera to measure distance from")]
    [SerializeField] private Camera targetCamera;
    
    [Tooltip("Distance from camera edge before objects are disabled")]
    [SerializeField] private float cullDistance = 20f;
    
    /// <summary>
    /// Because lastUpdateTime starts at zero, the first check runs on the first Update once
    /// Time.time reaches this interval. With 0.2 it rechecks about five times a second, whatever
    /// the frame rate.
    /// </summary>
    [Tooltip("How often to check and update culling (in seconds). Lower = more responsive but more CPU")]
    [SerializeField] private float updateInterval = 0.2f;
    
    [Tooltip("Enable to show debug info in the console")]
    [SerializeField] private bool debugMode = false;
    
    [Header("Runtime Info")]
    [SerializeField] private int totalObjects;
    [SerializeField] private int activeObjects;
    [SerializeField] private int culledObjects;
    
    private float lastUpdateTime;
    private Bounds cameraBounds;
    /// <summary>
    /// Rebuilt by CalculateCameraBounds before every check, so IsWithinCullDistance must never run
    /// before it in a pass.
    /// </summary>
    private Plane[] frustumPlanes;
    
    // Cached list of all objects to check
    private List<GameObject> objectsToCull = new List<GameObject>();
    
    private void Start()
    {
        // If no camera can be found, Initialize disables this component, and Update then never
        // runs.
        Initialize();
    }
    
    /// <summary>
    /// Initialize the culling system by collecting all objects from the container
    /// </summary>
    private void Initialize()
    {
        if (targetCamera == null)
        {
            targetCamera = Camera.main;
            if (targetCamera == null)
            {
                targetCamera = FindObjectOfType<Camera>();
            }
        }
        
        if (targetCamera == null)
        {
            Debug.LogError("DistanceBasedCulling: No camera assigned and no camera found in scene!");
            enabled = false;
            return;
        }
        
        if (objectContainer == null)
        {
            // With no container set, the children of this object are culled. The container itself
            // is never added, so it is never switched off.
            objectContainer = transform;
        }
        
        CollectObjects();
        
        if (debugMode)
        {
            Debug.Log($"DistanceBasedCulling: Initialized with {totalObjects} objects");
        }
    }
    
    /// <summary>
    /// Recursively collect all child objects from the container
    /// </summary>
    private void CollectObjects()
    {
        objectsToCull.Clear();
        // Every descendant is added, not just direct children. A nested child is therefore
        // switched on its own position, even while its parent is inactive.
        CollectObjectsRecursive(objectContainer);
        totalObjects = objectsToCull.Count;
        
        if (totalObjects == 0)
        {
            Debug.LogWarning("DistanceBasedCulling: No objects found in container!");
        }
    }
    
    /// <summary>
    /// Recursively collect all child objects from a parent transform
    /// </summary>
    private void CollectObjectsRecursive(Transform parent)
    {
        // The hierarchy is walked in one pass at start. Children added later are not culled until
        // RefreshObjectList is called.
        foreach (Transform child in parent)
        {
            objectsToCull.Add(child.gameObject);
            
            // If this child has children, recursively collect them too
            if (child.childCount > 0)
            {
                CollectObjectsRecursive(child);
            }
        }
    }
    
    private void Update()
    {
        // Check if it's time to update culling
        if (Time.time - lastUpdateTime >= updateInterval)
        {
            UpdateCulling();
            lastUpdateTime = Time.time;
        }
    }

    /// <summary>
    /// Main culling update logic - determines which objects should be enabled/disabled
    /// </summary>
    private void UpdateCulling()
    {
        if (targetCamera == null || objectsToCull.Count == 0)
            return;
        
        // Calculate camera bounds and frustum
        CalculateCameraBounds();
        
        activeObjects = 0;
        culledObjects = 0;
        
        // Check each object
        foreach (GameObject obj in objectsToCull)
        {
            // Objects destroyed since collection compare equal to null under Unity and are
            // skipped. They stay in the list and still count toward totalObjects.
            if (obj == null) continue;
            
            Vector3 objPosition = obj.transform.position;
            bool shouldBeActive = IsWithinCullDistance(objPosition);
            
            // Enable or disable based on distance
            if (obj.activeSelf != shouldBeActive)
            {
                // Only objects whose state differs are touched, so SetActive and its
                // OnEnable/OnDisable callbacks are not fired again every pass.
                obj.SetActive(shouldBeActive);
            }
            
            if (shouldBeActive)
                activeObjects++;
            else
                culledObjects++;
        }
        
        // Debug info
        if (debugMode && Time.frameCount % 60 == 0) // Log every 60 frames
        {
            Debug.Log($"DistanceBasedCulling: Active: {activeObjects}, Culled: {culledObjects}, Total: {totalObjects}");
        }
    }
    
    /// <summary>
    /// Calculate the camera's bounds with the cull distance added as padding
    /// </summary>
    private void CalculateCameraBounds()
    {
        // Get camera frustum planes
        frustumPlanes = new Plane[6];
        // The planes are refreshed before any object test, because IsWithinCullDistance reads
        // frustumPlanes.
        GeometryUtility.CalculateFrustumPlanes(targetCamera, frustumPlanes);
        
        // Calculate frustum corners to add cull distance padding
        // We need to measure distance to the EDGE of the frustum, not the center
        Vector3[] nearFrustumCorners = new Vector3[4];
        Vector3[] farFrustumCorners = new Vector3[4];
        
        targetCamera.CalculateFrustumCorners(new Rect(0, 0, 1, 1), targetCamera.nearClipPlane, 
            Camera.MonoOrStereoscopicEye.Mono, nearFrustumCorners);
        
        // Use the far clip plane, or twice the cull distance if that is larger
        float frustumDepth = Mathf.Max(targetCamera.farClipPlane, cullDistance * 2);
        targetCamera.CalculateFrustumCorners(new Rect(0, 0, 1, 1), frustumDepth, 
            Camera.MonoOrStereoscopicEye.Mono, farFrustumCorners);
        
        // Transform corners to world space
        Transform camTransform = targetCamera.transform;
        Vector3 nearBottomLeft = camTransform.TransformPoint(nearFrustumCorners[0]);
        Vector3 nearTopRight = camTransform.TransformPoint(nearFrustumCorners[2]);
        Vector3 farBottomLeft = camTransform.TransformPoint(farFrustumCorners[0]);
        Vector3 farTopRight = camTransform.TransformPoint(farFrustumCorners[2]);
        
        // Create bounds that encompass the entire frustum area with padding
        Vector3 min = Vector3.Min(Vector3.Min(nearBottomLeft, farBottomLeft), Vector3.Min(nearTopRight, farTopRight));
        Vector3 max = Vector3.Max(Vector3.Max(nearBottomLeft, farBottomLeft), Vector3.Max(nearTopRight, farTopRight));
        
        // cameraBounds is only drawn as a gizmo; the culling decision itself does not read it.
        cameraBounds = new Bounds((min + max) * 0.5f, max - min);
        // Expand adds the full amount to the size, so each side grows by cullDistance.
        cameraBounds.Expand(cullDistance * 2f);
    }
    
    /// <summary>
    /// Check if a position is within the cull distance of the camera frustum
    /// </summary>
    private bool IsWithinCullDistance(Vector3 position)
    {
        // First, quick check if object is inside the basic frustum
        Bounds pointBounds = new Bounds(position, Vector3.zero);
        // A zero-size box tests just the point itself. Anything inside the real frustum is kept
        // whatever its distance.
        if (GeometryUtility.TestPlanesAABB(frustumPlanes, pointBounds))
        {
            return true; // Definitely visible
        }
        
        // If not in frustum, check distance to camera's view plane and edges
        Transform camTransform = targetCamera.transform;
        Vector3 camPosition = camTransform.position;
        Vector3 camForward = camTransform.forward;
        
        // Distance along camera's forward axis
        float forwardDistance = Vector3.Dot(position - camPosition, camForward);
        
        // If in front of the near plane or beyond the far plane by more than the cull distance, cull it
        float farPlaneDistance = targetCamera.farClipPlane + cullDistance;
        // Example: with a near plane of 0.3 and a cull distance of 20, points down to 19.7 behind
        // the camera still pass this test.
        float nearPlaneDistance = targetCamera.nearClipPlane - cullDistance;
        if (forwardDistance < nearPlaneDistance || forwardDistance > farPlaneDistance)
            return false;
        
        // Calculate closest point on camera's forward axis plane
        Vector3 planeCenter = camPosition + camForward * forwardDistance;
        Vector3 toPoint = position - planeCenter;
        
        // Get camera's orthogonal axes
        Vector3 right = camTransform.right;
        Vector3 up = camTransform.up;
        
        // Calculate half size of frustum at this depth
        float frustumHeight = 2.0f * forwardDistance * Mathf.Tan(targetCamera.fieldOfView * 0.5f * Mathf.Deg2Rad);
        float frustumWidth = frustumHeight * targetCamera.aspect;
        
        // Project the offset onto right and up axes
        float rightOffset = Vector3.Dot(toPoint, right);
        float upOffset = Vector3.Dot(toPoint, up);
        
        // Check if within expanded frustum bounds
        float halfWidth = (frustumWidth * 0.5f) + cullDistance;
        float halfHeight = (frustumHeight * 0.5f) + cullDistance;
        
        bool withinHorizontal = Mathf.Abs(rightOffset) <= halfWidth;
        bool withinVertical = Mathf.Abs(upOffset) <= halfHeight;
        
        return withinHorizontal && withinVertical;
    }
    
    /// <summary>
    /// Public method to rebuild the list of objects from the container
    /// </summary>
    public void RefreshObjectList()
    {
        CollectObjects();
    }
    
    /// <summary>
    /// Public method to manually trigger a culling update
    /// </summary>
    public void ForceUpdate()
    {
        UpdateCulling();
    }
    
    /// <summary>
    /// Draw gizmos to show the culling bounds in the editor
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        if (targetCamera == null)
            return;
        
        // Show camera bounds
        Gizmos.color = Color.yellow;
        // The bounds are recomputed here so the gizmo shows even in edit mode, when Update is not
        // running.
        CalculateCameraBounds();
        Gizmos.DrawWireCube(cameraBounds.center, cameraBounds.size);
    }
}
