/*
 * Runs a two-stage boss attack that ends in a burst of three spawned slash prefabs. OnPatternStart
 * resolves missing components, stores the rotation from the spawn point toward the object tagged
 * "Player", turns the boss and fires the first animator trigger. ExecutePatternCoroutine waits,
 * refreshes facing, fires the second trigger and starts SpawnTripleSlashCoroutine as a separate
 * coroutine, then waits out the pattern's end delay. The spawn coroutine waits again and
 * instantiates three prefabs: the first along the stored rotation, the other two turned by a
 * random angle around Z. OnPatternEnd and OnPatternInterrupt stop the slashes through the shared
 * spawnCoroutine handle, and the aim is captured once per run, so every slash targets where the
 * player was at the start.
 */
using UnityEngine;
using System.Collections;

public class ABPTripleSlash : AdvancedBossPattern
{
    [Header("Animator Configuration")]
    [SerializeField] private Animator bossAnimator;
    
    [SerializeField] 
    [Tooltip("Animator trigger parameter name to call at the start of the pattern")]
    private string firstTriggerParameter = "TripleSlashStart";
    
    [SerializeField] 
    [Tooltip("Animator trigger parameter name to call after the first trigger delay")]
    private string secondTriggerParameter = "TripleSlashAttack";

    [Header("Components")]
    [SerializeField] private FaceDirectionChecker faceDirectionChecker;

    [Header("Timing Configuration")]
    [SerializeField] [Tooltip("Time to wait after first trigger before calling second trigger")]
    private float timeBetweenTriggers = 1f;
    
    [SerializeField] [Tooltip("Time to wait after second trigger before spawning prefabs")]
    private float spawnDelayAfterSecondTrigger = 0.5f;
    
    [SerializeField] [Tooltip("Time after second trigger before pattern ends")]
    private float patternEndDelayAfterSecondTrigger = 3f;

    [Header("Spawn Configuration")]
    [SerializeField] [Tooltip("Prefab to spawn (will spawn 3 of these)")]
    private GameObject spawnPrefab;
    
    [SerializeField] [Tooltip("Spawn point transform where prefabs will be instantiated")]
    private Transform spawnPoint;
    
    [Header("Triple Slash Settings")]
    [SerializeField] [Tooltip("Time delay between each slash")]
    private float delayBetweenSlashes = 0.2f;
    
    [SerializeField] [Tooltip("Deviation angle in degrees for the second and third slashes")]
    private float deviationAngle = 10f;

    private bool isCurrentlyActivePattern = false;
    /// <summary>
    /// Handle shared by the spawn coroutine, which clears it when done, and by OnPatternEnd and
    /// OnPatternInterrupt, which stop it if it is still set.
    /// </summary>
    private Coroutine spawnCoroutine;
    private float secondTriggerTime;
    private Transform playerTransform;
    
    // Direction tracking for consistent facing
    private Vector3 directionToPlayer;
    /// <summary>
    /// Holds identity until a player is found; it is reset at every pattern start, so a run without
    /// a player does not reuse the previous run's aim.
    /// </summary>
    private Quaternion storedRotation; // Store exact rotation to player for all slashes
    
    protected override void OnPatternStart()
    {
        // Runs first so the animator and FaceDirectionChecker are resolved before
        // UpdateFacingDirection and TriggerFirstAnimation use them.
        InitializeComponents();
        isCurrentlyActivePattern = true;
        // Clearing the aim here means that if no player is found, AcquireDirectionToPlayer returns
        // early and the slashes use identity rather than the last run's rotation.
        secondTriggerTime = 0f;
        directionToPlayer = Vector3.zero;
        storedRotation = Quaternion.identity;
        
        // Acquire direction to player and store rotation BEFORE triggering animation
        AcquireDirectionToPlayer();
        // The aim has already been taken from the spawn point's position, so any movement of that
        // point caused by turning does not change it.
        UpdateFacingDirection();
        
        // Trigger first animation
        TriggerFirstAnimation();
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPTripleSlash '{patternName}' started");
        }
    }
    
    protected override void OnPatternEnd()
    {
        isCurrentlyActivePattern = false;
        
        // Stop the spawn coroutine if it's running
        if (spawnCoroutine != null)
        {
            // Stopping the handle prevents slashes from spawning after the pattern has ended;
            // nulling it keeps later calls from stopping a finished coroutine.
            StopCoroutine(spawnCoroutine);
            spawnCoroutine = null;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPTripleSlash '{patternName}' ended");
        }
    }
    
    protected override void OnPatternInterrupt()
    {
        // Same cleanup as OnPatternEnd, so an interrupt during the spawn delay or between slashes
        // cancels the remaining spawns.
        isCurrentlyActivePattern = false;
        
        // Stop the spawn coroutine if it's running
        if (spawnCoroutine != null)
        {
            StopCoroutine(spawnCoroutine);
            spawnCoroutine = null;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPTripleSlash '{patternName}' interrupted");
        }
    }
    
    /// <summary>
    /// Timing with the defaults, measured from the first trigger: second trigger at 1s, slashes at
    /// 1.5s, 1.7s and 1.9s, end of this coroutine at 4s. The stored aim from OnPatternStart is what
    /// the slashes use, so that hook must have run before this coroutine.
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Wait for the configured time between triggers
        yield return new WaitForSeconds(timeBetweenTriggers);
        
        // Update facing direction before second trigger
        UpdateFacingDirection();
        
        // Trigger second animation
        TriggerSecondAnimation();
        secondTriggerTime = Time.time;
        
        // Start the spawn coroutine that will handle the spawn delay and triple slash
        // This allows the pattern to continue in parallel and end after the configured delay
        spawnCoroutine = StartCoroutine(SpawnTripleSlashCoroutine());
        
        // Wait for the configured delay after second trigger before pattern ends
        yield return new WaitForSeconds(patternEndDelayAfterSecondTrigger);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPTripleSlash '{patternName}' completed");
        }
    }
    
    private IEnumerator SpawnTripleSlashCoroutine()
    {
        // Wait for the configured delay after second trigger before spawning
        if (spawnDelayAfterSecondTrigger > 0f)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"ABPTripleSlash '{patternName}': Waiting {spawnDelayAfterSecondTrigger}s before spawning prefabs...");
            }
            yield return new WaitForSeconds(spawnDelayAfterSecondTrigger);
        }
        
        // Spawn 3 prefabs with delay and deviation
        yield return PerformTripleSlash();
        
        // Cleared after the last slash so End and Interrupt skip StopCoroutine on a coroutine that
        // has already finished.
        spawnCoroutine = null;
    }
    
    private IEnumerator PerformTripleSlash()
    {
        // Get spawn position
        Vector3 spawnPosition = spawnPoint != null ? spawnPoint.position : transform.position;
        
        // Spawn 3 prefabs aimed at the initial player direction
        for (int i = 0; i < 3; i++)
        {
            // The first slash uses the stored rotation unchanged.
            if (i == 0)
            {
                // First slash - spawn directly facing the player
                Instantiate(spawnPrefab, spawnPosition, storedRotation);
                if (enableDebugLogs)
                {
                    Debug.Log($"ABPTripleSlash '{patternName}': Spawned first slash at {spawnPosition} pointing at player (direction: {directionToPlayer})");
                }
            }
            else
            {
                // Second and third slashes - add random deviation angle to make each slightly different
                float randomDeviation = Random.Range(-deviationAngle, deviationAngle);
                Quaternion deviationRotation = Quaternion.Euler(0f, 0f, randomDeviation);
                // The deviation is applied on the right, in the slash's local frame. Because the
                // stored rotation keeps forward on world Z, this turns the aim within the XY
                // plane. For example, with the aim pointing straight right, +10 tilts it 10
                // degrees above right.
                Quaternion spawnRotation = storedRotation * deviationRotation;
                
                Instantiate(spawnPrefab, spawnPosition, spawnRotation);
                if (enableDebugLogs)
                {
                    Debug.Log($"ABPTripleSlash '{patternName}': Spawned slash {i + 1} at {spawnPosition} with deviation {randomDeviation:F2}°");
                }
            }
            
            // Wait before next spawn (except for the last one)
            if (i < 2)
            {
                yield return new WaitForSeconds(delayBetweenSlashes);
            }
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPTripleSlash '{patternName}': Completed triple slash spawn");
        }
    }
    
    /// <summary>
    /// Acquire the direction to the player and store it for all spawned prefabs
    /// </summary>
    private void AcquireDirectionToPlayer()
    {
        // The player lookup is cached. It only searches by the "Player" tag again when the
        // reference is null, which includes a destroyed player object under Unity's null
        // comparison.
        if (playerTransform == null)
        {
            GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
            if (playerObj != null)
            {
                playerTransform = playerObj.transform;
            }
            else
            {
                if (enableDebugLogs)
                {
                    Debug.LogWarning($"ABPTripleSlash '{patternName}': Player not found! Cannot acquire direction.");
                }
                // With no player, directionToPlayer stays zero and storedRotation stays identity
                // from OnPatternStart, so the slashes spawn unrotated.
                return;
            }
        }
        
        // Calculate direction from spawn point (or transform position) to player
        Vector3 sourcePosition = spawnPoint != null ? spawnPoint.position : transform.position;
        // Normalized to unit length; the distance to the player does not affect the aim.
        directionToPlayer = (playerTransform.position - sourcePosition).normalized;
        
        // Store the exact rotation for the first prefab
        // This will be the base rotation that all prefabs will use
        storedRotation = Quaternion.LookRotation(Vector3.forward, directionToPlayer);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPTripleSlash '{patternName}': Acquired direction to player: {directionToPlayer} (rotation stored)");
        }
    }
    
    private void TriggerFirstAnimation()
    {
        if (bossAnimator == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPTripleSlash '{patternName}': Cannot trigger first animation - bossAnimator is null!");
            }
            return;
        }
        
        if (string.IsNullOrEmpty(firstTriggerParameter))
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPTripleSlash '{patternName}': First trigger parameter name is empty!");
            }
            return;
        }
        
        // The checks run in order: missing animator, empty name, then unknown parameter. Only the
        // last one logs an error, and it does so even when debug logs are off.
        if (!HasAnimatorParameter(bossAnimator, firstTriggerParameter))
        {
            Debug.LogError($"ABPTripleSlash '{patternName}': Animator parameter '{firstTriggerParameter}' does not exist in animator!");
            return;
        }
        
        bossAnimator.SetTrigger(firstTriggerParameter);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPTripleSlash '{patternName}': ✓ Triggered first animation: {firstTriggerParameter}");
        }
    }
    
    private void TriggerSecondAnimation()
    {
        if (bossAnimator == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPTripleSlash '{patternName}': Cannot trigger second animation - bossAnimator is null!");
            }
            return;
        }
        
        if (string.IsNullOrEmpty(secondTriggerParameter))
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPTripleSlash '{patternName}': Second trigger parameter name is empty!");
            }
            return;
        }
        
        if (!HasAnimatorParameter(bossAnimator, secondTriggerParameter))
        {
            Debug.LogError($"ABPTripleSlash '{patternName}': Animator parameter '{secondTriggerParameter}' does not exist in animator!");
            return;
        }
        
        bossAnimator.SetTrigger(secondTriggerParameter);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPTripleSlash '{patternName}': ✓ Triggered second animation: {secondTriggerParameter}");
        }
    }
    
    private void InitializeComponents()
    {
        // Find animator if not assigned
        if (bossAnimator == null)
        {
            // Searches this object first, then its parents; the result is kept, so the search runs
            // only while the field is null.
            bossAnimator = GetComponent<Animator>();
            if (bossAnimator == null)
            {
                bossAnimator = GetComponentInParent<Animator>();
            }
            if (enableDebugLogs)
            {
                if (bossAnimator != null)
                {
                    Debug.Log($"ABPTripleSlash '{patternName}': Auto-found Animator: {bossAnimator.name}");
                }
                else
                {
                    Debug.LogWarning($"ABPTripleSlash '{patternName}': Could not find Animator component on {gameObject.name} or its parents!");
                }
            }
        }
        
        // Find player if not set
        if (playerTransform == null)
        {
            GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
            if (playerObj != null)
            {
                playerTransform = playerObj.transform;
                if (enableDebugLogs)
                {
                    Debug.Log($"ABPTripleSlash '{patternName}': Auto-found Player: {playerObj.name}");
                }
            }
            else
            {
                if (enableDebugLogs)
                {
                    Debug.LogWarning($"ABPTripleSlash '{patternName}': Player not found! Pattern may not work correctly.");
                }
            }
        }
        
        // Find spawn point if not assigned
        if (spawnPoint == null)
        {
            // The fallback is stored in the field. The null checks in PerformTripleSlash and
            // AcquireDirectionToPlayer only matter if SetSpawnPoint(null) clears it later.
            spawnPoint = transform;
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPTripleSlash '{patternName}': Spawn point not assigned. Using self as spawn point.");
            }
        }
        
        // Check spawn prefab
        if (spawnPrefab == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPTripleSlash '{patternName}': Spawn prefab is not assigned!");
            }
        }
        
        // Find face direction checker if not assigned
        if (faceDirectionChecker == null)
        {
            // Searches this object, then its parents, then its children, and keeps the first
            // FaceDirectionChecker found.
            faceDirectionChecker = GetComponent<FaceDirectionChecker>();
            if (faceDirectionChecker == null)
            {
                faceDirectionChecker = GetComponentInParent<FaceDirectionChecker>();
            }
            if (faceDirectionChecker == null)
            {
                faceDirectionChecker = GetComponentInChildren<FaceDirectionChecker>();
            }
            if (enableDebugLogs)
            {
                if (faceDirectionChecker != null)
                {
                    Debug.Log($"ABPTripleSlash '{patternName}': Auto-found FaceDirectionChecker: {faceDirectionChecker.name}");
                }
                else
                {
                    Debug.LogWarning($"ABPTripleSlash '{patternName}': FaceDirectionChecker not found. Facing direction will not be updated.");
                }
            }
        }
    }
    
    private void UpdateFacingDirection()
    {
        // Does nothing when no checker was found; the pattern continues without turning the boss.
        if (faceDirectionChecker != null)
        {
            faceDirectionChecker.CheckAndUpdateFacing();
            if (enableDebugLogs)
            {
                Debug.Log($"ABPTripleSlash '{patternName}': Updated facing direction");
            }
        }
    }
    
    private bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        if (animator == null || string.IsNullOrEmpty(parameterName))
        {
            return false;
        }
        
        // A linear search that matches by name only, so a parameter with that name but a
        // non-trigger type also passes.
        foreach (AnimatorControllerParameter param in animator.parameters)
        {
            if (param.name == parameterName)
            {
                return true;
            }
        }
        
        return false;
    }
    
    // Public methods for external access and configuration
    
    public void SetFirstTriggerParameter(string parameterName)
    {
        firstTriggerParameter = parameterName;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPTripleSlash '{patternName}': First trigger parameter set to '{parameterName}'");
        }
    }
    
    public void SetSecondTriggerParameter(string parameterName)
    {
        secondTriggerParameter = parameterName;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPTripleSlash '{patternName}': Second trigger parameter set to '{parameterName}'");
        }
    }
    
    public void SetTimeBetweenTriggers(float time)
    {
        // Each setter just overwrites the field. A new value takes effect the next time the
        // coroutines read it, not in a wait that is already running.
        timeBetweenTriggers = time;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPTripleSlash '{patternName}': Time between triggers set to {time}s");
        }
    }
    
    public void SetSpawnDelayAfterSecondTrigger(float delay)
    {
        spawnDelayAfterSecondTrigger = delay;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPTripleSlash '{patternName}': Spawn delay after second trigger set to {delay}s");
        }
    }
    
    public void SetPatternEndDelayAfterSecondTrigger(float delay)
    {
        patternEndDelayAfterSecondTrigger = delay;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPTripleSlash '{patternName}': Pattern end delay after second trigger set to {delay}s");
        }
    }
    
    public void SetSpawnPrefab(GameObject prefab)
    {
        spawnPrefab = prefab;
        if (enableDebugLogs)
        {
            if (prefab != null)
            {
                Debug.Log($"ABPTripleSlash '{patternName}': Spawn prefab set to '{prefab.name}'");
            }
            else
            {
                Debug.Log($"ABPTripleSlash '{patternName}': Spawn prefab cleared");
            }
        }
    }
    
    public void SetSpawnPoint(Transform point)
    {
        spawnPoint = point;
        if (enableDebugLogs)
        {
            if (point != null)
            {
                Debug.Log($"ABPTripleSlash '{patternName}': Spawn point set to '{point.name}'");
            }
            else
            {
                Debug.Log($"ABPTripleSlash '{patternName}': Spawn point cleared");
            }
        }
    }
    
    public void SetDelayBetweenSlashes(float delay)
    {
        delayBetweenSlashes = delay;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPTripleSlash '{patternName}': Delay between slashes set to {delay}s");
        }
    }
    
    public void SetDeviationAngle(float angle)
    {
        // Read on every slash, so changing it mid-burst affects the slashes that have not spawned
        // yet.
        deviationAngle = angle;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPTripleSlash '{patternName}': Deviation angle set to {angle}°");
        }
    }
    
    public void LogPatternConfiguration()
    {
        // Unlike the other logs, these lines are written whether or not enableDebugLogs is set.
        LogPatternInfo();
        Debug.Log($"First Trigger Parameter: {firstTriggerParameter}");
        Debug.Log($"Second Trigger Parameter: {secondTriggerParameter}");
        Debug.Log($"Time Between Triggers: {timeBetweenTriggers}s");
        Debug.Log($"Spawn Delay After Second Trigger: {spawnDelayAfterSecondTrigger}s");
        Debug.Log($"Pattern End Delay After Second Trigger: {patternEndDelayAfterSecondTrigger}s");
        Debug.Log($"Delay Between Slashes: {delayBetweenSlashes}s");
        Debug.Log($"Deviation Angle: {deviationAngle}°");
        Debug.Log($"Spawn Prefab: {(spawnPrefab != null ? spawnPrefab.name : "None")}");
        Debug.Log($"Spawn Point: {(spawnPoint != null ? spawnPoint.name : "None")}");
    }
}
