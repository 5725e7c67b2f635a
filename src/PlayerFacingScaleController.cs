using UnityEngine;

public class PlayerFacingScaleController : MonoBehaviour
{
    [Header("Player Reference")]
    [Tooltip("Player transform to face. If null, will search for PlayerMovement component.")]
    [SerializeField] private Transform playerTransform;
    
    [Header("Facing Configuration")]
    [Tooltip("Set to true if the default orientation faces right, false if facing left.")]
    [SerializeField] private bool defaultFacingRight = true;
    
    [Header("Update Settings")]
    [Tooltip("How often to check and update facing direction (0 = every frame)")]
    [SerializeField] private float updateInterval;
    
    [Header("Debug")]
    [Tooltip("Show debug logs when facing direction changes")]
    [SerializeField] private bool showDebugLogs = false;
    
    private Vector3 originalScale;
    private float updateTimer;
    
    void Awake()
    {
        // Store the original scale to preserve size
        originalScale = transform.localScale;
    }
    
    void Start()
    {
        // Find player if not assigned
        if (playerTransform == null)
        {
            // Try to find PlayerMovement component
            PlayerMovement playerMovement = FindObjectOfType<PlayerMovement>();
            if (playerMovement != null)
            {
                playerTransform = playerMovement.transform;
            }
            else
            {
                Debug.LogWarning($"PlayerFacingScaleController: Player not found on {gameObject.name}!", this);
            }
        }
    }
    
    void Update()
    {
        if (playerTransform == null)
        {
            // Try to find player again in case it was spawned later
            PlayerMovement playerMovement = FindObjectOfType<PlayerMovement>();
            if (playerMovement != null)
            {
                playerTransform = playerMovement.transform;
            }
            else
            {
                return;
            }
        }
        
        // Update timer
        if (updateInterval > 0)
        {
            updateTimer -= Time.deltaTime;
            if (updateTimer > 0) return;
            updateTimer = updateInterval;
        }
        
        UpdateFacingDirection();
    }

    private void UpdateFacingDirection()
    {
        // True when the player's x is larger than this object's.
        bool playerIsOnRight = playerTransform.position.x > transform.position.x;

        // Use explicit default facing instead of assuming based on initial scale
        bool shouldFlip = defaultFacingRight ? !playerIsOnRight : playerIsOnRight;

        // Calculate target scale - keep original scale size but change horizontal sign
        float targetScaleX = shouldFlip ? -Mathf.Abs(originalScale.x) : Mathf.Abs(originalScale.x);
        
        // Check if we need to flip at all
        if (Mathf.Approximately(transform.localScale.x, targetScaleX))
        {
            return;
        }
        
        // Apply the scale
        Vector3 newScale = new Vector3(
            targetScaleX,
            originalScale.y,
            originalScale.z
        );
        
        transform.localScale = newScale;
        
        if (showDebugLogs)
        {
            string direction = shouldFlip ? 
                (defaultFacingRight ? "left ⬅️" : "right ➡️") : 
                (defaultFacingRight ? "right ➡️" : "left ⬅️");
            
            Debug.Log($"PlayerFacingScaleController: Updated facing direction to {direction} on {gameObject.name}");
        }
    }
    
    /// <summary>
    /// Manually set the default facing direction and update orientation.
    /// </summary>
    /// <param name="facingRight">True to face right when player is on right, false to face left.</param>
    public void SetDefaultFacingDirection(bool facingRight)
    {
        defaultFacingRight = facingRight;
        
        if (playerTransform != null)
        {
            UpdateFacingDirection();
        }
        
        if (showDebugLogs)
        {
            Debug.Log($"PlayerFacingScaleController: Default facing direction set to {(facingRight ? "right ➡️" : "left ⬅️")} on {gameObject.name}");
        }
    }
    
    /// <summary>
    /// Get the current default facing direction setting.
    /// </summary>
    /// <returns>True if default facing is right, false if facing left.</returns>
    public bool GetDefaultFacingDirection()
    {
        return defaultFacingRight;
    }
    
    /// <summary>
    /// Manually set the player transform reference.
    /// </summary>
    /// <param name="player">The player transform to face.</param>
    public void SetPlayerTransform(Transform player)
    {
        playerTransform = player;
    }
    
    /// <summary>
    /// Reset to original scale without facing player.
    /// </summary>
    public void ResetToOriginalScale()
    {
        transform.localScale = originalScale;
    }
}
