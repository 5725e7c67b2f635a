/*
 * Stun asset with two layers: ApplyEffect and RemoveEffect check the enemy and its
 * StatusEffectManager, test immunity on apply only, and pass this asset to the manager, while
 * ApplyStun and RemoveStun do the concrete work of switching EnemyMovement's stunned flag and
 * showing or hiding the Stun visual. ApplyEffect and RemoveEffect do not call ApplyStun or
 * RemoveStun in this class. Each method logs and returns early when a required component is
 * missing.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "New StunEffect", menuName = "StatusEffects/Stun")]
public class StunEffect : StatusEffect
{
    private void OnEnable()
    {
        effectType = StatusEffectType.Stun;
    }

    public override void ApplyEffect(EnemyStats enemy)
    {
        if (enemy == null)
        {
            Debug.LogError("EnemyStats is null. Cannot apply effect.");
            return;
        }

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
            // Immune enemies exit here, so the manager never receives the asset.
            return;
        }

        Debug.Log($"Applying {effectName} to {enemy.name}");
        effectManager.ApplyEffect(this);
        
        // Let the manager handle immunity tracking and stun logic
    }

    /// <summary>
    /// Removal has no immunity check, so the asset reaches the manager whenever the enemy has one.
    /// </summary>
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
        
        // Let the manager handle effect removal
    }
    
    

    /// <summary>
    /// SetStunned runs whether or not a StatusFX was found, so a missing StatusFX only costs the
    /// visual and a warning, not the movement lock.
    /// </summary>
    public void ApplyStun(EnemyStats enemy)
    {
        if (enemy == null)
        {
            Debug.LogError("❌ Enemy is null in ApplyStun");
            return;
        }

        // Find the EnemyMovement component
        EnemyMovement enemyMovement = enemy.GetComponent<EnemyMovement>();
        if (enemyMovement == null)
        {
            Debug.LogError($"❌ EnemyMovement component not found on {enemy.name}");
            return;
        }
        
        // Find the StatusFX component for visual effect
        StatusFX visualEffect = FindStatusFX(enemy.gameObject);
        
        // Apply stun to movement
        enemyMovement.SetStunned(true);
        
        // Show visual effect
        if (visualEffect != null)
        {
            visualEffect.ShowEffect(StatusEffectType.Stun);
            Debug.Log($"✨ Stun effect applied to {enemy.name}");
        }
        else
        {
            Debug.LogWarning($"⚠️ StatusFX not found for {enemy.name}, visual effect won't be shown");
        }
    }

    /// <summary>
    /// A missing EnemyMovement returns before anything changes, leaving the visual as it was; a
    /// missing StatusFX still unstuns movement but logs nothing.
    /// </summary>
    public void RemoveStun(EnemyStats enemy)
    {
        if (enemy == null)
        {
            Debug.LogError("❌ Enemy is null in RemoveStun");
            return;
        }

        // Find the EnemyMovement component
        EnemyMovement enemyMovement = enemy.GetComponent<EnemyMovement>();
        if (enemyMovement == null)
        {
            Debug.LogError($"❌ EnemyMovement component not found on {enemy.name}");
            return;
        }

        // Find the StatusFX component
        StatusFX visualEffect = FindStatusFX(enemy.gameObject);
        
        // Remove stun from movement
        enemyMovement.SetStunned(false);
        
        // Hide visual effect
        if (visualEffect != null)
        {
            visualEffect.HideEffect(StatusEffectType.Stun);
            Debug.Log($"✨ Stun effect removed from {enemy.name}");
        }
    }
}
