/*
 * Ranged enemy that stops once the player is within detectionRange and lobs a projectile along an
 * arc to where the player stood when the grenade is released. Update runs the cooldown and sets
 * the animator's isAttacking flag. The throw animation then calls ThrowGrenade, which spawns a
 * warning marker at the target and starts MoveInArc. Spawned objects and coroutines are recorded
 * in three lists so OnDestroy can stop and remove whatever is still alive. GetMoveDirection makes
 * the enemy halt while the player is in range and otherwise head for the player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


public class Grenadier : EnemyMovement
{
    [Header("Detection Settings")]
    public float detectionRange = 10f;
    public float throwCooldown = 3f;

    public Transform throwPoint;
    [Header("Throw Settings")]
    public float projectileFlightTime = 1f;
    public float arcHeight = 3f;
    
    [Header("Prefabs")]
    public GameObject warningPrefab;
    public GameObject projectilePrefab;

    /// <summary>
    /// Counts down every frame, even out of range, and can go negative. It starts at 0, so the
    /// first throw comes as soon as the player is in range.
    /// </summary>
    private float throwCooldownTimer;
    /// <summary>
    /// Keeps its last value while the player is null or the enemy is stunned, because Update only
    /// writes it inside that check.
    /// </summary>
    private bool isInThrowRange = false; // Track if player is in range
    // Keep track of active game objects and coroutines
    private List<GameObject> activeProjectiles = new List<GameObject>();
    private List<GameObject> activeWarnings = new List<GameObject>();
    private List<Coroutine> activeCoroutines = new List<Coroutine>();

    protected override void Start()
    {
        base.Start();
        ValidateComponents();
    }

    private void ValidateComponents()
    {
        if (warningPrefab == null)
        {
            Debug.LogError($"❌ Warning prefab not assigned on {gameObject.name}");
        }
        if (throwPoint == null)
        {
            Debug.LogError($"❌ Throw point not assigned on {gameObject.name}");
        }
    }

    protected override void Update()
    {
        base.Update();
        throwCooldownTimer -= Time.deltaTime;

        if (player != null && !IsStunned)
        {
            float distanceToPlayer = Vector2.Distance(transform.position, player.position);
            if (distanceToPlayer <= detectionRange)
            {
                isInThrowRange = true;
                // The timer is reset when the animation is triggered, not when the grenade leaves.
                // With throwCooldown 3, the next throw can start 3 seconds after the previous one
                // began.
                if (throwCooldownTimer <= 0)
                {
                    // Trigger throw animation which will call ThrowGrenade at the right frame
                    SetThrowing(true);
                    throwCooldownTimer = throwCooldown;
                }
            }
            else
            {
                isInThrowRange = false;
            }
        }
    }

    private void ThrowGrenade()
    {
        Debug.Log("🎯 ThrowGrenade called from animation");
        if (player == null) return;

        // The target is sampled once, so the arc does not follow the player if they move during
        // the flight.
        Vector2 currentPlayerPosition = player.position;

        // Spawn warning at the player's current position
        GameObject warning = Instantiate(warningPrefab, currentPlayerPosition, Quaternion.identity);
        activeWarnings.Add(warning);

        if (projectilePrefab != null)
        {
            GameObject grenade = Instantiate(projectilePrefab, throwPoint.position, Quaternion.identity);
            activeProjectiles.Add(grenade);
            Coroutine throwRoutine = StartCoroutine(MoveInArc(grenade, throwPoint.position, currentPlayerPosition, arcHeight, projectileFlightTime));
            activeCoroutines.Add(throwRoutine);
        }
        else
        {
            // Without a projectile prefab the arc still runs with a null object, so it only waits
            // out the flight time.
            Coroutine arcRoutine = StartCoroutine(MoveInArc(null, throwPoint.position, currentPlayerPosition, arcHeight, projectileFlightTime));
            activeCoroutines.Add(arcRoutine);
        }
    }

    private IEnumerator MoveInArc(GameObject projectile, Vector2 start, Vector2 end, float height, float duration)
    {
        float elapsed = 0f;
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            // t runs from 0 to about 1, and sin(tπ) is 0 at both ends and peaks at t = 0.5. With
            // arcHeight 3, the grenade sits 3 units above the midpoint of the straight line
            // halfway through the flight.
            float t = elapsed / duration;
            Vector2 pos = Vector2.Lerp(start, end, t);
            float verticalOffset = Mathf.Sin(t * Mathf.PI) * height;
            pos.y += verticalOffset;

            if (projectile != null)
            {
                // Rotation comes from this frame's step, so the projectile faces its direction of
                // travel, tilting up on the way out and down on the way in.
                Vector2 previousPos = projectile.transform.position;
                projectile.transform.position = pos;
                if (elapsed > 0f)
                {
                    Vector2 dir = (pos - previousPos).normalized;
                    float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
                    projectile.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                }
            }

            yield return null;
        }

        // Only the grenade is removed here; the warning marker stays in activeWarnings and is
        // destroyed only by OnDestroy.
        if (projectile != null)
        {
            activeProjectiles.Remove(projectile);
            Destroy(projectile);
        }
    }

    private void SetThrowing(bool isThrowing)
    {
        if (animator != null)
        {
            // Update sets this flag to true but never to false; within this class only
            // ResetThrowing clears it.
            animator.SetBool("isAttacking", isThrowing);
        }
    }

    public void ResetThrowing()
    {
        SetThrowing(false);
    }

    /// <summary>
    /// Example out of range: with the enemy at (0,0) and the player at (3,4), the direction is
    /// (0.6, 0.8).
    /// </summary>
    protected override Vector2 GetMoveDirection()
    {
        // If player is in the throw range, do not move.
        if (player != null && isInThrowRange)
        {
            return Vector2.zero;
        }
        // Otherwise, move towards the player.
        return (player != null) ? (Vector2)(player.position - transform.position).normalized : Vector2.zero;
    }

    private void OnDestroy()
    {
        // Destroying the enemy stops any arc still in flight and removes its tracked grenades and
        // warnings.
        foreach (var coroutine in activeCoroutines)
        {
            if (coroutine != null)
                StopCoroutine(coroutine);
        }
        activeCoroutines.Clear();

        foreach (var projectile in activeProjectiles)
        {
            if (projectile != null)
                Destroy(projectile);
        }
        activeProjectiles.Clear();

        foreach (var warning in activeWarnings)
        {
            if (warning != null)
                Destroy(warning);
        }
        activeWarnings.Clear();
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        // Shows detectionRange in the editor while the object is selected, the same radius Update
        // checks against.
        Gizmos.DrawWireSphere(transform.position, detectionRange);
    }
}
