using UnityEngine;
using System.Collections.Generic;

public class MovingDamageOverTimeObject : MonoBehaviour
{
    [Header("Movement Settings")]
    [SerializeField] private float speed = 10f;
    [SerializeField] private bool shouldRotate = true;
    [SerializeField] private float rotationOffset = -90f; // Rotation offset in degrees
    
    [Header("Projectile Settings")]
    [SerializeField] private float projectileLifetime = 5f;
    [SerializeField] private float damageInterval = 0.5f;
    [SerializeField] private LayerMask targetLayers;
    
    /// <summary>
    /// Damage timing comes from Initialize; damageInterval is not read anywhere.
    /// </summary>
    private float damagePerTick;
    private float tickRate;
    private Vector2 direction;
    private float currentLifetime;
    
    // Track when each entity was last damaged
    private Dictionary<UnitsStats, float> lastDamageTimes = new Dictionary<UnitsStats, float>();
    
    // Units queued for damage this frame
    private List<Collider2D> unitsToProcess = new List<Collider2D>();
    
    public Vector2 Direction => direction;
    
    /// <summary>
    /// Must be called after spawning; until then direction is zero and the object stays where it
    /// was placed.
    /// </summary>
    public void Initialize(Vector2 direction, float moveSpeed, float damage, float tickRate)
    {
        this.direction = direction.normalized;
        this.speed = moveSpeed;
        this.damagePerTick = damage;
        this.tickRate = tickRate;
        
        // Set rotation if needed
        if (shouldRotate)
        {
            // The offset suits sprites drawn pointing up: -90 turns a rightward direction into a
            // rotation of -90.
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg + rotationOffset;
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        }
    }

    private void Update()
    {
        // Move the projectile in its set direction
        transform.Translate(direction * speed * Time.deltaTime, Space.World);
        
        // Update lifetime timer
        currentLifetime += Time.deltaTime;
        
        // Destroy if lifetime exceeded or out of camera view
        if (currentLifetime >= projectileLifetime || IsOutOfCameraView())
        {
            Destroy(gameObject);
            return;
        }
    }
    
    // Process collisions in LateUpdate for more precise control
    private void LateUpdate()
    {
        // Process all units in our queue
        if (unitsToProcess.Count > 0)
        {
            foreach (Collider2D col in unitsToProcess)
            {
                ApplyDamageAndEffects(col);
            }
            unitsToProcess.Clear();
        }
    }
    
    /// <summary>
    /// Fires every physics step while overlapping; the per-unit time check limits damage to once
    /// per tickRate seconds.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        // Check if the collider is in the target layers
        if ((targetLayers.value & (1 << col.gameObject.layer)) != 0)
        {
            // Check if the collider has a UnitsStats component
            UnitsStats unitStats = col.GetComponent<UnitsStats>();
            if (unitStats != null)
            {
                // Check if enough time has passed since last damage to this unit
                if (!lastDamageTimes.TryGetValue(unitStats, out float lastTime) || 
                    Time.time - lastTime >= tickRate)
                {
                    // Add to process queue (only if not already in queue)
                    if (!unitsToProcess.Contains(col))
                    {
                        unitsToProcess.Add(col);
                    }
                }
            }
        }
    }
    
    private void ApplyDamageAndEffects(Collider2D col)
    {
        UnitsStats unitStats = col.GetComponent<UnitsStats>();
        if (unitStats != null)
        {
            // Apply direct damage
            unitStats.TakeDamage(damagePerTick);
            
            // Update last damage time for this unit
            lastDamageTimes[unitStats] = Time.time;
            
            Debug.Log($"💢 Dealt {damagePerTick} damage to {col.name}");
        }
    }
    
    private bool IsOutOfCameraView()
    {
        // Try to get the main camera
        Camera mainCamera = Camera.main;
        if (mainCamera == null) return false;
        
        Vector3 viewportPoint = mainCamera.WorldToViewportPoint(transform.position);
        
        // Check if the projectile is outside the camera's view with a small buffer
        return viewportPoint.x < -0.1f || viewportPoint.x > 1.1f || 
               viewportPoint.y < -0.1f || viewportPoint.y > 1.1f;
    }
} 
