/*
 * Moves this object toward a point beside the player, keeps a minimum gap from the player and
 * spreads away from other followers. Each frame, Update asks GetMoveDirection for a unit
 * direction. That direction blends the flank target from CalculateFlankPosition, a retreat when
 * too close to the player, and CalculateAvoidance. Update then steps the transform, drives the
 * walk animation through the buffered SetMoveState, teleports back if the follower is far from the
 * flank point, and flips the sprite. Every live instance sits in one static list that avoidance
 * reads, and StopAllMovement and ResumeMovement gate the whole loop.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class BasicFollowing : MonoBehaviour
{
    /// <summary>
    /// Shared by every follower, subclasses included. It is filled in Start and emptied in
    /// OnDestroy, so an object only counts for avoidance once its Start has run.
    /// </summary>
    protected static List<BasicFollowing> allInstances = new List<BasicFollowing>();

    protected Transform player;
    protected EnemyStats enemy;
    protected EnemyAnimator enemyAnimator;

    public float minimumDistanceFromPlayer = 2f;
    public float avoidanceRadius = 1f;
    public float avoidanceForce = 0.5f;

    public float flankDistance = 3f; // How far to the side of the player
    public bool flankLeft = true; // Which side to follow from
    [Tooltip("If distance from anchor (flank position) exceeds this, teleport back. Set to 0 to disable.")]
    public float rescuerMaxDistance = 15f;

    protected SpriteRenderer sr;

    [Tooltip("Enable if your sprite's flipX is inverted relative to standard (+X move = face right).")]
    [SerializeField] protected bool invertSpriteFlipForMoveDirection;
    [Header("Sprite facing (horizontal move)")]
    [Tooltip("Ignore world X movement smaller than this when updating facing.")]
    [SerializeField] protected float horizontalFacingDeadzone = 0.0001f;
    /// <summary>
    /// Holds the last clear horizontal direction (+1 or -1). It only changes when a step moves more
    /// than the deadzone, so facing holds while standing still. It starts at +1, facing right.
    /// </summary>
    protected float lastHorizontalMoveSign = 1f;

    protected bool isStopped = false;

    protected bool isMoving = false;
    public float moveBufferTime = 0.1f;
    /// <summary>
    /// Time.time of the last frame that actually moved; SetMoveState compares against it to delay
    /// the stop animation.
    /// </summary>
    protected float lastMoveTime = 0f;

    protected virtual void Start()
    {
        // Detaching from any parent makes later position writes world-space, and the follower no
        // longer moves with its former parent.
        if (transform.parent != null)
        {
            transform.SetParent(null);
        }

        enemy = GetComponent<EnemyStats>();
        player = FindObjectOfType<PlayerMovement>().transform;
        enemyAnimator = GetComponent<EnemyAnimator>();
        sr = GetComponent<SpriteRenderer>();
        allInstances.Add(this);
    }

    protected virtual void OnDestroy()
    {
        allInstances.Remove(this);
    }

    protected virtual void Update()
    {
        // While stopped, each frame still reports no movement, so the walk animation turns off
        // after the buffer, but the rescuer teleport and sprite flip are skipped.
        if (isStopped || player == null)
        {
            SetMoveState(false);
            return;
        }

        Vector2 moveDirection = GetMoveDirection();

        if (moveDirection != Vector2.zero)
        {
            Vector2 prevPos = transform.position;
            // The target is one unit along the normalized direction, so the step is (moveSpeed +
            // 1) * deltaTime, capped at one unit; with a speed of 2 and deltaTime 0.02 the
            // follower moves 0.06.
            Vector2 newPos = Vector2.MoveTowards(transform.position, (Vector2)transform.position + moveDirection, (BaseStats.instance.currentMoveSpeed + 1) * Time.deltaTime);
            // A zero-length step counts as not moving, which lets the animation buffer run out.
            if ((Vector2)transform.position != newPos)
            {
                transform.position = newPos;
                float dx = newPos.x - prevPos.x;
                if (Mathf.Abs(dx) > horizontalFacingDeadzone)
                {
                    lastHorizontalMoveSign = Mathf.Sign(dx);
                }
                SetMoveState(true);
            }
            else
            {
                SetMoveState(false);
            }
        }
        else
        {
            SetMoveState(false);
        }

        // Rescuer behavior: if too far from anchor, teleport back
        if (rescuerMaxDistance > 0f)
        {
            // Runs after the step, so a follower left beyond rescuerMaxDistance from the flank
            // point snaps straight onto it in the same frame.
            Vector2 flankPosition = CalculateFlankPosition();
            float distToAnchor = Vector2.Distance(transform.position, flankPosition);
            if (distToAnchor > rescuerMaxDistance)
            {
                transform.position = flankPosition;
            }
        }

        SpriteDirectionChecker();
    }

    protected virtual void SetMoveState(bool moving)
    {
        if (moving)
        {
            isMoving = true;
            lastMoveTime = Time.time;
            enemyAnimator.SetMove(true);
        }
        else
        {
            // Stopping is debounced: the animation only switches off once no movement has been
            // reported for longer than moveBufferTime. With 0.1, a 0.05 s pause keeps it walking.
            if (isMoving && Time.time - lastMoveTime > moveBufferTime)
            {
                isMoving = false;
                enemyAnimator.SetMove(false);
            }
        }
    }

    protected virtual Vector2 GetMoveDirection()
    {
        Vector2 playerDirection = (Vector2)player.position - (Vector2)transform.position;
        float currentDistance = playerDirection.magnitude;
        Vector2 moveDirection = Vector2.zero;

        Vector2 flankPosition = CalculateFlankPosition();
        Vector2 directionToFlank = flankPosition - (Vector2)transform.position;
        float distanceToFlank = directionToFlank.magnitude;

        float flankTolerance = 0.1f;

        // Within 0.1 of the flank point the base direction stays zero, so a lone follower at its
        // spot stands still.
        if (distanceToFlank > flankTolerance)
        {
            moveDirection = directionToFlank.normalized;
        }

        // Being closer than minimumDistanceFromPlayer replaces the flank pull entirely with a
        // straight retreat from the player.
        if (currentDistance < minimumDistanceFromPlayer)
        {
            moveDirection = -playerDirection.normalized;
        }

        Vector2 avoidanceDirection = CalculateAvoidance();
        // Avoidance is added before normalizing, so avoidanceForce acts as a weight against the
        // unit base direction; if both are zero the result stays zero.
        moveDirection += avoidanceDirection;

        return moveDirection.normalized;
    }

    protected Vector2 CalculateFlankPosition()
    {
        // Calculate position to the side of the player
        Vector2 playerRight = player.right; // Player's right side
        Vector2 flankOffset = flankLeft ? -playerRight : playerRight;
        
        // Uses the player's local right axis, so the anchor turns with the player's rotation;
        // flankLeft picks the negated side.
        return (Vector2)player.position + (flankOffset * flankDistance);
    }

    protected Vector2 CalculateAvoidance()
    {
        Vector2 avoidanceDirection = Vector2.zero;
        int nearbyAlliesCount = 0;

        foreach (var instance in allInstances)
        {
            if (instance != this && Vector2.Distance(transform.position, instance.transform.position) < avoidanceRadius)
            {
                // Offsets from nearby followers are summed, averaged and rescaled. For example,
                // allies at relative (0.5,0) and (0,0.5) give an average of (-0.25,-0.25), which
                // becomes about (-0.35,-0.35) with a force of 0.5.
                avoidanceDirection += (Vector2)(transform.position - instance.transform.position);
                nearbyAlliesCount++;
            }
        }

        if (nearbyAlliesCount > 0)
        {
            avoidanceDirection /= nearbyAlliesCount;
            avoidanceDirection = avoidanceDirection.normalized * avoidanceForce;
        }

        return avoidanceDirection;
    }

    protected virtual void SpriteDirectionChecker()
    {
        if (sr == null)
        {
            return;
        }

        bool faceLeft = lastHorizontalMoveSign < 0f;
        // The invert option reverses the mapping for sprites drawn facing left.
        sr.flipX = invertSpriteFlipForMoveDirection ? !faceLeft : faceLeft;
    }

    public void StopAllMovement()
    {
        isStopped = true;
    }

    public void ResumeMovement()
    {
        isStopped = false;
    }
}
