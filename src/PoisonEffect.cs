/*
 * Poison asset that hands timed damage to a DamageOverTimeHandler, adding that component to the
 * enemy on first use and passing poisonValue, duration and the asset itself. RemoveEffect undoes
 * it in two steps: it resets the handler's poison only while the handler reports poison active,
 * then hides the Poison visual on any StatusFX found on the enemy or its children, so the visual
 * is hidden even when there is no handler or no active poison. Both methods catch and log any
 * exception with its stack trace instead of passing it to the caller.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "New PoisonEffect", menuName = "StatusEffects/Poison")]
public class PoisonEffect : StatusEffect
{
    public float poisonValue;

    private void OnEnable()
    {
        // Sets effect type, used for UI and managing
        effectType = StatusEffectType.Poison;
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

            Debug.Log($"Applying {effectName} to {enemy.name} for {duration} seconds");
            DamageOverTimeHandler handler = enemy.GetComponent<DamageOverTimeHandler>();
            if (handler == null)
            {
                handler = enemy.gameObject.AddComponent<DamageOverTimeHandler>();
            }

            handler.ApplyPoison(enemy, poisonValue, duration, this);


        }
        catch (System.Exception ex)
        {
            Debug.LogError($"Exception in ApplyEffect: {ex.Message}\n{ex.StackTrace}");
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
            Debug.Log($"Removing {effectName} from {enemy.name}");

            // Reset the poison handler if it exists
            DamageOverTimeHandler handler = enemy.GetComponent<DamageOverTimeHandler>();
            // Skips the reset when poison has already ended.
            if (handler != null && handler.IsPoisonActive())
            {
                handler.ResetPoisonEffect();
            }

            // Fallback: hide VFX directly
            StatusFX statusFX = enemy.GetComponentInChildren<StatusFX>();
            if (statusFX != null)
            {
                statusFX.HideEffect(StatusEffectType.Poison);
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"Exception in RemoveEffect: {ex.Message}\n{ex.StackTrace}");
        }
    }
}
