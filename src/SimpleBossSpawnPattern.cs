/*
 * Plays a boss spawn animation and sound and makes one OneWaveSpawner spawn a wave. The spawn
 * happens before the animation, after it, or at a fixed time from the start. OnPatternStart finds
 * any missing animator, audio source and spawner, routes the audio to an SFX mixer group, resets
 * the flags and listens for the spawner's OnWaveCleared. ExecutePatternCoroutine runs the spawn
 * sequence and then polls until patternDuration has passed since it began, or until patternEnding
 * is set. patternEnding is set by EarlyEndTimer earlyEndDelay seconds after the wave is cleared.
 * OnPatternEnd and OnPatternInterrupt both remove the listener under the same condition that added
 * it.
 */
using UnityEngine;
using UnityEngine.Audio;
using System.Collections;

/// <summary>
/// Simple pattern that triggers enemy wave spawning on boss actions/animations
/// </summary>
public class SimpleBossSpawnPattern : AdvancedBossPattern
{
    /// <summary>
    /// Chooses when the wave spawns relative to the animation; it is ignored while useTimedSpawn is
    /// true.
    /// </summary>
    public enum SpawnTiming
    {
        BeginningOfAnimation,
        EndOfAnimation
    }
    
    [Header("Animation Settings")]
    [SerializeField] private string spawnAnimationTrigger = "SpawnEnemies";
    /// <summary>
    /// A fixed wait in seconds; it is not read from the animation clip.
    /// </summary>
    [SerializeField] private float animationDuration = 2f;
    [SerializeField] private Animator bossAnimator;
    
    [Header("Spawn Timing")]
    [SerializeField] private SpawnTiming spawnTiming = SpawnTiming.EndOfAnimation;
    
    [Header("Spawner Reference")]
    [SerializeField] private OneWaveSpawner waveSpawner; // Direct reference to spawner
    /// <summary>
    /// Only used when waveSpawner is still unassigned at pattern start. When true, the spawner is
    /// looked up by spawnerObjectName; when false, the first OneWaveSpawner found is used.
    /// </summary>
    [SerializeField] private bool findSpawnerByName = false;
    [SerializeField] private string spawnerObjectName = "WaveSpawner";
    [Header("Timed Spawn")]
    [SerializeField] private bool useTimedSpawn = false;
    /// <summary>
    /// Measured from the start of ExecutePatternCoroutine, with the animation running alongside
    /// rather than awaited.
    /// </summary>
    [SerializeField] private float spawnTime = 1f; // Time into animation to spawn
    
    [Header("Early Completion")]
    [SerializeField] private bool enableEarlyCompletion = true; // Enable early pattern ending
    /// <summary>
    /// Seconds between the wave-cleared event and patternEnding being set.
    /// </summary>
    [SerializeField] private float earlyEndDelay = 1f; // Delay before ending after wave clear
    
    [Header("Audio (Optional)")]
    [SerializeField] private AudioSource audioSource;
    [SerializeField] private AudioClip spawnSound;
    
    // State tracking
    private bool waveCleared = false;
    /// <summary>
    /// The only flag that makes the wait loop in ExecutePatternCoroutine exit before the timeout.
    /// </summary>
    private bool patternEnding = false;
    
    protected override void OnPatternStart()
    {
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Starting simple spawn pattern");
            
        // Get animator if not assigned
        if (bossAnimator == null)
            bossAnimator = GetComponent<Animator>();
            
        // Get audio source if not assigned
        if (audioSource == null)
            audioSource = GetComponent<AudioSource>();

        // Route pattern audio through SFX mixer group with setting-controlled volume
        if (audioSource != null)
        {
            // Prefers the bootstrapper's SFX group and falls back to SoundManager's SFX category.
            // If neither supplies a group, the audio source keeps its current output.
            AudioMixerGroup sfxGroup = null;
            if (AudioSettingsBootstrapper.Instance != null)
            {
                sfxGroup = AudioSettingsBootstrapper.Instance.GetSFXMixerGroup();
            }
            if (sfxGroup == null && SoundManager.Instance != null)
            {
                sfxGroup = SoundManager.Instance.GetMixerGroupForCategory(AudioEnums.SoundCategory.SFX);
            }
            if (sfxGroup != null)
            {
                audioSource.outputAudioMixerGroup = sfxGroup;
            }
        }
                
        // Find wave spawner if not assigned
        if (waveSpawner == null)
            FindWaveSpawner();
        
        // Reset state tracking
        waveCleared = false;
        // Both flags are reset on each start, so a later run can end early again; OnWaveCleared
        // ignores events while either flag is true.
        patternEnding = false;
        
        // Subscribe to wave cleared event for early completion
        if (waveSpawner != null && enableEarlyCompletion)
        {
            // The listener is added only when a spawner was found and early completion is enabled.
            waveSpawner.OnWaveCleared.AddListener(OnWaveCleared);
        }
    }
    
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Time.time is scaled time; every elapsed value in this method is measured against this
        // start.
        float patternStartTime = Time.time;
        
        if (useTimedSpawn)
        {
            // Use timed spawning mode
            if (enableDebugLogs)
                Debug.Log($"[{patternName}] Using timed spawn mode - spawning at {spawnTime}s from pattern start");
                
            // Start animation
            StartCoroutine(PlaySpawnAnimation());
            
            // Wait for spawn time
            float elapsedTime = Time.time - patternStartTime;
            // No yield has happened since patternStartTime, so elapsedTime is about zero and
            // timeToWait is about spawnTime. For example, a spawnTime of 1 spawns about 1s in,
            // mid-animation if animationDuration is 2. A spawnTime of zero or less spawns at once.
            float timeToWait = spawnTime - elapsedTime;
            
            if (timeToWait > 0)
            {
                yield return new WaitForSeconds(timeToWait);
            }
            
            // Spawn regardless of animation state
            TriggerWaveSpawn();
        }
        else if (spawnTiming == SpawnTiming.BeginningOfAnimation)
        {
            // Spawn at beginning of animation
            if (enableDebugLogs)
                Debug.Log($"[{patternName}] Using beginning-of-animation spawn mode");
            
            // Trigger spawn first
            TriggerWaveSpawn();
            
            // Then play animation
            yield return StartCoroutine(PlaySpawnAnimation());
        }
        else
        {
            // Spawn at end of animation (default)
            if (enableDebugLogs)
                Debug.Log($"[{patternName}] Using end-of-animation spawn mode - spawning after animation completes");
            
            // Play animation first
            yield return StartCoroutine(PlaySpawnAnimation());
            
            // Then trigger spawn
            TriggerWaveSpawn();
        }
        
        // Calculate remaining pattern duration and wait for early end or timeout
        float totalElapsed = Time.time - patternStartTime;
        // For example, with patternDuration 5 and an end-of-animation spawn with animationDuration
        // 2, about 3s remain. If the value is already zero or less, the loop is skipped.
        float remainingTime = patternDuration - totalElapsed;
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Waiting for completion. Remaining time: {remainingTime:F1}s");
        
        // Wait until either timeout or early end
        while (remainingTime > 0 && !patternEnding)
        {
            // Polling every 0.1s means an early end is seen within about 0.1s, and the timeout can
            // overrun by up to that much.
            yield return new WaitForSeconds(0.1f); // Check more frequently
            
            totalElapsed = Time.time - patternStartTime;
            remainingTime = patternDuration - totalElapsed;
        }
        
        // patternEnding is only true here if EarlyEndTimer finished before the timeout.
        if (patternEnding)
        {
            if (enableDebugLogs)
                Debug.Log($"[{patternName}] Pattern ended early due to wave completion after {totalElapsed:F1}s");
        }
        else
        {
            if (enableDebugLogs)
                Debug.Log($"[{patternName}] Pattern ended by timer after {patternDuration}s");
        }
    }
    
    protected override void OnPatternEnd()
    {
        // Unsubscribe from wave cleared event
        if (waveSpawner != null && enableEarlyCompletion)
        {
            // Matches the AddListener in OnPatternStart, so repeated runs do not stack listeners.
            waveSpawner.OnWaveCleared.RemoveListener(OnWaveCleared);
        }
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Simple spawn pattern ended");
    }
    
    protected override void OnPatternInterrupt()
    {
        // Unsubscribe from wave cleared event
        if (waveSpawner != null && enableEarlyCompletion)
        {
            waveSpawner.OnWaveCleared.RemoveListener(OnWaveCleared);
        }
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Simple spawn pattern interrupted");
    }
    
    private void OnWaveCleared()
    {
        // Stops repeated clear events from starting more than one timer in a run.
        if (waveCleared || patternEnding)
            return;
            
        waveCleared = true;
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Wave cleared! Starting early end timer ({earlyEndDelay}s)");
            
        // For example, a wave cleared at 2.0s with earlyEndDelay 1 sets patternEnding at 3.0s. The
        // wait loop then exits at its next 0.1s check, if that comes before patternDuration.
        StartCoroutine(EarlyEndTimer());
    }
    
    private IEnumerator EarlyEndTimer()
    {
        yield return new WaitForSeconds(earlyEndDelay);
        
        if (!patternEnding)
        {
            patternEnding = true;
            
            if (enableDebugLogs)
                Debug.Log($"[{patternName}] Early end timer expired - ending pattern");
        }
    }
    
    private IEnumerator PlaySpawnAnimation()
    {
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Playing spawn animation...");
            
        // Play audio
        if (audioSource != null && spawnSound != null)
        {
            // PlayOneShot layers the clip over anything the source is already playing.
            audioSource.PlayOneShot(spawnSound);
        }
        
        // Trigger animation
        if (bossAnimator != null)
        {
            // The trigger is only set; the wait below is the fixed animationDuration whatever the
            // clip length.
            bossAnimator.SetTrigger(spawnAnimationTrigger);
        }
        
        // Wait for animation duration
        yield return new WaitForSeconds(animationDuration);
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Animation complete");
    }
    
    private void TriggerWaveSpawn()
    {
        if (waveSpawner == null)
        {
            Debug.LogError($"[{patternName}] No OneWaveSpawner assigned!");
            return;
        }
            
        // Reset first if the spawner is not ready
        if (!waveSpawner.IsReadyToSpawn())
        {
            if (enableDebugLogs)
                Debug.Log($"[{patternName}] Spawner not ready, resetting it first");
            // The reset runs whenever IsReadyToSpawn reports false, and SpawnWave is still called
            // straight after it.
            waveSpawner.ResetSpawner();
        }
        
        if (enableDebugLogs)
            Debug.Log($"[{patternName}] Triggering wave spawn on {waveSpawner.name}");
            
        waveSpawner.SpawnWave();
    }
    
    private void FindWaveSpawner()
    {
        // GameObject.Find matches active objects only and returns the first one with that name.
        if (findSpawnerByName)
        {
            // Find by specific GameObject name
            GameObject spawnerObject = GameObject.Find(spawnerObjectName);
            if (spawnerObject != null)
            {
                waveSpawner = spawnerObject.GetComponent<OneWaveSpawner>();
                if (waveSpawner != null)
                {
                    Debug.Log($"[{patternName}] Found spawner by name: {spawnerObjectName}");
                }
                else
                {
                    Debug.LogWarning($"[{patternName}] GameObject '{spawnerObjectName}' found but has no OneWaveSpawner component");
                }
            }
            else
            {
                Debug.LogWarning($"[{patternName}] GameObject '{spawnerObjectName}' not found in scene");
            }
        }
        else
        {
            // Find any OneWaveSpawner (default behavior)
            waveSpawner = FindObjectOfType<OneWaveSpawner>();
            // FindObjectOfType returns an active instance; with several spawners in the scene,
            // which one is not defined.
            if (waveSpawner != null)
            {
                Debug.Log($"[{patternName}] Auto-found spawner: {waveSpawner.name}");
            }
            else
            {
                Debug.LogWarning($"[{patternName}] No OneWaveSpawner found in scene");
            }
        }
    }
    
    /// <summary>
    /// An editor menu action that uses the same lookup and spawn path as the pattern, without
    /// animation, sound or wave-cleared listening.
    /// </summary>
    [ContextMenu("Test Wave Spawn")]
    public void TestWaveSpawn()
    {
        // For testing in editor
        if (waveSpawner == null)
            FindWaveSpawner();
            
        TriggerWaveSpawn();
    }
    
    [ContextMenu("Reset Spawner")]
    public void ResetSpawner()
    {
        if (waveSpawner != null)
        {
            waveSpawner.ResetSpawner();
            // Only logs when a spawner is already assigned; no lookup is attempted here.
            Debug.Log($"[{patternName}] Manually reset spawner");
        }
    }
}
