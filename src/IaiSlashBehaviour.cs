/*
 * A slash hitbox that plays its sound on start and damages overlapping enemies. Each enemy
 * collider is hit at most once per damageInterval, with a critical roll, a pooled hit effect and a
 * score record. Breakable props instead take the raw iaiSlashDamage on every stay callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class IaiSlashBehaviour : MeleeWeaponBehaviour
{
    public float iaiSlashDamage;

    protected override void Start()
    {
        base.Start();
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySingleSound(weaponSound, AudioEnums.SoundCategory.SFX ,0.7f);
        }
    }

    public override float GetCurrentDamage()
    {
        // Base damage times might, raised by the front/back bonus: 10 × 1.2 × (1 + 0.5) gives 18.
        return iaiSlashDamage * BaseStats.instance.CurrentMight * (1 + BaseStats.instance.CurrentFrontBack);
    }

    /// <summary>
    /// Last hit time per collider, kept for the lifetime of this slash.
    /// </summary>
    private Dictionary<Collider2D, float> iaiLastDamageTimes = new Dictionary<Collider2D, float>();

    protected override void OnTriggerStay2D(Collider2D col)
    {
        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            float currentTime = Time.time;
            // A collider not yet in the map is damaged at once; otherwise it must wait out
            // damageInterval.
            if (!iaiLastDamageTimes.TryGetValue(col, out float lastDamageTime) ||
                currentTime - lastDamageTime >= damageInterval)
            {
                float damage = GetCurrentDamage();
                bool isCritical = Random.Range(0f, 1f) <= BaseStats.instance.CurrentCritChance;
                if (isCritical)
                {
                    // A crit multiplies the already scaled damage by CurrentCritDamage.
                    damage *= BaseStats.instance.CurrentCritDamage;
                }

                EnemyStats enemyStats = col.GetComponent<EnemyStats>();
                if (enemyStats != null)
                {
                    enemyStats.TakeDamage(damage, transform.position, weaponData.KnockBack, isCritical);  // ノックバックを適用
                    // The time is recorded only when EnemyStats exists, so a collider without it
                    // logs a warning on every stay callback.
                    iaiLastDamageTimes[col] = currentTime; // ダメージ時刻を更新

                    ParticleSystem currentHitEffectInstance = EffectPooler.instance.GetPooledObject();

                    Vector3 spawnPosition = col.transform.position;
                    // The effect takes the enemy's X and Y, with Z fixed at -1 regardless of the
                    // enemy's depth.
                    spawnPosition.z = -1f;
                    currentHitEffectInstance.transform.position = spawnPosition;

                    currentHitEffectInstance.Play();
                    // Running the coroutine on the pooler keeps the return timer alive even if
                    // this slash is destroyed first.
                    EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(currentHitEffectInstance, currentHitEffectInstance.main.duration));

                    ScoreManager.instance.RecordDamage(weaponDisplayName, damage, icon, ownerPortrait);
                }
                else
                {
                    Debug.LogWarning("EnemyStats component not found on " + col.name);
                }
            }
        }
        else if (col.CompareTag("Breakable"))
        {
            BreakableProps breakable;
            if (col.gameObject.TryGetComponent<BreakableProps>(out breakable))
            {
                // Unscaled damage with no interval check, applied on every physics step while
                // overlapping.
                breakable.TakeDamage(iaiSlashDamage);
            }
        }
    }
}
