/*
 * Throws a set number of damage-over-time projectiles at the object tagged Player, paced by
 * animation events. ThrowSequence raises the Throw animator flag and waits. The animation is
 * expected to call FireProjectileAtPlayer to spawn a projectile and OnThrowAnimationComplete to
 * clear the flag. Then the count advances and a pause follows. Completion needs every throw
 * counted and no animation pending.
 */
using UnityEngine;
using System.Collections;

public class ThrowingBossPattern : BossPattern
{
    [Header("Pattern Settings")]
    [SerializeField] private int numberOfThrows = 3;
    [SerializeField] private float timeBetweenThrows = 1.5f;
    [SerializeField] private float projectileSpeed = 5f;

    [Header("Projectile Settings")]
    [SerializeField] private MovingDamageOverTimeObject dotProjectilePrefab;
    [SerializeField] private float damagePerTick = 5f;
    [SerializeField] private float tickRate = 0.5f;
    [SerializeField] private Transform throwPoint;

    [Header("Animation")]
    [SerializeField] private Animator animator;
    
    private int throwsCompleted = 0;
    private bool isAnimating = false;
    private const string THROW_TRIGGER = "Throw";
    private Transform player;

    private void Start()
    {
        // Looked up once at Start; if no Player exists then, FireProjectileAtPlayer only logs a
        // warning.
        player = GameObject.FindGameObjectWithTag("Player")?.transform;
        if (throwPoint == null)
        {
            throwPoint = transform;
        }
    }

    private void OnEnable()
    {
        // Pre-validate animator
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }
    }

    public override void StartPattern()
    {
        throwsCompleted = 0;
        StartCoroutine(ThrowSequence());
    }

    private IEnumerator ThrowSequence()
    {
        while (throwsCompleted < numberOfThrows)
        {
            // Start throw animation
            animator.SetBool(THROW_TRIGGER, true);
            // The WaitUntil below blocks until OnThrowAnimationComplete clears this flag; if that
            // event never fires, the sequence waits until EndPattern stops it.
            isAnimating = true;

            // Wait until the animation completes (via animation event)
            yield return new WaitUntil(() => !isAnimating);

            throwsCompleted++;

            // Wait before next throw if not the last one
            if (throwsCompleted < numberOfThrows)
            {
                // Pauses only between throws, so 3 throws give 2 pauses of 1.5 s.
                yield return new WaitForSeconds(timeBetweenThrows);
            }
        }
    }

    // Called via animation event
    public void FireProjectileAtPlayer()
    {
        if (player == null || dotProjectilePrefab == null)
        {
            Debug.LogWarning("⚠️ Missing player reference or projectile prefab!");
            return;
        }

        // Aims at the player's position when the event fires; the normalised direction leaves
        // projectileSpeed alone to set the pace.
        Vector2 direction = (player.position - throwPoint.position).normalized;
        var projectile = Instantiate(dotProjectilePrefab, throwPoint.position, Quaternion.identity);
        projectile.Initialize(
            direction,
            projectileSpeed,
            damagePerTick,      // Damage per tick
            tickRate            // Time between ticks
        );

        if (Debug.isDebugBuild)
        {
            Debug.Log($"🔥 Boss fired DoT projectile: {damagePerTick} damage/tick at {tickRate}s rate");
        }
    }

    // Called via animation event
    public void OnThrowAnimationComplete()
    {
        animator.SetBool(THROW_TRIGGER, false);
        isAnimating = false;
    }

    public override void UpdatePattern()
    {
        // Pattern state is managed by coroutine
    }

    public override void EndPattern()
    {
        if (animator != null)
        {
            animator.SetBool(THROW_TRIGGER, false);
        }
        isAnimating = false;
        // Stops ThrowSequence and every other coroutine on this component; throwsCompleted is
        // kept, so IsPatternComplete is true afterwards only if all throws had already been
        // counted.
        StopAllCoroutines();
    }

    public override bool IsPatternComplete()
    {
        return throwsCompleted >= numberOfThrows && !isAnimating;
    }
} 
