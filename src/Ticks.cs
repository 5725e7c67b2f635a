/*
 * Makes an enemy hop toward the player. When knockback has run out, the cooldown has elapsed and
 * the player is within leapRange, Update starts a coroutine that moves the enemy along a parabolic
 * arc to where the player stood at that moment. While the leap runs, GetMoveDirection returns
 * zero, so the inherited movement does not fight the coroutine's direct position writes. The
 * cooldown restarts only when the leap ends.
 */
using UnityEngine;
using System.Collections;

public class Ticks : EnemyMovement
{
    private bool isLeaping = false;
    /// <summary>
    /// Starts at zero, so the first leap can fire as soon as the player is in range.
    /// </summary>
    private float leapCooldownTimer;
    public float leapRange = 3f;  
    public float leapSpeed = 5f;  
    public float leapCooldown = 2f;  
    public float arcHeight = 2f;  
    public float leapDuration = 0.5f;  
    
    protected override void Update()
    {
        base.Update();
        if (knockbackDuration <= 0)
        {
            // Counts down only while no knockback is active, so knockback also pauses the
            // cooldown.
            leapCooldownTimer -= Time.deltaTime;
            if (!isLeaping && leapCooldownTimer <= 0 && Vector2.Distance(transform.position, player.position) <= leapRange)
            {
                // The target is the player's position at this moment; the leap does not follow
                // later movement.
                StartCoroutine(LeapTowardsPlayer(player.position));
            }
        }
    }

  
    private IEnumerator LeapTowardsPlayer(Vector3 targetPosition)
    {
        isLeaping = true;
        float elapsedTime = 0f;
        Vector3 startPosition = transform.position;
        while (elapsedTime < leapDuration)
        {
            // Unity's overloaded null check stops the coroutine if the component is destroyed
            // mid-leap.
            if (this == null) yield break;
            float t = elapsedTime / leapDuration;
            Vector3 newPosition = Vector3.Lerp(startPosition, targetPosition, t);
            // heightOffset runs from -1 to 1, so the lift 1 - h² is 0 at both ends and 1 at the
            // midpoint. For example, t = 0.25 gives h = -0.5 and lift 0.75, which is 1.5 units
            // with arcHeight 2.
            float heightOffset = t * 2 - 1; 
            newPosition.y += arcHeight * (-Mathf.Pow(heightOffset, 2) + 1);
            newPosition.z = -1f; 
            transform.position = newPosition;
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        if (this != null)
        {
            // The loop ends before t reaches 1, so this final step places the enemy exactly on the
            // target at the same z.
            targetPosition.z = -1f; 
            transform.position = targetPosition;
        }
        isLeaping = false;
        leapCooldownTimer = leapCooldown;
    }

    protected override Vector2 GetMoveDirection()
    {
        if (isLeaping)
        {
            return Vector2.zero;
        }
        return base.GetMoveDirection();
    }
} 
