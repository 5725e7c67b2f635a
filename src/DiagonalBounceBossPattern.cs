/*
 * Moves a boss along diagonals for a set time, bouncing off colliders on a chosen layer.
 * StartPattern picks one of four diagonals and starts a coroutine that calls HandleMovement each
 * frame. HandleMovement probes points around the box collider for nearby walls, nudges the boss
 * away, reflects its direction and sets the Rigidbody2D velocity. Update separately gives the boss
 * a jittered new direction whenever its speed drops below minBounceVelocity. The run ends through
 * EndPattern once patternDuration has passed or isMoving is cleared.
 */
using UnityEngine;
using System.Collections;

public class DiagonalBounceBossPattern : BossPattern
{
    [Header("Movement Settings")]
    [SerializeField] private float moveSpeed = 8f;
    /// <summary>
    /// Seconds, measured by summing Time.deltaTime inside ExecutePattern.
    /// </summary>
    [SerializeField] private float patternDuration = 10f;
    /// <summary>
    /// Only colliders on these layers are probed as walls.
    /// </summary>
    [SerializeField] private LayerMask wallLayer;
    /// <summary>
    /// Distance HandleWallCollision moves the boss along the wall normal.
    /// </summary>
    [SerializeField] private float collisionOffset = 0.1f;

    [Header("Collision Detection")]
    [SerializeField] private BoxCollider2D bossCollider;
    /// <summary>
    /// Radius of each probe circle in GetPushDirectionFromWalls, and padding added to the collider
    /// size for the box checks.
    /// </summary>
    [SerializeField] private float collisionCheckBuffer = 0.1f;
    private float lastBounceTime;

    [Header("Advanced Collision Handling")]
    [SerializeField] private float pushForce = 2f;
    /// <summary>
    /// Probes are spaced evenly around the boss; 4 gives angles 0, 90, 180 and 270 degrees.
    /// </summary>
    [SerializeField] private int cornerCheckPoints = 4;
    /// <summary>
    /// Scales the random sideways jitter added to moveDirection.
    /// </summary>
    [SerializeField] private float stickPreventionForce = 1f;
    /// <summary>
    /// Speed floor: below it, PreventWallSticking kicks the boss; a bounce uses at least this
    /// speed.
    /// </summary>
    [SerializeField] private float minBounceVelocity = 2f;

    [Header("Bounce Settings")]
    [SerializeField] private float minTimeBetweenBounces = 0.2f;
    
    [Header("Animation")]
    [SerializeField] private Animator baseAnimator;
    
    // State tracking
    private Vector2 moveDirection;
    private float elapsedTime;
    private bool isMoving;
    private Rigidbody2D rb2d;
    private Vector2 lastSafePosition;
    
    [Header("Debug Visualization")]
    [SerializeField] private bool showDebugRays = true;
    [SerializeField] private Color debugRayColor = Color.yellow;

    /// <summary>
    /// Resolves components before StartPattern can be called.
    /// </summary>
    private void OnEnable()
    {
        InitializeComponents();
    }

    private void Update()
    {
        if (isMoving)
        {
            PreventWallSticking();
        }
    }

    private void InitializeComponents()
    {
        // Get or add Rigidbody2D
        rb2d = GetComponent<Rigidbody2D>();
        // These lookups fill only fields left unassigned in the inspector, using components on this same object.
        if (bossCollider == null) bossCollider = GetComponent<BoxCollider2D>();
        if (baseAnimator == null) baseAnimator = GetComponent<Animator>();
        // Only a Rigidbody2D added here is configured; an existing one keeps its own settings.
        if (rb2d == null)
        {
            rb2d = gameObject.AddComponent<Rigidbody2D>();
            ConfigureRigidbody();
        }

        // Get BoxCollider2D
        if (bossCollider == null)
        {
            bossCollider = GetComponent<BoxCollider2D>();
        }
    }

    private void ConfigureRigidbody()
    {
        // With zero gravity and frozen rotation, only the velocities set here move the body.
        // Continuous detection lowers the risk of passing through thin walls at speed.
        rb2d.gravityScale = 0f;
        rb2d.constraints = RigidbodyConstraints2D.FreezeRotation;
        rb2d.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
        rb2d.interpolation = RigidbodyInterpolation2D.Interpolate;
        rb2d.drag = 0f;
        rb2d.angularDrag = 0f;
        rb2d.freezeRotation = true;
    }

    public override void StartPattern()
    {
        // Covers StartPattern being called before OnEnable has resolved the components.
        if (rb2d == null)
        {
            InitializeComponents();
        }

        elapsedTime = 0f;
        isMoving = true;
        lastBounceTime = -minTimeBetweenBounces;
        lastSafePosition = transform.position;

        // Start with a 45-degree angle
        float startAngle = Random.Range(0, 4) * 90f + 45f;
        moveDirection = GetDirectionFromAngle(startAngle);

        StartCoroutine(ExecutePattern());
    }

    private Vector2 GetDirectionFromAngle(float angle)
    {
        float rad = angle * Mathf.Deg2Rad;
        // 0 degrees gives (1, 0) and 90 degrees gives (0, 1).
        return new Vector2(Mathf.Cos(rad), Mathf.Sin(rad)).normalized;
    }

    private IEnumerator ExecutePattern()
    {
        // Runs once per frame, and time is added after the move. The loop also stops early once
        // EndPattern clears isMoving.
        while (elapsedTime < patternDuration && isMoving)
        {
            HandleMovement();
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        EndPattern();
    }

    private void HandleMovement()
    {
        if (baseAnimator != null)
        {
            baseAnimator.SetBool("Spin", true);
        }

        Vector2 currentPos = transform.position;
        // Zero means no probe touched a wall this frame.
        Vector2 pushDir = GetPushDirectionFromWalls();

        if (pushDir != Vector2.zero)
        {
            // Push away from walls
            currentPos += pushDir * pushForce * Time.deltaTime;
            // Sets the transform directly, apart from the Rigidbody2D velocity. With pushForce 2
            // and a frame of 0.016 s, this is 0.032 units.
            transform.position = currentPos;

            // Reflect if moving into wall
            if (Vector2.Dot(moveDirection, -pushDir) > 0)
            {
                // Example: moving (0.707, -0.707) with pushDir (0, 1). The dot product with
                // -pushDir is 0.707 > 0, so the reflection gives (0.707, 0.707).
                moveDirection = Vector2.Reflect(moveDirection, pushDir).normalized;
                lastBounceTime = Time.time;

                // Ensure minimum bounce velocity
                rb2d.velocity = moveDirection * Mathf.Max(moveSpeed, minBounceVelocity);
            }

            // Add perpendicular force to prevent wall riding
            Vector2 perpendicularDir = new Vector2(-pushDir.y, pushDir.x);
            // This changes direction only. The velocity takes it up on a later frame, when a
            // reflection or the no-wall branch assigns it.
            moveDirection += perpendicularDir * stickPreventionForce * Random.Range(-1f, 1f);
            moveDirection.Normalize();
        }
        else
        {
            // Normal movement when not near walls
            rb2d.velocity = moveDirection * moveSpeed;
        }
    }

    /// <summary>
    /// Returns the average unit direction from the touched wall points back to the boss centre, or
    /// zero when no probe hits.
    /// </summary>
    private Vector2 GetPushDirectionFromWalls()
    {
        Vector2 totalPushDir = Vector2.zero;
        int wallCount = 0;

        // Check multiple points around the collider
        Bounds bounds = bossCollider.bounds;
        // Uses the larger half-extent so the probe circle reaches the farther box edge. With
        // extents (1, 0.5), the radius is 1, so the vertical probes sit 0.5 beyond the top and
        // bottom edges.
        float radius = Mathf.Max(bounds.extents.x, bounds.extents.y);

        for (int i = 0; i < cornerCheckPoints; i++)
        {
            float angle = i * (360f / cornerCheckPoints);
            Vector2 checkDir = GetDirectionFromAngle(angle);
            Vector2 checkPoint = (Vector2)transform.position + checkDir * radius;

            Collider2D[] walls = Physics2D.OverlapCircleAll(checkPoint, collisionCheckBuffer, wallLayer);

            foreach (var wall in walls)
            {
                Vector2 closestPoint = wall.ClosestPoint(checkPoint);
                // A wall hit by several probes adds once per hit, so it weighs more in the
                // average.
                Vector2 wallPushDir = ((Vector2)transform.position - closestPoint).normalized;
                totalPushDir += wallPushDir;
                wallCount++;

                if (showDebugRays)
                {
                    Debug.DrawLine(checkPoint, closestPoint, Color.red, Time.deltaTime);
                    Debug.DrawRay(closestPoint, wallPushDir, Color.green, Time.deltaTime);
                }
            }
        }

        // Example: a wall on the left gives (1, 0) and the floor gives (0, 1). Their mean (0.5,
        // 0.5) normalizes to (0.707, 0.707). Walls on opposite sides cancel to zero, which the
        // caller handles as no wall.
        return wallCount > 0 ? (totalPushDir / wallCount).normalized : Vector2.zero;
    }

    private void PreventWallSticking()
    {
        // Check if we're stuck (low velocity)
        if (rb2d.velocity.magnitude < minBounceVelocity)
        {
            // Force movement in a new direction
            Vector2 stuckEscapeDir = new Vector2(-moveDirection.y, moveDirection.x);
            moveDirection += stuckEscapeDir * stickPreventionForce * Random.Range(-1f, 1f);
            moveDirection.Normalize();
            // Restarts the boss at minBounceVelocity rather than moveSpeed.
            rb2d.velocity = moveDirection * minBounceVelocity;
        }
    }

    /// <summary>
    /// Returns true if a box at the given position overlaps any wall. The box uses the collider
    /// size plus padding, rotated by the object's z angle.
    /// </summary>
    private bool WouldCollideWithWall(Vector2 position)
    {
        // Collision check that accounts for all four corners
        Vector2 checkSize = bossCollider.size + Vector2.one * collisionCheckBuffer;
        // Example: size (2, 1) with buffer 0.1 checks a box of (2.1, 1.1).
        Collider2D[] hits = Physics2D.OverlapBoxAll(position, checkSize, transform.rotation.eulerAngles.z, wallLayer);

        if (showDebugRays)
        {
            Debug.DrawLine(transform.position, position, Color.yellow, Time.deltaTime);
            // Draw check box
            Vector2 halfSize = checkSize * 0.5f;
            Vector2 topLeft = position + new Vector2(-halfSize.x, halfSize.y);
            Vector2 topRight = position + new Vector2(halfSize.x, halfSize.y);
            Vector2 bottomLeft = position + new Vector2(-halfSize.x, -halfSize.y);
            Vector2 bottomRight = position + new Vector2(halfSize.x, -halfSize.y);
            Debug.DrawLine(topLeft, topRight, Color.yellow, Time.deltaTime);
            Debug.DrawLine(topRight, bottomRight, Color.yellow, Time.deltaTime);
            Debug.DrawLine(bottomRight, bottomLeft, Color.yellow, Time.deltaTime);
            Debug.DrawLine(bottomLeft, topLeft, Color.yellow, Time.deltaTime);
        }

        return hits.Length > 0;
    }

    /// <summary>
    /// Reflects moveDirection about the normal from the nearest wall point to the centre, then
    /// steps out by collisionOffset. It also zeroes the velocity until the next assignment.
    /// </summary>
    private void HandleWallCollision()
    {
        // Find the exact collision point and normal
        Collider2D[] hits = Physics2D.OverlapBoxAll(transform.position,
            bossCollider.size + Vector2.one * collisionCheckBuffer,
            transform.rotation.eulerAngles.z,
            wallLayer);

        if (hits.Length > 0)
        {
            // Get the closest point on any wall
            Vector2 closestPoint = Vector2.zero;
            Vector2 collisionNormal = Vector2.zero;
            float minDistance = float.MaxValue;

            foreach (var hit in hits)
            {
                Vector2 point = hit.ClosestPoint(transform.position);
                float distance = Vector2.Distance(point, transform.position);

                // The strict comparison keeps the first of several equally near walls.
                if (distance < minDistance)
                {
                    minDistance = distance;
                    closestPoint = point;
                    collisionNormal = ((Vector2)transform.position - point).normalized;
                }
            }

            // Reflect movement direction and push away from wall
            moveDirection = Vector2.Reflect(moveDirection, collisionNormal).normalized;
            transform.position = (Vector2)transform.position + collisionNormal * collisionOffset;

            // Record bounce time
            lastBounceTime = Time.time;

            // Immediate position correction
            rb2d.velocity = Vector2.zero;

            // Debug visualization
            if (showDebugRays)
            {
                // These debug lines last 0.5 s, unlike the one-frame probe lines.
                Debug.DrawLine(transform.position, closestPoint, Color.red, 0.5f);
                Debug.DrawRay(closestPoint, collisionNormal * 2, Color.green, 0.5f);
                Debug.DrawRay(closestPoint, moveDirection * 2, Color.blue, 0.5f);
            }
        }
    }

    /// <summary>
    /// Movement is driven by the ExecutePattern coroutine.
    /// </summary>
    public override void UpdatePattern()
    {
        // Pattern updates are handled in ExecutePattern
    }

    public override void EndPattern()
    {
        // Clearing isMoving also stops the sticking check in Update and ends the coroutine loop on
        // its next check.
        isMoving = false;
        rb2d.velocity = Vector2.zero;
        if (baseAnimator != null)
        {
            baseAnimator.SetBool("Spin", false);
        }
    }

    public override bool IsPatternComplete()
    {
        // A pattern ended early by EndPattern, before patternDuration elapsed, still reports
        // false.
        return !isMoving && elapsedTime >= patternDuration;
    }

    private void OnDrawGizmosSelected()
    {
        // Unity's bool conversion also treats a destroyed collider as missing.
        if (!showDebugRays || !bossCollider)
            return;

        // Draw collision check box
        Gizmos.color = new Color(1f, 1f, 0f, 0.3f);
        // Matches the padded box used by the overlap checks.
        Gizmos.DrawWireCube(transform.position,
            bossCollider.size + Vector2.one * collisionCheckBuffer);

        // Draw movement direction
        if (isMoving)
        {
            Gizmos.color = Color.blue;
            Gizmos.DrawRay(transform.position, moveDirection * 2f);
        }
    }
}
