/*
 * Keeps a sprite health bar in step with the EnemyStats found on a parent object. Each frame it
 * eases the bar's x scale toward the current health fraction of its starting width and tints it
 * between the low and full colours. It destroys its own object when the enemy's death event fires.
 */
using UnityEngine;

public class EnemyHealthBar : MonoBehaviour
{
    [Header("Bar Settings")]
    [SerializeField] private Transform barSprite;
    [SerializeField] private Transform backgroundSprite;

    [Header("Visual Settings")]
    [SerializeField] private Color fullHealthColor = Color.green;
    [SerializeField] private Color lowHealthColor = Color.red;
    [SerializeField] private float lowHealthThreshold = 0.3f; // 30% health
    [SerializeField] private float smoothSpeed = 10f;

    private EnemyStats enemyStats;
    private SpriteRenderer barRenderer;
    private Vector3 originalScale;
    private float targetScale = 1f;

    private void Awake()
    {
        // Get reference to EnemyStats from parent
        enemyStats = GetComponentInParent<EnemyStats>();
        barRenderer = barSprite.GetComponent<SpriteRenderer>();
        originalScale = barSprite.localScale;

        if (enemyStats == null)
        {
            Debug.LogError("❌ No EnemyStats found on parent object!");
            // Disabling the component stops Update, and returning early skips the death listener,
            // so the bar stays frozen as built.
            enabled = false;
            return;
        }

        enemyStats.OnDeathEvent.AddListener(HandleEnemyDeath);
    }

    private void Update()
    {
        if (enemyStats == null) return;

        // Calculate health percentage
        float healthPercent = Mathf.Clamp01(enemyStats.currentHealth / enemyStats.maxHealth);
        // The clamp keeps health above max or below zero from stretching or flipping the bar. For
        // example, 25 of 100 health gives 0.25.
        targetScale = healthPercent;

        // Smoothly scale the health bar
        Vector3 scale = barSprite.localScale;
        // Each frame closes a share of the gap set by deltaTime times smoothSpeed. At 60 fps with
        // a speed of 10 that is about a sixth, so the bar eases toward the target rather than
        // jumping to it.
        scale.x = Mathf.Lerp(scale.x, originalScale.x * targetScale, Time.deltaTime * smoothSpeed);
        barSprite.localScale = scale;

        // Lerp the color between full health and low health
        barRenderer.color = Color.Lerp(lowHealthColor, fullHealthColor, healthPercent);
    }

    // Method to handle the enemy death event
    private void HandleEnemyDeath()
    {
        Destroy(gameObject);
    }
}
