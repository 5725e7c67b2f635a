/*
 * Runs the same dash sequence as the burst variant, but without shooting. The boss picks one
 * horizontal direction, right before left, where the combined length of all dashes is clear of
 * walls and ends inside a shrunken camera view. It then covers that distance in equal timed legs
 * separated by a fixed delay. Each leg runs as its own coroutine started on this component, and
 * the shared isDashing flag is what ends it. OnPatternStart saves the sprite's facing and disables
 * the sprite flipper, and the end and interrupt hooks restore both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ABPDashBurstMovementOnly : AdvancedBossPattern
{
    [Header("Dash Settings")]
    [SerializeField] private float dashSpeed = 15f; // Speed of the dash
    [SerializeField] private float dashDistance = 3f; // Distance for each dash
    [SerializeField] private int dashCount = 3; // Number of dashes
    [SerializeField] private float delayBetweenDashes = 0.2f; // Delay between dashes
    [SerializeField] private LayerMask wallLayer; // Layer mask for wall detection
    
    [Header("Components")]
    [SerializeField] private Transform spriteTransform; // Child with sprite and child collider
    [SerializeField] private Animator animator; // Animator for dash animations
    
    private EnemySpriteFlipper enemySpriteFlipper; // Component for enemy sprite flipping
    private SpriteRenderer bossSprite; // Boss sprite for flipping
    
    private Vector3 dashDirection; // Current dash direction
    /// <summary>
    /// Each leg is a separately started coroutine, so stopping the outer loop does not halt a leg
    /// in progress; clearing this flag in the end or interrupt hook does.
    /// </summary>
    private bool isDashing = false; // Dash state flag
    private int currentDashCount = 0; // Current number of dashes performed
    private bool originalFlipState; // Original sprite flip state
    
    private void Awake()
    {
        if (spriteTransform != null)
        {
            bossSprite = spriteTransform.GetComponent<SpriteRenderer>();
        }
        enemySpriteFlipper = GetComponentInChildren<EnemySpriteFlipper>();
    }
    
    protected override void OnPatternStart()
    {
        if (enableDebugLogs)
            Debug.Log("Starting DashBurst (movement-only) pattern"); // Log the start of the pattern
        
        if (bossSprite != null)
        {
            originalFlipState = bossSprite.flipX;
        }
        
        if (enemySpriteFlipper != null)
        {
            // Keeps the flipper from turning the sprite away from the dash direction set during
            // the pattern.
            enemySpriteFlipper.enabled = false;
        }
    }
    
    protected override IEnumerator ExecutePatternCoroutine()
    {
        if (!DetermineValidDashDirection())
        {
            Debug.LogWarning("⚠️ No valid dash direction found! Skipping pattern.");
            yield break;
        }
        
        if (bossSprite != null)
        {
            // Repeats the facing already set by DetermineValidDashDirection.
            bossSprite.flipX = dashDirection == Vector3.left;
        }
        
        currentDashCount = 0;
        
        while (currentDashCount < dashCount)
        {
            // StartCoroutine runs the leg as an independent coroutine, and the loop resumes only
            // once that leg has finished.
            yield return StartCoroutine(ExecuteSingleDash()); // Perform a single dash
            currentDashCount++;
            
            if (currentDashCount < dashCount)
            {
                yield return new WaitForSeconds(delayBetweenDashes); // Wait before the next dash
            }
        }
    }
    
    private bool DetermineValidDashDirection()
    {
        // With the defaults this is 3 x 3 = 9 units, so a boss closer than 9 units to a wall on
        // its right dashes left instead.
        float totalDashLength = dashDistance * dashCount;
        bool canDashRight = CheckDashPath(Vector2.right, totalDashLength);
        bool canDashLeft = CheckDashPath(Vector2.left, totalDashLength);
        
        if (canDashRight)
        {
            dashDirection = Vector3.right;
            if (bossSprite != null)
            {
                bossSprite.flipX = false;
            }
            return true;
        }
        else if (canDashLeft)
        {
            dashDirection = Vector3.left;
            if (bossSprite != null)
            {
                bossSprite.flipX = true;
            }
            return true;
        }
        
        return false;
    }
    
    private bool CheckDashPath(Vector2 direction, float totalDistance)
    {
        Vector2 start = transform.position;
        Vector2 end = start + (direction * totalDistance);
        
        RaycastHit2D hit = Physics2D.Linecast(start, end, wallLayer);
        
        // Both the wall linecast and the view test must pass, and the view test looks only at the
        // endpoint.
        return IsWithinCameraBounds(end) && !hit;
    }
    
    private bool IsWithinCameraBounds(Vector2 position)
    {
        Camera cam = Camera.main;
        
        float buffer = 1f;
        // Example: orthographicSize 5 and aspect 16/9 leave a half-height of 4 and a half-width of
        // about 7.11.
        float orthoSizeAdjusted = cam.orthographicSize - buffer;
        float width = orthoSizeAdjusted * cam.aspect;
        
        Vector3 camPosition = cam.transform.position;
        
        return Mathf.Abs(position.x - camPosition.x) < width &&
               Mathf.Abs(position.y - camPosition.y) < orthoSizeAdjusted;
    }
    
    private IEnumerator ExecuteSingleDash()
    {
        isDashing = true;
        
        Vector3 startPos = transform.position;
        Vector3 targetPos = startPos + (dashDirection * dashDistance);
        
        float journeyLength = Vector3.Distance(startPos, targetPos);
        float startTime = Time.time;
        
        if (animator != null)
        {
            animator.SetBool("FlipFast", true);
        }
        
        while (isDashing)
        {
            // Progress is time-based: dashSpeed 15 over a 3-unit leg reaches the target in 0.2 s
            // at any frame rate.
            float distCovered = (Time.time - startTime) * dashSpeed;
            float fracJourney = distCovered / journeyLength;
            
            transform.position = Vector3.Lerp(startPos, targetPos, fracJourney);
            
            if (fracJourney >= 1f)
            {
                if (animator != null)
                {
                    animator.SetBool("FlipFast", false);
                }
                // Snapping removes lerp rounding, so the next leg starts exactly one dashDistance
                // further on.
                transform.position = targetPos;
                isDashing = false;
            }
            
            // Yields once more after arriving, so each leg ends one frame after the boss reaches
            // its target.
            yield return null;
        }
    }
    
    protected override void OnPatternEnd()
    {
        isDashing = false;
        
        if (bossSprite != null)
        {
            bossSprite.flipX = originalFlipState;
        }
        
        if (enemySpriteFlipper != null)
        {
            enemySpriteFlipper.enabled = true;
        }
    }
    
    protected override void OnPatternInterrupt()
    {
        isDashing = false;
        
        if (animator != null)
        {
            // An interrupt can arrive mid-leg, before the dash has cleared the animation flag
            // itself.
            animator.SetBool("FlipFast", false);
        }
        
        if (bossSprite != null)
        {
            bossSprite.flipX = originalFlipState;
        }
        
        if (enemySpriteFlipper != null)
        {
            enemySpriteFlipper.enabled = true;
        }
    }
    
    private void OnDrawGizmos()
    {
        if (!Application.isPlaying)
            return;
        
        if (dashDirection != Vector3.zero)
        {
            Gizmos.color = Color.yellow;
            // Shows the full planned sequence from wherever the boss currently is, in play mode
            // only.
            Vector3 dashPath = dashDirection * dashDistance * dashCount;
            Gizmos.DrawLine(transform.position, transform.position + dashPath);
        }
    }
}
