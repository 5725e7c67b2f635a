/*
 * Spawns a prefab at configured Transform points over a number of timed waves during a boss
 * pattern. OnPatternStart validates references, resets the wave and spawn counters and fires a
 * start trigger. ExecutePatternCoroutine then loops over waves, and SpawnWave sends each wave to a
 * simultaneous, sequential or random spawner, all of which call SpawnPrefabAtShootPoint.
 * shootPoints and shootPointNames are parallel arrays matched by index. Public setters let other
 * code replace points, timings, mode and trigger at runtime, and the loops reread these fields on
 * each iteration, so changes made during a running pattern affect it.
 */
using System.Collections;
using UnityEngine;

public class ABPSummonByShootPoint : AdvancedBossPattern
{
    [Header("Animator Configuration")]
    [SerializeField]
    private Animator bossAnimator;

    [Header("Shoot Points Configuration")]
    [SerializeField]
    private Transform[] shootPoints = new Transform[0]; // Array of spawn point holders

    [SerializeField]
    private string[] shootPointNames = new string[0]; // Array of names for each shoot point

    [SerializeField]
    [Tooltip("The animator parameter name to trigger when the pattern starts")]
    private string startAnimationParameter = "SummonStart";

    [Header("Spawn Configuration")]
    [SerializeField]
    [Tooltip("Prefab to spawn at shoot points")]
    private GameObject spawnPrefab;

    [SerializeField]
    [Tooltip("How many prefabs to spawn in one wave")]
    private int prefabsPerWave = 4;

    [SerializeField]
    [Tooltip("How many waves to spawn")]
    private int numberOfWaves = 3;

    [SerializeField]
    [Tooltip("Time between each spawn within a wave")]
    private float timeBetweenSpawns = 0.5f;

    [SerializeField]
    [Tooltip("Time between each wave")]
    private float timeBetweenWaves = 2f;

    [Header("Spawn Mode")]
    [SerializeField]
    [Tooltip("How prefabs are distributed across shoot points")]
    private SpawnMode spawnMode;

    /// <summary>
    /// Set true at pattern start and false on end or interrupt.
    /// </summary>
    private bool isCurrentlyActivePattern;
    /// <summary>
    /// Both counters feed only log text. currentSpawnIndex restarts with each wave and counts
    /// successful spawns only.
    /// </summary>
    private int currentWaveIndex = 0;
    private int currentSpawnIndex = 0;

    protected override void OnPatternStart()
    {
        InitializeComponents();

        // Resetting here makes the logs of a rerun pattern start again from wave 1.
        currentWaveIndex = 0;
        currentSpawnIndex = 0;
        isCurrentlyActivePattern = true;

        // Trigger animator parameter after initialization
        TriggerStartAnimation();

        if (enableDebugLogs)
        {
            Debug.Log($"ABPSummonByShootPoint '{patternName}' started - Waves: {numberOfWaves}, Prefabs per wave: {prefabsPerWave}, Mode: {spawnMode}");
        }
    }

    protected override void OnPatternEnd()
    {
        isCurrentlyActivePattern = false;

        if (enableDebugLogs)
        {
            Debug.Log($"ABPSummonByShootPoint '{patternName}' ended");
        }
    }

    protected override void OnPatternInterrupt()
    {
        isCurrentlyActivePattern = false;

        if (enableDebugLogs)
        {
            Debug.Log($"ABPSummonByShootPoint '{patternName}' interrupted");
        }
    }

    /// <summary>
    /// Timing example in sequential mode with the defaults (3 waves, 4 prefabs, 0.5s and 2s): each
    /// wave has 3 gaps of 0.5s, or 1.5s, and two wave gaps add 4s, so the pattern runs about 8.5s.
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // A numberOfWaves of zero or less runs no waves and goes straight to the completion log.
        for (int wave = 0; wave < numberOfWaves; wave++)
        {
            currentWaveIndex = wave;

            if (enableDebugLogs)
            {
                Debug.Log($"Starting wave {wave + 1}/{numberOfWaves}");
            }

            // Yielding the nested IEnumerator makes Unity run the whole wave, including its waits,
            // before this loop continues.
            yield return SpawnWave();

            // Wait before next wave (except after the last wave)
            if (wave < numberOfWaves - 1)
            {
                if (enableDebugLogs)
                {
                    Debug.Log($"Waiting {timeBetweenWaves}s before next wave");
                }
                // No wait follows the last wave, so the pattern ends as soon as the final spawn is
                // done.
                yield return new WaitForSeconds(timeBetweenWaves);
            }
        }

        if (enableDebugLogs)
        {
            Debug.Log($"All waves completed for pattern '{patternName}'");
        }
    }

    /// <summary>
    /// A SpawnMode outside these three cases matches nothing, so the wave passes with no spawns and
    /// no delay.
    /// </summary>
    private IEnumerator SpawnWave()
    {
        currentSpawnIndex = 0;

        switch (spawnMode)
        {
            case SpawnMode.Simultaneous:
                yield return SpawnWaveSimultaneous();
                break;
            case SpawnMode.Sequential:
                yield return SpawnWaveSequential();
                break;
            case SpawnMode.Random:
                yield return SpawnWaveRandom();
                break;
        }
    }

    /// <summary>
    /// Each step spawns one prefab at every point, so a wave makes prefabsPerWave ×
    /// shootPoints.Length objects: 4 steps with 3 points give 12 objects in bursts of 3. With no
    /// points, the steps still wait but spawn nothing.
    /// </summary>
    private IEnumerator SpawnWaveSimultaneous()
    {
        // Spawn all prefabs at once across all shoot points
        for (int spawnIndex = 0; spawnIndex < prefabsPerWave; spawnIndex++)
        {
            for (int shootPointIndex = 0; shootPointIndex < shootPoints.Length; shootPointIndex++)
            {
                SpawnPrefabAtShootPoint(shootPointIndex);
            }

            // No gap follows the last step, so the wave gap that comes next is not lengthened by
            // timeBetweenSpawns.
            if (spawnIndex < prefabsPerWave - 1)
            {
                yield return new WaitForSeconds(timeBetweenSpawns);
            }
        }
    }

    /// <summary>
    /// Cycles through the points in turn and restarts at index 0 for each wave, so 4 prefabs over 3
    /// points use indices 0, 1, 2 and 0. Here prefabsPerWave is the total for the wave, not a count
    /// per point.
    /// </summary>
    private IEnumerator SpawnWaveSequential()
    {
        // Spawn prefabs one by one across shoot points in order
        int currentShootPointIndex = 0;

        for (int i = 0; i < prefabsPerWave; i++)
        {
            SpawnPrefabAtShootPoint(currentShootPointIndex);
            // The length check avoids a modulo by zero. With no points the index stays 0, and each
            // spawn logs an invalid-index error.
            currentShootPointIndex = shootPoints.Length > 0 ? (currentShootPointIndex + 1) % shootPoints.Length : 0;

            if (i < prefabsPerWave - 1)
            {
                yield return new WaitForSeconds(timeBetweenSpawns);
            }
        }
    }

    /// <summary>
    /// Each pick is independent, so within a wave a point may be used more than once or not at all.
    /// </summary>
    private IEnumerator SpawnWaveRandom()
    {
        // Spawn prefabs at random shoot points
        for (int i = 0; i < prefabsPerWave; i++)
        {
            // The int overload of Random.Range excludes the upper bound, giving 0 to Length-1.
            // With an empty array it returns 0, which SpawnPrefabAtShootPoint rejects with an
            // error.
            int randomShootPointIndex = Random.Range(0, shootPoints.Length);
            SpawnPrefabAtShootPoint(randomShootPointIndex);

            if (i < prefabsPerWave - 1)
            {
                yield return new WaitForSeconds(timeBetweenSpawns);
            }
        }
    }

    /// <summary>
    /// Every mode ends here. Each check logs an error and returns, so a bad point or a missing
    /// prefab skips that one spawn without halting the wave.
    /// </summary>
    private void SpawnPrefabAtShootPoint(int shootPointIndex)
    {
        // Validate shoot point index
        if (shootPointIndex < 0 || shootPointIndex >= shootPoints.Length)
        {
            Debug.LogError($"ABPSummonByShootPoint '{patternName}': Invalid shoot point index {shootPointIndex}! Valid range: 0-{shootPoints.Length - 1}");
            return;
        }

        if (shootPoints[shootPointIndex] == null)
        {
            Debug.LogError($"ABPSummonByShootPoint '{patternName}': Shoot point at index {shootPointIndex} is null!");
            return;
        }

        if (spawnPrefab == null)
        {
            Debug.LogError($"ABPSummonByShootPoint '{patternName}': Spawn prefab is not assigned!");
            return;
        }

        // Get the shoot point data
        Transform spawnPoint = shootPoints[shootPointIndex];
        // The name is used only for the log. The instance is created at the point's world position
        // and rotation with no parent, so it does not follow the point afterward.
        string pointName = shootPointIndex < shootPointNames.Length ? shootPointNames[shootPointIndex] : $"Point{shootPointIndex}";

        // Spawn prefab at the position and rotation of the shoot point
        GameObject spawnedObject = Instantiate(spawnPrefab, spawnPoint.position, spawnPoint.rotation);

        if (enableDebugLogs)
        {
            Debug.Log($"Spawned prefab '{spawnPrefab.name}' at {pointName} (Wave {currentWaveIndex + 1}, Spawn {currentSpawnIndex + 1})");
        }

        // Counted only after a successful spawn, so failed spawns leave the number unchanged.
        currentSpawnIndex++;
    }

    /// <summary>
    /// Fills in a missing Animator from this object or its parents; otherwise it only reports
    /// problems and changes no spawn settings.
    /// </summary>
    private void InitializeComponents()
    {
        // Auto-find Animator if not assigned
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
                    Debug.Log($"Auto-found Animator: {bossAnimator.name}");
                }
                else
                {
                    Debug.LogWarning($"Could not find Animator component on {gameObject.name} or its parents!");
                }
            }
        }

        // Validate shoot points
        ValidateShootPoints();

        // Validate spawn prefab
        if (spawnPrefab == null)
        {
            Debug.LogWarning($"ABPSummonByShootPoint '{patternName}': Spawn prefab is not assigned!");
        }
    }

    /// <summary>
    /// Validate shoot points and names array
    /// </summary>
    private void ValidateShootPoints()
    {
        // An empty array returns early and skips the null and name-length checks below.
        if (shootPoints.Length == 0)
        {
            Debug.LogWarning($"ABPSummonByShootPoint '{patternName}': No shoot points configured!");
            return;
        }

        // Check for null shoot points
        for (int i = 0; i < shootPoints.Length; i++)
        {
            // Null entries are only reported here and are left in the array.
            if (shootPoints[i] == null)
            {
                string pointName = i < shootPointNames.Length ? shootPointNames[i] : $"Point{i}";
                Debug.LogError($"ABPSummonByShootPoint '{patternName}': Shoot point '{pointName}' (index {i}) is null!");
            }
        }

        // Warn if names array is shorter than shoot points array
        if (shootPointNames.Length < shootPoints.Length)
        {
            // A shorter names array is allowed, because the spawn and log code fall back to a
            // generated name for each missing index.
            Debug.LogWarning($"ABPSummonByShootPoint '{patternName}': {shootPointNames.Length} names provided for {shootPoints.Length} shoot points. Missing names will use default format.");
        }

        if (enableDebugLogs)
        {
            Debug.Log($"ABPSummonByShootPoint '{patternName}': Configured {shootPoints.Length} shoot points:");
        }
    }

    /// <summary>
    /// Trigger the animator parameter at the start of spawning
    /// </summary>
    private void TriggerStartAnimation()
    {
        // Each failed check logs and returns, so spawning still goes ahead without the start
        // animation.
        if (bossAnimator == null)
        {
            Debug.LogWarning($"ABPSummonByShootPoint '{patternName}': Cannot trigger animation - bossAnimator is null!");
            return;
        }

        if (string.IsNullOrEmpty(startAnimationParameter))
        {
            Debug.LogWarning($"ABPSummonByShootPoint '{patternName}': Animation parameter name is empty!");
            return;
        }

        // Check if parameter exists before triggering
        if (!HasAnimatorParameter(bossAnimator, startAnimationParameter))
        {
            Debug.LogError($"ABPSummonByShootPoint '{patternName}': Animator parameter '{startAnimationParameter}' does not exist in animator!");
            return;
        }

        bossAnimator.SetTrigger(startAnimationParameter);
        if (enableDebugLogs)
        {
            Debug.Log($"✓ Successfully triggered animator parameter: {startAnimationParameter}");
        }
    }

    /// <summary>
    /// Check if animator has a specific parameter
    /// </summary>
    private bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        // Matches by name against parameters of any type, not only triggers.
        if (animator == null || string.IsNullOrEmpty(parameterName))
        {
            return false;
        }

        for (int i = 0; i < animator.parameterCount; i++)
        {
            if (animator.GetParameter(i).name == parameterName)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Set shoot points at runtime if needed
    /// </summary>
    public void SetShootPoints(Transform[] points, string[] names = null)
    {
        // Null arguments become empty arrays so every Length check elsewhere stays valid. The
        // names array may be any length.
        shootPoints = points ?? new Transform[0];
        shootPointNames = names ?? new string[0];
        ValidateShootPoints();
    }

    /// <summary>
    /// Add a single shoot point with name at runtime
    /// </summary>
    public void AddShootPoint(Transform point, string name)
    {
        // Both arrays grow by one. The name goes to the last slot of the names array, which lines
        // up with the new point only while both arrays have the same length. No validation runs,
        // so a null point is accepted and reported only at spawn time.
        System.Array.Resize(ref shootPoints, shootPoints.Length + 1);
        System.Array.Resize(ref shootPointNames, shootPointNames.Length + 1);

        shootPoints[shootPoints.Length - 1] = point;
        shootPointNames[shootPointNames.Length - 1] = name;

        if (enableDebugLogs)
        {
            Debug.Log($"ABPSummonByShootPoint '{patternName}': Added shoot point '{name}' at index {shootPoints.Length - 1}");
        }
    }

    /// <summary>
    /// Set spawn configuration at runtime
    /// </summary>
    public void SetSpawnConfiguration(GameObject prefab, int prefabsPerWave, int numberOfWaves,
        float timeBetweenSpawns, float timeBetweenWaves)
    {
        // Values are stored without checks, and a running wave loop reads them on its next
        // iteration. Zero or negative counts mean no waves or no spawns.
        spawnPrefab = prefab;
        this.prefabsPerWave = prefabsPerWave;
        this.numberOfWaves = numberOfWaves;
        this.timeBetweenSpawns = timeBetweenSpawns;
        this.timeBetweenWaves = timeBetweenWaves;

        if (enableDebugLogs)
        {
            Debug.Log($"ABPSummonByShootPoint '{patternName}': Spawn configuration updated");
        }
    }

    /// <summary>
    /// Set spawn mode at runtime
    /// </summary>
    public void SetSpawnMode(SpawnMode mode)
    {
        // SpawnWave reads the mode as each wave begins, so a change takes effect from the next
        // wave.
        spawnMode = mode;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPSummonByShootPoint '{patternName}': Spawn mode set to {mode}");
        }
    }

    /// <summary>
    /// Set animation parameter at runtime
    /// </summary>
    public void SetAnimationParameter(string parameterName)
    {
        // The name is not checked here. It is checked against the Animator only when the next
        // pattern start fires it.
        startAnimationParameter = parameterName;
        if (enableDebugLogs)
        {
            Debug.Log($"ABPSummonByShootPoint '{patternName}': Animation parameter set to '{parameterName}'");
        }
    }

    /// <summary>
    /// Log current pattern configuration for debugging
    /// </summary>
    public void LogPatternConfiguration()
    {
        // Unlike most logs in this class, this output ignores enableDebugLogs.
        LogPatternInfo();

        Debug.Log($"Shoot Points ({shootPoints.Length}):");
        for (int i = 0; i < shootPoints.Length; i++)
        {
            string pointName = i < shootPointNames.Length ? shootPointNames[i] : $"Point{i}";
            // A null point prints "None" instead of throwing.
            Debug.Log($"  [{i}] {pointName}: {(shootPoints[i] != null ? shootPoints[i].name : "None")}");
        }

        Debug.Log($"Animation Parameter: {startAnimationParameter}");
        Debug.Log($"Spawn Prefab: {(spawnPrefab != null ? spawnPrefab.name : "None")}");
        Debug.Log($"Prefabs Per Wave: {prefabsPerWave}");
        Debug.Log($"Number of Waves: {numberOfWaves}");
        Debug.Log($"Time Between Spawns: {timeBetweenSpawns}s");
        Debug.Log($"Time Between Waves: {timeBetweenWaves}s");
        Debug.Log($"Spawn Mode: {spawnMode}");
    }
}
