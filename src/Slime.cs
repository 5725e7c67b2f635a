using UnityEngine;

/// <summary>
/// Moves in bursts. Each cycle locks a direction toward the player, lunges at initialSpeed while
/// decaying, then rests for restTime.
/// </summary>
public class Slime : EnemyMovement
{
    [Header("Slime Movement Settings")]
    [SerializeField] private float moveTime = 2f; // Time moving between rests
    [SerializeField] private float restTime = 1f; // Time resting between moves
    [SerializeField] private float initialSpeed = 5f; // Starting speed when beginning to move

    private bool isMoving = false;
    private float currentMoveTimer = 0f;
    private Vector2 currentMoveDirection = Vector2.zero;
    private float currentSpeed = 0f;

    protected override void Start()
    {
        base.Start();
        // Start the movement cycle
        StartCoroutine(MovementCycle());
    }
    
    // Smooth deceleration curve (exponential ease-out)
    private float SmoothDeceleration(float currentTime, float duration)
    {
        // This creates an exponential ease-out effect
        // At t=0, returns 1.0 (full speed)
        // At t=duration, returns 0.0 (fully decelerated)
        float t = currentTime / duration;
        // With moveTime 2 and 1 second elapsed, t is 0.5 and the factor is 2^-5, about 0.031, so a
        // speed of 5 drops to about 0.16. Most of the slowdown happens early in the lunge.
        return Mathf.Pow(2f, -10f * t); // Exponential decay
    }

    /// <summary>
    /// This loops for the object's lifetime. The timer only advances while the slime is not stunned
    /// or stopped, so the move phase lasts moveTime of active time, not wall time.
    /// </summary>
    private System.Collections.IEnumerator MovementCycle()
    {
        while (true)
        {
            // Start moving
            isMoving = true;
            
            // Trigger movement animation
            enemyAnimator.SetMove(true);
            
            // Both are reset every cycle so each lunge starts again at full initialSpeed.
            currentMoveTimer = 0f;
            currentSpeed = initialSpeed;
            
            // Calculate direction toward player at the start of movement
            currentMoveDirection = ((Vector2)player.position - (Vector2)transform.position).normalized;
            
            // Move with initial speed, then gradually decelerate
            while (currentMoveTimer < moveTime)
            {
                if (!IsStunned && !isStopped)
                {
                    // Calculate deceleration factor using smooth curve
                    float decelerationFactor = SmoothDeceleration(currentMoveTimer, moveTime);
                    
                    // Apply deceleration
                    currentSpeed = initialSpeed * decelerationFactor;
                    
                    // Update timer
                    currentMoveTimer += Time.deltaTime;
                }
                
                yield return null;
            }
            
            // Stop moving
            currentSpeed = 0f;
            isMoving = false;
            
            // Trigger idle animation
            enemyAnimator.SetMove(false);
            
            // Wait during rest phase
            yield return new WaitForSeconds(restTime);
        }
    }

    protected override Vector2 GetMoveDirection()
    {
        // While resting, and before the first cycle sets isMoving, there is no movement.
        if (!isMoving)
            return Vector2.zero;

        // Use our stored direction and current speed during movement
        Vector2 avoidance = AllEnemies.Count > 1 ? CalculateAvoidance() : Vector2.zero;
        // Avoidance is added before normalizing, so it bends the direction without changing speed.
        // The magnitude is currentSpeed expressed as a fraction of enemy.currentMoveSpeed.
        Vector2 direction = currentMoveDirection + avoidance;
        
        // Return direction normalized and scaled, plus current/initial speed
        return direction.normalized * (currentSpeed / enemy.currentMoveSpeed);
    }
    
    private void OnDrawGizmosSelected()
    {
        // Visualize avoidance radius in editor
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, avoidanceRadius);
    }
}
