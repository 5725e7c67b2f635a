using UnityEngine;

/// <summary>
/// A checkpoint in a stage. Used by FrogNavigation to determine where the navigation arrow should point.
/// Place these on invisible GameObjects in the scene where the player should be guided.
/// </summary>
public class Checkpoint : MonoBehaviour
{
    public string checkpointName;

    [Header("Navigation Label")]
    [SerializeField] private CheckpointIndicator indicator;

    [Header("Checkpoint Behavior")]
    [Tooltip("If true, the checkpoint will ignore deactivation calls")]
    public bool isPermanent = false;

    private SpriteRenderer spriteRenderer;
    private Coroutine pulseCoroutine;
    public float pulseDuration = 2f;
    public float minAlpha = 0.2f;
    public float maxAlpha = 1f;

    public CheckpointIndicator Indicator => indicator;

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Activates the checkpoint and starts pulsing effect.
    /// </summary>
    public void Activate()
    {
        gameObject.SetActive(true);
        // Restarts the pulse so repeated Activate calls never run two pulse loops at once.
        if (pulseCoroutine != null) StopCoroutine(pulseCoroutine);

        if (spriteRenderer != null)
        {
            pulseCoroutine = StartCoroutine(PulseEffect());
            Debug.Log($"Checkpoint {checkpointName} activated and pulsing");
        }
        else
        {
            Debug.Log($"Checkpoint {checkpointName} activated (no sprite renderer, skipping pulse effect)");
        }
    }

    /// <summary>
    /// Deactivates the checkpoint and stops the pulsing effect.
    /// </summary>
    public void Deactivate()
    {
        // Permanent checkpoints ignore this call, so DeactivateAllCheckpoints and pausing leave
        // them visible and pulsing.
        if (isPermanent)
        {
            Debug.Log($"📍 Attempted to deactivate permanent checkpoint {checkpointName} - Ignored!");
            return;
        }

        if (pulseCoroutine != null) StopCoroutine(pulseCoroutine);
        // Deactivating the object also stops any nested FadeSprite coroutines.
        gameObject.SetActive(false);
        Debug.Log($"Checkpoint {checkpointName} deactivated and hidden");
    }

    /// <summary>
    /// Plays the pulsing effect while the checkpoint is active
    /// </summary>

    private System.Collections.IEnumerator PulseEffect()
    {
        // Safety check
        if (spriteRenderer == null)
        {
            yield break; // Exit the coroutine if no sprite renderer
        }
        // Loops until stopped by Deactivate, a restart in Activate, or the object becoming
        // inactive.
        while (true)
        {
            yield return StartCoroutine(FadeSprite(maxAlpha, minAlpha));
            yield return StartCoroutine(FadeSprite(minAlpha, maxAlpha));
        }
    }

    /// <summary>
    /// Fades the sprite renderer from startAlpha to endAlpha.
    /// </summary>
    private System.Collections.IEnumerator FadeSprite(float startAlpha, float endAlpha)
    {
        // Safety check
        if (spriteRenderer == null)
        {
            yield break;
        }

        float elapsedTime = 0f;
        // Each half starts from the current colour, so a pulse restarted halfway fades smoothly
        // instead of jumping to maxAlpha.
        Color startColor = spriteRenderer.color;
        Color endColor = new Color(startColor.r, startColor.g, startColor.b, endAlpha);

        // Each fade takes half of pulseDuration. With 2 s, one full max-to-min-to-max cycle takes
        // 2 s. Uses scaled time, so it freezes when timeScale is 0.
        while (elapsedTime < pulseDuration / 2)
        {
            elapsedTime += Time.deltaTime;
            float t = Mathf.Clamp01(elapsedTime / (pulseDuration / 2));
            spriteRenderer.color = Color.Lerp(startColor, endColor, t);
            yield return null;
        }

        // Ensure it reaches the exact target color
        spriteRenderer.color = endColor;
    }
}
