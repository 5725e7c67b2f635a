/*
 * Runs a boss attack that waits, then moves the boss straight down or up for a fixed time while
 * firing left and right projectile pairs. StartPattern resets the per-run state and swaps in the
 * charge material. UpdatePattern then advances a Preparing, Charging, Complete state machine
 * driven by one shared timer. IsPatternComplete reports when the Complete state is reached, and
 * EndPattern restores the material. The charge direction lives in a static flag shared by every
 * instance; EndPattern flips it only after a finished run, so completed runs alternate down, up,
 * down.
 */
using UnityEngine;

public class VerticalChargePattern : BossPattern
{
    [Header("Charge Settings")]
    [SerializeField] private bool chargingDown = true;
    [SerializeField] private Material chargeMaterial;
    private Material originalMaterial;
    /// <summary>
    /// Set again by OnEnable, so the first StartPattern after each enable always charges downward,
    /// whatever the static flag held.
    /// </summary>
    private bool isFirstExecution = true;  // Flag to track first execution

    [SerializeField] private float chargeSpeed = 10f;
    [SerializeField] private float chargeDuration = 1f;
    
    [Header("Preparation Settings")]
    [SerializeField] private float preparationTime = 1f;

    private enum ChargeState
    {
        Preparing,
        Charging,
        Complete
    }

    private ChargeState currentState;
    /// <summary>
    /// Seconds spent in the current state; it is zeroed on entering Charging, so shot timing and
    /// chargeDuration are measured from the start of the charge.
    /// </summary>
    private float stateTimer;
    private Vector3 chargeStartPosition;

    [Header("Animation Settings")]
    [SerializeField] private float moveThreshold = 0.01f;
    private Vector3 lastPosition;
    
    [Header("Projectile Settings")]
    [SerializeField] private GameObject projectilePrefab;
    [SerializeField] private float projectileSpeed = 8f;
    [SerializeField] private int shotsPerCharge = 3;
    [SerializeField] private float timeBetweenShots = 0.3f;
    /// <summary>
    /// Measured on the same clock as stateTimer and zeroed in StartPattern, so the first pair fires
    /// on the first Charging frame.
    /// </summary>
    private float nextShotTime;
    private int shotsFired;

    [SerializeField] private SpriteRenderer spriteRenderer;  // Reference to the boss's sprite renderer

    // Static variable to persist direction between instances
    private static bool globalChargingDown = true;

    private void OnEnable()
    {
        // Reset state when enabled
        isFirstExecution = true;
        // Because the flag is static, enabling any one instance resets the direction for all of
        // them.
        globalChargingDown = true;
        Debug.Log("VerticalChargePattern enabled: Reset to initial state");
    }

    public override void StartPattern()
    {
        // Set the direction at the start of every pattern
        if (isFirstExecution)
        {
            globalChargingDown = true;
            chargingDown = true;
            isFirstExecution = false;
            Debug.Log("First execution: Forcing downward direction");
        }
        else
        {
            // For subsequent executions, use the global direction
            chargingDown = globalChargingDown;
            Debug.Log($"Starting with direction: {(chargingDown ? "Down" : "Up")}");
        }

        // Get sprite renderer if not assigned
        if (spriteRenderer == null)
        {
            spriteRenderer = bossController.GetComponent<SpriteRenderer>();
        }

        if (enemyAnimator == null)
        {
            Debug.LogError("EnemyAnimator reference is null!");
            return;
        }

        // Store original material
        if (spriteRenderer != null)
        {
            // Captured before the charge material is applied so that EndPattern can put it back.
            originalMaterial = spriteRenderer.material;
        }

        currentState = ChargeState.Preparing;
        stateTimer = 0f;
        lastPosition = bossController.transform.position;
        
        // Reset shooting variables
        shotsFired = 0;
        nextShotTime = 0f;

        // Change material
        if (spriteRenderer != null && chargeMaterial != null)
        {
            spriteRenderer.material = chargeMaterial;
        }

        // Reset animations
        enemyAnimator.SetMove(false);
    }

    public override void UpdatePattern()
    {
        // The timer advances before the state handlers run, so each transition check sees the
        // current frame's time.
        stateTimer += Time.deltaTime;

        // Complete has no case, so the boss stands still until the caller sees IsPatternComplete
        // and calls EndPattern.
        switch (currentState)
        {
            case ChargeState.Preparing:
                HandlePreparingState();
                break;

            case ChargeState.Charging:
                HandleChargingState();
                break;
        }

        UpdateAnimation();
    }

    private void HandlePreparingState()
    {
        if (stateTimer >= preparationTime)
        {
            currentState = ChargeState.Charging;
            stateTimer = 0f;
            // Store start position when charging begins
            chargeStartPosition = bossController.transform.position;
            Debug.Log("Preparation complete, starting charge!");
        }
    }

    private void HandleChargingState()
    {
        // Charge vertically
        float chargeDirection = chargingDown ? -1f : 1f;
        // Movement is framerate-independent: with chargeSpeed 10 and chargeDuration 1, the boss
        // travels about 10 units along the y axis.
        Vector3 moveAmount = Vector3.up * chargeDirection * chargeSpeed * Time.deltaTime;
        bossController.transform.position += moveAmount;
        
        // Handle shooting
        if (shotsFired < shotsPerCharge && stateTimer >= nextShotTime)
        {
            ShootProjectiles();
            shotsFired++;
            nextShotTime = stateTimer + timeBetweenShots;
        }

        if (stateTimer >= chargeDuration)
        {
            currentState = ChargeState.Complete;
            enemyAnimator.SetMove(false);
            Debug.Log("Charge complete!");
        }
    }

    private void ShootProjectiles()
    {
        // Shoot left
        GameObject leftProjectile = Instantiate(projectilePrefab, bossController.transform.position, Quaternion.identity);
        EnemyProjectile leftProjectileComponent = leftProjectile.GetComponent<EnemyProjectile>();
        Rigidbody2D leftRb = leftProjectile.GetComponent<Rigidbody2D>();
        // Direction, rotation and velocity are set only when the spawned object carries both
        // EnemyProjectile and Rigidbody2D.
        if (leftProjectileComponent != null && leftRb != null)
        {
            leftProjectileComponent.SetDirection(Vector2.left);
            leftProjectile.transform.rotation = Quaternion.Euler(0, 0, -90); // Rotate sprite for left direction
            leftRb.velocity = Vector2.left * projectileSpeed;
        }

        // Shoot right
        GameObject rightProjectile = Instantiate(projectilePrefab, bossController.transform.position, Quaternion.identity);
        EnemyProjectile rightProjectileComponent = rightProjectile.GetComponent<EnemyProjectile>();
        Rigidbody2D rightRb = rightProjectile.GetComponent<Rigidbody2D>();
        if (rightProjectileComponent != null && rightRb != null)
        {
            rightProjectileComponent.SetDirection(Vector2.right);
            rightProjectile.transform.rotation = Quaternion.Euler(0, 0, 90); // Rotate sprite for right direction
            rightRb.velocity = Vector2.right * projectileSpeed;
        }
        
        // The caller increments shotsFired after this method returns, hence the +1 in the count.
        Debug.Log($"Shot projectiles! ({shotsFired + 1}/{shotsPerCharge})");
    }

    private void UpdateAnimation()
    {
        if (enemyAnimator != null)
        {
            Vector3 currentPosition = bossController.transform.position;
            float distanceMoved = Vector3.Distance(lastPosition, currentPosition);
            
            // Only show movement animation during charge
            if (currentState == ChargeState.Charging)
            {
                // moveThreshold is a per-frame distance: at chargeSpeed 10 and 60 frames per
                // second the boss moves about 0.17 units a frame, well above 0.01.
                enemyAnimator.SetMove(distanceMoved > moveThreshold);
            }
            else
            {
                enemyAnimator.SetMove(false);
            }
            
            // Updated every frame, so distanceMoved always covers a single frame.
            lastPosition = currentPosition;
        }
    }

    public override void EndPattern()
    {
        // Toggle the direction when the pattern has completed
        if (currentState == ChargeState.Complete)
        {
            // An interrupted run, ended before Complete, leaves the direction unchanged, so the
            // next run repeats it.
            globalChargingDown = !globalChargingDown;
            Debug.Log($"Pattern completed. Next direction will be: {(globalChargingDown ? "Down" : "Up")}");
        }

        // Reset animation
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(false);
        }

        // Restore original material
        if (spriteRenderer != null && originalMaterial != null)
        {
            spriteRenderer.material = originalMaterial;
        }
    }

    public override bool IsPatternComplete()
    {
        return currentState == ChargeState.Complete;
    }

    private void OnDisable()
    {
        // Reset animation when disabled
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(false);
        }
    }

    // Manually reset the direction to down
    public static void ResetDirection()
    {
        // Affects only runs after the first one since enable, because StartPattern forces downward
        // on a first execution anyway.
        globalChargingDown = true;
        Debug.Log("VerticalChargePattern: Direction manually reset to down");
    }

    // Visualize the charge path in the editor
    private void OnDrawGizmosSelected()
    {
        if (Application.isPlaying && currentState != ChargeState.Complete)
        {
            Gizmos.color = Color.red;
            Vector3 direction = chargingDown ? Vector3.down : Vector3.up;
            // The end point assumes the full charge at constant speed, for example 10 × 1 = 10
            // units from the start. Before a charge begins, chargeStartPosition holds the previous
            // run's value, or zero if there has been none.
            Vector3 endPos = chargeStartPosition + direction * chargeSpeed * chargeDuration;
            Gizmos.DrawLine(chargeStartPosition, endPos);
        }
    }
} 
