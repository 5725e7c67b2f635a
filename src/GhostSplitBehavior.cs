using UnityEngine;

/// <summary>
/// Moves two child halves apart in opposite directions along one random axis, slowing to a stop,
/// and removes itself once both halves are gone.
/// </summary>
public class GhostSplitBehavior : MonoBehaviour
{
    [SerializeField]
    private GameObject ghost1; // Reference to the first half of the ghost
    [SerializeField]
    private GameObject ghost2; // Reference to the second half of the ghost

    [SerializeField]
    private float initialSpeed = 5f; // Initial speed of the ghosts
    [SerializeField]
    private float decelerateRate = 2f; // Rate of speed decrease

    private Vector2 moveDirection; // Direction the ghosts will move
    private float currentSpeed;

    private void Start()
    {
        // Random direction for both ghosts to move
        float randomAngle = Random.Range(0f, 360f);
        // Rotating Vector2.right by a random Z angle gives a unit direction anywhere around the
        // circle.
        moveDirection = Quaternion.Euler(0, 0, randomAngle) * Vector2.right;

        currentSpeed = initialSpeed;

        // Make both ghost halves start at the same position
        ghost1.transform.localPosition = Vector3.zero; // Local position to parent
        ghost2.transform.localPosition = Vector3.zero; // Local position to parent
    }

    private void Update()
    {
        // Destroy the parent when both children have been destroyed
        if (ghost1 == null && ghost2 == null)
        {
            Destroy(gameObject); // Destroy the parent
            return;
        }

        // Move the child objects in opposite directions
        if (ghost1 != null)
        {
            // Translate defaults to the child's own space, so a rotated child moves along its
            // rotated axes.
            ghost1.transform.Translate(moveDirection * currentSpeed * Time.deltaTime); // Move along local space
        }

        if (ghost2 != null)
        {
            ghost2.transform.Translate(-moveDirection * currentSpeed * Time.deltaTime); // Move along local space
        }

        // Decelerate over time but keep it non-negative
        currentSpeed = Mathf.Max(0f, currentSpeed - decelerateRate * Time.deltaTime);
    }
}
