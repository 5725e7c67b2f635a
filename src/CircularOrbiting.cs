using UnityEngine;

/// <summary>
/// Moves the boss along an ellipse centred on the main camera's view, steering toward a moving
/// target point rather than snapping to it, so the boss eases back onto the path from wherever it
/// starts.
/// </summary>
public class CircularOrbiting : BossPattern
{
    [Header("Orbit Settings")]
    [Tooltip("Width of the elliptical path")]
    [SerializeField] private float orbitRadiusX = 5f;
    [Tooltip("Height of the elliptical path")]
    [SerializeField] private float orbitRadiusY = 4f;
    [Tooltip("Speed of movement along the orbit path")]
    [SerializeField] private float orbitSpeed = 2f;
    [Tooltip("True = clockwise, False = counter-clockwise")]
    [SerializeField] private bool clockwiseRotation = true;
    [SerializeField] private SpriteRenderer spriteRenderer;
    [Tooltip("Duration of this pattern in seconds (0 = infinite)")]
    [SerializeField] private float patternDuration = 10f;
    
    [Header("Path Correction")]
    [Tooltip("How quickly the boss corrects to stay on path")]
    [SerializeField] private float pathCorrectionSpeed = 3f;
    [Tooltip("Maximum correction force")]
    [SerializeField] private float maxCorrectionForce = 10f;
    
    private float currentAngle;
    private float timeSinceStart;
    private bool patternComplete;
    private Vector2 currentVelocity;
    private Vector2 targetPosition;
    private float moveThreshold = 0.01f;
    
    private Vector2 lastPosition;
    
    public override void StartPattern()
    {
        // Get SpriteRenderer for flipping
        if (spriteRenderer == null)
        {
            spriteRenderer = bossController.GetComponent<SpriteRenderer>();
            if (spriteRenderer == null)
            {
                Debug.LogError("No SpriteRenderer found on boss!");
            }
        }
        
        // Initialize starting angle based on boss's current position relative to camera center
        Vector2 cameraCenter = GetCameraCenter();
        Vector2 offset = (Vector2)bossController.transform.position - cameraCenter;
        
        // Calculate angle based on elliptical coordinates
        currentAngle = Mathf.Atan2(offset.y / orbitRadiusY, offset.x / orbitRadiusX);
        
        timeSinceStart = 0f;
        patternComplete = false;
        lastPosition = bossController.transform.position;
        
        // Start animation
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(true);
        }
        
        Debug.Log("CircularOrbiting pattern started");
    }
    
    public override void UpdatePattern()
    {
        // Time keeps adding up even when the duration is 0, but only a positive duration ends the
        // pattern.
        timeSinceStart += Time.deltaTime;
        
        // Check if duration-limited pattern is complete
        if (patternDuration > 0 && timeSinceStart >= patternDuration)
        {
            patternComplete = true;
            return;
        }
        
        // Calculate position on elliptical path
        Vector2 cameraCenter = GetCameraCenter();

        // Angles grow counter-clockwise, so clockwise travel subtracts. orbitSpeed is in radians
        // per second, not world units.
        float angleChange = orbitSpeed * Time.deltaTime * (clockwiseRotation ? -1f : 1f);
        currentAngle += angleChange;
        
        // Ellipse formula: x = centerX + a*cos(θ), y = centerY + b*sin(θ)
        // where a = radiusX, b = radiusY, θ = current angle
        targetPosition = new Vector2(
            cameraCenter.x + Mathf.Cos(currentAngle) * orbitRadiusX,
            cameraCenter.y + Mathf.Sin(currentAngle) * orbitRadiusY
        );
        
        // Calculate movement direction
        Vector2 currentPosition = bossController.transform.position;
        Vector2 directionToTarget = targetPosition - currentPosition;
        float distanceToTargetCalc = directionToTarget.magnitude;
        
        // Use predictive movement along the orbit path
        if (distanceToTargetCalc > 0.05f)
        {
            // Apply stronger correction when far from path
            Vector2 correction = directionToTarget.normalized * 
                Mathf.Min(pathCorrectionSpeed * distanceToTargetCalc, maxCorrectionForce);
            // Lerping the velocity smooths changes in heading. A factor of pathCorrectionSpeed *
            // deltaTime above 1 overshoots, so large frame times give a sharper response.
            currentVelocity = Vector2.Lerp(currentVelocity, correction, pathCorrectionSpeed * Time.deltaTime);
        }
        else
        {
            // When close to path, maintain smooth movement along orbit
            // Calculate tangent vector for current position on ellipse
            float tangentAngle = currentAngle + (clockwiseRotation ? -Mathf.PI/2 : Mathf.PI/2);
            Vector2 tangent = new Vector2(
                Mathf.Cos(tangentAngle) * orbitRadiusX,
                Mathf.Sin(tangentAngle) * orbitRadiusY
            ).normalized;
            
            // Set velocity along orbit direction
            currentVelocity = tangent * orbitSpeed * 
                (orbitRadiusX + orbitRadiusY) / 2f; // Scale speed for ellipse average circumference
        }
        
        // Update boss position
        bossController.transform.position = currentPosition + currentVelocity * Time.deltaTime;

        // Measured against the position from the previous frame, so a move of 0.01 units or less
        // in one frame counts as standing still.
        float movementDistance = Vector2.Distance(lastPosition,
        bossController.transform.position);
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(movementDistance > moveThreshold);
        }

        lastPosition = bossController.transform.position;
        }
        
    public override void EndPattern()
    {
        // Stop animation
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(false);
        }
    }
    
    public override bool IsPatternComplete()
    {
        return patternComplete;
    }
    
    /// <summary>
    /// Falls back to the world origin when there is no main camera, so the orbit keeps working
    /// without one.
    /// </summary>
    private Vector2 GetCameraCenter()
    {
        // Get main camera
        Camera mainCamera = Camera.main;
        if (mainCamera == null)
        {
            Debug.LogWarning("⚠️ Main camera not found! Using (0,0) as center.");
            return Vector2.zero;
        }
        
        // Calculate center of the camera view in world space
        Vector3 viewportCenter = mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0));
        
        // Keep boss at the same Z distance
        viewportCenter.z = bossController.transform.position.z;
        
        return viewportCenter;
    }
    
    // Optional: Public setters for configuration from other scripts
    public void SetOrbitSize(float radiusX, float radiusY)
    {
        // The 0.1 floor keeps the radius divisions in StartPattern away from zero.
        orbitRadiusX = Mathf.Max(0.1f, radiusX);
        orbitRadiusY = Mathf.Max(0.1f, radiusY);
    }
    
    public void SetOrbitDirection(bool clockwise)
    {
        clockwiseRotation = clockwise;
    }
    
    // Draw orbit path for visualization in editor
    private void OnDrawGizmosSelected()
    {
        Vector3 center;
        
        // Use camera center in play mode
        if (Application.isPlaying)
        {
            center = GetCameraCenter();
        }
        else
        {
            // In editor, use scene view camera if available
            Camera editorCamera = Camera.current ?? Camera.main;
            if (editorCamera != null)
            {
                // In the editor a depth of 10 stands in for the camera distance. The z value is
                // replaced straight after.
                center = editorCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 10f));
                center.z = transform.position.z;
            }
            else
            {
                center = transform.position;
            }
        }
        
        // Draw the elliptical path
        Gizmos.color = new Color(0.2f, 0.8f, 0.2f, 0.5f);
        DrawEllipse(center, orbitRadiusX, orbitRadiusY, 32);
        
        // Draw current target position if in play mode
        if (Application.isPlaying)
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawSphere(targetPosition, 0.2f);
            
            // Draw center point
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(center, 0.3f);
            
            // Draw direction of travel
            Gizmos.color = Color.blue;
            Gizmos.DrawLine(bossController.transform.position, 
                           (Vector2)bossController.transform.position + currentVelocity);
        }
    }
    
    // Helper method to draw an ellipse
    private void DrawEllipse(Vector3 center, float radiusX, float radiusY, int segments)
    {
        float angle = 0f;
        float arc = 2f * Mathf.PI / segments;
        
        // Draw the ellipse by connecting points on its perimeter
        Vector3 prevPoint = center + new Vector3(
            Mathf.Cos(angle) * radiusX,
            Mathf.Sin(angle) * radiusY,
            0f
        );
        
        // segments + 1 steps give one extra line over a segment already drawn, which is harmless.
        for (int i = 0; i < segments + 1; i++)
        {
            angle += arc;
            Vector3 nextPoint = center + new Vector3(
                Mathf.Cos(angle) * radiusX,
                Mathf.Sin(angle) * radiusY,
                0f
            );
            
            Gizmos.DrawLine(prevPoint, nextPoint);
            prevPoint = nextPoint;
        }
    }
}
