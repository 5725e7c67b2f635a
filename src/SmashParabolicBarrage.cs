/*
 * Arcing projectile barrage that starts in two steps: StartPattern sets the Smash animator trigger
 * and stops the move animation, and shots begin only when SpawnBarrage is called. Completion
 * depends only on time: UpdatePattern counts up to the inherited duration whether or not the
 * barrage ran or finished. Each projectile flies in its own coroutine. EndPattern and OnDestroy
 * destroy the spawned objects tracked in the lists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SmashParabolicBarrage : BossPattern
{
    /// <summary>
    /// Name of the trigger parameter set on the Animator; it must match a parameter in that
    /// controller.
    /// </summary>
    private const string SmashParam = "Smash";

    [Header("Animation")]
    [SerializeField] private Animator animator;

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

    private float elapsedTime;
    private bool patternComplete;
    /// <summary>
    /// Keeps SpawnBarrage to one barrage per run; only StartPattern clears it.
    /// </summary>
    private bool barrageStarted;
    private int projectilesFired;
    private int retryCount;
    private List<GameObject> activeWarnings = new List<GameObject>();
    private List<GameObject> activeProjectiles = new List<GameObject>();
    private List<Coroutine> activeCoroutines = new List<Coroutine>();
    private Coroutine barrageCoroutine;

    public override void StartPattern()
    {
        elapsedTime = 0f;
        patternComplete = false;
        barrageStarted = false;
        projectilesFired = 0;

        // Falls back to an Animator on the boss object when none is assigned; with neither, no
        // trigger is set.
        EnsureAnimator();

        if (animator != null)
        {
            animator.SetTrigger(SmashParam);
        }

        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(false);
        }

        Debug.Log("🎯 SmashParabolicBarrage: Smash triggered, waiting for anim event");
    }

    public override void UpdatePattern()
    {
        if (patternComplete) return;

        elapsedTime += Time.deltaTime;

        // If duration is shorter than the barrage, the controller's call to EndPattern cuts it
        // off. If SpawnBarrage is never called, the pattern still completes with no shots.
        if (elapsedTime >= duration)
        {
            patternComplete = true;
        }
    }

    /// <summary>
    /// Public entry point that starts the shots; no method in this class calls it.
    /// </summary>
    public void SpawnBarrage()
    {
        if (barrageStarted) return;

        barrageStarted = true;
        barrageCoroutine = StartCoroutine(FireBarrage());
        Debug.Log("🎯 SmashParabolicBarrage: SpawnBarrage called from anim event");
    }

    private IEnumerator FireBarrage()
    {
        for (int i = 0; i < projectileCount; i++)
        {
            // Resetting here makes maxRetries a per-shot limit: each shot gets up to 5 rerolls by
            // default.
            retryCount = 0;
            FireSingleProjectile();
            yield return new WaitForSeconds(delayBetweenShots);
        }

        yield return new WaitForSeconds(restTimeAfterBarrage);
        CleanupWarnings();
        // Cleared so EndPattern does not stop a finished coroutine; this does not set
        // patternComplete.
        barrageCoroutine = null;
    }

    private void FireSingleProjectile()
    {
        Vector2 randomDirection = Random.insideUnitCircle.normalized;
        float randomDistance = Random.Range(minTargetDistance, maxTargetDistance);
        Vector3 targetPos = formationTransform.position + new Vector3(randomDirection.x, randomDirection.y, 0) * randomDistance;

        if (IsValidTargetPosition(targetPos))
        {
            GameObject warning = Instantiate(warningPrefab, targetPos, Quaternion.identity);
            activeWarnings.Add(warning);

            // Without a shootPoint, projectiles start from the boss position.
            GameObject projectile = Instantiate(projectilePrefab,
                shootPoint != null ? shootPoint.position : bossController.transform.position,
                Quaternion.identity);
            activeProjectiles.Add(projectile);

            Coroutine projectileCoroutine = StartCoroutine(MoveProjectileInParabola(projectile, targetPos, warning));
            activeCoroutines.Add(projectileCoroutine);
            projectilesFired++;
        }
        else if (retryCount < maxRetries)
        {
            // Rerolls up to maxRetries times; after that this shot is skipped.
            retryCount++;
            FireSingleProjectile();
        }
    }

    private bool IsValidTargetPosition(Vector3 position)
    {
        // Uses the serialized radius and layer mask; a target is rejected when any collider on
        // those layers overlaps the circle.
        Collider2D[] walls = Physics2D.OverlapCircleAll(position, targetCheckRadius, wallLayer);
        return walls.Length == 0;
    }

    /// <summary>
    /// Same arc as a straight Lerp plus sin(πt) × maxHeight on y, e.g. 5 units up at t = 0.5,
    /// without turning the projectile. A projectile destroyed during flight is skipped in the loop
    /// and at the end.
    /// </summary>
    private IEnumerator MoveProjectileInParabola(GameObject projectile, Vector3 targetPos, GameObject warning)
    {
        Vector3 startPos = projectile.transform.position;
        float elapsed = 0f;

        while (elapsed < projectileTravelTime)
        {
            float t = elapsed / projectileTravelTime;
            float parabolaHeight = Mathf.Sin(t * Mathf.PI) * maxHeight;
            Vector3 nextPos = Vector3.Lerp(startPos, targetPos, t);
            nextPos.y += parabolaHeight;

            if (projectile != null)
            {
                projectile.transform.position = nextPos;
            }

            elapsed += Time.deltaTime;
            yield return null;
        }

        if (projectile != null)
        {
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

    /// <summary>
    /// Stops the barrage and every flight, then destroys the warnings and airborne projectiles.
    /// barrageStarted stays true, so SpawnBarrage does nothing until the next StartPattern.
    /// </summary>
    public override void EndPattern()
    {
        if (barrageCoroutine != null)
        {
            StopCoroutine(barrageCoroutine);
            barrageCoroutine = null;
        }

        StopAllCoroutines();
        CleanupWarnings();
        CleanupProjectiles();
    }

    public override bool IsPatternComplete()
    {
        return patternComplete;
    }

    private void EnsureAnimator()
    {
        if (animator == null && bossController != null)
        {
            animator = bossController.GetComponent<Animator>();
        }
    }

    /// <summary>
    /// Same teardown for anything still alive when the component is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        foreach (var coroutine in activeCoroutines)
        {
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
        }
        activeCoroutines.Clear();

        foreach (var projectile in activeProjectiles)
        {
            if (projectile != null)
            {
                Destroy(projectile);
            }
        }
        activeProjectiles.Clear();

        foreach (var warning in activeWarnings)
        {
            if (warning != null)
            {
                Destroy(warning);
            }
        }
        activeWarnings.Clear();
    }

    /// <summary>
    /// Draws the inner (yellow) and outer (red) target rings around the formation.
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        if (formationTransform != null)
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireSphere(formationTransform.position, minTargetDistance);
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(formationTransform.position, maxTargetDistance);
        }
    }
}
