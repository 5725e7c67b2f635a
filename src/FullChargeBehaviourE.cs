/*
 * A charged slash that flies forward along its up axis every frame while it damages enemies in its
 * trigger. Each enemy collider is hit at most once per damageInterval, with a crit roll, 1.5×
 * knockback, a pooled hit effect and a score entry. Breakables take the raw chargedSlashDamage on
 * every stay callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class FullChargeBehaviourE : MeleeWeaponBehaviour
{
    /// <summary>
    /// Holds the last hit time for each enemy collider. The interval check reads it and each landed
    /// hit rewrites it.
    /// </summary>
    private Dictionary<Collider2D, float> chargedLastDamageTimes =
        new Dictionary<Collider2D, float>();

    [Header("Movement Settings")] public float moveSpeed = 10f;
    public float chargedSlashDamage;

    protected override void Start()
    {
        base.Start();

        if (onHitSound != null)
        {
            SoundManager.Instance.PlaySound(onHitSound, AudioEnums.SoundCategory.SFX, 0.7f, true, false, 0, false);
        }
    }

    // Move the knife regardless of enemy detection.
    private void Update()
    {
        // Speed grows with attack size. For example, moveSpeed 10 at attack size 1.5 moves the
        // slash 15 units per second, and Time.deltaTime keeps that independent of frame rate.
        float scaledMove = moveSpeed * BaseStats.instance.CurrentAttackSize;
        transform.position += transform.up * scaledMove * Time.deltaTime;
    }

    public override float GetCurrentDamage()
    {
        // Example: 20 × Might 1 × (1 + FrontBack 0.5) = 30.
        return chargedSlashDamage * BaseStats.instance.CurrentMight * (1f + BaseStats.instance.CurrentFrontBack);
    }

    protected override void OnTriggerStay2D(Collider2D col)
    {
        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            float now = Time.time;
            // A collider with no recorded time is hit immediately.
            if (!chargedLastDamageTimes.TryGetValue(col, out float lastTime) || now - lastTime >= damageInterval)
            {
                float finalDamage = GetCurrentDamage();

                // Check for crit
                bool isCrit = Random.Range(0f, 1f) <= BaseStats.instance.CurrentCritChance;
                if (isCrit)
                {
                    finalDamage *= BaseStats.instance.CurrentCritDamage;
                }

                EnemyStats enemyStats = col.GetComponent<EnemyStats>();
                if (enemyStats != null)
                {
                    enemyStats.TakeDamage(finalDamage, transform.position, weaponData.KnockBack * 1.5f, isCrit);
                    // Record the damage hit time.
                    chargedLastDamageTimes[col] = now;
                    
                    ParticleSystem effect = EffectPooler.instance.GetPooledObject();
                    Vector3 effectPos = col.transform.position;
                    effectPos.z = -1f;
                    effect.transform.position = effectPos;
                    effect.Play();
                    // Running this on the pooler lets the effect return to the pool even if this
                    // slash is destroyed.
                    EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(effect, effect.main.duration));

                    ScoreManager.instance.RecordDamage(weaponDisplayName, finalDamage, icon, ownerPortrait);
                }
            }
        }
        else if (col.CompareTag("Breakable"))
        {
            if (col.gameObject.TryGetComponent(out BreakableProps breakable))
            {
                // Breakables get no Might, crit or interval handling.
                breakable.TakeDamage(chargedSlashDamage);
            }
        }
    }
}
