/*
 * Runs the same enter-then-dash pass as the plain horizontal dash, adding a grenade volley. On the
 * first dashing step it starts a coroutine that throws grenadeCount grenades, one every
 * grenadeSpacing seconds. Each throw places a warning marker at the target and spawns a grenade at
 * throwPoint. A second coroutine moves that grenade along a sine-raised arc for grenadeFlightTime,
 * then destroys it. The first throw fixes the line's starting x, direction and whether it aims
 * above or below; each later throw steps grenadeXOffset further along. StartPattern resets the
 * dash state and the grenade counters for a new run.
 */
using UnityEngine;
using System.Collections;

public class HorizontalDashWithGrenadesPattern : BossPattern
{
    [Header("Position Settings")]
    [SerializeField] private float spawnOffset = 3f; // How far off screen to spawn
    [SerializeField] private float minYPosition = -3f;
    [SerializeField] private float maxYPosition = 3f;
    
    [Header("Movement Settings")]
    [SerializeField] private float entryDuration = 1.5f;
    [SerializeField] private float entrySpeed = 3f;
    [SerializeField] private float dashSpeed = 20f;
    [SerializeField] private float grenadeFlightTime = 1f;
    [SerializeField] private float arcHeight = 3f;
    [SerializeField] private float grenadeSpacing = 0.5f;
    [SerializeField] private float grenadeXOffset = 2f;
    [SerializeField] private float minYOffset;
    [SerializeField] private float maxYOffset;
    
    [Header("Grenade Settings")]
    [SerializeField] private GameObject grenadePrefab;
    [SerializeField] private GameObject warningPrefab;
    [SerializeField] private Transform throwPoint;
    [SerializeField] private int grenadeCount = 5;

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
    /// Guards against starting a second volley on later dashing steps; cleared in StartPattern.
    /// </summary>
    private bool hasStartedGrenadeSequence;
    /// <summary>
    /// Boss x at the first throw; every later target x is measured from it, so the line does not
    /// follow the boss.
    /// </summary>
    private float firstGrenadeX;
    /// <summary>
    /// Direction frozen at the first throw, so the whole line extends one way.
    /// </summary>
    private bool isMovingRight;
    /// <summary>
    /// Counts throws that got past the formation check; zero marks the first throw, which captures
    /// the line's origin and aim.
    /// </summary>
    private int currentGrenadeIndex;
    private bool isAimingUp;

    public override void StartPattern()
    {
        ResolveMainCamera();
        animator = bossController.GetComponent<Animator>();
        spriteRenderer = bossController.GetComponent<SpriteRenderer>();
        bossCollider = bossController.GetComponent<Collider2D>();
        rb = bossController.GetComponent<Rigidbody2D>();
        // Without a Rigidbody2D the method returns before any reset, so the grenade counters and
        // state keep their previous values and UpdatePattern does nothing.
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
        hasStartedGrenadeSequence = false;
        currentState = DashState.Entering;
        stateTimer = 0;
        currentGrenadeIndex = 0;
        isAimingUp = false;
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
            // The boss enters from the chosen side and travels toward the other, and HandleDashing
            // moves it the same way.
            movingRight = !spawnOnRight; // Move towards the opposite side
            if (!SetStartPosition(spawnOnRight))
                return;
            isInitialized = true;
        }

        // The switch has no case for Complete, so movement stops after the exit while already
        // scheduled grenades still fly.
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

        // With defaults, the boss drifts 4.5 units inward over 1.5 seconds before dashing.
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

        // Start grenade sequence when dashing begins
        if (!hasStartedGrenadeSequence)
        {
            hasStartedGrenadeSequence = true;
            // The coroutine runs on this component and does not check currentState. With defaults
            // the dash lasts about a second, but five throws at 0.5 second spacing end at 2
            // seconds, so later grenades come after the boss has left the screen.
            StartCoroutine(ThrowGrenadeSequence());
        }

        // Check if off screen
        float cameraX = mainCamera.transform.position.x;
        float horizontalBound = mainCamera.orthographicSize * mainCamera.aspect;
        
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
            enemyAnimator.SetMove(false);
        }
    }

    private IEnumerator ThrowGrenadeSequence()
    {
        // Throw grenades in a straight line
        for (int i = 0; i < grenadeCount; i++)
        {
            ThrowGrenade();
            // The first throw happens immediately; the wait comes after each throw, including the
            // last.
            yield return new WaitForSeconds(grenadeSpacing);
        }
    }

    private void ThrowGrenade()
    {
        // Returning here skips the index increment. A missing formation therefore drops that
        // grenade, and the next call is again treated as the first throw.
        if (formationTransform == null)
            return;

        // Calculate grenade target position based on boss position
        if (currentGrenadeIndex == 0)
        {
            // First grenade: capture boss position and determine if aiming up or down
            firstGrenadeX = rb.position.x;
            // The formation's height relative to the boss is read once, so every grenade in the
            // volley goes to the same side.
            isMovingRight = movingRight; // Store direction
            
            // Determine vertical aim based on formation position relative to boss
            isAimingUp = formationTransform.position.y > rb.position.y;
        }

        // Offset subsequent grenades horizontally, always moving towards target Y height
        float grenadeX = firstGrenadeX + (grenadeXOffset * currentGrenadeIndex);
        // Example: first x 5, offset 2, moving left gives targets at 5, 3, 1, -1 and -3 for five
        // grenades.
        if (!isMovingRight)
        {
            grenadeX = firstGrenadeX - (grenadeXOffset * currentGrenadeIndex);
        }

        // Aim at extended Y position above or below the boss's range
        float targetY = isAimingUp 
            ? maxYPosition + maxYOffset // Go extra high
            : minYPosition + minYOffset; // Go extra low

        // With default positions and zero offsets, upward targets sit at y 3 and downward ones at
        // y -3, the edges of the boss's spawn range.
        Vector2 targetPos = new Vector2(grenadeX, targetY);

        // Instantiate warning prefab at target position
        if (warningPrefab != null)
        {
            // The marker is placed at the landing point before the grenade appears, so it shows
            // where the grenade will arrive.
            Instantiate(warningPrefab, targetPos, Quaternion.identity);
        }

        // Throw grenade in arc
        if (grenadePrefab != null && throwPoint != null)
        {    
            // The grenade starts at throwPoint's position at the moment of the throw; since
            // throwPoint is a serialized Transform, it may move with the boss.
            GameObject grenade = Instantiate(grenadePrefab, throwPoint.position, Quaternion.identity);
            StartCoroutine(MoveGrenadeInArc(grenade, throwPoint.position, targetPos));
        }

        currentGrenadeIndex++;
    }

    /// <summary>
    /// Example: start (0,0), end (4,-2), arcHeight 3. At the halfway point the straight line is at
    /// (2,-1), and the sine adds 3, giving (2,2).
    /// </summary>
    private IEnumerator MoveGrenadeInArc(GameObject grenade, Vector2 start, Vector2 end)
    {
        float elapsed = 0;
        
        while (elapsed < grenadeFlightTime)
        {
            elapsed += Time.deltaTime;
            // Elapsed is advanced before use, so the first step is already past the start. On the
            // last step t can pass 1: Lerp clamps to the end, and the sine term turns slightly
            // negative.
            float t = elapsed / grenadeFlightTime;
            
            // Linear horizontal movement
            Vector2 currentPos = Vector2.Lerp(start, end, t);
            
            // Add arc by raising Y with sine wave
            float arc = Mathf.Sin(t * Mathf.PI) * arcHeight;
            currentPos.y += arc;
            
            // The previous frame's position is read before overwriting, so the difference is this
            // frame's travel.
            Vector2 previousPos = grenade.transform.position;
            grenade.transform.position = currentPos;
            
            // Rotate grenade towards movement direction
            if (elapsed > 0f)
            {
                // Facing follows the arc: Atan2 of the travel direction gives the angle about the
                // z axis in degrees.
                Vector2 direction = (currentPos - previousPos).normalized;
                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                grenade.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
            }
            
            yield return null;
        }
        
        // The grenade is removed when its flight time ends, at the target point.
        Destroy(grenade);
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
