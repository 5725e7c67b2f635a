/*
 * Moves a rolling sun projectile along the direction set by its controller. Its speed multiplier
 * eases from 1 up to initialSpeedMultiplier and, at the first contact with an enemy or breakable,
 * eases back down to 1. Its scale grows from zero to the scale it had at Start, holds for the rest
 * of its lifetime and then shrinks to zero. Damage, the hit throttle and timed destruction come
 * from the melee base class.
 */
using System.Collections;
using UnityEngine;

public class RollingSunBehaviour : MeleeWeaponBehaviour
{
    [Header("Scaling Animation")]
    public float expandDuration = 0.2f;
    public float shrinkDuration = 0.5f;
    
    // Stores original scale
    private Vector3 originalScale;
    private Coroutine scalingCoroutine;

    [Header("Acceleration Behavior")]
    public float initialSpeedMultiplier = 6.0f;
    public float accelerationDuration = 1.0f;
    public float decelerationDuration = 0.2f;

    private Coroutine accelerationCoroutine;
    private bool isAccelerating = true;
    private float currentSpeedMultiplier;
    private bool hasHitEnemy;

    protected override void Start()
    {
        base.Start();
        
        // Start runs after the controller has set the spawn scale and direction, so originalScale
        // captures the attack-size-scaled scale.
        originalScale = transform.localScale;
        transform.localScale = Vector3.zero; // Start at zero scale
        
        currentSpeedMultiplier = 1f;
        scalingCoroutine = StartCoroutine(ScalingAnimation());
        accelerationCoroutine = StartCoroutine(AccelerateToTargetSpeed());
    }

    private void Update() 
    {
        // direction is not normalized here, and the controllers pass unit vectors. Example: speed
        // 5, projectile speed stat 1 and multiplier 6 move the sun 30 units per second.
        transform.position += direction * (weaponData.Speed * BaseStats.instance.CurrentProjectileSpeed * currentSpeedMultiplier) * Time.deltaTime;
    }

    protected override void OnTriggerStay2D(Collider2D col)
    {
        // The base call queues the damage first, and hasHitEnemy then limits the slowdown to the
        // first contact.
        base.OnTriggerStay2D(col);
        
        if (!hasHitEnemy)
        {
            // Check if we've hit ANY enemy
            if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy") || col.CompareTag("Breakable"))
            {
                hasHitEnemy = true;
                
                // Stop acceleration immediately
                if (isAccelerating && accelerationCoroutine != null)
                {
                    StopCoroutine(accelerationCoroutine);
                    isAccelerating = false;
                }
                
                StartCoroutine(DecelerateToNormalSpeed());
            }
        }
    }

    /// <summary>
    /// SmoothStep clamps t to 0..1, and the final assignment pins the exact target. A zero duration
    /// skips the loop and jumps straight to the target. Example: halfway through, t is 0.5 and the
    /// multiplier is 1 + (6 - 1) * 0.5 = 3.5.
    /// </summary>
    private IEnumerator AccelerateToTargetSpeed()
    {
        float startMultiplier = currentSpeedMultiplier;
        float elapsedTime = 0f;

        while (elapsedTime < accelerationDuration)
        {
            elapsedTime += Time.deltaTime;
            float t = elapsedTime / accelerationDuration;
            
            // Smooth curve for acceleration
            t = Mathf.SmoothStep(0f, 1f, t);
            
            currentSpeedMultiplier = Mathf.Lerp(startMultiplier, initialSpeedMultiplier, t);
            yield return null;
        }

        currentSpeedMultiplier = initialSpeedMultiplier;
        isAccelerating = false;
    }

    private IEnumerator DecelerateToNormalSpeed()
    {
        float startMultiplier = currentSpeedMultiplier;
        float elapsedTime = 0f;

        while (elapsedTime < decelerationDuration)
        {
            elapsedTime += Time.deltaTime;
            float t = elapsedTime / decelerationDuration;
            
            // Smooth curve for deceleration
            t = Mathf.SmoothStep(0f, 1f, t);
            
            currentSpeedMultiplier = Mathf.Lerp(startMultiplier, 1f, t);
            yield return null;
        }

        currentSpeedMultiplier = 1f;
    }

    /// <summary>
    /// Reads the lifetime already scaled by base.Start. Example: a 3 s lifetime with 0.2 s expand
    /// and 0.5 s shrink leaves 2.3 s at full size. If expand and shrink together exceed the
    /// lifetime, there is no hold, and the scheduled destruction can end the shrink early.
    /// </summary>
    private IEnumerator ScalingAnimation()
    {
        // Expand to original scale
        yield return StartCoroutine(ScaleTo(originalScale, expandDuration));

        // Calculate remaining time
        float remainingTime = destroyAfterSeconds - expandDuration - shrinkDuration;
        if (remainingTime > 0)
        {
            yield return new WaitForSeconds(remainingTime);
        }

        // Shrink to zero
        yield return StartCoroutine(ScaleTo(Vector3.zero, shrinkDuration));
    }

    private IEnumerator ScaleTo(Vector3 targetScale, float duration)
    {
        Vector3 startScale = transform.localScale;
        float elapsedTime = 0f;

        while (elapsedTime < duration)
        {
            elapsedTime += Time.deltaTime;
            float t = elapsedTime / duration;
            
            t = Mathf.SmoothStep(0f, 1f, t);
            transform.localScale = Vector3.Lerp(startScale, targetScale, t);
            
            yield return null;
        }

        transform.localScale = targetScale;
    }

    private void OnDestroy()
    {
        // Ensure coroutines are stopped when the object is destroyed
        if (scalingCoroutine != null)
        {
            StopCoroutine(scalingCoroutine);
        }
        if (accelerationCoroutine != null)
        {
            StopCoroutine(accelerationCoroutine);
        }
    }
}
