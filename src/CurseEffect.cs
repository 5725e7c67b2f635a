/*
 * Turns a curse asset into a per-enemy effect: ApplyEffect makes sure the enemy carries a
 * DamageOverTimeHandler and passes it the asset's extraDamage, duration, VFX prefab and the asset
 * itself, so the handler does the timed work. Any exception during apply or remove is caught and
 * logged with its stack trace instead of reaching the caller.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New CurseEffect", menuName = "StatusEffects/Curse")]
public class CurseEffect : StatusEffect
{
    public float extraDamage;
    public GameObject vfxPrefab;

    private void OnEnable()
    {
        effectType = StatusEffectType.Curse;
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

            // The handler is added on first use, so a later curse on the same enemy reuses the
            // component GetComponent finds.
            DamageOverTimeHandler handler = enemy.GetComponent<DamageOverTimeHandler>();
            if (handler == null)
            {
                handler = enemy.gameObject.AddComponent<DamageOverTimeHandler>();
            }

            handler.ApplyCurseEffect(enemy, extraDamage, duration, vfxPrefab, this);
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
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"Exception in RemoveEffect: {ex.Message}\n{ex.StackTrace}");
        }
   }
}
