/*
 * Moves a ground enemy in cycles: a timed straight charge toward where the player stood when it
 * began, then a rest pause. Update gives knockback priority, then stun or stop, then runs resting
 * or charging based on two flags. Only PrepareNextCharge and StartResting change those flags, so
 * after Start exactly one of them is true. A charge ends when its timer runs out, when a short
 * wallLayer raycast hits, or when the enemy collides with a wall-layer object. Each frame's step
 * goes through ClampMoveAgainstWalls before ApplyPosition2DWithOptionalRbSync.
 */
using UnityEngine;

public class StraightWalker : EnemyMovement
{
    [Header("Charging Settings")]
    [SerializeField] private float chargeTime = 2f;
    [SerializeField] private float restTime = 1.5f;
    [SerializeField] private LayerMask wallLayer;
    [SerializeField] private float wallCheckDistance = 0.5f;

    private Vector2 chargeDirection;
    private float currentChargeTimer;
    private float currentRestTimer;
    private bool isCharging;
    private bool isResting;

    protected override void Start()
    {
        base.Start();
        
        // Debug wall layer
        if (IsRootGroundEnemy)
        {
            Debug.Log($"Wall Layer Mask: {wallLayer.value}");
            if (wallLayer.value == 0)
            {
                Debug.LogError("Wall Layer not set in inspector!");
            }
        }

        // Wire the clamp filter to the same layer(s) the ray checks use (Inspector set only WallLayer, not ImpassableWallLayers).
        if (IsRootGroundEnemy && impassableWallLayers.value == 0 && wallLayer.value != 0)
        {
            // The copy happens only when impassableWallLayers is unset, so a value set in the
            // Inspector is kept.
            impassableWallLayers = wallLayer;
            RefreshWallClampFilter();
        }

        // Start charging immediately
        PrepareNextCharge();
    }

    protected override void Update()
    {
        // Handle knockback first
        if (knockbackDuration > 0)
        {
            // Even in knockback, don't pass through walls.
            Vector2 fromPos = transform.position;
            // The knockback step is velocity times frame time. The early return freezes the charge
            // and rest timers until knockbackDuration drops to 0 or below.
            Vector2 toPos = fromPos + knockbackVelocity * Time.deltaTime;
            ApplyPosition2DWithOptionalRbSync(ClampMoveAgainstWalls(fromPos, toPos));
            knockbackDuration -= Time.deltaTime;
            enemyAnimator?.SetMove(false);
            return;
        }

        // Stun and stop also pause both timers, because HandleCharging and HandleResting are
        // skipped.
        if (IsStunned || isStopped)
        {
            enemyAnimator?.SetMove(false);
            return;
        }

        if (isResting)
        {
            HandleResting();
        }
        else if (isCharging)
        {
            HandleCharging();
        }

        FlipSprite();

        // Ensure Z position always remains at -1 for proper rendering
        Vector3 currentPos = transform.position;
        // Z is compared exactly, and the position is written only when it differs.
        if (currentPos.z != -1)
        {
            currentPos.z = -1;
            transform.position = currentPos;
        }
    }

    private void PrepareNextCharge()
    {
        // Calculate new charge direction towards player
        chargeDirection = ((Vector2)player.position - (Vector2)transform.position).normalized;
        // The direction is fixed once per charge, so the enemy does not steer toward the player
        // mid-charge. If it sits exactly on the player, normalizing the zero vector gives zero,
        // and only avoidance moves it.
        currentChargeTimer = chargeTime;
        isCharging = true;
        isResting = false;
        enemyAnimator?.SetMove(true);
    }

    private void HandleCharging()
    {
        if (currentChargeTimer > 0)
        {
            bool hitWall = false;

            // Check for wall collision
            if (IsRootGroundEnemy)
            {
                // The ray is wallCheckDistance long from the enemy's pivot. Enemies that are not
                // root ground enemies skip it and, since OnCollisionEnter2D has the same gate,
                // stop only when the timer expires.
                RaycastHit2D hit = Physics2D.Raycast(transform.position, chargeDirection, wallCheckDistance, wallLayer);
                Debug.DrawRay(transform.position, chargeDirection * wallCheckDistance, hit.collider != null ? Color.red : Color.green);

                if (hit.collider != null)
                {
                    Debug.Log($"Hit wall: {hit.collider.name}");
                    hitWall = true;
                }
            }

            if (hitWall)
            {
                // Hit a wall, stop charging and rest
                StartResting();
                return;
            }

            // Get avoidance direction from base class
            Vector2 avoidance = CalculateAvoidance();
            
            // Combine charging direction with avoidance
            Vector2 direction = (chargeDirection + avoidance).normalized;
            
            // Calculate speed with slow effect
            float currentSpeedMultiplier = speedMultiplier * SlowEffect.GetCalculatedSpeedMultiplier(enemy);
            
            Vector2 fromPos = transform.position;
            // Move in calculated direction
            Vector2 toPos = fromPos + direction * (enemy.currentMoveSpeed * currentSpeedMultiplier * Time.deltaTime);
            ApplyPosition2DWithOptionalRbSync(ClampMoveAgainstWalls(fromPos, toPos));

            // The timer drops after the move, so the frame that takes it to 0 or below still
            // moves. StartResting runs on the next frame.
            currentChargeTimer -= Time.deltaTime;
        }
        else
        {
            StartResting();
        }
    }

    private void StartResting()
    {
        isCharging = false;
        isResting = true;
        currentRestTimer = restTime;
        enemyAnimator?.SetMove(false); // Update animation state
    }

    private void HandleResting()
    {
        if (currentRestTimer > 0)
        {
            // The frame that takes the rest timer to 0 or below returns, and the next charge
            // starts on the following frame with a freshly aimed direction.
            currentRestTimer -= Time.deltaTime;
            return;
        }
        PrepareNextCharge();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Backup collision detection in case raycast misses
        if (IsRootGroundEnemy && isCharging && ((1 << collision.gameObject.layer) & wallLayer) != 0)
        {
            StartResting();
        }
    }

    private void OnDrawGizmosSelected()
    {
        if (isCharging)
        {
            // Draw charge direction
            Gizmos.color = Color.red;
            Gizmos.DrawRay(transform.position, chargeDirection * 2f);

            // Draw wall check range
            if (IsRootGroundEnemy)
            {
                Gizmos.color = Color.yellow;
                Gizmos.DrawWireSphere(transform.position, wallCheckDistance);
            }
        }
    }
} 
