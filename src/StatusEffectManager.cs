/*
 * Tracks timed status effects on the enemy it shares a GameObject with, keeping at most one
 * running coroutine per effect type. ApplyEffect checks immunity, stops any running copy of that
 * type and starts a coroutine that applies the effect, waits out its duration and undoes it.
 * RemoveEffect stops that coroutine early and undoes the effect at once. A per-type stack count
 * rises on each application and falls on each removal or expiry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class StatusEffectManager : MonoBehaviour
{
    /// <summary>
    /// Keyed by effect type, so two different assets with the same type replace each other.
    /// </summary>
    private Dictionary<StatusEffectType, Coroutine> activeEffects = new Dictionary<StatusEffectType, Coroutine>();
    private Dictionary<StatusEffectType, int> effectStacks = new Dictionary<StatusEffectType, int>();

    private EnemyStats enemyStats;

    [SerializeField]
    private List<StatusEffectType> immuneEffectTypes = new List<StatusEffectType>();
    
    private void Awake()
    {
        // The EnemyStats found here is the target for every apply and remove call.
        enemyStats = GetComponent<EnemyStats>();
        if (enemyStats == null)
        {
            Debug.LogError("StatusEffectManager requires an EnemyStats component on the same GameObject.");
        }
    }

    public bool IsImmuneTo(StatusEffectType effectType)
    {
        return immuneEffectTypes.Contains(effectType);
    }

    public void ApplyEffect(StatusEffect effect)
    {
        if (effect == null)
        {
            Debug.LogError("Effect is null. Cannot apply null effect.");
            return;
        }

        Debug.Log("Applying effect " + effect.effectName + " to " + this.gameObject.name);

        // Immune types return before any tracking, so they never add to the stack count.
        if (IsImmuneTo(effect.effectType))
        {
            Debug.Log($"{this.gameObject.name} is immune to {effect.effectType}");

            return;
        }

        // Reapplying restarts the full duration; the stopped coroutine skips its undo step, and
        // the new one applies the effect again.
        if (activeEffects.ContainsKey(effect.effectType))
        {
            Debug.Log(this.gameObject.name + " already has effect " + effect.effectName + ", restarting it.");
            StopCoroutine(activeEffects[effect.effectType]);
            activeEffects.Remove(effect.effectType);
        }

        if (!effectStacks.ContainsKey(effect.effectType))
        {
            effectStacks[effect.effectType] = 0;
        }
        effectStacks[effect.effectType]++;

        Coroutine effectCoroutine = StartCoroutine(EffectCoroutine(effect));
        activeEffects[effect.effectType] = effectCoroutine;
    }

    public void RemoveEffect(StatusEffect effect)
    {
        if (effect == null)
        {
            Debug.LogError("Effect is null. Cannot remove null effect.");
            return;
        }

        if (activeEffects.ContainsKey(effect.effectType))
        {
            Debug.Log("Removing effect " + effect.effectName + " from " + this.gameObject.name);
            StopCoroutine(activeEffects[effect.effectType]);
            activeEffects.Remove(effect.effectType);
        }

        if (effectStacks.ContainsKey(effect.effectType))
        {
            effectStacks[effect.effectType]--;
            if (effectStacks[effect.effectType] <= 0)
            {
                effectStacks.Remove(effect.effectType);
            }
        }

        // Always calls the generic RemoveEffect, even when nothing was tracked for the type.
        effect.RemoveEffect(enemyStats);
    }

    private IEnumerator EffectCoroutine(StatusEffect effect)
    {
        // Slow, stun and vulnerable effects use their own apply and remove methods; every other
        // effect uses the generic ApplyEffect and RemoveEffect.
        if (effect is SlowEffect slowEffect)
        {
            slowEffect.ApplySlow(enemyStats);
        }
        else if (effect is StunEffect stunEffect)
        {
            stunEffect.ApplyStun(enemyStats);
        }
        else if (effect is VulnerableEffect vulnerableEffect)
        {
            vulnerableEffect.ApplyVulnerable(enemyStats);
        }
        else
        {
            effect.ApplyEffect(enemyStats);
        }

        float remainingDuration = effect.duration;

        // Counts down in 0.1 s waits, so a 1 s effect ends after about ten waits.
        while (remainingDuration > 0)
        {
            yield return new WaitForSeconds(0.1f);
            remainingDuration -= 0.1f;

            // Check if effect is removed
            if (!activeEffects.ContainsKey(effect.effectType))
            {
                yield break;
            }
        }

        if (effect is SlowEffect finalSlowEffect)
        {
            finalSlowEffect.RemoveSlow(enemyStats);
        }
        else if (effect is StunEffect finalStunEffect)
        {
            finalStunEffect.RemoveStun(enemyStats);
        }
        else if (effect is VulnerableEffect finalVulnerableEffect)
        {
            finalVulnerableEffect.RemoveVulnerable(enemyStats);
        }
        else
        {
            effect.RemoveEffect(enemyStats);
        }

        if (effectStacks.ContainsKey(effect.effectType))
        {
            effectStacks[effect.effectType]--;
            if (effectStacks[effect.effectType] <= 0)
            {
                effectStacks.Remove(effect.effectType);
            }
        }

        // Frees the type so a later ApplyEffect starts fresh instead of stopping this finished
        // coroutine.
        activeEffects.Remove(effect.effectType);
    }
    
}
