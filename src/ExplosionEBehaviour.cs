/*
 * Damages every enemy that enters its trigger, using a crit roll, and plays a pooled hit effect at
 * the enemy's position. It keeps no hit list and reduces no pierce, so an enemy that leaves and
 * re-enters is hit again. Breakables take raw currentDamage. The front/back stat reduces this
 * weapon's damage instead of raising it.
 */
using UnityEngine;

public class ExplosionEBehaviour : ProjectileWeaponBehaviour
{

    protected override void Start()
    {
        base.Start();
    }


    private void Update()
    {
        //Nothing here
    }

    protected override void OnTriggerEnter2D(Collider2D col)
    {


        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            float finalDamage = GetCurrentDamage();
            bool isCritical = UnityEngine.Random.Range(0f, 1f) <= BaseStats.instance.CurrentCritChance;
            if (isCritical)
                finalDamage *= BaseStats.instance.CurrentCritDamage;

            var enemy = col.GetComponent<EnemyStats>();
            // No knockback direction is passed, only the explosion position.
            enemy.TakeDamage(finalDamage, transform.position, weaponData.KnockBack, isCritical);

            // Spawn and play the effect
            var effect = EffectPooler.instance.GetPooledObject();
            Vector3 effectPos = col.transform.position;
            effectPos.z = -1f; // Force effect to display behind
            effect.transform.position = effectPos;
            effect.Play();
            EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(effect, effect.main.duration));
            ScoreManager.instance.RecordDamage(weaponDisplayName, finalDamage, icon, ownerPortrait);
        }
        else if (col.CompareTag("Breakable"))
        {
            if (col.gameObject.TryGetComponent(out BreakableProps breakable))
                breakable.TakeDamage(currentDamage);
        }
    }
    /// <summary>
    /// With currentDamage 10, might 1 and front/back 0.5, damage is 10 × 1 × (1 − 0.2) = 8; at
    /// front/back 2.5 it drops to zero.
    /// </summary>
    public override float GetCurrentDamage()
    {
        // Calculate base damage
        return currentDamage * BaseStats.instance.CurrentMight * (1f - (BaseStats.instance.CurrentFrontBack * 0.4f));
    }
}
