using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Trigger collider that starts the fight when the player enters. Awake forces it to a trigger, so
/// its isTrigger setting in the Inspector is overridden.
/// </summary>
[RequireComponent(typeof(Collider2D))]
public class FixedBossRoom : MonoBehaviour
{
    /// <summary>
    /// Chooses what CompleteBossRoomCleanup does with spawners once every boss in existingEnemies
    /// is gone.
    /// </summary>
    public enum EndBehavior
    {
        ResumeOriginalSpawner,
        ActivateDesignatedSpawner,
        TriggerWinCondition,
        ResumeAllSpawners  // New option to resume all paused spawners
    }

    // Private field to store enemies that shouldn't be destroyed
    private HashSet<GameObject> protectedEnemies;

    [Header("Room Settings")]
    public List<GameObject> existingEnemies; // Enemies already in the scene
    public List<GameObject> objectsToToggle; // Objects to toggle when room completes

    /// <summary>
    /// Starts at the count of non-null entries in existingEnemies and drops by one each time a
    /// tracked enemy is destroyed after the trigger.
    /// </summary>
    private int enemiesRemaining;
    /// <summary>
    /// Parallel to objectsToToggle by index: one entry per slot, with false stored for null slots
    /// so the indices stay lined up.
    /// </summary>
    private List<bool> originalObjectStates;

    [Header("Component Control")]
    [Tooltip("If true, enables ALL components on boss objects when room activates")]
    [SerializeField] private bool enableAllComponents = false;

    [Tooltip("Components to ignore even when enabling all")]
    [SerializeField] private List<string> ignoredComponentTypes = new List<string>();

    [Header("End Behavior")]
    public EndBehavior endBehavior;
    [SerializeField] private BaseEnemySpawner spawnerToResume;
    [SerializeField] private BaseEnemySpawner designatedSpawner;
    /// <summary>
    /// Static, so it is shared by every boss room in the scene.
    /// </summary>
    private static BaseEnemySpawner previousSpawner; // Track previously active spawner

    /// <summary>
    /// Set once and never cleared, so a room can only start a single time. Also gates
    /// OnEnemyDefeated so that destroys before the fight do not count.
    /// </summary>
    private bool hasBeenTriggered = false;
    private CheckpointManager checkpointManager;
    
    // Track spawners controlled by continuous pause monitoring
    private bool isControllingSpawners = false;
    private Coroutine continuousPauseCoroutine;
    /// <summary>
    /// Filled by DisableOtherSpawners. Cleared again when all spawners are resumed.
    /// </summary>
    private HashSet<BaseEnemySpawner> controlledSpawners = new HashSet<BaseEnemySpawner>(); // Track which spawners we're controlling

    [Header("Event Broadcasting")]
    public UnityEvent onBossRoomComplete; // The event to broadcast
    [Tooltip("Optional: Delay before broadcasting the event")]
    [SerializeField] private float eventDelay = 0f; // Optional delay for animations
    
    [Header("Hints")]
    [SerializeField] private string startHintID;
    [SerializeField] private string endHintID;
    
    // Event completion tracking
    private bool isWaitingForEventCompletion = false;
    /// <summary>
    /// Set by SignalEventCompletion. HandleEventSequence waits on it every frame and has no
    /// timeout, so a listener that never signals keeps the game paused.
    /// </summary>
    private bool eventCompletionSignaled = false;
    
    public bool HasBeenTriggered => hasBeenTriggered;

    // Track enemies with a nested class
    public class EnemyTracker : MonoBehaviour
    {
        public FixedBossRoom bossRoom;

        /// <summary>
        /// Also runs on scene unload and on the room's own teardown. The hasBeenTriggered check
        /// keeps those from counting before the fight starts.
        /// </summary>
        private void OnDestroy()
        {
            if (bossRoom != null && bossRoom.hasBeenTriggered)
            {
                bossRoom.OnEnemyDefeated();
            }
        }
    }

    #region Unity Methods
    /// <summary>
    /// The protected set is built here, before Start, so it holds the bosses and all of their
    /// descendants before any enemy cleanup runs.
    /// </summary>
    private void Awake()
    {
        // Fix the trigger by explicitly setting it in code
        Collider2D collider = GetComponent<Collider2D>();
        if (collider != null)
        {
            // Set this collider to be a trigger to prevent physics interactions
            collider.isTrigger = true;
        }
        else
        {
            Debug.LogError("FixedBossRoom requires a Collider2D component! 😱");
        }

        // Initialize the protected enemies list
        InitializeProtectedEnemiesList();
    }

    bool isRoomActive = false;
    bool finishStarted = false;
    /// <summary>
    /// Runs every frame: it finishes the room by polling, and it keeps pre-placed bosses frozen
    /// until the trigger.
    /// </summary>
    void Update()
    {
        // Watchdog: if the room is active and we were counting down, detect when the
        // last enemy has physically left the scene even if event delivery was missed.
        if (hasBeenTriggered && isRoomActive && !finishStarted && enemiesRemaining > 0)
        {
            // Unity's overloaded null check treats destroyed objects as null, so this counts only
            // bosses that still exist.
            int aliveCount = 0;
            if (existingEnemies != null)
            {
                foreach (var e in existingEnemies)
                {
                    if (e != null) aliveCount++;
                }
            }

            // Backup path in case OnEnemyDefeated calls were missed. finishStarted guarantees
            // FinishRoomAndSwitchBack starts only once between this path and the tracker path.
            if (aliveCount == 0)
            {
                finishStarted = true;
                enemiesRemaining = 0;
                StartCoroutine(FinishRoomAndSwitchBack());
            }
        }

        // Keep enemies frozen until the boss room is triggered
        if (!hasBeenTriggered)
        {
            // Movement and boss controllers are turned off again every frame, so scripts that
            // re-enable themselves cannot move the bosses before the fight.
            foreach (var enemy in existingEnemies)
            {
                if (enemy != null)
                {
                    // Disable EnemyMovement component
                    var movement = enemy.GetComponentsInChildren<EnemyMovement>();
                    foreach (var comp in movement)
                    {
                        if (comp.enabled)
                        {
                            comp.enabled = false;
                        }
                    }

                    // Disable BossController component
                    var bossController = enemy.GetComponentsInChildren<BossController>();
                    foreach (var comp in bossController)
                    {
                        if (comp.enabled)
                        {
                            comp.enabled = false;
                        }
                    }
                }
            }
        }
    }

    private void Start()
    {
        checkpointManager = CheckpointManager.Instance;
        if (checkpointManager == null)
        {
            Debug.LogError("CheckpointManager not found in the scene! 😱");
        }

        // Example: with 3 entries, one of them null, the count ends at 2 after the loop below.
        enemiesRemaining = existingEnemies.Count;

        // Add EnemyTracker to each existing enemy
        foreach (GameObject enemy in existingEnemies)
        {
            if (enemy != null)
            {
                // Every non-null boss gets a tracker. Its OnDestroy feeds OnEnemyDefeated.
                EnemyTracker tracker = enemy.AddComponent<EnemyTracker>();
                tracker.bossRoom = this;
            }
            else
            {
                Debug.LogWarning("Null enemy reference in FixedBossRoom! ⚠\uFE0F");
                enemiesRemaining--;
            }
        }

        // Colliders, movement and boss controllers start disabled, so dormant bosses are neither
        // hit nor moving.
        SetEnemyComponentsState(false);
    }
    #endregion

    #region Trigger Handling
    /// <summary>
    /// OnTriggerEnter2D does not fire if the player was already overlapping when this component was
    /// enabled, so the overlap is checked by hand here.
    /// </summary>
    private void OnEnable()
    {
        // Check if player is already in the dangerzone when this object is enabled
        // This handles cases where the boss room becomes active after the player has already entered
        if (!hasBeenTriggered && IsPlayerInsideTrigger())
        {
            hasBeenTriggered = true;
            StartBossRoom();
        }
    }
    
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player") && !hasBeenTriggered)
        {
            hasBeenTriggered = true;
            StartBossRoom();
        }
    }
    
    /// <summary>
    /// True only if an enabled collider on an active Player-tagged object, or on one of its
    /// children, is currently touching this trigger.
    /// </summary>
    private bool IsPlayerInsideTrigger()
    {
        Collider2D triggerCollider = GetComponent<Collider2D>();
        if (triggerCollider == null)
        {
            return false;
        }
        
        // Find any enabled player colliders currently touching our trigger
        foreach (GameObject playerObj in GameObject.FindGameObjectsWithTag("Player"))
        {
            if (playerObj == null || !playerObj.activeInHierarchy)
            {
                continue;
            }
            
            // Check all Collider2D components that might be on the player
            Collider2D[] playerColliders = playerObj.GetComponentsInChildren<Collider2D>(true);
            foreach (Collider2D playerCollider in playerColliders)
            {
                if (playerCollider != null && playerCollider.enabled && triggerCollider.IsTouching(playerCollider))
                {
                    return true;
                }
            }
        }
        
        return false;
    }
    #endregion

    #region Room Logic
    /// <summary>
    /// Order matters: original states are captured before EnableBlockingObjects changes them, and
    /// spawners are paused before stray enemies are cleared so fewer new ones appear.
    /// </summary>
    private void StartBossRoom()
    {
        if (!string.IsNullOrEmpty(startHintID) && HintSystem.Instance != null) // Check for null/empty
        {
            HintSystem.Instance.ShowHint(startHintID);
        }

        Debug.Log("Boss room activated! 🏰");
        isRoomActive = true;
        // Reset so the finish guards can fire for this run.
        finishStarted = false;

        // Store original states of objects to toggle
        StoreOriginalObjectStates();

        // Enable enemy components
        SetEnemyComponentsState(true);

        // Enable objects that should block access to the boss room
        EnableBlockingObjects();

        // Disable all other spawners and remember the active one
        DisableOtherSpawners();

        // Destroy all existing enemies that aren't part of the boss room fight
        StartCoroutine(DestroyNonBossRoomEnemies());

        // Enable enemy movements
        EnableEnemyMovements();

        // Enable EnemyStats and apply time scaling
        EnableAndScaleEnemyStats();

        // Pause checkpoints
        if (checkpointManager != null)
        {
            checkpointManager.PauseCheckpoint();
            Debug.Log("Checkpoints paused ⏸\uFE0F");
        }
    }

    private void InitializeProtectedEnemiesList()
    {
        // Initialize the HashSet
        protectedEnemies = new HashSet<GameObject>();

        // Add all explicitly defined enemies
        foreach (GameObject enemy in existingEnemies)
        {
            if (enemy != null)
            {
                protectedEnemies.Add(enemy);
                // Also add all child objects
                AddChildrenRecursively(enemy);
            }
        }
    }

    /// <summary>
    /// GetComponentsInChildren includes inactive children and the root. The root is skipped because
    /// the caller has already added it.
    /// </summary>
    private void AddChildrenRecursively(GameObject parent)
    {
        // Get parent transforms and add all children recursively
        Transform[] childTransforms = parent.GetComponentsInChildren<Transform>(true);
        foreach (Transform childTransform in childTransforms)
        {
            // Skip the parent object itself (already added)
            if (childTransform.gameObject != parent)
            {
                protectedEnemies.Add(childTransform.gameObject);
            }
        }
    }

    /// <summary>
    /// Runs one frame after activation, so enemies spawned during that same frame are caught too.
    /// </summary>
    private IEnumerator DestroyNonBossRoomEnemies()
    {
        // Wait one frame to ensure this happens after the boss room has activated
        yield return null;

        // Find all existing enemies by tag - using both tags for completeness
        string[] enemyTags = { "AirEnemy", "GroundEnemy" };

        foreach (string enemyTag in enemyTags)
        {
            GameObject[] enemies = GameObject.FindGameObjectsWithTag(enemyTag);
            int destroyCount = 0;

            // An enemy is spared if it is listed in existingEnemies, carries BossRoomProtected,
            // has an ancestor with protectChildren set, or was a boss descendant when Awake ran.
            foreach (GameObject enemy in enemies)
            {
                // DEBUG: Log info about each enemy we're checking
                Debug.Log($"Checking enemy: {enemy.name}");
                Debug.Log($"Is in protectedEnemies: {protectedEnemies.Contains(enemy)}");
                Debug.Log($"Is Protected by component: {IsProtected(enemy)}");
                Debug.Log($"Is in existingEnemies: {existingEnemies.Contains(enemy)}");

                // Check both the explicit references and the BossRoomProtected component
                if (existingEnemies.Contains(enemy))
                {
                    Debug.Log($"🛡\uFE0F Protected existing enemy: {enemy.name}");
                    continue; // Skip this enemy
                }

                if (IsProtected(enemy))
                {
                    Debug.Log($"🛡\uFE0F Protected object: {enemy.name}");
                    continue; // Skip this enemy
                }

                // Skip enemies that are part of the boss room fight
                if (protectedEnemies.Contains(enemy))
                {
                    continue;
                }

                // If we reach here, this enemy should be destroyed
                // Destroy the enemy
                Debug.Log($"⚔\uFE0F Destroying unprotected enemy: {enemy.name}");
                DespawnVFXManager.SpawnVFX(enemy);
                Destroy(enemy);
                destroyCount++;
            }
            Debug.Log($"🗑\uFE0F Destroyed {destroyCount} {enemyTag}s that were not part of the boss room");
        }
    }

    // Helper method to check if an object is protected
    private bool IsProtected(GameObject obj)
    {
        // Check if the object itself has the BossRoomProtected component
        if (obj.GetComponent<BossRoomProtected>() != null)
        {
            return true;
        }

        // Check if the object's parent has a component that protects its children
        Transform parent = obj.transform.parent;
        while (parent != null)
        {
            BossRoomProtected protection = parent.GetComponent<BossRoomProtected>();
            if (protection != null && protection.protectChildren)
            {
                return true;
            }
            parent = parent.parent;
        }

        return false;
    }

    // Enhanced method to enable EnemyStats with time scaling
    private void EnableAndScaleEnemyStats()
    {
        // Force reference check each time to make sure we're using the current instance
        if (TimeEnemyScaler.Instance == null)
        {
            Debug.LogError("TimeEnemyScaler instance not found! Enemies will not be scaled 🚫");
            return;
        }

        // Only the first EnemyStats found, on the root or else in a child, is enabled and scaled.
        foreach (GameObject enemy in existingEnemies)
        {
            if (enemy != null)
            {
                // Try in the parent first
                EnemyStats stats = enemy.GetComponent<EnemyStats>();

                // If not found, try in children
                if (stats == null)
                {
                    stats = enemy.GetComponentInChildren<EnemyStats>();
                }

                if (stats != null)
                {
                    // Enable the EnemyStats component
                    stats.enabled = true;

                    // Verify enemyData reference exists
                    if (stats.enemyData != null)
                    {
                        // Apply time-based scaling using the singleton instance
                        TimeEnemyScaler.Instance.ApplyScaling(stats);
                        Debug.Log($"🎯 Scaled enemy: {enemy.name} with time-based scaling. New Health: {stats.maxHealth}, Damage: {stats.currentDamage}");
                    }
                    else
                    {
                        Debug.LogError($"❌ Enemy {enemy.name} doesn't have enemyData assigned!");
                    }
                }
                else
                {
                    Debug.LogWarning($"No EnemyStats component found on {enemy.name} or its children ⚠\uFE0F");
                }
            }
        }
    }

    // New method to enable EnemyMovement components
    private void EnableEnemyMovements()
    {
        foreach (GameObject enemy in existingEnemies)
        {
            if (enemy != null)
            {
                // First check if it's on the parent
                EnemyMovement movement = enemy.GetComponent<EnemyMovement>();
                if (movement != null)
                {
                    movement.enabled = true;
                    Debug.Log($"Enabled movement for enemy: {enemy.name} 🏃");
                }
                else
                {
                    // If not on parent, check children
                    movement = enemy.GetComponentInChildren<EnemyMovement>();
                    if (movement != null)
                    {
                        movement.enabled = true;
                        Debug.Log($"Enabled movement for enemy (child component): {enemy.name} 🏃");
                    }
                    else
                    {
                        Debug.LogWarning($"No EnemyMovement component found on {enemy.name} or its children ⚠\uFE0F");
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Public, so a call from outside also counts as a kill. The count can go below zero. The &lt;=
    /// 0 test together with finishStarted still starts the finish only once.
    /// </summary>
    public void OnEnemyDefeated()
    {
        if (!hasBeenTriggered)
        {
            return;
        }

        enemiesRemaining--;
        if (enemiesRemaining <= 0 && !finishStarted)
        {
            finishStarted = true;
            StartCoroutine(FinishRoomAndSwitchBack());
        }
    }

    /// <summary>
    /// The spawner monitor is stopped before cleanup so it cannot re-pause spawners that the end
    /// behavior is about to resume.
    /// </summary>
    private IEnumerator FinishRoomAndSwitchBack()
    {
        // Brief delay to let death effects/animations complete
        yield return new WaitForSeconds(1f);
        
        // Stop continuous pause monitoring first
        Debug.Log("🛑 Stopping continuous pause monitoring");
        StopContinuousPauseMonitoring();

        // Disable enemy components
        SetEnemyComponentsState(false);

        Debug.Log("🔄 Restoring objects before event sequence");
        RestoreOriginalObjectStates();

        // Confirm the toggled objects have actually settled into their target state
        // before handing off to the completion event.
        float confirmStart = Time.time;
        // Waits up to ToggleConfirmTimeout seconds, for example 2, for the toggled objects to
        // reach their stored state, then carries on either way.
        while (!AreToggleObjectsInTargetState() && Time.time - confirmStart < ToggleConfirmTimeout)
        {
            yield return null;
        }
        if (!AreToggleObjectsInTargetState())
        {
            Debug.LogWarning("⚠\uFE0F FixedBossRoom: toggle confirmation timed out; proceeding anyway.");
        }

        Debug.Log("🧹 Completing boss room cleanup before event sequence");
        CompleteBossRoomCleanup();

        // Check if we have a special event sequence
        if (onBossRoomComplete != null && onBossRoomComplete.GetPersistentEventCount() > 0)
        {
            Debug.Log("🎭 Boss room has UnityEvent listeners, starting special sequence");
            yield return StartCoroutine(HandleEventSequence());
        }
        else
        {
            Debug.Log("🎭 No UnityEvent listeners, cleanup already completed");
        }

        isRoomActive = false;
        // Disabling this component stops Update, and with it the per-frame freezing.
        this.enabled = false;
    }

    // Confirms every toggled gameobject is currently in the "post-boss" state that was
    // captured by StoreOriginalObjectStates.
    private bool AreToggleObjectsInTargetState()
    {
        if (originalObjectStates == null || objectsToToggle == null || originalObjectStates.Count != objectsToToggle.Count)
        {
            return true; // nothing to verify
        }

        for (int i = 0; i < objectsToToggle.Count; i++)
        {
            if (objectsToToggle[i] == null) continue;
            bool target = i < originalObjectStates.Count ? originalObjectStates[i] : false;
            if (objectsToToggle[i].activeInHierarchy != target)
            {
                return false;
            }
        }
        return true;
    }

    private const float ToggleConfirmTimeout = 2f;

    /// <summary>
    /// The game stays in non-freeze pause from before the delay until SignalEventCompletion is
    /// called.
    /// </summary>
    private IEnumerator HandleEventSequence()
    {
        Debug.Log("⏸\uFE0F Initiating NonFreezePause");
        
        // Pause the game in non-freeze mode for event sequences
        Suspend.instance.NonFreezePause();
        
        // Set up event completion tracking
        isWaitingForEventCompletion = true;
        eventCompletionSignaled = false;

        Debug.Log("🎬 Invoking boss room completion event");

        // Start the event after a delay if needed
        if (eventDelay > 0)
        {
            yield return new WaitForSeconds(eventDelay);
        }
        // With a positive eventDelay, the listeners run that many seconds after the pause begins.
        onBossRoomComplete?.Invoke();

        // Wait for event completion signal
        Debug.Log("⏳ Waiting for event completion signal");
        while (!eventCompletionSignaled)
        {
            yield return null; // Wait until the event signals completion
        }
        
        Debug.Log("▶\uFE0F Resuming from pause");
        
        // Resume from non-freeze pause
        Suspend.instance.ResumeFromPause();

        Debug.Log("🔚 Boss room sequence completed");
        
        // Stop continuous pause monitoring since boss room sequence is complete
        StopContinuousPauseMonitoring();
    }

    // External script calls this to signal the event is complete
    public void SignalEventCompletion()
    {
        Debug.Log("📢 Event completion signaled");
        eventCompletionSignaled = true;
    }

    /// <summary>
    /// The enable-all path is used only when turning components on. Turning them off always goes
    /// through the specific component types.
    /// </summary>
    private void SetEnemyComponentsState(bool state)
    {
        foreach (GameObject enemy in existingEnemies)
        {
            if (enemy == null) continue;

            // Option to enable all components
            if (enableAllComponents && state)
            {
                EnableAllComponents(enemy);
            }
            else
            {
                HandleSpecificComponents(enemy, state);
            }
        }
    }

    /// <summary>
    /// Goes through every component on the root and its children, inactive ones included, that
    /// exposes an "enabled" property. ignoredComponentTypes matches the short type name only.
    /// </summary>
    private void EnableAllComponents(GameObject enemy)
    {
        // Get ALL components including from children
        var allComponents = enemy.GetComponentsInChildren<Component>(true);

        foreach (var comp in allComponents)
        {
            // Skip non-enableable components and ignored types
            if (comp is Transform || ShouldIgnoreComponent(comp)) continue;

            // Try to enable any component with an enabled property
            try
            {
                var enabledProperty = comp.GetType().GetProperty("enabled");
                if (enabledProperty != null)
                {
                    enabledProperty.SetValue(comp, true);
                    Debug.Log($"🔓 Enabled component {comp.GetType().Name} on {enemy.name}");
                }
            }
            catch (System.Exception e)
            {
                // Skip any components that can't be enabled via reflection
                Debug.LogWarning($"⚠\uFE0F Couldn't enable component {comp.GetType().Name}: {e.Message}");
            }
        }
    }

    /// <summary>
    /// Matches on the exact type name, without a namespace.
    /// </summary>
    private bool ShouldIgnoreComponent(Component component)
    {
        string typeName = component.GetType().Name;
        return ignoredComponentTypes.Contains(typeName);
    }

    private void HandleSpecificComponents(GameObject enemy, bool state)
    {
        // Toggle EnemyMovement (could be on parent or child)
        var movements = enemy.GetComponentsInChildren<EnemyMovement>();
        foreach (var movement in movements)
        {
            movement.enabled = state;
        }

        // Toggle colliders
        Collider2D[] colliders = enemy.GetComponentsInChildren<Collider2D>();
        foreach (Collider2D collider in colliders)
        {
            collider.enabled = state;
            Debug.Log($"🎭 Collider for {enemy.name}: {(state ? "enabled" : "disabled")}");
        }

        // Toggle BossController
        BossController[] bossControllers = enemy.GetComponentsInChildren<BossController>();
        foreach (BossController controller in bossControllers)
        {
            controller.enabled = state;
            Debug.Log($"🎭 Boss Controller for {enemy.name}: {(state ? "enabled" : "disabled")}");
        }
    }

    private void DisableAndSwitchBack()
    {
        this.enabled = false;
        SetEnemyComponentsState(false);
        
        // Stop continuous pause monitoring
        StopContinuousPauseMonitoring();
    }

    /// <summary>
    /// Stops the continuous pause monitoring coroutine.
    /// </summary>
    private void StopContinuousPauseMonitoring()
    {
        isControllingSpawners = false;
        if (continuousPauseCoroutine != null)
        {
            StopCoroutine(continuousPauseCoroutine);
            continuousPauseCoroutine = null;
        }
    }

    /// <summary>
    /// Only ResumeOriginalSpawner also sets the spawner's enabled flag. The designated spawner is
    /// only resumed.
    /// </summary>
    private void CompleteBossRoomCleanup()
    {
        // Add win hint support
        if (!string.IsNullOrEmpty(endHintID) && HintSystem.Instance != null)
            HintSystem.Instance.ShowHint(endHintID);
        
        // Handle spawners based on configured behavior
        switch (endBehavior)
        {
            case EndBehavior.ResumeOriginalSpawner:
                if (spawnerToResume != null)
                {
                    spawnerToResume.enabled = true;
                    spawnerToResume.ResumeSpawning();
                    Debug.Log($"✅ Resumed spawner: {spawnerToResume.name}");
                }
                else
                {
                    Debug.LogError("❌ No spawner assigned to resume!");
                }
                break;

            case EndBehavior.ActivateDesignatedSpawner:
                if (designatedSpawner != null)
                {
                    designatedSpawner.ResumeSpawning();
                    Debug.Log($"🎯 Activated designated spawner");
                }
                break;

            case EndBehavior.TriggerWinCondition:
                // There is no null check on WinCondition.Instance here.
                WinCondition.Instance.TriggerWin();
                Debug.Log("🏆 Triggered win condition");
                break;

            case EndBehavior.ResumeAllSpawners:
                ResumeAllSpawners();
                Debug.Log("🔄 Resumed all spawners");
                break;
        }

        // Resume checkpoints immediately regardless of event
        if (checkpointManager != null)
        {
            checkpointManager.ResumeCheckpoint();
            Debug.Log("✅ Checkpoints resumed");
        }
    }

    private IEnumerator InvokeEventWithDelay()
    {
        yield return new WaitForSeconds(eventDelay);
        onBossRoomComplete?.Invoke();
        Debug.Log("📢 Boss Room Complete Event Broadcast (Delayed)");
    }
    #endregion

    #region Helper Methods
    private void StoreOriginalObjectStates()
    {
        // Rebuilt on every start, so the captured state is taken just before the blocking objects
        // are enabled.
        originalObjectStates = new List<bool>();
        Debug.Log($"📦 Storing original states for {objectsToToggle.Count} objects");

        foreach (GameObject obj in objectsToToggle)
        {
            if (obj != null)
            {
                bool currentState = obj.activeInHierarchy;
                originalObjectStates.Add(currentState);
                Debug.Log($"📦 Stored state for {obj.name}: {currentState}");
            }
            else
            {
                originalObjectStates.Add(false);
                Debug.LogWarning("⚠\uFE0F Null object in objectsToToggle list!");
            }
        }
    }

    private void EnableBlockingObjects()
    {
        // Enable all objects in the list to make them visible/functional
        Debug.Log($"🔒 Enabling {objectsToToggle.Count} blocking objects");

        for (int i = 0; i < objectsToToggle.Count; i++)
        {
            if (objectsToToggle[i] != null)
            {
                objectsToToggle[i].SetActive(true);
                Debug.Log($"🔒 Enabled blocking object: {objectsToToggle[i].name}");
            }
        }
    }

    /// <summary>
    /// A stored state whose index has no object is dropped. An object with no stored state is
    /// disabled.
    /// </summary>
    private void RestoreOriginalObjectStates()
    {
        // Check if we have the state data
        if (originalObjectStates == null || originalObjectStates.Count == 0)
        {
            Debug.LogWarning("⚠\uFE0F originalObjectStates is null or empty! Cannot restore object states.");
            return;
        }

        // Check if objectsToToggle is populated
        if (objectsToToggle == null || objectsToToggle.Count == 0)
        {
            Debug.LogWarning("⚠\uFE0F objectsToToggle is null or empty! Nothing to restore.");
            return;
        }

        Debug.Log($"🔄 Restoring {objectsToToggle.Count} objects to cached states (stored {originalObjectStates.Count} states)");

        for (int i = 0; i < objectsToToggle.Count; i++)
        {
            if (objectsToToggle[i] != null)
            {
                // Check if we have a stored state for this index
                if (i < originalObjectStates.Count)
                {
                    bool targetState = originalObjectStates[i];
                    bool currentState = objectsToToggle[i].activeInHierarchy;

                    if (currentState != targetState)
                    {
                        objectsToToggle[i].SetActive(targetState);
                        Debug.Log($"🔄 Restored object {objectsToToggle[i].name} from {currentState} to {targetState}");
                    }
                    else
                    {
                        Debug.Log($"ℹ\uFE0F Object {objectsToToggle[i].name} already in target state: {targetState}");
                    }
                }
                else
                {
                    // An object added to the list after the states were stored gets no stored
                    // state.
                    Debug.LogWarning($"⚠\uFE0F No stored state for object at index {i}: {objectsToToggle[i].name}. Disabling it.");
                    objectsToToggle[i].SetActive(false);
                }
            }
        }
    }

    private void ToggleObjects()
    {
        foreach (GameObject obj in objectsToToggle)
        {
            if (obj != null)
            {
                // activeInHierarchy also reflects the parents' state, so an object whose parent is
                // inactive is set active.
                obj.SetActive(!obj.activeInHierarchy);
            }
        }
    }

    /// <summary>
    /// Replacement for disable other spawners
    /// </summary>
    private void DisableOtherSpawners()
    {
        // Find ALL spawners
        BaseEnemySpawner[] allSpawners = FindObjectsOfType<BaseEnemySpawner>();
        controlledSpawners.Clear();

        // Disable ALL spawners including the boss room spawner
        foreach (var spawner in allSpawners)
        {
            spawner.PauseSpawning();
            controlledSpawners.Add(spawner);
            Debug.Log($"⏸\uFE0F Disabled spawner: {spawner.name}");
        }

        // Start continuous monitoring to prevent external systems from re-enabling spawners
        isControllingSpawners = true;
        if (continuousPauseCoroutine != null)
        {
            StopCoroutine(continuousPauseCoroutine);
        }
        continuousPauseCoroutine = StartCoroutine(ContinuousPauseMonitoring());
    }

    /// <summary>
    /// Resumes all paused spawners.
    /// </summary>
    private void ResumeAllSpawners()
    {
        // Stop continuous pause monitoring first
        isControllingSpawners = false;
        if (continuousPauseCoroutine != null)
        {
            StopCoroutine(continuousPauseCoroutine);
            continuousPauseCoroutine = null;
        }

        // Find all spawners in the scene
        var allSpawners = FindObjectsOfType<BaseEnemySpawner>();
        Debug.Log($"🔄 ResumeAllSpawners: Found {allSpawners.Length} spawners to resume");
        
        // Resume all of them (including the boss room itself)
        foreach (var spawner in allSpawners)
        {
            Debug.Log($"🔄 About to resume spawner: {spawner.name} | isPaused: {spawner.IsPaused}, isSpawning: {spawner.IsSpawning}");
            spawner.ResumeSpawning();
            Debug.Log($"🔄 After resuming spawner: {spawner.name} | isPaused: {spawner.IsPaused}, isSpawning: {spawner.IsSpawning}");
        }
        
        controlledSpawners.Clear();
    }
    
    /// <summary>
    /// Continuously monitors controlled spawners and keeps them paused if they get re-enabled by external systems.
    /// </summary>
    private IEnumerator ContinuousPauseMonitoring()
    {
        Debug.Log("🔄 Started continuous pause monitoring for boss room");
        
        // Also ends when StopContinuousPauseMonitoring clears isControllingSpawners. A re-resumed
        // spawner may run for up to 0.5 seconds before it is caught.
        while (isControllingSpawners && hasBeenTriggered)
        {
            // Check all spawners we're controlling
            foreach (var spawner in controlledSpawners)
            {
                if (spawner != null && spawner.IsSpawning && !spawner.IsPaused)
                {
                    Debug.Log($"🔄 Re-pausing spawner that was resumed externally: {spawner.name}");
                    spawner.PauseSpawning();
                }
            }
            
            // Check frequently to catch external resumes quickly
            yield return new WaitForSeconds(0.5f);
        }
        
        Debug.Log("🔄 Stopped continuous pause monitoring for boss room");
    }
    #endregion
}
