/*
 * Shared base for melee weapons that damage enemies while their trigger collider overlaps them.
 * Awake copies the weapon's stats into the current* fields, and Start turns the configured
 * lifetime into a stat-scaled one and schedules destruction. OnTriggerStay2D queues overlapping
 * enemies for the frame, throttled per enemy by damageInterval. LateUpdate then passes each queued
 * enemy to ApplyDamageAndEffects, which rolls crits, applies knockback and status effects, stamps
 * the hit time, plays a pooled particle and reports the damage to the score manager. Subclasses
 * override Start, the damage hooks and the lifetime calculation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MeleeWeaponBehaviour : MonoBehaviour
{
    public WeaponScriptableObject weaponData;
    protected Vector3 direction;
    public float destroyAfterSeconds;
    public float angleAdjust;
    public float damageInterval = 1f; // Configurable in the inspector

    // Dictionary to store the last damage time for each enemy
    protected Dictionary<Collider2D, float> lastDamageTimes = new Dictionary<Collider2D, float>();

    protected float currentDamage;
    protected float currentSpeed;
    protected float currentKnockBack;
    protected float currentCooldownDuration;
    protected int currentPierce;
    protected string owner;
    protected string weaponName;
    protected string weaponDisplayName;
    protected float currentRange;
    protected Sprite icon;
    protected Sprite ownerPortrait;
    protected AudioClip weaponSound;
    protected AudioClip onHitSound;

    /// <summary>
    /// Holds the colliders queued during a frame's physics callbacks. LateUpdate drains and clears
    /// it, and the Contains check in OnTriggerStay2D keeps each collider at most once per batch.
    /// </summary>
    private List<Collider2D> enemiesHit = new List<Collider2D>();

    private void Awake()
    {
        if (weaponData != null)
        {
            ApplyWeaponData();
        }
    }

    public virtual void ApplyWeaponData()
    {
        if (weaponData == null) return;

        currentDamage = weaponData.Damage;
        currentSpeed = weaponData.Speed;
        currentKnockBack = weaponData.KnockBack;
        currentCooldownDuration = weaponData.CooldownDuration;
        currentPierce = weaponData.Pierce;
        currentRange = weaponData.Range;
        owner = weaponData.OwnerName;
        weaponName = weaponData.WeaponName;
        weaponDisplayName = weaponData.WeaponDisplayName;
        icon = weaponData.Icon;
        ownerPortrait = weaponData.OwnerPortrait;
        weaponSound = weaponData.WeaponSound;
        onHitSound = weaponData.OnHitSound;
    }
    public virtual float GetCurrentDamage()
    {
        return currentDamage * BaseStats.instance.CurrentMight;
    }

    /// <summary>
    /// Writes the scaled lifetime back into destroyAfterSeconds, so subclasses that read the field
    /// after base.Start see the scaled value. Example: 2 in the inspector with CurrentDuration 1.5
    /// becomes 3, and the object is destroyed 3 s later.
    /// </summary>
    protected virtual void Start()
    {
        destroyAfterSeconds = CalculateDestroyAfterSeconds();
        Destroy(gameObject, destroyAfterSeconds);
        if (weaponData != null && ScoreManager.instance != null)
        {
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
        }
    }

    protected virtual float CalculateDestroyAfterSeconds()
    {
        return destroyAfterSeconds * BaseStats.instance.CurrentDuration;
    }
    /// <summary>
    /// Runs after the frame's trigger callbacks, so an enemy that several physics steps reported in
    /// one frame is still damaged once.
    /// </summary>
    protected virtual void LateUpdate()
    {
        foreach (Collider2D enemyCol in enemiesHit)
        {
            Debug.Log("Processing enemy: " + enemyCol.name);
            ApplyDamageAndEffects(enemyCol);
        }

        enemiesHit.Clear();
    }

    /// <summary>
    /// direction keeps the raw argument for movement in subclasses. The rotation uses a normalized
    /// copy that falls back to facing right when the vector is near zero. Under a parent, the
    /// direction is converted to parent space before the angle is taken, so the local rotation
    /// still points in the world direction. Example: dir (0,1) with angleAdjust -90 gives 90 - 90 =
    /// 0 degrees.
    /// </summary>
    public void DirectionChecker(Vector3 dir)
    {
        direction = dir;

        // Use world-space direction
        Vector3 worldDir = new Vector3(dir.x, dir.y, 0f);

        // Safety check for zero direction
        if (worldDir.sqrMagnitude < 1e-6f)
            worldDir = Vector3.right;
        else
            worldDir.Normalize();

        Transform parent = transform.parent;
        if (parent != null)
        {
            // Convert to parent's local space
            Vector3 localDir = parent.InverseTransformDirection(worldDir);
            float angle = Mathf.Atan2(localDir.y, localDir.x) * Mathf.Rad2Deg + angleAdjust;
            transform.localRotation = Quaternion.Euler(0f, 0f, angle);
        }
        else
        {
            // Fallback to world space if no parent
            float angle = Mathf.Atan2(worldDir.y, worldDir.x) * Mathf.Rad2Deg + angleAdjust;
            transform.rotation = Quaternion.Euler(0f, 0f, angle);
        }
    }

    protected virtual void OnTriggerStay2D(Collider2D col)
    {
        // Enemies are only queued here, and the timestamp that throttles them is written in
        // ApplyDamageAndEffects. Example: with damageInterval 1 and a hit at 5.0 s, an overlap at
        // 5.6 s is skipped and one at 6.0 s is queued again. Breakables bypass both the queue and
        // the throttle, taking unscaled currentDamage on every physics step they overlap.
        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            // Check the last damage time for this enemy
            if (lastDamageTimes.TryGetValue(col, out float lastDamageTime) && Time.time - lastDamageTime < damageInterval)
            {
                return; // Skip damage if the interval hasn't passed
            }

            // Add the enemy to the list for damage processing in LateUpdate
            if (!enemiesHit.Contains(col))
            {
                enemiesHit.Add(col);
            }
        }
        else if (col.CompareTag("Breakable"))
        {
            if (col.gameObject.TryGetComponent(out BreakableProps breakable))
            {
                breakable.TakeDamage(currentDamage);
            }
        }
    }

    /// <summary>
    /// Damage is currentDamage times the might stat, and a roll at or below the crit chance
    /// multiplies it by the crit damage stat. Example: 10 damage with might 1.2 and crit damage 2
    /// gives 12, or 24 on a crit.
    /// </summary>
    protected virtual void ApplyDamageAndEffects(Collider2D col)
    {
        float finalDamage = GetCurrentDamage();
        bool isCrit = Random.Range(0f, 1f) <= BaseStats.instance.CurrentCritChance;
        if (isCrit)
        {
            finalDamage *= BaseStats.instance.CurrentCritDamage;
        }

        // Calculate knockback direction only when needed
        EnemyStats enemy = col.GetComponent<EnemyStats>();
        if (enemy != null)
        {
            Vector2? knockbackDirection = CalculateKnockbackDirection(col.transform.position);
            enemy.TakeDamage(finalDamage, transform.position, weaponData.KnockBack, isCrit, knockbackDirection, 0.1f);
        }

        StatusEffectManager statusEffectManager = col.GetComponent<StatusEffectManager>();
        if (statusEffectManager != null)
        {
            foreach (StatusEffect statusEffect in weaponData.StatusEffect)
            {
                Debug.Log("Applying Status");
                statusEffectManager.ApplyEffect(statusEffect);
            }
        }

        // Update the damage timestamp
        lastDamageTimes[col] = Time.time;

        // Get an effect from the pool
        ParticleSystem effect = EffectPooler.instance.GetPooledObject();
        Vector3 effectPosition = col.transform.position;
        effectPosition.z = -1f;
        effect.transform.position = effectPosition;

        // Play the effect
        effect.Play();

        // Return the effect to the pool after it finishes playing
        EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(effect, effect.main.duration));

        // Record damage using weaponDisplayName
        ScoreManager.instance.RecordDamage(weaponDisplayName, finalDamage, icon, ownerPortrait);
    }

    /// <summary>
    /// AwayFromPlayer looks up the player on every hit and falls back to the weapon centre when
    /// none exists. PullToCenter reverses the vector, and any other value pushes away from the
    /// weapon centre.
    /// </summary>
    protected virtual Vector2? CalculateKnockbackDirection(Vector2 enemyPosition)
    {
        switch (weaponData.KnockbackBehavior)
        {
            case KnockbackBehavior.AwayFromWeaponCenter:
                return (enemyPosition - (Vector2)transform.position).normalized;
                
            case KnockbackBehavior.AwayFromPlayer:
                PlayerMovement player = FindObjectOfType<PlayerMovement>();
                if (player != null)
                {
                    return (enemyPosition - (Vector2)player.transform.position).normalized;
                }
                // Fallback to weapon center if player not found
                return (enemyPosition - (Vector2)transform.position).normalized;
                
            case KnockbackBehavior.PullToCenter:
                return ((Vector2)transform.position - enemyPosition).normalized;
                
            default:
                return (enemyPosition - (Vector2)transform.position).normalized;
        }
    }
    
    /// <summary>
    /// Started on the pooler rather than on this weapon, so the particle still goes back to the
    /// pool after its main duration even if the weapon object is destroyed first.
    /// </summary>
    public IEnumerator ReturnEffectToPoolAfterSeconds(ParticleSystem effect, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        EffectPooler.instance.ReturnToPool(effect);
    }
}
