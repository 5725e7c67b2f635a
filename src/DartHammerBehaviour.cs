using UnityEngine;

/// <summary>
/// Dart that flies straight at one enemy and hits it once, on arrival or on touching it.
/// </summary>
public class DartHammerBehaviour : MeleeWeaponBehaviour
{
    private Transform targetEnemy; // Reference to the target enemy.
    public float flySpeed = 10f; // Speed at which the hammer flies towards the enemy.
    /// <summary>
    /// Both Update and the trigger can reach HitTarget in one frame; this flag makes the hit
    /// single.
    /// </summary>
    private bool hasHitTarget = false; // To prevent multiple calls of HitTarget()

    // Set the enemy to follow
    public void SetTarget(Transform target)
    {
        targetEnemy = target;

        // If there's no target, destroy the hammer (if it's spawned without a target)
        if (targetEnemy == null)
        {
            Debug.LogError("Invalid target set for DartHammer!");
            // SetTarget is expected before Start; a missing target destroys the dart.
            Destroy(gameObject); // Destroy the dart if no valid target is set
        }
    }

    protected override void Start()
    {
        base.Start(); // Call to MeleeWeaponBehaviour's Start() method

        // Check if the target enemy is set, and destroy the hammer if not.
        if (targetEnemy == null)
        {
            Debug.LogError("No target set for DartHammer!");
            Destroy(gameObject); // Destroy the dart if there's no target to attack
        }
    }

    private void Update()
    {
        // If there's a target and it's not destroyed, move towards it.
        if (targetEnemy != null && !hasHitTarget)
        {
            // Move the hammer towards the target's position.
            transform.position = Vector3.MoveTowards(transform.position, targetEnemy.position, flySpeed * Time.deltaTime);
            
            // Calculate the direction to the target and rotate the hammer to face the enemy
            Vector3 direction = (targetEnemy.position - transform.position).normalized;
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg; // Calculate the angle to face the enemy
            transform.rotation = Quaternion.Euler(0, 0, angle); // Rotate the hammer in 2D

            // Check if the hammer has reached the target enemy
            if (Vector3.Distance(transform.position, targetEnemy.position) < 0.1f) // Adjust threshold as needed
            {
                HitTarget(); // Call method to handle hit
            }
        }
    }

    private void HitTarget()
    {
        // Prevent multiple hits
        if (hasHitTarget)
        {
            return;
        }

        hasHitTarget = true; // Mark that we have hit the target

        Debug.Log("DartHammer HitTarget() called");

        // Ensure the target has a Collider2D
        Collider2D targetCollider = targetEnemy.GetComponent<Collider2D>();
        if (targetCollider != null)
        {
            Debug.Log("Applying damage to target: " + targetEnemy.name);
            ApplyDamageAndEffects(targetCollider);
        }
        else
        {
            Debug.LogWarning("Target " + targetEnemy.name + " has no Collider2D!");
        }

        // Optional: Play a hit sound if assigned
        if (onHitSound != null)
        {
            SoundManager.Instance.PlaySound(onHitSound, AudioEnums.SoundCategory.SFX, 1f);
        }

        // Destroy the hammer after hitting the target
        Destroy(gameObject);
    }

    // Trigger detection for the enemy collider when the hammer overlaps with the second collider
    protected override void OnTriggerStay2D(Collider2D col)
    {
        // Only apply damage if the object collides with the assigned target enemy
        if (col.transform == targetEnemy)
        {
            Debug.Log("OnTriggerStay2D with target: " + targetEnemy.name);
            HitTarget();
        }
    }
}
