/*
 * Drives one fired projectile from spawn to destruction. Awake copies the weapon asset's stats
 * into per-instance fields, and Start sets a timed self-destroy and registers a score record. On a
 * trigger hit, an enemy takes scaled damage, knockback, status effects and a pooled hit effect,
 * and the damage is recorded. Breakables take unscaled damage, and walls end the projectile at
 * once. Each hit spends pierce, and the hitEnemies set stops one collider from being damaged twice
 * by the same projectile.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProjectileWeaponBehaviour : MonoBehaviour
{
    public WeaponScriptableObject weaponData;

    protected Vector3 direction;
    public float destroyAfterSeconds;

    public float angleAdjust;

    protected float currentDamage;
    protected float currentSpeed;
    protected float currentCooldownDuration;
    protected int currentPierce;
    protected int currentAmount;

    protected string owner;
    protected string weaponName;
    protected string weaponDisplayName;
    protected Sprite icon;
    protected Sprite ownerPortrait;

    protected AudioClip weaponSound;
    protected AudioClip onHitSound;

    protected HashSet<Collider2D> hitEnemies = new HashSet<Collider2D>();

    void Awake()
    {
        // Combat reads these copies rather than weaponData itself, so one instance's pierce count
        // can drop without touching the asset that other projectiles share.
        currentDamage = weaponData.Damage;
        currentSpeed = weaponData.Speed;
        currentCooldownDuration = weaponData.CooldownDuration;
        currentPierce = weaponData.Pierce;
        currentAmount = weaponData.Amount;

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
        // Global might multiplies the base damage, for example 10 × 1.2 = 12.
        return currentDamage * BaseStats.instance.CurrentMight;
    }

    protected virtual void Start()
    {
        // The inspector value is scaled by the duration stat, for example 2 s × 1.5 = 3 s, and the
        // result is stored back into the field.
        destroyAfterSeconds = CalculateDestroyAfterSeconds();
        Destroy(gameObject, destroyAfterSeconds);

        // Check if weaponData and ScoreManager.instance are not null
        if (weaponData != null && ScoreManager.instance != null)
        {
            ScoreManager.instance.CreateNewRecord(
                weaponData.WeaponDisplayName,
                weaponData.Damage,
                weaponData.Icon,
                weaponData.OwnerPortrait,
                weaponData.WeaponLevel
            );
        }
    }

    float CalculateDestroyAfterSeconds()
    {
        return destroyAfterSeconds * BaseStats.instance.CurrentDuration;
    }

    public void DirectionChecker(Vector3 dir)
    {
        direction = dir;

        float dirx = direction.x;
        float diry = direction.y;

        // Atan2 gives the heading in degrees, and angleAdjust offsets it to match how the sprite
        // is drawn. For example, dir (0,1) gives 90°, and with angleAdjust −45 the z rotation is
        // 45°.
        float angle = Mathf.Atan2(diry, dirx) * Mathf.Rad2Deg;
        angle = angle + angleAdjust;

        transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
    }

    protected virtual void OnTriggerEnter2D(Collider2D col)
    {
        // An enemy that is already hit is ignored, so a collider that re-enters the trigger spends
        // no more pierce and takes no more damage.
        if (hitEnemies.Contains(col))
            return;

        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            float dmgOutput = GetCurrentDamage();
            // The hit is critical when the roll is at or below the crit chance, so 0.25 crits
            // about one hit in four. With no BaseStats instance it never crits.
            bool isCritical = BaseStats.instance != null && UnityEngine.Random.Range(0f, 1f) <= BaseStats.instance.CurrentCritChance;

            if (isCritical)
            {
                dmgOutput *= BaseStats.instance.CurrentCritDamage;
            }

            EnemyStats enemy = col.GetComponent<EnemyStats>();
            // The enemy's position is cast to 2D, so knockback ignores depth.
            Vector2? knockbackDirection = CalculateKnockbackDirection((Vector2)col.transform.position);
            enemy.TakeDamage(dmgOutput, (Vector2)transform.position, weaponData.KnockBack, isCritical, knockbackDirection);
            hitEnemies.Add(col);

            StatusEffectManager effectManager = col.GetComponent<StatusEffectManager>();
            if (effectManager != null)
            {
                foreach (StatusEffect effect in weaponData.StatusEffect)
                {
                    effectManager.ApplyEffect(effect);
                }
            }

            ParticleSystem vfxEffect = EffectPooler.instance.GetPooledObject();
            Vector3 effectPosition = col.transform.position;
            // The effect is placed at a fixed depth of −1, whatever the enemy's z.
            effectPosition.z = -1;
            vfxEffect.transform.position = effectPosition;
            vfxEffect.Play();
            // The return coroutine runs on the pooler rather than on this projectile, so the
            // effect still goes back to the pool after the projectile is destroyed.
            EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(vfxEffect, vfxEffect.main.duration));

            if (ScoreManager.instance != null)
                ScoreManager.instance.RecordDamage(weaponDisplayName, dmgOutput, icon, ownerPortrait);
            ReducePierce();
        }
        else if (col.CompareTag("Breakable"))
        {
            BreakableProps breakable;
            if (col.gameObject.TryGetComponent<BreakableProps>(out breakable))
            {
                // Breakables take currentDamage directly, without the might or crit multipliers.
                breakable.TakeDamage(currentDamage);
                ReducePierce();
            }
        }
        else if (col.CompareTag("Wall") || col.CompareTag("Obstacle"))
        {
            // Zeroing first makes the next call reach −1, so a wall or obstacle destroys the
            // projectile whatever pierce it had left.
            currentPierce = 0;
            ReducePierce();
        }
    }

    public void ResetHitEnemies()
    {
        hitEnemies.Clear();
    }

    public void ReducePierce()
    {
        // With Pierce 2, hits take the count to 1, then 0, then −1. The projectile is destroyed on
        // the third hit.
        currentPierce -= 1;
        if (currentPierce < 0)
        {
            Destroy(gameObject);
            ResetHitEnemies();
        }
    }

    public IEnumerator ReturnEffectToPoolAfterSeconds(ParticleSystem effect, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        EffectPooler.instance.ReturnToPool(effect);
    }


    /// <summary>
    /// Determines the knockback direction based on the weapon's KnockbackBehavior setting
    /// </summary>
    /// <param name="enemyPosition">The position of the enemy being knocked back</param>
    /// <returns>A knockback direction vector</returns>

    protected virtual Vector2? CalculateKnockbackDirection(Vector2 enemyPosition)
    {
        switch (weaponData.KnockbackBehavior)
        {
            case KnockbackBehavior.AwayFromWeaponCenter:
                // Knockback away from the weapon's center (default behavior)
                return (enemyPosition - (Vector2)transform.position).normalized;

            case KnockbackBehavior.AwayFromPlayer:
                // Knockback away from the player
                PlayerMovement player = FindObjectOfType<PlayerMovement>();
                if (player != null)
                {
                    // Pointing from the player's position to the enemy pushes enemies outward from
                    // the player, not from the projectile.
                    return (enemyPosition - (Vector2)player.transform.position).normalized;
                }
                // Fallback to weapon center if player not found
                return (enemyPosition - (Vector2)transform.position).normalized;


            case KnockbackBehavior.PullToCenter:
                // Pull enemy toward the weapon's center
                return ((Vector2)transform.position - enemyPosition).normalized;

            default:
                // Default to AwayFromWeaponCenter
                return (enemyPosition - (Vector2)transform.position).normalized;
        }
    }
}
