/*
 * Burn status asset that deals no damage itself: it finds or adds a DamageOverTimeHandler on the
 * enemy and hands it the asset's damage per tick, duration and interval. The burn's timer and
 * ticks therefore live in that component, while the shared asset only holds the settings.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New BurnEffect", menuName = "StatusEffects/Burn")]
public class BurnEffect : StatusEffect
{
    public float damagePerTick;
    public float tickInterval = 0.5f;

    private void OnEnable()
    {
        // Forces the type to Burn whenever the asset is loaded, overriding whatever the inspector
        // holds.
        effectType = StatusEffectType.Burn;
    }

    public override void ApplyEffect(EnemyStats enemy)
    {
        try
        {
            if (enemy == null)
            {
                Debug.LogError("EnemyStats is null. Cannot apply effect.");
                return;
            }

            Debug.Log("Applying " + effectName + " to " + enemy.name);

            DamageOverTimeHandler dotHandler = enemy.GetComponent<DamageOverTimeHandler>();

            if (dotHandler == null)
            {
                dotHandler = enemy.gameObject.AddComponent<DamageOverTimeHandler>();
            }

            // Every call restarts the burn from the beginning with these settings.
            dotHandler.ApplyBurn(enemy, damagePerTick, duration, tickInterval, this);
        }
        catch (System.Exception ex)
        {
            Debug.LogError("Exception in ApplyEffect: " + ex.Message + "\n" + ex.StackTrace);
        }
    }

    public override void RemoveEffect(EnemyStats enemy)
    {
        try
        {
            if (enemy == null)
            {
                Debug.LogError("EnemyStats is null. Cannot remove effect.");
                return;
            }

            DamageOverTimeHandler dotHandler = enemy.GetComponent<DamageOverTimeHandler>();

            if (dotHandler != null)
            {
                // Removal restarts the burn with zero duration: the handler stops the running
                // burn, and the new routine runs no ticks before hiding the burn sprite.
                dotHandler.ApplyBurn(enemy, 0, 0, 1f, this);
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError("Exception in RemoveEffect: " + ex.Message + "\n" + ex.StackTrace);
        }
    }
}
