using UnityEngine;

/// <summary>
/// Keeps the enemy anchored to the spot it held at Start, walking or snapping back there after
/// being pushed away.
/// </summary>
public class Static : EnemyMovement
{
    [Header("Return Movement Settings")]
    [SerializeField] private float returnSpeed = 10f; // Speed at which it returns to position
    [SerializeField] private float positionThreshold = 0.1f; // Distance threshold to position
    [SerializeField] private bool snapIfTooFar = true; // Snap to position if too far away
    [SerializeField] private float snapDistance = 5f; // Distance at which it snaps instead of moving smoothly
    
    private Vector3 originalLocalPosition; // Store the original local position
    private Transform parentTransform; // Store parent transform for calculations

    protected override void Start()
    {
        base.Start();
        
        // Store the parent transform and calculate local position
        parentTransform = transform.parent;
        if (parentTransform != null)
        {
            // With a parent the anchor is stored in local space so it follows the parent if the
            // parent moves; without one the world position is stored in the same field.
            originalLocalPosition = transform.localPosition;
        }
        else
        {
            originalLocalPosition = transform.position;
        }
    }

    /// <summary>
    /// Does not call base.Update, so none of the base movement runs; knockback, stun and the return
    /// to the anchor are the only motion.
    /// </summary>
    protected override void Update()
    {
        // Handle knockback first - highest priority
        if (knockbackDuration > 0f)
        {
            // Knockback returns early, so the return pull and the Z clamp do not run until
            // knockbackDuration reaches zero or below.
            HandleKnockback();
            return;
        }
        
        // Handle stunned/stopped state
        if (IsStunned || isStopped)
        {
            if (enemyAnimator != null)
            {
                enemyAnimator.SetMove(false); // Not moving while stunned
            }
            return;
        }
        
        // Normal behavior - return to original position
        ReturnToPosition();
        
        // Ensure Static enemies always stay at Z = -1
        Vector3 currentPos = transform.position;
        // Knockback or a parent transform can leave Z off -1; it is forced back here every frame
        // that is not knockback or stun.
        if (currentPos.z != -1f)
        {
            currentPos.z = -1f;
            transform.position = currentPos;
        }
    }

    private void HandleKnockback()
    {
        // The velocity is constant while knockbackDuration counts down, so travel is velocity
        // times duration, e.g. (4,0) for 0.5s moves 2 units.
        transform.position += (Vector3)knockbackVelocity * Time.deltaTime;
        knockbackDuration -= Time.deltaTime;
        
        // No movement animation during knockback
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(false);
        }
    }
    
    private void ReturnToPosition()
    {
        // Calculate the world position of the original local position
        Vector3 originalWorldPosition = parentTransform != null 
            ? parentTransform.TransformPoint(originalLocalPosition) 
            : originalLocalPosition;
        
        // Check if we're already close enough to the original position
        float distanceToOriginal = Vector3.Distance(transform.position, originalWorldPosition);
        
        // Within positionThreshold nothing moves, which stops MoveTowards from stepping back and
        // forth over the target.
        if (distanceToOriginal > positionThreshold)
        {
            // Snap if too far and snapping is enabled
            if (snapIfTooFar && distanceToOriginal > snapDistance)
            {
                // Ensure Z stays at -1 when snapping
                Vector3 snapPosition = originalWorldPosition;
                snapPosition.z = -1f;
                // Past snapDistance the enemy jumps straight back in one frame, e.g. 6 units away
                // with snapDistance 5 means a snap, not a walk.
                transform.position = snapPosition;
                // After snapping, stop moving animation
                if (enemyAnimator != null)
                {
                    enemyAnimator.SetMove(false);
                }
            }
            else
            {
                // Smooth movement back to position
                Vector3 newPosition = Vector3.MoveTowards(
                    transform.position, 
                    originalWorldPosition, 
                    returnSpeed * Time.deltaTime
                );
                
                // Ensure Z stays at -1
                newPosition.z = -1f;
                // The step is capped at returnSpeed * deltaTime, e.g. 10 * 0.016 = 0.16 units per
                // frame, and MoveTowards never overshoots the anchor.
                transform.position = newPosition;
                
                // Moving back is considered running
                if (enemyAnimator != null)
                {
                    enemyAnimator.SetMove(true);
                }
            }
        }
        else
        {
            // Stop moving when very close to avoid jitter
            if (enemyAnimator != null)
            {
                enemyAnimator.SetMove(false);
            }
        }
    }
    
    // Visual debugging in Scene view
    private void OnDrawGizmosSelected()
    {
        // Before Play, Start has not run, so originalLocalPosition is not set yet.
        if (!Application.isPlaying) return;
        
        // Draw line to original position
        Gizmos.color = Color.yellow;
        Vector3 originalWorldPosition = parentTransform != null 
            ? parentTransform.TransformPoint(originalLocalPosition) 
            : originalLocalPosition;
        
        Gizmos.DrawWireSphere(originalWorldPosition, 0.3f);
        
        // Draw threshold circle
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(originalWorldPosition, positionThreshold);
        
        // Draw snap distance circle
        if (snapIfTooFar)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(originalWorldPosition, snapDistance);
        }
    }
}
