using UnityEngine;
/// <summary>
/// Variant of the throwing star that spawns the poison star prefab where it is destroyed.
/// </summary>
public class ThrowingStarBehaviourE : MeleeWeaponBehaviour
{
    [SerializeField]
    private GameObject poisonStarPrefab; // Reference to the PoisonStar prefab
    private float currentSpeedInternal; // Used to manage speed decay over time.
    private float currentKnockBackInternal; // Used to manage knock back decay over time.
    private bool isQuitting; // Set when the application is quitting.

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
            currentSpeedInternal -= Time.deltaTime * (currentSpeed - 1); // Decrease proportionally to current speed.
            if (currentSpeedInternal < 1)
            {
                currentSpeedInternal = 1; // Ensure it doesn't go lower than 1.
            }
        }
         // Decrease knock back over time, aiming to lerp it closer to 2 indefinitely.
        if (currentKnockBackInternal > 2)
        {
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
        // Per-collider timestamps gate repeat hits to one per damageInterval.
        if (!lastDamageTimes.TryGetValue(col, out float lastDamageTime) || Time.time - lastDamageTime >= damageInterval)
        {
            // Calculate damage, considering critical hit chance
            float damage = GetCurrentDamage();
            // Inclusive range: a roll of exactly the crit chance still crits.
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
                // Stamp is set only when EnemyStats exists; a collider without it is retried every
                // frame.
                lastDamageTimes[col] = Time.time;
                // Take a pooled effect and play it at the enemy's position.
                ParticleSystem poolObj = EffectPooler.instance.GetPooledObject();
                Vector3 enemyPosition = col.transform.position;
                // Forced z of -1 keeps the effect in front of the enemy sprite.
                enemyPosition.z = -1; // Ensure the Z position is always -1 (in case the enemy is bouncing).
                poolObj.transform.position = enemyPosition;
                poolObj.Play();
                EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(poolObj, poolObj.main.duration));
            }
            else
            {
                Debug.LogWarning("EnemyStats component not found on " + col.name);
            }
            // Record damage with display name, icon, and portrait
            ScoreManager.instance.RecordDamage(weaponDisplayName, damage, icon, ownerPortrait);
            Debug.Log($"ScoreManager recorded: Weapon={weaponDisplayName}, Damage={damage}, Icon={icon}, OwnerPortrait={ownerPortrait}");
        }
    }
    else if (col.CompareTag("Breakable"))
    {
        // If collided with a breakable object, try to damage it.
         if (col.gameObject.TryGetComponent<BreakableProps>(out var breakable))
        {
            // Breakables take uncritted base damage on every stay callback, with no interval.
            breakable.TakeDamage(GetCurrentDamage());
        }
    }

}


    public override float GetCurrentDamage()
    {
        // Example: 10 × might 2 × (1 + 0.25) = 25.
        return currentDamage * BaseStats.instance.CurrentMight * (1 + BaseStats.instance.CurrentFrontBack);
    }

    private void OnApplicationQuit()
    {
        isQuitting = true;
    }

    // Logic to spawn the PoisonStar when the throwing star is destroyed
    void OnDestroy()
    {
        // This also runs when the scene unloads or the application quits; no star is spawned then.
        if (isQuitting || !gameObject.scene.isLoaded)
        {
            return;
        }
        if (poisonStarPrefab != null)
        {
            GameObject poisonStar = Instantiate(poisonStarPrefab, transform.position, transform.rotation);
            // The copied direction only takes effect if the spawned prefab carries this same
            // component; a poison star prefab without it keeps its own targeting.
            ThrowingStarBehaviourE poisonStarBehaviour = poisonStar.GetComponent<ThrowingStarBehaviourE>();
            if (poisonStarBehaviour != null)
            {
                poisonStarBehaviour.direction = this.direction; // Pass the direction
            }
        }
        else
        {
            Debug.LogWarning("PoisonStarPrefab is not assigned!");
        }
    }
}
