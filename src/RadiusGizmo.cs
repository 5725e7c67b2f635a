using UnityEngine;

[System.Serializable]
public class RadiusGizmo : MonoBehaviour
{
    [Header("Gizmo Settings")]
    [SerializeField] private float radius = 5f;
    [SerializeField] private Color gizmoColor = Color.yellow;
    [SerializeField] private bool showGizmo = true;
    
    [Header("Display Options")]
    [SerializeField] private bool showRadiusText = true;
    [SerializeField] private bool showCenterPoint = true;
    [SerializeField] private int circleSegments = 64;
    
    void OnDrawGizmos()
    {
        if (!showGizmo)
            return;
            
        Gizmos.color = gizmoColor;
        
        // Draw circle
        DrawCircle(transform.position, radius, circleSegments);
        
        // Draw center point
        if (showCenterPoint)
        {
            Gizmos.DrawWireSphere(transform.position, 0.1f);
        }
    }
    
    void OnDrawGizmosSelected()
    {
        if (!showGizmo)
            return;
            
        // Cache transform.position to avoid repeated calls
        Vector3 centerPos = transform.position;
            
        // Draw a more visible circle when selected
        Gizmos.color = new Color(gizmoColor.r, gizmoColor.g, gizmoColor.b, 0.3f);
        // A translucent solid sphere shows the full radius in 3D only while selected.
        Gizmos.DrawSphere(centerPos, radius);
        
        Gizmos.color = gizmoColor;
        DrawCircle(centerPos, radius, circleSegments);
    }
    
    void DrawCircle(Vector3 center, float radius, int segments)
    {
        // Degrees between vertices, e.g. 64 segments give 5.625 degrees; zero segments would
        // divide by zero.
        float angleStep = 360f / segments;
        // Starts at angle 0 on +X, and the last step reaches 360 degrees so the circle closes.
        Vector3 prevPoint = center + new Vector3(radius, 0, 0);
        
        for (int i = 1; i <= segments; i++)
        {
            float angle = i * angleStep * Mathf.Deg2Rad;
            // The circle lies flat in the XZ plane at the object's height.
            Vector3 newPoint = center + new Vector3(
                Mathf.Cos(angle) * radius,
                0, // Keep on same Y level as object
                Mathf.Sin(angle) * radius
            );
            
            Gizmos.DrawLine(prevPoint, newPoint);
            prevPoint = newPoint;
        }
    }
    
    void OnGUI()
    {
        if (!showGizmo || !showRadiusText)
            return;
            
        // Convert world position to screen position
        Camera cam = Camera.main;
        if (cam == null)
            return;
        Vector3 screenPos = cam.WorldToScreenPoint(transform.position);
        
        // Check if the point is in front of the camera
        if (screenPos.z > 0)
        {
            // Flip Y coordinate for GUI
            screenPos.y = Screen.height - screenPos.y;
            
            // Display radius text
            GUIStyle style = new GUIStyle();
            style.normal.textColor = gizmoColor;
            style.fontSize = 12;
            style.fontStyle = FontStyle.Bold;
            
            // A 60 by 20 box centred across and 15 pixels above the point.
            GUI.Label(new Rect(screenPos.x - 30, screenPos.y - 15, 60, 20), 
                     $"R: {radius:F1}", style);
        }
    }
    
    // Public methods to modify radius at runtime
    public void SetRadius(float newRadius)
    {
        radius = newRadius;
    }
    
    public float GetRadius()
    {
        return radius;
    }
    
    // Method to change gizmo color
    public void SetGizmoColor(Color newColor)
    {
        gizmoColor = newColor;
    }
    
    // Method to toggle gizmo visibility
    public void SetShowGizmo(bool show)
    {
        showGizmo = show;
    }
}
