/*
 * Moves an enemy in one cardinal direction at a time, pausing and turning whenever a short raycast
 * along its heading hits wallLayer. Update replaces the base movement: it applies knockback first,
 * halts while stunned, stopped or turning, and otherwise translates along direction, refreshes
 * child facing and starts ChangeDirection on a wall hit. ChangeDirection waits pauseDuration,
 * takes a heading from FindNewDirection that respects movementType, and then clears
 * isChangingDirection so movement resumes. SetMove and UpdateFacingDirection cache what they last
 * applied, so child animators and scales are touched only on a change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkeletonArmy : EnemyMovement
{
    [Header("Movement Settings")]
    public MovementType movementType;
    public enum MovementType { BothAxes, XAxisOnly, YAxisOnly }
    public float speed = 5f;
    public LayerMask wallLayer;

    [Header("Detection Settings")]
    public float detectionDistanceX = 1.5f;
    public float detectionDistanceY = 1.5f;
    public float decisionDistanceX = 1f;
    public float decisionDistanceY = 1f;
    public float pauseDuration = 1f;

    /// <summary>
    /// Current heading, always a unit cardinal vector. Start swaps it for the first allowed
    /// direction when right is not allowed, so YAxisOnly starts moving up.
    /// </summary>
    private Vector3 direction = Vector3.right;
    private Vector3[] directions;
    private List<EnemyAnimator> enemyAnimators;
    private float originalSpeed;
    private System.Random rand = new System.Random();
    private bool isChangingDirection = false;
    /// <summary>
    /// Null until the first SetMove, so that first call always reaches the animators.
    /// </summary>
    private bool? lastMoveStateSentToAnimators;
    /// <summary>
    /// Last facing pushed to the children; the flag below is what lets the first horizontal heading
    /// apply even if it matches the default.
    /// </summary>
    private bool lastChildFlipFacingLeft;
    private bool hasInitializedChildFlipCache;

    private Vector3[] GetAllowedDirections()
    {
        switch (movementType)
        {
            case MovementType.XAxisOnly:
                return new[] { Vector3.left, Vector3.right };
            case MovementType.YAxisOnly:
                return new[] { Vector3.up, Vector3.down };
            case MovementType.BothAxes:
            default:
                return new[] { Vector3.up, Vector3.down, Vector3.left, Vector3.right };
        }
    }
    protected override void Start()
    {
        base.Start();
        enemyAnimators = new List<EnemyAnimator>(GetComponentsInChildren<EnemyAnimator>());
        SetMove(true);
        originalSpeed = speed;
        directions = GetAllowedDirections();
        if (Array.Exists(directions, element => element == direction) == false)
        {
            direction = directions[0];
        }
        UpdateFacingDirection();
    }

    protected override Vector2 GetMoveDirection()
    {

        return new Vector2(direction.x, direction.y);
    }
    /// <summary>
    /// base.Update is not called, so all per-frame movement for this enemy happens here.
    /// </summary>
    protected override void Update()
    {
        // Knockback overrides everything else for its duration and moves in world space.
        if (knockbackDuration > 0)
        {
            transform.position += (Vector3)knockbackVelocity * Time.deltaTime; // Simulate knockback
            knockbackDuration -= Time.deltaTime;
            SetMove(false);
            return;
        }

        if (IsStunned || isStopped || isChangingDirection)
        {
            SetMove(false);
            return;
        }

        SetMove(true);

        // Uses the enemy's current move speed when present, otherwise the speed field, times
        // speedMultiplier and the slow factor. Example: 4 × 1 × 0.5 moves 2 units per second.
        float currentBaseSpeed = enemy != null ? enemy.currentMoveSpeed : speed;
        float slowMultiplier = speedMultiplier * (enemy != null ? SlowEffect.GetCalculatedSpeedMultiplier(enemy) : 1f);
        // Translate defaults to local space, so the heading is applied relative to this object's
        // rotation.
        transform.Translate(direction * currentBaseSpeed * slowMultiplier * Time.deltaTime);

        FlipSprite();

        // The wall check runs after moving, and the isChangingDirection guard keeps a second
        // coroutine from starting during the pause.
        if (!isChangingDirection && IsWallInDirection(direction, detectionDistanceX, detectionDistanceY))
        {
            StartCoroutine(ChangeDirection());
        }

        Vector3 pos = transform.position;
        // Depth is pinned to -1 every frame after movement and knockback adjustments.
        if (pos.z != -1f)
        {
            pos.z = -1f;
            transform.position = pos;
        }
    }

    bool IsWallInDirection(Vector3 dir, float detectionDistX, float detectionDistY)
    {
        // Only root ground enemies detect walls; all others never turn.
        if (!IsRootGroundEnemy)
        {
            return false;
        }

        // Horizontal probes use the X distance and vertical ones the Y distance.
        float dist = (dir == Vector3.left || dir == Vector3.right) ? detectionDistX : detectionDistY;
        RaycastHit2D hit = Physics2D.Raycast(transform.position, dir, dist, wallLayer);
        return hit.collider != null;
    }

    private IEnumerator ChangeDirection()
    {
        isChangingDirection = true;
        SetMove(false);
        // speed is read only when enemy is null, and Update already returns early while turning,
        // so this zero matters only to other readers of the field.
        speed = 0f;

        yield return new WaitForSeconds(pauseDuration);

        direction = FindNewDirection();
        speed = originalSpeed;
        SetMove(true);

        UpdateFacingDirection();
        isChangingDirection = false;
    }

    Vector3 FindNewDirection()
    {
        switch (movementType)
        {
            case MovementType.XAxisOnly:
                // Single-axis modes simply reverse, without checking for walls.
                return (direction == Vector3.right) ? Vector3.left : Vector3.right;
            case MovementType.YAxisOnly:
                return (direction == Vector3.up) ? Vector3.down : Vector3.up;
            case MovementType.BothAxes:
            default:
                List<Vector3> validDirections = new List<Vector3>();

                // Probes every allowed direction with the shorter decision distances and picks a
                // random unblocked one, which may be the current heading.
                foreach (var dir in GetAllowedDirections())
                {
                    if (!IsWallInDirection(dir, decisionDistanceX, decisionDistanceY))
                    {
                        validDirections.Add(dir);
                    }
                }

                // When every direction is blocked the heading stays, so the next frame detects the
                // wall again and another pause begins.
                if (validDirections.Count == 0)
                {
                    return direction;
                }

                int index = rand.Next(validDirections.Count);
                return validDirections[index];
        }
    }

    void SetMove(bool isMoving)
    {
        // Skips repeats so animators receive a call only when the moving state actually changes.
        if (lastMoveStateSentToAnimators.HasValue && lastMoveStateSentToAnimators.Value == isMoving)
        {
            return;
        }

        lastMoveStateSentToAnimators = isMoving;

        foreach (EnemyAnimator animator in enemyAnimators)
        {
            animator.SetMove(isMoving);
        }
    }

    protected override void FlipSprite()
    {
        UpdateFacingDirection();
    }

    void UpdateFacingDirection()
    {
        // Vertical headings keep the previous facing because only a nonzero x changes it.
        if (direction.x != 0)
        {
            bool flipFacingLeft = direction.x < 0;
            if (hasInitializedChildFlipCache && flipFacingLeft == lastChildFlipFacingLeft)
            {
                return;
            }

            lastChildFlipFacingLeft = flipFacingLeft;
            hasInitializedChildFlipCache = true;

            SetFlipForAllChildren(flipFacingLeft);
        }
    }

    void SetFlipForAllChildren(bool flipX)
    {
        foreach (Transform child in transform)
        {
            Vector3 scale = child.localScale;
            // Keeps each direct child's scale magnitude and sets only its sign; for example -2
            // with flipX false becomes 2.
            scale.x = Mathf.Abs(scale.x) * (flipX ? -1 : 1);
            child.localScale = scale;
        }
    }

    void OnDrawGizmos()
    {
        // Drawn only in play mode: the red ray is the live wall probe, and the green rays are the
        // decision probes.
        if (!Application.isPlaying) return;

        if (IsRootGroundEnemy)
        {
            Gizmos.color = Color.red;
            float dist = (direction == Vector3.left || direction == Vector3.right) ? detectionDistanceX : detectionDistanceY;
            Gizmos.DrawRay(transform.position, direction * dist);
        }

        Gizmos.color = Color.green;
        foreach (Vector3 dir in GetAllowedDirections())
        {
            float dist = (dir == Vector3.left || dir == Vector3.right) ? decisionDistanceX : decisionDistanceY;
            Gizmos.DrawRay(transform.position, dir * dist);
        }
    }
}
