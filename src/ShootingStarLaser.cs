using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Controls a single ShootingStar laser that moves and stretches
/// </summary>
public class ShootingStarLaser : MonoBehaviour
{
    [Header("Laser Settings")]
    [SerializeField]
    [Tooltip("Damage dealt to player on contact")]
    private int damage = 20;
    [SerializeField]
    [Tooltip("Damage interval for continuous damage (0 = only on enter)")]
    private float damageInterval = 0.1f; // Damage interval for continuous damage
    
    [Header("Visual Settings")]
    [SerializeField]
    [Tooltip("Sprite renderer for the laser (optional)")]
    private SpriteRenderer spriteRenderer;
    [SerializeField]
    [Tooltip("Line renderer for the laser (optional)")]
    private LineRenderer lineRenderer;
    [SerializeField]
    [Tooltip("Animator for sprite animation (optional)")]
    private Animator animator;
    
    [Header("Collider Settings")]
    [SerializeField]
    [Tooltip("Thickness/width of the collider (independent of sprite visual size)")]
    private float colliderThickness = 0.5f;
    
    [Header("Sprite Tiling Settings")]
    [SerializeField]
    [Tooltip("If true, sprite will use tiling mode for seamless repetition")]
    private bool useTilingSprite = true;
    /// <summary>
    /// Caps only the tiled sprite width; the collider and line renderer keep growing past this cap.
    /// </summary>
    [SerializeField]
    [Tooltip("Maximum length the sprite can stretch (0 = unlimited). Unity may have limits on SpriteRenderer.size")]
    private float maxSpriteLength = 0f;
    
    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = false;
    
    private Vector3 startPosition;
    private Vector3 targetPosition;
    private Vector3 direction;
    private float totalDistance;
    private float moveSpeed;
    private float remainingDuration;
    private float elapsedTime;
    private bool isInitialized = false;
    private Collider2D laserCollider;
    /// <summary>
    /// Keyed by the player's UnitsStats so each player has its own cooldown; entries live until
    /// this laser is destroyed.
    /// </summary>
    private Dictionary<UnitsStats, float> lastDamageTimes = new Dictionary<UnitsStats, float>(); // Track last damage time per player
    
    /// <summary>
    /// Length already covered during the spawn delay, e.g. speed 10 and delay 0.2 gives a laser
    /// that starts 2 units long.
    /// </summary>
    private float initialLength; // Track initial sprite length after spawnDelay
    
    /// <summary>
    /// X scale applied to the transform in non-tiled mode; local collider and line lengths are divided by it.
    /// </summary>
    private float spriteScaleX = 1f;
    
    /// <summary>
    /// Initialize the laser with position and movement parameters
    /// </summary>
    public void Initialize(Vector3 startPos, Vector3 targetPos, Vector3 dir, float dist, float speed, float duration, float spawnDelay = 0f)
    {
        // The target position, direction and total distance are stored but never read after this,
        // since the laser stretches in place.
        startPosition = startPos;
        targetPosition = targetPos;
        direction = dir;
        totalDistance = dist;
        moveSpeed = speed;
        // Counted from Initialize, not from the spawn delay; elapsedTime starts at zero and is not
        // reset here.
        remainingDuration = duration;
        
        // Calculate initial length based on spawnDelay
        // Initial length = movement distance during spawnDelay
        initialLength = moveSpeed * spawnDelay;
        
        // Set initial position
        transform.position = startPosition;
        
        // Calculate rotation based on direction
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        // The collider and line renderer extend along local +X, so this rotation is what points
        // the beam along the direction.
        transform.rotation = Quaternion.Euler(0, 0, angle);
        
        // Initialize sprite/line renderer with initial length (not 0)
        UpdateLaserLength(initialLength);
        
        // Setup collider with initial length
        SetupCollider(initialLength);
        
        // Update does nothing until this is set, so a laser that is never initialized never
        // stretches or expires.
        isInitialized = true;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ShootingStarLaser initialized: " +
                     $"InitialLength={initialLength:F2}, " +
                     $"StretchSpeed={speed:F2}, " +
                     $"Duration={duration:F2}s, " +
                     $"TotalDistance={dist:F2}, " +
                     $"MaxPossibleLength={initialLength + (speed * duration):F2}");
        }
    }
    
    /// <summary>
    /// Length grows linearly with no upper bound apart from maxSpriteLength for the sprite; the
    /// beam is removed once the duration runs out.
    /// </summary>
    private void Update()
    {
        if (!isInitialized)
            return;
        
        // Update elapsed time
        elapsedTime += Time.deltaTime;
        
        // Check if duration has expired
        if (elapsedTime >= remainingDuration)
        {
            Destroy(gameObject);
            return;
        }
        
        // NO movement - laser stretches horizontally only, no forward/backward movement
        
        // Calculate stretch: initial length + progressive stretch over time
        // Formula: Length = InitialLength + (StretchSpeed × ElapsedTime)
        float currentLength = initialLength + (moveSpeed * elapsedTime);
        
        // Update visual length
        UpdateLaserLength(currentLength);
    }
    
    /// <summary>
    /// Update laser visual length (sprite or line renderer)
    /// </summary>
    private void UpdateLaserLength(float length)
    {
        // Get fresh references if missing (in case they were added after initialization)
        if (spriteRenderer == null)
        {
            // Looked up again each call so renderers added after spawn are picked up; missing ones
            // cost one GetComponent call per frame.
            spriteRenderer = GetComponent<SpriteRenderer>();
        }
        if (lineRenderer == null)
        {
            lineRenderer = GetComponent<LineRenderer>();
        }
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }
        
        // Update sprite renderer if available
        if (spriteRenderer != null && spriteRenderer.sprite != null)
        {
            if (useTilingSprite)
            {
                // Use tiling mode for seamless sprite repetition
                // Set draw mode to Tiled for seamless repetition
                if (spriteRenderer.drawMode != SpriteDrawMode.Tiled)
                {
                    spriteRenderer.drawMode = SpriteDrawMode.Tiled;
                }
                
                // Get sprite's base height
                float spriteHeight = spriteRenderer.sprite.bounds.size.y;
                
                // For tiled mode, set the size directly (width can exceed original sprite width for tiling)
                // Apply max length limit if set
                float finalLength = length;
                if (maxSpriteLength > 0f)
                {
                    finalLength = Mathf.Min(length, maxSpriteLength);
                }
                // Only X is stretched; Y stays at the sprite's own height, so the visual thickness
                // does not follow colliderThickness.
                spriteRenderer.size = new Vector2(finalLength, spriteHeight);
                
                if (enableDebugLogs && Time.frameCount % 60 == 0) // Log every 60 frames
                {
                    Debug.Log($"ShootingStarLaser: Updated tiled sprite size to {length:F2}x{spriteHeight:F2} (current length: {length:F2})");
                }
            }
            else
            {
                // Use non-tiled mode with scaling
                // Set draw mode to Simple for normal sprite scaling
                if (spriteRenderer.drawMode != SpriteDrawMode.Simple)
                {
                    spriteRenderer.drawMode = SpriteDrawMode.Simple;
                }
                
                // Base sprite width (assuming sprite is horizontal)
                float baseSpriteWidth = spriteRenderer.sprite.bounds.size.x;
                
                // A zero-width sprite would divide by zero, so the scale is left unchanged in that
                // case.
                if (baseSpriteWidth > 0)
                {
                    // Scale X to match length, keep Y at 1
                    float scaleX = length / baseSpriteWidth;
                    // Scaling the transform also scales the collider and line renderer, so
                    // their local lengths are divided by scaleX.
                    transform.localScale = new Vector3(scaleX, 1f, 1f);
                    spriteScaleX = scaleX;
                }
            }
        }
        else if (enableDebugLogs && spriteRenderer != null && spriteRenderer.sprite == null)
        {
            Debug.LogWarning("ShootingStarLaser: SpriteRenderer has no sprite assigned!");
        }
        
        // Update line renderer if available
        if (lineRenderer != null)
        {
            // Points are in local space (useWorldSpace is assumed off) so the line follows the
            // transform's rotation.
            lineRenderer.positionCount = 2;
            // Use collider thickness for line width (maintains hitbox thickness)
            lineRenderer.startWidth = colliderThickness;
            lineRenderer.endWidth = colliderThickness;
            lineRenderer.SetPosition(0, Vector3.zero); // Start at current position (local space)
            lineRenderer.SetPosition(1, new Vector3(spriteScaleX > 0f ? length / spriteScaleX : length, 0f, 0f)); // End at length in local space
        }
        
        // Update animator if available (for sprite animations)
        if (animator != null)
        {
            // Ensure animator is enabled
            if (!animator.enabled)
            {
                animator.enabled = true;
            }
        }
        
        // Update collider to match length
        SetupCollider(length);
    }
    
    /// <summary>
    /// Setup or update BoxCollider2D to match laser length and thickness (independent of sprite visual size)
    /// </summary>
    private void SetupCollider(float currentLength)
    {
        // Runs every frame; a non-box Collider2D is replaced, and because Destroy is deferred, a
        // new box may be added again before the old one goes away.
        if (spriteScaleX > 0f)
            currentLength /= spriteScaleX;
        Collider2D col = GetComponent<Collider2D>();
        
        // Use BoxCollider2D for easier sizing
        if (col is BoxCollider2D boxCol)
        {
            // Collider size is independent of sprite/visual size
            // Length = current stretched length, Thickness = fixed collider thickness
            boxCol.size = new Vector2(currentLength, colliderThickness);
            // The box starts at the pivot and reaches forward, so a 4-unit beam spans local X 0 to
            // 4.
            boxCol.offset = new Vector2(currentLength / 2f, 0f);
            // The trigger callbacks depend on this; a solid collider would push players instead of
            // sending trigger events.
            boxCol.isTrigger = true; // Use trigger for OnTriggerEnter2D
            laserCollider = boxCol;
        }
        else
        {
            // Replace collider with BoxCollider2D
            if (col != null)
            {
                Destroy(col);
            }
            BoxCollider2D newCol = gameObject.AddComponent<BoxCollider2D>();
            // Collider size is independent of sprite/visual size
            newCol.size = new Vector2(currentLength, colliderThickness);
            newCol.offset = new Vector2(currentLength / 2f, 0f);
            newCol.isTrigger = true; // Use trigger for OnTriggerEnter2D
            laserCollider = newCol;
        }
    }
    
    /// <summary>
    /// Handle trigger enter (works with trigger colliders)
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Check if hit player
        if (other.CompareTag("Player"))
        {
            // Goes through the same per-player cooldown as the stay damage, so entering and
            // staying in the same frame hits only once.
            DealDamage(other);
        }
        // Check if hit barrier
        else if (other.CompareTag("Barrier") && other.TryGetComponent<BarrierBehaviour>(out var barrier))
        {
            // No cooldown for barriers; a barrier takes damage once each time it enters the
            // trigger.
            barrier.TakeDamage(damage);
            if (enableDebugLogs)
                Debug.Log($"ShootingStarLaser hit barrier. Damage: {damage}");
        }
    }
    
    /// <summary>
    /// Handle continuous trigger stay (for continuous damage)
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        // With an interval of zero this never runs, so players take damage only on entry.
        if (damageInterval > 0f && other.CompareTag("Player"))
        {
            // Allow continuous damage at intervals (per player)
            DealDamage(other);
        }
    }
    
    /// <summary>
    /// Deal damage to player if conditions are met
    /// </summary>
    private void DealDamage(Collider2D other)
    {
        // Check if enough time has passed since last damage (for continuous damage per player)
        UnitsStats playerStats = other.GetComponent<UnitsStats>();
        if (playerStats == null)
            return;
            
        // Only rate-limit when a damage interval is set
        if (damageInterval > 0f)
        {
            // Uses scaled time, so the interval stretches or shrinks with Time.timeScale.
            float currentTime = Time.time;
            
            // Check if this player was damaged recently (by its UnitsStats instance)
            if (lastDamageTimes.TryGetValue(playerStats, out float lastDamageTime) && 
                currentTime - lastDamageTime < damageInterval)
            {
                return; // Too soon, skip this damage call
            }
            
            // Update last damage time for this player
            lastDamageTimes[playerStats] = currentTime;
        }
        
        playerStats.TakeDamage(damage);
        
        if (enableDebugLogs)
            Debug.Log($"ShootingStarLaser hit player. Damage: {damage}");
    }
    
    /// <summary>
    /// Clean up when destroyed
    /// </summary>
    private void OnDestroy()
    {
        // Clear cached damage times
        lastDamageTimes.Clear();
    }
}
