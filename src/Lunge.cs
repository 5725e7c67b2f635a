using UnityEngine;
using System.Collections;

public class Lunge : EnemyMovement
{
    public float detectionRange = 8f;
    public float chargeSpeed = 10f;
    public float chargeHoldTime = 1f;
    public float chargeDuration = 2f;
    public float chargeCooldown = 3f;
    private bool isCharging = false;
    private float chargeCooldownTimer;

    protected override void Start()
    {
        base.Start(); // Call base class start
        if (animator == null)
        {
            Debug.LogError("Animator component not found on " + gameObject.name);
        }
    }

    protected override void Update()
    {
        // Knockback is applied before the stun and stop checks, so a stunned or stopped enemy can
        // still be pushed.
        if (knockbackDuration > 0f)
        {
            transform.position += (Vector3)knockbackVelocity * Time.deltaTime;
            knockbackDuration -= Time.deltaTime;
            enemyAnimator.SetMove(false); // Stop animation when knocked back
        }

        // Wall contact stun: freeze and skip all movement/charge logic
        if (IsStunned)
        {
            enemyAnimator.SetMove(false);
            return;
        }

        // Check if the enemy is stopped, if so, don't proceed with movement or charging
        if (isStopped)
        {
            enemyAnimator.SetMove(false); // Stop animations when stopped
            return; // Skip the rest of the method (no movement, no charging)
        }

        // Continue normal movement and charging logic if not stopped and not stunned
        enemyAnimator.SetMove(true); // Ensure movement animation is active
        Vector2 direction = GetMoveDirection();
        // Normal chasing runs every frame, but GetMoveDirection returns zero while charging, so
        // the charge coroutine alone moves it then.
        transform.position = Vector2.MoveTowards(transform.position, 
                                               (Vector2)transform.position + direction, 
                                               enemy.currentMoveSpeed * speedMultiplier * Time.deltaTime);

        if (knockbackDuration <= 0f)
        {
            // Regular movement and charging logic
            chargeCooldownTimer -= Time.deltaTime;

            // The cooldown only ticks outside knockback, so being knocked back delays the next
            // charge.
            if (!isCharging && chargeCooldownTimer <= 0 && Vector2.Distance(transform.position, player.position) <= detectionRange)
            {
                StartCoroutine(ChargeTowardsPlayer());
            }
        }

        if(!isCharging)
        {
            FlipSprite();
        }

        // Ensure that the enemy's z position remains constant
        Vector3 currentPosition = transform.position;
        // Pinned to z = -1 every frame; the charge and knockback moves change only x and y.
        if (currentPosition.z != -1f)
        {
            currentPosition.z = -1f; // Set to a fixed z position (e.g., -1)
            transform.position = currentPosition; // Apply the fixed z position
        }
    }

    private IEnumerator ChargeTowardsPlayer()
    {
        isCharging = true;

        // Show charge preparation animation
        if (animator != null)
        {
            animator.SetBool("isCharging", true);
        }

        // Wait for the hold time
        yield return new WaitForSeconds(chargeHoldTime);

        // Stop the charge preparation animation and start horizontal movement animation
        if (animator != null)
        {
            animator.SetBool("isCharging", false);
            animator.SetBool("isAttacking", true); // Start horizontal movement animation
        }
        

        // Calculate the charge direction towards the player
        Vector3 directionToPlayer = (player.position - transform.position).normalized;

        // Flip sprite based on charge direction
        if (player.position.x > transform.position.x)
        {
            // Charging to the right, ensure sprite faces right
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        else if (player.position.x < transform.position.x)
        {
            // Charging to the left, ensure sprite faces left
            transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }

        float elapsedTime = 0f;

        // Charging state - move in charge duration
        while (elapsedTime < chargeDuration)
        {
            // Ensure the enemy is still valid (not destroyed)
            if (this == null)
                yield break;

            // Gradually decrease speed over the charge duration
            float speedFactor = Mathf.Lerp(chargeSpeed, 0f, elapsedTime / chargeDuration);
            transform.position += directionToPlayer * speedFactor * Time.deltaTime; // Move the enemy towards the player
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // After charging, stop movement and reset
        isCharging = false;
        
        // Stop horizontal movement and reset animations
        if (animator != null)
        {
            animator.SetBool("isAttacking", false);
        }

        // Start the cooldown
        chargeCooldownTimer = chargeCooldown;
    }

    protected override Vector2 GetMoveDirection()
    {
        // Don't move while charging
        if (isCharging)
        {
            return Vector2.zero;
        }

        // Otherwise, move towards player normally
        return base.GetMoveDirection();
    }
}
