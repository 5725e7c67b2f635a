/*
 * Moves a breath projectile along a normalised direction, with its speed falling linearly from a
 * starting value to zero over destroyAfterSeconds. Start captures that starting speed as weapon
 * speed times the projectile speed stat, and Update then moves the projectile by the decaying
 * speed. OnTriggerEnter2D damages each enemy collider at most once, with a crit roll and
 * knockback, plays a pooled hit effect, records the damage and reduces pierce. Breakables take
 * unscaled damage, and walls destroy the projectile.
 */
using UnityEngine;

public class DragonBreathBehaviour : ProjectileWeaponBehaviour
{
    private float initialSpeed;
    private float timeSinceSpawn;

    public void SetDirection(Vector3 newDirection)
    {
        // Normalising means speed alone sets the distance moved per frame; a zero vector stays
        // zero and the projectile stands still.
        direction = newDirection.normalized;
    }

    protected override void Start()
    {
        base.Start();  
        // Store the initial speed from weaponData
        initialSpeed = weaponData.Speed * BaseStats.instance.CurrentProjectileSpeed;

        if (weaponSound != null)
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.7f);
    }


    /// <summary>
    /// Lerp clamps its ratio to 0..1, so speed reaches zero at destroyAfterSeconds; with
    /// initialSpeed 10 and destroyAfterSeconds 2, speed at 0.5s is 7.5.
    /// </summary>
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
        // Stops a collider that re-enters the trigger from being damaged a second time by the same
        // breath.
        if (hitEnemies.Contains(col))
            return;

        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            float finalDamage = GetCurrentDamage();
            // The roll is 0..1 inclusive and compared with <=, so a crit chance of 1 always crits.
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
            effectPos.z = -1f; 
            effect.transform.position = effectPos;
            effect.Play();
            // The coroutine runs on the pooler, so the effect still returns to the pool if this
            // projectile is destroyed first.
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
                // Breakables take raw currentDamage, without might, the front/back bonus or crits.
                breakable.TakeDamage(currentDamage);
                ReducePierce();
            }
        }
        else if (col.CompareTag("Wall"))
        {
            // Walls destroy the breath whatever pierce remains.
            Destroy(gameObject);
        }
    }

    public override float GetCurrentDamage()
    {
        // With currentDamage 10, might 1.5 and front/back 0.2, damage is 10 × 1.5 × 1.2 = 18.
        return currentDamage * BaseStats.instance.CurrentMight * (1f + BaseStats.instance.CurrentFrontBack);
    }
}
