using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Spawns random visual effects within a collider bounds.
/// Attach this to a GameObject with a Collider2D to spawn effects within that collider's bounds.
/// </summary>
[RequireComponent(typeof(Collider2D))]
public class VisualEffectSpawner : MonoBehaviour
{
    [Header("Effect Prefabs")]
    [SerializeField] private GameObject effectPrefab1;
    [SerializeField] private GameObject effectPrefab2;
    [SerializeField] private GameObject effectPrefab3;
    
    [Header("Spawn Settings")]
    [SerializeField] private float spawnInterval = 0.1f;
    [SerializeField] private bool autoStartOnEnable = false;
    
    [SerializeField] private bool showDebugLogs = false;
    
    private Collider2D targetCollider;
    private Coroutine spawnCoroutine;
    private bool isSpawning;
    
    /// <summary>
    /// Cached here so StartSpawning and the coroutine normally find the collider already set.
    /// </summary>
    void Awake()
    {
        if (targetCollider == null)
        {
            targetCollider = GetComponent<Collider2D>();
        }
    }
    
    void OnEnable()
    {
        // The isSpawning check avoids starting a second coroutine if spawning is somehow still
        // flagged on re-enable.
        if (autoStartOnEnable && !isSpawning)
        {
            StartSpawning();
        }
    }
    
    void OnDisable()
    {
        // Unity stops coroutines when the object is disabled; clearing the handle and flag here
        // lets a later StartSpawning run again.
        StopSpawning();
    }
    
    void OnDestroy()
    {
        StopSpawning();
    }
    
    /// <summary>
    /// Start spawning effects within the collider bounds.
    /// </summary>
    public void StartSpawning()
    {
        if (isSpawning)
        {
            DebugLog("Spawning already active.");
            return;
        }
        
        // Re-fetched in case StartSpawning is called before Awake has run.
        if (targetCollider == null)
        {
            targetCollider = GetComponent<Collider2D>();
            if (targetCollider == null)
            {
                Debug.LogError($"[VisualEffectSpawner] No Collider2D found on {gameObject.name}! Cannot spawn effects.");
                return;
            }
        }
        
        if (effectPrefab1 == null && effectPrefab2 == null && effectPrefab3 == null)
        {
            Debug.LogError($"[VisualEffectSpawner] No effect prefabs assigned on {gameObject.name}! Cannot spawn effects.");
            return;
        }
        
        isSpawning = true;
        DebugLog($"Starting visual effect spawning on {gameObject.name}");
        spawnCoroutine = StartCoroutine(SpawnEffectsContinuously());
    }
    
    /// <summary>
    /// Stop spawning effects.
    /// </summary>
    public void StopSpawning()
    {
        // Only acts when a coroutine handle exists; the flag is cleared together with it so state
        // stays consistent.
        if (spawnCoroutine != null)
        {
            StopCoroutine(spawnCoroutine);
            spawnCoroutine = null;
            isSpawning = false;
            DebugLog($"Stopped visual effect spawning on {gameObject.name}");
        }
    }
    
    /// <summary>
    /// Continuously spawns effects at random positions within the collider bounds.
    /// </summary>
    IEnumerator SpawnEffectsContinuously()
    {
        // Repeats the StartSpawning checks because the prefabs or collider may change between
        // start and the first coroutine step.
        if (targetCollider == null)
        {
            Debug.LogError($"[VisualEffectSpawner] Cannot spawn effects - Collider2D is null!");
            isSpawning = false;
            yield break;
        }
        
        if (effectPrefab1 == null && effectPrefab2 == null && effectPrefab3 == null)
        {
            Debug.LogError($"[VisualEffectSpawner] No effect prefabs assigned! Cannot spawn effects.");
            isSpawning = false;
            yield break;
        }
        
        // Spawns immediately on the first pass, then once per spawnInterval; at 0.1 s that is
        // about ten effects a second.
        while (isSpawning)
        {
            Vector3 randomPosition = GetRandomPositionInBounds();
            GameObject effectPrefab = GetRandomEffect();
            
            if (effectPrefab != null)
            {
                Instantiate(effectPrefab, randomPosition, Quaternion.identity);
            }
            
            yield return new WaitForSeconds(spawnInterval);
        }
    }
    
    /// <summary>
    /// Gets a random position within the collider bounds.
    /// </summary>
    Vector3 GetRandomPositionInBounds()
    {
        if (targetCollider == null)
        {
            return transform.position;
        }
        
        // Get bounds of the collider
        Bounds bounds = targetCollider.bounds;
        
        // Generate random position within bounds
        float randomX = Random.Range(bounds.min.x, bounds.max.x);
        float randomY = Random.Range(bounds.min.y, bounds.max.y);
        
        // Create position (Z is set to transform's Z position)
        Vector3 randomPosition = new Vector3(randomX, randomY, transform.position.z);
        
        return randomPosition;
    }
    
    /// <summary>
    /// Gets a random effect prefab from the three options.
    /// </summary>
    GameObject GetRandomEffect()
    {
        // Create a list of available effects
        List<GameObject> availableEffects = new List<GameObject>();
        
        if (effectPrefab1 != null)
        {
            availableEffects.Add(effectPrefab1);
        }
        if (effectPrefab2 != null)
        {
            availableEffects.Add(effectPrefab2);
        }
        if (effectPrefab3 != null)
        {
            availableEffects.Add(effectPrefab3);
        }
        
        if (availableEffects.Count == 0)
        {
            return null;
        }
        
        // Randomly select one
        int randomIndex = Random.Range(0, availableEffects.Count);
        return availableEffects[randomIndex];
    }
    
    void DebugLog(string message)
    {
        if (showDebugLogs)
        {
            Debug.Log($"[VisualEffectSpawner] {message}");
        }
    }
    
    /// <summary>
    /// Check if currently spawning.
    /// </summary>
    public bool IsSpawning => isSpawning;
}
