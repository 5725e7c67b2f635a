/*
 * Enemy that destroys itself near the player. Within detonateRange it calls Kill at once. Within
 * selfDestructDistance it starts a timed warning that blinks the sprite, sets the speed multiplier
 * and calls Kill after warningDuration.
 */
using UnityEngine;

public class KamikazeDrone : EnemyMovement
{
    [Header("Kamikaze Settings")]
    [SerializeField] private float selfDestructDistance = 2f;
    [SerializeField] private float detonateRange = 0.5f;
    [SerializeField] private float warningDuration = 1f;
    [SerializeField] private Color warningColor = Color.red;
    [SerializeField] private float warningSpeedMultiplier = 1.5f;
    [SerializeField] private float blinkFrequency = 5f;
    [SerializeField] private GameObject spriteRendererObject;

    private bool isWarningActive = false;
    private float warningTimer = 0f;
    private Color originalColor;
    private SpriteRenderer spriteRenderer;

    protected override void Start()
    {
        base.Start();
        // The renderer on spriteRendererObject is preferred, with one on this object as the
        // fallback. With neither, the warning still runs but without blinking.
        if (spriteRendererObject != null)
        {
            spriteRenderer = spriteRendererObject.GetComponent<SpriteRenderer>();
        }

        if (spriteRenderer == null)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        if (spriteRenderer != null)
        {
            originalColor = spriteRenderer.color;
        }
    }

    protected override void Update()
    {
        base.Update();

        if (player == null)
            return;

        float distance = Vector2.Distance(transform.position, player.position);

        // The detonate check runs before the warning, so coming within 0.5 units kills at once,
        // even mid-warning.
        if (distance <= detonateRange)
        {
            SelfDestruct();
            return;
        }

        // Nothing here clears isWarningActive, so the warning keeps counting even if the player
        // moves back out of range.
        if (distance <= selfDestructDistance && !isWarningActive)
        {
            StartWarning();
        }

        if (isWarningActive)
        {
            warningTimer += Time.deltaTime;

            if (spriteRenderer != null)
            {
                // With blinkFrequency 5, one blink lasts 0.2 s: warningColor for the first 0.1 s
                // and the original colour for the next. The default 1 s warning therefore shows
                // five blinks.
                if (Mathf.Sin(warningTimer * blinkFrequency * Mathf.PI * 2) >= 0)
                    spriteRenderer.color = warningColor;
                else
                    spriteRenderer.color = originalColor;
            }

            if (warningTimer >= warningDuration)
            {
                SelfDestruct();
            }
        }
    }

    private void StartWarning()
    {
        isWarningActive = true;
        warningTimer = 0f;
        speedMultiplier = warningSpeedMultiplier;
    }

    private void SelfDestruct()
    {
        if (enemy != null)
        {
            enemy.Kill();
        }
    }
} 
