/*
 * Moves the boss across the screen in one horizontal pass. It appears just past a randomly chosen
 * side edge at a random height, drifts inward slowly for a fixed time, then dashes past the
 * opposite edge and hides. StartPattern fetches the boss's components and restores visibility. The
 * first UpdatePattern call picks the side and places the boss, and later calls advance an
 * Entering, Dashing, Complete state machine. Screen edges come from the orthographic camera's
 * half-width, and IsPatternComplete turns true once Complete is reached.
 */
using UnityEngine;

public class HorizontalDashPattern : BossPattern
{
    [Header("Position Settings")]
    [SerializeField] private float spawnOffset = 3f; // How far off screen to spawn
    [SerializeField] private float minYPosition = -3f;
    [SerializeField] private float maxYPosition = 3f;
    
    [Header("Movement Settings")]
    [SerializeField] private float entryDuration = 1.5f;
    [SerializeField] private float entrySpeed = 3f;
    [SerializeField] private float dashSpeed = 20f;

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
    /// <summary>
    /// Placement waits for the first UpdatePattern and is retried each step while no camera
    /// resolves; stateTimer does not advance until this is true.
    /// </summary>
    private bool isInitialized;

    public override void StartPattern()
    {
        ResolveMainCamera();
        animator = bossController.GetComponent<Animator>();
        spriteRenderer = bossController.GetComponent<SpriteRenderer>();
        bossCollider = bossController.GetComponent<Collider2D>();
        rb = bossController.GetComponent<Rigidbody2D>();
        // Without a Rigidbody2D the method returns before any reset, so currentState keeps its
        // previous value and UpdatePattern returns at once on every step.
        if (rb != null)
        {
            // Kinematic so the body moves only through position writes and MovePosition, not
            // gravity or collisions.
            rb.isKinematic = true;
            rb.simulated = true;
        }
        else
            return;
        bossController.gameObject.SetActive(true);
        // Restores the alpha and collider that HandleDashing turned off at the end of a previous
        // run.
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
        // orthographicSize is half the view height, so times aspect it gives half the width.
        // Example: size 5 and aspect 16/9 give about 8.89. With the camera at x 0 and spawnOffset
        // 3, the boss starts at x 11.89 or -11.89.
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
            // Above 0.5 picks the right side; the boss then travels toward the other side, and
            // SetStartPosition reads movingRight for the sprite flip.
            bool spawnOnRight = Random.value > 0.5f;
            movingRight = !spawnOnRight; // Move towards the opposite side
            if (!SetStartPosition(spawnOnRight))
                return;
            isInitialized = true;
        }

        // The Complete state has no case, so the boss stays where it left the screen until
        // StartPattern runs again.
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

        // Checked after the move, so the step that crosses entryDuration still moves at entry
        // speed. With defaults, 3 units per second for 1.5 seconds covers 4.5 units, taking the
        // boss from 11.89 to about 7.39, just inside the 8.89 edge.
        if (stateTimer >= entryDuration)
        {
            currentState = DashState.Dashing;
            stateTimer = 0;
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

        rb.MovePosition(currentPos + movement);

        // Check if off screen
        float cameraX = mainCamera.transform.position.x;
        float horizontalBound = mainCamera.orthographicSize * mainCamera.aspect;
        
        // The exit line mirrors the spawn line on the far side. From about 7.39 to below -11.89 is
        // roughly 19.3 units, a little under a second at dashSpeed 20.
        bool isOffScreen = movingRight 
            ? rb.position.x > cameraX + horizontalBound + spawnOffset
            : rb.position.x < cameraX - horizontalBound - spawnOffset;

        if (isOffScreen)
        {
            // Zero alpha and a disabled collider hide the boss without deactivating its
            // GameObject; StartPattern reverses both.
            if (spriteRenderer != null)
            {
                Color color = spriteRenderer.color;
                color.a = 0;
                spriteRenderer.color = color;
            }
            if (bossCollider != null)
                bossCollider.enabled = false;
            currentState = DashState.Complete;
            enemyAnimator.SetMove(false);
        }
    }
    public override void EndPattern()
    {
        enemyAnimator.SetMove(false);
    }

    public override bool IsPatternComplete()
    {
        return currentState == DashState.Complete;
    }
}
