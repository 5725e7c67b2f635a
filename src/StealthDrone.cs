/*
 * Hides the drone until the player is within stealthDistance. Each frame the alpha eases toward 1
 * or 0, and the collider is switched on only while the drone counts as visible. Update runs the
 * stealth check before the base drone update, then forces the walk animation off while hidden.
 * Start snaps the drone fully hidden, so the first approach fades in from alpha 0.
 */
using UnityEngine;

public class StealthDrone : Drone
{
    [Header("Stealth Settings")]
    public float stealthDistance = 5f;
    public float fadeSpeed = 2f;
    
    private SpriteRenderer spriteRenderer;
    private Collider2D droneCollider;
    private float currentAlpha = 0f;
    private bool isVisible = false;

    protected override void Start()
    {
        base.Start();
        spriteRenderer = GetComponent<SpriteRenderer>();
        droneCollider = GetComponent<Collider2D>();
        SetVisibility(false);
    }

    protected override void Update()
    {
        // Runs before base.Update so the visibility and collider state are settled before any base
        // movement this frame.
        UpdateStealthState();
        
        // Call base Update which handles movement with slow effects
        base.Update();
        
        // If not visible (stealthed), ensure walking animation is off
        if (!isVisible)
        {
            // Applied after base.Update so it overrides any move flag the base set this frame.
            enemyAnimator?.SetMove(false);
        }
    }

    private void UpdateStealthState()
    {
        if (player == null) return;

        float distance = Vector2.Distance(transform.position, player.position);
        // The comparison uses <=, so a player exactly at stealthDistance counts as visible.
        bool shouldBeVisible = distance <= stealthDistance;

        // The collider only changes when visibility flips, but UpdateFade still runs every frame
        // to keep easing the alpha.
        if (shouldBeVisible != isVisible)
        {
            FadeTransition(shouldBeVisible);
        }

        UpdateFade();
    }

    private void FadeTransition(bool fadeIn)
    {
        isVisible = fadeIn;
        droneCollider.enabled = fadeIn;
    }

    private void UpdateFade()
    {
        float targetAlpha = isVisible ? 1f : 0f;
        // With fadeSpeed 2, a full 0→1 fade takes 0.5 s. The collider has already switched at
        // once, so the drone can be hit while still faint.
        currentAlpha = Mathf.MoveTowards(currentAlpha, targetAlpha, fadeSpeed * Time.deltaTime);

        if (spriteRenderer != null)
        {
            Color color = spriteRenderer.color;
            color.a = currentAlpha;
            spriteRenderer.color = color;
        }
    }

    private void SetVisibility(bool visible)
    {
        if (spriteRenderer != null)
        {
            Color color = spriteRenderer.color;
            color.a = visible ? 1f : 0f;
            spriteRenderer.color = color;
            // This keeps UpdateFade easing on from the snapped value instead of a stale alpha.
            currentAlpha = color.a;
        }
        
        if (droneCollider != null)
        {
            droneCollider.enabled = visible;
        }
        
        isVisible = visible;
    }

    private void OnDrawGizmosSelected()
    {
        // Draw stealth range in editor
        Gizmos.color = new Color(1f, 0f, 0f, 0.2f);
        Gizmos.DrawWireSphere(transform.position, stealthDistance);
    }
} 
