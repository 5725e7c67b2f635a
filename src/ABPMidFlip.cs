/*
 * Makes the boss perform a set number of jumping flips to random nearby points, firing a
 * three-shot spread at the player partway through each jump. For each flip, FindValidJumpPosition
 * samples evenly spaced directions at a fixed radius. It keeps points that lie inside a shrunken
 * camera view and have no wall nearby, then picks one at random; the pattern stops early when none
 * qualify. ExecuteFlip slides the boss's body in a straight line while lifting the sprite child
 * along a sine arc, and it turns off collisions between the boss's layer and the Player layer for
 * the duration. OnPatternStart fills in missing component references before any flip runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ABPMidFlip : AdvancedBossPattern
{
    [Header("Flip Settings")]
    [SerializeField] private float jumpDistance = 5f; // Distance to jump towards
    [SerializeField] private float jumpHeight = 3f; // Maximum height of the jump arc
    [SerializeField] private float jumpDuration = 1f; // Time taken for the jump
    [SerializeField] private int possibleAngleCount = 8; // Number of angles to check for a valid jump (8 = N, NE, E, SE,.....)
    [SerializeField] private float projectileSpeed = 10f; // Speed of the projectiles
    [SerializeField] private float spreadAngle = 45f; // The angle of spread for the projectiles
    [SerializeField] private float projectileDamage = 10f; // Damage of the projectiles
    /// <summary>
    /// Compared against jump progress, which stays below 1 inside the flip loop, so a value of 1 or
    /// more means the flip never fires.
    /// </summary>
    [SerializeField] private float shootHeight = 0.5f; // Normalized height (0-1) at which to shoot projectiles
    [SerializeField] private LayerMask wallLayer; // LayerMask for wall detection
    
    [Header("Pattern Settings")]
    [SerializeField] private int flipCount = 3; // Number of flips to perform
    [SerializeField] private float delayBetweenFlips = 0.5f; // Delay between each flip
    
    [Header("Components")]
    [SerializeField] private Transform spriteTransform; // Child with sprite and child collider
    [SerializeField] private Animator animator; // Animator for flipping animation
    [SerializeField] private SpriteRenderer spriteRenderer; // Renderer for the boss sprite
    [SerializeField] private Transform shootPoint; // Point from which projectiles are fired
    
    /// <summary>
    /// Used only as a presence check before the layer collision toggles.
    /// </summary>
    private Collider2D bossCollider; // Collider for collision ignoring
    
    [Header("Projectile Settings")]
    [SerializeField] private GameObject projectilePrefab; // Regular enemy projectile prefab
    
    [Header("Alternate Projectile Settings")]
    [SerializeField, Tooltip("Optional alternate projectile type. If assigned, each projectile has a chance to be this type instead.")]
    private GameObject alternateProjectilePrefab; // Optional alternate projectile type
    [SerializeField, Range(0f, 1f), Tooltip("Chance (0-1) for each projectile to be the alternate type instead of the default. 0 = never, 1 = always")]
    private float alternateProjectileChance = 0f;
    
    private int currentFlipCount = 0; // Current number of flips performed
    private Vector3 spriteStartPosition; // Initial position of the sprite (for relative motion)
    /// <summary>
    /// Local position of the sprite child, captured at pattern start; the sprite is put back to it
    /// after each flip and on interrupt.
    /// </summary>
    private Vector3 spriteOffset; // Offset between sprite and parent position
    private Vector3 startPosition; // Start position of the boss
    private Vector3 targetPosition; // Target position for the flip
    private bool isJumping = false; // Flag to track jump state
    
    private void ValidateComponents()
    {
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }
        
        if (spriteRenderer == null)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }
        
        if (spriteTransform == null)
        {
            // Without an explicit sprite transform the animator's transform is used when it is not
            // the boss itself; otherwise no sprite arc is drawn and only the body moves.
            spriteTransform = animator != null && animator.transform != transform ? animator.transform : null;
        }
        
        if (shootPoint == null)
        {
            Debug.LogWarning("Shoot point is not assigned! Using transform position as fallback. 🎯");
            // With this fallback, projectiles spawn at the boss's pivot.
            shootPoint = transform;
        }
        
        bossCollider = GetComponent<Collider2D>();
        // Without a collider, both collision toggles do nothing, so the player stays collidable
        // during jumps.
        if (bossCollider == null)
        {
            Debug.LogError("No Collider2D found on the boss object! 🚫");
        }
        
        if (spriteTransform != null)
        {
            spriteOffset = spriteTransform.localPosition;
        }
    }
    
    protected override void OnPatternStart()
    {
        if (enableDebugLogs)
            Debug.Log($"Starting MidFlip pattern (flip count: {flipCount})"); // Log the start of the pattern
        
        ValidateComponents();
        // Resetting here gives every run of the pattern a fresh flip count.
        currentFlipCount = 0;
    }
    
    protected override IEnumerator ExecutePatternCoroutine()
    {
        while (currentFlipCount < flipCount)
        {
            startPosition = transform.position;
            // Candidates are measured from the current spot, so each flip starts from where the
            // last one landed.
            if (FindValidJumpPosition())
            {
                yield return StartCoroutine(ExecuteFlip()); // Perform the flip action
                currentFlipCount++;
                
                if (currentFlipCount < flipCount)
                {
                    yield return new WaitForSeconds(delayBetweenFlips); // Wait between flips
                }
            }
            else
            {
                Debug.LogWarning("⚠️ No valid flip position found!");
                // Ends the pattern with fewer than flipCount flips instead of waiting for a spot
                // to open up.
                break; // Exit the loop if no valid position is found
            }
        }
    }
    
    private bool FindValidJumpPosition()
    {
        List<Vector3> validPositions = new List<Vector3>();
        Camera cam = Camera.main;
        
        float buffer = 1f;
        // Same view test as the dash patterns: orthographicSize 5 at aspect 16/9 leaves a
        // half-height of 4 and a half-width of about 7.11.
        float orthoSizeAdjusted = cam.orthographicSize - buffer;
        float width = orthoSizeAdjusted * cam.aspect;
        Vector2 cameraBounds = new Vector2(width, orthoSizeAdjusted);
        Vector3 camPosition = cam.transform.position;
        
        // With possibleAngleCount 0 the loop never runs, no position is valid, and the pattern
        // ends at once.
        for (int i = 0; i < possibleAngleCount; i++)
        {
            // Angles step evenly counter-clockwise from the right: a count of 8 gives 0, 45, 90
            // ... 315 degrees, with 0 pointing right and 90 straight up.
            float angle = (360f / possibleAngleCount) * i; // Calculate the angle for each position
            Vector2 direction = Quaternion.Euler(0, 0, angle) * Vector2.right;
            Vector2 potentialPosition = (Vector2)transform.position + direction * jumpDistance;
            
            bool isWithinBounds =
                Mathf.Abs(potentialPosition.x - camPosition.x) < cameraBounds.x &&
                Mathf.Abs(potentialPosition.y - camPosition.y) < cameraBounds.y;
            
            // A zero-distance cast acts as an overlap test of a 0.5-radius circle at the landing
            // point; the path to it is not checked.
            bool hasWallHit = Physics2D.CircleCast(potentialPosition, 0.5f, Vector2.zero, 0f, wallLayer);
            
            if (!hasWallHit && isWithinBounds)
            {
                validPositions.Add(potentialPosition);
                // Scene-view lines that last 1 s, green for accepted candidates and red for
                // rejected ones.
                Debug.DrawLine(transform.position, potentialPosition, Color.green, 1f);
            }
            else
            {
                Debug.DrawLine(transform.position, potentialPosition, Color.red, 1f);
            }
        }
        
        if (validPositions.Count > 0)
        {
            targetPosition = validPositions[Random.Range(0, validPositions.Count)];
            return true;
        }
        
        return false;
    }
    
    private void StartIgnoringCollisions()
    {
        if (bossCollider != null)
        {
            int playerLayer = LayerMask.NameToLayer("Player");
            // The setting applies to the whole layer pair, so every object on the boss's layer
            // stops colliding with every Player-layer object until it is turned back on.
            Physics2D.IgnoreLayerCollision(gameObject.layer, playerLayer, true);
            if (enableDebugLogs)
                Debug.Log("Started ignoring collisions during jump 🛡️");
        }
    }
    
    private void StopIgnoringCollisions()
    {
        if (bossCollider != null)
        {
            int playerLayer = LayerMask.NameToLayer("Player");
            Physics2D.IgnoreLayerCollision(gameObject.layer, playerLayer, false);
            if (enableDebugLogs)
                Debug.Log("Resumed collisions after jump 🛡️");
        }
    }
    
    private IEnumerator ExecuteFlip()
    {
        isJumping = true;
        bool hasShot = false;
        Vector3 mainStartPos = transform.position;
        Vector3 mainTargetPos = targetPosition;
        
        if (spriteTransform != null)
        {
            spriteStartPosition = spriteTransform.position;
        }
        
        StartIgnoringCollisions();
        
        if (animator != null)
        {
            animator.SetTrigger("prepareJump");
        }
        
        // Fixed wind-up after the prepare trigger, before the boss leaves the ground.
        yield return new WaitForSeconds(0.2f);
        
        if (animator != null)
        {
            animator.SetBool("Flip", true);
            animator.SetTrigger("jump");
        }
        
        float elapsedTime = 0f;
        while (elapsedTime < jumpDuration)
        {
            float normalizedTime = elapsedTime / jumpDuration;
            
            if (!hasShot && normalizedTime >= shootHeight)
            {
                ShootProjectiles();
                hasShot = true;
            }
            
            // The body moves in a straight line at constant speed; only the sprite child carries
            // the height.
            transform.position = Vector3.Lerp(mainStartPos, mainTargetPos, normalizedTime);
            
            if (spriteTransform != null)
            {
                Vector3 parentPos = transform.position;
                // The sine of pi times progress is 0 at both ends and peaks halfway: jumpHeight 3
                // puts the sprite 3 units up at progress 0.5 and about 2.12 units up at 0.25.
                float jumpOffset = jumpHeight * Mathf.Sin(normalizedTime * Mathf.PI);
                parentPos.y += jumpOffset;
                spriteTransform.position = parentPos + spriteOffset;
            }
            
            // Progress is accumulated frame time and is read before this addition, so the last
            // frame inside the loop sits just under 1 and the snap below finishes the move.
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        
        transform.position = mainTargetPos;
        if (spriteTransform != null)
        {
            // Resets the sprite to its captured local offset so the arc leaves no leftover height.
            spriteTransform.localPosition = spriteOffset;
        }
        
        if (animator != null)
        {
            animator.SetBool("Flip", false);
            animator.SetTrigger("land");
        }
        
        // Collisions return only after landing; if the flip is cut short, the end or interrupt
        // hook restores them.
        StopIgnoringCollisions();
        isJumping = false;
    }
    
    private void ShootProjectiles()
    {
        if (projectilePrefab == null)
        {
            Debug.LogError("Projectile prefab not assigned! 🚫");
            return;
        }
        
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // Without a tagged player, the flip still completes, just without shots.
        if (player == null) return;
        
        Vector2 shootPointPos = shootPoint != null ? shootPoint.position : transform.position;
        Vector2 toPlayer = ((Vector2)player.transform.position - shootPointPos).normalized;
        // Direction to the player in degrees, with 0 pointing right and angles increasing
        // counter-clockwise.
        float angleToPlayer = Mathf.Atan2(toPlayer.y, toPlayer.x) * Mathf.Rad2Deg;
        
        // One shot straight at the player and one on each side: spreadAngle 45 puts the side shots
        // 22.5 degrees off.
        float[] angles = {
            angleToPlayer,
            angleToPlayer + (spreadAngle / 2),
            angleToPlayer - (spreadAngle / 2)
        };
        
        for (int i = 0; i < 3; i++)
        {
            // Select projectile type (default or alternate)
            GameObject projectileToSpawn = projectilePrefab;
            // Rolled for each projectile, so a single spread can mix types.
            if (alternateProjectilePrefab != null && Random.value < alternateProjectileChance)
            {
                projectileToSpawn = alternateProjectilePrefab;
            }
            
            GameObject proj = Instantiate(projectileToSpawn, shootPointPos, Quaternion.identity);
            EnemyProjectile projectile = proj.GetComponent<EnemyProjectile>();
            CurvingProjectile currvingProj = proj.GetComponent<CurvingProjectile>(); // getting the curving projectile component on the instantiated proejctile reference rather than the default preafb obj reference

            if (projectile != null)
            {
                // Curving projectiles only get their damage set here; their speed and direction
                // are left to that component.
                if (currvingProj != null)
                {
                    projectile.damage = (int)projectileDamage;
                    
                }
                else
                {
                    float angle = angles[i] * Mathf.Deg2Rad;
                    Vector2 direction = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
                    
                    projectile.speed = projectileSpeed;
                    // The cast truncates fractional damage, so 10.9 becomes 10.
                    projectile.damage = (int)projectileDamage;
                    projectile.SetDirection(direction);
                    projectile.SetDestroyTimer(5f);
                    projectile.SetPiercing(false, 3);
                }
                
            }
        }
    }
    
    protected override void OnPatternEnd()
    {
        isJumping = false;
        if (animator != null)
        {
            // Clears a jump trigger that is still pending, so it cannot start the animation later
            // when the pattern is no longer running.
            animator.ResetTrigger("jump");
        }
        StopIgnoringCollisions();
    }
    
    protected override void OnPatternInterrupt()
    {
        isJumping = false;
        if (spriteTransform != null)
        {
            // An interrupt mid-flip can leave the sprite raised on its arc; this drops it back to
            // its resting offset.
            spriteTransform.localPosition = spriteOffset;
        }
        if (animator != null)
        {
            animator.ResetTrigger("jump");
        }
        StopIgnoringCollisions();
    }
    
    private void OnDrawGizmos()
    {
        if (!Application.isPlaying)
            return;
        
        Camera cam = Camera.main;
        if (cam == null)
            return;
        
        float buffer = 1f;
        float orthoSizeAdjusted = cam.orthographicSize - buffer;
        float width = orthoSizeAdjusted * cam.aspect;
        Vector3 camPosition = cam.transform.position;
        
        Gizmos.color = Color.blue;
        // Outlines the same shrunken view rectangle the candidate search uses, with full width and
        // height twice the half-extents.
        Gizmos.DrawWireCube(camPosition, new Vector3(width * 2, orthoSizeAdjusted * 2, 0));
    }
}
