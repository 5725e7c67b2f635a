/*
 * Makes the boss jump a fixed distance in a randomly chosen clear direction several times in a
 * row, firing a three-shot fan at the player partway through each jump. StartPattern resolves
 * components and starts ExecuteFlipSequence, which picks a target with FindValidJumpPosition, runs
 * ExecuteFlip and pauses between jumps. The root moves on a straight line while the sprite
 * transform is raised on a sine arc above it. EndPattern runs after each landing and again when
 * the sequence finishes, and IsPatternComplete compares the shared flip counter with flipCount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MidFlip : BossPattern {
    [Header("Flip Settings")]
    [SerializeField]
    private float jumpDistance = 5f;

    [SerializeField]
    private float jumpHeight = 3f;

    [SerializeField]
    private float jumpDuration = 1f;

    [SerializeField]
    private int possibleAngleCount = 8;

    [SerializeField]
    private float projectileSpeed = 10f;

    [SerializeField]
    private float spreadAngle = 45f;

    [SerializeField]
    private float projectileDamage = 10f;

    /// <summary>
    /// A fraction of the jump's duration, not a height: 0.5 fires halfway through. Values of 1 or
    /// more never fire, since the jump loop stops before its fraction reaches 1.
    /// </summary>
    [SerializeField]
    private float shootHeight = 0.5f;

    [SerializeField]
    private LayerMask wallLayer;

    [Header("Components")]
    [SerializeField]
    private Transform spriteTransform;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private SpriteRenderer spriteRenderer;

    [SerializeField]
    private Transform shootPoint;

    private Collider2D bossCollider;

    [Header("Projectile Settings")]
    [SerializeField]
    private GameObject projectilePrefab;

    [Header("Pattern Settings")]
    [SerializeField]
    private int flipCount = 3;

    [SerializeField]
    private float delayBetweenFlips = 0.5f;

    private int currentFlipCount;
    private Vector3 spriteStartPosition;
    /// <summary>
    /// The sprite's resting local position, added on every frame of the arc and restored on
    /// landing.
    /// </summary>
    private Vector3 spriteOffset;
    private Vector3 startPosition;
    /// <summary>
    /// Written by FindValidJumpPosition and read once at the start of ExecuteFlip.
    /// </summary>
    private Vector3 targetPosition;
    private bool isJumping;

    private void ValidateComponents() {
        if (animator == null) {
            animator = GetComponent<Animator>();
        }

        if (spriteRenderer == null) {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        if (spriteTransform == null) {
            // Falls back to the animator's own transform; when that is the root, ExecuteFlip moves
            // no separate sprite.
            spriteTransform = animator.transform;
        }

        if (shootPoint == null) {
            Debug.LogWarning("Shoot point is not assigned! Using transform position as fallback. 🎯");
            shootPoint = transform;
        }

        bossCollider = transform.GetComponent<Collider2D>();
        if (bossCollider == null) {
            Debug.LogError("No Collider2D found on the boss object! 🚫");
        }

        // Captured before any jump moves the sprite and used as its resting offset.
        spriteOffset = spriteTransform.localPosition;
    }

    public override void StartPattern() {
        ValidateComponents();
        currentFlipCount = 0;
        StartCoroutine(ExecuteFlipSequence());
    }

    private IEnumerator ExecuteFlipSequence() {
        while (currentFlipCount < flipCount) {
            startPosition = transform.position;
            if (FindValidJumpPosition()) {
                yield return StartCoroutine(ExecuteFlip());
                // The counter rises only after a jump has fully landed.
                currentFlipCount++;

                if (currentFlipCount < flipCount) {
                    yield return new WaitForSeconds(delayBetweenFlips);
                }
            } else {
                Debug.LogWarning("⚠️ No valid flip position found!");
                // If no spot is clear the sequence stops early and the remaining flips are skipped,
                // so IsPatternComplete can still report done.
                currentFlipCount = flipCount;
                break;
            }
        }

        EndPattern();
    }

    private bool FindValidJumpPosition() {
        List<Vector3> validPositions = new List<Vector3>();
        Camera camera = Camera.main;
        float buffer = 1f;

        float cameraHalfHeight = camera.orthographicSize - buffer;
        float cameraHalfWidth = cameraHalfHeight * camera.aspect;
        Vector2 cameraBounds = new Vector2(cameraHalfWidth, cameraHalfHeight);
        Vector3 cameraCenter = camera.transform.position;

        for (int i = 0; i < possibleAngleCount; i++) {
            // Candidates are spread evenly around a circle, each jumpDistance away: 8 gives steps
            // of 45 degrees. A count of zero skips the loop, so no position is found and the
            // sequence stops.
            float angle = (360f / possibleAngleCount) * i;

            Vector2 direction = Quaternion.Euler(0, 0, angle) * Vector2.right;
            Vector2 targetPos = (Vector2)transform.position + (direction * jumpDistance);

            bool isWithinCamera =
                Mathf.Abs(targetPos.x - cameraCenter.x) < cameraBounds.x &&
                Mathf.Abs(targetPos.y - cameraCenter.y) < cameraBounds.y;

            // A cast with zero direction and distance acts as an overlap test: any wall collider
            // within 0.5 units of the landing point rejects it.
            RaycastHit2D hit = Physics2D.CircleCast(
                targetPos,
                0.5f,
                Vector2.zero,
                0f,
                wallLayer
            );

            if (!hit && isWithinCamera) {
                validPositions.Add(targetPos);
                Debug.DrawLine(transform.position, targetPos, Color.green, 1f);
            } else {
                Debug.DrawLine(transform.position, targetPos, Color.red, 1f);
            }
        }

        if (validPositions.Count > 0) {
            // Picks evenly among the clear spots; the integer Range excludes its upper bound, so
            // the index stays valid.
            targetPosition = validPositions[Random.Range(0, validPositions.Count)];
            return true;
        }

        return false;
    }

    private void StartIgnoringCollisions() {
        if (bossCollider != null) {
            int playerLayer = LayerMask.NameToLayer("Player");
            Physics2D.IgnoreLayerCollision(gameObject.layer, playerLayer, true);
            Debug.Log("Started ignoring collisions during jump 🛡️");
        }
    }

    private void StopIgnoringCollisions() {
        if (bossCollider != null) {
            int playerLayer = LayerMask.NameToLayer("Player");
            Physics2D.IgnoreLayerCollision(gameObject.layer, playerLayer, false);
            Debug.Log("Resumed collisions after jump 🛡️");
        }
    }

    private IEnumerator ExecuteFlip() {
        isJumping = true;
        bool hasShot = false;

        Vector3 mainStartPos = transform.position;
        Vector3 mainTargetPos = targetPosition;
        spriteStartPosition = spriteTransform.position;

        animator.SetTrigger("prepareJump");
        // This 0.2-second pause sits between the prepare trigger and the jump and is not part of
        // jumpDuration.
        yield return new WaitForSeconds(0.2f);

        animator.SetBool("Flip", true);
        animator.SetTrigger("jump");

        float elapsedTime = 0f;

        while (elapsedTime < jumpDuration) {
            float normalizedTime = elapsedTime / jumpDuration;

            // Fires once per jump, on the first frame at or past the threshold.
            if (!hasShot && normalizedTime >= shootHeight) {
                ShootProjectiles();
                hasShot = true;
            }

            // The fraction stays below 1 inside the loop, so the snap after it places the boss
            // exactly on the target.
            transform.position = Vector3.Lerp(mainStartPos, mainTargetPos, normalizedTime);

            Vector3 spritePos = transform.position;
            // The lift is zero at both ends and peaks at the midpoint: with jumpHeight 3, a
            // quarter of the way gives 3 × sin(45°) ≈ 2.1.
            float heightOffset = jumpHeight * Mathf.Sin(normalizedTime * Mathf.PI);
            spritePos.y += heightOffset;
            // With the animator on the root, the sprite is the root itself, which keeps the
            // straight-line move and draws no arc.
            if (spriteTransform != transform) spriteTransform.position = spritePos + spriteOffset;

            elapsedTime += Time.deltaTime;
            yield return null;
        }

        transform.position = mainTargetPos;
        // Restoring the local offset puts the sprite back on the root once the arc is over.
        if (spriteTransform != transform) spriteTransform.localPosition = spriteOffset;
        animator.SetBool("Flip", false);
        animator.SetTrigger("land");

        isJumping = false;
        // EndPattern runs after every jump, not just the last, so the jump trigger is reset and
        // player collisions are switched back on at each landing.
        EndPattern();
    }

    private void ShootProjectiles() {
        if (projectilePrefab == null) {
            Debug.LogError("Projectile prefab not assigned! 🚫");
            return;
        }

        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player == null) {
            return;
        }

        Vector2 firePoint = shootPoint.position;
        Vector2 directionToPlayer = ((Vector2)player.transform.position - firePoint).normalized;
        // Atan2 turns the aim into degrees so the side shots can be offset: with spreadAngle 45
        // the three shots leave at the aim angle and 22.5 degrees either side.
        float centerAngle = Mathf.Atan2(directionToPlayer.y, directionToPlayer.x) * Mathf.Rad2Deg;

        float[] angles = new float[3] {
            centerAngle,
            centerAngle + spreadAngle / 2f,
            centerAngle - spreadAngle / 2f
        };

        // All three shots spawn at the same point in the same frame and differ only in direction.
        for (int i = 0; i < 3; i++) {
            GameObject projectile = Instantiate(projectilePrefab, firePoint, Quaternion.identity);
            EnemyProjectile projectileScript = projectile.GetComponent<EnemyProjectile>();

            if (projectileScript != null) {
                float angle = angles[i] * Mathf.Deg2Rad;
                Vector2 projectileDirection = new Vector2(
                    Mathf.Cos(angle),
                    Mathf.Sin(angle)
                );

                projectileScript.speed = projectileSpeed;
                projectileScript.damage = (int)projectileDamage;
                projectileScript.SetDirection(projectileDirection);
                projectileScript.SetDestroyTimer(5f);
                projectileScript.SetPiercing(false, 3);
            }
        }
    }

    public override void UpdatePattern() { }

    public override void EndPattern() {
        isJumping = false;
        if (animator != null) {
            animator.ResetTrigger("jump");
        }
        // Called whether or not collisions were ignored; with no Collider2D found, it does
        // nothing.
        StopIgnoringCollisions();
    }

    public override bool IsPatternComplete() {
        // Between jumps isJumping is false but the counter is below flipCount, so the pattern
        // reads as done only after the last jump or an early stop.
        return !isJumping && currentFlipCount >= flipCount;
    }

    private void OnDrawGizmos() {
        if (!Application.isPlaying) {
            return;
        }

        Camera camera = Camera.main;
        if (camera == null) {
            return;
        }

        // Uses the same buffered bounds as FindValidJumpPosition, so the blue box outlines where
        // landing spots are accepted.
        float buffer = 1f;
        float cameraHalfHeight = camera.orthographicSize - buffer;
        float cameraHalfWidth = cameraHalfHeight * camera.aspect;
        Vector3 cameraCenter = camera.transform.position;

        Gizmos.color = Color.blue;
        Gizmos.DrawWireCube(
            cameraCenter,
            new Vector3(cameraHalfWidth * 2, cameraHalfHeight * 2, 0)
        );
    }
}
