/*
 * Moves the boss through a row of short horizontal dashes and fires an aimed, randomly spread
 * burst at the player after each one. StartPattern tests the full combined dash length to the
 * right, then to the left, against walls and the camera view. It then runs ExecuteDashSequence,
 * which chains ExecuteSingleDash and ShootBurst as nested coroutines. The sprite's flip is saved
 * on start and restored in EndPattern, with the child flipper switched off in between.
 * IsPatternComplete reads the shared dash counter and isDashing flag.
 */
using System.Collections;
using UnityEngine;

public class DashBurst : BossPattern {
    [Header("Dash Settings")]
    [SerializeField]
    private float dashSpeed = 15f;

    [SerializeField]
    private float dashDistance = 3f;

    [SerializeField]
    private int dashCount = 3;

    [SerializeField]
    private float delayBetweenDashes = 0.2f;

    [SerializeField]
    private float projectileSpeed = 10f;

    [SerializeField]
    private float projectileDamage = 10f;

    [SerializeField]
    private LayerMask wallLayer;

    [Header("Burst Settings")]
    [SerializeField]
    private int burstProjectileCount = 5;

    [SerializeField]
    private float burstFireRate = 0.05f;

    [SerializeField]
    private float burstSpreadAngle = 15f;

    [Header("Components")]
    [SerializeField]
    private Transform spriteTransform;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private Transform shootPoint;

    private EnemySpriteFlipper enemySpriteFlipper;
    private SpriteRenderer bossSprite;

    [Header("Projectile Settings")]
    [SerializeField]
    private GameObject projectilePrefab;

    /// <summary>
    /// Set only by DetermineValidDashDirection, to exactly Vector3.left or Vector3.right; it stays
    /// zero until a direction is found, which OnDrawGizmos uses to skip drawing.
    /// </summary>
    private Vector3 dashDirection;
    /// <summary>
    /// True only while one dash and its burst are running; between dashes it is false but the
    /// counter is still below dashCount, so the pattern is not reported done.
    /// </summary>
    private bool isDashing;
    private int currentDashCount;
    private bool originalFlipState;

    private void Awake() {
        if (spriteTransform != null) {
            bossSprite = spriteTransform.GetComponent<SpriteRenderer>();
        }
        // Searched on this object and its children; when none exists, the disable and enable steps
        // in StartPattern and EndPattern are skipped.
        enemySpriteFlipper = GetComponentInChildren<EnemySpriteFlipper>();
    }

    public override void StartPattern() {
        if (bossSprite != null) {
            // Saved before the direction check overwrites flipX, so EndPattern can put the sprite
            // back as it was.
            originalFlipState = bossSprite.flipX;
        }

        if (enemySpriteFlipper != null) {
            // Kept off while this pattern sets flipX itself; EndPattern enables it again.
            enemySpriteFlipper.enabled = false;
        }

        if (DetermineValidDashDirection()) {
            if (bossSprite != null) {
                bossSprite.flipX = (dashDirection == Vector3.left);
            }
            StartCoroutine(ExecuteDashSequence());
        } else {
            Debug.LogWarning("⚠️ No valid dash direction found! Skipping pattern.");
            // Marking every dash as done lets IsPatternComplete return true at once, since
            // EndPattern also clears isDashing.
            currentDashCount = dashCount;
            EndPattern();
        }
    }

    private bool DetermineValidDashDirection() {
        // The whole route is tested up front rather than dash by dash: with the defaults 3 × 3
        // gives a 9-unit line each way. Both sides are checked, and right wins whenever both are
        // clear.
        float totalDashDistance = dashDistance * dashCount;
        bool canDashRight = CheckDashPath(Vector2.right, totalDashDistance);
        bool canDashLeft = CheckDashPath(Vector2.left, totalDashDistance);

        if (canDashRight) {
            dashDirection = Vector3.right;
            if (bossSprite != null) {
                bossSprite.flipX = false;
            }
            return true;
        } else if (canDashLeft) {
            dashDirection = Vector3.left;
            if (bossSprite != null) {
                bossSprite.flipX = true;
            }
            return true;
        }

        return false;
    }

    private bool CheckDashPath(Vector2 direction, float totalDistance) {
        Vector2 startPosition = transform.position;
        Vector2 endPosition = startPosition + (direction * totalDistance);

        // Any collider on wallLayer between the two points counts as a hit and rejects that side.
        RaycastHit2D hit = Physics2D.Linecast(startPosition, endPosition, wallLayer);

        // The end point must also lie inside the buffered camera area, so an open path that leaves
        // the screen is still refused.
        return IsWithinCameraBounds(endPosition) && !hit;
    }

    private bool IsWithinCameraBounds(Vector2 position) {
        Camera camera = Camera.main;
        // The one-unit buffer comes off the half height first, and the width is scaled from that:
        // with orthographicSize 5 and a 16:9 aspect, half height is 4 and half width about 7.1, so
        // a point 8 units right of centre fails.
        float buffer = 1f;

        float cameraHalfHeight = camera.orthographicSize - buffer;
        float cameraHalfWidth = cameraHalfHeight * camera.aspect;

        Vector3 cameraCenter = camera.transform.position;

        return Mathf.Abs(position.x - cameraCenter.x) < cameraHalfWidth &&
               Mathf.Abs(position.y - cameraCenter.y) < cameraHalfHeight;
    }

    private IEnumerator ExecuteDashSequence() {
        // Reset here because the skipped-pattern path in StartPattern leaves it at dashCount.
        currentDashCount = 0;

        while (currentDashCount < dashCount) {
            // Waiting on the nested coroutine means the counter only advances after the dash and
            // its burst have both finished.
            yield return StartCoroutine(ExecuteSingleDash());
            currentDashCount++;

            // No pause follows the last dash, so EndPattern runs as soon as the final burst ends.
            if (currentDashCount < dashCount) {
                yield return new WaitForSeconds(delayBetweenDashes);
            }
        }

        EndPattern();
    }

    private IEnumerator ExecuteSingleDash() {
        isDashing = true;
        Vector3 startPos = transform.position;
        // Each dash covers dashDistance from wherever the boss stands now, so the dashes chain
        // into the full length checked in DetermineValidDashDirection.
        Vector3 targetPos = startPos + (dashDirection * dashDistance);
        float journeyLength = Vector3.Distance(startPos, targetPos);
        float startTime = Time.time;

        if (animator != null) {
            animator.SetBool("FlipFast", true);
        }

        // If EndPattern runs meanwhile and clears isDashing, this loop stops at its next check.
        while (isDashing) {
            if (animator != null) {
                animator.SetBool("FlipFast", true);
            }

            // Progress comes from elapsed time, not a per-frame step: at dashSpeed 15 over a
            // 3-unit dash the fraction reaches 1 after 0.2 seconds. Lerp clamps values above 1,
            // and the snap below lands exactly on the target.
            float distanceCovered = (Time.time - startTime) * dashSpeed;
            float fracJourney = distanceCovered / journeyLength;
            transform.position = Vector3.Lerp(startPos, targetPos, fracJourney);

            if (fracJourney >= 1f) {
                if (animator != null) {
                    animator.SetBool("FlipFast", false);
                }
                transform.position = targetPos;
                // The boss stays on the target while the burst fires; isDashing is cleared only
                // after it ends, then the loop yields one more frame and exits.
                yield return StartCoroutine(ShootBurst());
                isDashing = false;
            }

            yield return null;
        }
    }

    private IEnumerator ShootBurst() {
        if (projectilePrefab == null) {
            Debug.LogWarning("Projectile prefab is missing! 🚫");
            yield break;
        }

        // The player is looked up by tag for each burst; with no prefab or no player the burst
        // ends at once and the dash sequence carries on.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player == null) {
            Debug.LogWarning("Player not found! 🚫");
            yield break;
        }

        for (int i = 0; i < burstProjectileCount; i++) {
            // Fire point and aim are read per shot, so a moving player is followed during the
            // burst.
            Vector2 firePoint = shootPoint != null ? shootPoint.position : transform.position;
            Vector2 directionToPlayer = ((Vector2)player.transform.position - firePoint).normalized;

            // Each shot gets its own random offset inside the full spread: 15 degrees gives
            // anything from -7.5 to +7.5 around the line to the player.
            float spreadVariation = Random.Range(-burstSpreadAngle / 2f, burstSpreadAngle / 2f);
            Vector2 spreadDirection = Quaternion.Euler(0f, 0f, spreadVariation) * directionToPlayer;

            GameObject projectile = Instantiate(projectilePrefab, firePoint, Quaternion.identity);
            EnemyProjectile projectileScript = projectile.GetComponent<EnemyProjectile>();

            if (projectileScript != null) {
                projectileScript.speed = projectileSpeed;
                // The cast drops any fraction, so 10.9 becomes 10.
                projectileScript.damage = (int)projectileDamage;
                projectileScript.SetDirection(spreadDirection);
                projectileScript.SetDestroyTimer(5f);
            }

            // The wait also follows the last shot, so five shots at 0.05 seconds keep the boss in
            // place about 0.25 seconds.
            yield return new WaitForSeconds(burstFireRate);
        }
    }

    public override void UpdatePattern() { }

    public override void EndPattern() {
        isDashing = false;

        if (bossSprite != null) {
            bossSprite.flipX = originalFlipState;
        }

        if (enemySpriteFlipper != null) {
            enemySpriteFlipper.enabled = true;
        }
    }

    /// <summary>
    /// Done once every dash ran and the last burst ended, or at once when no dash side was clear.
    /// </summary>
    public override bool IsPatternComplete() {
        return !isDashing && currentDashCount >= dashCount;
    }

    private void OnDrawGizmos() {
        if (Application.isPlaying && dashDirection != Vector3.zero) {
            Gizmos.color = Color.yellow;
            // Drawn from the current position, so once dashes have started the line reaches past
            // the real end of the route.
            Vector3 dashPath = dashDirection * dashDistance * dashCount;
            Gizmos.DrawLine(transform.position, transform.position + dashPath);
        }
    }
}
