/*
 * Moves a companion around the object that carries PlayerMovement using distance bands. Each frame
 * it measures the 2D distance and snaps onto the player beyond teleportDistance. It walks toward
 * the player beyond maxDistance and away inside minDistance, but only after being out of band for
 * movementDelayTime. Movement drives a "Move" animator bool with a short hold-off and flips the
 * sprite toward the last horizontal direction. Subclasses can override the virtual steps, and
 * StopAllMovement/ResumeMovement gate Update through isStopped.
 */
using UnityEngine;

public class NPCFollowing : MonoBehaviour
{
    protected Transform player;
    /// <summary>
    /// Fetched with GetComponent on this object, so this is the follower's own Animator.
    /// </summary>
    protected Animator playerAnimator;

    // Distance settings
    [Header("Distance Settings")]
    public float maxDistance = 5f;
    public float minDistance = 1f;
    public float teleportDistance = 10f;

    // Movement settings
    [Header("Movement Settings")]
    public float movementDelayTime = 0.5f;
    public float moveSpeed = 3f;

    [Header("Sprite facing (horizontal move)")]
    [Tooltip("Enable if your sprite's flipX is inverted relative to standard (+X move = face right).")]
    [SerializeField]
    protected bool invertSpriteFlipForMoveDirection;

    [Tooltip("Ignore world X movement smaller than this when updating facing.")]
    [SerializeField]
    protected float horizontalFacingDeadzone = 0.0001f;

    protected SpriteRenderer sr;
    protected float lastHorizontalMoveSign = 1f;
    public float moveBufferTime = 0.1f;

    // State flags
    protected bool isStopped = false;
    protected bool isMoving = false;
    protected float lastMoveTime = 0f;

    // Movement delay tracking
    protected bool movementTriggered = false;
    protected float movementStartTime = 0f;

    // Virtual methods for customization
    protected virtual void Start()
    {
        // Independent movement initialization
        if (transform.parent != null)
        {
            // Detaching keeps a former parent's movement from carrying the follower's world
            // position.
            transform.SetParent(null);
        }

        // Find player
        player = FindObjectOfType<PlayerMovement>().transform;

        // Get animator
        playerAnimator = GetComponent<Animator>();

        // Get SpriteRenderer
        sr = GetComponent<SpriteRenderer>();
    }

    protected virtual void OnDestroy()
    {
    }

    protected virtual void Update()
    {
        // Basic update flow
        if (isStopped || player == null)
        {
            // movementTriggered is not reset here, so after ResumeMovement a delay that already
            // elapsed lets movement start at once.
            SetMoveState(false);
            return;
        }

        // Vector2.Distance ignores z, so only the x/y separation matters.
        float distanceToPlayer = Vector2.Distance(transform.position, player.position);

        // Teleport logic
        if (distanceToPlayer > teleportDistance)
        {
            // The teleport lands exactly on the player, so the distance becomes 0, below
            // minDistance, and the follower then starts the delay to step away.
            TeleportToPlayer();
            return;
        }

        // Distance-based movement (with delay)
        bool shouldMoveTowards = distanceToPlayer > maxDistance;
        // Example: with maxDistance 5 and minDistance 1, a distance of 6 moves toward the player,
        // 0.5 moves away, and 3 leaves the follower idle.
        bool shouldMoveAway = distanceToPlayer < minDistance;

        if (shouldMoveTowards || shouldMoveAway)
        {
            // Start movement delay if not already triggered
            if (!movementTriggered)
            {
                movementTriggered = true;
                // Records when the follower first left the band; with a delay of 0.5 it starts
                // moving half a second later, unless it returns to the band first.
                movementStartTime = Time.time;
            }

            // Check if delay time has passed
            if (Time.time - movementStartTime >= movementDelayTime)
            {
                Vector2 direction = GetMoveDirection(shouldMoveTowards, shouldMoveAway);
                // Normalizing a zero offset gives zero, so a follower sitting exactly on the
                // player does not move.
                if (direction != Vector2.zero)
                {
                    Vector2 posBefore = transform.position;
                    // Execute movement
                    Vector2 targetPos = Vector2.MoveTowards(
                        transform.position,
                        (Vector2)transform.position + direction,
                        moveSpeed * Time.deltaTime
                    );
                    // The step is moveSpeed * Time.deltaTime toward a point one unit away, so the
                    // step never exceeds one unit per frame; a zero step, as when time is paused,
                    // counts as not moving.
                    if ((Vector2)transform.position != targetPos)
                    {
                        transform.position = targetPos;
                        float dx = targetPos.x - posBefore.x;
                        // The dead zone keeps near-vertical movement from flipping the facing on
                        // tiny x changes.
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
            }
        }
        else
        {
            // Reset delay flag when conditions don't hold
            movementTriggered = false;
            SetMoveState(false);
        }

        SpriteDirectionChecker();
    }

    protected virtual void SetMoveState(bool moving)
    {
        if (moving)
        {
            isMoving = true;
            lastMoveTime = Time.time;
            playerAnimator.SetBool("Move", isMoving);
        }
        else
        {
            // Clears the flag only after moveBufferTime has passed since the last move (0.1s by
            // default), so short pauses do not make the animation flicker.
            if (isMoving && Time.time - lastMoveTime > moveBufferTime)
            {
                isMoving = false;
                playerAnimator.SetBool("Move", isMoving);
            }
        }
    }

    protected virtual Vector2 GetMoveDirection(bool shouldMoveTowards, bool shouldMoveAway)
    {
        Vector2 direction = Vector2.zero;

        if (shouldMoveTowards)
        {
            // Move towards player
            direction = (player.position - transform.position).normalized;
        }
        else if (shouldMoveAway)
        {
            // Move away from player
            direction = (transform.position - player.position).normalized;
        }

        return direction;
    }

    protected virtual void TeleportToPlayer()
    {
        transform.position = player.position;
        movementTriggered = false; // Reset on teleport
    }

    protected virtual void SpriteDirectionChecker()
    {
        if (sr == null) return;

        bool faceLeft = lastHorizontalMoveSign < 0f;
        // The inversion flag swaps the flip for sprites drawn facing left.
        sr.flipX = invertSpriteFlipForMoveDirection ? !faceLeft : faceLeft;
    }

    public void StopAllMovement()
    {
        // Checked at the top of every Update, which then only updates the animator state.
        isStopped = true;
    }

    public void ResumeMovement()
    {
        isStopped = false;
    }
}
