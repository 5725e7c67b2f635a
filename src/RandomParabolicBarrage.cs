/*
 * Fires a barrage of arcing projectiles at random points in a ring around the formation, with each
 * landing spot marked by a warning object. StartPattern launches one coroutine that fires the
 * shots at fixed spacing, waits a rest period, removes the warnings and sets the completion flag.
 * Each shot flies in its own coroutine, so UpdatePattern does nothing. Spawned objects are kept in
 * lists so that EndPattern and OnDestroy can destroy whatever is still alive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomParabolicBarrage : BossPattern
{
    [Header("Projectile Settings")]
    [SerializeField] private GameObject projectilePrefab;
    [SerializeField] private GameObject warningPrefab;
    [SerializeField] private Transform shootPoint;
    [SerializeField] private int projectileCount = 5;
    [SerializeField] private LayerMask wallLayer;

    [Header("Timing Settings")]
    [SerializeField] private float delayBetweenShots = 0.5f;
    [SerializeField] private float projectileTravelTime = 1f;
    [SerializeField] private float restTimeAfterBarrage = 1f;

    [Header("Target Area Settings")]
    [SerializeField] private float minTargetDistance = 2f;
    [SerializeField] private float maxTargetDistance = 5f;
    [SerializeField] private float maxHeight = 5f;
    [SerializeField] private float targetCheckRadius = 0.5f;
    [SerializeField] private int maxRetries = 5;
    /// <summary>
    /// Nesting depth of the current retry chain. Each retry adds one before recursing and removes
    /// it afterwards, so the count is back to 0 when a top-level shot returns.
    /// </summary>
    private int retryDepth = 0;

    private bool patternComplete = false;
    private int projectilesFired = 0;
    private List<GameObject> activeWarnings = new List<GameObject>();
    private List<GameObject> activeProjectiles = new List<GameObject>();
    private List<Coroutine> activeCoroutines = new List<Coroutine>();

    public override void StartPattern()
    {
        patternComplete = false;
        projectilesFired = 0;
        StartCoroutine(FireBarrage());
        Debug.Log("🎯 Starting RandomParabolicBarrage pattern");
    }

    private IEnumerator FireBarrage()
    {
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(false);
        }

        // Timeline with defaults: shots leave at 0, 0.5, … 2.0 s, and the last one lands at 3.0 s.
        // Warnings are cleared and the pattern completes at 3.5 s. The loop counts attempts, so
        // skipped shots lower projectilesFired but do not shorten the timeline.
        for (int i = 0; i < projectileCount; i++)
        {
            FireSingleProjectile();
            yield return new WaitForSeconds(delayBetweenShots);
        }

        // Warnings are not removed as their projectiles land; all of them stay until the cleanup
        // after this rest.
        yield return new WaitForSeconds(restTimeAfterBarrage);
        
        // Cleanup any remaining warnings
        CleanupWarnings();
        
        patternComplete = true;
        Debug.Log("✨ RandomParabolicBarrage pattern complete");
    }

    private void FireSingleProjectile()
    {
        // Get random target position within range
        Vector2 randomDirection = Random.insideUnitCircle.normalized;
        // The normalized unit-circle sample gives a random direction and this a distance from min
        // to max, so by default targets lie on a ring 2 to 5 units from the formation.
        float randomDistance = Random.Range(minTargetDistance, maxTargetDistance);
        Vector3 targetPos = formationTransform.position + new Vector3(randomDirection.x, randomDirection.y, 0) * randomDistance;

        // Verify target position
        if (IsValidTargetPosition(targetPos))
        {
            // Spawn warning sprite
            GameObject warning = Instantiate(warningPrefab, targetPos, Quaternion.identity);
            activeWarnings.Add(warning);

            // Spawn projectile
            GameObject projectile = Instantiate(projectilePrefab, shootPoint.position, Quaternion.identity);
            activeProjectiles.Add(projectile);
            
            // Start projectile movement and store the coroutine
            Coroutine projectileCoroutine = StartCoroutine(MoveProjectileInParabola(projectile, targetPos, warning));
            activeCoroutines.Add(projectileCoroutine);
            
            projectilesFired++;
            Debug.Log($"🚀 Fired projectile {projectilesFired}/{projectileCount}");
        }
        else
        {
            Debug.Log("🚫 Invalid target position, retrying...");
            // Rerolls up to maxRetries times; if every roll is blocked, this shot is skipped.
            if (retryDepth < maxRetries)
            {
                retryDepth++;
                FireSingleProjectile();
                retryDepth--;
            }
        }
    }

    /// <summary>
    /// The test uses its own 0.5 radius and the mask of the layer named Wall. The local wallLayer
    /// hides the serialized field of that name, and targetCheckRadius is not read. A target is
    /// valid when no collider on that layer overlaps the circle.
    /// </summary>
    private bool IsValidTargetPosition(Vector3 position)
    {
        float checkRadius = 0.5f;
        LayerMask wallLayer = LayerMask.GetMask("Wall");

        Collider2D[] walls = Physics2D.OverlapCircleAll(position, checkRadius, wallLayer);
        return walls.Length == 0;
    }

    /// <summary>
    /// t runs from 0 toward 1 over projectileTravelTime. The arc adds sin(πt) × maxHeight to the
    /// straight-line y, e.g. 5 units at the midpoint t = 0.5 and 0 at both ends. The loop exits
    /// before t reaches 1, so the projectile is destroyed at its last frame position rather than
    /// placed on the target.
    /// </summary>
    private IEnumerator MoveProjectileInParabola(GameObject projectile, Vector3 targetPos, GameObject warning)
    {
        Vector3 startPos = projectile.transform.position;
        float elapsedTime = 0f;

        while (elapsedTime < projectileTravelTime)
        {
            float t = elapsedTime / projectileTravelTime;

            // Parabolic motion calculation
            float parabolaHeight = Mathf.Sin(t * Mathf.PI) * maxHeight;

            // Combine height with linear movement
            Vector3 nextPos = Vector3.Lerp(startPos, targetPos, t);
            nextPos.y += parabolaHeight;

            // On the first frame nextPos equals the start position, so the rotation below is
            // skipped to avoid a zero direction.
            Vector3 prevPos = projectile.transform.position;
            projectile.transform.position = nextPos;

            // Rotate projectile to face movement direction
            if (elapsedTime > 0f)
            {
                // Direction from the previous frame's position to the new one; the projectile
                // turns in the 2D plane so that its up axis points along it.
                Vector3 direction = (nextPos - prevPos).normalized;
                projectile.transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
            }

            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Cleanup projectile
        if (projectile != null)
        {
            // Removing it here limits the cleanup loops to projectiles still in flight.
            activeProjectiles.Remove(projectile);
            Destroy(projectile);
        }
    }

    private void CleanupWarnings()
    {
        foreach (var warning in activeWarnings)
        {
            if (warning != null)
            {
                Destroy(warning);
            }
        }
        activeWarnings.Clear();
    }

    private void CleanupProjectiles()
    {
        foreach (var projectile in activeProjectiles)
        {
            if (projectile != null)
            {
                Destroy(projectile);
            }
        }
        activeProjectiles.Clear();
    }

    public override void UpdatePattern()
    {
        // Pattern updates handled in coroutine
    }

    /// <summary>
    /// StopAllCoroutines halts the barrage and every flight, so airborne projectiles are destroyed
    /// where they are instead of landing.
    /// </summary>
    public override void EndPattern()
    {
        StopAllCoroutines();
        CleanupWarnings();
        CleanupProjectiles();
    }

    public override bool IsPatternComplete()
    {
        return patternComplete;
    }

    /// <summary>
    /// Runs the same teardown as EndPattern for objects still alive when this component is
    /// destroyed.
    /// </summary>
    private void OnDestroy()
    {
        // Cleanup any running coroutines
        foreach(var coroutine in activeCoroutines)
        {
            if(coroutine != null)
            {
                StopCoroutine(coroutine);
            }
        }
        activeCoroutines.Clear();

        // Cleanup any active projectiles
        foreach(var projectile in activeProjectiles)
        {
            if(projectile != null)
            {
                Destroy(projectile);
            }
        }
        activeProjectiles.Clear();

        // Cleanup any active warnings
        foreach(var warning in activeWarnings)
        {
            if(warning != null)
            {
                Destroy(warning);
            }
        }
        activeWarnings.Clear();
    }

    private void OnDrawGizmosSelected()
    {
        if(formationTransform != null)
        {
            // Draw target area
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireSphere(formationTransform.position, minTargetDistance);
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(formationTransform.position, maxTargetDistance);
        }
    }
}
