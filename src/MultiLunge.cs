using UnityEngine;
using System.Collections;

/// <summary>
/// Chases faster the longer it stays in range, then performs attackNumber lunges in a row before
/// cooling down.
/// </summary>
public class MultiLunge : EnemyMovement
{
    [Header("Charge Attack Settings")]
    public int attackNumber = 1;            // Number of charges before switching to regular movement
    public float detectionRange = 8f;       // Range within which charging is enabled
    public float chargeSpeed = 10f;         // Speed during charge attack
    public float chargeHoldTime = 1f;       // Time the enemy stays in span position before lunging
    public float chargeDuration = 2f;       // Duration of the charge-down animation
    public float chargeCooldown = 3f;       // Cooldown between charge attacks

    [Header("Speed Ramping Settings")]
    public float maxSpeedMultiplier = 2.5f; // Maximum multiplier for enemy speed
    public float speedRampRate = 0.5f;      // Rate at which the enemy speeds up
    private float currentSpeedRamp = 1f;    // Current speed multiplier based on charges

    private int currentAttackCount = 0;     // Tracks consecutive attacks
    private bool isCharging = false;        // True when lunging toward the player
    private float chargeCooldownTimer = 0f; // Cooldown timer

    protected override void Start()
    {
        base.Start();
        if (animator == null)
        {
            Debug.LogError("Animator component not found on " + gameObject.name);
        }
    }

    protected override void Update()
    {
        // Handle knockback recoil
        if (knockbackDuration > 0)
        {
            // Knockback movement runs on top of the normal chase below; it does not replace it.
            transform.position += (Vector3)knockbackVelocity * Time.deltaTime;
            knockbackDuration -= Time.deltaTime;

            // Force idle animation during recoil
            enemyAnimator.SetMove(false);
            currentSpeedRamp = 1f; // Reset speed ramping during knockback
        }

        // If stunned or stopped, ensure idle animation is played
        if (IsStunned || isStopped)
        {
            enemyAnimator.SetMove(false);
            currentSpeedRamp = 1f; // Reset speed ramping while stopped or stunned
            return;
        }

        // Default: enemy should show move animation during normal pursuit
        enemyAnimator.SetMove(true);
        
        // Speed ramping: Increase speed over time while chasing the player
        if (!isCharging && Vector2.Distance(transform.position, player.position) <= detectionRange)
        {
            // Gradually increase speed ramping up to maxSpeedMultiplier
            currentSpeedRamp = Mathf.Min(currentSpeedRamp + (speedRampRate * Time.deltaTime), maxSpeedMultiplier);
        }
        else
        {
            // Reset speed ramping when not chasing or attacking
            currentSpeedRamp = 1f;
        }

        // Normal movement toward player
        Vector2 moveDirection = GetMoveDirection();
        float adjustedSpeedMultiplier = speedMultiplier * currentSpeedRamp; // Apply ramping to speed multiplier
        // Moving toward position plus a unit direction means each step is just speed times
        // deltaTime, because the target is never reached.
        if (!isCharging)
            transform.position = Vector2.MoveTowards(transform.position, (Vector2)transform.position + moveDirection, enemy.currentMoveSpeed * adjustedSpeedMultiplier * Time.deltaTime);

        // Only allow charge attacks if knockback is over
        if (knockbackDuration <= 0)
        {
            // The cooldown only runs down while there is no knockback, so being knocked back
            // delays the next charge.
            chargeCooldownTimer -= Time.deltaTime;
            if (!isCharging && chargeCooldownTimer <= 0 &&
                Vector2.Distance(transform.position, player.position) <= detectionRange)
            {
                // isCharging is set inside the coroutine before its first yield, which blocks a
                // second start in the next frame.
                StartCoroutine(ChargeTowardsPlayer(true)); // First charge starts with delay
            }
        }

        // Flip sprite to face movement direction if not charging
        if (!isCharging)
        {
            FlipSprite();
        }

        // Z-position check at the end to ensure consistency
        Vector3 pos = transform.position;
        // Depth is forced to -1 every frame so the chase and lunge can never drift it.
        if (pos.z != -1f)
        {
            pos.z = -1f;
            transform.position = pos;
        }
    }

    /// <summary>
    /// The isFirstCharge argument has no effect here; every charge, including follow-ups, waits
    /// chargeHoldTime.
    /// </summary>
    private IEnumerator ChargeTowardsPlayer(bool isFirstCharge = true)
    {
        // Reset ramping speed when charging
        currentSpeedRamp = 1f;

        isCharging = true;

        // Set the Charge Animation
        if (animator != null)
        {
            animator.SetBool("isCharging", true);
            animator.SetBool("isAttacking", false); // Ensure attack is off during charge
        }

        // Hold the charge posture for a moment
        yield return new WaitForSeconds(chargeHoldTime);

        // Switch to attack animation
        if (animator != null)
        {
            animator.SetBool("isCharging", false);
            animator.SetBool("isAttacking", true);
        }

        // Lock in the player's position once (no continuous tracking)
        Vector3 directionToPlayer = (player.position - transform.position).normalized;
        // Still face the player initially
        if (player.position.x > transform.position.x)
        {
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        else if (player.position.x < transform.position.x)
        {
            transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }

        // Continue charging toward the LOCKED position (doesn't update with player movement)
        float elapsedTime = 0f;
        while (elapsedTime < chargeDuration)
        {
            // Check if the object has been destroyed
            if (this == null)
            {
                yield break;
            }

            // Move toward the locked position (no tracking updates)
            float currentSpeed = Mathf.Lerp(chargeSpeed, 0, elapsedTime / chargeDuration);
            transform.position += directionToPlayer * currentSpeed * Time.deltaTime;

            elapsedTime += Time.deltaTime;
            yield return null; // Wait until next frame
        }

        // Completed a charge: Increment charge count
        currentAttackCount++;

        // Check if there are remaining charges
        if (currentAttackCount < attackNumber)
        {
            // Still charging: Reset animations for a smoother transition to the next charge
            if (animator != null)
            {
                animator.SetBool("isAttacking", false); // Temporarily disable attack animation
                animator.SetBool("isCharging", true);  // Keep charge animation active
            }

            // Set back to attack animation for the next charge
            if (animator != null)
            {
                animator.SetBool("isCharging", false);
                animator.SetBool("isAttacking", true);
            }

            // Perform next charge without a delay
            StartCoroutine(ChargeTowardsPlayer(false));
        }
        else
        {
            // All charges completed, return to regular movement
            isCharging = false;
            // Resetting the count here lets the next chain after the cooldown perform all
            // attackNumber charges again.
            currentAttackCount = 0;

            // Ensure Attack/Idle animation is applied correctly
            if (animator != null)
            {
                animator.SetBool("isAttacking", false);  // Stop attack animation
                animator.SetBool("isCharging", false);  // Reset charge animation
            }

            // Start cooldown for the next charge attack
            chargeCooldownTimer = chargeCooldown;

            // Stop all movement for 2 seconds after the last charge
            StopAllMovement(2f);
        }
    }
}
