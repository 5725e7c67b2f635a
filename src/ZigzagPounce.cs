using UnityEngine;

/// <summary>
/// Runs a repeating cycle: zigzag segments, then either a pause or a pounce straight at the player,
/// then a freeze. Every timer counts real frame time.
/// </summary>
public class ZigzagPounce : EnemyMovement
{
    [Header("Zigzag Pounce Settings")]
    [SerializeField] private float zigzagAngle = 45f;      // Angle deviation from player
    [SerializeField] private float segmentDuration = 0.5f; // Time per zigzag segment
    [SerializeField] private float pounceCooldown = 0.3f;  // Time between zigzags
    [SerializeField] private float attackRange = 3f;       // Range to trigger pounce
    [SerializeField] private float pounceDuration = 1f;    // How long to pounce
    [SerializeField] private float pounceFreezeTime = 0.5f;// Freeze time after pounce
    [SerializeField] private float pounceAttackCooldown = 1f;// Cooldown between pounces

    private bool isZiggingLeft = true;
    private float segmentTimer;
    private float cooldownTimer;
    private float pounceTimer;
    private bool isPouncing;

    protected override void Start()
    {
        base.Start();
        segmentTimer = 0f;
        cooldownTimer = 0f;
        pounceTimer = 0f;
    }

    protected override Vector2 GetMoveDirection()
    {
        if (player == null) return Vector2.zero;

        // This is recomputed in each branch below that uses it, so this value only matters for the
        // distance check.
        Vector2 dirToPlayer = ((Vector2)player.position - (Vector2)transform.position).normalized;
        float distanceToPlayer = Vector2.Distance(transform.position, player.position);

        // --- Enemy Avoidance ---
        Vector2 avoidanceForce = (AllEnemies.Count > 1)
            ? CalculateAvoidance()
            : Vector2.zero;

        // Handle pounce cooldown
        if (cooldownTimer > 0f)
        {
            // While the cooldown or freeze is running the enemy stands still and no other timer
            // advances.
            cooldownTimer -= Time.deltaTime;
            return Vector2.zero;
        }

        // Handle currently pouncing
        if (isPouncing)
        {
            pounceTimer += Time.deltaTime;

            if (pounceTimer >= pounceDuration)
            {
                // Pounce finished, start freeze
                isPouncing = false;
                pounceTimer = 0f;
                // The side flips after each pounce as well as after each ordinary segment.
                isZiggingLeft = !isZiggingLeft;
                cooldownTimer = pounceFreezeTime;
                return Vector2.zero;
            }

            // Continue pounce directly toward player with optional avoidance
            dirToPlayer = ((Vector2)player.position - (Vector2)transform.position).normalized;
            dirToPlayer += avoidanceForce;
            return dirToPlayer.normalized;
        }

        // Handle zigzag segment transition
        segmentTimer += Time.deltaTime;

        // Attack range is checked only at the end of a segment. The enemy can get close partway
        // through and still finish the zigzag before it pounces.
        if (segmentTimer >= segmentDuration)
        {
            segmentTimer = 0f;

            if (distanceToPlayer <= attackRange)
            {
                // Start pounce
                isPouncing = true;
                pounceTimer = 0f;
                
            }
            else
            {
                // Switch direction for next segment
                isZiggingLeft = !isZiggingLeft;
                // The pause only starts on the next frame, so this frame still moves on the new
                // side.
                cooldownTimer = pounceCooldown;
            }
        }

        // Zigzag movement
        dirToPlayer = ((Vector2)player.position - (Vector2)transform.position).normalized;
        Vector2 perpendicular = new Vector2(-dirToPlayer.y, dirToPlayer.x);
        Vector2 zigDir = isZiggingLeft ? perpendicular : -perpendicular;
        float angleRad = zigzagAngle * Mathf.Deg2Rad;

        // With 45 degrees, both components are about 0.707, so the path runs diagonally toward the
        // player. At 90 degrees it would only circle.
        Vector2 moveDir = dirToPlayer * Mathf.Cos(angleRad) + zigDir * Mathf.Sin(angleRad);

        // Combine zigzag with avoidance
        moveDir = moveDir.normalized + avoidanceForce;
        // Avoidance is added after normalising, so a strong avoidance push can outweigh the chase
        // direction before the final normalise.
        return moveDir.normalized;
    }
}
