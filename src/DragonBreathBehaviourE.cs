using UnityEngine;

public class DragonBreathBehaviourE : ProjectileWeaponBehaviour
{
    private float initialSpeed;
    private float timeSinceSpawn; // Track time since the projectile spawn
    /// <summary>
    /// Damage multiplier falls linearly from this value at spawn to finalDamageMultiplier at
    /// destroyAfterSeconds.
    /// </summary>
    public float initialDamageMultiplier = 2f;  // Damage at full speed
    public float finalDamageMultiplier = 0.6f;    // Damage when projectile is slow

    public void SetDirection(Vector3 newDirection)
    {
        direction = newDirection.normalized;
    }

    protected override void Start()
    {
        base.Start();  
        // Store the initial speed from weaponData
        // No percentage just current speed
        initialSpeed = weaponData.Speed * BaseStats.instance.CurrentProjectileSpeed;
        // Reset explicitly so both movement and damage falloff start from spawn time.
        timeSinceSpawn = 0f;
        if (weaponSound != null)
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.7f);
    }


    private void Update()
    {
        // Update the time elapsed since spawn
        timeSinceSpawn += Time.deltaTime;

        // Calculate the current speed by lerping between initialSpeed and 0 over the destroyAfterSeconds
        float interpolatedSpeed = Mathf.Lerp(initialSpeed, 0, timeSinceSpawn / destroyAfterSeconds);

        // Move the projectile in its direction with the interpolated speed
        transform.position += direction * interpolatedSpeed * Time.deltaTime;
    }

    protected override void OnTriggerEnter2D(Collider2D col)
    {
        if (hitEnemies.Contains(col))
            return;

        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            float finalDamage = GetCurrentDamage();
            // Crit applies on top of the time-scaled damage from GetCurrentDamage.
            bool isCritical = UnityEngine.Random.Range(0f, 1f) <= BaseStats.instance.CurrentCritChance;
            if (isCritical)
                finalDamage *= BaseStats.instance.CurrentCritDamage;

            var enemy = col.GetComponent<EnemyStats>();
            Vector2? kbDir = CalculateKnockbackDirection(col.transform.position);
            enemy.TakeDamage(finalDamage, transform.position, weaponData.KnockBack, isCritical, kbDir);
            hitEnemies.Add(col);

            // Spawn and play the effect
            var effect = EffectPooler.instance.GetPooledObject();
            Vector3 effectPos = col.transform.position;
            effectPos.z = -1f; // Force effect to display behind
            effect.transform.position = effectPos;
            effect.Play();
            EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(effect, effect.main.duration));
            if (ScoreManager.instance != null)
                ScoreManager.instance.RecordDamage(weaponDisplayName, finalDamage, icon, ownerPortrait);
            // Reduce pierce
            ReducePierce();
        }
        else if (col.CompareTag("Breakable"))
        {
            if (col.gameObject.TryGetComponent(out BreakableProps breakable))
            {
                // Props ignore the time falloff, might and crits and take the raw currentDamage.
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
        // Calculate base damage
        float baseDamage = currentDamage * BaseStats.instance.CurrentMight * (1f + BaseStats.instance.CurrentFrontBack);

        // Linearly interpolate the damage multiplier over time
        float damageMultiplier = Mathf.Lerp(initialDamageMultiplier, finalDamageMultiplier, timeSinceSpawn / destroyAfterSeconds);

        // Apply the multiplier to the calculated base damage
        return baseDamage * damageMultiplier;
    }
}
