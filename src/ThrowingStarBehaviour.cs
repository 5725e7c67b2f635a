using UnityEngine;
/// <summary>
/// A star that flies straight, slowing to speed 1 and knockback 2, and hits each enemy at most once
/// per damage interval while overlapping.
/// </summary>
public class ThrowingStarBehaviour : MeleeWeaponBehaviour
{
    private float currentSpeedInternal; // Used to manage speed decay over time.
    private float currentKnockBackInternal; // Used to manage knock back decay over time.

    protected override void Start()
    {
        base.Start();

        // Initialize speed internal based on currentSpeed.
        currentSpeedInternal = currentSpeed;
        currentKnockBackInternal = currentKnockBack;
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 1f);
        }
    }

    private void Update()
    {
        // Moving the star in the specified direction.
        transform.position += direction.normalized * currentSpeedInternal * Time.deltaTime;

        // Decrease speed over time, aiming to lerp it closer to 1 indefinitely.
        if (currentSpeedInternal > 1)
        {
            // The drop rate is fixed from the start value, so the floor is reached in one second:
            // speed 9 falls by 8 per second to 1.
            currentSpeedInternal -= Time.deltaTime * (currentSpeed - 1); // Decrease proportionally to current speed.
            if (currentSpeedInternal < 1)
            {
                currentSpeedInternal = 1; // Ensure it doesn't go lower than 1.
            }
        }
         // Decrease knock back over time, aiming to lerp it closer to 2 indefinitely.
        if (currentKnockBackInternal > 2)
        {
            // Same one-second decay for knockback: 6 falls by 4 per second to 2.
            currentKnockBackInternal -= Time.deltaTime * (currentKnockBack - 2); // Decrease proportionally to current knock back.
            if (currentKnockBackInternal < 2)
            {
                currentKnockBackInternal = 2; // Ensure it doesn't go lower than 2.
            }
        }
    }
protected override void OnTriggerStay2D(Collider2D col)
{
    if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
    {
        // Per-collider timestamps let a lingering star hit again only after damageInterval.
        if (!lastDamageTimes.TryGetValue(col, out float lastDamageTime) || Time.time - lastDamageTime >= damageInterval)
        {
            // Calculate damage, considering critical hit chance
            float damage = GetCurrentDamage();
            // Range is inclusive, so a crit chance of 0 can still crit on an exact roll of 0.
            bool isCrit = UnityEngine.Random.Range(0f, 1f) <= BaseStats.instance.CurrentCritChance;
            if (isCrit)
            {
                damage *= BaseStats.instance.CurrentCritDamage;
            }

            // Apply damage and effects to the enemy
            EnemyStats enemyStats = col.GetComponent<EnemyStats>();
            if (enemyStats != null)
            {
                enemyStats.TakeDamage(damage, transform.position, currentKnockBackInternal, isCrit);
                StatusEffectManager manager = col.GetComponent<StatusEffectManager>();
                if (manager != null)
                {
                    foreach (var status in weaponData.StatusEffect)
                    {
                        manager.ApplyEffect(status);
                    }
                }
                else
                {
                    Debug.LogWarning("StatusEffectManager component not found on " + col.name);
                }
                // Stamp is taken only when EnemyStats exists, so a collider without it is retried
                // every frame.
                lastDamageTimes[col] = Time.time;
                // Take a pooled effect and play it at the enemy's position.
                ParticleSystem poolObj = EffectPooler.instance.GetPooledObject();
                Vector3 enemyPosition = col.transform.position;
                // z is forced to -1 so the effect draws in front regardless of the enemy's z.
                enemyPosition.z = -1; // Ensure the Z position is always -1 (in case the enemy is bouncing).
                poolObj.transform.position = enemyPosition;
                poolObj.Play();
                EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(poolObj, poolObj.main.duration));
                            // Record damage with display name, icon, and portrait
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
        // If collided with a breakable object, try to damage it.
         if (col.gameObject.TryGetComponent<BreakableProps>(out var breakable))
        {
            // Breakables get base damage with no crit, effects or interval, so they take damage on
            // every stay callback.
            breakable.TakeDamage(GetCurrentDamage());
        }
    }

    }

    public override float GetCurrentDamage()
    {
        return currentDamage * BaseStats.instance.CurrentMight * (1 + BaseStats.instance.CurrentFrontBack);
    }
}
