/*
 * Moves the boss for a fixed duration in a random direction that a raycast shows free of walls.
 * Meanwhile a parallel coroutine lobs projectiles in arcs toward random points around
 * formationTransform, each marked by a warning object until it lands. StartPattern computes the
 * free directions before starting movement. The isMoving flag is shared, so clearing it in
 * EndPattern halts both the walk and further throws, while projectiles in flight finish their
 * arcs. The pattern is complete only once movement has stopped and the full duration has elapsed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RunningBomb : BossPattern
{
    [Header("Movement Settings")]
    [SerializeField] private float moveSpeed = 5f;
    [SerializeField] private float moveDuration = 3f;
    [SerializeField] private float raycastDistance = 10f;
    [SerializeField] private int directionDivisions = 8; // Number of directions to check (e.g., 8 for every 45 degrees)
    [SerializeField] private LayerMask wallLayer;

    [Header("Projectile Settings")]
    [SerializeField] private GameObject projectilePrefab;
    [SerializeField] private GameObject warningPrefab;
    [SerializeField] private Transform throwPoint;
    [SerializeField] private int projectileCount = 5;
    [SerializeField] private float projectileSpacing = 0.5f;
    [SerializeField] private float projectileFlightTime = 1f;
    [SerializeField] private float arcHeight = 3f;
    [SerializeField] private float landingDistanceMin = 2f;
    [SerializeField] private float landingDistanceMax = 4f;

    // Private variables
    private Vector2 moveDirection;
    private float elapsedTime;
    private bool isMoving;
    /// <summary>
    /// Rebuilt on every StartPattern from the boss's current position.
    /// </summary>
    private List<Vector2> validDirections = new List<Vector2>();

    private void ValidateComponents()
    {
        if (projectilePrefab == null)
        {
            Debug.LogWarning("⚠️ Projectile prefab not assigned!");
        }
        if (warningPrefab == null)
        {
            Debug.LogWarning("⚠️ Warning prefab not assigned!");
        }
        // Falling back to the boss transform gives projectiles a start point once StartPattern has
        // run.
        if (throwPoint == null)
        {
            throwPoint = transform;
            Debug.Log("ℹ️ Using boss position as throw point");
        }
    }

    public override void StartPattern()
    {
        ValidateComponents();
        elapsedTime = 0f;
        isMoving = false;

        // Calculate valid directions (no walls)
        CalculateValidDirections();

        // Pick a random valid direction
        if (validDirections.Count > 0)
        {
            // Integer Random.Range excludes its upper bound, so the index stays inside the list.
            moveDirection = validDirections[Random.Range(0, validDirections.Count)];
            StartCoroutine(ExecutePattern());
        }
        else
        {
            // The list is empty when every ray hits a wall or directionDivisions is zero or less;
            // elapsedTime stays 0 here, so IsPatternComplete remains false.
            Debug.LogWarning("⚠️ No valid directions found for boss movement!");
            EndPattern();
        }
    }

    /// <summary>
    /// Casts directionDivisions evenly spaced rays from +x, each as long as the walk could reach
    /// (moveSpeed times moveDuration, 5 × 3 = 15 by default), and keeps directions with no
    /// wallLayer hit. With 8 divisions the angles are 0, 45, up to 315 degrees. Rays are drawn
    /// green when free, red when blocked.
    /// </summary>
    private void CalculateValidDirections()
    {
        validDirections.Clear();
        
        // Calculate maximum possible movement
        float maxMovement = moveSpeed * moveDuration;
        
        // Check each direction
        for (int i = 0; i < directionDivisions; i++)
        {
            float angle = (360f / directionDivisions) * i;
            Vector2 direction = Quaternion.Euler(0, 0, angle) * Vector2.right;
            
            // Perform raycast to check for walls
            RaycastHit2D hit = Physics2D.Raycast(transform.position, direction, maxMovement, wallLayer);
            
            if (hit.collider == null)
            {
                validDirections.Add(direction);
                Debug.DrawRay(transform.position, direction * maxMovement, Color.green, 1f);
            }
            else
            {
                Debug.DrawRay(transform.position, direction * maxMovement, Color.red, 1f);
            }
        }
        
        Debug.Log($"🧭 Found {validDirections.Count} valid directions out of {directionDivisions}");
    }

    /// <summary>
    /// isMoving is set before the throw coroutine starts because that coroutine checks it before
    /// each throw. elapsedTime, reset in StartPattern, is what IsPatternComplete compares against
    /// moveDuration.
    /// </summary>
    private IEnumerator ExecutePattern()
    {
        isMoving = true;

        // Start projectile throwing in parallel
        StartCoroutine(ThrowProjectileSequence());

        // Move in the chosen direction
        while (elapsedTime < moveDuration && isMoving)
        {
            transform.position += (Vector3)(moveDirection * moveSpeed * Time.deltaTime);
            elapsedTime += Time.deltaTime;

            // Update movement animation
            if (enemyAnimator != null)
            {
                enemyAnimator.SetMove(true);
            }

            yield return null;
        }

        // Stop movement
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(false);
        }
        isMoving = false;
    }

    /// <summary>
    /// The first throw is immediate, then one every projectileSpacing seconds: 5 throws at 0.5 s go
    /// out at 0, 0.5, 1.0, 1.5 and 2.0 s, inside a 3 s walk.
    /// </summary>
    private IEnumerator ThrowProjectileSequence()
    {
        for (int i = 0; i < projectileCount && isMoving; i++)
        {
            ThrowProjectile();
            yield return new WaitForSeconds(projectileSpacing);
        }
    }

    /// <summary>
    /// The landing point is sampled around formationTransform at throw time, not at landing. The
    /// warning lives exactly projectileFlightTime, so it disappears as the projectile arrives.
    /// </summary>
    private void ThrowProjectile()
    {
        if (formationTransform == null) {
            return;
        }
        // Calculate landing position
        float distance = Random.Range(landingDistanceMin, landingDistanceMax);
        float angle = Random.Range(0f, 360f);
        Vector2 offset = Quaternion.Euler(0, 0, angle) * Vector2.right * distance;
        Vector2 landingPosition = (Vector2)formationTransform.position + offset;

        // Spawn warning indicator
        if (warningPrefab != null)
        {
            GameObject warning = Instantiate(warningPrefab, landingPosition, Quaternion.identity);
            Destroy(warning, projectileFlightTime);
        }

        // Spawn projectile
        if (projectilePrefab != null)
        {
            GameObject projectile = Instantiate(projectilePrefab, throwPoint.position, Quaternion.identity);
            StartCoroutine(MoveProjectileInArc(projectile, throwPoint.position, landingPosition));
        }
    }

    /// <summary>
    /// Lerps from start to end and adds a sine bump, so height is 0 at both ends and arcHeight at
    /// the midpoint: t = 0.5 adds 3 with the default. Rotation follows the frame-to-frame
    /// displacement, and the projectile is destroyed when the flight time is up.
    /// </summary>
    private IEnumerator MoveProjectileInArc(GameObject projectile, Vector2 start, Vector2 end)
    {
        float elapsed = 0f;
        
        while (elapsed < projectileFlightTime)
        {
            elapsed += Time.deltaTime;
            float t = elapsed / projectileFlightTime;
            
            // Calculate arc position
            Vector2 currentPos = Vector2.Lerp(start, end, t);
            float heightOffset = Mathf.Sin(t * Mathf.PI) * arcHeight;
            currentPos.y += heightOffset;
            
            Vector2 previousPos = projectile.transform.position;
            projectile.transform.position = currentPos;
            
            // Rotate projectile to face movement direction
            if (elapsed > 0f)
            {
                Vector2 moveDir = (currentPos - previousPos).normalized;
                float angle = Mathf.Atan2(moveDir.y, moveDir.x) * Mathf.Rad2Deg;
                projectile.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
            }
            
            yield return null;
        }
        
        // Projectile lands
        Destroy(projectile);
    }

    public override void UpdatePattern()
    {

    }

    public override void EndPattern()
    {
        isMoving = false;
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(false);
        }
    }

    public override bool IsPatternComplete()
    {
        // Both conditions are needed because isMoving is also false before the pattern has
        // started.
        return !isMoving && elapsedTime >= moveDuration;
    }

    private void OnDrawGizmosSelected()
    {
        // Draw movement radius
        Gizmos.color = Color.yellow;
        float maxMovement = moveSpeed * moveDuration;
        Gizmos.DrawWireSphere(transform.position, maxMovement);

        // Draw landing range
        if (formationTransform != null)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(formationTransform.position, landingDistanceMin);
            Gizmos.DrawWireSphere(formationTransform.position, landingDistanceMax);
        }
    }
}
