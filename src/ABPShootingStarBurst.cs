using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Advanced Boss Pattern: Shooting Star Burst
/// Spawns a burst of shooting star attacks from screen edges toward target area
/// Features dim background effect, animator trigger, burst system, and cycle system
/// </summary>
public class ABPShootingStarBurst : AdvancedBossPattern
{
    /// <summary>
    /// Only an Image or SpriteRenderer on this object is used. Any other component makes the dim a
    /// no-op.
    /// </summary>
    [Header("Dim Object Settings")]
    [SerializeField, Tooltip("Image or SpriteRenderer component to fade (dim effect)")]
    private MonoBehaviour dimObject;
    [SerializeField, Tooltip("Target alpha value for dim (0-1)")]
    private float dimAlpha = 0.5f;
    [SerializeField, Tooltip("Time to fade dim in (seconds)")]
    private float dimFadeInTime = 1f;
    [SerializeField, Tooltip("Time to fade dim out (seconds)")]
    private float dimFadeOutTime = 1f;

    [Header("Animator Configuration")]
    [SerializeField] private Animator bossAnimator;
    [SerializeField, Tooltip("Animator trigger parameter name to call before each burst")]
    private string animatorTriggerParameter = "ShootingStarBurst";
    [Header("Spawn Configuration")]
    [SerializeField, Tooltip("Prefab for the shooting star attack")] 
    private GameObject shootingStarPrefab;
    [SerializeField, Tooltip("Collider that defines the target area for shooting stars")] 
    private Collider2D targetAreaCollider;

    [Header("Burst Settings")]
    [SerializeField, Tooltip("Time delay after animator trigger before spawning burst")]
    private float spawnDelayAfterTrigger = 0.5f;
    [SerializeField, Tooltip("Number of shooting stars per burst")]
    private int burstCount = 5;
    [SerializeField, Tooltip("Time window to spawn all stars in the burst (seconds)")]
    private float burstDuration = 2f;

    [Header("Cycle Settings")]
    [SerializeField, Tooltip("Number of times to repeat the cycle (animator trigger + burst)")]
    private int cycleCount = 3;
    [SerializeField, Tooltip("Cooldown time between cycles (seconds)")]
    private float cycleCooldown = 2f;
    [SerializeField, Tooltip("Time to wait after the last burst before fading dim out and ending pattern (seconds)")]
    private float delayAfterLastBurst = 1f;

    [SerializeField, Tooltip("Offset from screen edge for starting position")] 
    private float screenEdgeOffset = 2f;
    [SerializeField, Tooltip("Minimum distance from start to target")]
    private float minDistance = 10f;

    [Header("Components")]
    [SerializeField] private FaceDirectionChecker faceDirectionChecker;

    // Dim component references
    private Image dimImage;
    private SpriteRenderer dimSpriteRenderer;

    // Camera reference
    private Camera mainCamera;
    /// <summary>
    /// This flag is set on start and cleared on end or interrupt, and is read nowhere in this
    /// class.
    /// </summary>
    private bool isCurrentlyActivePattern = false;

    // ========== AdvancedBossPattern overrides ==========

    protected override void OnPatternStart()
    {
        InitializeComponents();
        isCurrentlyActivePattern = true;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootingStarBurst '{patternName}' started");
        }
    }

    protected override void OnPatternEnd()
    {
        isCurrentlyActivePattern = false;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootingStarBurst '{patternName}' ended");
        }
    }

    protected override void OnPatternInterrupt()
    {
        isCurrentlyActivePattern = false;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootingStarBurst '{patternName}' interrupted");
        }
    }

    /// <summary>
    /// Main pattern execution coroutine - repeats cycles based on cycleCount
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Fade dim in (once at start)
        yield return StartCoroutine(FadeDim(true));
        
        // Update facing direction (once at start)
        UpdateFacingDirection();

        // Trigger animator (once at start)
        TriggerAnimation();

        // Wait for animation start (delay before spawning)
        yield return new WaitForSeconds(spawnDelayAfterTrigger);

        // Repeat cycles
        for (int cycle = 0; cycle < cycleCount; cycle++)
        {
            // The trigger and facing update happen once before the first cycle, not per cycle,
            // despite the field tooltip.
            if (enableDebugLogs)
            {
                Debug.Log($"ABPShootingStarBurst '{patternName}': Starting cycle {cycle + 1}/{cycleCount}");
            }

            // Spawn burst of shooting stars
            yield return SpawnBurst();
            
            // Wait cooldown between cycles (not after the last one)
            if (cycle < cycleCount - 1)
            {
                // Cycles that are not the last wait the cooldown. The last one is followed only by
                // delayAfterLastBurst. With the defaults, the spawn phase totals 0.5 + 3 × 2 + 2 ×
                // 2 + 1 = 11.5s plus both fades.
                yield return new WaitForSeconds(cycleCooldown);
            }
        }

        // Wait after last burst to allow last shooting star to complete
        yield return new WaitForSeconds(delayAfterLastBurst);

        // Fade dim out (once at end)
        yield return StartCoroutine(FadeDim(false));
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootingStarBurst '{patternName}' completed");
        }
    }

    /// <summary>
    /// Fade dim up or down
    /// </summary>
    private IEnumerator FadeDim(bool fadeIn)
    {
        // The fade starts from whatever alpha the dim currently has, not from zero, so a fade-out
        // after an interrupted fade-in still lerps down smoothly from the partial value.
        float startAlpha = GetDimAlpha();
        float targetAlpha = fadeIn ? dimAlpha : 0f;
        float fadeTime = fadeIn ? dimFadeInTime : dimFadeOutTime;

        float elapsedTime = 0f;

        // With a fade time of zero or less the loop body never runs and the alpha snaps straight
        // to the target below. Lerp clamps t, so overshooting on the last frame is harmless.
        while (elapsedTime < fadeTime)
        {
            elapsedTime += Time.deltaTime;
            float t = elapsedTime / fadeTime;
            float currentAlpha = Mathf.Lerp(startAlpha, targetAlpha, t);

            ApplyDimAlpha(currentAlpha);
            yield return null;
        }

        // This sets the exact target so the final alpha does not depend on frame timing. For
        // example, with a fade time of 1s and 0.3s frames, the last loop step already clamps t at
        // 1.2.
        ApplyDimAlpha(targetAlpha);

        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootingStarBurst '{patternName}': Dim faded {(fadeIn ? "in" : "out")} to alpha {targetAlpha}");
        }
    }

    /// <summary>
    /// Get current alpha from dim component
    /// </summary>
    private float GetDimAlpha()
    {
        if (dimImage != null)
        {
            return dimImage.color.a;
        }
        else if (dimSpriteRenderer != null)
        {
            return dimSpriteRenderer.color.a;
        }
        return 0f;
    }

    /// <summary>
    /// Apply alpha to dim component
    /// </summary>
    private void ApplyDimAlpha(float alpha)
    {
        if (dimImage != null)
        {
            Color color = dimImage.color;
            color.a = alpha;
            dimImage.color = color;
        }
        else if (dimSpriteRenderer != null)
        {
            Color color = dimSpriteRenderer.color;
            color.a = alpha;
            dimSpriteRenderer.color = color;
        }
    }

    /// <summary>
    /// Trigger animator with specified parameter
    /// </summary>
    private void TriggerAnimation()
    {
        if (bossAnimator == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPShootingStarBurst '{patternName}': Cannot trigger animation - bossAnimator is null!");
            }
            return;
        }

        if (string.IsNullOrEmpty(animatorTriggerParameter))
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPShootingStarBurst '{patternName}': Animator trigger parameter name is empty!");
            }
            return;
        }

        // Debug: Check if parameter exists
        if (!HasAnimatorParameter(bossAnimator, animatorTriggerParameter))
        {
            // This is logged even when debug logs are off, because a misnamed trigger silently
            // skips the animation. The pattern still goes on to spawn stars.
            Debug.LogError($"ABPShootingStarBurst '{patternName}': Animator parameter '{animatorTriggerParameter}' does not exist in animator!");
            return;
        }

        // Trigger the animator parameter
        bossAnimator.SetTrigger(animatorTriggerParameter);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootingStarBurst '{patternName}': ✓ Triggered animation: {animatorTriggerParameter}");
        }
    }

    /// <summary>
    /// Spawn a burst of shooting stars within burstDuration
    /// </summary>
    private IEnumerator SpawnBurst()
    {
        if (shootingStarPrefab == null)
        {
            Debug.LogError($"ABPShootingStarBurst '{patternName}': Cannot spawn burst - prefab is null!");
            yield break;
        }

        if (targetAreaCollider == null)
        {
            Debug.LogError($"ABPShootingStarBurst '{patternName}': Cannot spawn burst - target area collider is null!");
            yield break;
        }

        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootingStarBurst '{patternName}': Starting burst of {burstCount} shooting stars");
        }

        // Calculate delay between each star to fit within burstDuration
        // Use the full burstDuration window, even if some stars end up off-screen
        float delayBetweenStars = burstDuration / Mathf.Max(1, burstCount - 1);

        // Spawn all stars during the burstDuration window without waiting for previous stars to complete
        for (int i = 0; i < burstCount; i++)
        {
            SpawnShootingStar();

            // Wait before spawning next star (but don't wait after the last star)
            // This ensures all stars spawn within burstDuration, even if some go off-screen
            if (i < burstCount - 1)
            {
                yield return new WaitForSeconds(delayBetweenStars);
            }
        }

        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootingStarBurst '{patternName}': Completed burst of {burstCount} shooting stars");
        }
    }

    /// <summary>
    /// Spawn a single shooting star attack
    /// </summary>
    private void SpawnShootingStar()
    {
        // Calculate random start position from outside screen bounds
        Vector3 startPos = CalculateRandomStartPosition();
        
        // Get random target position within collider bounds
        Vector3 targetPos = GetRandomPositionInCollider();
        
        // Check if distance is sufficient
        float distance = Vector3.Distance(startPos, targetPos);
        // Only a target closer than minDistance is moved. It is placed exactly minDistance away
        // along the same line, so it may end up outside the target collider. A zero-length
        // direction normalizes to zero and leaves the target at the start point.
        if (distance < minDistance)
        {
            // Push target further along the same direction if too close
            Vector3 direction = (targetPos - startPos).normalized;
            targetPos = startPos + direction * minDistance;
        }
        
        // Spawn and initialize shooting star
        GameObject shootingStarObj = Instantiate(shootingStarPrefab, startPos, Quaternion.identity);
        // A prefab without the controller is destroyed right away and no star is counted, but the
        // burst timing still continues.
        ShootingStarAttackController controller = shootingStarObj.GetComponent<ShootingStarAttackController>();

        if (controller == null)
        {
            Debug.LogError($"ABPShootingStarBurst '{patternName}': Shooting star prefab doesn't have ShootingStarAttackController component!");
            Destroy(shootingStarObj);
            return;
        }

        controller.Initialize(startPos, targetPos);

        if (enableDebugLogs)
        {
            // This logs the distance measured before any push, not the final start-to-target
            // length.
            Debug.Log($"ABPShootingStarBurst '{patternName}': Spawned shooting star from {startPos} to {targetPos} (distance: {distance:F2})");
        }
    }

    /// <summary>
    /// Get random position within target collider bounds
    /// </summary>
    private Vector3 GetRandomPositionInCollider()
    {
        if (targetAreaCollider == null)
        {
            return transform.position;
        }

        Bounds bounds = targetAreaCollider.bounds;
        
        // Try to get random point within collider
        // For 2D collider, we'll use bounds and check if point is within collider
        Vector3 randomPoint = new Vector3(
            Random.Range(bounds.min.x, bounds.max.x),
            Random.Range(bounds.min.y, bounds.max.y),
            bounds.center.z
        );

        // For BoxCollider2D, we can use bounds directly
        if (targetAreaCollider is BoxCollider2D)
        {
            return randomPoint;
        }

        // For other colliders, try point within bounds and check if it's valid
        int maxAttempts = 10;
        // This rejection sampling is capped at 10 tries so thin or sparse shapes cannot stall a
        // frame. If every try fails, the center is used, and that point may itself lie outside a
        // concave collider.
        for (int i = 0; i < maxAttempts; i++)
        {
            if (targetAreaCollider.OverlapPoint(randomPoint))
            {
                return randomPoint;
            }
            randomPoint = new Vector3(
                Random.Range(bounds.min.x, bounds.max.x),
                Random.Range(bounds.min.y, bounds.max.y),
                bounds.center.z
            );
        }

        // Fallback to center if we couldn't find a valid point
        if (enableDebugLogs)
        {
            Debug.LogWarning($"ABPShootingStarBurst '{patternName}': Could not find valid point in collider, using center");
        }
        return bounds.center;
    }

    /// <summary>
    /// Calculate random start position from outside screen bounds
    /// </summary>
    private Vector3 CalculateRandomStartPosition()
    {
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
            if (mainCamera == null)
            {
                Debug.LogError($"ABPShootingStarBurst '{patternName}': No main camera found!");
                return transform.position;
            }
        }

        // Calculate screen bounds
        float screenHeight = 2f * mainCamera.orthographicSize;
        float screenWidth = screenHeight * mainCamera.aspect;

        // Pick random edge (0=left, 1=right, 2=bottom, 3=top)
        int edge = Random.Range(0, 4);

        // Get camera center
        Vector3 cameraPos = mainCamera.transform.position;

        // Calculate screen bounds relative to camera
        Vector3 leftBottomCorner = cameraPos - new Vector3(screenWidth / 2f, screenHeight / 2f, 0f);
        Vector3 rightTopCorner = cameraPos + new Vector3(screenWidth / 2f, screenHeight / 2f, 0f);

        // Generate position on edge, outside screen
        Vector3 startPos;
        switch (edge)
        {
            case 0: // Left
                // Start points use z = 0 regardless of camera z. Targets keep the collider's z.
                startPos = new Vector3(
                    leftBottomCorner.x - screenEdgeOffset,
                    Random.Range(leftBottomCorner.y, rightTopCorner.y),
                    0f
                );
                break;
            case 1: // Right
                startPos = new Vector3(
                    rightTopCorner.x + screenEdgeOffset,
                    Random.Range(leftBottomCorner.y, rightTopCorner.y),
                    0f
                );
                break;
            case 2: // Bottom
                startPos = new Vector3(
                    Random.Range(leftBottomCorner.x, rightTopCorner.x),
                    leftBottomCorner.y - screenEdgeOffset,
                    0f
                );
                break;
            default: // Top
                startPos = new Vector3(
                    Random.Range(leftBottomCorner.x, rightTopCorner.x),
                    rightTopCorner.y + screenEdgeOffset,
                    0f
                );
                break;
        }

        return startPos;
    }

    // ========== Helper Methods ==========

    private void InitializeComponents()
    {
        // Auto-find animator if not assigned - try same GameObject first, then parent
        if (bossAnimator == null)
        {
            bossAnimator = GetComponent<Animator>();
            
            // If not found on same GameObject, search in parent hierarchy
            if (bossAnimator == null)
            {
                // GetComponentInParent also checks this GameObject first, so the earlier call only
                // saves that search when the Animator is local.
                bossAnimator = GetComponentInParent<Animator>();
            }
            
            if (enableDebugLogs)
            {
                if (bossAnimator != null)
                {
                    Debug.Log($"ABPShootingStarBurst '{patternName}': Auto-found Animator: {bossAnimator.gameObject.name}");
                }
                else
                {
                    Debug.LogWarning($"ABPShootingStarBurst '{patternName}': Could not find Animator component!");
                }
            }
        }

        // Find dim component (Image or SpriteRenderer)
        if (dimObject != null)
        {
            dimImage = dimObject.GetComponent<Image>();
            // An Image takes priority, and the SpriteRenderer is looked up only when there is no
            // Image. A SpriteRenderer found on an earlier call stays cached even if a later dim
            // object has neither.
            if (dimImage == null)
            {
                dimSpriteRenderer = dimObject.GetComponent<SpriteRenderer>();
            }

            if (dimImage == null && dimSpriteRenderer == null)
            {
                Debug.LogError($"ABPShootingStarBurst '{patternName}': Dim object must have either Image or SpriteRenderer component!");
            }
            else
            {
                // This resets the dim to fully transparent on every start, so the fade-in always
                // begins from zero even if a previous run was interrupted while dimmed.
                ApplyDimAlpha(0f);
            }
        }
        else
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPShootingStarBurst '{patternName}': Dim object is not assigned!");
            }
        }

        // Find main camera
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
            if (mainCamera == null && enableDebugLogs)
            {
                Debug.LogWarning($"ABPShootingStarBurst '{patternName}': No main camera found!");
            }
        }

        // Warn if collider is missing
        if (targetAreaCollider == null && enableDebugLogs)
        {
            Debug.LogWarning($"ABPShootingStarBurst '{patternName}': Target area collider is not assigned!");
        }

        // Warn if prefab is missing
        if (shootingStarPrefab == null && enableDebugLogs)
        {
            Debug.LogWarning($"ABPShootingStarBurst '{patternName}': Shooting star prefab is not assigned!");
        }

        // Auto-find FaceDirectionChecker
        if (faceDirectionChecker == null)
        {
            faceDirectionChecker = GetComponent<FaceDirectionChecker>();
            if (faceDirectionChecker == null)
            {
                faceDirectionChecker = GetComponentInParent<FaceDirectionChecker>();
            }
            if (faceDirectionChecker == null)
            {
                faceDirectionChecker = GetComponentInChildren<FaceDirectionChecker>();
            }

            if (enableDebugLogs)
            {
                if (faceDirectionChecker != null)
                {
                    Debug.Log($"ABPShootingStarBurst '{patternName}': Auto-found FaceDirectionChecker: {faceDirectionChecker.gameObject.name}");
                }
                else
                {
                    Debug.LogWarning($"ABPShootingStarBurst '{patternName}': FaceDirectionChecker not found. Facing direction will not be updated.");
                }
            }
        }
    }
    private void UpdateFacingDirection()
    {
        if (faceDirectionChecker != null)
        {
            faceDirectionChecker.CheckAndUpdateFacing();
            if (enableDebugLogs)
            {
                Debug.Log($"ABPShootingStarBurst '{patternName}': Updated facing direction");
            }
        }
    }

    /// <summary>
    /// Check if animator has a parameter with the specified name
    /// </summary>
    private bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        if (animator == null || string.IsNullOrEmpty(parameterName))
        {
            return false;
        }

        foreach (AnimatorControllerParameter param in animator.parameters)
        {
            if (param.name == parameterName)
            {
                return true;
            }
        }
        return false;
    }

    // ========== Public API for dynamic configuration ==========

    /// <summary>
    /// Set dim object component (Image or SpriteRenderer) for fade effect
    /// </summary>
    public void SetDimObject(MonoBehaviour dim)
    {
        dimObject = dim;
        InitializeComponents();
        if (enableDebugLogs)
        {
            if (dim != null)
            {
                Debug.Log($"ABPShootingStarBurst '{patternName}': Dim object set to '{dim.name}'");
            }
            else
            {
                Debug.Log($"ABPShootingStarBurst '{patternName}': Dim object cleared");
            }
        }
    }

    /// <summary>
    /// Set dim target alpha value (0-1)
    /// </summary>
    public void SetDimAlpha(float alpha)
    {
        // Alpha is clamped to 0–1 here, but the serialized value is not clamped when set in the
        // inspector.
        dimAlpha = Mathf.Clamp01(alpha);
        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootingStarBurst '{patternName}': Dim alpha set to {dimAlpha}");
        }
    }

    /// <summary>
    /// Set animator trigger parameter name
    /// </summary>
    public void SetAnimatorTriggerParameter(string parameterName)
    {
        animatorTriggerParameter = parameterName;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootingStarBurst '{patternName}': Animator trigger parameter set to '{parameterName}'");
        }
    }

    /// <summary>
    /// Set number of burst cycles
    /// </summary>
    public void SetCycleCount(int count)
    {
        // Zero or negative values are not rejected. The cycle loop then simply runs no bursts.
        cycleCount = count;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootingStarBurst '{patternName}': Cycle count set to {count}");
        }
    }

    /// <summary>
    /// Set cooldown time between cycles
    /// </summary>
    public void SetCycleCooldown(float cooldown)
    {
        cycleCooldown = cooldown;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootingStarBurst '{patternName}': Cycle cooldown set to {cooldown}s");
        }
    }

    /// <summary>
    /// Set delay after last burst before ending pattern (allows last star to complete)
    /// </summary>
    public void SetDelayAfterLastBurst(float delay)
    {
        delayAfterLastBurst = delay;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootingStarBurst '{patternName}': Delay after last burst set to {delay}s");
        }
    }

    /// <summary>
    /// Set number of shooting stars per burst
    /// </summary>
    public void SetBurstCount(int count)
    {
        // A count of 0 or less spawns nothing but still logs the burst.
        burstCount = count;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootingStarBurst '{patternName}': Burst count set to {count}");
        }
    }

    /// <summary>
    /// Set time window for spawning all stars in one burst
    /// </summary>
    public void SetBurstDuration(float duration)
    {
        burstDuration = duration;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootingStarBurst '{patternName}': Burst duration set to {duration}s");
        }
    }

}
