/*
 * Triple asset that only delegates: ApplyEffect fetches or adds a DamageOverTimeHandler on the
 * enemy and passes extraDamage, duration, vfxPrefab and the asset to its triple routine. Any
 * exception during apply is caught and logged with its stack trace.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "New TripleEffect", menuName = "StatusEffects/Triple")]
public class TripleEffect : StatusEffect
{

    public float extraDamage;
    public GameObject vfxPrefab;
    private void OnEnable()
    {
        effectType = StatusEffectType.Triple;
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

            Debug.Log($"Applying {effectName} to {enemy.name}");

            

            // Adding the handler here means an enemy needs no preset component for this effect; a
            // handler already present is reused.
            DamageOverTimeHandler handler = enemy.GetComponent<DamageOverTimeHandler>();
            if (handler == null)
            {
                handler = enemy.gameObject.AddComponent<DamageOverTimeHandler>();
            }

            handler.ApplyTripleEffect(enemy, extraDamage, duration, vfxPrefab, this);
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"Exception in ApplyEffect: {ex.Message}\n{ex.StackTrace}");
        }
    }


    /// <summary>
    /// Only logs when the enemy is null; it changes no handler state.
    /// </summary>
    public override void RemoveEffect(EnemyStats enemy)
    {
        try
        {
            if (enemy == null)
            {
                Debug.LogError("EnemyStats is null. Cannot remove effect.");
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"Exception in RemoveEffect: {ex.Message}\n{ex.StackTrace}");
        }
    }


    



}
