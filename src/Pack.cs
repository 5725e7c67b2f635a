/*
 * Steers an enemy toward a point on a circle of radius followDistance around a PackLeader,
 * optionally adding sideways orbit, and registers with that leader. The shown PackLeader destroys
 * every registered pack when it is destroyed. Update retries the leader lookup each frame, then
 * lets knockback, stun or stop, a missing leader or a non-Gameplay combat state take precedence
 * over steering. CalculateMovement builds a goal velocity and moves _velocity toward it, limited
 * by acceleration. ApplyMovement then integrates that velocity, FlipSprite faces the leader and z
 * is pinned to −1. GetMoveDirection gives base-class callers a normalized direction to the same
 * ring point, mixed with avoidance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Enemy that stays within followDistance of a PackLeader and optionally orbits in a ring around the leader.
/// Extends EnemyMovement. Will not move until the PackLeader component is found (e.g. leader is attached and initialized elsewhere).
/// </summary>
[RequireComponent(typeof(EnemyStats))]
public class Pack : EnemyMovement
{
    [Header("Pack Leader")]
    [Tooltip("Optional: assign in inspector. If left empty, Pack will find a PackLeader in any loaded scene.")]
    [SerializeField] protected PackLeader packLeader;

    [Header("Follow")]
    [Tooltip("Distance to maintain from the pack leader.")]
    [SerializeField] protected float followDistance = 2f;
    [Tooltip("Max speed toward target (ExpOrb-style). Ignores EnemyStats move speed.")]
    [SerializeField] protected float maxSpeed = 5f;
    [Tooltip("Acceleration (ExpOrb-style).")]
    [SerializeField] protected float acceleration = 10f;
    [Tooltip("When closer than this to target, speed scales down (ExpOrb uses 1f).")]
    [SerializeField] protected float slowDownDistance = 1f;

    [Header("Orbit")]
    [Tooltip("Speed along the ring around the leader (world units/sec). 0 = no orbit, just follow behind.")]
    [SerializeField] protected float orbitSpeed = 0f;
    [Tooltip("When true, orbit clockwise; when false, counter-clockwise.")]
    [SerializeField] protected bool orbitClockwise = false;

    /// <summary>
    /// Carried between frames so acceleration can build it up; reset to zero when there is no
    /// leader or the pack sits on the leader.
    /// </summary>
    private Vector3 _velocity = Vector3.zero;

    [Header("Debug")]
    [Tooltip("Enable to log when Pack finds or fails to find the PackLeader component.")]
    [SerializeField] protected bool logPackLeaderSearch = false;

    /// <summary>
    /// The lookup is retried every frame, so this limits the not-found message to once per
    /// instance.
    /// </summary>
    private bool _loggedNotFound = false;

    /// <summary>
    /// Find the PackLeader component in the scene(s). Used when packLeader is not assigned.
    /// </summary>
    protected virtual PackLeader FindPackLeader()
    {
        // Passing true includes inactive objects; if nothing is found, the code walks the roots of
        // every loaded scene.
        PackLeader found = FindObjectOfType<PackLeader>(true);
        if (found != null)
        {
            if (logPackLeaderSearch)
                Debug.Log($"[{nameof(Pack)}] Found PackLeader component on {found.gameObject.name}, scene: {found.gameObject.scene.name}");
            return found;
        }

        int sceneCount = SceneManager.sceneCount;
        for (int i = 0; i < sceneCount; i++)
        {
            Scene scene = SceneManager.GetSceneAt(i);
            if (!scene.isLoaded) continue;
            GameObject[] roots = scene.GetRootGameObjects();
            foreach (GameObject root in roots)
            {
                // The first match under the first root of the first loaded scene wins, so with
                // several leaders the choice follows scene and hierarchy order.
                PackLeader[] components = root.GetComponentsInChildren<PackLeader>(true);
                if (components != null && components.Length > 0)
                {
                    if (logPackLeaderSearch)
                        Debug.Log($"[{nameof(Pack)}] Found PackLeader component via scene search on {components[0].gameObject.name}, scene: {scene.name}");
                    return components[0];
                }
            }
        }

        if (logPackLeaderSearch && !_loggedNotFound)
        {
            _loggedNotFound = true;
            Debug.Log($"[{nameof(Pack)}] No GameObject with PackLeader component found. Pack: {name}, Pack scene: {gameObject.scene.name}, loaded scenes: {sceneCount}. Add the PackLeader component to the leader GameObject.");
        }
        return null;
    }

    protected void TryFindAndRegisterLeader()
    {
        // Once a leader is held, no search runs. A destroyed leader compares equal to null in
        // Unity, which makes the search run again.
        if (packLeader != null) return;
        packLeader = FindPackLeader();
        // RegisterPack ignores packs already in its list, so registering again is harmless.
        if (packLeader != null)
            packLeader.RegisterPack(this);
    }

    protected override void Start()
    {
        base.Start();
        TryFindAndRegisterLeader();
    }

    protected override void Update()
    {
        // While no leader exists, this runs a scene-wide search on every frame.
        TryFindAndRegisterLeader();

        // Knockback overrides steering and moves by knockbackVelocity; _velocity is left
        // untouched, so steering resumes from its old value.
        if (knockbackDuration > 0f)
        {
            transform.position += (Vector3)knockbackVelocity * Time.deltaTime;
            knockbackDuration -= Time.deltaTime;
            if (enemyAnimator != null) enemyAnimator.SetMove(false);
            EnsureZ();
            return;
        }

        if (IsStunned || isStopped)
        {
            if (enemyAnimator != null) enemyAnimator.SetMove(false);
            EnsureZ();
            return;
        }

        if (packLeader == null)
        {
            _velocity = Vector3.zero;
            if (enemyAnimator != null) enemyAnimator.SetMove(false);
            EnsureZ();
            return;
        }

        // Outside Gameplay the enemy holds still, but the animator's move flag is left as it was.
        if (CombatManager.instance != null && CombatManager.instance.currentState != CombatManager.GameState.Gameplay)
        {
            EnsureZ();
            return;
        }

        if (enemyAnimator != null) enemyAnimator.SetMove(true);
        CalculateMovement();
        ApplyMovement();
        FlipSprite();
        EnsureZ();
    }

    /// <summary>
    /// Keeps z at −1 on every Update exit path.
    /// </summary>
    private void EnsureZ()
    {
        Vector3 p = transform.position;
        if (p.z != -1f)
        {
            p.z = -1f;
            transform.position = p;
        }
    }

    /// <summary>Movement identical to ExpOrb (maxSpeed, acceleration, slowDown, isValidVelocity). Orbit = centripetal + tangential force.</summary>
    private void CalculateMovement()
    {
        Vector3 leaderPos = packLeader.transform.position;
        Vector3 pos = transform.position;
        Vector3 toPack = pos - leaderPos;
        float currentDist = toPack.magnitude;

        // On the leader's exact position there is no outward direction, so the pack stops instead
        // of dividing by zero.
        if (currentDist < 0.001f)
        {
            _velocity = Vector3.zero;
            return;
        }

        Vector3 radialOut = toPack / currentDist;
        // This projects the pack onto the ring: with the leader at (0,0), the pack at (5,0) and
        // followDistance 2, the follow point is (2,0), giving toTarget (−3,0) and dist 3.
        Vector3 followPoint = leaderPos + radialOut * followDistance;
        Vector3 toTarget = followPoint - pos;
        float dist = toTarget.magnitude;

        if (dist == 0f && Mathf.Abs(orbitSpeed) < 0.001f)
        {
            _velocity = Vector3.zero;
            return;
        }

        // ExpOrb-style: maxVelocity = dir * maxSpeed; scale by dist when close
        Vector3 maxVelocity = dist > 0.001f ? toTarget.normalized : Vector3.zero;
        float speed = maxSpeed;
        // Inside slowDownDistance the speed scales with distance: with maxSpeed 5 and dist 0.5,
        // the speed becomes 2.5.
        if (dist < slowDownDistance)
            speed *= dist;
        Vector3 goalVelocity = maxVelocity * speed;

        // Orbit: tangential component (valid while leader moves — follow point moves with leader)
        if (Mathf.Abs(orbitSpeed) > 0.001f)
        {
            // This rotates radialOut by 90°: radialOut (1,0) gives (0,−1) clockwise and (0,1)
            // counter-clockwise.
            Vector3 tangential = orbitClockwise
                ? new Vector3(radialOut.y, -radialOut.x, 0f)
                : new Vector3(-radialOut.y, radialOut.x, 0f);
            goalVelocity += tangential * orbitSpeed;
        }

        // Only cap when over cap — do not clamp constantly (that makes orbit too slow and unstable)
        float maxSpeedCap = maxSpeed + Mathf.Abs(orbitSpeed);
        if (goalVelocity.sqrMagnitude > maxSpeedCap * maxSpeedCap)
            goalVelocity = goalVelocity.normalized * maxSpeedCap;

        // ExpOrb-style: rate of change = (goal - current) / dt; then velocity += rateOfChange * dt
        Vector3 rateOfChange = Time.deltaTime > 0f ? (goalVelocity - _velocity) / Time.deltaTime : Vector3.zero;
        // This limits the change to acceleration × deltaTime per frame: with acceleration 10 and
        // deltaTime 0.02, at most 0.2 units/s.
        Vector3 forceClamped = Vector3.ClampMagnitude(rateOfChange, acceleration);
        _velocity += forceClamped * Time.deltaTime;
        _velocity = Vector3.ClampMagnitude(_velocity, maxSpeedCap);
    }

    private void ApplyMovement()
    {
        // A NaN component skips this frame's move instead of writing NaN into the position.
        if (float.IsNaN(_velocity.x) || float.IsNaN(_velocity.y) || float.IsNaN(_velocity.z))
            return;
        transform.position += _velocity * Time.deltaTime;
    }

    /// <summary>Sprite faces the pack leader (flip based on leader's x, not move direction).</summary>
    protected override void FlipSprite()
    {
        if (packLeader != null)
        {
            Vector3 leaderPos = packLeader.transform.position;
            // Equal x leaves the scale unchanged, and Abs keeps the scale's size while setting its
            // sign.
            if (leaderPos.x > transform.position.x)
                transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            else if (leaderPos.x < transform.position.x)
                transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        else
        {
            base.FlipSprite();
        }
    }

    /// <summary>Unregister from the pack leader when this pack is destroyed.</summary>
    protected override void OnDestroy()
    {
        // Unregistering keeps the leader's list free of this pack before the base cleanup runs.
        if (packLeader != null)
        {
            packLeader.UnregisterPack(this);
            packLeader = null;
        }
        base.OnDestroy();
    }

    /// <summary>Direction toward the ring around the leader (followDistance), combined with avoidance of other enemies.</summary>
    protected override Vector2 GetMoveDirection()
    {
        if (packLeader == null)
            return Vector2.zero;

        Vector2 pos = transform.position;
        Vector2 leaderPos = packLeader.transform.position;
        Vector2 toPack = pos - leaderPos;
        float currentDist = toPack.magnitude;

        if (currentDist < 0.001f)
            return Vector2.zero;

        Vector2 radialOut = toPack / currentDist;
        Vector2 replicaPos = leaderPos + radialOut * followDistance;

        Vector2 toReplica = (replicaPos - pos).normalized;
        // Avoidance is added only when more than one enemy exists.
        Vector2 avoidance = EnemyMovement.AllEnemies.Count > 1
            ? CalculateAvoidance()
            : Vector2.zero;
        toReplica += avoidance;

        // If avoidance cancels the pull toward the ring, no direction is returned.
        if (toReplica.sqrMagnitude > 0.001f)
            return toReplica.normalized;

        return Vector2.zero;
    }
}
