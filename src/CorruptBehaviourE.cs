/*
 * Extends the ramping aura with an extra attack. While any enemy in proximity has reached
 * ticksThreshold, a child instance of additionalAttackPrefab exists under the aura, and it is
 * destroyed as soon as none qualifies. Proximity is filled by trigger enter and stay events and
 * seeded by a physics overlap one frame after Start. Exits are delayed by exitGraceSeconds, so an
 * enemy that briefly leaves keeps its tick count unless it stays out for the whole grace.
 * pendingExitByCollider holds one grace coroutine per collider; OnDisable stops them and clears
 * those enemies at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CorruptBehaviourE : CorruptBehaviour
{
    [Header("Evolved: additional attack")]
    [Tooltip("Consecutive ticks (without leaving) required on any one enemy to spawn the additional prefab.")]
    [SerializeField] private int ticksThreshold = 5;

    [Tooltip("Prefab to spawn at this corrupt's position when threshold is met. Destroyed when no enemy exceeds threshold.")]
    [SerializeField] private GameObject additionalAttackPrefab;

    [Tooltip("Local scale of the spawned additional attack instance.")]
    [SerializeField] private Vector3 additionalAttackScale = Vector3.one;

    [Tooltip("Seconds after trigger exit before tick count resets. Bosses with small hitboxes and fast movement (e.g. DiagonalBounceBossPattern) briefly leave the aura every frame; without grace they never reach ticksThreshold.")]
    [SerializeField] private float exitGraceSeconds = 0.35f;

    private GameObject additionalAttackInstance;
    /// <summary>
    /// Enemies stay in this set during their grace period and are removed only when it ends.
    /// </summary>
    private HashSet<Collider2D> currentProximity = new HashSet<Collider2D>();
    /// <summary>
    /// CancelPendingExit removes an entry, and a finished grace coroutine removes its own.
    /// </summary>
    private readonly Dictionary<Collider2D, Coroutine> pendingExitByCollider = new Dictionary<Collider2D, Coroutine>();

    protected override void Start()
    {
        base.Start();
        // Waiting a frame lets Update apply the attack-size scale first, so the collider bounds
        // match when enemies already inside are gathered.
        StartCoroutine(SeedProximityNextFrame());
    }

    private IEnumerator SeedProximityNextFrame()
    {
        yield return null;
        SeedProximityFromPhysics();
    }

    private void SeedProximityFromPhysics()
    {
        Collider2D col = GetComponent<Collider2D>();
        if (col == null || !col.enabled)
        {
            return;
        }

        // The collider is approximated by a circle whose radius is the larger half-extent; bounds
        // of 4 by 2 give a radius of 2.
        Bounds b = col.bounds;
        Vector2 c = b.center;
        float r = Mathf.Max(b.extents.x, b.extents.y);
        Collider2D[] hits = Physics2D.OverlapCircleAll(c, r);
        for (int i = 0; i < hits.Length; i++)
        {
            Collider2D h = hits[i];
            if (h == null)
            {
                continue;
            }

            if (h.CompareTag("AirEnemy") || h.CompareTag("GroundEnemy"))
            {
                // Only proximity is seeded; tick counts still come from actual hits.
                currentProximity.Add(h);
            }
        }
    }

    private void OnDisable()
    {
        // Each pending exit is stopped and finished at once: the enemy loses both its proximity
        // entry and its tick count.
        foreach (KeyValuePair<Collider2D, Coroutine> pair in pendingExitByCollider)
        {
            if (pair.Value != null)
            {
                StopCoroutine(pair.Value);
            }

            if (pair.Key != null)
            {
                currentProximity.Remove(pair.Key);
                enemyTickCounts.Remove(pair.Key);
            }
        }

        pendingExitByCollider.Clear();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            // Re-entering within the grace period cancels the clear, so the enemy keeps its ramp.
            CancelPendingExit(col);
            currentProximity.Add(col);
        }
    }

    protected override void OnTriggerStay2D(Collider2D col)
    {
        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            // Stay also cancels a pending exit, so an enemy still overlapping is not cleared by an
            // earlier grace timer.
            if (pendingExitByCollider.ContainsKey(col))
            {
                CancelPendingExit(col);
            }

            currentProximity.Add(col);
        }

        // Proximity is updated before the base class handles the stay.
        base.OnTriggerStay2D(col);
    }

    protected override void OnTriggerExit2D(Collider2D col)
    {
        if (!col.CompareTag("AirEnemy") && !col.CompareTag("GroundEnemy"))
        {
            return;
        }

        // Unlike the base class, leaving does not reset ticks at once; it only starts the grace
        // timer.
        StartPendingExit(col);
    }

    private void CancelPendingExit(Collider2D col)
    {
        // The entry is stopped and removed only when a coroutine is recorded for it.
        if (col != null && pendingExitByCollider.TryGetValue(col, out Coroutine co) && co != null)
        {
            StopCoroutine(co);
            pendingExitByCollider.Remove(col);
        }
    }

    private void StartPendingExit(Collider2D col)
    {
        CancelPendingExit(col);
        // A grace of zero or less resets the enemy immediately, like the base class.
        if (exitGraceSeconds <= 0f)
        {
            currentProximity.Remove(col);
            enemyTickCounts.Remove(col);
            return;
        }

        pendingExitByCollider[col] = StartCoroutine(ExitGraceThenClearProximityAndTicks(col));
    }

    private IEnumerator ExitGraceThenClearProximityAndTicks(Collider2D col)
    {
        yield return new WaitForSeconds(exitGraceSeconds);

        // After the wait the entry is dropped; a destroyed collider skips the clearing below.
        if (col != null)
        {
            pendingExitByCollider.Remove(col);
        }

        if (col == null)
        {
            yield break;
        }

        currentProximity.Remove(col);
        enemyTickCounts.Remove(col);
    }

    protected override void Update()
    {
        base.Update();

        // Without a prefab there is nothing to spawn, so the threshold scan is skipped.
        if (additionalAttackPrefab == null)
        {
            return;
        }

        bool threshold = false;
        foreach (Collider2D col in currentProximity)
        {
            if (col == null)
            {
                continue;
            }

            // With a threshold of 5, an enemy qualifies after its fifth hit, when its count
            // reaches 5.
            if (enemyTickCounts.TryGetValue(col, out int ticks) && ticks >= ticksThreshold)
            {
                threshold = true;
                break;
            }
        }

        if (threshold)
        {
            if (additionalAttackInstance == null)
            {
                // The instance is parented at the aura's local origin so it moves with it, and
                // only one exists while the threshold holds.
                additionalAttackInstance = Instantiate(additionalAttackPrefab, transform.position, Quaternion.identity, transform);
                additionalAttackInstance.transform.localPosition = Vector3.zero;
                additionalAttackInstance.transform.localScale = additionalAttackScale;

                MeleeWeaponBehaviour child = additionalAttackInstance.GetComponent<MeleeWeaponBehaviour>();
                // The aura's weapon data is passed on only when the child has none of its own.
                if (child != null && child.weaponData == null && weaponData != null)
                {
                    child.weaponData = weaponData;
                    child.ApplyWeaponData();
                }
            }
        }
        else
        {
            // As soon as no enemy qualifies the child is removed; the next crossing creates a new
            // one.
            if (additionalAttackInstance != null)
            {
                Destroy(additionalAttackInstance);
                additionalAttackInstance = null;
            }
        }
    }

    protected override void LateUpdate()
    {
        base.LateUpdate();

        if (additionalAttackInstance != null)
        {
            // This runs every LateUpdate, so any change to the child's local scale made during
            // Update is overridden.
            additionalAttackInstance.transform.localScale = additionalAttackScale;
        }
    }
}
