using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Random bomb wave pattern for boss.
/// Spawns bombs in waves from configured area (collider) or camera view area.
/// 
/// Usage Methods:
/// 1. Animation Event: Call AutoRouteTriggerBombAttack() from animation clips
/// 2. Script: Call pattern.TriggerBombAttack() or ABPRandomBomb.RouteTriggerBombAttack(bossObject) from other scripts
/// 3. Inspector: Use "Test" methods via context menu for testing
/// </summary>
public class ABPRandomBomb : AdvancedBossPattern
{
    #region Fields

    [Header("Animation Settings")]
    [SerializeField] private Animator bossAnimator;
    [SerializeField] private string animationTrigger = "RandomBomb";
    [SerializeField] private float animationDuration = 2f;

    [Header("Bomb Configuration")]
    [SerializeField] private GameObject bombPrefab;
    [SerializeField] private int bombsPerWave = 5;
    [SerializeField] private float spawnIntervalInWave = 0.2f;
    
    [Header("Wave Configuration")]
    [SerializeField] private int waveCount = 3;
    [SerializeField] private float intervalBetweenWaves = 1.5f;

    [Header("Spawn Area Configuration")]
    [SerializeField] private Collider2D bombArea; // Optional: if null, will use camera area
    [SerializeField]
    [Tooltip("Margin from edges when using camera area (in world units)")]
    private float cameraEdgeMargin = 1f; // Margin from edges when using camera area
    [SerializeField]
    [Tooltip("Minimum distance between spawned bombs (in world units)")]
    private float minDistanceBetweenBombs = 2f; // Minimum distance between spawned bombs
    [SerializeField]
    [Tooltip("Maximum attempts to find valid spawn position")]
    private int maxSpawnAttempts = 50; // Maximum attempts to find valid spawn position

    [Header("Audio (Optional)")]
    [SerializeField] private AudioSource audioSource;
    [SerializeField] private AudioClip bombSpawnSound;
    [SerializeField] private AudioClip waveStartSound;

    private Camera mainCamera;
    private List<Vector2> spawnedBombPositions = new List<Vector2>();
    private bool isSpawningActive = false;
    private int currentWave = 0;
    private int totalBombsSpawned = 0;

    #endregion

    #region Pattern Lifecycle Methods

    /// <summary>
    /// Runtime state is reset for each run. InitializeComponents must run first so the camera and
    /// audio references exist before any spawn call.
    /// </summary>
    protected override void OnPatternStart()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Starting Random Bomb pattern");
        }

        // Calling this each start also picks up an Animator, AudioSource or camera that was added
        // after an earlier run.
        InitializeComponents();
        isSpawningActive = false;
        currentWave = 0;
        totalBombsSpawned = 0;
        spawnedBombPositions.Clear();

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Configuration - Waves: {waveCount}, Bombs per wave: {bombsPerWave}");
            Debug.Log($"[{patternName}] Intervals - In wave: {spawnIntervalInWave}s, Between waves: {intervalBetweenWaves}s");
            Debug.Log($"[{patternName}] Bomb area: {(bombArea != null ? bombArea.name : "Camera area")}");
        }
    }

    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Play boss animation
        yield return StartCoroutine(PlayBombAnimation());

        // Wait for remaining pattern duration
        float remainingDuration = patternDuration - animationDuration;
        if (remainingDuration > 0)
        {
            yield return new WaitForSeconds(remainingDuration);
        }

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Pattern completed. Total bombs spawned: {totalBombsSpawned}");
        }
    }

    protected override void OnPatternEnd()
    {
        isSpawningActive = false;

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Random Bomb pattern ended");
        }
    }

    protected override void OnPatternInterrupt()
    {
        isSpawningActive = false;

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Random Bomb pattern interrupted");
        }
    }

    #endregion

    #region Pattern Logic

    /// <summary>
    /// Initialize necessary components
    /// </summary>
    private void InitializeComponents()
    {
        // A missing Animator is searched for on this object, then on its parents. The error is
        // only logged when debug logs are enabled.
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
                    Debug.Log($"[{patternName}] Auto-found Animator: {bossAnimator.name}");
                }
                else
                {
                    Debug.LogError($"[{patternName}] Could not find Animator component!");
                }
            }
        }

        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
        }

        // Set up audio source with mixer group
        if (audioSource != null)
        {
            // The mixer group comes from AudioSettingsBootstrapper first and from SoundManager
            // second. If neither provides one, the source keeps its current output.
            UnityEngine.Audio.AudioMixerGroup sfxMixerGroup = null;
            
            if (AudioSettingsBootstrapper.Instance != null)
            {
                sfxMixerGroup = AudioSettingsBootstrapper.Instance.GetSFXMixerGroup();
            }

            if (sfxMixerGroup == null && SoundManager.Instance != null)
            {
                sfxMixerGroup = SoundManager.Instance.GetMixerGroupForCategory(AudioEnums.SoundCategory.SFX);
            }

            if (sfxMixerGroup != null)
            {
                audioSource.outputAudioMixerGroup = sfxMixerGroup;
            }
        }

        // Get main camera reference
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
            if (mainCamera == null)
            {
                Debug.LogWarning($"[{patternName}] No main camera found! Camera area spawning will not work.");
            }
        }

        // Validate bomb area if assigned
        if (bombArea != null)
        {
            // A non-trigger collider is still used for sampling. This only warns.
            if (!bombArea.isTrigger)
            {
                Debug.LogWarning($"[{patternName}] Bomb area collider should be set as trigger for proper functionality");
            }
        }

        // Validate bomb prefab
        if (bombPrefab == null)
        {
            Debug.LogError($"[{patternName}] No bomb prefab assigned!");
        }
    }

    /// <summary>
    /// Play boss animation for bomb attack
    /// </summary>
    private IEnumerator PlayBombAnimation()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Playing bomb animation...");
        }

        // Play sound effect
        if (audioSource != null && waveStartSound != null)
        {
            audioSource.PlayOneShot(waveStartSound);
        }

        // Trigger animation
        if (bossAnimator != null)
        {
            // If no Animator is found, the wait below still runs, so timing stays the same.
            bossAnimator.SetTrigger(animationTrigger);
        }

        // Wait for animation to complete
        yield return new WaitForSeconds(animationDuration);

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Animation complete");
        }
    }

    /// <summary>
    /// Static method to route bomb attack calls from animation events
    /// </summary>
    public static void RouteTriggerBombAttack(GameObject bossObject)
    {
        ABPRandomBomb pattern = GetActivePattern(bossObject);
        if (pattern != null)
        {
            pattern.TriggerBombAttack();
        }
    }

    /// <summary>
    /// Static method to route single wave trigger calls from animation events
    /// </summary>
    public static void RouteTriggerSingleWave(GameObject bossObject)
    {
        ABPRandomBomb pattern = GetActivePattern(bossObject);
        if (pattern != null)
        {
            pattern.TriggerSingleWave();
        }
    }

    /// <summary>
    /// Static method to route spawn bombs calls from animation events
    /// </summary>
    public static void RouteSpawnBombs(GameObject bossObject, int count)
    {
        ABPRandomBomb pattern = GetActivePattern(bossObject);
        if (pattern != null)
        {
            pattern.SpawnBombs(count);
        }
    }

    /// <summary>
    /// Get active random bomb pattern from boss object
    /// </summary>
    private static ABPRandomBomb GetActivePattern(GameObject bossObject)
    {
        if (bossObject == null)
        {
            Debug.LogError("ABPRandomBomb: Boss object is null!");
            return null;
        }

        // Try to get from boss state machine first
        AdvancedBossStateMachine stateMachine = bossObject.GetComponent<AdvancedBossStateMachine>();
        if (stateMachine != null)
        {
            AdvancedBossPattern currentPattern = stateMachine.GetCurrentPattern();
            if (currentPattern != null && currentPattern is ABPRandomBomb)
            {
                return currentPattern as ABPRandomBomb;
            }
        }

        // Fallback: find any active random bomb pattern on the same GameObject
        ABPRandomBomb[] patterns = bossObject.GetComponents<ABPRandomBomb>();
        foreach (ABPRandomBomb pattern in patterns)
        {
            if (pattern.IsPatternRunning)
            {
                return pattern;
            }
        }

        Debug.LogWarning($"ABPRandomBomb: No active pattern found on {bossObject.name}");
        return null;
    }

    /// <summary>
    /// Method that can be called by animation events or other scripts to trigger bomb attack (legacy)
    /// </summary>
    public void AutoRouteTriggerBombAttack()
    {
        if (IsPatternRunning)
        {
            TriggerBombAttack();
            return;
        }

        // Try to get the active pattern instance
        ABPRandomBomb activePattern = GetActivePattern(gameObject);
        if (activePattern != null)
        {
            activePattern.TriggerBombAttack();
        }
    }

    /// <summary>
    /// Method that can be called by animation events or other scripts to trigger single wave (legacy)
    /// </summary>
    public void AutoRouteTriggerSingleWave()
    {
        if (IsPatternRunning)
        {
            TriggerSingleWave();
            return;
        }

        // Try to get the active pattern instance
        ABPRandomBomb activePattern = GetActivePattern(gameObject);
        if (activePattern != null)
        {
            activePattern.TriggerSingleWave();
        }
    }

    /// <summary>
    /// Method that can be called by animation events or other scripts to spawn bombs (legacy)
    /// </summary>
    public void AutoRouteSpawnBombs(int count)
    {
        if (IsPatternRunning)
        {
            SpawnBombs(count);
            return;
        }

        // Try to get the active pattern instance
        ABPRandomBomb activePattern = GetActivePattern(gameObject);
        if (activePattern != null)
        {
            activePattern.SpawnBombs(count);
        }
    }

    /// <summary>
    /// Trigger random bomb attack from external sources
    /// Can be called by animation events, other scripts, or pattern transitions
    /// </summary>
    public void TriggerBombAttack()
    {
        if (!IsPatternRunning)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] TriggerBombAttack called but pattern is not running - ignoring");
            }
            return;
        }

        // This guard only applies to full attacks. TriggerSingleWave and SpawnBombs neither check
        // nor set isSpawningActive, so they can overlap a running SpawnAllWaves.
        if (isSpawningActive)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] Bomb spawning already active - ignoring duplicate call");
            }
            return;
        }

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Bomb attack triggered! Starting wave spawning...");
        }

        StartCoroutine(SpawnAllWaves());
    }

    /// <summary>
    /// Trigger a single wave of bombs without multiple waves
    /// </summary>
    public void TriggerSingleWave()
    {
        if (!IsPatternRunning)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] TriggerSingleWave called but pattern is not running - ignoring");
            }
            return;
        }

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Single wave triggered!");
        }

        StartCoroutine(SpawnSingleWave());
    }

    /// <summary>
    /// Spawn specific number of bombs immediately
    /// </summary>
    public void SpawnBombs(int count)
    {
        if (!IsPatternRunning)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] SpawnBombs called but pattern is not running - ignoring");
            }
            return;
        }

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Spawning {count} bombs immediately");
        }

        // The bombs are placed with no delay between them, but the coroutine still runs position
        // sampling for each one.
        StartCoroutine(SpawnBombsCoroutine(count, 0f));
    }

    /// <summary>
    /// Main coroutine that spawns all waves
    /// </summary>
    private IEnumerator SpawnAllWaves()
    {
        isSpawningActive = true;
        currentWave = 0;

        for (int wave = 0; wave < waveCount; wave++)
        {
            currentWave = wave + 1;

            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] Starting wave {currentWave}/{waveCount}");
            }

            // Play wave start sound
            if (audioSource != null && waveStartSound != null && wave > 0)
            {
                audioSource.PlayOneShot(waveStartSound);
            }

            // Spawn bombs for this wave
            yield return StartCoroutine(SpawnBombsCoroutine(bombsPerWave, spawnIntervalInWave));

            // Wait before next wave (except for last wave)
            if (wave < waveCount - 1)
            {
                if (enableDebugLogs)
                {
                    Debug.Log($"[{patternName}] Waiting {intervalBetweenWaves}s before next wave");
                }
                yield return new WaitForSeconds(intervalBetweenWaves);
            }
        }

        // The flag is cleared only when the loop finishes. If the coroutine is stopped part way,
        // it stays true until OnPatternEnd or OnPatternInterrupt resets it.
        isSpawningActive = false;

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] All waves completed!");
        }
    }

    /// <summary>
    /// Spawn a single wave
    /// </summary>
    private IEnumerator SpawnSingleWave()
    {
        // currentWave is not reset here, so it keeps counting up across single waves until the
        // next OnPatternStart or SpawnAllWaves.
        currentWave++;

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Spawning single wave ({bombsPerWave} bombs)");
        }

        // Play sound
        if (audioSource != null && waveStartSound != null)
        {
            audioSource.PlayOneShot(waveStartSound);
        }

        yield return StartCoroutine(SpawnBombsCoroutine(bombsPerWave, spawnIntervalInWave));
    }

    /// <summary>
    /// Coroutine that spawns bombs with specified interval
    /// </summary>
    private IEnumerator SpawnBombsCoroutine(int bombCount, float interval)
    {
        for (int i = 0; i < bombCount; i++)
        {
            // The count is increased even when SpawnBombAt returns early because no prefab is
            // assigned.
            Vector2 spawnPosition = GetRandomSpawnPosition();
            SpawnBombAt(spawnPosition);
            totalBombsSpawned++;

            // Wait before spawning next bomb (except for last bomb in wave)
            if (i < bombCount - 1 && interval > 0)
            {
                yield return new WaitForSeconds(interval);
            }
        }
    }

    /// <summary>
    /// Get random spawn position within bomb area or camera area
    /// </summary>
    private Vector2 GetRandomSpawnPosition()
    {
        Vector2 randomPosition = Vector2.zero;
        bool validPosition = false;
        int attempts = 0;

        // This makes at most maxSpawnAttempts draws. If maxSpawnAttempts is zero or less, the loop
        // is skipped and the code goes straight to the fallback draw below.
        while (!validPosition && attempts < maxSpawnAttempts)
        {
            if (bombArea != null)
            {
                // Use assigned collider area
                randomPosition = GetRandomPositionInBombArea();
            }
            else
            {
                // Use camera area
                randomPosition = GetRandomPositionInCameraArea();
            }

            // Check if position is valid (not too close to other bombs)
            validPosition = IsPositionValidDistance(randomPosition);
            attempts++;
        }

        // When every attempt fails, one more unchecked random point is returned. A bomb is
        // therefore always produced, even if it lands closer than minDistanceBetweenBombs.
        if (!validPosition)
        {
            Debug.LogWarning($"[{patternName}] Could not find valid spawn position after {maxSpawnAttempts} attempts!");
            // Fallback to any position in area
            if (bombArea != null)
            {
                randomPosition = GetRandomPositionInBombArea();
            }
            else
            {
                randomPosition = GetRandomPositionInCameraArea();
            }
        }

        return randomPosition;
    }

    /// <summary>
    /// Check if position maintains minimum distance from previously spawned bombs
    /// </summary>
    private bool IsPositionValidDistance(Vector2 position)
    {
        // Positions are cleared only in OnPatternStart, so this check covers every bomb spawned in
        // the current run. That includes earlier waves, single waves and SpawnBombs calls, not
        // just the current wave.
        if (spawnedBombPositions.Count == 0)
        {
            return true; // First bomb, always valid
        }

        foreach (Vector2 spawnedPos in spawnedBombPositions)
        {
            if (Vector2.Distance(position, spawnedPos) < minDistanceBetweenBombs)
            {
                return false; // Too close to another bomb
            }
        }

        return true;
    }

    /// <summary>
    /// Get random position within the assigned bomb collider area
    /// </summary>
    private Vector2 GetRandomPositionInBombArea()
    {
        if (bombArea == null)
        {
            return Vector2.zero;
        }

        // This samples the axis-aligned world bounds, not the collider's shape. For a circle or
        // rotated box, points can fall outside the collider but inside its bounding box.
        Bounds bounds = bombArea.bounds;
        
        float randomX = Random.Range(bounds.min.x, bounds.max.x);
        float randomY = Random.Range(bounds.min.y, bounds.max.y);

        return new Vector2(randomX, randomY);
    }

    /// <summary>
    /// Get random position within camera view area
    /// </summary>
    private Vector2 GetRandomPositionInCameraArea()
    {
        // Without a camera every point is the origin, so after the first bomb every later distance
        // check fails and falls back to the origin as well.
        if (mainCamera == null)
        {
            return Vector2.zero;
        }

        // Calculate camera bounds
        float cameraHeight = 2f * mainCamera.orthographicSize;
        float cameraWidth = cameraHeight * mainCamera.aspect;
        Vector3 cameraPosition = mainCamera.transform.position;

        // Calculate area with margin
        Vector3 minBounds = cameraPosition - new Vector3(cameraWidth / 2f, cameraHeight / 2f, 0);
        Vector3 maxBounds = cameraPosition + new Vector3(cameraWidth / 2f, cameraHeight / 2f, 0);

        // Apply edge margin
        minBounds += new Vector3(cameraEdgeMargin, cameraEdgeMargin, 0);
        // With an orthographic size of 5 and an aspect of 16:9, the view is 10 units high and
        // about 17.78 wide. A margin of 1 then leaves X within about 7.89 of the camera centre and
        // Y within 4. These numbers only describe an orthographic camera, because orthographicSize
        // is read whatever the projection is.
        maxBounds -= new Vector3(cameraEdgeMargin, cameraEdgeMargin, 0);

        // Generate random position within bounds
        float randomX = Random.Range(minBounds.x, maxBounds.x);
        float randomY = Random.Range(minBounds.y, maxBounds.y);

        return new Vector2(randomX, randomY);
    }

    /// <summary>
    /// Actually spawn the bomb at specified position
    /// </summary>
    private void SpawnBombAt(Vector2 position)
    {
        if (bombPrefab == null)
        {
            Debug.LogError($"[{patternName}] Cannot spawn bomb - no prefab assigned!");
            return;
        }

        GameObject bomb = Instantiate(bombPrefab, position, Quaternion.identity);
        // Only positions of bombs that were actually instantiated are recorded, so a missing
        // prefab adds nothing to the distance list.
        spawnedBombPositions.Add(position);

        // Play spawn sound
        if (audioSource != null && bombSpawnSound != null)
        {
            audioSource.PlayOneShot(bombSpawnSound);
        }

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Bomb spawned at position: {position}");
        }
    }

    #endregion

    #region Configuration Methods

    /// <summary>
    /// Update bomb configuration
    /// </summary>
    public void SetBombConfiguration(GameObject prefab, int bombsPerWave, int waveCount)
    {
        // Values are taken as given with no range checks. A wave count or bombs per wave of zero
        // or less makes the loops spawn nothing.
        this.bombPrefab = prefab;
        this.bombsPerWave = bombsPerWave;
        this.waveCount = waveCount;

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Bomb configuration updated - Prefab: {prefab?.name}, Bombs/Wave: {bombsPerWave}, Waves: {waveCount}");
        }
    }

    /// <summary>
    /// Update timing configuration
    /// </summary>
    public void SetTimingConfiguration(float spawnInterval, float waveInterval)
    {
        this.spawnIntervalInWave = spawnInterval;
        this.intervalBetweenWaves = waveInterval;

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Timing configuration updated - Spawn interval: {spawnInterval}s, Wave interval: {waveInterval}s");
        }
    }

    /// <summary>
    /// Set bomb area
    /// </summary>
    public void SetBombArea(Collider2D area)
    {
        // Passing null switches spawning to the camera view area from the next position draw.
        this.bombArea = area;

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Bomb area set to: {(area != null ? area.name : "None (will use camera area)")}");
        }
    }

    /// <summary>
    /// Set animation parameters
    /// </summary>
    public void SetAnimationConfiguration(string trigger, float duration)
    {
        this.animationTrigger = trigger;
        // The duration only controls the wait in PlayBombAnimation and the remaining-time
        // calculation, not the animation clip's length.
        this.animationDuration = duration;

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Animation configuration updated - Trigger: {trigger}, Duration: {duration}s");
        }
    }

    /// <summary>
    /// Set audio configuration
    /// </summary>
    public void SetAudioConfiguration(AudioClip spawnSound, AudioClip waveSound)
    {
        this.bombSpawnSound = spawnSound;
        this.waveStartSound = waveSound;

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Audio configuration updated");
        }
    }

    #endregion

    #region Test Methods (for Inspector)

    /// <summary>
    /// Test random bomb attack manually (for Inspector testing)
    /// </summary>
    [ContextMenu("Test Bomb Attack")]
    public void TestBombAttack()
    {
        // ContextMenu items can also be run in edit mode, where coroutines and the running-pattern
        // state do not apply, so they only work in play mode.
        if (Application.isPlaying)
        {
            Debug.Log($"[{patternName}] Testing bomb attack...");
            TriggerBombAttack();
        }
        else
        {
            Debug.LogWarning($"[{patternName}] Test bomb attack only works in play mode!");
        }
    }

    /// <summary>
    /// Test single wave manually (for Inspector testing)
    /// </summary>
    [ContextMenu("Test Single Wave")]
    public void TestSingleWave()
    {
        if (Application.isPlaying)
        {
            Debug.Log($"[{patternName}] Testing single wave...");
            TriggerSingleWave();
        }
        else
        {
            Debug.LogWarning($"[{patternName}] Test single wave only works in play mode!");
        }
    }

    /// <summary>
    /// Test spawn bombs manually (for Inspector testing)
    /// </summary>
    [ContextMenu("Spawn 3 Bombs")]
    public void TestSpawnBombs()
    {
        if (Application.isPlaying)
        {
            Debug.Log($"[{patternName}] Testing spawn 3 bombs...");
            SpawnBombs(3);
        }
        else
        {
            Debug.LogWarning($"[{patternName}] Test spawn bombs only works in play mode!");
        }
    }

    /// <summary>
    /// Display pattern configuration in console
    /// </summary>
    public void LogPatternConfiguration()
    {
        LogPatternInfo();
        Debug.Log($"[{patternName}] Bomb Configuration:");
        Debug.Log($"  Prefab: {(bombPrefab != null ? bombPrefab.name : "None")}");
        Debug.Log($"  Bombs per wave: {bombsPerWave}");
        Debug.Log($"  Wave count: {waveCount}");
        Debug.Log($"  Spawn interval: {spawnIntervalInWave}s");
        Debug.Log($"  Wave interval: {intervalBetweenWaves}s");
        Debug.Log($"  Bomb area: {(bombArea != null ? bombArea.name : "Camera area")}");
        Debug.Log($"  Min distance between bombs: {minDistanceBetweenBombs}");
        Debug.Log($"  Animation trigger: {animationTrigger}");
        Debug.Log($"  Animation duration: {animationDuration}s");
        Debug.Log($"  Camera edge margin: {cameraEdgeMargin}");
    }

    #endregion
}
