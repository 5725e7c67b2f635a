using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene-wide tracker that polls each tracked enemy's EnemyStats.IsKilled every frame and runs a
/// single shared death sequence. Bosses and enemies flagged ignoreCentralizedDeathManager are never
/// tracked, and only root enemies are, so a nested enemy dies along with its parent.
/// </summary>
public class CentralizedDeathManager : MonoBehaviour
{
    /// <summary>
    /// First instance to wake claims the slot. Later copies destroy their whole GameObject, not
    /// just this component.
    /// </summary>
    private static CentralizedDeathManager instance;
    public static CentralizedDeathManager Instance => instance;

    [Header("Auto-Detection Settings")]
    [SerializeField] private bool autoDetectOnStart = true;
    [SerializeField] private bool detectNewEnemies = true;
    /// <summary>
    /// Seconds between rescans for spawned enemies. Each rescan calls FindGameObjectsWithTag for
    /// every tag, so very small values cost a scene search per tag per frame.
    /// </summary>
    [SerializeField] private float detectionInterval = 0.5f;
    [SerializeField] private string[] enemyTags = { "GroundEnemy", "AirEnemy" };
    
    [Header("Death Animation Settings")]
    [SerializeField] private float deathAnimationDuration = 1f;
    [SerializeField] private AnimationCurve fadeOutCurve = AnimationCurve.EaseInOut(0, 1, 1, 0);
    [SerializeField] private AnimationCurve scaleDownCurve = AnimationCurve.EaseInOut(0, 1, 1, 0.1f);
    [SerializeField] private bool rotateOnDeath = true;
    [SerializeField] private float rotationSpeed = 180f;
    [SerializeField] private bool fadeOutOnDeath = true;
    [SerializeField] private bool scaleDownOnDeath = true;
    [SerializeField] private bool flyAwayOnDeath = true;
    [SerializeField] private float flyAwaySpeed = 5f;
    [SerializeField] private string playerTag = "Player";
    
    [Header("Attack Cleanup")]
    [SerializeField] private string[] attackPrefabTags = { "EnemyBullet", "AttackPrefab", "Projectile", "EnemyAttack" };
    [SerializeField] private string[] attackPrefabNames = { "Attack", "Projectile", "Bullet" };
    
    /// <summary>
    /// Keyed by GameObject, so an enemy is tracked at most once. Destroyed enemies compare equal to
    /// null and are pruned in CheckForEnemyDeaths.
    /// </summary>
    private Dictionary<GameObject, EnemyDeathData> trackedEnemies = new Dictionary<GameObject, EnemyDeathData>();
    private List<GameObject> allEnemies = new List<GameObject>();

    private float lastDetectionTime;

    private class EnemyDeathData
    {
        public GameObject enemy;
        public EnemyStats enemyStats;
        public Vector3 originalScale;
        public Color originalColor;
        public bool isDead;
        public Coroutine deathAnimationCoroutine;
        /// <summary>
        /// Read when tracking starts. The death path still disables every collider in the
        /// hierarchy.
        /// </summary>
        public Collider2D sameObjectCollider; // Separate collider for same object
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    
    void Start()
    {
        if (autoDetectOnStart)
        {
            DetectAndTrackAllEnemies();
        }
    }
    
    void Update()
    {
        // Periodically check for new enemies
        if (detectNewEnemies && Time.time - lastDetectionTime >= detectionInterval)
        {
            // Time.time is sampled after the scan, so the interval runs from the end of one scan
            // to the next. With 0.5 seconds and a first frame at about 0, the first rescan already
            // happens on frame one because lastDetectionTime starts at 0.
            DetectNewEnemies();
            lastDetectionTime = Time.time;
        }
        
        // Check for enemy deaths and handle animations
        CheckForEnemyDeaths();
    }
    
    // Automatically detect and track all enemies in the scene
    public void DetectAndTrackAllEnemies()
    {
        // The result depends on scan order. A child is rejected only if its parent was tracked
        // first, so a child found before its parent in the same pass is tracked as a root too.
        foreach (string tag in enemyTags)
        {
            GameObject[] enemiesWithTag = GameObject.FindGameObjectsWithTag(tag);
            
            foreach (GameObject enemy in enemiesWithTag)
            {
                if (IsRootEnemy(enemy))
                {
                    TrackEnemy(enemy);
                }
            }
        }
        
        Debug.Log($"[CentralizedDeathManager] Tracking {trackedEnemies.Count} root enemies.");
    }
    
    // Detect new enemies that might have spawned after the initial scan
    public void DetectNewEnemies()
    {
        foreach (string tag in enemyTags)
        {
            GameObject[] enemiesWithTag = GameObject.FindGameObjectsWithTag(tag);
            
            foreach (GameObject enemy in enemiesWithTag)
            {
                // The ContainsKey check comes first so the cheaper lookup skips the component and
                // hierarchy walk for enemies already tracked.
                if (!trackedEnemies.ContainsKey(enemy) && IsRootEnemy(enemy))
                {
                    TrackEnemy(enemy);
                }
            }
        }
    }
    
    // Check if this is a root enemy (not a child enemy)
    private bool IsRootEnemy(GameObject enemy)
    {
        // Must not be a child of another tracked enemy
        EnemyStats enemyStats = enemy.GetComponent<EnemyStats>();
        if (enemyStats == null)
        {
            return false;
        }
        
        // Skip if this enemy has ignoreCentralizedDeathManager enabled
        if (enemyStats.ignoreCentralizedDeathManager)
        {
            return false;
        }
        
                // Skip if this is a boss enemy (let AdvancedBossPattern handle it)
        if (IsBossEnemy(enemy))
        {
            // Don't log here - it's too verbose during detection phase
            return false;
        }
        
        // Check parent hierarchy
        Transform parent = enemy.transform.parent;
        // Walks every ancestor, not just the direct parent, so an enemy nested several levels
        // under a tracked enemy is also excluded.
        while (parent != null)
        {
            if (trackedEnemies.ContainsKey(parent.gameObject))
            {
                return false; // This is a child of another tracked enemy
            }
            parent = parent.parent;
        }
        
        return true;
    }
    
    // Check if this enemy is a boss (has AdvancedBossPattern component or parent)
    private bool IsBossEnemy(GameObject enemy)
    {
        if (enemy == null)
        {
            return false;
        }
        
        // Check if this object has the boss controller
        if (enemy.GetComponent<AdvancedBossPattern>() != null)
        {
            return true;
        }
        
        // Check parent hierarchy
        Transform parent = enemy.transform.parent;
        // A boss controller anywhere above makes this a boss part. Such enemies never get tracked,
        // and any that slip in are dropped at death.
        while (parent != null)
        {
            if (parent.GetComponent<AdvancedBossPattern>() != null)
            {
                return true;
            }
            parent = parent.parent;
        }
        
        return false;
    }
    
    // Track a single enemy
    private void TrackEnemy(GameObject enemy)
    {
        // Prevents a second TrackEnemy call from overwriting data that holds the recorded scale
        // and the isDead flag.
        if (enemy == null || trackedEnemies.ContainsKey(enemy))
        {
            return;
        }
        
        EnemyStats enemyStats = enemy.GetComponent<EnemyStats>();
        if (enemyStats == null)
        {
            return;
        }
        
        // Collider on the enemy object itself
        Collider2D sameObjectCollider = enemy.GetComponent<Collider2D>();
        
        EnemyDeathData deathData = new EnemyDeathData
        {
            enemy = enemy,
            enemyStats = enemyStats,
            originalScale = enemy.transform.localScale,
            originalColor = GetOriginalColor(enemy),
            isDead = false,
            deathAnimationCoroutine = null,
            sameObjectCollider = sameObjectCollider
        };
        
        trackedEnemies[enemy] = deathData;
        allEnemies.Add(enemy);
        
        Debug.Log($"[CentralizedDeathManager] Now tracking enemy: {enemy.name}");
    }
    
    // Check if an enemy should be ignored (has ignoreCentralizedDeathManager enabled)
    public bool ShouldIgnoreEnemy(GameObject enemy)
    {
        EnemyStats enemyStats = enemy.GetComponent<EnemyStats>();
        if (enemyStats == null)
        {
            return true; // Ignore if no EnemyStats component
        }
        
        bool shouldIgnore = enemyStats.ignoreCentralizedDeathManager;
        if (shouldIgnore)
        {
            Debug.Log($"[CentralizedDeathManager] Ignoring enemy {enemy.name} - ignoreCentralizedDeathManager is enabled");
        }
        
        return shouldIgnore;
    }
    
    // Get the original color of an enemy
    private Color GetOriginalColor(GameObject enemy)
    {
        SpriteRenderer spriteRenderer = enemy.GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            return spriteRenderer.color;
        }
        return Color.white;
    }
    
    // Check for enemy deaths and handle animations
    private void CheckForEnemyDeaths()
    {
        List<GameObject> enemiesToRemove = new List<GameObject>();
        
        // Iterates over a snapshot because HandleEnemyDeath can remove boss entries from
        // trackedEnemies during the loop. Changing the dictionary directly would invalidate the
        // enumerator.
        foreach (var kvp in new List<KeyValuePair<GameObject, EnemyDeathData>>(trackedEnemies))
        {
            GameObject enemy = kvp.Key;
            EnemyDeathData deathData = kvp.Value;
            
            // Check if enemy still exists
            if (enemy == null)
            {
                // The key is a destroyed Unity object, not a true null. The dictionary still finds
                // it by reference, so Remove works.
                enemiesToRemove.Add(enemy);
                continue;
            }
            
            // Check if enemy has died
            if (deathData.enemyStats.IsKilled && !deathData.isDead)
            {
                HandleEnemyDeath(deathData);
            }
        }
        
        // Remove destroyed enemies from tracking
        foreach (GameObject enemy in enemiesToRemove)
        {
            trackedEnemies.Remove(enemy);
            allEnemies.Remove(enemy);
        }
    }
    
    // Handle individual enemy death with centralized animation
    private void HandleEnemyDeath(EnemyDeathData deathData)
    {
        // Check if this is a boss enemy - if so, let the boss controller handle it
        bool isBoss = IsBossEnemy(deathData.enemy);
        // An entry can be tracked before its boss parent appears, or registered manually, so boss
        // status is checked again at death time.
        if (isBoss)
        {
            Debug.Log($"[CentralizedDeathManager] Skipping death handling for boss {deathData.enemy.name} - boss has its own death controller");
            // Remove from tracking since boss controller will handle it
            trackedEnemies.Remove(deathData.enemy);
            allEnemies.Remove(deathData.enemy);
            return;
        }
        
        // Set before anything else so that a re-entry through TriggerDeathAnimation in the same
        // frame is the only way to run this twice. That public path does not check isDead.
        deathData.isDead = true;
        
        // Disable all colliders in enemy hierarchy
        DisableAllCollidersInHierarchy(deathData.enemy);
        
        // Instantly destroy child objects if enemy wants them destroyed (e.g., boss does not)
        if (deathData.enemyStats.instantDestroyChildren)
        {
            // Runs before CleanupAttackPrefabs. Object.Destroy is deferred to the end of the
            // frame, so cleanup still sees these children and may destroy them a second time.
            InstantDestroyChildren(deathData.enemy);
        }
        
        // Stop enemy movement and attacks
        StopEnemyMovement(deathData.enemy);
        
        // Clean up any attack prefabs
        CleanupAttackPrefabs(deathData.enemy);
        
        // Start centralized death animation
        deathData.deathAnimationCoroutine = StartCoroutine(PlayDeathAnimation(deathData));
        
        Debug.Log($"[CentralizedDeathManager] Handling death of {deathData.enemy.name}");
    }

    // Instantly destroy all child GameObjects of the given root enemy
    private void InstantDestroyChildren(GameObject enemyRoot)
    {
        if (enemyRoot == null)
        {
            return;
        }
        
        // Copy children list because we'll be destroying during iteration
        List<Transform> children = new List<Transform>();
        // Children are collected first so the iteration is not tied to the live child list while
        // destroys are queued.
        for (int i = 0; i < enemyRoot.transform.childCount; i++)
        {
            children.Add(enemyRoot.transform.GetChild(i));
        }
        
        foreach (Transform child in children)
        {
            if (child != null && child.gameObject != null)
            {
                Object.Destroy(child.gameObject);
            }
        }
    }
    
    // Disable all colliders in the enemy's entire hierarchy
    private void DisableAllCollidersInHierarchy(GameObject enemyRoot)
    {
        if (enemyRoot == null)
        {
            return;
        }
        
        // Find all colliders in the entire hierarchy including inactive ones
        Collider2D[] colliders = enemyRoot.GetComponentsInChildren<Collider2D>(true);
        
        foreach (Collider2D collider in colliders)
        {
            if (collider != null)
            {
                collider.enabled = false;
            }
        }
        
        // Also handle 3D colliders if any
        Collider[] colliders3D = enemyRoot.GetComponentsInChildren<Collider>(true);
        foreach (Collider collider in colliders3D)
        {
            if (collider != null)
            {
                collider.enabled = false;
            }
        }
    }
    
    // Stop enemy movement and attacks
    private void StopEnemyMovement(GameObject enemy)
    {
        EnemyMovement enemyMovement = enemy.GetComponent<EnemyMovement>();
        if (enemyMovement != null)
        {
            enemyMovement.StopAllMovement(0f);
        }
    }
    
    // Clean up any attack prefabs attached to the enemy
    private void CleanupAttackPrefabs(GameObject enemy)
    {
        // Find and destroy any attack prefabs
        Transform[] childTransforms = enemy.GetComponentsInChildren<Transform>();
        
        foreach (Transform child in childTransforms)
        {
            if (child != enemy.transform) // Don't destroy the enemy itself
            {
                // Check by tags
                bool shouldDestroy = false;
                foreach (string tag in attackPrefabTags)
                {
                    if (child.CompareTag(tag))
                    {
                        shouldDestroy = true;
                        break;
                    }
                }
                
                // Check by names if not found by tags
                if (!shouldDestroy)
                {
                    foreach (string name in attackPrefabNames)
                    {
                        // This is a substring match and case-sensitive. With the default names,
                        // any child whose name contains "Bullet", such as "BulletSpawnPoint", is
                        // also destroyed.
                        if (child.name.Contains(name))
                        {
                            shouldDestroy = true;
                            break;
                        }
                    }
                }
                
                if (shouldDestroy)
                {
                    Object.Destroy(child.gameObject);
                }
            }
        }
    }
    
    // Play the death animation
    private System.Collections.IEnumerator PlayDeathAnimation(EnemyDeathData deathData)
    {
        GameObject rootEnemy = deathData.enemy;
        // Renderers are collected once at the start. Renderers destroyed this frame by the cleanup
        // steps are skipped by the null checks in the loop.
        SpriteRenderer[] allSpriteRenderers = rootEnemy.GetComponentsInChildren<SpriteRenderer>();
        ShadowOpacityController[] shadowControllers = rootEnemy.GetComponentsInChildren<ShadowOpacityController>();
        Color[] originalColors = new Color[allSpriteRenderers.Length];
        
        // Store original colors for all sprite renderers
        for (int i = 0; i < allSpriteRenderers.Length; i++)
        {
            originalColors[i] = allSpriteRenderers[i].color;
        }
        
        // Disable shadow controllers to prevent color cycling during death animation
        foreach (var shadowController in shadowControllers)
        {
            if (shadowController != null)
            {
                // Otherwise the shadow controllers keep writing colors and override the fade.
                shadowController.enabled = false;
            }
        }
        
        // Calculate fly away direction (opposite to player)
        Vector3 flyAwayDirection = Vector3.zero;
        if (flyAwayOnDeath)
        {
            GameObject player = GameObject.FindGameObjectWithTag(playerTag);
            if (player != null)
            {
                // Calculate direction away from player
                flyAwayDirection = (rootEnemy.transform.position - player.transform.position).normalized;
                // If player is very close, use a random direction to avoid zero vector
                if (flyAwayDirection.magnitude < 0.1f)
                {
                    // The random vector can itself be near zero, and normalized then returns zero,
                    // leaving no fly-away at all.
                    flyAwayDirection = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f).normalized;
                }
            }
            else
            {
                // No player found, use random direction
                flyAwayDirection = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f).normalized;
            }
        }
        
        float elapsedTime = 0f;
        
        // The loop also exits if something else destroys the enemy mid-animation. Nothing here
        // destroys the root, so the object stays in the scene faded and shrunk.
        while (elapsedTime < deathAnimationDuration && rootEnemy != null)
        {
            // progress runs from 0 up to just under 1. With a duration of 0 the loop never runs
            // and only the final state below is applied.
            float progress = elapsedTime / deathAnimationDuration;
            
            // Apply rotation to root enemy
            if (rotateOnDeath)
            {
                // The rotation is incremental and frame-rate independent. At 180 degrees per
                // second over 1 second the enemy turns half a circle.
                rootEnemy.transform.Rotate(0, 0, rotationSpeed * Time.deltaTime);
            }
            
            // Apply scale to root enemy
            if (scaleDownOnDeath)
            {
                float scaleMultiplier = scaleDownCurve.Evaluate(progress);
                rootEnemy.transform.localScale = deathData.originalScale * scaleMultiplier;
            }
            
            // Apply fade to all sprite renderers
            if (fadeOutOnDeath)
            {
                float alpha = fadeOutCurve.Evaluate(progress);
                for (int i = 0; i < allSpriteRenderers.Length; i++)
                {
                    if (allSpriteRenderers[i] != null)
                    {
                        // The alpha is applied to each renderer's own stored color, so tints
                        // survive and only opacity changes.
                        Color color = originalColors[i];
                        color.a = alpha;
                        allSpriteRenderers[i].color = color;
                    }
                }
            }
            
            // Apply fly away movement (continuous throughout animation)
            if (flyAwayOnDeath)
            {
                Vector3 currentPosition = rootEnemy.transform.position;
                rootEnemy.transform.position = currentPosition + flyAwayDirection * flyAwaySpeed * Time.deltaTime;
            }
            
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        
        // Ensure final state
        if (rootEnemy != null)
        {
            if (fadeOutOnDeath)
            {
                for (int i = 0; i < allSpriteRenderers.Length; i++)
                {
                    if (allSpriteRenderers[i] != null)
                    {
                        Color finalColor = originalColors[i];
                        finalColor.a = 0f;
                        allSpriteRenderers[i].color = finalColor;
                    }
                }
            }
            
            if (scaleDownOnDeath)
            {
                // Hard-codes the 0.1 end scale. This matches the default scaleDownCurve end value
                // but ignores a curve edited to end elsewhere.
                rootEnemy.transform.localScale = deathData.originalScale * 0.1f;
            }
        }
    }
    
    // Public method to manually trigger death for a specific enemy
    public void TriggerDeathAnimation(GameObject enemy)
    {
        // Enemies that are not tracked, including bosses and ignored ones, are silently ignored
        // here.
        if (trackedEnemies.ContainsKey(enemy))
        {
            EnemyDeathData deathData = trackedEnemies[enemy];
            HandleEnemyDeath(deathData);
        }
    }
    
    // Public method to manually register a new enemy
    public void RegisterNewEnemy(GameObject enemy)
    {
        if (enemy != null)
        {
            TrackEnemy(enemy);
            Debug.Log($"[CentralizedDeathManager] Manually registered new enemy: {enemy.name}");
        }
    }
    
    // Get count of tracked enemies
    public int GetTrackedEnemyCount()
    {
        return trackedEnemies.Count;
    }
    
    // Clear all tracked enemies (useful for scene resets)
    public void ClearAllTrackedEnemies()
    {
        // Running death coroutines keep going. After clearing, the next rescan may track
        // still-dying enemies again as new.
        trackedEnemies.Clear();
        allEnemies.Clear();
    }
    
    // Update death animation settings for all tracked enemies
    public void UpdateDeathAnimationSettings(float duration, bool rotate, bool fadeOut, bool scaleDown, bool flyAway = true, float flySpeed = 5f)
    {
        deathAnimationDuration = duration;
        rotateOnDeath = rotate;
        fadeOutOnDeath = fadeOut;
        scaleDownOnDeath = scaleDown;
        flyAwayOnDeath = flyAway;
        flyAwaySpeed = flySpeed;
    }
    
    // Context menu methods
    [ContextMenu("Detect All Enemies")]
    private void DetectAllEnemiesContextMenu()
    {
        DetectAndTrackAllEnemies();
    }
    
    [ContextMenu("Clear Tracking")]
    private void ClearTrackingContextMenu()
    {
        ClearAllTrackedEnemies();
    }
}
