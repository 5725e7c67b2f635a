using System.Collections;
using UnityEngine;

public class ABPShootByAnimation : AdvancedBossPattern
{
    [Header("Animator Configuration")]
    [SerializeField] private Animator bossAnimator;
    [SerializeField] private AnimatorParameterConfig parameterConfig;

    [Header("Parameter Selection")]
    [SerializeField] private ParameterSelectionMode selectionMode;

    [Header("Shoot Points Configuration")]
    [SerializeField] private Transform[] shootPoints = new Transform[0];
    [SerializeField] private string[] shootPointNames = new string[0];

    [Header("Projectile Configuration")]
    [SerializeField] private GameObject projectilePrefab;
    [SerializeField] private float projectileSpeed = 10f;
    [SerializeField] private LayerMask targetLayers = -1;

    [Header("Direction Configuration")]
    [SerializeField] private bool facePlayer = true;

    [Header("Pattern Spawner Configuration")]
    [SerializeField, Tooltip("Optional: Prefab with BulletPatternSpawner component. If assigned, this will be spawned instead of directly shooting projectiles.")]
    private GameObject bulletPatternPrefab;
    [SerializeField, Tooltip("Additional rotation offset in degrees (applied after facing player)")]
    private float rotationOffset = 0f;
    [SerializeField] private float triggerInterval = 1f;
    [SerializeField] private int totalTriggerCount = 3;
    [SerializeField] private float cooldownDelayAfterLastTrigger = 1f;

    // Tracking variables
    private int currentTriggerCount = 0;
    private int currentParameterIndex = 0;
    private string[] availableParameterNames;
    private bool hasSelectedFirstRandom = false;
    private Transform playerTransform;
    private bool isCurrentlyActivePattern = false;
    protected override void OnPatternStart()
    {
        InitializeComponents();
        currentTriggerCount = 0;
        hasSelectedFirstRandom = false;
        isCurrentlyActivePattern = true;
        InitializeParameterSelection();

        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootByAnimation '{patternName}' started - Total triggers: {totalTriggerCount}, Interval: {triggerInterval}s");
        }
    }

    protected override void OnPatternEnd()
    {
        isCurrentlyActivePattern = false;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootByAnimation '{patternName}' ended");
        }
    }

    protected override void OnPatternInterrupt()
    {
        isCurrentlyActivePattern = false;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPShootByAnimation '{patternName}' interrupted");
        }
    }

    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Continue until we've triggered the specified number of animators
        while (currentTriggerCount < totalTriggerCount)
        {
            // Get next parameter and trigger the animator parameter
            TriggerAnimatorParameter();

            // The count advances even when TriggerAnimatorParameter bails out, so a missing
            // Animator or parameter still ends the pattern after totalTriggerCount passes instead
            // of looping forever.
            currentTriggerCount++;

            if (enableDebugLogs)
            {
                Debug.Log($"Triggered animation {currentTriggerCount}/{totalTriggerCount}");
            }

            // Wait for trigger interval before next trigger (only if not last trigger)
            if (currentTriggerCount < totalTriggerCount)
            {
                yield return new WaitForSeconds(triggerInterval);
            }
        }

        // Wait cooldown delay after last trigger before allowing next pattern
        if (cooldownDelayAfterLastTrigger > 0f)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"Waiting {cooldownDelayAfterLastTrigger}s before pattern completion");
            }
            yield return new WaitForSeconds(cooldownDelayAfterLastTrigger);
        }
    }

    private void InitializeComponents()
    {
        // Automatically find Animator if not assigned
        if (bossAnimator == null)
        {
            bossAnimator = GetComponent<Animator>();
            if (bossAnimator == null)
            {
                bossAnimator = GetComponentInParent<Animator>();
            }

            if (enableDebugLogs)
            {
                if (bossAnimator != null)
                {
                    Debug.Log("Auto-found Animator: " + bossAnimator.name);
                }
                else
                {
                    Debug.LogError("Could not find Animator component on " + gameObject.name + " or its parents!");
                }
            }
        }

        // Find player transform
        if (playerTransform == null)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null)
            {
                playerTransform = player.transform;
            }
        }

        // Validation only logs; a null or missing point is caught again per shot in
        // ShootProjectile.
        ValidateShootPoints();

        if (bossAnimator == null)
        {
            Debug.LogError("Animator not found for " + patternName + "!");
        }

        // BOSS SHOOT DEBUG CODE
        if (enableDebugLogs)
        {
            // parameterConfig is dereferenced here only when debug logs are on, but
            // InitializeParameterSelection reads it on every start, so it must be assigned.
            string[] allParams = parameterConfig.GetAllParameterNames();
            Debug.Log($"Config Mode: {parameterConfig.configMode}");

            if (bossAnimator != null)
            {
                for (int i = 0; i < allParams.Length; i++)
                {
                    if (!HasAnimatorParameter(bossAnimator, allParams[i]))
                    {
                        Debug.LogError($"Animator does NOT have parameter: {allParams[i]}");
                    }
                }
            }
        }
    }

    private bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        if (animator == null || string.IsNullOrEmpty(parameterName))
            return false;

        for (int i = 0; i < animator.parameterCount; i++)
        {
            if (animator.GetParameter(i).name == parameterName)
                return true;
        }
        return false;
    }

    private void InitializeParameterSelection()
    {
        // Get all available parameter names from configuration
        availableParameterNames = parameterConfig.GetAllParameterNames();

        // Handle selection modes
        if (selectionMode == ParameterSelectionMode.RandomFirstThenTurnBased)
        {
            if (availableParameterNames.Length > 0)
            {
                // Select random first index
                currentParameterIndex = Random.Range(0, availableParameterNames.Length);
                hasSelectedFirstRandom = true;
            }
        }
        else
        {
            // For other modes, start from index 0
            currentParameterIndex = 0;
        }
    }

    private void TriggerAnimatorParameter()
    {
        // BOSS SHOOT DEBUG CODE
        if (bossAnimator == null)
        {
            Debug.LogError("Cannot trigger animator parameter - bossAnimator is null!");
            return;
        }

        if (availableParameterNames == null || availableParameterNames.Length == 0)
        {
            Debug.LogError("Cannot trigger animator parameter - no available parameter names!");
            return;
        }

        // availableParameterNames is refreshed only by InitializeParameterSelection, so a runtime
        // change to parameterConfig takes effect at the next pattern start.
        int parameterIndex = GetNextParameterIndex();
        string parameterToTrigger = availableParameterNames[parameterIndex];

        if (enableDebugLogs)
        {
            Debug.Log($"About to trigger animator parameter: {parameterToTrigger} (index {parameterIndex})");
        }

        // Debug: Check if parameter exists
        if (!HasAnimatorParameter(bossAnimator, parameterToTrigger))
        {
            Debug.LogError($"Animator parameter '{parameterToTrigger}' does not exist in animator!");
            return;
        }

        // Trigger the animator parameter (assuming it's a trigger in your animator)
        bossAnimator.SetTrigger(parameterToTrigger);

        if (enableDebugLogs)
        {
            Debug.Log($"✓ Successfully triggered animator parameter: {parameterToTrigger}");
        }
    }

    private int GetNextParameterIndex()
    {
        if (availableParameterNames == null || availableParameterNames.Length == 0)
        {
            return 0;
        }

        switch (selectionMode)
        {
            case ParameterSelectionMode.Random:
                return Random.Range(0, availableParameterNames.Length);

            case ParameterSelectionMode.RandomFirstThenTurnBased:
                // hasSelectedFirstRandom is already true after InitializeParameterSelection, so
                // this branch runs only if the mode is switched to RandomFirstThenTurnBased after
                // start, or if the parameter list was empty at start.
                if (!hasSelectedFirstRandom)
                {
                    // First selection is random
                    currentParameterIndex = Random.Range(0, availableParameterNames.Length);
                    hasSelectedFirstRandom = true;
                    return currentParameterIndex;
                }
                else
                {
                    // Subsequent selections are turn-based
                    currentParameterIndex = (currentParameterIndex + 1) % availableParameterNames.Length;
                    return currentParameterIndex;
                }

            // SequentialRange-style or any other mode not listed above always returns index 0, so
            // every trigger uses the first parameter name.
            default:
                return 0;
        }
    }

    // ==================== STATIC ANIMATION EVENT CALLS ====================

    /// <summary>
    /// Static method for animation events to trigger specific shoot point using GameObject reference
    /// </summary>
    public static void RouteShootFromIndex(GameObject bossObject, int index)
    {
        ABPShootByAnimation pattern = GetActivePattern(bossObject);
        if (pattern != null)
        {
            pattern.ShootFromIndex(index);
        }
    }

    /// <summary>
    /// Static method for animation events to trigger specific shoot point by name using GameObject reference
    /// </summary>
    public static void RouteShootFromName(GameObject bossObject, string pointName)
    {
        ABPShootByAnimation pattern = GetActivePattern(bossObject);
        if (pattern != null)
        {
            pattern.ShootFromName(pointName);
        }
    }

    /// <summary>
    /// Static method for animation events to trigger all shoot points using GameObject reference
    /// </summary>
    public static void RouteShootFromAll(GameObject bossObject)
    {
        ABPShootByAnimation pattern = GetActivePattern(bossObject);
        if (pattern != null)
        {
            pattern.ShootFromAll();
        }
    }

    /// <summary>
    /// Static method for animation events to trigger random shoot point using GameObject reference
    /// </summary>
    public static void RouteShootFromRandom(GameObject bossObject)
    {
        ABPShootByAnimation pattern = GetActivePattern(bossObject);
        if (pattern != null)
        {
            pattern.ShootFromRandom();
        }
    }

    /// <summary>
    /// Static method for animation events to trigger multiple specific shoot points using GameObject reference
    /// </summary>
    public static void RouteShootFromIndices(GameObject bossObject, params int[] indices)
    {
        ABPShootByAnimation pattern = GetActivePattern(bossObject);
        if (pattern != null)
        {
            pattern.ShootFromIndices(indices);
        }
    }

    /// <summary>
    /// Helper method to get the active ABPShootByAnimation pattern from a boss GameObject
    /// </summary>
    private static ABPShootByAnimation GetActivePattern(GameObject bossObject)
    {
        if (bossObject == null)
        {
            Debug.LogError("ABPShootByAnimation: Boss object is null!");
            return null;
        }

        // First, ask the state machine for its current pattern
        AdvancedBossStateMachine stateMachine = bossObject.GetComponent<AdvancedBossStateMachine>();
        if (stateMachine != null)
        {
            // The state machine's current pattern takes priority, so when several
            // ABPShootByAnimation components share one boss the one it reports wins over any other
            // that is running.
            AdvancedBossPattern currentPattern = stateMachine.GetCurrentPattern();
            if (currentPattern != null && currentPattern is ABPShootByAnimation)
            {
                return currentPattern as ABPShootByAnimation;
            }
        }

        // Fallback: Find ABPShootByAnimation component directly
        ABPShootByAnimation[] patterns = bossObject.GetComponents<ABPShootByAnimation>();
        // Fallback returns the first running component in GetComponents order, which decides the
        // winner when more than one is running.
        foreach (var pattern in patterns)
        {
            if (pattern.IsPatternRunning)
            {
                return pattern;
            }
        }

        Debug.LogWarning($"ABPShootByAnimation: No active pattern found on {bossObject.name}");
        return null;
    }

    // ==================== AUTO-ROUTING METHODS FOR EVENT SYSTEM ====================

    /// <summary>
    /// Auto-routing method for animation events - instance method that automatically
    /// shoots from specific point only if this pattern is currently active
    /// </summary>
    public void AutoRouteShootFromIndex(int index)
    {
        // Events fired on an inactive component are forwarded to whichever pattern is active on
        // the same GameObject, so one animation clip can serve several pattern components.
        if (isCurrentlyActivePattern)
        {
            ShootFromIndex(index);
        }
        else
        {
            // Try to find the active pattern
            ABPShootByAnimation activePattern = GetActivePattern(gameObject);
            if (activePattern != null)
            {
                activePattern.ShootFromIndex(index);
            }
        }
    }

    /// <summary>
    /// Auto-routing method for animation events - instance method that automatically
    /// shoots from named point only if this pattern is currently active
    /// </summary>
    public void AutoRouteShootFromName(string pointName)
    {
        if (isCurrentlyActivePattern)
        {
            ShootFromName(pointName);
        }
        else
        {
            // Try to find the active pattern
            ABPShootByAnimation activePattern = GetActivePattern(gameObject);
            if (activePattern != null)
            {
                activePattern.ShootFromName(pointName);
            }
        }
    }

    /// <summary>
    /// Auto-routing method for animation events - instance method that automatically
    /// shoots from all points only if this pattern is currently active
    /// </summary>
    public void AutoRouteShootFromAll()
    {
        if (isCurrentlyActivePattern)
        {
            ShootFromAll();
        }
        else
        {
            // Try to find the active pattern
            ABPShootByAnimation activePattern = GetActivePattern(gameObject);
            if (activePattern != null)
            {
                activePattern.ShootFromAll();
            }
        }
    }

    /// <summary>
    /// Auto-routing method for animation events - instance method that automatically
    /// shoots from random point only if this pattern is currently active
    /// </summary>
    public void AutoRouteShootFromRandom()
    {
        if (isCurrentlyActivePattern)
        {
            ShootFromRandom();
        }
        else
        {
            // Try to find the active pattern
            ABPShootByAnimation activePattern = GetActivePattern(gameObject);
            if (activePattern != null)
            {
                activePattern.ShootFromRandom();
            }
        }
    }

    /// <summary>
    /// Auto-routing method for animation events - instance method that automatically
    /// shoots from multiple points only if this pattern is currently active
    /// </summary>
    public void AutoRouteShootFromIndices(params int[] indices)
    {
        if (isCurrentlyActivePattern)
        {
            ShootFromIndices(indices);
        }
        else
        {
            // Try to find the active pattern
            ABPShootByAnimation activePattern = GetActivePattern(gameObject);
            if (activePattern != null)
            {
                activePattern.ShootFromIndices(indices);
            }
        }
    }

    // ==================== SHOOT POINT PUBLIC METHODS ====================

    /// <summary>
    /// Public method for attacks to trigger projectile from specific shoot point
    /// </summary>
    public void ShootFromIndex(int index)
    {
        // Only execute if this pattern is currently active/running
        if (!isCurrentlyActivePattern)
        {
            return;
        }

        if (index < 0 || index >= shootPoints.Length)
        {
            Debug.LogError($"ABP {patternName}: Invalid shoot point index {index}! Valid range: 0-{shootPoints.Length - 1}");
            return;
        }

        // Names are optional per index; an index past the end of shootPointNames gets a label like
        // "Point3", used only for logs.
        string pointName = index < shootPointNames.Length ? shootPointNames[index] : $"Point{index}";
        ShootProjectile(shootPoints[index], pointName);
    }

    /// <summary>
    /// Public method for attacks to trigger projectile by shoot point name
    /// </summary>
    public void ShootFromName(string pointName)
    {
        // Only execute if this pattern is currently active/running
        if (!isCurrentlyActivePattern)
        {
            return;
        }

        int index = GetShootPointIndex(pointName);
        if (index == -1)
        {
            Debug.LogError($"ABP {patternName}: Shoot point '{pointName}' not found! Available: [{string.Join(", ", shootPointNames)}]");
            return;
        }

        // Names are matched case-insensitively, so the label passed on is the caller's spelling
        // rather than the stored one.
        ShootProjectile(shootPoints[index], pointName);
    }

    /// <summary>
    /// Public method for attacks to trigger projectiles from all shoot points
    /// </summary>
    public void ShootFromAll()
    {
        // Only execute if this pattern is currently active/running
        if (!isCurrentlyActivePattern)
        {
            return;
        }

        for (int i = 0; i < shootPoints.Length; i++)
        {
            string pointName = i < shootPointNames.Length ? shootPointNames[i] : $"Point{i}";
            ShootProjectile(shootPoints[i], pointName);
        }
    }

    /// <summary>
    /// Public method for attacks to trigger projectile from random shoot point
    /// </summary>
    public void ShootFromRandom()
    {
        // Only execute if this pattern is currently active/running
        if (!isCurrentlyActivePattern)
        {
            return;
        }

        if (shootPoints.Length == 0)
        {
            Debug.LogError($"ABP {patternName}: No shoot points configured!");
            return;
        }

        int randomIndex = Random.Range(0, shootPoints.Length);
        // ShootFromIndex rechecks the active flag and range, which always pass here since
        // randomIndex is drawn from 0 to shootPoints.Length - 1.
        ShootFromIndex(randomIndex);
    }

    /// <summary>
    /// Public method for attacks to trigger projectiles from specific multiple points
    /// </summary>
    public void ShootFromIndices(params int[] indices)
    {
        // Only execute if this pattern is currently active/running
        if (!isCurrentlyActivePattern)
        {
            return;
        }

        if (indices == null || indices.Length == 0)
        {
            Debug.LogWarning($"ABP {patternName}: No indices provided to ShootFromIndices!");
            return;
        }

        foreach (int index in indices)
        {
            // Out-of-range entries are warned about and skipped, so the valid indices in the same
            // call still fire.
            if (index >= 0 && index < shootPoints.Length)
            {
                ShootFromIndex(index);
            }
            else
            {
                Debug.LogWarning($"ABP {patternName}: Invalid shoot point index {index}! Valid range: 0-{shootPoints.Length - 1}");
            }
        }
    }

    // ==================== EXISTING LEGACY METHODS ====================

    // Keep existing methods for backward compatibility
    public void ShootFromLeft() => ShootFromName("Left");
    public void ShootFromRight() => ShootFromName("Right");

    // Keep existing auto-route methods for backward compatibility
    public void AutoRouteShootFromLeft() => AutoRouteShootFromName("Left");
    public void AutoRouteShootFromRight() => AutoRouteShootFromName("Right");

    // ==================== CONDITIONAL SHOOT POINT METHODS ====================

    /// <summary>
    /// Shoots from the first shoot point only if this pattern has the given name
    /// </summary>
    public void TriggerIfPattern(string targetPattern)
    {
        // Pattern names compare case-insensitively; a null patternName would throw here rather
        // than return false.
        if (patternName.Equals(targetPattern, System.StringComparison.OrdinalIgnoreCase))
        {
            ShootFromIndex(0);
        }
    }

    /// <summary>
    /// Shoots from the given shoot point index only if this pattern has the given name
    /// </summary>
    public void TriggerIndexIfPattern(string targetPattern, int index)
    {
        if (patternName.Equals(targetPattern, System.StringComparison.OrdinalIgnoreCase))
        {
            ShootFromIndex(index);
        }
    }

    /// <summary>
    /// Shoots from the named shoot point only if this pattern has the given name
    /// </summary>
    public void TriggerNameIfPattern(string targetPattern, string shootPointName)
    {
        if (patternName.Equals(targetPattern, System.StringComparison.OrdinalIgnoreCase))
        {
            ShootFromName(shootPointName);
        }
    }

    /// <summary>
    /// Shoots from all shoot points only if this pattern has the given name
    /// </summary>
    public void TriggerAllIfPattern(string targetPattern)
    {
        if (patternName.Equals(targetPattern, System.StringComparison.OrdinalIgnoreCase))
        {
            ShootFromAll();
        }
    }

    /// <summary>
    /// Shoots from a random shoot point only if this pattern has the given name
    /// </summary>
    public void TriggerRandomIfPattern(string targetPattern)
    {
        if (patternName.Equals(targetPattern, System.StringComparison.OrdinalIgnoreCase))
        {
            ShootFromRandom();
        }
    }

    // ==================== SHOOT POINT METHODS ====================

    private void ShootProjectile(Transform shootPoint, string shootPointName)
    {
        if (shootPoint == null)
        {
            Debug.LogWarning(shootPointName + " shoot point is not assigned!");
            return;
        }

        // Always shoot towards player if player is found
        Vector2 direction;
        Quaternion projectileRotation;

        // With facePlayer on and no player found, nothing is shot, including no bullet pattern.
        if (facePlayer)
        {
            if (playerTransform == null)
            {
                Debug.LogWarning("Player transform not found!");
                return;
            }

            // Calculate direction towards player
            direction = (playerTransform.position - shootPoint.position).normalized;

            // Calculate rotation facing the player
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg + rotationOffset;
            projectileRotation = Quaternion.Euler(0, 0, angle);

            if (enableDebugLogs)
            {
                Debug.Log($"ABP: Shooting from {shootPointName} towards player. Direction: {direction}, Angle: {angle}°");
            }
        }
        else
        {
            // Use default shoot point direction if not facing player
            direction = shootPoint.right;
            projectileRotation = shootPoint.rotation * Quaternion.Euler(0, 0, rotationOffset);

            if (enableDebugLogs)
            {
                Debug.Log($"ABP: Shooting from {shootPointName} in default direction. Direction: {direction}");
            }
        }

        // Check if we should spawn a pattern spawner or regular projectile
        if (bulletPatternPrefab != null)
        {
            // Spawn the BulletPatternSpawner instead of direct projectile
            SpawnBulletPattern(shootPoint.position, direction, shootPointName);
        }
        else
        {
            // Traditional direct projectile shooting
            if (projectilePrefab == null)
            {
                Debug.LogWarning("Neither bullet pattern prefab nor projectile prefab is assigned!");
                return;
            }

            // Instantiate projectile at shoot point with calculated rotation
            GameObject projectile = Instantiate(projectilePrefab, shootPoint.position, projectileRotation);

            // Check if it's a MovingSpawner and configure it
            MovingSpawner movingSpawner = projectile.GetComponent<MovingSpawner>();
            if (movingSpawner != null)
            {
                movingSpawner.SetDirection(direction);
                movingSpawner.SetSpeed(projectileSpeed);

                if (enableDebugLogs)
                {
                    Debug.Log($"ABP: MovingSpawner configured - Direction: {direction}, Speed: {projectileSpeed}");
                }
            }
            else
            {
                // Traditional projectile handling
                HandleRegularProjectile(projectile, direction, shootPointName);
            }

            if (enableDebugLogs)
            {
                Debug.Log($"ABP: Projectile/Spawner shot from {shootPointName} towards player");
            }
        }
    }

    private void SpawnBulletPattern(Vector3 spawnPosition, Vector2 direction, string shootPointName)
    {
        // Instantiate the pattern spawner prefab
        GameObject spawnerObject = Instantiate(bulletPatternPrefab, spawnPosition, Quaternion.identity);

        // Get the BulletPatternSpawner component
        BulletPatternSpawner patternSpawner = spawnerObject.GetComponent<BulletPatternSpawner>();
        if (patternSpawner == null)
        {
            Debug.LogError($"ABP {patternName}: BulletPatternPrefab '{bulletPatternPrefab.name}' does not have a BulletPatternSpawner component!");
            // The instance is removed so a misconfigured prefab does not leave an idle object in
            // the scene.
            Destroy(spawnerObject);
            return;
        }

        // Execute the pattern using ExecutePattern method (handles API setup and playback)
        patternSpawner.ExecutePattern(direction);

        if (enableDebugLogs)
        {
            Debug.Log($"ABP: Spawned bullet pattern from {shootPointName} with direction {direction}");
        }
    }

    private void HandleRegularProjectile(GameObject projectile, Vector2 direction, string shootPointName)
    {
        // Try Rigidbody for physics-based movement
        Rigidbody rb = projectile.GetComponent<Rigidbody>();
        if (rb != null)
        {
            rb.velocity = direction * projectileSpeed;
            if (enableDebugLogs)
            {
                Debug.Log($"ABP: Set Rigidbody velocity for {shootPointName}");
            }
        }

        // Try EnemyProjectile script if it has movement methods
        EnemyProjectile enemyProjectile = projectile.GetComponent<EnemyProjectile>();
        if (enemyProjectile != null)
        {
            // Only use SetDirectionOnly to preserve the rotation we already set
            enemyProjectile.SetDirectionOnly(direction);
            if (enableDebugLogs)
            {
                Debug.Log($"ABP: Set EnemyProjectile direction for {shootPointName} (rotation preserved)");
            }
        }
    }

    // ==================== UTILITY METHODS ====================

    private int GetShootPointIndex(string pointName)
    {
        for (int i = 0; i < shootPointNames.Length; i++)
        {
            // A null entry in shootPointNames throws here, so names set via SetShootPoints or
            // AddShootPoint must not be null.
            if (shootPointNames[i].Equals(pointName, System.StringComparison.OrdinalIgnoreCase))
            {
                return i;
            }
        }
        return -1;
    }

    private void ValidateShootPoints()
    {
        if (shootPoints.Length == 0)
        {
            Debug.LogWarning($"ABP {patternName}: No shoot points configured!");
            return;
        }

        for (int i = 0; i < shootPoints.Length; i++)
        {
            if (shootPoints[i] == null)
            {
                string pointName = i < shootPointNames.Length ? shootPointNames[i] : $"Point{i}";
                Debug.LogError($"ABP {patternName}: Shoot point '{pointName}' (index {i}) is null!");
            }
        }

        if (shootPointNames.Length < shootPoints.Length)
        {
            Debug.LogWarning($"ABP {patternName}: {shootPointNames.Length} names provided for {shootPoints.Length} shoot points. Missing names will use default format.");
        }

        if (enableDebugLogs)
        {
            Debug.Log($"ABP {patternName}: Configured {shootPoints.Length} shoot points:");
        }
    }

    /// <summary>
    /// Set shoot points configuration at runtime
    /// </summary>
    public void SetShootPoints(Transform[] points, string[] names = null)
    {
        // Null arrays become empty, keeping the Length reads elsewhere from throwing.
        shootPoints = points ?? new Transform[0];
        shootPointNames = names ?? new string[0];
        ValidateShootPoints();
    }

    /// <summary>
    /// Add a single shoot point at runtime
    /// </summary>
    public void AddShootPoint(Transform point, string name)
    {
        // Both arrays grow by one, so if names were shorter than points the new name lands at a
        // different index than the new point.
        System.Array.Resize(ref shootPoints, shootPoints.Length + 1);
        System.Array.Resize(ref shootPointNames, shootPointNames.Length + 1);

        shootPoints[shootPoints.Length - 1] = point;
        shootPointNames[shootPointNames.Length - 1] = name;

        if (enableDebugLogs)
        {
            Debug.Log($"ABP {patternName}: Added shoot point '{name}' at index {shootPoints.Length - 1}");
        }
    }

    /// <summary>
    /// Legacy method for backward compatibility - sets Left and Right shoot points
    /// </summary>
    public void SetShootPoints(Transform left, Transform right)
    {
        SetShootPoints(new Transform[] { left, right }, new string[] { "Left", "Right" });
    }

    // ==================== CONFIGURATION METHODS ====================

    /// <summary>
    /// Set animator parameter range at runtime
    /// </summary>
    public void SetAnimatorParameterRange(string baseName, int start, int end)
    {
        // Writing through parameterConfig changes what GetAllParameterNames returns, but the
        // running pattern keeps its cached list until the next start.
        parameterConfig.baseParameterName = baseName;
        parameterConfig.startIndex = start;
        parameterConfig.endIndex = end;
        parameterConfig.configMode = ParameterConfigMode.SequentialRange;
    }

    /// <summary>
    /// Set custom parameter names at runtime
    /// </summary>
    public void SetCustomParameterNames(string[] parameterNames)
    {
        parameterConfig.customParameterNames = parameterNames;
        parameterConfig.configMode = ParameterConfigMode.CustomList;
    }

    /// <summary>
    /// Set trigger configuration at runtime
    /// </summary>
    public void SetTriggerConfiguration(int triggerCount, float interval, float cooldownDelay)
    {
        // A change during a run takes effect at once, since the coroutine reads these fields on
        // each pass.
        totalTriggerCount = triggerCount;
        triggerInterval = interval;
        cooldownDelayAfterLastTrigger = cooldownDelay;
    }

    /// <summary>
    /// Change parameter selection mode at runtime
    /// </summary>
    public void SetSelectionMode(ParameterSelectionMode mode)
    {
        selectionMode = mode;
    }

    /// <summary>
    /// Set projectile configuration at runtime
    /// </summary>
    public void SetProjectileConfiguration(GameObject prefab, float speed)
    {
        projectilePrefab = prefab;
        projectileSpeed = speed;
    }

    /// <summary>
    /// Set pattern spawner prefab at runtime
    /// </summary>
    public void SetBulletPatternPrefab(GameObject patternPrefab)
    {
        bulletPatternPrefab = patternPrefab;

        if (enableDebugLogs)
        {
            Debug.Log($"ABP {patternName}: Bullet pattern prefab set to {(patternPrefab != null ? patternPrefab.name : "null")}");
        }
    }

    /// <summary>
    /// Set direction configuration at runtime
    /// </summary>
    public void SetDirectionConfiguration(bool shouldFacePlayer, float offset = 0f)
    {
        facePlayer = shouldFacePlayer;
        rotationOffset = offset;

        if (enableDebugLogs)
        {
            Debug.Log($"ABP {patternName}: Direction config - Face Player: {facePlayer}, Offset: {offset}°");
        }
    }

    /// <summary>
    /// Debug method to log all current pattern configuration
    /// </summary>
    public void LogPatternConfiguration()
    {
        LogPatternInfo(); // Logs base configuration

        Debug.Log($"Shoot Points ({shootPoints.Length}):");

        string parameterInfo = parameterConfig.configMode == ParameterConfigMode.CustomList ?
            $"Custom Parameters: [{string.Join(", ", parameterConfig.GetAllParameterNames())}]" :
            $"Sequential Range: {parameterConfig.baseParameterName}{parameterConfig.startIndex}-{parameterConfig.endIndex}";

        Debug.Log($"Parameter Config: {parameterInfo}");
        Debug.Log($"Trigger Config - Count: {totalTriggerCount}, Interval: {triggerInterval}s, Cooldown Delay: {cooldownDelayAfterLastTrigger}s");
        Debug.Log($"Selection Mode: {selectionMode}");
        Debug.Log($"Projectile Config - Prefab: {(projectilePrefab != null ? projectilePrefab.name : "None")}, Speed: {projectileSpeed}");
        Debug.Log($"Pattern Spawner Config - Prefab: {(bulletPatternPrefab != null ? bulletPatternPrefab.name : "None")}");
        Debug.Log($"Direction Config - Face Player: {facePlayer}, Rotation Offset: {rotationOffset}°");
    }

    /// <summary>
    /// Test method to trigger left shoot point (for Inspector testing)
    /// </summary>
    public void TestShootLeft()
    {
        ShootFromLeft();
    }

    /// <summary>
    /// Test method to trigger right shoot point (for Inspector testing)
    /// </summary>
    public void TestShootRight()
    {
        ShootFromRight();
    }

    /// <summary>
    /// Test method to force trigger animator parameter (for Inspector testing)
    /// </summary>
    public void TestTriggerParameter()
    {
        Debug.Log("=== Testing Parameter Trigger ===");
        // This reinitializes the parameter order, so a test trigger during a running pattern
        // resets its turn-based position.
        InitializeComponents();
        InitializeParameterSelection();
        TriggerAnimatorParameter();
        Debug.Log("=== End Test ===");
    }

    /// <summary>
    /// Debug method to log all animator parameters
    /// </summary>
    public void LogAnimatorInfo()
    {
        if (bossAnimator == null)
        {
            Debug.LogError("No animator assigned!");
            return;
        }

        Debug.Log($"Animator: {bossAnimator.name}");
        Debug.Log($"Animator Controller: {(bossAnimator.runtimeAnimatorController != null ? bossAnimator.runtimeAnimatorController.name : "None")}");
        Debug.Log($"Parameter Count: {bossAnimator.parameterCount}");

        for (int i = 0; i < bossAnimator.parameterCount; i++)
        {
            var param = bossAnimator.GetParameter(i);
            Debug.Log($"Parameter {i}: {param.name} (Type: {param.type})");
        }
    }
}
