/*
 * A summoned wolf run by a state machine of IWolfState objects. It treats the root of the
 * WolfController's hierarchy as its owner: enemies are sought within range and line of sight of
 * that root, and the wolf is teleported back near it if it strays too far. Each frame Update first
 * frees the wolf from walls or water and pulls it back to the owner when needed. It then runs the
 * current state, flips the sprite and retargets on a jittered interval. Movement helpers
 * circle-cast against walls and water, try deflected headings when blocked and cut dashes short of
 * obstacles. ChangeState never interrupts an attack in progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Random = UnityEngine.Random;

public class WolfBehaviour : MeleeWeaponBehaviour
{
    /// <summary>
    /// Public, but Start overwrites it with the Animator on this GameObject.
    /// </summary>
    public Animator animator;
    private IWolfState currentState;
    public Transform FollowLeaderObject;
    private SpriteRenderer spriteRenderer;
    /// <summary>
    /// Set by ChangeState from a Stalk or Attack state and cleared for any other state; Update uses
    /// it to side-step obstacles.
    /// </summary>
    public Transform target;
    private Collider2D wolfCollider;
    public float moveSpeed = 5f;
    public float maxDistance = 15f;
    public float minDistance = 1f;
    public float optimalDistance = 5f;
    public float pounceSpeed = 15f;
    public float pounceTime = 5f;
    public float pounceRange = 3f;
    /// <summary>
    /// Dead band around stopDistance in Move; for example, stopDistance 1 with tolerance 0.5 stops
    /// an approach at 1.5.
    /// </summary>
    public float tolerance = 0.5f;
    public float attackCooldown = 2f;
    /// <summary>
    /// How far ahead CanMove and FindAlternativeDirection probe for walls and water.
    /// </summary>
    public float raycastDistance = 1f;
    public float wallAvoidanceAngle = 45f;
    [Tooltip("Stop pounce / probes this far before wall or water surface so the sprite does not overlap.")]
    public float obstacleSurfacePadding = 0.12f;
    private WolfController wolfController;

    /// <summary>
    /// Negative infinity lets the first CanAttack pass at once.
    /// </summary>
    private float lastAttackTime = float.NegativeInfinity;
    public float baseRetargetingInterval = 0.1f;
    public float randomIntervalRange = 0.5f;
    /// <summary>
    /// Rerolled after every retarget check, so each wolf's timing drifts irregularly.
    /// </summary>
    private float individualRetargetingInterval;
    private float lastRetargetTime;
    private float lastStateChangeTime = float.NegativeInfinity;
    public float maxDistanceFromOwner = 20f;
    public float soundCooldown = 5f;
    /// <summary>
    /// Starts at negative infinity so the first attack always plays its sound.
    /// </summary>
    private float lastSoundPlayTime = float.NegativeInfinity;

    protected override void Start()
    {
        wolfCollider = GetComponent<Collider2D>();

        spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer == null)
        {
            Debug.LogError("SpriteRenderer component not found on the GameObject.");
        }
        animator = GetComponent<Animator>();
        if (animator == null)
        {
            Debug.LogError("No Animator component found on the GameObject.");
        }

        wolfController = FindObjectOfType<WolfController>();

        if (wolfController == null)
        {
            Debug.LogError("WolfController not found in the scene!");
        }
        else
        {
            // Climbs to the top-most parent, so the owner is the root of the controller's
            // hierarchy, not the controller itself.
            Transform oldest = wolfController.transform;
            while (oldest.parent != null)
            {
                oldest = oldest.parent;
            }

            if (oldest != null)
            {
                FollowLeaderObject = oldest;
            }
            else
            {
                Debug.LogError("Root object of WolfController not found!");
            }
        }

        currentState = new StationaryState();
        currentState.EnterState(this);
        individualRetargetingInterval = baseRetargetingInterval + Random.Range(0f, randomIntervalRange);
        // Backdating the last retarget by a random fraction of the interval makes the first
        // retarget check happen sooner, at a random moment.
        lastRetargetTime = Time.time - Random.Range(0f, individualRetargetingInterval);
        
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, isLooping: false);
        }
    }

    private void Update()
    {

        // Unity's overloaded == reports a destroyed object as null, so a destroyed wolf does
        // nothing here.
        if (this == null)
        {
            return;
        }
        // Both rescue checks run before the state update, so the state acts from a legal position.
        // The owner check may also switch the wolf to StationaryState.
        CheckAndTeleportIfStuck();
        CheckAndTeleportIfTooFarFromOwner();
        if (currentState != null)
            currentState.UpdateState(this);
        CheckDirectionToFlip();
        ConsiderRetargeting();
        
        // While stalking or attacking, if the straight line to the target is blocked, the wolf is
        // also nudged along a deflected heading; if nothing is open, no extra move happens.
        if (currentState is StalkState or AttackState)
        {
            if (target != null)
            {
                Vector2 moveDirection = (target.position - transform.position).normalized;
                if (!CanMove(moveDirection))
                {
                    Vector2 alternativeDir = FindAlternativeDirection(moveDirection);
                    if (alternativeDir != Vector2.zero)
                    {
                        transform.position += (Vector3)alternativeDir * GetScaledMoveSpeed() * Time.deltaTime;
                    }
                }
            }
        }
        

        
    }
    /// <summary>
    /// Runs at most once per individual interval, never in CooldownState, and skips about a quarter
    /// of due checks at random. After each check the interval is rerolled, for example to 0.1 plus
    /// a value from 0 to 0.75.
    /// </summary>
    private void ConsiderRetargeting()
    {
        if (currentState is CooldownState)
            return;

        if (Time.time - lastRetargetTime < individualRetargetingInterval)
            return;

        lastRetargetTime = Time.time;
        individualRetargetingInterval = baseRetargetingInterval + Random.Range(0f, randomIntervalRange * 1.5f);

        if (Random.value < 0.25f)
            return;

        DetectEnemy();
    }

    /// <summary>Layers that block line of sight and movement (water + walls).</summary>
    private static int GetLineOfSightBlockingMask()
    {
        return LayerMask.GetMask("Wall", "Water");
    }

    private static int GetMovementObstructionMask()
    {
        return GetLineOfSightBlockingMask();
    }

    /// <summary>
    /// Uses the larger half-extent of the collider's bounds, clamped to 0.08–0.45; for example,
    /// extents (0.3, 0.5) give 0.45, and with no collider the radius is 0.12.
    /// </summary>
    private float GetObstacleProbeRadius()
    {
        if (wolfCollider == null)
            return 0.12f;
        return Mathf.Clamp(Mathf.Max(wolfCollider.bounds.extents.x, wolfCollider.bounds.extents.y), 0.08f, 0.45f);
    }

    /// <summary>
    /// A circle sweep rather than a ray, so gaps narrower than the probe circle count as blocked.
    /// </summary>
    private bool IsDirectionBlocked(Vector2 direction, float distance)
    {
        int mask = GetMovementObstructionMask();
        float probe = GetObstacleProbeRadius();
        return Physics2D.CircleCast(transform.position, probe, direction, distance, mask).collider != null;
    }

    /// <summary>Shortened ray so long dashes/steps stop at the wall instead of overlapping the sprite.</summary>
    public float GetClampedDistanceAlongRay(Vector2 origin, Vector2 direction, float intendedDistance)
    {
        // Example: an intended distance of 5 with a hit at 2 and padding 0.12 gives 1.88; a hit
        // closer than the padding gives 0.
        if (intendedDistance <= 0f)
            return 0f;
        direction = direction.normalized;
        int mask = GetMovementObstructionMask();
        float probe = GetObstacleProbeRadius();
        RaycastHit2D hit = Physics2D.CircleCast(origin, probe, direction, intendedDistance, mask);
        if (hit.collider == null)
            return intendedDistance;
        return Mathf.Max(0f, hit.distance - obstacleSurfacePadding);
    }

    /// <summary>
    /// Range and line of sight are measured from the owner, not from the wolf. Cached enemies
    /// within weaponData.Range are kept, and only those with no wall or water between them and the
    /// owner count as visible. One visible enemy is chosen uniformly at random, not by distance,
    /// and the wolf starts stalking it. If none is visible the wolf returns to StationaryState,
    /// even if it was stalking.
    /// </summary>
    private void DetectEnemy()
    {
        if (wolfController == null || FollowLeaderObject == null)
        {
            return;
        }

        float detectionRadius = weaponData.Range;

        List<GameObject> enemies = wolfController.GetAllEnemies();

        List<GameObject> enemiesOverDetectionRange = new List<GameObject>();
        foreach (var enemy in enemies)
        {
            if (enemy == null)
                continue;
            if (Vector2.Distance(FollowLeaderObject.position, enemy.transform.position) <= detectionRadius)
                enemiesOverDetectionRange.Add(enemy);
        }

        List<Transform> enemiesInLOS = new List<Transform>();
        int mask = GetLineOfSightBlockingMask();

        foreach (var enemy in enemiesOverDetectionRange)
        {
            if (enemy == null)
                continue;

            Vector2 directionToEnemy = (enemy.transform.position - FollowLeaderObject.position).normalized;
            float distanceToEnemy = Vector2.Distance(FollowLeaderObject.position, enemy.transform.position);

            RaycastHit2D hit = Physics2D.Raycast(
                FollowLeaderObject.position,
                directionToEnemy,
                distanceToEnemy,
                mask
            );

            if (hit.collider == null)
            {
                enemiesInLOS.Add(enemy.transform);
            }
        }

        if (currentState is CooldownState)
            return;

        if (enemiesInLOS.Count > 0)
        {
            // If the last state change was less than a random 0–0.15 seconds ago, the switch is
            // dropped until a later check; the fall back to StationaryState has no such wait.
            float delay = Random.Range(0f, 0.15f);
            if (Time.time - lastStateChangeTime < delay)
                return;

            int randomIndex = Random.Range(0, enemiesInLOS.Count);
            Transform closestEnemy = enemiesInLOS[randomIndex];
            ChangeState(new StalkState(closestEnemy));
        }
        else
        {

            ChangeState(new StationaryState());
        }
    }
    
    /// <summary>
    /// Applies the same owner-based range and sight filter as DetectEnemy but changes no state. It
    /// returns an empty list when the controller or owner is missing.
    /// </summary>
    public List<Transform> DetectEnemiesForStationary()
    {
        List<Transform> enemiesInLOS = new List<Transform>();

        if (wolfController == null || FollowLeaderObject == null)
        {
            return enemiesInLOS;
        }

        float detectionRadius = weaponData.Range;
        List<GameObject> enemies = wolfController.GetAllEnemies();
        List<GameObject> enemiesOverDetectionRange = new List<GameObject>();
        foreach (var enemy in enemies)
        {
            if (enemy == null)
                continue;
            if (Vector2.Distance(FollowLeaderObject.position, enemy.transform.position) <= detectionRadius)
                enemiesOverDetectionRange.Add(enemy);
        }

        int mask = GetLineOfSightBlockingMask();

        foreach (var enemy in enemiesOverDetectionRange)
        {
            if (enemy == null)
                continue;

            Vector2 directionToEnemy = (enemy.transform.position - FollowLeaderObject.position).normalized;
            float distanceToEnemy = Vector2.Distance(FollowLeaderObject.position, enemy.transform.position);

            RaycastHit2D hit = Physics2D.Raycast(
                FollowLeaderObject.position,
                directionToEnemy,
                distanceToEnemy,
                mask
            );

            if (hit.collider == null)
            {
                enemiesInLOS.Add(enemy.transform);
            }
        }

        return enemiesInLOS;
    }
    
    /// <summary>
    /// Example: attackCooldown 2 with CurrentCooldownSpeed 1.25 gives 1.6 seconds;
    /// GetScaledAttackCooldown uses the same formula.
    /// </summary>
    public float CalculateActualCooldown()
    {
        return attackCooldown / BaseStats.instance.CurrentCooldownSpeed; // Adjust cooldown based on speed
    }

    public float GetScaledMoveSpeed()
    {
        // The cooldown speed stat also scales movement; for example, moveSpeed 5 with a stat of
        // 1.25 gives 6.25.
        return moveSpeed * BaseStats.instance.CurrentCooldownSpeed;
    }

    public float GetScaledPounceSpeed()
    {
        return pounceSpeed * BaseStats.instance.CurrentCooldownSpeed;
    }

    public float GetScaledPounceTime()
    {
        // Pounce duration shrinks as the stat grows, while GetScaledPounceSpeed grows with it.
        return pounceTime / BaseStats.instance.CurrentCooldownSpeed;
    }

    public float GetScaledAttackCooldown()
    {
        return attackCooldown / BaseStats.instance.CurrentCooldownSpeed;
    }

    public bool CanAttack()
    {
        float actualCooldown = CalculateActualCooldown();
        return Time.time - lastAttackTime >= actualCooldown;
    }

    public void ResetAttackTimer()
    {
        lastAttackTime = Time.time;
    }
    
    /// <summary>
    /// The change is ignored while an AttackState reports IsAttacking. Otherwise the old state
    /// exits, the new one enters, the change time is stamped and target is taken from the new
    /// state. A pursuing state with a null target falls back to StationaryState through one
    /// recursive call, which ends because StationaryState is excluded from the check.
    /// </summary>
    public void ChangeState(IWolfState newState)
    {
        // prevent interrupting an ongoing attack
        if (currentState is AttackState attackState && attackState.IsAttacking)
        {
            Debug.Log("Attempt to change state ignored: Attack in progress");
            return;
        }

        string currentStateName = currentState != null ? currentState.GetType().Name : "None";
        string newStateName = newState.GetType().Name;

        if (currentState != null)
            currentState.ExitState(this);

        currentState = newState;

        currentState.EnterState(this);
        lastStateChangeTime = Time.time;

        Debug.Log($"State changed: {currentStateName} -> {newStateName}");

        // update target only for state that pursues enemies
        if (newState is StalkState stalkState)
        {
            target = stalkState.GetTarget();
        }
        else if (newState is AttackState attackStateNew)
        {
            target = attackStateNew.GetTarget();
    
            // The sound is throttled to once every soundCooldown seconds; the guard checks
            // weaponSound but the call plays onHitSound.
            if (Time.time - lastSoundPlayTime >= soundCooldown)
            {
                if (weaponSound != null)
                {
                    SoundManager.Instance.PlaySound(onHitSound, AudioEnums.SoundCategory.SFX, volume: 0.8f);
                    lastSoundPlayTime = Time.time;
                }
            }
            else
            {
                Debug.Log("Attack sound on cooldown. Skipping sound play.");
            }
        }
        else
        {
            target = null;
        }

        {
            if (target == null && !(newState is StationaryState) && !(newState is CooldownState))
            {
                ChangeState(new StationaryState());
            }
        }

    }

    /// <summary>
    /// Returns the Coroutine handle, which can be passed to StopCoroutine.
    /// </summary>
    public Coroutine MoveTowardsTarget(Transform target, float stopDistance)
    {
        return StartCoroutine(Move(target, stopDistance, true));
    }

    public Coroutine MoveAwayFromTarget(Transform target, float stopDistance)
    {
        return StartCoroutine(Move(target, stopDistance, false)); 
    }

    /// <summary>
    /// An approach stops within stopDistance + tolerance, and a retreat stops beyond stopDistance −
    /// tolerance; for example, stop 5 with tolerance 0.5 halts at 5.5 or 4.5. Each frame it tries
    /// the direct heading, then a deflected one, and ends early when no heading is open. The Move
    /// animator bool stays set for the whole run.
    /// </summary>
    private IEnumerator Move(Transform target, float stopDistance, bool towards)
    {
        animator.SetBool("Move", true);

        while (towards ? 
               Vector3.Distance(transform.position, target.position) > stopDistance + tolerance :
               Vector3.Distance(transform.position, target.position) < stopDistance - tolerance)
        {
            Vector3 direction = towards ? 
                (target.position - transform.position).normalized : 
                (transform.position - target.position).normalized;

            // The Vector3 heading converts implicitly to Vector2, dropping z, for the probe.
            if (!CanMove(direction))
            {
                Vector2 alternativeDir = FindAlternativeDirection(direction);

                if (alternativeDir != Vector2.zero)
                {
                    direction = alternativeDir;
                }
                else
                {
                    Debug.Log("Wolf is trapped!");
                    break;
                }
            }
            // Apply movement
            if (direction != Vector3.zero)
                transform.position += direction * GetScaledMoveSpeed() * Time.deltaTime;
            else
            {
                Debug.Log("Wolf is trapped!");
                break;
            }
                
            yield return null;
        }

        animator.SetBool("Move", false);
    }
    public bool CanMove(Vector2 direction)
    {
        return !IsDirectionBlocked(direction, raycastDistance * 1.0f);
    }

    /// <summary>
    /// Candidates are tried in order ±wallAvoidanceAngle, then ±90, counterclockwise first; with 45
    /// the order is 45, −45, 90, −90. Vector2.zero means every candidate is blocked, which callers
    /// treat as trapped.
    /// </summary>
    public Vector2 FindAlternativeDirection(Vector2 originalDirection)
    {
        float[] angles = { wallAvoidanceAngle, -wallAvoidanceAngle, 90, -90 };

        foreach (float angle in angles)
        {
            Vector2 testDirection = Quaternion.Euler(0, 0, angle) * originalDirection;

            if (!IsDirectionBlocked(testDirection, raycastDistance))
            {
                return testDirection;
            }
        }
        return Vector2.zero;
    }

    
    /// <summary>
    /// Faces the owner while stationary and the stalk target while stalking; in other states the
    /// current flip is kept. flipX is set when the reference is to the wolf's left.
    /// </summary>
    private void CheckDirectionToFlip()
    {
        Transform target = null;

        if (currentState is StationaryState && FollowLeaderObject != null)
            target = FollowLeaderObject;
        else if (currentState is StalkState)
            target = ((StalkState)currentState).GetTarget();
        
        if (target != null && spriteRenderer != null)
        {
            bool shouldFlip = target.position.x < transform.position.x;
            spriteRenderer.flipX = shouldFlip;
        }
    }


    
    public string GetCurrentStateName()
    {
        if (currentState == null)
            return "No State";
        
        return currentState.GetType().Name;
    }
    public float GetLastStateChangeTime()
    {
        return lastStateChangeTime;
    }

    private void CheckAndTeleportIfStuck()
    {
        int blockMask = GetMovementObstructionMask();
        // Only the wolf's pivot point is tested against walls and water, not its whole collider.
        if (Physics2D.OverlapPoint(transform.position, blockMask))
        {
            Vector2 newPosition = FindNearestNonWallPosition();
            if (newPosition != Vector2.zero)
            {
                // Assigning a Vector2 to position sets z to 0.
                transform.position = newPosition;
                Debug.Log($"Wolf teleported out of wall to: {newPosition}");
            }
            else
            {
                Debug.LogWarning("Could not find a safe position to teleport the wolf!");
            }
        }
    }

    /// <summary>
    /// Tests rings of 8 points, 45 degrees apart, starting at radius 0.1 and growing by 0.1 up to
    /// 10, and returns the first free point. The nearest ring wins, and within a ring the point to
    /// the right is tested first. Vector2.zero signals failure.
    /// </summary>
    private Vector2 FindNearestNonWallPosition()
    {
        int blockMask = GetMovementObstructionMask();
        float searchRadius = 0.1f;
        float maxSearchRadius = 10f;
        int searchAttempts = 8;

        while (searchRadius <= maxSearchRadius)
        {
            for (int i = 0; i < searchAttempts; i++)
            {
                float angle = i * (360f / searchAttempts);
                Vector2 offset = Quaternion.Euler(0, 0, angle) * Vector2.right * searchRadius;
                Vector2 testPosition = (Vector2)transform.position + offset;

                if (!Physics2D.OverlapPoint(testPosition, blockMask))
                {
                    return testPosition;
                }
            }
            searchRadius += 0.1f;
        }

        return Vector2.zero;
    }
    
    /// <summary>
    /// Beyond maxDistanceFromOwner from the owner, the wolf is placed back near it and switched to
    /// StationaryState, which ChangeState still refuses during an active attack.
    /// </summary>
    private void CheckAndTeleportIfTooFarFromOwner()
    {
        if (FollowLeaderObject != null && Vector3.Distance(transform.position, FollowLeaderObject.position) > maxDistanceFromOwner)
        {
            Vector3 safePosition = FindSafePositionNearOwner();
            transform.position = safePosition;
            Debug.Log($"Wolf teleported back to owner at: {safePosition}");
            
            ChangeState(new StationaryState());
        }
    }

    /// <summary>
    /// Tries up to 10 random points in a disc around the owner whose radius grows 1, 1.5, … 5.5,
    /// and takes the first not inside a wall or water. If all fail, it uses the owner's own
    /// position.
    /// </summary>
    private Vector3 FindSafePositionNearOwner()
    {
        int blockMask = GetMovementObstructionMask();
        float maxTeleportRadius = 1f;
        int attempts = 10;

        for (int i = 0; i < attempts; i++)
        {
            Vector2 randomOffset = Random.insideUnitCircle * maxTeleportRadius;
            Vector3 candidatePosition = FollowLeaderObject.position + new Vector3(randomOffset.x, randomOffset.y, 0);

            if (!Physics2D.OverlapPoint(candidatePosition, blockMask))
            {
                return candidatePosition;
            }
            maxTeleportRadius += 0.5f;
        }
        return FollowLeaderObject.position;
    }
    
}
