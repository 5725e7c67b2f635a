using UnityEngine;

/// <summary>
/// ScriptableObject asset for corpse explosion. The shown code never reads corpseExplodePrefab; the
/// asset itself is passed to the handler, which can read it from there.
/// </summary>
[CreateAssetMenu(fileName = "New CorpseExplodeEffect", menuName = "StatusEffects/CorpseExplode")]
public class CorpseExplodeEffect : StatusEffect
{
    public GameObject corpseExplodePrefab;

    private void OnEnable()
    {
        // Sets the effect type of this asset
        effectType = StatusEffectType.CorpseExplode;
    }

    public override void ApplyEffect(EnemyStats enemy)
    {
        // Exceptions are logged, not rethrown, so a failing apply never breaks the caller's loop
        // over effects.
        try
        {
            // Checks if the enemy exists, if not it prints an error message.
            if (enemy == null)
            {
                Debug.LogError("EnemyStats is null. Cannot apply effect.");
                return;
            }

            /*
             * Logs effect being applied and to what enemy.
             */
            Debug.Log($"Applying {effectName} to {enemy.name}");

            // Checks if enemy has a DamageOverTimeHandler, if not it gives them one so to correctly apply the effect.
            DamageOverTimeHandler handler = enemy.GetComponent<DamageOverTimeHandler>();
            if (handler == null)
            {
                // The handler is created on demand, so enemies need no DamageOverTimeHandler in
                // their prefab.
                handler = enemy.gameObject.AddComponent<DamageOverTimeHandler>();
            }

            // Applies effect to enemy with the enemy, this status effect, and duration.
            handler.ApplyCorpseExplodeEffect(enemy, this, duration);
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"Exception in ApplyEffect: {ex.Message}\n{ex.StackTrace}");
        }
    }


    /// <summary>
    /// Only checks for null; clearing the explosion is left to the handler.
    /// </summary>
    public override void RemoveEffect(EnemyStats enemy)
    {
        try
        {
            if (enemy == null)
            {
                Debug.LogError("EnemyStats is null. Cannot remove effect.");
                return;
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"Exception in RemoveEffect: {ex.Message}\n{ex.StackTrace}");
        }
    }
}
