using UnityEngine;

/// <summary>
/// Moves toward the target for idleDuration if it was out of range at StartPattern; the range is
/// not checked again after that.
/// </summary>
public class SkeletonKingIdlePattern : BossPattern
{
    [Header("Idle Pattern Settings")]
    [SerializeField] private float detectionRange = 5f; // Range to detect when the player is close
    [SerializeField] private float moveSpeed = 2f; // Speed of movement toward the player
    [SerializeField] private float idleDuration = 3f; // Duration of the idle pattern

    [Header("Animation")]
    [SerializeField] private string isMovingParameter = "Move";

    private float elapsedTime = 0f;
    private bool isPlayerInRange = false;
    private Animator animator;
    private bool isMoving = false;
    
    
    private void Awake()
    {
        // Get the animator component
        animator = GetComponent<Animator>();
        
        // Debug to check if animator is found
        if (animator == null)
        {
            Debug.LogWarning($"⚠️ No Animator component found on {gameObject.name}");
        }
    }
    
    public override void StartPattern()
    {
        elapsedTime = 0f;
        Debug.Log($"Starting Idle pattern");
        
        // Check if the player (formation transform) is within range
        if (formationTransform != null)
        {
            float distanceToPlayer = Vector3.Distance(transform.position, formationTransform.position);
            // Checked only once per run, so a player who comes within range later does not stop
            // the approach.
            isPlayerInRange = distanceToPlayer <= detectionRange;
            
            // Update animation based on player distance
            SetMovementState(!isPlayerInRange);
            
            Debug.Log(isPlayerInRange 
                ? "Player is within range. Staying idle..." 
                : "Player is out of range. Moving toward the player...");
        }
        else
        {
            Debug.LogError("Formation Transform (Player) is not assigned!");
            isPlayerInRange = false;
            SetMovementState(false);
        }
    }
    
    public override void UpdatePattern()
    {
        elapsedTime += Time.deltaTime;
        
        // Check if the pattern duration is over
        if (elapsedTime >= idleDuration)
        {
            Debug.Log($"Idle pattern complete");
            // Movement stops here, but the pattern keeps the walk animation until EndPattern
            // resets it.
            return;
        }
        
        if (!isPlayerInRange)
        {
            // Move toward the player if out of range
            MoveTowardPlayer();
        }
        else
        {
            // Remain idle if the player is in range
            if (isMoving)
            {
                SetMovementState(false);
            }
        }
    }
    
    public override void EndPattern()
    {
        Debug.Log($"Ending Idle pattern");
        
        // End any ongoing behaviors at the end of the pattern
        SetMovementState(false);
    }
    
    public override bool IsPatternComplete()
    {
        // Pattern is complete once the idle duration has elapsed
        return elapsedTime >= idleDuration;
    }
    
    private void MoveTowardPlayer()
    {
        if (formationTransform == null)
            return;

        // Calculate the direction to the player
        Vector3 directionToPlayer = (formationTransform.position - transform.position).normalized;

        // Move this object toward the player's position
        transform.position += directionToPlayer * moveSpeed * Time.deltaTime;
        
        SetMovementState(true);
    }
    
    private void SetMovementState(bool moving)
    {
        // Only sends a change when the state actually differs, so the per-frame calls from
        // MoveTowardPlayer do not spam the animator.
        if (animator != null && isMoving != moving)
        {
            isMoving = moving;
            enemyAnimator.SetMove(moving);
            Debug.Log($"🎭 Animation state {isMovingParameter} set to: {moving}");
        }
    }
    
    private void OnDisable()
    {
        // Ensure animation is stopped
        SetMovementState(false);
    }
}
