/*
 * Moves the boss in short random runs toward directions with no wall close by, and switches to a
 * faster flee whenever the object tagged "Formation" comes within playerAvoidanceDistance.
 * UpdatePattern is a per-frame state machine over isMoving, isPanicking and isPanicPausing. When
 * idle it waits randomMoveInterval, then moves for randomMoveDuration. Panic alternates runs of
 * panicRunDuration with pauses of panicPauseDuration, and it returns to idle at a phase change
 * once the formation is far enough away. StartPattern must run first so the formation, the sprite
 * and lastPosition are set. IsPatternComplete always returns false, so the caller ends the
 * pattern.
 */
using UnityEngine;

public class AvoidanceMovement : BossPattern
{
    [Header("Movement Settings")]
    [SerializeField] private float moveSpeed = 5f;
    [SerializeField] private float randomMoveInterval = 3f;
    [SerializeField] private float randomMoveDuration = 2f;
    [SerializeField] private float playerAvoidanceDistance = 5f;

    [Header("Panic Movement Settings")]
    [SerializeField] private float panicPauseDuration = 0.5f;
    [SerializeField] private float panicRunDuration = 2f;
    [SerializeField] private float panicMoveDuration = 3f;
    [SerializeField] private float panicSpeedMultiplier = 2f;

    /// <summary>
    /// Counts seconds within the current panic run or pause. It restarts from zero at each phase
    /// change.
    /// </summary>
    private float panicStateTimer = 0f;
    private bool isPanicPausing = false;

    [Header("Wall Settings")]
    [SerializeField] private float wallDetectionDistance = 3f;
    [SerializeField] private LayerMask wallLayer;

    [Header("References")]
    [SerializeField] private SpriteRenderer spriteRenderer;

    private Transform playerFormation;
    private Vector2 currentMoveDirection;
    private float moveTimer;
    private float currentMoveDuration;
    private bool isMoving;
    private bool isPanicking;

    /// <summary>
    /// Holds the boss position from the previous frame, so the animator's move flag follows the
    /// actual displacement.
    /// </summary>
    private Vector3 lastPosition;

    /// <summary>
    /// If no tagged object exists, playerFormation stays null and UpdatePattern does nothing, not
    /// even the animator update.
    /// </summary>
    private void FindPlayerFormation()
    {
        GameObject formation = GameObject.FindWithTag("Formation");
        if (formation != null)
        {
            playerFormation = formation.transform;
            Debug.Log("🎯 Found player formation");
            return;
        }
        Debug.LogWarning("⚠\uFE0F No formation found!");
    }

    public override void StartPattern()
    {
        if (playerFormation == null) FindPlayerFormation();

        if (spriteRenderer == null)
        {
            spriteRenderer = bossController.GetComponent<SpriteRenderer>();
        }

        // The idle timer starts from zero, so the first random move begins randomMoveInterval
        // seconds (3 s by default) after start.
        moveTimer = 0;
        currentMoveDuration = 0;

        // Seeding this with the current position keeps the first frame from counting as movement.
        lastPosition = bossController.transform.position;

        Debug.Log("🎮 AvoidanceMovement Started");
    }

    private Vector2 GetBestAvoidanceDirection()
    {
        // Gives eight directions 45° apart, starting from +x and turning counter-clockwise.
        float[] angles = new float[] { 0f, 45f, 90f, 135f, 180f, 225f, 270f, 315f };
        var safe = new System.Collections.Generic.List<Vector2>();

        foreach (var a in angles)
        {
            var dir = (Vector2)(Quaternion.Euler(0, 0, a) * Vector2.right);
            // A direction is safe when a ray of length wallDetectionDistance along it hits nothing
            // on wallLayer.
            if (!Physics2D.Raycast(bossController.transform.position, dir, wallDetectionDistance, wallLayer))
                safe.Add(dir);
        }

        if (safe.Count == 0)
        {
            Debug.LogWarning("⚠\uFE0F No safe directions found!");
            // This fallback is a random unit direction, and it may point into a wall.
            return Random.insideUnitCircle.normalized;
        }

        // Panic picks the safe direction with the largest dot product against the
        // away-from-formation vector. For example, with the formation directly to the left, toAway
        // is (1,0), so 0° (dot 1) beats 45° (dot 0.707). Ties keep the earlier angle.
        if (isPanicking && playerFormation != null)
        {
            Vector2 toAway = ((Vector2)bossController.transform.position - (Vector2)playerFormation.position).normalized;
            Vector2 best = safe[0];
            float bestDot = Vector2.Dot(toAway, safe[0]);
            foreach (var d in safe)
            {
                float dot = Vector2.Dot(toAway, d);
                if (dot > bestDot)
                {
                    bestDot = dot;
                    best = d;
                }
            }
            Debug.Log($"🏃 Panic direction selected: {best}");
            return best;
        }

        return safe[Random.Range(0, safe.Count)];
    }

    public override void UpdatePattern()
    {
        if (playerFormation == null)
        {
            return;
        }
        // The !isPanicking guard stops the panic timer and direction from being reset on every
        // frame while the formation stays close.
        if (Vector2.Distance(bossController.transform.position, playerFormation.position) < playerAvoidanceDistance && !isPanicking)
        {
            StartPanicMovement();
        }

        if (isPanicking)
        {
            panicStateTimer += Time.deltaTime;

            // Each branch fires only once its own phase has lasted long enough. The timer is then
            // reset, so run and pause lengths do not add up.
            if (!isPanicPausing && panicStateTimer >= panicRunDuration)
            {
                StartPanicPause();
            }
            else if (isPanicPausing && panicStateTimer >= panicPauseDuration)
            {
                ResumePanicMovement();
            }
        }

        if (!isMoving && !isPanicking)
        {
            moveTimer += Time.deltaTime;
            if (moveTimer >= randomMoveInterval)
            {
                moveTimer = 0;
                isMoving = true;
                currentMoveDuration = randomMoveDuration;
                currentMoveDirection = GetBestAvoidanceDirection();
                Debug.Log("🎲 Starting random movement");
            }
        }

        // During a pause the boss neither moves nor counts down currentMoveDuration.
        if (isMoving && !isPanicPausing)
        {
            currentMoveDuration -= Time.deltaTime;

            // The path ahead is checked again every frame. When a wall is hit, a new direction is
            // chosen, which is random unless panicking.
            if (Physics2D.Raycast(
                    bossController.transform.position,
                    currentMoveDirection,
                    wallDetectionDistance,
                    wallLayer))
            {
                currentMoveDirection = GetBestAvoidanceDirection();
                Debug.Log("🧱 Wall detected! Changing direction");
            }

            // With the defaults, panic speed is 5 × 2 = 10 units per second.
            float speed = isPanicking
                ? moveSpeed * panicSpeedMultiplier
                : moveSpeed;

            Vector3 move = (Vector3)currentMoveDirection * speed * Time.deltaTime;
            bossController.transform.position += move;

            if (spriteRenderer != null)
                spriteRenderer.flipX = currentMoveDirection.x < 0f;

            // Only random moves end by time. Panic ends only through the distance checks in
            // StartPanicPause or ResumePanicMovement.
            if (currentMoveDuration <= 0f && !isPanicking)
            {
                StopMovement();
            }
        }

        // The move animation is on only if the boss moved more than 0.01 units this frame, so
        // pauses and idle time show as stopped.
        float d = Vector3.Distance(lastPosition, bossController.transform.position);
        enemyAnimator?.SetMove(d > 0.01f);
        lastPosition = bossController.transform.position;
    }


    /// <summary>
    /// Starting a panic overrides any random move already in progress.
    /// </summary>
    private void StartPanicMovement()
    {
        isPanicking = true;
        isMoving = true;
        isPanicPausing = false;
        panicStateTimer = 0f;
        currentMoveDuration = panicMoveDuration;
        currentMoveDirection = GetBestAvoidanceDirection();
        Debug.Log("😱 Starting panic movement!");
    }

    private void StartPanicPause()
    {
        isPanicPausing = true;
        panicStateTimer = 0f;

        // If the formation is already out of range when the run ends, the boss goes straight back
        // to idle without pausing.
        if (Vector2.Distance(bossController.transform.position, playerFormation.position) >= playerAvoidanceDistance)
        {
            StopMovement();
            Debug.Log("😌 Player moved away during pause, returning to normal movement");
            return;
        }

        Debug.Log("⏸\uFE0F Panic pause started!");
        enemyAnimator?.SetMove(false);
    }

    private void ResumePanicMovement()
    {
        if (Vector2.Distance(bossController.transform.position, playerFormation.position) >= playerAvoidanceDistance)
        {
            StopMovement();
            Debug.Log("😌 Player moved away, returning to normal movement");
            return;
        }

        isPanicPausing = false;
        panicStateTimer = 0f;

        // A fresh direction is chosen after each pause, because the formation may have moved.
        currentMoveDirection = GetBestAvoidanceDirection();
        Debug.Log($"▶\uFE0F Resuming panic movement!");
    }

    /// <summary>
    /// moveTimer is left as it is. After a panic that began while idle, the next random move waits
    /// only for the rest of that interval.
    /// </summary>
    private void StopMovement()
    {
        isMoving = false;
        isPanicking = false;
        isPanicPausing = false;
        Debug.Log("✋ Movement complete");
    }

    public override void EndPattern()
    {
        isMoving = false;
        isPanicking = false;
        isPanicPausing = false;
        enemyAnimator?.SetMove(false);
    }

    /// <summary>
    /// The pattern never completes by itself.
    /// </summary>
    public override bool IsPatternComplete() => false;

    /// <summary>
    /// The gizmos are drawn at this component's transform, which may not be the boss transform that
    /// actually moves.
    /// </summary>
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, wallDetectionDistance);

        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, playerAvoidanceDistance);

        if (isMoving)
        {
            Gizmos.color = Color.green;
            Gizmos.DrawRay(transform.position, currentMoveDirection * 2f);
        }
    }

}
