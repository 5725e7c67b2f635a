/*
 * Moves a projectile along a normalized world direction each frame, optionally ramping its speed
 * up from zero. It is destroyed when its timer expires or when it leaves the main camera's
 * viewport by more than a 10% margin. Trigger contacts tagged Player deal damage through
 * UnitsStats, and contacts tagged Barrier either end on an umbrella or damage a BarrierBehaviour.
 * hitTargets stops the same player object from being hit twice, and the pierce count limits how
 * many player hits a piercing projectile survives.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyProjectile : MonoBehaviour
{
    [Header("Basic Settings")]
    public float speed = 10f;
    public int damage = 1;
    [SerializeField] private bool destroyOnOffScreen = true;
    [SerializeField] private int maxPierceCount = 3;

    [Header("Rotation Settings")]
    [SerializeField] private bool shouldRotate = true;
    [SerializeField] private float rotationOffset = -90f;
    [SerializeField] protected float destroyTimer;

    [Header("Piercing Settings")]
    [SerializeField] private bool canPierce = false;
    private int currentPierceCount = 0;

    [Header("Acceleration Settings")]
    [SerializeField] private bool useAcceleration = false;
    [SerializeField] private float accelerationTime = 1f;

    protected Vector2 direction;
    protected float currentLifetime;
    protected bool hasDestroyTimer;
    protected float currentSpeed;
    /// <summary>
    /// Only player hits are recorded here. Barrier hits destroy the projectile anyway.
    /// </summary>
    protected HashSet<GameObject> hitTargets = new();

    public void SetDirection(Vector2 direction)
    {
        // A zero argument stays zero, and the projectile then does not move.
        this.direction = direction.normalized;
        
        if (shouldRotate)
        {
            // The -90 offset rotates the sprite's local up axis onto the travel direction, since
            // Atan2 measures the angle from +x.
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg + rotationOffset;
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        }
    }
    
    /// <summary>
    /// Changes only the travel direction and keeps the current sprite rotation.
    /// </summary>
    public void SetDirectionOnly(Vector2 direction)
    {
        this.direction = direction.normalized;
    }

    protected virtual void Start()
    {
        hasDestroyTimer = destroyTimer > 0;
        currentSpeed = useAcceleration ? 0f : speed;
    }

    private void Update()
    {
        if (hasDestroyTimer)
        {
            currentLifetime += Time.deltaTime;
            if (currentLifetime >= destroyTimer)
            {
                Destroy(gameObject);
                return;
            }
        }

        if (useAcceleration && currentSpeed < speed)
        {
            // Example: speed 10 and accelerationTime 1 give 10 units/s², so full speed is reached
            // after one second and then held.
            float acceleration = speed / accelerationTime;
            currentSpeed = Mathf.Min(currentSpeed + acceleration * Time.deltaTime, speed);
        }

        // The direction is a world direction; in world space the rotation set for the sprite does
        // not turn it.
        transform.Translate(direction * (currentSpeed * Time.deltaTime), Space.World);

        if (destroyOnOffScreen && IsOutOfCameraView())
        {
            Destroy(gameObject);
        }
    }

    private bool IsOutOfCameraView()
    {
        Vector3 screenPoint = Camera.main.WorldToViewportPoint(transform.position);
        // Viewport coordinates run from 0 to 1 across the screen. The ±0.1 margin lets the
        // projectile leave the screen fully before it is destroyed.
        return screenPoint.x < -0.1f || screenPoint.x > 1.1f || screenPoint.y < -0.1f || screenPoint.y > 1.1f;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (hitTargets.Contains(collision.gameObject)) return;

        if (collision.gameObject.CompareTag("Player"))
        {
            HandlePlayerCollision(collision);
        }
        else if (collision.gameObject.CompareTag("Barrier"))
        {
            HandleBarrierCollision(collision);
        }
    }

    protected virtual void HandlePlayerCollision(Collider2D collision)
    {
        UnitsStats unitStats = collision.gameObject.GetComponent<UnitsStats>();
        if (unitStats != null)
        {
            unitStats.TakeDamage(damage);
            hitTargets.Add(collision.gameObject);
            Debug.Log($"Projectile hit player. Damage: {damage}");

            // Example: with maxPierceCount 3, the projectile survives two player hits and is
            // destroyed on the third.
            if (canPierce)
            {
                currentPierceCount++;
                if (currentPierceCount >= maxPierceCount)
                {
                    Destroy(gameObject);
                }
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }

    private void HandleBarrierCollision(Collider2D collision)
    {
        // An umbrella anywhere up the parent chain absorbs the projectile without taking damage.
        if (collision.gameObject.GetComponentInParent<UmbrellaBehaviour>() != null)
        {
            Destroy(gameObject);
            return;
        }
        
        BarrierBehaviour barrier = collision.gameObject.GetComponent<BarrierBehaviour>();
        if (barrier != null)
        {
            barrier.TakeDamage(damage);
            Debug.Log($"Projectile hit barrier. Damage: {damage}");
            Destroy(gameObject);
        }
    }

    public void SetPiercing(bool canPierce, int maxPierces = 3)
    {
        this.canPierce = canPierce;
        this.maxPierceCount = maxPierces;
        Debug.Log($"Projectile piercing set to: {canPierce}, Max pierces: {maxPierces}");
    }

    public void SetDestroyTimer(float time)
    {
        destroyTimer = time;
        // Resets the lifetime so the new timer counts from this call.
        hasDestroyTimer = time > 0;
        currentLifetime = 0f;
        Debug.Log($"Destroy timer set to {time} seconds");
    }

    public void SetDestroyOnOffScreen(bool shouldDestroy)
    {
        destroyOnOffScreen = shouldDestroy;
        Debug.Log($"Destroy on off-screen set to: {shouldDestroy}");
    }
}
