using UnityEngine;

/// <summary>
/// Like BulletBehaviour, but every enemy hit is treated as critical.
/// </summary>
public class BulletBehaviourLB : ProjectileWeaponBehaviour
{
    //Start is called once before the first execution of Update after the MonoBehaviour is created
    protected override void Start()
    {
        base.Start();
    }

    private void Update()
    {
        transform.position += direction * (weaponData.Speed* BaseStats.instance.CurrentProjectileSpeed) * Time.deltaTime;
    }

    public override float GetCurrentDamage()
    {
        // Same formula as BulletBehaviour: a front-back value of 1 cuts damage by 40%.
        return currentDamage * BaseStats.instance.CurrentMight * (1-BaseStats.instance.CurrentFrontBack*0.4f);
    }

    protected override void OnTriggerEnter2D(Collider2D col)
    {
        // Protect from repeated collisions
        if (hitEnemies.Contains(col)) return;

        // Hitting enemies
        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            // Prepare for new enemy stats
            EnemyStats e = col.GetComponent<EnemyStats>();
            float damageDealt = GetCurrentDamage();

            // Decide critical rate and multiplier
            bool ifCritical = true;
            damageDealt *= ifCritical ? BaseStats.instance.CurrentCritDamage : 1f;

            // Deal damage to enemies
            e.TakeDamage(damageDealt, transform.position, weaponData.KnockBack, ifCritical);

            // Add enemy to the list of hiting targets for this projectile
            hitEnemies.Add(col);

            // Apply status effect(s) if any
            StatusEffectManager sem = col.GetComponent<StatusEffectManager>();
            if (sem != null)
            {
                foreach(StatusEffect effect in weaponData.StatusEffect)
                {
                    sem.ApplyEffect(effect);
                }
            }

            // Present effect upon hitting
            var effectPS = EffectPooler.instance.GetPooledObject();
            var effectPos = col.transform.position;
            effectPos.z = -1;
            effectPS.transform.position = effectPos;
            effectPS.Play();
            // Return to pool after action
            EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(effectPS, effectPS.main.duration));

            // Read and record information to the Score Manager
            if (ScoreManager.instance != null)
                ScoreManager.instance.RecordDamage(weaponDisplayName, damageDealt, icon, ownerPortrait);

            // Reduce or destroy the pierce
            ReducePierce();
        }
        else if (col.CompareTag("Breakable"))
        {
            BreakableProps breakable;
            if (col.gameObject.TryGetComponent<BreakableProps>(out breakable))
            {
                // Breakables take the raw damage, without might, front-back or crit scaling.
                breakable.TakeDamage(currentDamage);
                ReducePierce();
            }
        } 
        // Shattered on a wall
        else if (col.CompareTag("Wall"))
        {
            // Setting pierce to zero first ensures ReducePierce ends the bullet on any wall.
            currentPierce = 0;
            ReducePierce();
        }
    }

}
