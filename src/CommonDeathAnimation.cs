/*
 * Gives one enemy its own death effect: when the enemy's EnemyStats raises OnDeathEvent, a
 * coroutine plays an optional sound and then, frame by frame, spins, shrinks and fades the object
 * until a fixed duration has passed. Awake records the starting scale and sprite color, and every
 * frame of the animation is computed from those values. A flag lets the effect run only once until
 * ResetAnimationState clears it. The public setters change fields that the coroutine reads on each
 * frame, so a change made mid-animation applies from the next frame.
 */
using UnityEngine;

public class CommonDeathAnimation : MonoBehaviour
{
    [Header("Death Animation Settings")]
    [SerializeField] private float deathAnimationDuration = 1f;
    [SerializeField] private AnimationCurve fadeOutCurve = AnimationCurve.EaseInOut(0, 1, 1, 0);
    [SerializeField] private AnimationCurve scaleDownCurve = AnimationCurve.EaseInOut(0, 1, 1, 0.1f);
    [SerializeField] private bool rotateOnDeath = true;
    [SerializeField] private float rotationSpeed = 180f;
    [SerializeField] private bool fadeOutOnDeath = true;
    [SerializeField] private bool scaleDownOnDeath = true;
    
    [Header("Audio")]
    [SerializeField] private AudioClip deathSound;
    [SerializeField] private float deathSoundVolume = 0.7f;

    private SpriteRenderer spriteRenderer;
    private EnemyStats enemyStats;
    private bool isDeathAnimationPlaying = false;
    /// <summary>
    /// Captured in Awake, so a component added at runtime records the scale the object has at that
    /// moment; later scale changes are overwritten by the animation and by ResetAnimationState.
    /// </summary>
    private Vector3 originalScale;
    private Color originalColor;

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        enemyStats = GetComponent<EnemyStats>();
        originalScale = transform.localScale;
        
        if (spriteRenderer != null)
        {
            originalColor = spriteRenderer.color;
        }
    }

    void Start()
    {
        // Subscribe to enemy death event
        if (enemyStats != null)
        {
            // Subscribing in Start rather than Awake means a death event raised before this
            // object's first frame does not reach this component.
            enemyStats.OnDeathEvent.AddListener(PlayDeathAnimation);
        }
    }
    
    void OnDestroy()
    {
        // Unsubscribe from death event
        if (enemyStats != null)
        {
            // Removing the listener here keeps EnemyStats from calling into a destroyed component,
            // including when DeathAnimationManager removes it with DestroyImmediate.
            enemyStats.OnDeathEvent.RemoveListener(PlayDeathAnimation);
        }
    }
    
    // Play the death animation with fade out and rotation
    public void PlayDeathAnimation()
    {
        // A second death event while the flag is set is ignored, so two coroutines never fight
        // over scale and color; the flag stays set after the animation ends.
        if (isDeathAnimationPlaying)
        {
            return;
        }
        
        isDeathAnimationPlaying = true;
        StartCoroutine(DeathAnimationCoroutine());
    }

    // Coroutine for death animation
    private System.Collections.IEnumerator DeathAnimationCoroutine()
    {
        // Play death sound
        if (deathSound != null && SoundManager.Instance != null)
        {
            SoundManager.Instance.PlaySound(deathSound, AudioEnums.SoundCategory.SFX, deathSoundVolume);
        }
        
        float elapsedTime = 0f;
        
        while (elapsedTime < deathAnimationDuration)
        {
            // Progress runs from 0 toward 1; for example, a 1 second duration with 0.5 seconds
            // elapsed gives 0.5, where the default curves give a scale of 0.55 and an alpha of
            // 0.5. A duration of zero or less skips the loop and jumps straight to the final
            // state.
            float progress = elapsedTime / deathAnimationDuration;
            
            // Apply rotation
            if (rotateOnDeath)
            {
                // Rotation depends on frame time rather than progress, so at 180 degrees per
                // second a 1 second animation turns about half a revolution.
                transform.Rotate(0, 0, rotationSpeed * Time.deltaTime);
            }
            
            // Apply scale
            if (scaleDownOnDeath)
            {
                float scaleMultiplier = scaleDownCurve.Evaluate(progress);
                transform.localScale = originalScale * scaleMultiplier;
            }
            
            // Apply fade
            if (fadeOutOnDeath && spriteRenderer != null)
            {
                float alpha = fadeOutCurve.Evaluate(progress);
                Color newColor = originalColor;
                newColor.a = alpha;
                spriteRenderer.color = newColor;
            }
            
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        
        // Ensure final state
        if (spriteRenderer != null)
        {
            // This alpha of 0 is applied whenever a SpriteRenderer exists, even when
            // fadeOutOnDeath is off.
            Color finalColor = originalColor;
            finalColor.a = 0f;
            spriteRenderer.color = finalColor;
        }
        
        if (scaleDownOnDeath)
        {
            // The final scale is fixed at 10% of the original and does not depend on the scale
            // curve's end value. The coroutine leaves the object in place; it is not destroyed
            // here.
            transform.localScale = originalScale * 0.1f;
        }
    }
    
    // Method to reset animation state (useful for object pooling)
    public void ResetAnimationState()
    {
        isDeathAnimationPlaying = false;
        transform.localScale = originalScale;
        if (spriteRenderer != null)
        {
            spriteRenderer.color = originalColor;
        }
        // Rotation returns to identity rather than to the rotation the object had in Awake.
        transform.rotation = Quaternion.identity;
    }
    
    // Method to customize death animation duration
    public void SetDeathAnimationDuration(float duration)
    {
        deathAnimationDuration = duration;
    }
    
    // Method to customize rotation
    public void SetRotationEnabled(bool enabled)
    {
        rotateOnDeath = enabled;
    }
    
    // Method to customize fade out
    public void SetFadeOutEnabled(bool enabled)
    {
        fadeOutOnDeath = enabled;
    }
    
    // Method to customize scale down
    public void SetScaleDownEnabled(bool enabled)
    {
        scaleDownOnDeath = enabled;
    }
}
