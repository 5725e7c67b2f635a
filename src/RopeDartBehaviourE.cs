using UnityEngine;

/// <summary>
/// Same orbit as RopeDartBehaviour, plus a chance on each damaging hit to spawn a hammer aimed at
/// the struck collider.
/// </summary>
public class RopeDartBehaviourE : MeleeWeaponBehaviour
{
    public float spiralSpeed = 3f; // How quickly the dart moves away from the parent object
    public float spinSpeed = 360f; // Speed of the spinning motion in degrees per second
    public float maxDistance = 10f; // Maximum distance the dart can travel from the parent
    [Range(0f, 1f)]
    public float comboChance = 0.3f; // Chance to trigger hammer spawn
    public GameObject hammerPrefab; // Prefab of the hammer to spawn

    private Transform parentTransform; // The parent object (e.g., the character or weapon holder)
    private Vector3 initialPosition; // The dart's initial position
    private float currentDistance; // Current distance from the parent
    private float angle; // Current angle for spiral motion
    private bool hasReachedMaxDistance = false; // Flag to check if max distance is reached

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
        // The starting radius is the spawn offset from the parent; zero means the spiral starts at
        // the centre.
        currentDistance = Vector3.Distance(initialPosition, parentTransform.position);
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 1, false, false, 0, false);
        }
    }

    /// <summary>
    /// Time.deltaTime here is the fixed step, so the orbit speed is independent of frame rate.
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
            // Once locked, hasReachedMaxDistance routes every later step to SpinInPlace, so the
            // radius never changes again.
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
        angle += spinSpeed * Time.deltaTime;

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
        // The rotation points the dart's local +X at the parent.
        float dartRotationAngle = Mathf.Atan2(directionFromParent.y, directionFromParent.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0, 0, dartRotationAngle);
    }

    private void HandleMaxDistanceReached()
    {
        // Stop the spiral motion when max distance is reached
        spiralSpeed = 0f;
    }

    /// <summary>
    /// The base damage runs first so the hit lands even when the hammer roll fails or spawning logs
    /// a warning.
    /// </summary>
    protected override void ApplyDamageAndEffects(Collider2D col)
    {
        // First call the base class method to apply damage and effects
        base.ApplyDamageAndEffects(col);

        // Check if a hammer should be spawned based on combo chance
        if (Random.value <= comboChance)
        {
            SpawnHammer(col.transform);
        }
    }

    private void SpawnHammer(Transform target)
    {
        // Spawn the hammer at the RopeDart's parent position
        if (hammerPrefab != null && parentTransform != null)
        {
            // The hammer spawns at the holder, not the hit point, and is parented to it, so it is
            // removed with the holder when this dart is destroyed.
            GameObject hammer = Instantiate(hammerPrefab, parentTransform.position, Quaternion.identity);

            // Parent the hammer to the RopeDart's parent
            hammer.transform.SetParent(parentTransform);

            // Get the DartHammerBehaviour on the hammer
            DartHammerBehaviour hammerBehaviour = hammer.GetComponent<DartHammerBehaviour>();
            if (hammerBehaviour != null)
            {
                // Set the target for the hammer to attack
                hammerBehaviour.SetTarget(target);
                Debug.Log("Hammer spawned from " + parentTransform.name + " targeting " + target.name);
            }
            else
            {
                Debug.LogWarning("DartHammerBehaviour component not found on spawned hammer!");
                // A hammer without its behaviour is discarded so no inert object is left under the
                // holder.
                Destroy(hammer); // If the component isn't found, destroy the spawned hammer
            }
        }
        else
        {
            Debug.LogWarning("Hammer prefab or parent transform is missing!");
        }
    }


    /// <summary>
    /// Destroying the dart destroys its holder, which also removes any hammers parented there.
    /// </summary>
    private void OnDestroy()
    {
        if (parentTransform != null)
        {
            Destroy(parentTransform.gameObject); // Destroy the parent object when the dart is destroyed
        }
    }
}
