/*
 * Keeps one shared manager that slows the player by scaling BaseStats.instance.CurrentMoveSpeed
 * and puts the saved speed back when a timer runs out. The first ApplySlowEffect call saves the
 * current speed and scales it. Later calls while the slow is active only reset the timer.
 * SlowDurationTracker is the single running timer: each apply stops the previous one and starts a
 * fresh one. OnDestroy restores the saved speed if the manager goes away mid-slow.
 */
using UnityEngine;
using System.Collections;

public class PlayerStatusEffectManager : MonoBehaviour
{
    private static PlayerStatusEffectManager instance;
    public static PlayerStatusEffectManager Instance => instance;

    private bool isSlowEffectActive = false;
    private float originalPlayerSpeed;
    private Coroutine slowCoroutine;
    private float currentSlowDuration;
    private float currentSlowAmount;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // A second manager destroys its whole GameObject. Its own slow flag is still false, so
            // its OnDestroy restores nothing.
            Destroy(gameObject);
        }
    }

    public void ApplySlowEffect(float slowAmount, float duration)
    {
        if (BaseStats.instance != null)
        {
            if (!isSlowEffectActive)
            {
                Debug.Log($"SLOW_DEBUG: Applying new slow effect");
                // First time applying the slow effect
                originalPlayerSpeed = BaseStats.instance.CurrentMoveSpeed;
                currentSlowAmount = slowAmount;
                currentSlowDuration = duration;
                
                // Apply the slow effect
                float slowedSpeed = originalPlayerSpeed * slowAmount;
                Debug.Log($"SLOW_DEBUG: Original speed: {originalPlayerSpeed}, New speed: {slowedSpeed}");
                // slowAmount is a multiplier, not a subtraction: a speed of 5 with slowAmount 0.5
                // becomes 2.5, and 5 is what gets restored later.
                BaseStats.instance.CurrentMoveSpeed = slowedSpeed;
                
                isSlowEffectActive = true;

                // Store the coroutine reference
                if (slowCoroutine != null)
                {
                    StopCoroutine(slowCoroutine);
                }
                slowCoroutine = StartCoroutine(SlowDurationTracker());
            }
            else
            {
                // A repeat call keeps the first call's saved speed and does not touch
                // CurrentMoveSpeed, so the slow is never stacked; only the duration changes.
                Debug.Log($"SLOW_DEBUG: Refreshing slow effect duration");
                // If slow is already active, refresh the duration
                currentSlowDuration = duration;
                
                // Restart the coroutine
                if (slowCoroutine != null)
                {
                    StopCoroutine(slowCoroutine);
                }
                slowCoroutine = StartCoroutine(SlowDurationTracker());
            }
        }
        else
        {
            Debug.LogError("SLOW_DEBUG: BaseStats.instance is null!");
        }
    }

    private IEnumerator SlowDurationTracker()
    {
        // A restarted tracker begins again from zero, so a refresh gives the full new duration
        // counted from that call rather than adding to what remained.
        float elapsedTime = 0f;

        // Continue until the current duration elapses
        while (elapsedTime < currentSlowDuration)
        {
            elapsedTime += Time.deltaTime;
            Debug.Log($"SLOW_DEBUG: Slow effect active. Time remaining: {currentSlowDuration - elapsedTime:F2}s");
            yield return null;
        }

        // Restore the original speed
        if (BaseStats.instance != null)
        {
            Debug.Log($"SLOW_DEBUG: Restoring original speed: {originalPlayerSpeed}");
            BaseStats.instance.CurrentMoveSpeed = originalPlayerSpeed;
            isSlowEffectActive = false;
        }
    }

    private void OnDestroy()
    {
        // Restore original speed if the manager is destroyed while slow effect is active
        if (isSlowEffectActive && BaseStats.instance != null)
        {
            Debug.Log($"SLOW_DEBUG: Manager destroyed, restoring original speed: {originalPlayerSpeed}");
            BaseStats.instance.CurrentMoveSpeed = originalPlayerSpeed;
        }
    }
}
