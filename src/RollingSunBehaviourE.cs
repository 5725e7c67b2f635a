/*
 * A rolling sun that moves, accelerates, decelerates and scales like the basic one, and also grows
 * with each damage application. After the base class resolves a hit, its damage rises by
 * damageIncrement up to maxDamage. Its uniform scale rises by sizeIncrement up to maxSize times
 * its starting width. Because the base class throttle limits each enemy to one application per
 * damageInterval, growth builds per processed hit, not per physics contact.
 */
using System.Collections;
using UnityEngine;

public class RollingSunBehaviourE : MeleeWeaponBehaviour
{
    [Header("Rolling Sun Specific")]
    public float damageIncrement = 1f;
    public float sizeIncrement = 0.1f;
    public float maxDamage = 100f;
    public float maxSize = 3f;

    private float initialSize;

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
        
        originalScale = transform.localScale;
        // initialSize is the x scale the controller set, and it serves as the base for the maxSize
        // cap.
        initialSize = transform.localScale.x;
        transform.localScale = Vector3.zero; // Start at zero scale
        
        currentSpeedMultiplier = 1f;
        scalingCoroutine = StartCoroutine(ScalingAnimation());
        accelerationCoroutine = StartCoroutine(AccelerateToTargetSpeed());
    }

    private void Update() 
    {
        transform.position += direction * (weaponData.Speed * BaseStats.instance.CurrentProjectileSpeed * currentSpeedMultiplier) * Time.deltaTime;
    }

    protected override void OnTriggerStay2D(Collider2D col)
    {
        base.OnTriggerStay2D(col);
        
        // Only the first contact starts the slowdown, and deceleration begins from whatever
        // multiplier acceleration had reached.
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

    private void IncreaseDamage()
    {
        // Example: currentDamage 10 with damageIncrement 1 becomes 11, and once it reaches
        // maxDamage 100 it stays there.
        currentDamage = Mathf.Min(currentDamage + damageIncrement, maxDamage);
    }

    /// <summary>
    /// Uses the x scale for all three axes. Example: initialSize 1.3, sizeIncrement 0.1 and maxSize
    /// 3 cap the width at 3.9. The scaling coroutine overwrites localScale every frame while
    /// expanding or shrinking, so growth only lasts when it happens during the hold. The shrink
    /// then starts from the grown scale.
    /// </summary>
    private void IncreaseSize()
    {
        float newSize = Mathf.Min(transform.localScale.x + sizeIncrement, initialSize * maxSize);
        transform.localScale = new Vector3(newSize, newSize, newSize);
    }

    /// <summary>
    /// SmoothStep clamps t, the last assignment pins the exact multiplier, and a zero duration
    /// skips the loop. For the default ramp from 1 to 6, the multiplier is 3.5 halfway through.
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
    /// Uses the same formula as the base, applied to a currentDamage that IncreaseDamage keeps
    /// raising.
    /// </summary>
    public override float GetCurrentDamage()
    {
        return currentDamage * BaseStats.instance.CurrentMight;
    }

    /// <summary>
    /// Growth happens after the base call, so the hit that triggers it uses the old damage and only
    /// later hits use the raised value.
    /// </summary>
    protected override void ApplyDamageAndEffects(Collider2D col)
    {
        base.ApplyDamageAndEffects(col);
        
        // The size increase will only affect Rolling Sun
        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy") || col.CompareTag("Breakable"))
        {
            IncreaseDamage();
            IncreaseSize();
        }
    }

    /// <summary>
    /// Uses the scaled lifetime from base.Start. Example: 3 s with 0.2 s expand and 0.5 s shrink
    /// holds for 2.3 s.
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
