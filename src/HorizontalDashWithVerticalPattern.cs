/*
 * Runs the same enter-then-dash pass as the plain horizontal dash, with one vertical lunge during
 * the dash. After verticalDelay seconds of dashing, the formation's height is captured once and
 * clamped to the spawn range. The boss then moves toward that height at verticalSpeed while still
 * dashing, snapping onto it when the remaining gap fits in one step. Both axes are combined into a
 * single MovePosition per step. An Animator bool named Pounce is on while the vertical move is in
 * progress, and StartPattern resets the vertical flags for a new run.
 */
using UnityEngine;

public class HorizontalDashWithVerticalPattern : BossPattern
{
    [Header("Position Settings")]
    [SerializeField] private float spawnOffset = 3f; // How far off screen to spawn
    [SerializeField] private float minYPosition = -3f;
    [SerializeField] private float maxYPosition = 3f;
    
    [Header("Movement Settings")]
    [SerializeField] private float entryDuration = 1.5f;
    [SerializeField] private float entrySpeed = 3f;
    [SerializeField] private float dashSpeed = 20f;
    [SerializeField] private float verticalSpeed = 10f;
    [SerializeField] private float verticalDelay = 0.5f;

    [Header("Camera")]
    [Tooltip("Gameplay camera for screen bounds. If unset, Camera.main is used.")]
    [SerializeField] private Camera mainCamera;

    public override bool UseFixedUpdateForPatternStep => true;

    private enum DashState
    {
        Entering,
        Dashing,
        Complete
    }

    private DashState currentState;
    private float stateTimer;
    private bool movingRight;
    private Animator animator;
    private SpriteRenderer spriteRenderer;
    private Collider2D bossCollider;
    private Rigidbody2D rb;
    private bool isInitialized;
    /// <summary>
    /// Counts dashing time until verticalDelay; it stops counting once the vertical move starts.
    /// </summary>
    private float verticalTimer;
    /// <summary>
    /// True only between capturing the target height and arriving at it.
    /// </summary>
    private bool isMovingVertically;
    /// <summary>
    /// Clamped formation height captured at the moment the delay expires; it does not follow the
    /// formation afterwards.
    /// </summary>
    private float targetY;
    /// <summary>
    /// Allows only one vertical move per run, so after the boss arrives, the delay check never
    /// fires again.
    /// </summary>
    private bool hasSetTargetY;

    public override void StartPattern()
    {
        ResolveMainCamera();
        animator = bossController.GetComponent<Animator>();
        spriteRenderer = bossController.GetComponent<SpriteRenderer>();
        bossCollider = bossController.GetComponent<Collider2D>();
        rb = bossController.GetComponent<Rigidbody2D>();
        // Without a Rigidbody2D the method returns before any reset, so the vertical flags and
        // state keep their previous values.
        if (rb != null)
        {
            rb.isKinematic = true;
            rb.simulated = true;
        }
        else
            return;
        bossController.gameObject.SetActive(true);
        if (spriteRenderer != null)
        {
            Color c = spriteRenderer.color;
            c.a = 1;
            spriteRenderer.color = c;
        }

        if (bossCollider != null)
            bossCollider.enabled = true;
        if (animator != null)
        {
            animator.Rebind();          // full reset of state
            animator.Update(0f);        // freeze on frame 0 of "Idle"
        }
        isInitialized = false;

        currentState = DashState.Entering;
        stateTimer = 0;
        verticalTimer = 0;
        isMovingVertically = false;
        hasSetTargetY = false;
    }

    private bool ResolveMainCamera()
    {
        if (mainCamera == null)
            mainCamera = Camera.main;
        return mainCamera != null;
    }

    private bool SetStartPosition(bool spawnOnRight)
    {
        if (!ResolveMainCamera())
            return false;
        // Get camera bounds
        float cameraX = mainCamera.transform.position.x;
        float horizontalBound = mainCamera.orthographicSize * mainCamera.aspect;
        
        float targetX = spawnOnRight 
            ? cameraX + horizontalBound + spawnOffset 
            : cameraX - horizontalBound - spawnOffset;
            
        // Random Y position
        float targetY = Random.Range(minYPosition, maxYPosition);
        
        // Set position using Rigidbody2D for consistency
        Vector2 startPos = new Vector2(targetX, targetY);
        if (rb != null)
        {
            rb.position = startPos;
        }
        
        // Flip sprite based on movement direction (right moving = flip X)
        if (spriteRenderer != null)
        {
            spriteRenderer.flipX = movingRight;
        }

        if (animator != null)
        {
            animator.Play("Move", 0, 0f);
        }

        // animate the boss
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(true); // Start move animation
        }
        else
        {
            enemyAnimator = bossController.GetComponent<EnemyAnimator>();
            if (enemyAnimator != null)
            {
                enemyAnimator.SetMove(true);
            }
        }
        return true;
    }

    public override void UpdatePattern()
    {
        // Initialize random direction at start
        if (rb == null)
            return;
        if (!isInitialized)
        {
            bool spawnOnRight = Random.value > 0.5f;
            movingRight = !spawnOnRight; // Move towards the opposite side
            if (!SetStartPosition(spawnOnRight))
                return;
            isInitialized = true;
        }

        stateTimer += Time.deltaTime;
        switch (currentState)
        {
            case DashState.Entering:
                HandleEntering();
                break;

            case DashState.Dashing:
                HandleDashing();
                break;
        }
    }
    private void HandleEntering()
    {
        // Use Rigidbody2D for consistent physics
        if (rb == null)
            return;
        
        // Move in the determined direction
        float xDirection = movingRight ? 1 : -1;
        Vector2 currentPos = rb.position;
        Vector2 movement = Vector2.right * xDirection * entrySpeed * Time.deltaTime;

        rb.MovePosition(currentPos + movement);

        if (stateTimer >= entryDuration)
        {
            currentState = DashState.Dashing;
            stateTimer = 0;
            // Also zeroed here so the delay counts from the start of dashing, not from the start
            // of the pattern.
            verticalTimer = 0;
        }
    }

    private void HandleDashing()
    {
        // Use Rigidbody2D for consistent physics
        if (rb == null)
            return;
        
        if (!ResolveMainCamera())
            return;
        
        float xDirection = movingRight ? 1 : -1;
        Vector2 currentPos = rb.position;
        Vector2 movement = Vector2.right * xDirection * dashSpeed * Time.deltaTime;

        // Handle vertical timing
        if (!isMovingVertically)
        {
            // Time keeps accumulating after the delay passes, so a missing formation is retried on
            // every step.
            verticalTimer += Time.deltaTime;
            if (verticalTimer >= verticalDelay && !hasSetTargetY)
            {
                // Save Y position at the moment vertical timer completes
                Transform formation = bossController.FormationTransform;
                if (formation != null)
                {
                    float formationY = formation.position.y;
                    // Example: formation at y 5 with the default range gives a target of 3, so the
                    // boss never leaves its spawn band.
                    targetY = Mathf.Clamp(formationY, minYPosition, maxYPosition);
                    hasSetTargetY = true;
                    isMovingVertically = true;
                    if (animator != null)
                    {
                        animator.SetBool("Pounce", true);
                    }
                }
            }
        }
        else
        {
            // Apply vertical movement
            float currentY = currentPos.y;
            // Mathf.Sign returns 1 for zero, which is harmless because a zero gap snaps in the
            // check below.
            float yDirection = Mathf.Sign(targetY - currentY);
            float yMovement = verticalSpeed * yDirection * Time.deltaTime;
            
            // Check if we've reached the target Y
            if (Mathf.Abs(currentY - targetY) <= Mathf.Abs(yMovement))
            {
                // Snap to target Y and stop vertical movement
                currentPos.y = targetY;
                // Example: verticalSpeed 10 and a step of 0.02 seconds move 0.2 units. At y 1.1
                // with target 1.0 the gap of 0.1 fits, so the boss snaps onto 1.0 rather than
                // overshooting to 0.9.
                isMovingVertically = false;
                if (animator != null)
                {
                    animator.SetBool("Pounce", false);
                }
            }
            else
            {
                currentPos.y += yMovement;
            }
        }

        // Apply horizontal movement
        currentPos.x += movement.x;
        // Vertical and horizontal changes go into one MovePosition, so both axes move together
        // within the same step.
        rb.MovePosition(currentPos);

        // Check if off screen
        float cameraX = mainCamera.transform.position.x;
        float horizontalBound = mainCamera.orthographicSize * mainCamera.aspect;
        
        // The exit test looks only at x, so the vertical move does not delay completion.
        bool isOffScreen = movingRight 
            ? rb.position.x > cameraX + horizontalBound + spawnOffset
            : rb.position.x < cameraX - horizontalBound - spawnOffset;

        if (isOffScreen)
        {
            if (spriteRenderer != null)
            {
                Color color = spriteRenderer.color;
                color.a = 0;
                spriteRenderer.color = color;
            }
            if (bossCollider != null)
                bossCollider.enabled = false;
            currentState = DashState.Complete;
            // No EnemyAnimator may have been found during SetStartPosition.
            if (enemyAnimator != null)
                enemyAnimator.SetMove(false);
        }
    }
    public override void EndPattern()
    {
        // Guarded the same way as the exit step in HandleDashing.
        if (enemyAnimator != null)
            enemyAnimator.SetMove(false);
    }
    public override bool IsPatternComplete()
    {
        return currentState == DashState.Complete;
    }
}
