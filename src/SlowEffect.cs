/*
 * Slow asset whose per-enemy state lives in one static dictionary shared by every SlowEffect
 * asset, keyed by enemy and holding the factor and remaining seconds. ApplyEffect checks immunity,
 * passes this asset to the enemy's StatusEffectManager, then calls ApplySlow to record the entry
 * and show the Slow visual; RemoveEffect passes the asset to the manager for removal and calls
 * RemoveSlow. GetCalculatedSpeedMultiplier reads the stored factor, and UpdateSlowEffects counts
 * durations down by Time.deltaTime and drops entries that reach zero, so it has to be called
 * repeatedly for slows to expire.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "New SlowEffect", menuName = "StatusEffects/Slow")]
public class SlowEffect : StatusEffect
{
    public float slowFactor;
    
    // Dictionary to track slowed enemies and their slow data
    private static Dictionary<EnemyStats, SlowData> appliedSlows = new Dictionary<EnemyStats, SlowData>();
    
    private void OnEnable()
    {
        effectType = StatusEffectType.Slow;
    }

    public override void ApplyEffect(EnemyStats enemy)
    {
        if (enemy == null)
        {
            Debug.LogError("❌ EnemyStats is null. Cannot apply effect.");
            return;
        }

        StatusEffectManager effectManager = enemy.GetComponent<StatusEffectManager>();
        if (effectManager == null)
        {
            Debug.LogError("❌ StatusEffectManager component not found on enemy.");
            return;
        }

        // Check immunity first
        if (effectManager.IsImmuneTo(effectType))
        {
            Debug.Log($"🛡️ Enemy is immune to {effectType}");
            return;
        }

        Debug.Log($"✨ Applying {effectName} to {enemy.name}");
        effectManager.ApplyEffect(this);
        
        // Apply the slow effect
        ApplySlow(enemy);
    }

    public override void RemoveEffect(EnemyStats enemy)
    {
        if (enemy == null)
        {
            Debug.LogError("❌ EnemyStats is null. Cannot remove effect.");
            return;
        }

        Debug.Log($"🔄 Removing {effectName} from {enemy.name}");
        
        StatusEffectManager effectManager = enemy.GetComponent<StatusEffectManager>();
        if (effectManager == null)
        {
            Debug.LogError("❌ StatusEffectManager component not found on enemy.");
            return;
        }
        
        effectManager.RemoveEffect(this);
        
        // Remove the slow effect
        RemoveSlow(enemy);
    }
    
    /// <summary>
    /// The indexer assignment overwrites any existing entry, so reapplying a slow to the same enemy
    /// resets its remaining time and takes this asset's factor, whichever asset applied it before;
    /// e.g. an enemy with 1 s left of a 0.5 slow that is hit by a 0.7, 4 s slow now has 0.7 for 4
    /// s.
    /// </summary>
    public void ApplySlow(EnemyStats enemy)
    {
        if (enemy == null)
        {
            Debug.LogError("❌ Enemy is null in ApplySlow");
            return;
        }
        
        // Find the StatusFX component to show visual effect
        StatusFX visualEffect = FindStatusFX(enemy.gameObject);
        
        // Save slow data for this enemy
        appliedSlows[enemy] = new SlowData 
        { 
            slowFactor = this.slowFactor,
            duration = this.duration
        };
        
        // Show visual effect
        if (visualEffect != null)
        {
            visualEffect.ShowEffect(StatusEffectType.Slow);
            Debug.Log($"🐌 Slow effect applied to {enemy.name} with factor: {slowFactor}");
        }
        else
        {
            Debug.LogWarning($"⚠️ StatusFX not found for {enemy.name}, visual effect won't be shown");
        }
    }
    
    public void RemoveSlow(EnemyStats enemy)
    {
        if (enemy == null)
        {
            Debug.LogError("❌ Enemy is null in RemoveSlow");
            return;
        }
        
        // Only an enemy that is still tracked gets its visual hidden; an enemy whose slow already
        // expired is left untouched.
        if (appliedSlows.ContainsKey(enemy))
        {
            // Find the StatusFX component
            StatusFX visualEffect = FindStatusFX(enemy.gameObject);
            
            // Remove from tracking
            appliedSlows.Remove(enemy);
            
            // Hide visual effect
            if (visualEffect != null)
            {
                visualEffect.HideEffect(StatusEffectType.Slow);
                Debug.Log($"🏃 Slow effect removed from {enemy.name}");
            }
        }
    }
    
    // Public method to get the slow multiplier for any enemy
    public static float GetCalculatedSpeedMultiplier(EnemyStats enemy)
    {
        // Returns the stored factor unchanged as the multiplier, or 1.0 when the enemy has no
        // entry; e.g. slowFactor 0.4 gives 0.4.
        if (appliedSlows.TryGetValue(enemy, out SlowData data))
        {
            return data.slowFactor;
        }
        return 1.0f;
    }
    
    public static void UpdateSlowEffects()
    {
        // Expired keys are gathered first and removed after the loop, because removing from a
        // Dictionary while enumerating it throws InvalidOperationException.
        List<EnemyStats> expired = new List<EnemyStats>();
        
        foreach (var pair in appliedSlows)
        {
            EnemyStats enemy = pair.Key;
            SlowData data = pair.Value;
            
            // SlowData is a class, so this decrement changes the stored entry itself; with a value
            // type the countdown would be lost on every call. Changing a value's field leaves the
            // dictionary's keys alone, so the enumeration stays valid. E.g. 2 s with 0.5 s per
            // call expires on the fourth call.
            data.duration -= Time.deltaTime;
            
            if (data.duration <= 0)
            {
                expired.Add(enemy);
            }
        }
        
        // Remove expired slows
        foreach (var enemy in expired)
        {
            // Looks for StatusFX on self, then children, then parent. A destroyed enemy key is
            // removed without a lookup.
            if (appliedSlows.ContainsKey(enemy))
            {
                if (enemy == null)
                {
                    appliedSlows.Remove(enemy);
                    continue;
                }
                
                // Find the StatusFX component
                StatusFX visualEffect = enemy.GetComponent<StatusFX>();
                if (visualEffect == null) visualEffect = enemy.GetComponentInChildren<StatusFX>();
                if (visualEffect == null) visualEffect = enemy.GetComponentInParent<StatusFX>();
                
                appliedSlows.Remove(enemy);
                
                // Hide visual effect
                if (visualEffect != null)
                {
                    visualEffect.HideEffect(StatusEffectType.Slow);
                    Debug.Log($"⏱️ Slow effect expired and removed from {enemy.name}");
                }
            }
        }
    }
    
    private class SlowData
    {
        public float slowFactor;
        public float duration;
    }
}
