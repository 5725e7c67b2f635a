/*
 * Moves the boss sideways in a set number of equal dashes and fires a spread burst of projectiles
 * at the player after each dash. Before any movement it picks one direction for the whole
 * sequence, right before left. A direction qualifies only if the full combined distance is clear
 * of walls and ends inside a shrunken camera view. ExecuteSingleDash animates each leg and then
 * waits on ShootBurst, so a burst always finishes before the delay to the next dash starts.
 * OnPatternStart stores the sprite's facing and disables the sprite flipper, and OnPatternEnd and
 * OnPatternInterrupt put both back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ABPDashBurst : AdvancedBossPattern
{
    [Header("Dash Settings")]
    [SerializeField] private float dashSpeed = 15f; // Speed of the dash
    [SerializeField] private float dashDistance = 3f; // Distance for each dash
    [SerializeField] private int dashCount = 3; // Number of dashes
    [SerializeField] private float delayBetweenDashes = 0.2f; // Delay between dashes
    [SerializeField] private LayerMask wallLayer; // Layer mask for wall detection
    [SerializeField] private float projectileSpeed = 10f; // Speed of the projectiles
    [SerializeField] private float projectileDamage = 10f; // Damage of the projectiles

    [Header("Burst Settings")]
    [SerializeField] private int burstProjectileCount = 5; // Number of projectiles to fire per burst
    [SerializeField] private float burstFireRate = 0.05f; // Delay between consecutive projectiles
    [SerializeField] private float burstSpreadAngle = 15f; // Angle spread for the burst

    [Header("Components")]
    [SerializeField] private Transform spriteTransform; // Child with sprite and child collider
    [SerializeField] private Animator animator; // Animator for dash animations
    [SerializeField] private Transform shootPoint; // Point from which projectiles are fired

    private EnemySpriteFlipper enemySpriteFlipper; // Component for enemy sprite flipping
    private SpriteRenderer bossSprite; // Boss sprite for flipping

    [Header("Projectile Settings")]
    [SerializeField] private GameObject projectilePrefab; // Projectile prefab to be instantiated

    [Header("Alternate Projectile Settings")]
    [SerializeField, Tooltip("Optional alternate projectile type. If assigned, each projectile has a chance to be this type instead.")]
    private GameObject alternateProjectilePrefab; // Optional alternate projectile type
    [SerializeField, Range(0f, 1f), Tooltip("Chance (0-1) for each projectile to be the alternate type instead of the default. 0 = never, 1 = always")]
    private float alternateProjectileChance = 0f;
    
    private Vector3 dashDirection; // Current dash direction
    /// <summary>
    /// Loop condition for ExecuteSingleDash; clearing it from the end or interrupt hooks makes a
    /// dash in progress stop at its next frame check.
    /// </summary>
    private bool isDashing = false; // Dash state flag
    private int currentDashCount = 0; // Current number of dashes performed
    /// <summary>
    /// Captured in OnPatternStart so the end and interrupt hooks can restore the facing the boss
    /// had before the dash turned it.
    /// </summary>
    private bool originalFlipState; // Original sprite flip state

    private void Awake()
    {
        if (spriteTransform != null)
        {
            bossSprite = spriteTransform.GetComponent<SpriteRenderer>();
        }
        enemySpriteFlipper = GetComponentInChildren<EnemySpriteFlipper>();
    }

    protected override void OnPatternStart()
    {
        if (enableDebugLogs)
            Debug.Log("Starting DashBurst pattern"); // Log the start of the pattern

        if (bossSprite != null)
        {
            originalFlipState = bossSprite.flipX;
        }

        if (enemySpriteFlipper != null)
        {
            // Disabled so the flipper cannot override the dash-direction facing set during the
            // pattern.
            enemySpriteFlipper.enabled = false;
        }
    }

    protected override IEnumerator ExecutePatternCoroutine()
    {
        // If neither side is clear, the coroutine ends without moving or shooting.
        if (!DetermineValidDashDirection())
        {
            Debug.LogWarning("⚠️ No valid dash direction found! Skipping pattern.");
            yield break;
        }

        if (bossSprite != null)
        {
            bossSprite.flipX = dashDirection == Vector3.left;
        }

        currentDashCount = 0;

        // The delay runs only between dashes, not after the last: with 3 dashes and a 0.2 s delay
        // the pattern adds 0.4 s of waiting on top of the dashes and bursts.
        while (currentDashCount < dashCount)
        {
            yield return ExecuteSingleDash(); // Perform a single dash
            currentDashCount++;

            if (currentDashCount < dashCount)
            {
                yield return new WaitForSeconds(delayBetweenDashes); // Wait before the next dash
            }
        }
    }

    private bool DetermineValidDashDirection()
    {
        // The whole sequence is checked up front rather than each leg: with dashDistance 3 and
        // dashCount 3, both sides are tested 9 units out.
        float totalDashLength = dashDistance * dashCount; // Total length of all dashes combined
        bool canDashRight = CheckDashPath(Vector2.right, totalDashLength);
        bool canDashLeft = CheckDashPath(Vector2.left, totalDashLength);

        // Right is tried first, so left is picked only when right is blocked or would end outside
        // the view.
        if (canDashRight)
        {
            dashDirection = Vector3.right;
            if (bossSprite != null)
            {
                bossSprite.flipX = false; // Face right
            }
            return true;
        }
        else if (canDashLeft)
        {
            dashDirection = Vector3.left;
            if (bossSprite != null)
            {
                bossSprite.flipX = true; // Face left
            }
            return true;
        }

        return false;
    }

    private bool CheckDashPath(Vector2 direction, float totalDistance)
    {
        Vector2 start = transform.position;
        Vector2 end = start + (direction * totalDistance);

        RaycastHit2D hit = Physics2D.Linecast(start, end, wallLayer);

        // Only the endpoint is tested against the view, while the linecast covers walls along the
        // whole path.
        return IsWithinCameraBounds(end) && !hit;
    }

    private bool IsWithinCameraBounds(Vector2 position)
    {
        Camera cam = Camera.main;

        // The 1-unit margin comes off the half-height before the aspect multiply, so the sideways
        // margin scales with aspect: orthographicSize 5 at 16:9 gives a half-height of 4 and a
        // half-width of about 7.11 instead of 8.89.
        float buffer = 1f;
        float orthoSizeAdjusted = cam.orthographicSize - buffer;
        float width = orthoSizeAdjusted * cam.aspect;

        Vector3 camPosition = cam.transform.position;

        // Strict comparisons, so a point exactly on the shrunken edge counts as outside.
        return Mathf.Abs(position.x - camPosition.x) < width &&
               Mathf.Abs(position.y - camPosition.y) < orthoSizeAdjusted;
    }

    private IEnumerator ExecuteSingleDash()
    {
        isDashing = true;

        Vector3 startPos = transform.position;
        Vector3 targetPos = startPos + (dashDirection * dashDistance);

        // Equals dashDistance, because dashDirection is a unit vector.
        float journeyLength = Vector3.Distance(startPos, targetPos);
        float startTime = Time.time;

        if (animator != null)
        {
            animator.SetBool("FlipFast", true);
        }

        while (isDashing)
        {
            // Progress comes from elapsed time rather than a frame count: with dashSpeed 15 and
            // dashDistance 3 a leg takes 0.2 s at any frame rate. Vector3.Lerp clamps the fraction
            // at 1, so a frame that overshoots stays on the target.
            float distCovered = (Time.time - startTime) * dashSpeed;
            float fracJourney = distCovered / journeyLength;

            transform.position = Vector3.Lerp(startPos, targetPos, fracJourney);

            if (fracJourney >= 1f)
            {
                if (animator != null)
                {
                    animator.SetBool("FlipFast", false);
                }
                // Snaps to the exact target so small lerp errors do not build up across successive
                // dashes.
                transform.position = targetPos;
                // The dash coroutine waits here for the whole burst, so the boss stands still
                // while firing.
                yield return ShootBurst(); // Fire the burst of projectiles
                isDashing = false;
            }

            yield return null;
        }
    }

    private IEnumerator ShootBurst()
    {
        if (projectilePrefab == null)
        {
            Debug.LogWarning("Projectile prefab is missing! 🚫");
            yield break;
        }

        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player == null)
        {
            Debug.LogWarning("Player not found! 🚫");
            yield break;
        }

        for (int i = 0; i < burstProjectileCount; i++)
        {
            // Recomputed for each shot, and the player's position is read again, so later shots in
            // a burst follow a moving player.
            Vector2 shootPointPos = shootPoint != null ? shootPoint.position : transform.position; // Use shoot point or own position
            Vector2 dir = ((Vector2)player.transform.position - shootPointPos).normalized;

            // The spread is centred on the aim line: burstSpreadAngle 15 gives a random offset
            // between -7.5 and +7.5 degrees.
            float randomAngle = Random.Range(-burstSpreadAngle / 2, burstSpreadAngle / 2);
            Vector2 rotatedDir = Quaternion.Euler(0, 0, randomAngle) * dir;

            // Select projectile type (default or alternate)
            GameObject projectileToSpawn = projectilePrefab;
            // Rolled separately for each projectile, so one burst can mix both types.
            if (alternateProjectilePrefab != null && Random.value < alternateProjectileChance)
            {
                projectileToSpawn = alternateProjectilePrefab;
            }

            GameObject proj = Instantiate(projectileToSpawn, shootPointPos, Quaternion.identity);
            EnemyProjectile projectile = proj.GetComponent<EnemyProjectile>();
            // Without an EnemyProjectile component, the spawned object keeps its prefab settings
            // and is not aimed.
            if (projectile != null)
            {
                projectile.speed = projectileSpeed;
                // The float damage is truncated, so 10.9 becomes 10.
                projectile.damage = (int)projectileDamage;
                projectile.SetDirection(rotatedDir);
                projectile.SetDestroyTimer(5f);
            }

            // Also waits after the last shot, so a burst of 5 at 0.05 s lasts 0.25 s before the
            // dash coroutine continues.
            yield return new WaitForSeconds(burstFireRate); // Wait between burst shots
        }
    }

    protected override void OnPatternEnd()
    {
        isDashing = false;

        if (bossSprite != null)
        {
            bossSprite.flipX = originalFlipState;
        }

        if (enemySpriteFlipper != null)
        {
            enemySpriteFlipper.enabled = true;
        }
    }

    protected override void OnPatternInterrupt()
    {
        isDashing = false;

        if (animator != null)
        {
            // Needed because an interrupt can land mid-dash, before ExecuteSingleDash has cleared
            // the animation flag itself.
            animator.SetBool("FlipFast", false);
        }

        if (bossSprite != null)
        {
            bossSprite.flipX = originalFlipState;
        }

        if (enemySpriteFlipper != null)
        {
            enemySpriteFlipper.enabled = true;
        }
    }

    private void OnDrawGizmos()
    {
        if (!Application.isPlaying)
            return;

        if (dashDirection != Vector3.zero)
        {
            Gizmos.color = Color.yellow;
            // Drawn from the current position, so during the pattern the line slides along with
            // the boss instead of marking where it started.
            Vector3 dashPath = dashDirection * dashDistance * dashCount;
            Gizmos.DrawLine(transform.position, transform.position + dashPath);
        }
    }
}
