using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Trigger zone that damages each target unit at most once per tickRate and destroys itself and its
/// parent at the end of its lifetime.
/// </summary>
public class DamageOverTimeObject : MonoBehaviour
{
    [Header("Damage Settings")]
    [SerializeField] private float damagePerTick = 10f;  // Damage dealt per tick
    [SerializeField] private float tickRate = 0.5f;      // Time between damage ticks
    [SerializeField] private float lifetime = 3f;         // Duration of the effect
    
    [Header("Target Settings")]
    [SerializeField] private LayerMask targetLayers;
    
    private float destroyTime;
    private Dictionary<UnitsStats, float> lastDamageTimes = new Dictionary<UnitsStats, float>();
    private List<Collider2D> unitsToProcess = new List<Collider2D>();
    
    /// <summary>
    /// Called after Instantiate; Start then sees destroyTime set and keeps these values.
    /// </summary>
    public void Initialize(float damage, float rate, float duration)
    {
        damagePerTick = damage;
        tickRate = rate;
        lifetime = duration;
        destroyTime = Time.time + lifetime;
        Debug.Log($"🔥 DoT Effect initialized with {damage} damage every {rate}s for {duration}s");
    }

    private void Start()
    {
        // Only set up lifetime if not already initialized through Initialize
        if (destroyTime == 0)
        {
            destroyTime = Time.time + lifetime;
            Debug.Log($"🔥 DoT Object created. Will deal {damagePerTick} damage every {tickRate} seconds for {lifetime} seconds");
        }
    }
    
    private void Update()
    {
        // Check if it's time to destroy
        if (Time.time >= destroyTime)
        {
            DestroyWithParent();
            return;
        }
    }

    private void LateUpdate()
    {
        // Process all collected units in LateUpdate to ensure consistent damage timing
        foreach (Collider2D col in unitsToProcess)
        {
            if (col != null)
            {
                ApplyDamageAndEffects(col);
            }
        }
        unitsToProcess.Clear();
    }
    
    private void OnTriggerStay2D(Collider2D other)
    {
        // Check if the object is in the valid layer
        if ((targetLayers & (1 << other.gameObject.layer)) != 0)
        {
            UnitsStats target = other.GetComponent<UnitsStats>();
            if (target != null)
            {
                // Check if enough time has passed since last damage
                if (!lastDamageTimes.TryGetValue(target, out float lastDamageTime) || 
                    Time.time - lastDamageTime >= tickRate)
                {
                    // Add to units to process if not already added
                    if (!unitsToProcess.Contains(other))
                    {
                        unitsToProcess.Add(other);
                    }
                }
            }
        }
    }
    
    private void ApplyDamageAndEffects(Collider2D col)
    {
        UnitsStats target = col.GetComponent<UnitsStats>();
        if (target != null && (!lastDamageTimes.TryGetValue(target, out float lastDamageTime) ||
            Time.time - lastDamageTime >= tickRate))
        {
            // Apply damage without any knockback
            target.TakeDamage(damagePerTick);
            // Keyed by unit, so several colliders on one unit share one tick timer.
            lastDamageTimes[target] = Time.time;
            Debug.Log($"💢 Dealt {damagePerTick} damage to {col.name}");
        }
    }
    
    // Cleanup that also destroys the parent
    private void DestroyWithParent()
    {
        // Store parent reference before destruction
        Transform parent = transform.parent;
        
        // Cleanup any resources
        lastDamageTimes.Clear();
        unitsToProcess.Clear();
        
        // Destroy the damage object first
        Destroy(gameObject);
        
        // Then destroy the parent if it exists
        if (parent != null)
        {
            Debug.Log($"🗑️ Destroying parent object: {parent.name}");
            // The parent is removed too, so this should only sit under an object meant to vanish
            // with it.
            Destroy(parent.gameObject);
        }
    }
    
    // Visualization of the damage area in editor
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Collider2D col = GetComponent<Collider2D>();
        if (col != null)
        {
            if (col is CircleCollider2D circleCol)
            {
                Gizmos.DrawWireSphere(transform.position, circleCol.radius);
            }
            else if (col is BoxCollider2D boxCol)
            {
                Gizmos.DrawWireCube(transform.position, boxCol.size);
            }
        }
    }
}
