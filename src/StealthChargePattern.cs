using UnityEngine;
using System.Collections;

/// <summary>
/// Runs teleport, fade in, charge, fade out, then cooldown, for maxLoops passes, then destroys its
/// own GameObject.
/// </summary>
public class StealthChargePattern : MonoBehaviour
{
    [Header("References")]
    [SerializeField] private SpriteRenderer spriteRenderer;
    [SerializeField] private Animator animator;
    [SerializeField] private GameObject spawnPrefab;

    [Header("Teleport Settings")]
    [SerializeField] private float teleportDistance = 5f;

    [Header("Fade Settings")]
    [SerializeField] private float fadeInDuration = 1f;
    [SerializeField] private float fadeOutDuration = 0.5f;

    [Header("Charge Settings")]
    [SerializeField] private float chargeSpeed = 10f;
    [SerializeField] private float chargeAcceleration = 5f;
    [SerializeField] private float chargeDuration = 2f;

    [Header("Cooldown Settings")]
    [SerializeField] private float cooldownDuration = 2f;

    [Header("Lifetime Settings")]
    [SerializeField] private int maxLoops = 5;

    private Transform player;
    private Vector2 chargeDirection = Vector2.zero;
    private float currentAlpha;
    private float currentSpeed;
    private bool isActive = true;
    private int currentLoopCount = 0; // Track how many loops have been completed
    private State currentState;
    
    private enum State
    {
        Teleporting,
        FadingIn,
        Charging,
        FadingOut,
        Cooldown
    }

    private void Start()
    {
        // Find player
        PlayerMovement playerMovement = FindObjectOfType<PlayerMovement>();
        if (playerMovement != null)
        {
            player = playerMovement.transform;
        }
        else
        {
            Debug.LogError("StealthChargePattern: Player not found!");
            // Disabling stops Update; the early return means the pattern coroutine never starts.
            enabled = false;
            return;
        }

        // Ensure components are set
        if (spriteRenderer == null)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }

        // Initialize
        SetAlpha(0f);
        
        // Force Z position to -1
        Vector3 pos = transform.position;
        pos.z = -1f;
        transform.position = pos;
        
        StartCoroutine(MovementPattern());
    }
    
    private void Update()
    {
        if (!isActive) return;
        
        // Only move here while charging - other states are controlled by coroutines
        if (currentState == State.Charging)
        {
            // Charging is moved here each frame while the coroutine only waits out chargeDuration;
            // all other states stay still.
            ChargeTowardsPlayer();
        }
    }

    private IEnumerator MovementPattern()
    {
        // Main loop: Teleport -> FadeIn -> Charge -> FadeOut -> Repeat
        while (isActive && currentLoopCount < maxLoops)
        {
            // Step 1: Teleport to random position around player
            yield return StartCoroutine(TeleportToRandomPosition());

            // Step 2: Fade in at new position
            yield return StartCoroutine(FadeIn());

            // Step 3: Charge towards player
            yield return StartCoroutine(ChargeAtPlayer());

            // Increment loop counter after completing a pass
            currentLoopCount++;

            // Loop continues rapidly - cooldown can be 0 for continuous spam
            if (currentLoopCount < maxLoops)
            {
                // No wait after the last pass, so the object is destroyed right after its final
                // fade.
                yield return new WaitForSeconds(cooldownDuration);
            }
        }

        // Destroy object after completing all loops
        if (isActive)
        {
            isActive = false;
            Destroy(gameObject);
        }
    }

    private IEnumerator TeleportToRandomPosition()
    {
        currentState = State.Teleporting;

        if (player == null)
        {
            yield break;
        }

        // Calculate random angle
        float randomAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
        Vector2 randomDirection = new Vector2(Mathf.Cos(randomAngle), Mathf.Sin(randomAngle));

        // Calculate new position
        Vector2 playerPos = player.position;
        // Always lands exactly teleportDistance from the player, at a uniform random angle.
        Vector2 newPosition = playerPos + randomDirection * teleportDistance;

        // Teleport (instant) and keep Z at -1
        transform.position = new Vector3(newPosition.x, newPosition.y, -1f);
        
        // Small delay for smooth transition (position is already set)
        yield return null;
    }

    private IEnumerator FadeIn()
    {
        currentState = State.FadingIn;
        currentAlpha = 0f;
        
        // Spawn visual prefab at teleport location (before fading in)
        if (spawnPrefab != null)
        {
            Instantiate(spawnPrefab, transform.position, Quaternion.identity);
        }
        
        // Update facing direction before fading in
        UpdateFacingDirection();
        
        // Fade in quickly and stay at full opacity - distinctive visual tell
        float elapsedTime = 0f;
        while (elapsedTime < fadeInDuration)
        {
            elapsedTime += Time.deltaTime;
            // Elapsed time can pass the duration on the last frame; Lerp clamps t, and the line
            // after the loop sets alpha to 1 anyway.
            currentAlpha = Mathf.Lerp(0f, 1f, elapsedTime / fadeInDuration);
            SetAlpha(currentAlpha);
            yield return null;
        }
        
        // Ensure full opacity at end
        currentAlpha = 1f;
        SetAlpha(1f);
    }

    private IEnumerator ChargeAtPlayer()
    {
        currentState = State.Charging;
        currentSpeed = chargeSpeed;

        // Update facing direction before charging
        UpdateFacingDirection();

        // Calculate charge direction towards player
        if (player != null)
        {
            // The direction is fixed at the start of the charge, so the enemy rushes past a player
            // who moves aside.
            chargeDirection = ((Vector2)player.position - (Vector2)transform.position).normalized;
        }
        else
        {
            chargeDirection = Vector2.zero;
        }

        // Trigger attack animation
        if (animator != null)
        {
            animator.SetTrigger("attack");
        }

        // Charge with acceleration at full opacity - no fade during charge (distinctive visual tell)
        float elapsedTime = 0f;
        while (elapsedTime < chargeDuration)
        {
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        
        // After charge is complete, stop and fade out quickly
        currentState = State.FadingOut;
        // Leaving Charging here is what stops Update from moving the enemy during the fade.
        currentSpeed = 0f;
        
        // Start at full opacity (should already be, but ensure it)
        float fadeElapsedTime = 0f;
        float fadeStartAlpha = currentAlpha;
        
        Debug.Log($"[StealthCharge] FADE OUT START - Time: {Time.time:F3}, Frame: {Time.frameCount}, Start Alpha: {fadeStartAlpha:F3}, Duration: {fadeOutDuration:F3}");
        
        // Handle instant fade (duration <= 0 or very small)
        if (fadeOutDuration <= 0f || fadeOutDuration < Time.deltaTime)
        {
            currentAlpha = 0f;
            SetAlpha(0f);
            Debug.Log($"[StealthCharge] FADE OUT END (instant) - Time: {Time.time:F3}, Frame: {Time.frameCount}");
            yield break;
        }
        
        // Update immediately to avoid starting at full opacity
        fadeElapsedTime += Time.deltaTime;
        currentAlpha = Mathf.Lerp(fadeStartAlpha, 0f, fadeElapsedTime / fadeOutDuration);
        SetAlpha(currentAlpha);
        
        while (fadeElapsedTime < fadeOutDuration)
        {
            fadeElapsedTime += Time.deltaTime;
            // Fade out quickly - distinctive visual tell
            currentAlpha = Mathf.Lerp(fadeStartAlpha, 0f, fadeElapsedTime / fadeOutDuration);
            SetAlpha(currentAlpha);
            yield return null;
        }
        
        // Ensure fully invisible at end
        currentAlpha = 0f;
        SetAlpha(0f);
        
        Debug.Log($"[StealthCharge] FADE OUT END - Time: {Time.time:F3}, Frame: {Time.frameCount}, Final Alpha: {currentAlpha:F3}");
    }

    private void ChargeTowardsPlayer()
    {
        // Accelerate charge speed
        currentSpeed += chargeAcceleration * Time.deltaTime;

        // Move towards player at increasing speed (keep Z at -1)
        Vector2 movement = chargeDirection * currentSpeed * Time.deltaTime;
        transform.position = new Vector3(transform.position.x + movement.x, transform.position.y + movement.y, -1f);
    }

    /// <summary>
    /// Nothing shown here starts this coroutine; ChargeAtPlayer has its own fade-out.
    /// </summary>
    private IEnumerator FadeOut()
    {
        currentState = State.FadingOut;
        
        // Start at full opacity (should already be, but ensure it)
        float elapsedTime = 0f;
        float startAlpha = currentAlpha;
        
        // Handle instant fade (duration <= 0)
        if (fadeOutDuration <= 0f)
        {
            currentAlpha = 0f;
            SetAlpha(0f);
            yield break;
        }
        
        // Update immediately to avoid starting at full opacity
        elapsedTime += Time.deltaTime;
        currentAlpha = Mathf.Lerp(startAlpha, 0f, elapsedTime / fadeOutDuration);
        SetAlpha(currentAlpha);
        
        // Quick fade out - distinctive visual tell (faster than fade in)
        while (elapsedTime < fadeOutDuration)
        {
            elapsedTime += Time.deltaTime;
            currentAlpha = Mathf.Lerp(startAlpha, 0f, elapsedTime / fadeOutDuration);
            SetAlpha(currentAlpha);
            yield return null;
        }
        
        // Ensure fully invisible at end
        currentAlpha = 0f;
        SetAlpha(0f);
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

    private void UpdateFacingDirection()
    {
        if (spriteRenderer == null || player == null) return;

        // Face the player by flipping the sprite horizontally
        if (transform.position.x > player.position.x)
        {
            // Enemy is to the right of player
            spriteRenderer.flipX = true;
        }
        else
        {
            // Enemy is to the left of player
            spriteRenderer.flipX = false;
        }
    }

    private void OnDestroy()
    {
        isActive = false;
        // Ends MovementPattern and any nested step coroutines with the object.
        StopAllCoroutines();
    }
}
