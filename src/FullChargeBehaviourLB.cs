/*
 * A charged slash that flies forward along its up axis and turns every enemy hit into a critical
 * hit. Damage is always multiplied by CurrentCritDamage and passed to TakeDamage as a crit. Each
 * enemy collider is hit at most once per damageInterval, and every hit spawns a pooled effect and
 * adds a score entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class FullChargeBehaviourLB : MeleeWeaponBehaviour
{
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
        float scaledMove = moveSpeed * BaseStats.instance.CurrentAttackSize;
        // Distance per frame is moveSpeed scaled by attack size and by Time.deltaTime, so the
        // speed is in units per second.
        transform.position += transform.up * scaledMove * Time.deltaTime;
    }

    public override float GetCurrentDamage()
    {
        // Example: 10 × Might 2 × (1 + FrontBack 0) = 20, which CritDamage 1.5 then raises to 30
        // in OnTriggerStay2D.
        return chargedSlashDamage * BaseStats.instance.CurrentMight * (1f + BaseStats.instance.CurrentFrontBack);
    }

    protected override void OnTriggerStay2D(Collider2D col)
    {
        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            float now = Time.time;
            // An enemy collider seen for the first time is hit immediately. After that it waits
            // out damageInterval from its last recorded hit.
            if (!chargedLastDamageTimes.TryGetValue(col, out float lastTime) || now - lastTime >= damageInterval)
            {
                float finalDamage = GetCurrentDamage();

                // Always crit for LostBook
                bool isCrit = true;
                if (isCrit)
                {
                    finalDamage *= BaseStats.instance.CurrentCritDamage;
                }

                EnemyStats enemyStats = col.GetComponent<EnemyStats>();
                if (enemyStats != null)
                {
                    // The hit time is recorded only after EnemyStats is found.
                    enemyStats.TakeDamage(finalDamage, transform.position, weaponData.KnockBack * 1.5f, isCrit);
                    // Record the damage hit time.
                    chargedLastDamageTimes[col] = now;
                    
                    ParticleSystem effect = EffectPooler.instance.GetPooledObject();
                    Vector3 effectPos = col.transform.position;
                    effectPos.z = -1f;
                    effect.transform.position = effectPos;
                    effect.Play();
                    EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(effect, effect.main.duration));

                    ScoreManager.instance.RecordDamage(weaponDisplayName, finalDamage, icon, ownerPortrait);
                }
            }
        }
        else if (col.CompareTag("Breakable"))
        {
            if (col.gameObject.TryGetComponent(out BreakableProps breakable))
            {
                // Breakables take chargedSlashDamage with no Might, crit or interval applied, so
                // they are damaged on every stay callback.
                breakable.TakeDamage(chargedSlashDamage);
            }
        }
    }
}
