/*
 * Moves a 2D enemy toward the player each frame, steering away from nearby enemies, and from the
 * player when it is too close, and applies any active knockback before the chase step. Every
 * proposed move, knockback or chase, passes through ClampMoveAgainstWalls. That method splits long
 * moves into segments, casts the enemy's collider against wall layers, and the result is written
 * to the transform and optionally the Rigidbody2D. The casts move the transform to each segment
 * start and call Physics2D.SyncTransforms, so the transform changes during clamping before the
 * final position is applied. The static AllEnemies list is shared by every instance for
 * separation. Stun and stop flags halt the chase but not knockback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class EnemyMovement : MonoBehaviour
{
    /// <summary>
    /// Filled in Start and emptied in OnDestroy. Destroyed objects that are still listed compare
    /// equal to null in Unity, and CalculateAvoidance prunes them periodically.
    /// </summary>
    public static List<EnemyMovement> AllEnemies = new List<EnemyMovement>();
    public float avoidanceRadius = 1f;
    public float avoidanceForce = 5f;
    public float minimumDistanceFromPlayer = 1f;
    public float playerAvoidanceForce = 3f; 
    public float speedMultiplier = 1f;
    protected EnemyStats enemy;
    protected Transform player;
    protected Vector2 knockbackVelocity;
    protected float knockbackDuration;
    /// <summary>
    /// This counter is static and shared, so pruning happens once per 60 avoidance calls summed
    /// over all enemies, not per enemy.
    /// </summary>
    private static int cleanupCounter = 0;

    /// <summary>
    /// Start resolves the animators in this order: the explicitly assigned component, then a
    /// component on animatorSource, then a component on this object.
    /// </summary>
    [SerializeField] private GameObject animatorSource;
    [SerializeField] private EnemyAnimator assignedEnemyAnimator;
    [SerializeField] private Animator assignedAnimator;
    
    protected EnemyAnimator enemyAnimator; 
    protected Animator animator; 
    

    [Header("Wall collision (reduces tunneling)")]
    [Tooltip("Impassable / wall layers. Leave empty (Nothing) to disable cast clamping (legacy teleport behavior).")]
    [SerializeField] protected LayerMask impassableWallLayers;
    [SerializeField] private EnemyWallMovementResponse wallMovementResponse = EnemyWallMovementResponse.KillAxisIntoWall;
    [Tooltip("Inset so the cast stops just before contact.")]
    [SerializeField] private float wallClampSkinWidth = 0.02f;
    [Tooltip("Cast X then Y so movement can slide along walls.")]
    [SerializeField] private bool wallClampSeparateAxes = true;
    [Tooltip("If axis-split removes almost all motion (corner / flush contact), retry one diagonal cast so sliding along walls still works.")]
    [SerializeField] private bool wallClampAxisPinFallbackToSingleCast = true;
    [Tooltip("When actual moved length² is below this fraction of desired length², apply diagonal fallback (if enabled).")]
    [SerializeField] private float wallClampPinFalloffRatio = 0.12f;
    [Tooltip("Keeps Rigidbody2D in sync when using transform movement.")]
    [SerializeField] private bool syncRigidbody2DAfterWallClamp = true;
    [Tooltip("If > 0, each frame's move toward the goal is clamped in segments of at most this world length. " +
             "Stops tunneling through cracks between tile colliders and at high speed / large deltaTime. 0 = legacy single cast for the full step.")]
    [SerializeField] private float wallClampSubStepMaxDistance = 0.12f;
    [Tooltip("If wall sliding feels inverted, toggle this (depends on tilemap / composite normal sign).")]
    [SerializeField] private bool wallClampFlipHitNormals;
    
    private Collider2D _wallClampCollider;
    private Rigidbody2D _rb2d;
    private ContactFilter2D _wallClampFilter;
    private readonly RaycastHit2D[] _wallClampHitBuffer = new RaycastHit2D[32];
    /// <summary>
    /// Set once in Start from the root object's tag. Wall clamping and the wall-push collision
    /// response run only when it is true.
    /// </summary>
    private bool _isRootGroundEnemy;
    
    public bool IsStunned { get; private set; }
    protected bool isStopped { get; set; }
    private Coroutine stopMovementCoroutine;

    protected virtual void Start()
    {
        // Fix z position for 2D
        Vector3 pos = transform.position;
        // Update forces z back to -1 after each move, so this value is kept for the object's whole
        // lifetime.
        pos.z = -1f;
        transform.position = pos;

        enemy = GetComponent<EnemyStats>();
        // Needs a PlayerMovement in the scene when Start runs.
        player = FindObjectOfType<PlayerMovement>().transform;
        
        // Find animators using override hierarchy
        if (assignedEnemyAnimator != null)
        {
            enemyAnimator = assignedEnemyAnimator;
        }
        else if (animatorSource != null)
        {
            enemyAnimator = animatorSource.GetComponent<EnemyAnimator>();
        }
        else
        {
            enemyAnimator = GetComponent<EnemyAnimator>();
        }

        if (assignedAnimator != null)
        {
            animator = assignedAnimator;
        }
        else if (animatorSource != null)
        {
            animator = animatorSource.GetComponent<Animator>();
        }
        else
        {
            animator = GetComponent<Animator>();
        }
        
        // Registration happens in Start, so an enemy takes no part in separation until its first
        // Start.
        AllEnemies.Add(this);
        _isRootGroundEnemy = transform.root.CompareTag("GroundEnemy");
        _rb2d = GetComponent<Rigidbody2D>();
        _wallClampCollider = FindWallClampCollider();
        // Triggers are excluded so that only solid wall colliders stop movement. The mask is
        // copied here, so later runtime changes need RefreshWallClampFilter.
        _wallClampFilter = new ContactFilter2D
        {
            useLayerMask = true,
            layerMask = impassableWallLayers,
            useTriggers = false
        };
    }

    /// <summary>
    /// Editor-time limits: the pin ratio is kept in [0.02, 0.95], the skin width is kept
    /// non-negative, and the sub-step length is kept non-negative, where 0 selects one cast for the
    /// whole step.
    /// </summary>
    private void OnValidate()
    {
        _wallClampFilter.layerMask = impassableWallLayers;
        _wallClampFilter.useTriggers = false;
        wallClampPinFalloffRatio = Mathf.Clamp(wallClampPinFalloffRatio, 0.02f, 0.95f);
        wallClampSkinWidth = Mathf.Max(0f, wallClampSkinWidth);
        if (wallClampSubStepMaxDistance < 0f)
            wallClampSubStepMaxDistance = 0f;
    }

    /// <summary>Call after changing <see cref="impassableWallLayers"/> at runtime.</summary>
    protected void RefreshWallClampFilter()
    {
        _wallClampFilter.layerMask = impassableWallLayers;
        _wallClampFilter.useTriggers = false;
    }

    /// <summary>
    /// Prefers an enabled non-trigger collider on this object, then an enabled trigger on it,
    /// then the same search over children.
    /// </summary>
    private Collider2D FindWallClampCollider()
    {
        // Returns null when no enabled collider exists, and IsWallClampActive then turns clamping
        // off. The child search also includes colliders on inactive objects, but disabled
        // colliders are skipped.
        var colliders = GetComponents<Collider2D>();
        Collider2D triggerOnRoot = null;
        for (int i = 0; i < colliders.Length; i++)
        {
            var c = colliders[i];
            if (c == null || !c.enabled)
                continue;
            if (!c.isTrigger)
                return c;
            triggerOnRoot ??= c;
        }

        if (triggerOnRoot != null)
            return triggerOnRoot;

        colliders = GetComponentsInChildren<Collider2D>(true);
        triggerOnRoot = null;
        for (int i = 0; i < colliders.Length; i++)
        {
            var c = colliders[i];
            if (c == null || !c.enabled)
                continue;
            if (!c.isTrigger)
                return c;
            triggerOnRoot ??= c;
        }

        return triggerOnRoot;
    }

    /// <summary>
    /// All four conditions must hold. A mask of Nothing (value 0) makes every clamp call return the
    /// target unchanged, which is the teleport behaviour.
    /// </summary>
    protected bool IsWallClampActive =>
        _isRootGroundEnemy
        && impassableWallLayers.value != 0
        && _wallClampCollider != null
        && _wallClampCollider.enabled;

    protected bool IsRootGroundEnemy => _isRootGroundEnemy;

    /// <summary>
    /// Prevents the root body from sweeping past thin walls in one frame.
    /// Uses <see cref="Collider2D.Cast"/> from the current pose toward <paramref name="to"/>.
    /// </summary>
    protected Vector2 ClampMoveAgainstWalls(Vector2 from, Vector2 to)
    {
        if (!IsWallClampActive)
            return to;

        float z = transform.position.z;
        Vector2 delta = to - from;
        // A zero-length move returns the target without any cast.
        if (delta.sqrMagnitude < 1e-12f)
            return to;

        float totalLength = delta.magnitude;
        float segMax = wallClampSubStepMaxDistance;
        if (segMax <= 0f || totalLength <= segMax)
            return ClampMoveAgainstWallsSingleSegment(from, to, z);

        // Walk toward `to` in chunks so each cast is short (no tunneling through gaps between colliders).
        Vector2 pos = from;
        // Example: totalLength 1.0 and segMax 0.12 give ceil(8.33) + 8 = 17 steps. The floor of 16
        // and the cap of 256 bound the loop. If the cap is hit, the returned position stops short
        // of `to`.
        int maxSteps = Mathf.Min(256, Mathf.Max(16, Mathf.CeilToInt(totalLength / segMax) + 8));
        for (int i = 0; i < maxSteps; i++)
        {
            Vector2 remaining = to - pos;
            float remMag = remaining.magnitude;
            if (remMag < 1e-6f)
                break;

            float stepLen = Mathf.Min(segMax, remMag);
            Vector2 stepTarget = pos + (remaining / remMag) * stepLen;
            Vector2 next = ClampMoveAgainstWallsSingleSegment(pos, stepTarget, z);
            // A segment that makes no progress means the enemy is blocked, and further segments
            // would cast from the same spot.
            if ((next - pos).sqrMagnitude < 1e-14f)
                break;
            pos = next;
        }

        return pos;
    }

    /// <summary>
    /// Picks a strategy. KillAxisIntoWall ignores the separate-axes and fallback settings.
    /// Otherwise it uses either one diagonal cast, or an X cast then a Y cast with an optional
    /// diagonal retry when that motion is nearly pinned.
    /// </summary>
    private Vector2 ClampMoveAgainstWallsSingleSegment(Vector2 from, Vector2 to, float z)
    {
        Vector2 delta = to - from;
        float deltaLenSq = delta.sqrMagnitude;
        if (deltaLenSq < 1e-12f)
            return to;

        if (wallMovementResponse == EnemyWallMovementResponse.KillAxisIntoWall)
            return ResolveKillAxisIntoWall(from, to, z);

        if (!wallClampSeparateAxes)
            return ClampMoveSingleCastWall(from, to, z);

        Vector2 result = ClampMoveSeparatedAxesWall(from, to, z);
        if (!wallClampAxisPinFallbackToSingleCast)
            return result;

        // Both values are squared lengths. Example: desired 0.1 (squared 0.01) and moved 0.03
        // (squared 0.0009) give a ratio of 0.09, which is below 0.12. The diagonal cast is then
        // tried, and whichever result travels farther is kept.
        float movedMag = (result - from).sqrMagnitude;
        if (movedMag / deltaLenSq >= wallClampPinFalloffRatio)
            return result;

        Vector2 diagonal = ClampMoveSingleCastWall(from, to, z);
        return (diagonal - from).sqrMagnitude > movedMag ? diagonal : result;
    }

    /// <summary>
    /// Axis-wise slide: cast the desired motion, then for any perpendicular component hitting a wall,
    /// remove that velocity axis and re-cast (e.g. W+D on a wall below: up stays, horizontal cancels — WASD-style without overlap).
    /// </summary>
    private Vector2 ResolveKillAxisIntoWall(Vector2 from, Vector2 to, float z)
    {
        // Up to two passes run. Each pass casts the remaining vector, takes the nearest hit, and
        // zeroes the velocity component along the normal's dominant axis when the motion points
        // into the wall. Example: working (1,-1) against normal (0,1) gives -1·1 < 0, so y is
        // zeroed and (1,0) remains. A final single cast then limits whatever is left.
        Vector2 working = to - from;
        const int maxIterations = 2;
        for (int iter = 0; iter < maxIterations; iter++)
        {
            float mag = working.magnitude;
            // Reached when both components have been zeroed, so the enemy stays where it was.
            if (mag < 1e-7f)
                return from;
            Vector2 dir = working / mag;

            // Collider2D.Cast sweeps from the collider's current pose, so the transform is moved
            // to `from` and synced before each cast.
            transform.position = new Vector3(from.x, from.y, z);
            Physics2D.SyncTransforms();
            int hitCount = _wallClampCollider.Cast(dir, _wallClampFilter, _wallClampHitBuffer, mag);
            if (hitCount <= 0)
                return from + working;

            int nearestIdx = -1;
            float nearestDist = float.MaxValue;
            for (int i = 0; i < hitCount; i++)
            {
                var hit = _wallClampHitBuffer[i];
                if (hit.collider == null)
                    continue;
                if (hit.distance < nearestDist)
                {
                    nearestDist = hit.distance;
                    nearestIdx = i;
                }
            }

            // Every stored hit had a null collider, so the move is treated as free.
            if (nearestIdx < 0)
                return from + working;

            var n = _wallClampHitBuffer[nearestIdx].normal;
            if (wallClampFlipHitNormals)
                n = -n;
            // A degenerate normal gives no axis to remove, so the full remaining move is accepted.
            if (n.sqrMagnitude < 1e-8f)
                return from + working;
            n.Normalize();

            // At exactly 45° the x axis is chosen. If the dominant component is not moving into
            // the wall, nothing is zeroed, and the next pass casts the same vector again.
            if (Mathf.Abs(n.x) >= Mathf.Abs(n.y))
            {
                if (working.x * n.x < 0f)
                    working.x = 0f;
            }
            else if (working.y * n.y < 0f)
            {
                working.y = 0f;
            }
        }

        // If the second pass still hits, the remaining vector is clamped with one more cast.
        return ClampMoveSingleCastWall(from, from + working, z);
    }

    /// <summary>
    /// Casts along the full diagonal and stops short of the nearest hit by the skin width.
    /// </summary>
    private Vector2 ClampMoveSingleCastWall(Vector2 from, Vector2 to, float z)
    {
        Vector2 delta = to - from;
        float len = delta.magnitude;
        if (len < 1e-6f)
            return to;

        Vector2 dir = delta / len;
        transform.position = new Vector3(from.x, from.y, z);
        Physics2D.SyncTransforms();
        int hitCount = _wallClampCollider.Cast(dir, _wallClampFilter, _wallClampHitBuffer, len);
        float allowed = hitCount == 0 ? len : GetWallClampAllowedDistance(hitCount, len);
        return from + dir * allowed;
    }

    /// <summary>
    /// X is clamped first, and Y is then cast from the X-clamped point. A blocked horizontal move
    /// can still slide vertically along the wall.
    /// </summary>
    private Vector2 ClampMoveSeparatedAxesWall(Vector2 from, Vector2 to, float z)
    {
        Vector2 delta = to - from;
        Vector2 cur = from;

        transform.position = new Vector3(cur.x, cur.y, z);
        cur = WallClampSegment(cur, cur + new Vector2(delta.x, 0f), z);
        transform.position = new Vector3(cur.x, cur.y, z);
        cur = WallClampSegment(cur, cur + new Vector2(0f, delta.y), z);

        return cur;
    }

    private Vector2 WallClampSegment(Vector2 from, Vector2 to, float z)
    {
        Vector2 d = to - from;
        float len = d.magnitude;
        if (len < 1e-6f)
            return to;

        Vector2 dir = d / len;
        transform.position = new Vector3(from.x, from.y, z);
        Physics2D.SyncTransforms();
        int hitCount = _wallClampCollider.Cast(dir, _wallClampFilter, _wallClampHitBuffer, len);
        float allowed = hitCount == 0 ? len : GetWallClampAllowedDistance(hitCount, len);
        return from + dir * allowed;
    }

    /// <summary>
    /// Returns the nearest hit distance minus the skin, limited to [0, maxDistance]. Example: with
    /// skin 0.02, a hit at 0.1 allows 0.08.
    /// </summary>
    private float GetWallClampAllowedDistance(int hitCount, float maxDistance)
    {
        float minAllowed = maxDistance;
        for (int i = 0; i < hitCount; i++)
        {
            var hit = _wallClampHitBuffer[i];
            if (hit.collider == null)
                continue;
            if (hit.distance < minAllowed)
                minAllowed = hit.distance;
        }

        float skin = wallClampSkinWidth;
        // The collider already touches the wall, so no motion is allowed along this direction.
        if (minAllowed < 1e-5f)
            return 0f;
        // Near hits use half the gap as the skin. Example: a hit at 0.03 (below 0.04) gives skin
        // 0.015 and allows 0.015, so the enemy still closes in instead of stopping at zero.
        if (minAllowed < skin * 2f)
            skin = minAllowed * 0.5f;

        return Mathf.Clamp(minAllowed - skin, 0f, maxDistance);
    }

    /// <summary>Applies world XY while preserving Z (2D stack), optionally syncing the Rigidbody2D position.</summary>
    protected void ApplyPosition2DWithOptionalRbSync(Vector2 xy)
    {
        // Keeps the existing z so the 2D draw depth is not disturbed.
        float z = transform.position.z;
        transform.position = new Vector3(xy.x, xy.y, z);
        // Keeps the Rigidbody2D position equal to the transform position written here.
        if (syncRigidbody2DAfterWallClamp && _rb2d != null)
            _rb2d.position = xy;
    }
    protected virtual void OnDestroy()
    {
        AllEnemies.Remove(this);
    }

    protected virtual void Update()
    {
        // Knockback runs even while stunned or stopped. When neither applies, the chase below also
        // runs in the same frame, and its SetMove(true) replaces the SetMove(false) set here.
        if (knockbackDuration > 0)
        {
            Vector2 from = transform.position;
            Vector2 to = from + knockbackVelocity * Time.deltaTime;
            ApplyPosition2DWithOptionalRbSync(ClampMoveAgainstWalls(from, to));
            // The duration counts down by frame time and ends the knockback once it is no longer
            // positive.
            knockbackDuration -= Time.deltaTime;
            enemyAnimator?.SetMove(false);
        }

        if (IsStunned || isStopped)
        {
            enemyAnimator?.SetMove(false);
            return;
        }

        enemyAnimator?.SetMove(true);

        Vector2 moveDir = GetMoveDirection();
        // The product of this enemy's own speedMultiplier and the value SlowEffect returns for
        // these stats.
        float moveSpeedMultiplierNumber = speedMultiplier * SlowEffect.GetCalculatedSpeedMultiplier(enemy);

        Vector2 fromPos = transform.position;
        float stepLen = enemy.currentMoveSpeed * moveSpeedMultiplierNumber * Time.deltaTime;
        // moveDir is a unit or zero vector, so the target point is at most 1 unit away. The step
        // is therefore stepLen capped at 1 unit per frame. Example: stepLen 0.05 moves 0.05 along
        // moveDir. A zero direction gives no movement.
        Vector2 desired = Vector2.MoveTowards(fromPos, fromPos + moveDir, stepLen);
        ApplyPosition2DWithOptionalRbSync(ClampMoveAgainstWalls(fromPos, desired));

        // Flip sprite and cap z-position
        FlipSprite();

        // The clamp casts and the position write can leave z elsewhere. Forcing -1 here, and
        // resyncing the body, keeps the enemy's depth fixed.
        Vector3 currentPos = transform.position;
        if (currentPos.z != -1f)
        {
            currentPos.z = -1f;
            transform.position = currentPos;
            if (syncRigidbody2DAfterWallClamp && _rb2d != null)
                _rb2d.position = currentPos;
        }
    }


    public void SetStunned(bool stunned)
    {
        IsStunned = stunned;
    }

    /// <summary>
    /// Starts from the unit vector to the player, adds a push away from the player scaled by
    /// playerAvoidanceForce inside minimumDistanceFromPlayer, adds separation, and normalizes.
    /// Example: toward (1,0) plus away (-1,0)·3 gives (-2,0), which normalizes to (-1,0), so the
    /// enemy backs off.
    /// </summary>
    protected virtual Vector2 GetMoveDirection()
    {
        Vector2 avoidance = AllEnemies.Count > 1 ? CalculateAvoidance() : Vector2.zero;
        Vector2 toPlayer = player.position;

        Vector2 targetDirection = (toPlayer - (Vector2)transform.position).normalized;
        
        float distanceToPlayerSQR = (toPlayer - (Vector2)transform.position).sqrMagnitude;
        float minDistanceSQR = minimumDistanceFromPlayer * minimumDistanceFromPlayer;

        if (distanceToPlayerSQR < minDistanceSQR)
        {
            Vector2 pushAwayDirection = ((Vector2)transform.position - toPlayer).normalized;
            targetDirection += pushAwayDirection * playerAvoidanceForce;
        }

        targetDirection += avoidance;

        return targetDirection.normalized;
    }

    /// <summary>
    /// Faces the player through the sign of the x scale. When both x positions are equal, the
    /// current facing is kept.
    /// </summary>
    protected virtual void FlipSprite()
    {
        if (player != null)
        {
            if (player.position.x > transform.position.x)
            {
                transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            }
            else if (player.position.x < transform.position.x)
            {
                transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            }
        }
    }

    /// <summary>
    /// Averages the offsets from neighbours within avoidanceRadius, normalizes the result, and
    /// scales it by avoidanceForce. With no neighbours the zero vector stays zero.
    /// </summary>
    protected virtual Vector2 CalculateAvoidance()
    {
        // Periodic cleanup: every ~60 calls, clear nulls from the list
        cleanupCounter++;
        if (cleanupCounter >= 60)
        {
            CleanupDestroyedEnemies();
            cleanupCounter = 0;
        }

        Vector2 avoidanceVector = Vector2.zero;
        int count = 0;
        foreach (var enemy in AllEnemies)
        {
            if (enemy != null && enemy != this 
                && Vector2.Distance(transform.position, enemy.transform.position) <= avoidanceRadius)
            {
                avoidanceVector += (Vector2)(transform.position - enemy.transform.position);
                count++;
            }
        }

        if (count > 0)
        {
            avoidanceVector /= count;
        }

        return avoidanceVector.normalized * avoidanceForce;
    }

    private static void CleanupDestroyedEnemies()
    {
        // Unity's overloaded null check also matches objects that were destroyed but are still
        // referenced.
        AllEnemies.RemoveAll(
            (EnemyMovement enemy) =>
            {
                return enemy == null;
            });
    }
    
    /// <summary>
    /// A new knockback is ignored while one is still active. It is neither stacked nor replaced.
    /// </summary>
    public void Knockback(Vector2 velocity, float duration)
    {
        if (knockbackDuration > 0)
            return;

        knockbackVelocity = velocity;
        knockbackDuration = duration;
    }
    /// <summary>
    /// This is the 3D physics callback, so it fires only for 3D collision contacts. It pushes the
    /// enemy horizontally away from the first contact point with an impulse.
    /// </summary>
    protected virtual void OnCollisionStay(Collision collision)
    {
        if (!_isRootGroundEnemy)
            return;
        if (collision.gameObject.tag == "Wall")
        {
            Vector3 oppositeForce = transform.position - collision.contacts[0].point;
            oppositeForce.y = 0;

            float force = 10f;
            GetComponent<Rigidbody>().AddForce(oppositeForce.normalized * force, ForceMode.Impulse);
        }
    }
    
    /// <summary>
    /// Each call cancels any pending resume, so the latest duration wins. A duration of 0 or less
    /// starts no timer, so isStopped stays true until something else clears it.
    /// </summary>
    public void StopAllMovement(float duration = 0f)
    {
        // Cancel previous stop timer if already active
        if (stopMovementCoroutine != null)
            StopCoroutine(stopMovementCoroutine);
        
        isStopped = true;

        if (duration > 0f)
        {
            stopMovementCoroutine = StartCoroutine(ResumeMovementAfterDelay(duration));
        }
    }
    
    /// <summary>
    /// WaitForSeconds counts scaled game time.
    /// </summary>
    private IEnumerator ResumeMovementAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        isStopped = false;
        stopMovementCoroutine = null;
    }
}
