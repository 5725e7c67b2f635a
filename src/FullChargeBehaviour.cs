/*
 * Damages enemies in the slash's trigger at most once per damageInterval per enemy collider. Each
 * hit rolls for a crit, applies doubled knockback, plays a pooled hit effect and adds a score
 * entry. Breakable props in the trigger take the unscaled charged damage instead.
 */
using System.Collections.Generic;
using UnityEngine;


public class FullChargeBehaviour : MeleeWeaponBehaviour
{
    public float chargedSlashDamage;

    protected override void Start()
    {
        base.Start();
        
        if (onHitSound != null)
        {
            SoundManager.Instance.PlaySound(onHitSound, AudioEnums.SoundCategory.SFX, 0.7f, true, false, 0,false);
        
        }
    }

    public override float GetCurrentDamage()
    {
        // Example: 20 damage with Might 1.5 and FrontBack 0.2 gives 20 × 1.5 × 1.2 = 36.
        return chargedSlashDamage * BaseStats.instance.CurrentMight * (1f + BaseStats.instance.CurrentFrontBack);
    }

    protected override void OnTriggerStay2D(Collider2D col)
    {
        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            float now = Time.time;
            // The first contact with a collider hits at once. Later stays hit only after
            // damageInterval has passed since that collider's last recorded hit.
            if (!chargedLastDamageTimes.TryGetValue(col, out float lastTime) || now - lastTime >= damageInterval)
            {
                float finalDamage = GetCurrentDamage();
                
                // Check for crit
                bool isCrit = Random.Range(0f, 1f) <= BaseStats.instance.CurrentCritChance;
                if (isCrit)
                {
                    // With CritDamage 2, the 36 from the example above becomes 72.
                    finalDamage *= BaseStats.instance.CurrentCritDamage;
                }
                
                EnemyStats enemyStats = col.GetComponent<EnemyStats>();
                if (enemyStats != null)
                {
                    enemyStats.TakeDamage(finalDamage, transform.position, weaponData.KnockBack * 2, isCrit);
                    // The time is stored only when EnemyStats exists, so a collider without it
                    // never starts a timer.
                    chargedLastDamageTimes[col] = now;


                    ParticleSystem effect = EffectPooler.instance.GetPooledObject();
                    Vector3 effectPos = col.transform.position;
                    effectPos.z = -1f;
                    effect.transform.position = effectPos;
                    effect.Play();
                    // The return coroutine runs on the pooler, so it still finishes if this slash
                    // is destroyed first.
                    EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(effect, effect.main.duration));

                    ScoreManager.instance.RecordDamage(weaponDisplayName, finalDamage, icon, ownerPortrait);
                }
            }
        }
        else if (col.CompareTag("Breakable"))
        {
            if (col.gameObject.TryGetComponent(out BreakableProps breakable))
            {
                // No interval or stat scaling applies here, so a breakable is damaged on every
                // stay callback.
                breakable.TakeDamage(chargedSlashDamage);
            }
        }
    }
    

    private Dictionary<Collider2D, float> chargedLastDamageTimes = new Dictionary<Collider2D, float>();
}
