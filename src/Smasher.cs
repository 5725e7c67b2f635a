using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stands still and charges a ground pound when the player is within detectionRange and the
/// cooldown has run out. Otherwise it uses the base movement.
/// </summary>
public class Smasher : EnemyMovement
{
    public float detectionRange = 5f; // The range within which the smasher will detect the player
    public float chargeDuration = 2f; // The time it takes to charge before smashing
    public float cooldownDuration = 5f; // The cooldown period after smashing before it can charge again
    public float attackDuration = 1f; // The time it takes for the smash attack to complete
    public Vector2 groundPoundOffset = new Vector2(1f, 0f); // Offset from smasher position to spawn ground pound
    public float groundPoundSpawnDelay; // Time to wait before spawning the ground pound

    public GameObject groundPoundPrefab; // Prefab of the object to spawn
    public Transform spawnPoint; // Point where the object will be spawned
    public bool alignGroundPoundToPlayer = false; // Should the ground pound align towards the player?
    private bool isCharging = false; // Whether the smasher is currently charging
    private float cooldownTimer = 0f; // The current cooldown timer

    private List<GameObject> spawnedGroundPounds = new List<GameObject>(); // List to track spawned ground pound objects

    protected override void Start()
    {
        base.Start(); // Call the base class's Start method
        if (animator == null)
        {
            Debug.LogError("Animator component not found on " + gameObject.name);
        }
        if (spawnPoint == null)
        {
            Debug.LogError("Spawn Point not assigned on " + gameObject.name);
            // Use this object's transform as a fallback
            spawnPoint = transform;
        }
    }

    protected override void Update()
    {
        // Reduce cooldown timer
        if (cooldownTimer > 0)
        {
            cooldownTimer -= Time.deltaTime;
        }

        // Clean up destroyed ground pounds from the list
        spawnedGroundPounds.RemoveAll(item => item == null);

        // Null entries are pruned every frame before this check, so the list holds only live
        // ground pounds. While charging, base.Update is skipped, so the smasher does not move
        // during the charge or the attack.
        if (isCharging)
            return;

        // cooldownTimer starts at 0, so the first approach attacks at once. isCharging is set on
        // the coroutine's first synchronous step, so only one charge runs at a time.
        if (Vector2.Distance(transform.position, player.position) <= detectionRange && cooldownTimer <= 0)
        {
            // Start charging and smashing
            StartCoroutine(ChargeAndSmash());
        }
        else
        {
            base.Update(); // Call the base class's Update method to handle the Smasher's movement
        }
    }

    /// <summary>
    /// Order: optional spawn delay, ground pound spawn, chargeDuration wait, attackDuration wait,
    /// then the cooldown. The spawn direction is the player's direction when the charge begins.
    /// </summary>
    private System.Collections.IEnumerator ChargeAndSmash()
    {
        isCharging = true;
        enemyAnimator.SetMove(false);
        
        // Set charging animation state
        if (animator != null)
        {
            animator.SetBool("isCharging", true);
        }

        // Calculate position for ground pound
        Vector2 directionToPlayer = (player.position - spawnPoint.position).normalized;

        // Calculate offset direction - could be forward or specific direction
        Vector2 groundPoundPosition = (Vector2)spawnPoint.position + (directionToPlayer * groundPoundOffset.magnitude);

        // Add a delay before spawning the ground pound for better visual sync
        if (groundPoundSpawnDelay > 0)
        {
            // Position and direction were computed before this wait, so the ground pound lands
            // where the player was when the charge began. Only the length of groundPoundOffset is
            // used; its direction is replaced by the direction to the player.
            yield return new WaitForSeconds(groundPoundSpawnDelay);
        }

        // Calculate direction to player for ground pound alignment
        Quaternion rotation = Quaternion.identity;
        if (alignGroundPoundToPlayer)
        {
            // Calculate angle in degrees
            float angle = Mathf.Atan2(directionToPlayer.y, directionToPlayer.x) * Mathf.Rad2Deg;
            Debug.Log($"Original angle: {angle}");

            // Adjust angle to align with cardinal directions (0, 90, 180, -90)
            // First check which quadrant we're in
            if (directionToPlayer.x < 0) // Left side
            {
                // Keep the natural angle for left side
                // No adjustment needed as the math already aligns properly
            }
            else // Right side
            {
                // If we're more downward than horizontal, rotate to face straight down
                if (angle > 90)
                {
                    angle -= 180;
                }
                // If we're more upward than horizontal, rotate to face straight up
                else if (angle < -90)
                {
                    angle += 180;
                }
            }

            Debug.Log($"Final angle: {angle}");

            // Create rotation based on the final angle
            rotation = Quaternion.Euler(0, 0, angle);
        }

        // Instantiate the object with proper rotation
        GameObject groundPound = Object.Instantiate(
            groundPoundPrefab,
            groundPoundPosition,
            rotation,
            transform
        );

        // Adjust scale to compensate for parent scale
        Vector3 smasherScale = transform.localScale;
        // As a child, the ground pound inherits the smasher's scale. Dividing by that scale keeps
        // the prefab's size: scale 1 under a smasher of scale 2 becomes 0.5 local, so 1 in the
        // world. No axis of the smasher's scale may be zero.
        Vector3 targetWorldScale = new Vector3(
            groundPound.transform.localScale.x / smasherScale.x,
            groundPound.transform.localScale.y / smasherScale.y,
            groundPound.transform.localScale.z / smasherScale.z
            );

        // Apply the local scale
        groundPound.transform.localScale = targetWorldScale;
        spawnedGroundPounds.Add(groundPound); // Add to list

        // Add a component to destroy the ground pound when the smasher is destroyed
        var destroyer = groundPound.AddComponent<ObjectDestroyer>();
        // The ground pound is also a child of the smasher, so it is destroyed together with it.
        destroyer.owner = transform;

        // Wait for charging to complete
        yield return new WaitForSeconds(chargeDuration);

        // Update animation state for attacking
        if (animator != null)
        {
            animator.SetBool("isCharging", false);
            animator.SetBool("isAttacking", true);
        }

        // Wait for the attack animation to complete
        yield return new WaitForSeconds(attackDuration);
        
        // Reset animation states
        if (animator != null)
        {
            animator.SetBool("isAttacking", false);
        }
        
        // Reset after attacking
        isCharging = false;
        enemyAnimator.SetMove(true);
        // The cooldown starts only after the attack ends. Smashes are therefore separated by at
        // least the whole charge sequence plus cooldownDuration.
        cooldownTimer = cooldownDuration;
    }
}
