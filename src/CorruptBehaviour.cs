/*
 * Damages enemies with an aura whose hits grow stronger while an enemy stays inside it. Each hit
 * multiplies base damage by damageMultiplierPerTick raised to that enemy's tick count, capped at
 * maxTicks. Leaving the trigger resets the count. A hit may crit, applies knockback and the
 * weapon's status effects, plays a pooled particle and records the damage with ScoreManager. The
 * aura's scale follows the current attack size every frame, and StartFadeOutAndDestroy fades the
 * renderer's alpha before destroying the object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using AudioEnums;

public class CorruptBehaviour : MeleeWeaponBehaviour
{
    private Renderer objectRenderer;
    private Color originalColor;
    public float fadeOutTime = 0.3f;

    private Vector3 baseScale; // Store the original local scale

    [Header("Ramping damage")]
    [Tooltip("Damage multiplier applied per tick (e.g. 1.2 = +20% each tick).")]
    [SerializeField] private float damageMultiplierPerTick = 1.2f;

    [Tooltip("Maximum number of ticks the multiplier is applied (damage caps at base * multiplier^maxTicks).")]
    [SerializeField] private int maxTicks = 5;

    /// <summary>
    /// Maps each enemy collider to the hits it has taken since it entered; it is protected so
    /// subclasses can change when entries are cleared.
    /// </summary>
    protected Dictionary<Collider2D, int> enemyTickCounts = new Dictionary<Collider2D, int>();

    protected override void Start()
    {
        if (weaponData != null && ScoreManager.instance != null)
        {
            ScoreManager.instance.CreateNewRecord(
                weaponData.WeaponDisplayName,
                weaponData.Damage,
                weaponData.Icon,
                weaponData.OwnerPortrait,
                weaponData.WeaponLevel);
        }

        // This runs once per instance, so a cooldown speed of 2 turns a 0.5 s interval into 0.25
        // s; later speed changes do not apply.
        damageInterval /= BaseStats.instance.CurrentCooldownSpeed;

        // Update rescales from this fixed reference, so the multiplier never compounds; the
        // current scale is the fallback when there is no prefab.
        baseScale = (weaponData != null && weaponData.Prefab != null) ? weaponData.Prefab.transform.localScale : transform.localScale;

        objectRenderer = GetComponentInChildren<Renderer>();

        if (objectRenderer != null)
        {
            // Reading .material gives this renderer its own material instance, so fading one aura
            // leaves others unchanged.
            originalColor = objectRenderer.material.color;
        }
        else
        {
            Debug.LogError("Renderer component not found!");
        }
    }

    protected virtual void Update()
    {
        if (BaseStats.instance == null)
        {
            return;
        }

        // This is recomputed every frame, so attack size changes apply at once.
        transform.localScale = baseScale * BaseStats.instance.CurrentAttackSize;
    }

    protected virtual void OnTriggerExit2D(Collider2D col)
    {
        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            // After leaving, an enemy starts again at base damage when it re-enters.
            enemyTickCounts.Remove(col);
        }
    }

    protected override void ApplyDamageAndEffects(Collider2D col)
    {
        int currentTicks;
        // A missing entry means a first hit: ticks is 0 and the multiplier is 1.
        currentTicks = enemyTickCounts.TryGetValue(col, out currentTicks) ? currentTicks : 0;
        // With base 10, a multiplier of 1.2 and 2 ticks, damage is 14.4; the cap of 5 ticks limits
        // it to about 24.88.
        float damageAmount = GetCurrentDamage() * Mathf.Pow(damageMultiplierPerTick, Mathf.Min(currentTicks, maxTicks));

        // A crit happens when a roll in [0,1] is at most the crit chance; crit damage multiplies
        // the ramped value, so the two stack.
        bool isCrit = UnityEngine.Random.Range(0f, 1f) <= BaseStats.instance.CurrentCritChance;
        if (isCrit)
        {
            damageAmount *= BaseStats.instance.CurrentCritDamage;
        }

        EnemyStats enemyStats = col.GetComponent<EnemyStats>();
        if (enemyStats != null)
        {
            Vector2? direction = CalculateKnockbackDirection(col.transform.position);
            enemyStats.TakeDamage(damageAmount, transform.position, weaponData.KnockBack,
                                  isCrit, direction, 0.1f);
        }

        StatusEffectManager statusEffectManager = col.GetComponent<StatusEffectManager>();
        if (statusEffectManager != null)
        {
            foreach (var effect in weaponData.StatusEffect)
            {
                Debug.Log("Applying Status");
                statusEffectManager.ApplyEffect(effect);
            }
        }

        // The hit is recorded even without EnemyStats; the count rises after the damage is
        // computed, so the next hit uses one more tick.
        lastDamageTimes[col] = Time.time;
        enemyTickCounts[col] = currentTicks + 1;

        ParticleSystem effectInstance = EffectPooler.instance.GetPooledObject();

        Vector3 effectPosition = col.transform.position;

        // The effect gets a fixed z of -1, whatever the enemy's depth.
        effectPosition.z = -1f;

        effectInstance.transform.position = effectPosition; // Set the particle position

        effectInstance.Play(); // Start the particle system

        // The coroutine runs on the pooler, so returning the effect does not depend on this aura
        // staying alive.
        EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(effectInstance, effectInstance.main.duration));

        ScoreManager.instance.RecordDamage(weaponDisplayName, damageAmount, icon, ownerPortrait);
    }

    public void StartFadeOutAndDestroy()
    {
        if (objectRenderer != null)
        {
            // With no renderer there is nothing to fade, so the object is destroyed at once.
            StartCoroutine(FadeOutAndDestroy());
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private IEnumerator FadeOutAndDestroy()
    {
        float elapsedTime = 0f;

        while (elapsedTime < fadeOutTime)
        {
            elapsedTime += Time.deltaTime;

            // With fadeOutTime 0.3, an elapsed time of 0.15 gives alpha 0.5; overshoot clamps to
            // 0.
            float alpha = Mathf.Lerp(1f, 0f, elapsedTime / fadeOutTime);

            // Only alpha changes; RGB stays at the color captured in Start.
            Color newColor = originalColor;
            newColor.a = alpha;
            objectRenderer.material.color = newColor;

            yield return null;
        }

        Destroy(gameObject);
    }
}
