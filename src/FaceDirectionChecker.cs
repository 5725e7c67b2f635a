using UnityEngine;

/// <summary>
/// Checks if an object (enemy or player) is facing its target and flips it accordingly
/// </summary>
public class FaceDirectionChecker : MonoBehaviour
{
    [Header("Flip Method")]
    [Tooltip("Method used to flip the sprite: SpriteRendererFlipX uses spriteRenderer.flipX, TransformScale reverses the X scale of the transform.")]
    [SerializeField] private FlipMethod flipMethod = FlipMethod.SpriteRendererFlipX;
    
    [Header("Facing Configuration")]
    [Tooltip("Set to true if the sprite's default orientation is facing right, false if facing left.")]
    [SerializeField] private bool defaultFacingRight = true;
    
    [Header("Components")]
    [SerializeField] private SpriteRenderer spriteRenderer;
    [SerializeField] private Transform playerTransform;
    
    [Header("Debug")]
    [SerializeField] private bool showDebugLogs = false;
    
    private Vector3 originalScale;
    
    void Awake()
    {
        // Store the original local scale
        originalScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);

        // Get SpriteRenderer if not assigned
        if (spriteRenderer == null)
        {
            // GetComponent is only tried when no renderer was assigned in the Inspector; failing
            // that, the error is logged but Awake carries on, so the TransformScale method still
            // works without a renderer.
            spriteRenderer = GetComponent<SpriteRenderer>();
            if (spriteRenderer == null)
            {
                Debug.LogError($"FaceDirectionChecker: No SpriteRenderer found on {gameObject.name}!", this);
            }
        }
    }
    
    void Start()
    {
        // Initialize player reference in Start since all objects should be spawned by now
        if (playerTransform == null)
        {
            // Start runs after every Awake, so a player spawned in the same scene load can be
            // found here; if none is found, CheckAndUpdateFacing searches again on each call.
            PlayerMovement player = FindObjectOfType<PlayerMovement>();
            if (player != null)
            {
                playerTransform = player.transform;
            }
            else
            {
                Debug.LogWarning($"FaceDirectionChecker: Player not found on {gameObject.name}!", this);
            }
        }
    }
    
    /// <summary>
    /// Checks if the object is facing the player and updates its facing accordingly
    /// </summary>
    public void CheckAndUpdateFacing()
    {
        // If using SpriteRendererFlipX, ensure we have a sprite renderer
        if (flipMethod == FlipMethod.SpriteRendererFlipX && spriteRenderer == null)
        {
            Debug.LogWarning($"FaceDirectionChecker: SpriteRenderer is null on {gameObject.name}!", this);
            return;
        }

        // Ensure we have a player reference
        if (playerTransform == null)
        {
            // This search runs on every call while no player exists, and FindObjectOfType scans
            // the scene, so calling this each frame with no player present costs a full search per
            // frame.
            PlayerMovement player = FindObjectOfType<PlayerMovement>();
            if (player != null)
            {
                playerTransform = player.transform;
            }
            else
            {
                if (showDebugLogs)
                {
                    Debug.LogWarning($"FaceDirectionChecker: Player not found on {gameObject.name}!", this);
                }
                return;
            }
        }

        // Calculate player's relative position
        bool playerIsOnLeft = playerTransform.position.x < transform.position.x;

        // Determine which way we should face based on our default facing direction
        bool shouldFlip = defaultFacingRight ? playerIsOnLeft : !playerIsOnLeft;

        // Update facing direction using the selected method
        if (flipMethod == FlipMethod.SpriteRendererFlipX)
        {
            // flipX true always means "mirrored from the sprite's default", so the actual screen
            // direction depends on defaultFacingRight, as the log text below spells out.
            bool newFlipX = shouldFlip;
            if (spriteRenderer.flipX != newFlipX)
            {
                spriteRenderer.flipX = newFlipX;
                
                if (showDebugLogs)
                {
                    string direction = newFlipX ? (defaultFacingRight ? "left ⬅️" : "right ➡️") : (defaultFacingRight ? "right ➡️" : "left ⬅️");
                    Debug.Log($"FaceDirectionChecker: Updated facing direction to {direction} on {gameObject.name}");
                }
            }
        }
        else // TransformScale method
        {
            // Determine the new X scale: flip if needed
            float newScaleX = shouldFlip ? -originalScale.x : originalScale.x;
            Vector3 newScale = new Vector3(newScaleX, originalScale.y, originalScale.z);

            // Apply the new scale if it changes
            if (transform.localScale != newScale)
            {
                transform.localScale = newScale;
                
                if (showDebugLogs)
                {
                    string direction = shouldFlip ? (defaultFacingRight ? "left ⬅️" : "right ➡️") : (defaultFacingRight ? "right ➡️" : "left ⬅️");
                    Debug.Log($"FaceDirectionChecker: Updated facing direction to {direction} on {gameObject.name}");
                }
            }
        }
    }



    /// <summary>
    /// Sets the default facing direction of the sprite
    /// </summary>
    /// <param name="facingRight">True if the sprite's default orientation faces right</param>
    public void SetDefaultFacingDirection(bool facingRight)
    {
        defaultFacingRight = facingRight;

        if (showDebugLogs)
        {
            string direction = facingRight ? "right ➡️" : "left ⬅️";
            Debug.Log($"FaceDirectionChecker: Default facing direction set to {direction} on {gameObject.name}");
        }
    }
    
    /// <summary>
    /// Gets the current default facing direction setting
    /// </summary>
    /// <returns>True if the sprite's default orientation faces right</returns>
    public bool GetDefaultFacingDirection()
    {
        return defaultFacingRight;
    }
    
    /// <summary>
    /// Manually sets the player transform reference
    /// </summary>
    /// <param name="player">Player transform to track</param>
    public void SetPlayerTransform(Transform player)
    {
        playerTransform = player;
    }

    /// <summary>
    /// Sets the flip method used by this component
    /// </summary>
    /// <param name="method">The flip method to use</param>
    public void SetFlipMethod(FlipMethod method)
    {
        flipMethod = method;
        // Abs stores the magnitude so a transform that is already flipped when switching does not
        // invert the facing logic. Awake stores the magnitude the same way, so a negative starting
        // x does not reverse the TransformScale result.
        if (method == FlipMethod.TransformScale)
        {
            // Capture current scale as original for transform-based flipping
            originalScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        if (showDebugLogs)
        {
            Debug.Log($"FaceDirectionChecker: Flip method set to {method} on {gameObject.name}");
        }
    }

    /// <summary>
    /// Gets the current flip method
    /// </summary>
    /// <returns>Current flip method</returns>
    public FlipMethod GetFlipMethod()
    {
        return flipMethod;
    }
} 
