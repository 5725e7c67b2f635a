/*
 * Moves a QuickShotE bullet along its direction each frame and handles its own hits. On an enemy
 * it reports the hit to the controller passed to Initialize, then deals damage that grows with the
 * controller's consecutive-hit count, may crit, applies status effects, plays a pooled particle
 * and records score.
 */
using UnityEngine;

public class QuickShotEBehaviour : ProjectileWeaponBehaviour
{
    private QuickShotEController controller;

    public void Initialize(QuickShotEController controller)
    {
        this.controller = controller;
    }

    private void Update()
    {
        // Movement
        transform.position += direction * (weaponData.Speed * BaseStats.instance.CurrentProjectileSpeed) * 
                              Time.deltaTime;
    }

    protected override void OnTriggerEnter2D(Collider2D col)
    {
        if (hitEnemies.Contains(col))
            return;

        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            if (controller != null)
            {
                // Registered before damage is computed, so the hit being dealt already counts
                // toward the multiplier.
                controller.RegisterHit(col);
            }
            else
            {
                Debug.LogError("Controller is not assigned in QuickShotEBehaviour.");
            }
            float timeAliveDamageBonus = GetCurrentDamage();
            // A roll at or below the crit chance crits: 0.25 crits about a quarter of the time.
            bool isCritical = Random.Range(0f, 1f) <= BaseStats.instance.CurrentCritChance;
            if (isCritical)
            {
                timeAliveDamageBonus *= BaseStats.instance.CurrentCritDamage;
            }

            col.GetComponent<EnemyStats>().TakeDamage(timeAliveDamageBonus, transform.position, weaponData.KnockBack, isCritical);
            hitEnemies.Add(col);

            StatusEffectManager enemyStatusManager = col.GetComponent<StatusEffectManager>();   
            if(enemyStatusManager != null)
            {
                foreach(StatusEffect statusEffect in weaponData.StatusEffect)
                {
                    enemyStatusManager.ApplyEffect(statusEffect);
                }
            }
            ParticleSystem effect = EffectPooler.instance.GetPooledObject();
            Vector3 effectPos = col.transform.position;
            effectPos.z = -1f;
            effect.transform.position = effectPos;
            effect.Play();

            // Run on the pooler rather than this bullet, so the return timer keeps going if this
            // bullet is destroyed first.
            EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(effect, effect.main.duration));

            if (ScoreManager.instance != null)
                ScoreManager.instance.RecordDamage(weaponDisplayName, timeAliveDamageBonus,icon,ownerPortrait);
            ReducePierce();
        }
        else if (col.CompareTag("Breakable"))
        {
            if (col.gameObject.TryGetComponent<BreakableProps>(out BreakableProps breakable))
            {
                // Props take raw currentDamage with no stat, crit or combo scaling.
                breakable.TakeDamage(currentDamage);
                ReducePierce();
            }
        }
        else if (col.CompareTag("Wall"))
        {
            // Pierce is forced to zero before ReducePierce, so a wall's result does not depend on
            // how much pierce remained.
            currentPierce = 0;
            ReducePierce();
        }
    }

    public override float GetCurrentDamage()
    {
        // Combo bonus times Might times a front-back penalty: 0.1 per hit over 3 hits gives 1.3,
        // front-back 0.5 gives 0.8, so 10 base with Might 1 deals 10.4.
        return (currentDamage * (1f + controller.consecutiveHits * controller.damageIncreasePerHit)) * BaseStats.instance.CurrentMight * (1 - (BaseStats.instance.CurrentFrontBack * 0.4f));
    }
}
