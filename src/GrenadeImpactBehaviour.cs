/*
 * Grenade impact area that, on touching an air or ground enemy, deals damage scaled by might and
 * reduced by the front-back stat. It may crit, shows a pooled hit effect and records the damage.
 * Breakable props take the unscaled base damage instead.
 */
using UnityEngine;

public class GrenadeImpactBehaviour : ProjectileWeaponBehaviour
{
    protected override void Start()
    {
        base.Start();

    }

    void Update()
    {

    }
    protected override void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))

        {
            float damage = GetCurrentDamage();

            // roll for crit
            bool isCrit = Random.Range(0f, 1f) <= BaseStats.instance.CurrentCritChance;
            // Random.Range with floats includes both ends, so a crit chance of 0.25 crits about a
            // quarter of the time and a chance of 1 always crits.
            if (isCrit)
            {
                damage *= BaseStats.instance.CurrentCritDamage;
            }

            col.GetComponent<EnemyStats>().TakeDamage(damage, transform.position, weaponData.KnockBack, isCrit);

            // play onhit effect
            ParticleSystem hitEffect = EffectPooler.instance.GetPooledObject();

            Vector3 effectPos = col.transform.position;
            effectPos.z = -1f;
            hitEffect.transform.position = effectPos;

            hitEffect.Play();
            ParticleSystem.MainModule main = hitEffect.main;
            // Reads the duration of the pooled effect it just played, to send it back to the pool
            // after playing.
            EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(hitEffect, main.duration));

            // record Hit Score
            ScoreManager.instance.RecordDamage(weaponDisplayName, damage, icon, ownerPortrait);
        }
        else if (col.CompareTag("Breakable") && col.gameObject.TryGetComponent<BreakableProps>(out BreakableProps breakable))
        {
            breakable.TakeDamage(currentDamage);
        }
    }

    public override float GetCurrentDamage()
    {
        // Example: base 10, might 1.5 and front-back 0.5 give 10 × 1.5 × (1 − 0.2) = 12; a
        // front-back of 2.5 makes the factor zero.
        return currentDamage * BaseStats.instance.CurrentMight * (1 - BaseStats.instance.CurrentFrontBack * 0.4f);
    }
}
