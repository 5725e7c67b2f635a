using UnityEngine;
using System.Collections;

/// <summary>
/// Hidden enemy that fades in, charges along a direction fixed at charge start, rests, fades out
/// and teleports near its last position. Its collider is enabled only while it is visible.
/// </summary>
public class StealthCharger : MonoBehaviour
{
    private enum State { Hidden, Prep, Charging, Rest }

    [Header("Fade Settings")]
    [SerializeField] private float fadeTransitionSpeed = 2f;

    [Header("Prep & Rest")]
    [SerializeField] private float prepDuration = 0.8f;
    [SerializeField] private float restDuration = 1f;

    /// <summary>
    /// Wait after teleporting, before the next hidden period starts.
    /// </summary>
    [SerializeField] private float cooldownAfterRest = 1.5f;
    /// <summary>
    /// Radius around the current position for teleport candidates; a candidate must also lie inside
    /// boundaryCollider when one is active.
    /// </summary>
    [SerializeField] private float maxTeleportDistance = 4f;

    [Header("Charge Settings")]
    [SerializeField] private float chargeSpeed = 10f;
    /// <summary>
    /// Added to currentSpeed every second while charging. With 10 base speed and 5 acceleration,
    /// speed is 20 after two seconds.
    /// </summary>
    [SerializeField] private float chargeAcceleration = 5f; // How much the speed increases per second
    /// <summary>
    /// Upper limit in seconds; the charge can end sooner when the next step would leave the
    /// boundary.
    /// </summary>
    [SerializeField] private float chargeDuration = 2f; // Maximum charge duration
    private Vector2 chargeDirection = Vector2.zero;

    [Header("References")]
    [SerializeField] private SpriteRenderer spriteRenderer;
    [SerializeField] private Animator animator;
    [SerializeField] private GameObject spawnPrefab;
    [SerializeField] private Collider2D boundaryCollider; // Collider to keep charger inside

    private Transform player;
    private Collider2D enemyCollider;  // Store reference to enemy's collider

    /// <summary>
    /// Kept apart from spriteRenderer.color so fades continue from the last value even when no
    /// renderer is assigned.
    /// </summary>
    private float currentAlpha;
    private float currentSpeed; // Tracks current speed during acceleration
    private bool isVisible;
    private bool chargeStoppedByBoundary = false;
    private bool isActive = true;  // Track if this instance is active
    private State currentState;

    private void Start()
    {
        // Find player with null check
        PlayerMovement playerObj = FindObjectOfType<PlayerMovement>();
        if (playerObj != null)
        {
            player = playerObj.transform;
        }
        else
        {
            Debug.LogError("StealthCharger: Player not found!");
            // Disabling the component stops Update, and MovementPattern is never started, so this
            // enemy stays idle.
            enabled = false;
            return;
        }

        if (spriteRenderer == null)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }

        // Get reference to enemy's 2D collider
        enemyCollider = GetComponent<Collider2D>();
        
        // Validate boundary collider
        if (boundaryCollider != null && !boundaryCollider.isTrigger)
        {
            Debug.LogWarning("StealthCharger: boundaryCollider should be set to isTrigger!");
        }

        // Initialize invisible and non-collidable
        SetAlpha(0f);
        if (enemyCollider != null)
        {
            enemyCollider.enabled = false;
        }
        
        isVisible = false;
        
        // Set Z position to ensure proper draw order
        Vector3 position = transform.position;
        // Z is forced to -1 here and on every move so draw order stays the same.
        position.z = -1f;
        transform.position = position;

        StartCoroutine(MovementPattern());
    }

    private void Update()
    {
        // Don't process if this instance is no longer active
        if (!isActive) return;
        
        // Continuous charge towards player's last known direction
        if (currentState == State.Charging)
        {
            // Movement happens per frame here while ChargeAtPlayer only counts time; the two share
            // currentState and chargeStoppedByBoundary.
            ChargeTowardsPlayer();
        }
    }

    private void SetVisible(bool visible)
    {
        isVisible = visible;
        
        // Update enemy's collider enabled state directly
        if (enemyCollider != null)
        {
            enemyCollider.enabled = isVisible;
        }
    }

    private IEnumerator FadeToAlpha(float targetAlpha)
    {
        // The 0.01 tolerance ends the loop, then the exact target is set so alpha never stays just
        // short of 0 or 1.
        while (Mathf.Abs(currentAlpha - targetAlpha) > 0.01f)
        {
            // At speed 2, a full fade from 0 to 1 takes about half a second. A speed of zero or
            // less never reaches the target, so the loop never ends.
            currentAlpha = Mathf.MoveTowards(currentAlpha, targetAlpha, fadeTransitionSpeed * Time.deltaTime);
            SetAlpha(currentAlpha);
            yield return null;
        }
        currentAlpha = targetAlpha;
        SetAlpha(currentAlpha);
    }

    private IEnumerator MovementPattern()
    {
        // No initial fade in - stay hidden until first charge attack
        
        // Main movement loop
        while (isActive)
        {
            // Hidden state (short delay)
            currentState = State.Hidden;
            yield return new WaitForSeconds(0.3f); // Brief hidden period between attacks

            // Prep state - Fade to visible and wind up
            currentState = State.Prep;
            yield return FadeToAlpha(1f); // Fade to visible
            // The collider is enabled only after the fade-in ends, so a half-faded sprite cannot
            // be hit.
            SetVisible(true); // Make collider visible
            yield return new WaitForSeconds(prepDuration); // Prepare to charge

            // Charge at fixed position
            chargeStoppedByBoundary = false;
            // Waiting on the nested coroutine keeps the rest from starting until the charge has
            // ended.
            yield return StartCoroutine(ChargeAtPlayer());
            currentState = State.Rest;
            yield return new WaitForSeconds(restDuration); // Rest after the charge

            // The collider is disabled before the fade-out, so the fading sprite no longer
            // collides.
            SetVisible(false);
            yield return FadeToAlpha(0f); // Fade back to invisible
            
            // Teleport to a new valid position
            Vector2 currentPos = transform.position;
            Vector2 newPosition;
            // When no position is found, the enemy stays where it is and still waits out the
            // cooldown.
            if (TryGetRandomTeleportPosition(currentPos, out newPosition))
            {
                transform.position = new Vector3(newPosition.x, newPosition.y, -1f);
            }
            
            yield return new WaitForSeconds(cooldownAfterRest); // Cooldown before next attack
        }
    }

    // This method gets a random teleport position within the boundary collider
    private bool TryGetRandomTeleportPosition(Vector2 fromPos, out Vector2 result)
    {
        // Default to current position if we can't find a valid one
        result = fromPos;
        
        // If no boundary collider or it's not enabled, just return current position
        if (boundaryCollider == null || !boundaryCollider.enabled || !boundaryCollider.gameObject.activeInHierarchy)
        {
            return false;
        }

        // Try up to 20 times to find a valid position
        for (int i = 0; i < 20; i++)
        {
            // Get a random direction
            float randomAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
            // Uniform distance puts more samples near the centre than an even spread over the disc
            // would.
            float randomDistance = Random.Range(0f, maxTeleportDistance);
            
            // Calculate random position within range
            Vector2 direction = new Vector2(Mathf.Cos(randomAngle), Mathf.Sin(randomAngle));
            Vector2 candidatePosition = fromPos + direction * randomDistance;
            
            // Check if this position is inside the boundary collider
            if (IsPositionWithinCollider(candidatePosition))
            {
                result = candidatePosition;
                return true;
            }
        }
        
        // If we couldn't find a valid position after 20 attempts, return false
        return false;
    }

    private IEnumerator ChargeAtPlayer()
    {
        currentState = State.Charging;
        currentSpeed = chargeSpeed; // Start at base speed
        chargeStoppedByBoundary = false; // Reset the flag before starting new charge

        // Update facing direction once at start of charge
        UpdateFacingDirection();
        
        // Calculate and store direction vector towards player at the start of charge
        if (player != null)
        {
            // The direction is set once, so the charge does not follow the player. If the player
            // overlaps the enemy, normalized gives zero and the enemy only waits out the charge.
            chargeDirection = ((Vector2)player.position - (Vector2)transform.position).normalized;
        }
        else
        {
            chargeDirection = Vector2.zero; // Safety check
        }

        // Play charge animation
        if (animator != null)
        {
            animator.SetTrigger("attack");
        }

        // Charge for fixed duration or until boundary collision
        float elapsedTime = 0f;
        // chargeStoppedByBoundary is set from Update by ChargeTowardsPlayer, so the loop sees it
        // the next frame.
        while (elapsedTime < chargeDuration && !chargeStoppedByBoundary)
        {
            elapsedTime += Time.deltaTime;
            
            // Continue moving in the same direction (ChargeTowardsPlayer handles this)
            yield return null;
        }

        // Reset current speed after charging
        currentSpeed = 0f;
    }

    /// <summary>
    /// Per-frame charge step. The whole step is dropped when it would leave the boundary, so the
    /// enemy stops short of the edge rather than on it.
    /// </summary>
    private void ChargeTowardsPlayer()
    {
        // Update speed based on acceleration rate
        currentSpeed += chargeAcceleration * Time.deltaTime;

        // Calculate next potential position
        Vector2 newPosition = (Vector2)transform.position + chargeDirection * currentSpeed * Time.deltaTime;
        
        // Check if new position is within the boundary collider
        if (boundaryCollider != null && boundaryCollider.enabled && boundaryCollider.gameObject.activeInHierarchy)
        {
            if (IsPositionWithinCollider(newPosition))
            {
                // Position is valid, move normally
                transform.position = new Vector3(newPosition.x, newPosition.y, -1f);
            }
            else
            {
                // Position is outside boundary, stop charging
                currentSpeed = 0f;
                chargeStoppedByBoundary = true;
            }
        }
        else
        {
            // No boundary check, move normally
            transform.position = new Vector3(newPosition.x, newPosition.y, -1f);
        }
    }
    
    /// <summary>
    /// Returns true when there is no active boundary. Anything outside the bounding box returns
    /// false. Points inside the box are always accepted, whatever the later shape checks find.
    /// </summary>
    private bool IsPositionWithinCollider(Vector2 position)
    {
        // If no collider is assigned, always allow movement
        if (boundaryCollider == null || !boundaryCollider.enabled || !boundaryCollider.gameObject.activeInHierarchy)
        {
            return true;
        }
        
        // Convert position to Vector2.x/y
        Vector2 point = new Vector2(position.x, position.y);

        // First use bounds for a quick check
        Bounds bounds = boundaryCollider.bounds;
        Vector2 min = new Vector2(bounds.min.x, bounds.min.y);
        Vector2 max = new Vector2(bounds.max.x, bounds.max.y);
        
        // Quick check if point is outside the bounds
        if (point.x < min.x || point.x > max.x || point.y < min.y || point.y > max.y)
        {
            // Only this bounds test can reject a point, so a non-rectangular boundary is treated
            // as its bounding box.
            return false;
        }
        
        // For more precise checks, use the collider's closest distance
        if (boundaryCollider is EdgeCollider2D)
        {
            // EdgeCollider2D might not be a convex shape, so we need special handling
            return true; // We accept points within bounds for edge colliders
        }
        
        // Create a filter that includes triggers
        Collider2D[] results = new Collider2D[10];
        ContactFilter2D filter;
        filter = new ContactFilter2D();
        filter.NoFilter();
        // Triggers must be included, because the boundary is expected to be a trigger; without
        // this OverlapPoint would not report it.
        filter.useTriggers = true;
        filter.useLayerMask = false;

        // Check if the point overlaps with our boundary
        int count = Physics2D.OverlapPoint(point, filter, results);

        for (int i = 0; i < count; i++)
        {
            if (results[i] == boundaryCollider)
            {
                return true;
            }
        }

        // If bounds check passed but no specific collider hits, 
        // check distance to various collider shapes
        
        // Check if we're dealing with a BoxCollider2D
        BoxCollider2D boxCollider = boundaryCollider as BoxCollider2D;
        if (boxCollider != null)
        {
            // Find the closest point on the box perimeter
            Vector2 closestPoint = boxCollider.ClosestPoint(point);
            float distanceToClosestPoint = Vector2.Distance(point, closestPoint);
            
            // Always consider overlapping points as valid
            return true;
        }
        
        // Check if it's a CircleCollider2D
        CircleCollider2D circleCollider = boundaryCollider as CircleCollider2D;
        if (circleCollider != null)
        {
            // Calculate distance from center
            Vector2 center = circleCollider.bounds.center;
            float radius = circleCollider.radius * Mathf.Max(
                circleCollider.transform.lossyScale.x, 
                circleCollider.transform.lossyScale.y
            );
            
            float distanceToCenter = Vector2.Distance(point, center);
            
            return true;
        }
        
        // For PolygonCollider2D, search only on the boundary's layer
        PolygonCollider2D polyCollider = boundaryCollider as PolygonCollider2D;
        if (polyCollider != null)
        {
            // Layer index turned into a one-bit mask. For layer 8 this gives 256.
            int boundaryLayer = 1 << boundaryCollider.gameObject.layer;
            filter = new ContactFilter2D();
            filter.layerMask = boundaryLayer;
            filter.useTriggers = true;
            filter.useLayerMask = true;
            
            count = Physics2D.OverlapPoint(point, filter, results);
            
            for (int i = 0; i < count; i++)
            {
                if (results[i] == boundaryCollider)
                {
                    return true;
                }
            }
        }
        
        // If we got here and positions are very close to the boundary (within the bounds),
        // we should still consider them valid to avoid boundary issues
        return true;
    }

    private void SetAlpha(float alpha)
    {
        if (spriteRenderer != null)
        {
            Color color = spriteRenderer.color;
            color.a = alpha;
            spriteRenderer.color = color;
        }
    }
    
    // Used to update the sprite based on charge direction
    private void UpdateFacingDirection()
    {
        if (spriteRenderer == null || player == null) return;
        
        // If player is to the left, flip the sprite
        bool shouldFlip = this.transform.position.x > player.position.x;
        
        // Set flipX on the sprite renderer
        spriteRenderer.flipX = shouldFlip;
    }
    
    private void OnDestroy()
    {
        // Make sure to stop all coroutines
        isActive = false;
        StopAllCoroutines();
    }
}
