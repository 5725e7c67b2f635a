using UnityEngine;

/// <summary>
/// Bends a projectile's flight a little sideways from the line running outward from where it
/// spawned. The bend grows with rotationSpeed.
/// </summary>
public class HorizontalSpiralMovement : MonoBehaviour
{
    [Header("Spiral Settings")]
    [Tooltip("Rotation speed in degrees per second. Positive = clockwise (right), Negative = counter-clockwise (left)")]
    [SerializeField] private float rotationSpeed = 90f;

    private EnemyProjectile enemyProjectile;
    private Vector2 spawnPosition;
    private float accumulatedRotation;

    /// <summary>
    /// Initialize the spiral movement with starting direction and rotation speed
    /// </summary>
    /// <param name="initialDirection">Starting direction for the projectile</param>
    /// <param name="rotationSpeedDegreesPerSecond">Rotation speed in degrees per second</param>
    public void Initialize(Vector2 initialDirection, float rotationSpeedDegreesPerSecond)
    {
        rotationSpeed = rotationSpeedDegreesPerSecond;
        // Spawn position is the fixed reference for the outward direction. Call this after the
        // projectile is placed.
        spawnPosition = transform.position;
        accumulatedRotation = 0f;

        // Get the EnemyProjectile component
        enemyProjectile = GetComponent<EnemyProjectile>();
        
        if (enemyProjectile != null)
        {
            // Set initial direction
            enemyProjectile.SetDirection(initialDirection);
        }
    }

    private void Update()
    {
        if (enemyProjectile == null)
            return;

        // Calculate radial direction (from spawn position to current position)
        Vector2 radialDirection = ((Vector2)transform.position - spawnPosition);
        
        // Avoid division by zero at spawn point
        if (radialDirection.magnitude < 0.01f)
            return;

        // Normalize the radial direction
        Vector2 normalizedRadial = radialDirection.normalized;

        // Calculate tangential direction (perpendicular to radial direction)
        // Rotate the radial direction 90 degrees to get tangential direction
        Vector2 tangentialDirection = new Vector2(-normalizedRadial.y, normalizedRadial.x);

        // Update accumulated rotation based on time
        accumulatedRotation += rotationSpeed * Time.deltaTime;

        // Calculate the spiral influence ratio based on rotation speed
        // Convert rotation speed to influence: higher speed = more spiral curve
        // Normalize to a reasonable range (180 degrees per second maps to a 0.3 curve factor)
        float normalizedRotation = 180f;
        float spiralInfluence = 0.3f;
        // Example: 90 degrees per second gives 0.15, so the sideways part is 15% of the outward
        // part before normalizing. A negative speed bends the other way.
        float curveFactor = (rotationSpeed / normalizedRotation) * spiralInfluence;

        // Blend radial and tangential directions
        // For horizontal left/right projectiles, we want a subtle curve
        Vector2 currentDirection = (normalizedRadial + tangentialDirection * curveFactor).normalized;

        // Update the projectile's direction (without updating rotation to avoid tilting)
        enemyProjectile.SetDirectionOnly(currentDirection);
    }
}
