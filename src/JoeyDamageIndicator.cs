using System.Collections;
using UnityEngine;

/// <summary>
/// Drives one overlay alpha from two sources, a short hit flash and a low-HP pulse, taking
/// whichever is brighter each frame.
/// </summary>
public class JoeyDamageIndicator : MonoBehaviour
{
    [Header("Configuration")]
    [SerializeField] private CanvasGroup canvasGroup; // CanvasGroup to control alpha
    [SerializeField] private float fadeDuration = 0.5f; // Time it takes for the hit flash to fade out
    [SerializeField] private string targetObjectName = "Joey"; // Name of the GameObject with UnitsStats

    [Header("Low HP pulse")]
    [Tooltip("When current HP / max HP is below this, overlay alpha pulses until HP recovers.")]
    [Range(0.05f, 0.95f)]
    [SerializeField] private float lowHpThreshold = 0.3f;
    [Tooltip("Seconds per full pulse cycle (min → max → min).")]
    [SerializeField] private float pulsePeriodSeconds = 1f;
    [SerializeField] private float pulseMinAlpha = 0.15f;
    [SerializeField] private float pulseMaxAlpha = 0.45f;

    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = false;

    private UnitsStats joeyUnitsStats;
    private bool isInitialized = false;
    /// <summary>
    /// Starts far in the past so the first frames see an already finished flash instead of a flash
    /// at time zero.
    /// </summary>
    private float _hitFlashStartTime = -1000f; // Start of hit flash animation (Time.time)

    // Start is called before the first frame update
    void Start ()
    {
        // Auto-assign CanvasGroup if not assigned
        if (canvasGroup == null)
        {
            canvasGroup = GetComponent<CanvasGroup>();
            if (canvasGroup == null)
            {
                Debug.LogError("JoeyDamageIndicator: No CanvasGroup found on " + gameObject.name + ". Please add a CanvasGroup component or assign one in the inspector.");
                // Without a CanvasGroup no search starts, so the overlay never connects and Update
                // stays idle.
                return;
            }
        }
        // Hidden from the start; Update only takes over once a target is found and subscribed.
        canvasGroup.alpha = 0f;
        
        if (enableDebugLogs)
            Debug.Log($"JoeyDamageIndicator: Starting search for {targetObjectName}...");
        
        // Try to find Joey right away
        joeyUnitsStats = FindJoeyUsingMultipleStrategies();
        if (joeyUnitsStats != null)
        {
            SetupDamageMonitoring();
            if (enableDebugLogs)
                Debug.Log($"JoeyDamageIndicator: Found {targetObjectName} immediately in Start()!");
        }
        else
        {
            // Start background search coroutine
            StartCoroutine(FindJoeyInScene());
        }
    }
    // Update is called once per frame
    void Update ()
    {
        // Until a target is found and subscribed the overlay keeps whatever alpha it last had.
        if (canvasGroup == null || !isInitialized || joeyUnitsStats == null) return;

        float pulseAlpha = EvaluateLowHpPulseAlpha();
        float flashAlpha = EvaluateHitFlashAlpha();
        // Max rather than sum keeps the result within 0..1 and lets a hit flash show over the
        // pulse without stacking.
        canvasGroup.alpha = Mathf.Max(pulseAlpha, flashAlpha);
    }

    private System.Collections.IEnumerator FindJoeyInScene()
    {
        // Wait a short delay to ensure all scene objects are initialized
        yield return new WaitForSeconds(0.5f);
        
        // Try multiple times with increasing delays
        int attempts = 0;
        // With a delay of 0.05 + attempts * 0.01 capped at 0.5, the cap is reached at attempt 45,
        // so 200 attempts span roughly 1 minute 30 seconds.
        const int maxAttempts = 200;
        
        while (joeyUnitsStats == null && attempts < maxAttempts)
        {
            // Try multiple strategies to find Joey
            joeyUnitsStats = FindJoeyUsingMultipleStrategies();
            
            if (joeyUnitsStats == null)
            {
                attempts++;
                if (enableDebugLogs)
                    Debug.Log($"JoeyDamageIndicator: Attempt {attempts} - Joey not found yet, retrying...");
                
                // Wait with a linearly increasing delay, capped at 0.5 seconds
                float waitTime = Mathf.Min(0.05f + (attempts * 0.01f), 0.5f);
                yield return new WaitForSeconds(waitTime);
            }
        }
        
        if (joeyUnitsStats != null)
        {
            SetupDamageMonitoring();
            if (enableDebugLogs)
                Debug.Log($"JoeyDamageIndicator: Successfully found and connected to {targetObjectName}");
        }
        else
        {
            Debug.LogError($"JoeyDamageIndicator: Could not find {targetObjectName} with UnitsStats component after {maxAttempts} attempts!");
            // Start continuous background search as fallback
            StartCoroutine(ContinuousBackgroundSearch());
        }
    }

    /// <summary>
    /// Tries multiple strategies to find Joey's UnitsStats component
    /// </summary>
    private UnitsStats FindJoeyUsingMultipleStrategies()
    {
        // Runs up to three full scene scans per call, so every retry costs a walk of all objects.
        if (enableDebugLogs)
            Debug.Log($"JoeyDamageIndicator: Starting multi-strategy search for '{targetObjectName}'...");
        
        // Strategy 1: Search all UnitsStats components in scene (includes inactive)
        UnitsStats[] allUnitsStats = FindObjectsOfType<UnitsStats>(true); // true includes inactive
        
        if (enableDebugLogs)
        {
            Debug.Log($"JoeyDamageIndicator: Found {allUnitsStats.Length} UnitsStats components in scene");
            foreach (var stats in allUnitsStats)
            {
                Debug.Log($"JoeyDamageIndicator: - UnitsStats found on: '{stats.gameObject.name}'");
            }
        }
        
        // Look for exact name match first
        foreach (var stats in allUnitsStats)
        {
            // The first exact name match wins; if several objects share the name, which one is
            // used depends on the search order.
            if (stats.gameObject.name == targetObjectName)
            {
                if (enableDebugLogs)
                    Debug.Log($"JoeyDamageIndicator: Found Joey using UnitsStats search strategy!");
                return stats;
            }
        }
        
        // Strategy 2: Search all transforms by name
        Transform[] allTransforms = FindObjectsOfType<Transform>(true);
        foreach (var t in allTransforms)
        {
            if (t.name == targetObjectName)
            {
                UnitsStats stats = t.GetComponent<UnitsStats>();
                if (stats != null)
                {
                    if (enableDebugLogs)
                        Debug.Log($"JoeyDamageIndicator: Found Joey using Transform search strategy!");
                    return stats;
                }
            }
        }
        
        // Strategy 3: Recursively search the active scene's hierarchy
        var scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
        var rootObjects = scene.GetRootGameObjects();
        
        foreach (var root in rootObjects)
        {
            var found = SearchInHierarchy(root.transform);
            if (found != null)
            {
                if (enableDebugLogs)
                    Debug.Log($"JoeyDamageIndicator: Found Joey using hierarchy search strategy!");
                return found;
            }
        }
        
        return null;
    }
    
    /// <summary>
    /// Recursively searches for Joey in the transform hierarchy
    /// </summary>
    private UnitsStats SearchInHierarchy(Transform parent)
    {
        // Check current object
        if (parent.name == targetObjectName)
        {
            UnitsStats stats = parent.GetComponent<UnitsStats>();
            if (stats != null)
                return stats;
        }
        
        // Search children
        for (int i = 0; i < parent.childCount; i++)
        {
            UnitsStats found = SearchInHierarchy(parent.GetChild(i));
            if (found != null)
                return found;
        }
        
        return null;
    }
    
    /// <summary>
    /// Continuous background search that runs indefinitely until Joey is found
    /// </summary>
    private System.Collections.IEnumerator ContinuousBackgroundSearch()
    {
        while (joeyUnitsStats == null)
        {
            yield return new WaitForSeconds(2f); // Wait 2 seconds between attempts
            
            UnitsStats found = FindJoeyUsingMultipleStrategies();
            if (found != null)
            {
                joeyUnitsStats = found;
                SetupDamageMonitoring();
                if (enableDebugLogs)
                    Debug.Log($"JoeyDamageIndicator: Found Joey through background search!");
                break;
            }
        }
    }
    
    /// <summary>
    /// Each call adds another handler, so it must run once per found target; the callers only call
    /// it after a search has returned a result.
    /// </summary>
    private void SetupDamageMonitoring()
    {
        if (joeyUnitsStats == null) return;
        
        joeyUnitsStats.OnTakeDamage += OnJoeyTakeDamage;
        isInitialized = true;
        
        if (enableDebugLogs)
            Debug.Log($"JoeyDamageIndicator: Successfully subscribed to Joey's damage events");
    }

    private void OnJoeyTakeDamage(float damageAmount)
    {
        if (enableDebugLogs)
            Debug.Log($"JoeyDamageIndicator: Joey took {damageAmount} damage!");
        TriggerDamageEffect();
    }

    private void TriggerDamageEffect()
    {
        if (canvasGroup == null) return;
        
        _hitFlashStartTime = Time.time;
        if (enableDebugLogs)
            Debug.Log("JoeyDamageIndicator: Damage effect triggered!");
    }

    /// <summary>Slow pulse while current HP percentage is low; otherwise 0.</summary>
    private float EvaluateLowHpPulseAlpha()
    {
        // Zero or negative max HP would divide by zero below, so no pulse is shown then.
        float maxHp = joeyUnitsStats.ModifiedMaxHealth;
        if (maxHp <= 0f) return 0f;

        float hpRatio = joeyUnitsStats.CurrentHealth / maxHp;
        // Full pulse below the ratio, nothing at or above it: with a threshold of 0.3, 29 HP of
        // 100 pulses and 30 does not.
        if (hpRatio >= lowHpThreshold) return 0f;

        // The floor of 0.05 s keeps a zero or negative period from dividing by zero.
        float period = Mathf.Max(0.05f, pulsePeriodSeconds);
        // Maps a sine wave onto 0..1 and starts at its midpoint; with a 1 s period, alpha is the
        // midpoint at t=0, the max at 0.25 s and the min at 0.75 s.
        float wave = (Mathf.Sin(Mathf.Repeat(Time.time / period, 1f) * Mathf.PI * 2f) + 1f) * 0.5f;
        return Mathf.Lerp(pulseMinAlpha, pulseMaxAlpha, wave);
    }

    /// <summary>Damage hit: fade down from 1 → 0 over fadeDuration with ease-out.</summary>
    private float EvaluateHitFlashAlpha()
    {
        float elapsed = Time.time - _hitFlashStartTime;
        // Also covers fadeDuration of zero or less, so the division below never runs with a zero
        // divisor.
        if (elapsed >= fadeDuration) return 0f;
        float t = Mathf.Clamp01(elapsed / fadeDuration);
        // Quadratic ease-out: at t=0.5 the eased value is 0.75, so alpha is already down to 0.25
        // halfway through.
        float easedT = 1f - (1f - t) * (1f - t);
        return Mathf.Lerp(1f, 0f, easedT);
    }
    
    void OnDestroy()
    {
        // Unsubscribe from damage events when the object is destroyed
        if (joeyUnitsStats != null)
        {
            // Without this the target keeps a reference to this destroyed component through its
            // event.
            joeyUnitsStats.OnTakeDamage -= OnJoeyTakeDamage;
        }
    }
    
    // Public method to manually test the damage effect
    [ContextMenu("Test Damage Effect")]
    public void TestDamageEffect()
    {
        TriggerDamageEffect();
    }
    
    // Method to manually reconnect to Joey (useful for debugging)
    [ContextMenu("Reconnect to Joey")]
    public void ReconnectToJoey()
    {
        // Unsubscribe from current
        if (joeyUnitsStats != null)
        {
            // Unsubscribing first keeps the next successful search from leaving a second handler
            // attached.
            joeyUnitsStats.OnTakeDamage -= OnJoeyTakeDamage;
        }
        
        // Reset state
        joeyUnitsStats = null;
        isInitialized = false;
        // Cancels any flash that is still running, so the overlay does not light up again after
        // reconnecting.
        _hitFlashStartTime = -1000f;
        
        // Search again
        StartCoroutine(FindJoeyInScene());
    }
    
    // Public property to check if connected to Joey
    public bool IsConnectedToJoey => joeyUnitsStats != null && isInitialized;
}
