using System.Collections;
using UnityEngine;

/// <summary>
/// Charges at the player chargeCount times: speed up until past the target point, slow down until
/// almost stopped, wait, then charge again. A coroutine starts each charge and UpdatePattern moves
/// the boss.
/// </summary>
public class SwoopToPlayer : BossPattern
{
    [Header("Charge Settings")]
    [Tooltip("Maximum charge speed")]
    [SerializeField] private float maxChargeSpeed = 12f;
    
    [Tooltip("How quickly the boss accelerates toward max speed")]
    [SerializeField] private float accelerationRate = 15f;
    
    [Tooltip("How quickly the boss slows down after passing the target")]
    [SerializeField] private float decelerationRate = 10f;
    
    [Tooltip("Number of times to charge")]
    [SerializeField] private int chargeCount = 1;
    
    [Tooltip("Delay between completing one charge and starting the next")]
    [SerializeField] private float delayBetweenCharges = 1f;
    
    [Tooltip("Minimum distance the boss must travel during a charge")]
    [SerializeField] private float minChargeDistance = 5f;
    
    [Header("Target Settings")]
    [Tooltip("Tag of the player object")]
    [SerializeField] private string playerTag = "Player";
    
    [Tooltip("Offset from player position for targeting")]
    [SerializeField] private Vector2 targetOffset = Vector2.zero;
    
    [Tooltip("Layer mask for obstacles that should block charge targeting")]
    [SerializeField] private LayerMask obstacleLayerMask;

    [Header("Visual Feedback")]
    [SerializeField] private SpriteRenderer spriteRenderer;
    
    private Vector2 targetPoint;
    private Vector2 chargeDirection;
    private float currentSpeed;
    private int chargesPerformed;
    private bool isCharging;
    private bool hasPassedTarget;
    private bool isWaitingForNextCharge;
    private bool patternComplete;
    private Coroutine chargeCoroutine;
    private Coroutine pounceResetCoroutine;
    
    private Transform playerTransform;
    
    private Animator animator;
    
    public override void StartPattern()
    {
        // Get SpriteRenderer and Animator for flipping
        if (spriteRenderer == null)
        {
            spriteRenderer = bossController.GetComponent<SpriteRenderer>();
        }

        // Get animator for pounce state
        if (animator == null)
        {
            animator = bossController.GetComponent<Animator>();
        }

        // Set the pounce trigger to start the animation sequence
        if (animator != null)
        {
            // Pounce stays true for the whole pattern and is turned off and on again between
            // charges so the animation starts over.
            animator.SetBool("Pounce", true);
        }
        
        // Find player reference
        GameObject playerObj = GameObject.FindGameObjectWithTag(playerTag);
        if (playerObj != null)
        {
            playerTransform = playerObj.transform;
        }
        else
        {
            Debug.LogError($"❌ SwoopToPlayer: No object with tag '{playerTag}' found!");
            // The pattern ends at once when there is no player, and no coroutine is started.
            patternComplete = true;
            return;
        }
        
        // Initialize pattern state
        patternComplete = false;
        chargesPerformed = 0;
        currentSpeed = 0f;
        isCharging = false;
        hasPassedTarget = false;
        isWaitingForNextCharge = false;
        
        // Stop any existing charge sequence
        if (chargeCoroutine != null)
        {
            StopCoroutine(chargeCoroutine);
        }
        
        // Start charge sequence
        chargeCoroutine = StartCoroutine(PerformChargeSequence());
        
        Debug.Log($"🚀 SwoopToPlayer pattern started - Will perform {chargeCount} charges");
    }
    
    public override void UpdatePattern()
    {
        if (patternComplete || playerTransform == null) return;
        
        // Handle the charge movement
        if (isCharging && !isWaitingForNextCharge)
        {
            Vector2 currentPosition = bossController.transform.position;
            
            // Check if boss has passed the target point
            if (!hasPassedTarget)
            {
                // A negative dot product means the target now lies behind the direction of travel.
                // It is checked before the boss moves this frame.
                float dotProduct = Vector2.Dot((targetPoint - currentPosition).normalized, chargeDirection);
                // If the boss starts exactly on the target, the normalized zero vector gives a dot
                // product of 0, and the target never counts as passed.
                if (dotProduct < 0)
                {
                    hasPassedTarget = true;
                    Debug.Log("🎯 Target point passed, starting deceleration");
                }
            }
            
            // Set current speed based on whether target has been passed
            if (!hasPassedTarget)
            {
                // Accelerate toward max charge speed
                currentSpeed = Mathf.MoveTowards(currentSpeed, maxChargeSpeed, 
                                                accelerationRate * Time.deltaTime);
            }
            else
            {
                // Decelerate after passing the target
                currentSpeed = Mathf.MoveTowards(currentSpeed, 0f, decelerationRate * Time.deltaTime);
                
                // Check if charge is complete (stopped)
                if (currentSpeed < 0.5f)
                {
                    currentSpeed = 0f;
                    isCharging = false;
                    chargesPerformed++;
                    
                    Debug.Log($"✅ Charge #{chargesPerformed} completed out of {chargeCount}");
                    
                    // Check if we've performed all charges
                    if (chargeCount > 0 && chargesPerformed >= chargeCount)
                    {
                        Debug.Log($"🏁 All {chargeCount} charges completed!");
                        patternComplete = true;
                    }
                    else
                    {
                        // Wait for delay before next charge
                        isWaitingForNextCharge = true;
                        
                        // Reset pounce trigger
                        ResetPounceTrigger();
                    }
                }
            }
            
            // Move the boss
            Vector2 movement = chargeDirection * currentSpeed * Time.deltaTime;
            bossController.transform.position += (Vector3)movement;
            
            // Update animation
            if (enemyAnimator != null)
            {
                enemyAnimator.SetMove(currentSpeed > 0.5f);
            }
        }
    }
    
    public override void EndPattern()
    {
        // Stop the charge sequence
        if (chargeCoroutine != null)
        {
            StopCoroutine(chargeCoroutine);
            chargeCoroutine = null;
        }
        
        // Reset state
        isCharging = false;
        // Setting the flag also ends the coroutine's loop, in case it was not stopped.
        patternComplete = true;
        
        // Stop animation
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(false);
        }
        
        // Return to idle
        if (animator != null)
        {
            animator.SetBool("Pounce", false);
        }
        
        Debug.Log("🛑 SwoopToPlayer pattern ended");
    }
    
    public override bool IsPatternComplete()
    {
        return patternComplete;
    }
    
    // Main coroutine to handle multiple charges in sequence
    private IEnumerator PerformChargeSequence()
    {
        // Checks every frame. A charge starts here right away whenever the boss is neither
        // charging nor waiting.
        while (!patternComplete)
        {
            // Wait between charges if needed
            if (isWaitingForNextCharge)
            {
                Debug.Log($"⏱️ Waiting {delayBetweenCharges}s before next charge...");
                yield return new WaitForSeconds(delayBetweenCharges);
                isWaitingForNextCharge = false;
                
                // Start a new charge
                StartNewCharge();
            }
            // If not already charging, start a new charge
            else if (!isCharging)
            {
                StartNewCharge();
            }
            
            yield return null;
        }
        
        // When pattern is complete
        Debug.Log("🏁 Charge sequence complete");
    }
    
    private void StartNewCharge()
    {
        if (playerTransform == null)
        {
            patternComplete = true;
            return;
        }
        
        // Reset state for new charge
        hasPassedTarget = false;
        currentSpeed = 0f;
        
        // Calculate target position with offset
        targetPoint = (Vector2)playerTransform.position + targetOffset;
        
        Vector2 bossPosition = bossController.transform.position;
        Vector2 directionToTarget = (targetPoint - bossPosition).normalized;
        
        // Extend target point to ensure minimum travel distance
        float distanceToTarget = Vector2.Distance(bossPosition, targetPoint);
        if (distanceToTarget < minChargeDistance)
        {
            // Scale target point to ensure minimum charge distance
            targetPoint = bossPosition + (directionToTarget * minChargeDistance);
            Debug.Log($"⚠️ Target too close, extending target point to ensure minimum charge distance");
        }
        
        // A mask of 0 turns off the obstacle check altogether.
        if (obstacleLayerMask.value != 0)
        {
            RaycastHit2D obstacleRay = Physics2D.Raycast(
                bossPosition, directionToTarget, distanceToTarget, obstacleLayerMask);
            
            if (obstacleRay.collider != null)
            {
                // Adjust target point to stop at the obstacle
                targetPoint = obstacleRay.point - directionToTarget * 0.5f; // Slight offset before obstacle
                Debug.Log($"⚠️ Obstacle detected, adjusting target point");
            }
        }
        
        // Update direction vector with final target point
        chargeDirection = (targetPoint - bossPosition).normalized;
        
        int chargeNumber = chargesPerformed + 1;
        Debug.Log($"🚀 Starting charge #{chargeNumber}/{chargeCount} toward {targetPoint}, direction: {chargeDirection}");
        
        isCharging = true;
        
        // Set animation
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(true);
        }
    }
    
    // Configuration methods
    public void SetChargeCount(int count)
    {
        // This setter keeps the count at 1 or more, but a value set in the Inspector can still be
        // 0.
        chargeCount = Mathf.Max(1, count);
        Debug.Log($"Charge count set to {chargeCount}");
    }
    
    public void SetDelayBetweenCharges(float delay)
    {
        delayBetweenCharges = Mathf.Max(0f, delay);
    }
    
    public void SetChargeParameters(float maxSpeed, float accel, float decel)
    {
        maxChargeSpeed = Mathf.Max(1f, maxSpeed);
        accelerationRate = Mathf.Max(0.1f, accel);
        decelerationRate = Mathf.Max(0.1f, decel);
    }
    
    // For visualization in editor
    private void OnDrawGizmosSelected()
    {
        if (Application.isPlaying && isCharging)
        {
            // Draw target point
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(targetPoint, 0.5f);
            
            // Draw charge path
            Gizmos.color = Color.yellow;
            Gizmos.DrawLine(bossController.transform.position, 
                           (Vector2)bossController.transform.position + chargeDirection * 3f);
            
            // Draw line to target
            Gizmos.color = hasPassedTarget ? Color.gray : Color.white;
            Gizmos.DrawLine(bossController.transform.position, targetPoint);
        }
    }

    // Reset pounce trigger to play animation again
    private void ResetPounceTrigger()
    {
        if (pounceResetCoroutine != null)
            StopCoroutine(pounceResetCoroutine);
        
        pounceResetCoroutine = StartCoroutine(PounceResetRoutine());
    }
    
    // Coroutine to reset pounce trigger at end of each charge
    private IEnumerator PounceResetRoutine()
    {
        if (animator != null)
        {
            // First reset - need to toggle it off and on 
            animator.SetBool("Pounce", false);
            // A frame with Pounce false lets the Animator see the change before it is set back to
            // true.
            yield return null; // Wait a frame
            animator.SetBool("Pounce", true);
        }
    }
}
