/*
 * Moves a boss through a series of flips. Each flip picks a random landing spot a fixed distance
 * away in one of several evenly spaced directions. The root transform then slides there in a
 * straight line while a separate sprite transform rises and falls on a sine arc above it.
 * OnPatternStart resets the flip counter and re-reads components and the sprite's resting offset,
 * which ExecuteFlip and OnPatternInterrupt later restore. Collisions between the boss's layer and
 * the Player layer are switched off for each flip and back on when it lands, ends or is
 * interrupted. The pattern stops early when no direction passes the wall and camera checks.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class ABPMidFlipMovementOnly : AdvancedBossPattern
{
    [Header("Flip Settings")]
    [SerializeField] private float jumpDistance = 5f;
    [SerializeField] private float jumpHeight = 3f;
    [SerializeField] private float jumpDuration = 1f;
    [SerializeField] private int possibleAngleCount = 8;
    [SerializeField] private LayerMask wallLayer;

    [Header("Pattern Settings")]
    [SerializeField] private int flipCount = 3;
    [SerializeField] private float delayBetweenFlips = 0.5f;

    [Header("Components")]
    [SerializeField] private Transform spriteTransform;
    [SerializeField] private Animator animator;

    /// <summary>
    /// Only gates the collision toggling: without a Collider2D on this object the layer collisions
    /// are never changed.
    /// </summary>
    private Collider2D bossCollider;
    private int currentFlipCount = 0;
    /// <summary>
    /// The sprite's local position at pattern start; arc positions are built from it, and the
    /// sprite is put back to it after each flip or interrupt.
    /// </summary>
    private Vector3 spriteOffset;
    /// <summary>
    /// Written by FindValidJumpPosition and read once by ExecuteFlip, so a successful find must
    /// come before every flip.
    /// </summary>
    private Vector3 targetPosition;
    private bool isJumping;

    /// <summary>
    /// Runs at every pattern start, so the sprite offset is captured again each time. An
    /// interrupt puts the sprite back at its offset first, so no arc height is read here.
    /// </summary>
    private void ValidateComponents()
    {
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }

        if (spriteTransform == null)
        {
            // Falls back to the boss's own transform, in which case the root moves in a straight
            // line with no arc.
            spriteTransform = animator != null ? animator.transform : transform;
        }

        bossCollider = GetComponent<Collider2D>();
        if (bossCollider == null)
        {
            Debug.LogError("No Collider2D found on the boss object! 🚫");
        }

        if (spriteTransform != null)
        {
            spriteOffset = spriteTransform.localPosition;
        }
    }

    protected override void OnPatternStart()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"Starting MidFlip (movement-only) pattern (flip count: {flipCount})");
        }

        ValidateComponents();
        currentFlipCount = 0;
    }

    protected override IEnumerator ExecutePatternCoroutine()
    {
        while (currentFlipCount < flipCount)
        {
            if (FindValidJumpPosition())
            {
                yield return StartCoroutine(ExecuteFlip());

                currentFlipCount++;
                // The delay is skipped after the last flip, so the pattern ends as soon as the
                // boss lands.
                if (currentFlipCount < flipCount)
                {
                    yield return new WaitForSeconds(delayBetweenFlips);
                }
            }
            else
            {
                Debug.LogWarning("⚠\uFE0F No valid flip position found!");
                // Ends the pattern with fewer than flipCount flips; the counter is not advanced
                // for the failed attempt.
                break;
            }
        }
    }

    private bool FindValidJumpPosition()
    {
        List<Vector3> validPositions = new List<Vector3>();

        Camera cam = Camera.main;
        float padding = 1f;
        // Usable half-extents of the orthographic view with 1 unit of padding: with
        // orthographicSize 5 and aspect 16/9, boundaries become (4 × 1.78 ≈ 7.1, 4), so a
        // candidate must lie within 7.1 of the camera in x and within 4 in y.
        float horizontalBound = cam.orthographicSize - padding;
        float verticalBound = horizontalBound * cam.aspect;
        Vector2 boundaries = new Vector2(verticalBound, horizontalBound);
        Vector3 cameraCenter = cam.transform.position;

        for (int i = 0; i < possibleAngleCount; i++)
        {
            // With 8 angles the step is 45°, so i = 2 gives 90°, direction (0, 1), and a candidate
            // jumpDistance straight up from the boss's current position.
            float angle = (360f / possibleAngleCount) * i;
            Vector2 direction = (Vector2)(Quaternion.Euler(0, 0, angle) * Vector2.right);
            Vector2 potentialPosition = (Vector2)transform.position + (direction * jumpDistance);

            bool isWithinBounds =
                Mathf.Abs(potentialPosition.x - cameraCenter.x) < boundaries.x &&
                Mathf.Abs(potentialPosition.y - cameraCenter.y) < boundaries.y;

            // A cast with zero direction and zero distance acts as an overlap test: the candidate
            // is rejected if a 0.5-radius circle there touches anything on wallLayer, or if it
            // lies outside the camera box.
            if (!Physics2D.CircleCast(potentialPosition, 0.5f, Vector2.zero, 0f, wallLayer) && isWithinBounds)
            {
                validPositions.Add(potentialPosition);
                Debug.DrawLine(transform.position, potentialPosition, Color.green, 1f);
            }
            else
            {
                Debug.DrawLine(transform.position, potentialPosition, Color.red, 1f);
            }
        }

        if (validPositions.Count > 0)
        {
            // Every valid direction has the same chance of being picked.
            targetPosition = validPositions[Random.Range(0, validPositions.Count)];
            return true;
        }
        return false;
    }

    private void StartIgnoringCollisions()
    {
        if (bossCollider != null)
        {
            // IgnoreLayerCollision applies to the whole layer pair, so while it is on, every
            // object on the boss's layer passes through every object on the Player layer.
            int playerLayer = LayerMask.NameToLayer("Player");
            Physics2D.IgnoreLayerCollision(gameObject.layer, playerLayer, true);
            if (enableDebugLogs)
            {
                Debug.Log("Started ignoring collisions during jump 🛡\uFE0F");
            }
        }
    }

    private void StopIgnoringCollisions()
    {
        if (bossCollider != null)
        {
            int playerLayer = LayerMask.NameToLayer("Player");
            Physics2D.IgnoreLayerCollision(gameObject.layer, playerLayer, false);
            if (enableDebugLogs)
            {
                Debug.Log("Resumed collisions after jump 🛡\uFE0F");
            }
        }
    }

    private IEnumerator ExecuteFlip()
    {
        isJumping = true;

        // Store starting positions
        Vector3 mainStartPos = transform.position;  // Current position
        Vector3 mainTargetPos = targetPosition;     // Where we want to end up

        StartIgnoringCollisions();

        if (animator != null)
        {
            animator.SetTrigger("prepareJump");
        }
        // A 0.2 second wind-up before any movement, during which collisions are already ignored.
        yield return new WaitForSeconds(0.2f);

        if (animator != null)
        {
            animator.SetBool("Flip", true);
            animator.SetTrigger("jump");
        }

        float elapsedTime = 0f;
        while (elapsedTime < jumpDuration)
        {
            // Runs from 0 toward 1; with jumpDuration 1 and elapsedTime 0.25, the root is a
            // quarter of the way to the target.
            float progress = elapsedTime / jumpDuration;

            // Move main transform directly to target position
            transform.position = Vector3.Lerp(mainStartPos, mainTargetPos, progress);

            // Move sprite in arc (relative to main position)
            if (spriteTransform != null && spriteTransform != transform)
            {
                Vector3 basePosition = transform.position; // This is now our current position
                // With jumpHeight 3, progress 0.5 lifts the sprite by 3 units, and progress near 0
                // or 1 lifts it by almost nothing.
                float heightOffset = jumpHeight * Mathf.Sin(progress * Mathf.PI);
                basePosition.y += heightOffset;
                // Skipped when the sprite is the root itself, since setting it here would
                // overwrite the straight-line move.
                spriteTransform.position = basePosition + spriteOffset;
            }

            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Ensure final position is exactly where we want
        transform.position = mainTargetPos;
        // The loop's last frame used a progress below 1, so the root snap above and this local
        // reset remove the leftover distance and arc height.
        if (spriteTransform != null && spriteTransform != transform)
        {
            spriteTransform.localPosition = spriteOffset;
        }

        if (animator != null)
        {
            animator.SetBool("Flip", false);
            animator.SetTrigger("land");
        }

        StopIgnoringCollisions();
        isJumping = false;
    }

    protected override void OnPatternEnd()
    {
        isJumping = false;
        if (animator != null)
        {
            animator.ResetTrigger("jump");
        }
        // Repeats the re-enable so the layer pair is not left ignored, whichever way the flips
        // finished.
        StopIgnoringCollisions();
    }

    protected override void OnPatternInterrupt()
    {
        isJumping = false;
        if (spriteTransform != null && spriteTransform != transform)
        {
            // If the flip coroutine stops mid-arc, the sprite would otherwise stay raised above
            // the root.
            spriteTransform.localPosition = spriteOffset;
        }
        if (animator != null)
        {
            animator.ResetTrigger("jump");
        }
        StopIgnoringCollisions();
    }

    private void OnDrawGizmos()
    {
        // Draws the same camera box that FindValidJumpPosition checks, only in play mode; its full
        // size is twice each half-extent.
        if (!Application.isPlaying) return;

        Camera cam = Camera.main;
        if (cam == null) return;

        float padding = 1f;
        float horizontalBound = cam.orthographicSize - padding;
        float verticalBound = horizontalBound * cam.aspect;
        Vector3 cameraCenter = cam.transform.position;

        Gizmos.color = Color.blue;
        Gizmos.DrawWireCube(cameraCenter, new Vector3(verticalBound * 2, horizontalBound * 2, 0));
    }
}
