using UnityEngine;
using System.Collections;

/// <summary>
/// Base class for friendly units that can be summoned by symbols.
/// Other friendly unit scripts should inherit from this class.
/// </summary>
public class FriendlyUnit : MonoBehaviour
{
    [Header("Movement Settings")]
    [SerializeField] private float followSpeed = 3f;
    
    [Header("Teleport Settings")]
    [SerializeField] private float minTeleportDistance = 2f;
    [SerializeField] private float teleportDistance = 5f;
    [SerializeField] private float teleportCooldown = 3f;
    [SerializeField] private float teleportDelay = 0.3f;
    [SerializeField] private int maxTeleportAttempts = 20;

    [Header("Shooting Settings")]
    [SerializeField] private float shootingDuration = 2f;
    
    [Header("Destruction Settings")]
    [SerializeField] private float destroyDelay = 1f;
    
    [Header("Player Reference")]
    protected Transform player;

    [Header("Teleport VFX")]
    [SerializeField] private GameObject teleportStartVFX;
    [SerializeField] private GameObject teleportEndVFX;

    [Tooltip("Hint ID to show when this unit is destroyed via Destruct() (leave empty for no hint)")]
    [SerializeField] private string destructHintID;

    /// <summary>
    /// Starts facing left, which matches flipX being false in UpdateSpriteDirection.
    /// </summary>
    private Vector2 lastMovementDirection = Vector2.left;
    private Animator animator;
    private SpriteRenderer spriteRenderer;
    private float lastTeleportTime;
    private bool isShooting = false;
    private bool isDestroying = false;
    private bool isTeleporting = false;
    private int wallLayerMask;

    private const string IsShootingParam = "isShooting";
    private const string KillParam = "Kill";

    protected virtual void Start()
    {
        // Try multiple methods to find the player
        PlayerMovement playerMovement = FindObjectOfType<PlayerMovement>();
        if (playerMovement != null)
        {
            player = playerMovement.transform;
        }
        else
        {
            // Fallback: try to find by tag
            Debug.LogWarning($"[FriendlyUnit] Could not find PlayerMovement. Trying to find by tag 'Player'.");
            GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
            if (playerObject != null)
            {
                player = playerObject.transform;
            }
            else
            {
                Debug.LogError($"[FriendlyUnit] Could not find player! Unit will not function properly.");
            }
        }

        // Get animator
        animator = GetComponent<Animator>();
        if (animator == null)
        {
            Debug.LogWarning($"[FriendlyUnit] No Animator component found on {gameObject.name}!");
        }

        // Get sprite renderer
        spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer == null)
        {
            Debug.LogWarning($"[FriendlyUnit] No SpriteRenderer component found on {gameObject.name}!");
        }

        // Ensure sprite is not flipped
        if (spriteRenderer != null)
        {
            spriteRenderer.flipX = false;
        }

        // Get the wall layer mask by layer name
        wallLayerMask = LayerMask.GetMask("Wall");
    }

    protected virtual void Update()
    {
        // Once Destruct has begun, the unit stops moving, teleporting and turning.
        if (isDestroying || player == null) return;

        // Handle teleportation
        if (!isTeleporting && Time.time - lastTeleportTime >= teleportCooldown)
        {
            // The teleport time stamp is not updated while the kill flag is set, so the check is
            // made again every frame until the flag clears.
            if (animator == null || !animator.GetBool(KillParam))
            {
                StartCoroutine(TeleportToRandomPosition());
                // The cooldown counts from when the teleport started, so it includes teleportDelay
                // and the shooting time.
                lastTeleportTime = Time.time;
            }
        }

        // Follow player
        if (!isTeleporting)
        {
            FollowPlayer();
        }

        // Update sprite direction
        UpdateSpriteDirection();
    }

    private void FollowPlayer()
    {
        if (player == null) 
        {
            return;
        }

        // Stays in place for the whole shooting window after a teleport.
        if (isShooting) 
        {
            return;
        }

        if (animator != null && animator.GetBool(KillParam))
        {
            return;
        }
        
        if (isTeleporting)
        {
            return;
        }

        // Calculate movement direction for sprite flipping
        Vector2 movementDirection = ((Vector2)player.position - (Vector2)transform.position).normalized;
        
        // Move towards player
        Vector2 newPosition = Vector2.MoveTowards(transform.position, player.position, followSpeed * Time.deltaTime);
        
        // Facing is updated only when the unit actually moved. At the player's position the
        // normalized direction would be zero, which would drop the facing.
        if ((Vector2)transform.position != newPosition)
        {
            lastMovementDirection = movementDirection;
        }
        
        transform.position = newPosition;
    }

    private IEnumerator TeleportToRandomPosition()
    {
        if (player == null) yield break;

        // Try to find a valid teleport position
        Vector2 validPosition = FindValidTeleportPosition();
        
        // Vector2.zero is the failure value from FindValidTeleportPosition. A real hit at the
        // world origin would also be treated as a failure.
        if (validPosition != Vector2.zero)
        {
            isTeleporting = true;

            // Store the current position before teleporting
            Vector2 startPosition = transform.position;

            // Spawn teleport start VFX at current position
            if (teleportStartVFX != null)
            {
                Instantiate(teleportStartVFX, startPosition, Quaternion.identity);
            }

            // Disable the sprite renderer to hide the unit
            if (spriteRenderer != null)
            {
                spriteRenderer.enabled = false;
            }

            // Wait before teleporting (teleport-out delay)
            yield return new WaitForSeconds(teleportDelay);

            // Teleport the unit
            transform.position = validPosition;

            // Spawn teleport end VFX at the new position
            if (teleportEndVFX != null)
            {
                Instantiate(teleportEndVFX, validPosition, Quaternion.identity);
            }

            // Re-enable the sprite renderer to show the unit at its new position
            if (spriteRenderer != null)
            {
                spriteRenderer.enabled = true;
            }

            // Cleared before shooting starts. FollowPlayer still stops on isShooting, so the unit
            // stays still anyway.
            isTeleporting = false;

            // Start shooting after teleport
            StartCoroutine(ShootAfterTeleport());
        }
        else
        {
            Debug.LogWarning($"[FriendlyUnit] Could not find a valid teleport position after {maxTeleportAttempts} attempts. Skipping teleport.");
        }
    }

    private Vector2 FindValidTeleportPosition()
    {
        for (int i = 0; i < maxTeleportAttempts; i++)
        {
            // Generate random angle in radians
            float angle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
            
            // Calculate random distance between min and max
            float distance = Random.Range(minTeleportDistance, teleportDistance);
            
            // Calculate offset using the limited distance
            Vector2 offset = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * distance;
            
            // Calculate potential teleport position
            Vector2 potentialPosition = (Vector2)player.position + offset;

            // Check if position is valid
            if (IsPositionValid(potentialPosition))
            {
                return potentialPosition;
            }
        }

        return Vector2.zero; // Return zero if no valid position found
    }

    private bool IsPositionValid(Vector2 position)
    {
        // Check if position is too close to player
        if (player == null) return false;
        
        float distanceToPlayer = Vector2.Distance(position, (Vector2)player.position);
        // Only points clear of Wall colliders are accepted. With min 2 and max 5, a point about 3
        // units away in open space is accepted.
        if (distanceToPlayer < minTeleportDistance)
        {
            return false;
        }

        // Check if position is not inside a wall
        Collider2D wallCollider = Physics2D.OverlapPoint(position, wallLayerMask);
        
        // Return true only if there's no wall collider
        return wallCollider == null;
    }

    private IEnumerator ShootAfterTeleport()
    {
        // With no animator there is no shooting state, so the unit keeps following right after
        // teleporting.
        if (animator == null) yield break;

        isShooting = true;
        animator.SetBool(IsShootingParam, true);

        // Wait for shooting duration
        yield return new WaitForSeconds(shootingDuration);

        isShooting = false;
        animator.SetBool(IsShootingParam, false);
    }

    private void UpdateSpriteDirection()
    {
        if (spriteRenderer == null) return;

        // Use lastMovementDirection instead of direct MoveTowards
        if (lastMovementDirection.x < 0f)
        {
            spriteRenderer.flipX = false;
        }
        else if (lastMovementDirection.x > 0f)
        {
            spriteRenderer.flipX = true;
        }
    }

    /// <summary>
    /// Initiates the destruction of the friendly unit.
    /// </summary>
    public void Destruct()
    {
        // Check if the GameObject is enabled and active
        if (!isActiveAndEnabled)
        {
            return; // Do nothing if the GameObject is not active
        }

        // Stops repeated calls from starting a second destroy timer or showing the hint twice.
        if (isDestroying) return;
        
        isDestroying = true;

        // Trigger death animation
        if (animator != null)
        {
            animator.SetBool(KillParam, true);
        }

        // Show hint if a hint ID is assigned
        if (!string.IsNullOrEmpty(destructHintID) && HintSystem.Instance != null)
        {
            HintSystem.Instance.ShowHint(destructHintID);
        }

        // Start destruction coroutine
        StartCoroutine(DestroyAfterDelay());
    }

    private IEnumerator DestroyAfterDelay()
    {
        yield return new WaitForSeconds(destroyDelay);
        Destroy(gameObject);
    }

    protected virtual void OnDestroy()
    {
        // Clear any running coroutines
        StopAllCoroutines();
    }
} 
