/*
 * Enemy that walks with the base movement and charges in a straight line when the player is within
 * detectionRange and its cooldown has run out. Update either plays out knockback or steps along
 * the base direction, then ticks the cooldown and may start the ChargeTowardsPlayer coroutine. The
 * coroutine sets isCharging, which makes GetMoveDirection return zero and stops FlipSprite. From
 * then on only the coroutine moves the enemy, until the charge ends and the cooldown restarts.
 */
using UnityEngine;
using System.Collections;

public class Charger : EnemyMovement
{
    public float detectionRange = 8f;
    public float chargeSpeed = 10f;
    public float chargeHoldTime = 1f;
    public float chargeDuration = 2f;
    public float chargeCooldown = 3f;

    
    public GameObject normalChargeEffect;
    
    private bool isCharging = false;
    /// <summary>
    /// Starts at zero, so the first charge can begin as soon as the player is in range.
    /// </summary>
    private float chargeCooldownTimer = 0f;

    protected override void Start()
    {
        base.Start();
        if (animator == null)
        {
            Debug.LogError("Animator component not found on " + gameObject.name);
        }

        if (normalChargeEffect == null)
        {
            Debug.LogError("Charge effect not assigned on " + gameObject.name);
        }
    }

    protected override void Update()
    {
        if (knockbackDuration > 0f)
        {
            Vector2 currentPosition = transform.position;
            Vector2 nextPosition = currentPosition + knockbackVelocity * Time.deltaTime;
            // Knockback moves the enemy by knockbackVelocity each frame, clamped against walls,
            // until knockbackDuration runs out.
            ApplyPosition2DWithOptionalRbSync(ClampMoveAgainstWalls(currentPosition, nextPosition));
            knockbackDuration -= Time.deltaTime;
            enemyAnimator?.SetMove(false);
        }
        else
        {
            enemyAnimator?.SetMove(true);
            Vector2 direction = GetMoveDirection();
            Vector2 currentPosition = transform.position;
            float stepSpeed = enemy.currentMoveSpeed * speedMultiplier * Time.deltaTime;
            // MoveTowards caps the step at stepSpeed, so a unit direction moves at most
            // currentMoveSpeed times speedMultiplier units per second; during a charge the
            // direction is zero and this step stays in place.
            Vector2 targetPosition = Vector2.MoveTowards(currentPosition, currentPosition + direction, stepSpeed);
            ApplyPosition2DWithOptionalRbSync(ClampMoveAgainstWalls(currentPosition, targetPosition));

            // Only charge if not being knocked back
            if (knockbackDuration <= 0f)
            {
                chargeCooldownTimer -= Time.deltaTime;
                if (!isCharging && chargeCooldownTimer <= 0f && Vector2.Distance(transform.position, player.position) <= detectionRange)
                {
                    StartCoroutine(ChargeTowardsPlayer());
                }
            }
            
            if (!isCharging)
            {
                FlipSprite();
            }
        }
        Vector3 position = transform.position;
        // Every frame z is pinned at -1, including after knockback and charge moves.
        if (position.z != -1)
        {
            position.z = -1;
            transform.position = position;
        }
    }
    
    private IEnumerator ChargeTowardsPlayer()
    {
        isCharging = true;
        if (animator != null)
        {
            animator.SetBool("isCharging", true);
        }
        if (normalChargeEffect != null)
        {
            normalChargeEffect.SetActive(true);
        }
        
        // The enemy stands still for chargeHoldTime with the effect shown before it moves.
        yield return new WaitForSeconds(chargeHoldTime); // Hold before charging

        // Calculate direction to player once before charging
        Vector3 directionToPlayer = (player.position - transform.position).normalized;
        
        // Orient sprite based on player's position
		if (player.position.x > transform.position.x)
		{
			// Facing is set by the sign of localScale.x; when both x positions are equal the scale
			// is left as it is.
			transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
		}
		else if (player.position.x < transform.position.x)
		{
			transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
		}

        float elapsedTime = 0f;

        while (elapsedTime < chargeDuration)
        {
            // Check if charger was destroyed
            if (this == null)
                yield break;

            Vector2 currentPos = transform.position;
            Vector2 chargeTarget = currentPos + (Vector2)directionToPlayer * (chargeSpeed * Time.deltaTime);
            ApplyPosition2DWithOptionalRbSync(ClampMoveAgainstWalls(currentPos, chargeTarget));
            elapsedTime += Time.deltaTime;
            yield return null; // Wait for the next frame
        }

        isCharging = false;
        if (animator != null)
        {
            animator.SetBool("isCharging", false);
        }
        if (normalChargeEffect != null)
        {
            normalChargeEffect.SetActive(false);
        }
        // The timer counts down only in frames without knockback, so with the defaults a full
        // cycle is a 1 s hold, a 2 s charge, then at least 3 s before the next charge.
        chargeCooldownTimer = chargeCooldown;
    }
    
    protected override Vector2 GetMoveDirection()
    {
        if (isCharging)
        {
            return Vector2.zero;
        }
        return base.GetMoveDirection();
    }
}
