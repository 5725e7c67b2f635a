/*
 * Vulnerable asset with the same split as the other manager-driven effects: ApplyEffect checks
 * immunity and hands the asset to the enemy's StatusEffectManager, RemoveEffect hands it back for
 * removal, and ApplyVulnerable and RemoveVulnerable change the enemy directly. The direct change
 * is a single field, enemy.damageAmplifier, which apply sets and remove resets, plus the
 * Vulnerable visual on StatusFX.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "New VulnerableEffect", menuName = "StatusEffects/Vulnerable")]
public class VulnerableEffect : StatusEffect
{
    public float damageModifier;

    private void OnEnable()
    {
        effectType = StatusEffectType.Vulnerable;
    }

    public override void ApplyEffect(EnemyStats enemy)
    {
        if (enemy == null)
        {
            Debug.LogError("EnemyStats is null. Cannot apply effect.");
            return;
        }

        // Without a manager the effect is not applied at all, and ApplyVulnerable is not called as
        // a fallback here.
        StatusEffectManager effectManager = enemy.GetComponent<StatusEffectManager>();
        if (effectManager == null)
        {
            Debug.LogError("StatusEffectManager component not found on enemy.");
            return;
        }

        // Check immunity
        if (effectManager.IsImmuneTo(effectType))
        {
            Debug.Log($"Enemy is immune to {effectType}");
            return;
        }

        Debug.Log($"Applying {effectName} to {enemy.name}");
        effectManager.ApplyEffect(this);
    }

    public override void RemoveEffect(EnemyStats enemy)
    {
        if (enemy == null)
        {
            Debug.LogError("EnemyStats is null. Cannot remove effect.");
            return;
        }

        Debug.Log($"Removing {effectName} from {enemy.name}");
        
        StatusEffectManager effectManager = enemy.GetComponent<StatusEffectManager>();
        if (effectManager == null)
        {
            Debug.LogError("StatusEffectManager component not found on enemy.");
            return;
        }
        
        effectManager.RemoveEffect(this);
    }



    /// <summary>
    /// Assigns rather than adds, so two applications do not stack: with damageModifier 0.5 the
    /// amplifier becomes 0.5 whatever it held before, and a second asset with 0.8 replaces it with
    /// 0.8.
    /// </summary>
    public void ApplyVulnerable(EnemyStats enemy)
    {
        if (enemy == null)
        {
            Debug.LogError("❌ Enemy is null in ApplyVulnerable");
            return;
        }

        // Find the StatusFX component for visual effect
        StatusFX visualEffect = FindStatusFX(enemy.gameObject);
        
        Debug.Log($"📈 Applying damage amplify to {enemy.name}");
        
        
        // Apply actual effect
        enemy.damageAmplifier = this.damageModifier;

        // Show visual effect
        if (visualEffect != null)
        {
            visualEffect.ShowEffect(StatusEffectType.Vulnerable);
            Debug.Log($"✨ Vulnerable visual effect applied to {enemy.name}");
        }
        else
        {
            Debug.LogWarning($"⚠️ StatusFX not found for {enemy.name}, visual effect won't be shown");
        }
        
        Debug.Log($"🔢 New damage amplifier for {enemy.name}: {enemy.damageAmplifier}");
        
    }

    /// <summary>
    /// Resets to 0f unconditionally, so removing one Vulnerable clears the amplifier even if
    /// another application set it; e.g. 0.8 becomes 0. The value is logged after the write, so the
    /// log shows the reset.
    /// </summary>
    public void RemoveVulnerable(EnemyStats enemy)
    {
        if (enemy == null)
        {
            Debug.LogError("❌ Enemy is null in RemoveVulnerable");
            return;
        }

        // Find the StatusFX component
        StatusFX visualEffect = FindStatusFX(enemy.gameObject);
        
        Debug.Log($"📉 Removing damage amplify from {enemy.name}");
        
        enemy.damageAmplifier = 0f;
        
        // Hide visual effect
        if (visualEffect != null)
        {
            visualEffect.HideEffect(StatusEffectType.Vulnerable);
            Debug.Log($"✨ Vulnerable visual effect removed from {enemy.name}");
        }
        
        Debug.Log($"🔢 Reverted damage amplifier for {enemy.name}: {enemy.damageAmplifier}");
    }
}
