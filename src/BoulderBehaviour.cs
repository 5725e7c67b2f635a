/*
 * A boulder fragment that slows linearly from a randomised launch speed to zero over
 * destroyAfterSeconds. It damages the enemies and breakables it touches and is destroyed by walls.
 * Enemy hits roll a crit, apply knockback and status effects, play a pooled hit effect and record
 * the damage on the scoreboard.
 */
using UnityEngine;

public class BoulderBehaviour : ProjectileWeaponBehaviour
{
    private float initialSpeed;
    private float timeSinceSpawn;

    public void SetDirection(Vector3 newDirection)
    {
        // Normalized so that speed alone sets the distance covered per second.
        direction = newDirection.normalized;
    }

    protected override void Start()
    {
        base.Start();
        float speedVariation = Random.Range(-3f, 3f);
        // The speed varies up to 3 above or below weaponData.Speed before scaling, e.g. Speed 10,
        // variation 2 and stat 1 give 12.
        initialSpeed = (weaponData.Speed + speedVariation) * BaseStats.instance.CurrentProjectileSpeed;
    }

    void Update()
    {
        timeSinceSpawn += Time.deltaTime;
        // Lerp clamps its fraction at 1. From 12 with destroyAfterSeconds 2, the speed is 6 at one
        // second and stays 0 from two seconds on.
        float currentSpeed = Mathf.Lerp(initialSpeed, 0, timeSinceSpawn / destroyAfterSeconds);
        transform.position += direction * currentSpeed * Time.deltaTime;
    }

    protected override void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            float hitDamage = GetCurrentDamage();
            // A crit lands when the roll is at most CurrentCritChance, e.g. 0.25 gives about one
            // hit in four.
            bool isCrit = UnityEngine.Random.Range(0f, 1f) <= BaseStats.instance.CurrentCritChance;
            if (isCrit)
            {
                // For example, 18 with CurrentCritDamage 2 becomes 36.
                hitDamage *= BaseStats.instance.CurrentCritDamage;
            }

            EnemyStats enemyStats = col.GetComponent<EnemyStats>();
            enemyStats.TakeDamage(hitDamage, transform.position, weaponData.KnockBack, isCrit);

            StatusEffectManager statusEffectManager = col.GetComponent<StatusEffectManager>();
            if (statusEffectManager != null)
            {
                foreach (StatusEffect statusEffect in weaponData.StatusEffect)
                {
                    Debug.Log("Requesting status effect manager to apply " + statusEffect);
                    statusEffectManager.ApplyEffect(statusEffect);
                }
            }

            ParticleSystem currentHitEffect = EffectPooler.instance.GetPooledObject();
            Vector3 position = col.transform.position;
            position.z = -1f;
            currentHitEffect.transform.position = position;
            currentHitEffect.Play();
            // Started on the pooler, so the effect is still returned after this boulder is
            // destroyed.
            EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(currentHitEffect, currentHitEffect.main.duration));
            if (ScoreManager.instance != null)
                ScoreManager.instance.RecordDamage(weaponDisplayName, hitDamage, icon, ownerPortrait);

            ReducePierce();
        }
        else if (col.CompareTag("Breakable"))
        {
            if (col.gameObject.TryGetComponent<BreakableProps>(out BreakableProps breakable))
            {
                // Breakables take the raw currentDamage, without the Might and FrontBack
                // multipliers or crits.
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
        // For example, currentDamage 10, Might 1.2 and FrontBack 0.5 give 10 × 1.2 × 1.5 = 18.
        return currentDamage * BaseStats.instance.CurrentMight * (1f + BaseStats.instance.CurrentFrontBack);
    }
}
