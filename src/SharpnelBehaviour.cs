/*
 * A shrapnel fragment with the same linear slowdown and hit handling as the boulder, but a wider
 * ±8 speed spread. It damages each collider at most once, tracked in hitEnemies, and passes a
 * knockback direction computed from the enemy's position. Walls destroy it.
 */
using UnityEngine;

public class SharpnelBehaviour : ProjectileWeaponBehaviour
{
    private float initialSpeed;
    private float timeSinceSpawn;

    public void SetDirection(Vector3 newDirection)
    {
        direction = newDirection.normalized;
    }

    protected override void Start()
    {
        base.Start();
        // For example, Speed 20 launches anywhere from 12 to 28 before the stat multiplier.
        float speedVariation = Random.Range(-8f, 8f);
        initialSpeed = (weaponData.Speed + speedVariation) * BaseStats.instance.CurrentProjectileSpeed;
    }

    void Update()
    {
        timeSinceSpawn += Time.deltaTime;
        // The fraction clamps at 1, so the speed reaches zero at destroyAfterSeconds and stays
        // there.
        float currentSpeed = Mathf.Lerp(initialSpeed, 0, timeSinceSpawn / destroyAfterSeconds);
        transform.position += direction * currentSpeed * Time.deltaTime;
    }

    protected override void OnTriggerEnter2D(Collider2D col)
    {
        // A collider that was already damaged is ignored, so re-entering its trigger does not hit
        // it twice.
        if (hitEnemies.Contains(col))
        {
            return;
        }

        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            float hitDamage = GetCurrentDamage();
            bool isCrit = UnityEngine.Random.Range(0f, 1f) <= BaseStats.instance.CurrentCritChance;
            if (isCrit)
            {
                hitDamage *= BaseStats.instance.CurrentCritDamage;
            }

            EnemyStats enemyStats = col.GetComponent<EnemyStats>();
            Vector2? knockbackDirection = CalculateKnockbackDirection(col.transform.position);
            enemyStats.TakeDamage(hitDamage, transform.position, weaponData.KnockBack, isCrit, knockbackDirection, 0.1f);
            // Only enemies are recorded; breakables and walls are never added.
            hitEnemies.Add(col);

            ParticleSystem currentHitEffect = EffectPooler.instance.GetPooledObject();
            Vector3 position = col.transform.position;
            position.z = -1f;
            currentHitEffect.transform.position = position;
            currentHitEffect.Play();
            // Started on the pooler so it keeps running after this fragment is gone.
            EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(currentHitEffect, currentHitEffect.main.duration));
            if (ScoreManager.instance != null)
                ScoreManager.instance.RecordDamage(weaponDisplayName, hitDamage, icon, ownerPortrait);

            ReducePierce();
        }
        else if (col.CompareTag("Breakable"))
        {
            if (col.gameObject.TryGetComponent<BreakableProps>(out BreakableProps breakable))
            {
                // Breakables take currentDamage without multipliers or crit.
                breakable.TakeDamage(currentDamage);
                ReducePierce();
            }
        }
        else if (col.CompareTag("Wall"))
        {
            Destroy(gameObject);
        }

    }

    public override float GetCurrentDamage()
    {
        // Might and FrontBack scale the base damage, e.g. 8 × 1.5 × (1 + 0.2) = 14.4.
        return currentDamage * BaseStats.instance.CurrentMight * (1f + BaseStats.instance.CurrentFrontBack);
    }
}
