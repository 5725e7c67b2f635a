/*
 * Sets the sibling EnemyMovement's speedMultiplier every frame, choosing between an active and a
 * default value by comparing the distance to the player with a threshold. Start finds the player
 * and seeds the multiplier, and Update then steps it toward the target either instantly or by
 * lerping.
 */
using UnityEngine;

[RequireComponent(typeof(EnemyMovement))]
public class SpeedChangeByDistance : MonoBehaviour
{
    [Header("Distance Settings")]
    [SerializeField] private float distanceThreshold = 5f;
    
    [Header("Speed Settings")]
    [SerializeField] private float speedMultiplierWhenActive = 1.5f;
    [SerializeField] private float defaultSpeedMultiplier = 1f;
    [SerializeField] private float transitionSpeed = 2f;
    
    [Header("Options")]
    [SerializeField] private bool applyWhenWithinThreshold = false;
    [SerializeField] private bool smoothTransition;
    
    private EnemyMovement enemyMovement;
    private Transform playerTransform;
    private float currentSpeedMultiplier;
    
    void Start()
    {
        // Get reference to enemy movement component
        enemyMovement = GetComponent<EnemyMovement>();
        
        if (enemyMovement == null)
        {
            Debug.LogError($"SpeedChangeByDistance on {gameObject.name}: EnemyMovement component not found!");
            // Disabling stops Update, so a missing dependency never causes per-frame errors.
            enabled = false;
            return;
        }
        
        // Find the player - first try the new reference
        PlayerMovement playerMovement = FindObjectOfType<PlayerMovement>();
        if (playerMovement != null)
        {
            playerTransform = playerMovement.transform;
        }
        else
        {
            // Try finding by tag as a fallback
            GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
            if (playerObj != null)
            {
                playerTransform = playerObj.transform;
            }
        }
        
        // Reached when neither a PlayerMovement nor an object tagged "Player" exists.
        if (playerTransform == null)
        {
            Debug.LogError($"SpeedChangeByDistance on {gameObject.name}: Player not found!");
            enabled = false;
            return;
        }
        
        
        // Initialize speed multiplier
        currentSpeedMultiplier = defaultSpeedMultiplier;
        // Written straight away so the first movement frame already uses the default.
        enemyMovement.speedMultiplier = currentSpeedMultiplier;
    }
    
    void Update()
    {
        if (playerTransform == null || enemyMovement == null) return;
        
        // Calculate distance to player
        float distanceToPlayer = Vector2.Distance(transform.position, playerTransform.position);
        
        // Determine if speed change should be applied
        bool shouldApplySpeedChange;
        // A distance exactly equal to the threshold counts as within it.
        if (applyWhenWithinThreshold)
        {
            // Apply when closer than threshold
            shouldApplySpeedChange = distanceToPlayer <= distanceThreshold;
        }
        else
        {
            // Apply when outside threshold
            shouldApplySpeedChange = distanceToPlayer > distanceThreshold;
        }
        
        // Get target speed multiplier
        float targetSpeedMultiplier = shouldApplySpeedChange ? speedMultiplierWhenActive : defaultSpeedMultiplier;
        
        // Apply speed change (smoothly or instantly)
        if (smoothTransition)
        {
            // Moves a fraction of the remaining gap each frame, approaching the target without
            // overshoot. For example, from 1 toward 1.5 with transitionSpeed 2 and deltaTime
            // 0.016, t is 0.032 and the result is 1.016. Lerp clamps t, so a product of 1 or more
            // jumps straight to the target.
            currentSpeedMultiplier = Mathf.Lerp(currentSpeedMultiplier, targetSpeedMultiplier, Time.deltaTime * transitionSpeed);
        }
        else
        {
            // The value is overwritten every frame, so any other write to speedMultiplier lasts
            // only until the next Update.
            currentSpeedMultiplier = targetSpeedMultiplier;
        }
        
        // Update enemy movement speed
        enemyMovement.speedMultiplier = currentSpeedMultiplier;
    }
}
