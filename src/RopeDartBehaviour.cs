using UnityEngine;

/// <summary>
/// Orbits its parent transform, growing the radius each physics step until maxDistance, then
/// circling at that radius and always facing the parent.
/// </summary>
public class RopeDartBehaviour : MeleeWeaponBehaviour
{
    public float spiralSpeed = 3f; // How quickly the dart moves away from the parent object
    public float spinSpeed = 360f; // Speed of the spinning motion in degrees per second
    public float maxDistance = 10f; // Maximum distance the dart can travel from the parent

    private Transform parentTransform; // The parent object (e.g., the character or weapon holder)
    private Vector3 initialPosition; // The dart's initial position
    private float currentDistance; // Current distance from the parent
    private float angle; // Current angle for spiral motion
    private bool hasReachedMaxDistance = false; // Flag to check if max distance is reached

    /// <summary>
    /// Without a parent the method returns early, so parentTransform stays null and every
    /// FixedUpdate call will throw on the first access.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        parentTransform = transform.parent;

        if (parentTransform == null)
        {
            Debug.LogError("Parent transform is not set correctly.");
            return;
        }

        initialPosition = transform.position;
        // The starting radius is the spawn offset, so a dart spawned on the parent starts at
        // radius 0 and spirals out from the centre.
        currentDistance = Vector3.Distance(initialPosition, parentTransform.position);
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 1, false, false, 0, false);
        }
    }

    /// <summary>
    /// Time.deltaTime inside FixedUpdate returns the fixed step, so at 360 degrees per second and a
    /// 0.02 step the dart turns 7.2 degrees per call.
    /// </summary>
    private void FixedUpdate()
    {
        if (!hasReachedMaxDistance)
        {
            MoveDart();
        }
        else
        {
            SpinInPlace();
        }
    }

    private void MoveDart()
    {
        // Increment the angle based on spin speed
        angle += spinSpeed * Time.deltaTime;

        // Calculate new position in spiral motion (sine and cosine give circular motion)
        currentDistance += spiralSpeed * Time.deltaTime;

        // Ensure dart stops moving further away if it reaches max distance
        if (currentDistance >= maxDistance)
        {
            // Clamping keeps the radius from overshooting; with spiralSpeed 3 and maxDistance 10 a
            // dart spawned at radius 0 reaches the cap after about 3.3 seconds.
            currentDistance = maxDistance; // Lock the distance at max
            hasReachedMaxDistance = true;  // Mark that the dart has reached max range
            HandleMaxDistanceReached();    // Stop the outward motion at max range
        }

        Vector3 spiralPosition = new Vector3(
            Mathf.Cos(angle * Mathf.Deg2Rad),
            Mathf.Sin(angle * Mathf.Deg2Rad),
            0) * currentDistance; // Spiral motion in 2D plane

        // Update dart's position
        Vector3 newPosition = parentTransform.position + spiralPosition;
        transform.position = newPosition;

        RotateDart();
    }

    private void SpinInPlace()
    {
        // Once the dart reaches max distance, it stops moving outward but keeps circling
        angle += spinSpeed * Time.deltaTime; // Continue the spin

        // Keep the circular motion but stop moving further away
        Vector3 spiralPosition = new Vector3(
            Mathf.Cos(angle * Mathf.Deg2Rad),
            Mathf.Sin(angle * Mathf.Deg2Rad),
            0) * currentDistance;

        Vector3 newPosition = parentTransform.position + spiralPosition;
        transform.position = newPosition;

        RotateDart();
    }

    private void RotateDart()
    {
        // Rotate the dart to point towards the parent
        Vector3 directionFromParent = parentTransform.position - transform.position; // Direction towards the parent
        // Atan2 of the vector back to the parent gives the angle in degrees, so the sprite's local
        // +X points at the holder.
        float dartRotationAngle = Mathf.Atan2(directionFromParent.y, directionFromParent.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0, 0, dartRotationAngle);
    }

    private void HandleMaxDistanceReached()
    {
        // Stop the spiral motion when max distance is reached
        spiralSpeed = 0f;
    }

    /// <summary>
    /// Destroying the dart also destroys the holder object it was parented to, taking any siblings
    /// with it.
    /// </summary>
    private void OnDestroy()
    {
        if (parentTransform != null)
        {
            Destroy(parentTransform.gameObject);
        }
    }
}
