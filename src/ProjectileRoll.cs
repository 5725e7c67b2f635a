/*
 * Spins the object about z according to the horizontal travel of its MovingDamageOverTimeObject:
 * clockwise when moving right, counter-clockwise when moving left.
 */
using UnityEngine;

public class ProjectileRoll : MonoBehaviour
{
    public float rotationSpeed = 360f;
    private MovingDamageOverTimeObject moveScript;

    void Start()
    {
        moveScript = GetComponent<MovingDamageOverTimeObject>();
    }

    void Update()
    {
        if (moveScript != null)
        {
            // A zero x component, such as purely vertical motion, leaves the rotation unchanged.
            if (moveScript.Direction.x > 0f)
            {
                // Rotate clockwise
                transform.Rotate(0, 0, -rotationSpeed * Time.deltaTime);
            }
            else if (moveScript.Direction.x < 0f)
            {
                // Rotate counter-clockwise
                transform.Rotate(0, 0, rotationSpeed * Time.deltaTime);
            }
        }
    }
}
