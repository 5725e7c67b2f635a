using UnityEngine;

public class PlayerFollowRotator : MonoBehaviour
{
    [System.Serializable]
    public enum InitialFacingDirection
    {
        Up,
        Down,
        Left,
        Right
    }

    [Header("Configuration")]
    [SerializeField] private InitialFacingDirection initialFacing = InitialFacingDirection.Right;
    [SerializeField] private float rotationSpeed = 360f;
    [SerializeField] private bool enableRotation = true;
    [SerializeField] private bool useInstantRotation = false;
    
    [Header("Debug")]
    [SerializeField] private bool showDebugLogs = false;
    [SerializeField] private bool showDebugGizmos = false;

    private Transform playerTransform;
    private float baseAngleOffset;
    private float targetAngle;
    private float currentAngle;

    // Public properties for external access
    public bool IsRotationEnabled 
    { 
        get => enableRotation; 
        set => enableRotation = value; 
    }
    
    public float RotationSpeed 
    { 
        get => rotationSpeed; 
        // Negative speeds are clamped to zero, because a negative step would move the sprite away
        // from its target forever.
        set => rotationSpeed = Mathf.Max(0f, value); 
    }

    void Start()
    {
        FindPlayer();
        SetupBaseAngleOffset();
        
        // Initialize current angle to prevent sudden jumps
        currentAngle = transform.eulerAngles.z;
        targetAngle = currentAngle;
    }

    void Update()
    {
        if (!enableRotation || playerTransform == null)
            return;

        CalculateTargetAngle();
        ApplyRotation();
    }

    void FindPlayer()
    {
        // Try to find player using PlayerMovement component first
        PlayerMovement playerMovement = FindObjectOfType<PlayerMovement>();
        if (playerMovement != null)
        {
            playerTransform = playerMovement.transform;
            if (showDebugLogs)
                Debug.Log($"🎯 PlayerFollowRotator found player: {playerTransform.name}");
        }
        else
        {
            // Fallback to Player tag
            GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
            if (playerObject != null)
            {
                playerTransform = playerObject.transform;
                if (showDebugLogs)
                    Debug.Log($"🎯 PlayerFollowRotator found player by tag: {playerTransform.name}");
            }
            else
            {
                Debug.LogWarning("⚠️ PlayerFollowRotator could not find player! Make sure PlayerMovement component exists or player has 'Player' tag.");
            }
        }
    }

    void SetupBaseAngleOffset()
    {
        // Calculate base angle offset based on initial facing direction
        // In Unity 2D, 0 degrees = Right, 90 degrees = Up, 180 degrees = Left, 270 degrees = Down
        // We want the sprite to initially face the facing direction, so we offset accordingly
        
        switch (initialFacing)
        {
            case InitialFacingDirection.Up:
                // This offset is added to the world angle of the player. Example: a sprite drawn
                // facing up, with the player to its right (0°), gets a Z rotation of -90,
                // normalised to 270.
                baseAngleOffset = -90f; // Sprite faces up by default
                break;
            case InitialFacingDirection.Down:
                baseAngleOffset = 90f;  // Sprite faces down by default  
                break;
            case InitialFacingDirection.Left:
                baseAngleOffset = 180f; // Sprite faces left by default
                break;
            case InitialFacingDirection.Right:
                baseAngleOffset = 0f;   // Sprite faces right by default
                break;
        }
        
        if (showDebugLogs)
            Debug.Log($"🧭 PlayerFollowRotator base angle offset set to {baseAngleOffset}° for {initialFacing} facing");
    }

    void CalculateTargetAngle()
    {
        // If the player sits exactly on this object, the normalized vector is zero and Atan2(0,0)
        // gives 0°, so the sprite falls back to the offset angle.
        Vector2 directionToPlayer = (playerTransform.position - transform.position).normalized;
        
        // Calculate the absolute angle to the player
        float absoluteAngleToPlayer = Mathf.Atan2(directionToPlayer.y, directionToPlayer.x) * Mathf.Rad2Deg;
        
        // Add the base angle offset to account for the initial sprite orientation
        targetAngle = absoluteAngleToPlayer + baseAngleOffset;
        
        // Normalize the angle to 0-360 range
        targetAngle = NormalizeAngle(targetAngle);
        
        if (showDebugLogs && Time.frameCount % 60 == 0) // Log every 60 frames to avoid spam
        {
            Debug.Log($"🔄 Direction to player: {directionToPlayer}, Raw angle: {absoluteAngleToPlayer:F1}°, Target angle: {targetAngle:F1}°");
        }
    }

    void ApplyRotation()
    {
        if (useInstantRotation)
        {
            currentAngle = targetAngle;
            transform.rotation = Quaternion.Euler(0f, 0f, currentAngle);
        }
        else
        {
            // Calculate the shortest path to target angle
            float angleDifference = Mathf.DeltaAngle(currentAngle, targetAngle);
            // Example: at 360°/s and 60 fps, the step is 6° per frame.
            float rotationStep = rotationSpeed * Time.deltaTime;
            
            // Apply rotation step, but don't overshoot the target
            if (Mathf.Abs(angleDifference) <= rotationStep)
            {
                currentAngle = targetAngle;
            }
            else
            {
                currentAngle += Mathf.Sign(angleDifference) * rotationStep;
            }
            
            // Normalize current angle to keep it in 0-360 range
            currentAngle = NormalizeAngle(currentAngle);
            
            // Apply the rotation to the transform
            transform.rotation = Quaternion.Euler(0f, 0f, currentAngle);
        }
    }

    float NormalizeAngle(float angle)
    {
        while (angle < 0f) angle += 360f;
        while (angle >= 360f) angle -= 360f;
        return angle;
    }

    // Public method to manually set player target (useful for testing or special cases)
    public void SetPlayerTransform(Transform player)
    {
        playerTransform = player;
        if (showDebugLogs)
            Debug.Log($"🎯 PlayerFollowRotator player manually set to: {player?.name ?? "null"}");
    }

    // Public method to change initial facing direction at runtime
    public void SetInitialFacingDirection(InitialFacingDirection newDirection)
    {
        initialFacing = newDirection;
        // The offset is recomputed at once so the next Update uses it; the angle is not reset, so
        // smooth mode turns toward the new target.
        SetupBaseAngleOffset();
        if (showDebugLogs)
            Debug.Log($"🧭 PlayerFollowRotator initial facing changed to: {newDirection}");
    }

    // Public method to get current angle difference from target
    public float GetAngleDifferenceFromTarget()
    {
        return Mathf.DeltaAngle(currentAngle, targetAngle);
    }

    // Visual debugging in Scene view
    void OnDrawGizmos()
    {
        if (!showDebugGizmos || playerTransform == null)
            return;

        // Draw line to player
        Gizmos.color = Color.green;
        Gizmos.DrawLine(transform.position, playerTransform.position);

        // Draw current facing direction ray
        Gizmos.color = Color.red;
        Vector3 currentFacingVector = transform.right; // Assuming sprite faces right by default
        Gizmos.DrawRay(transform.position, currentFacingVector * 2f);

        // Draw a marker around the rotator
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, 0.5f);
    }

    void OnDrawGizmosSelected()
    {
        if (playerTransform == null)
            return;

        // Draw line to player
        Gizmos.color = Color.cyan;
        Gizmos.DrawLine(transform.position, playerTransform.position);

        // Draw initial facing direction
        Vector3 initialFacingVector = GetInitialFacingVector();
        Gizmos.color = Color.blue;
        Gizmos.DrawRay(transform.position, initialFacingVector * 1.5f);
    }

    Vector3 GetInitialFacingVector()
    {
        switch (initialFacing)
        {
            case InitialFacingDirection.Up:    return Vector3.up;
            case InitialFacingDirection.Down:  return Vector3.down;
            case InitialFacingDirection.Left:  return Vector3.left;
            case InitialFacingDirection.Right: return Vector3.right;
            default: return Vector3.right;
        }
    }
}
