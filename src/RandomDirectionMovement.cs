using UnityEngine;

/// <summary>
/// Moves the object in a straight line at a constant speed in a direction picked at random in
/// Start.
/// </summary>
public class RandomDirectionMovement : MonoBehaviour
{
    [Header("Movement Settings")]
    [Tooltip("Speed of movement in units per second")]
    [SerializeField] private float moveSpeed = 5f;
    
    [Tooltip("Preserve Z position (lock Z coordinate)")]
    [SerializeField] private bool lockZPosition = true;
    
    private Vector2 movementDirection;
    private float lockedZPosition;

    void Start()
    {
        // Generate random direction on Start
        float randomAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
        movementDirection = new Vector2(
            Mathf.Cos(randomAngle),
            Mathf.Sin(randomAngle)
        ).normalized;
        
        // Store the original z position if we need to lock it
        if (lockZPosition)
        {
            // Captured once in Start, so a Z set later by other code is overwritten every frame.
            lockedZPosition = transform.position.z;
        }
    }

    void Update()
    {
        // Move in the stored direction
        Vector2 movement = movementDirection * moveSpeed * Time.deltaTime;
        
        // Apply movement while preserving z position if needed
        Vector3 newPosition = transform.position + new Vector3(movement.x, movement.y, 0f);
        
        if (lockZPosition)
        {
            newPosition.z = lockedZPosition;
        }
        
        transform.position = newPosition;
    }

    // Method to manually regenerate direction during gameplay
    public void SetRandomDirection()
    {
        // Generate random angle in radians (0 to 2π)
        float randomAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
        
        // Convert angle to 2D direction vector
        // x = cos(angle), y = sin(angle)
        movementDirection = new Vector2(
            Mathf.Cos(randomAngle),
            Mathf.Sin(randomAngle)
        ).normalized;
    }

    // Method to set custom move speed
    public void SetMoveSpeed(float speed)
    {
        // A negative speed reverses along the current direction.
        moveSpeed = speed;
    }

    // Method to get current movement direction
    public Vector2 GetMovementDirection()
    {
        return movementDirection;
    }
}
