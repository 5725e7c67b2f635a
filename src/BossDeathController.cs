/*
 * Runs a boss's death sequence once, when HandleBossDeath is called from outside. Awake fills in
 * any references left empty in the Inspector. The death call then fires the configured event,
 * stops the state machine and running patterns, clears enemies, points the camera at the boss, and
 * starts three coroutines: kill effects inside the collider bounds, random death sounds, and a
 * delayed win. Only the effect and sound coroutines keep handles, so only those two can be stopped
 * early through the public Stop methods or OnDestroy.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Handles the death sequence for boss entities without Animator components.
/// Manages camera tracking, cleanup, kill effects, and death sounds.
/// </summary>
[RequireComponent(typeof(EnemyStats))]
[RequireComponent(typeof(Collider2D))]
public class BossDeathController : MonoBehaviour
{
    [Header("Required References")]
    [SerializeField] private EnemyStats enemyStats;
    /// <summary>
    /// Left empty, Awake takes CameraMovement.Instance first and searches the scene only when that
    /// singleton is null.
    /// </summary>
    [SerializeField] private CameraMovement cameraMovement;
    [SerializeField] private EnemyCleanupUtility enemyCleanupUtility;
    /// <summary>
    /// Left empty, Awake looks on this GameObject first and then in its children.
    /// </summary>
    [SerializeField] private AdvancedBossStateMachine bossStateMachine;
    
    [Header("Kill Effect Prefabs")]
    [SerializeField] private GameObject killEffect1;
    [SerializeField] private GameObject killEffect2;
    [SerializeField] private GameObject killEffect3;
    
    [Header("Death Sound Clips")]
    [SerializeField] private AudioClip deathSound1;
    [SerializeField] private AudioClip deathSound2;
    [SerializeField] private AudioClip deathSound3;
    /// <summary>
    /// In seconds, counted in 0.5 s steps by PlayDeathSoundsRandomly. At the default 10 the loop
    /// plays 20 sounds, and a value of 0 or less plays until stopped.
    /// </summary>
    [SerializeField] private float deathSoundDuration = 10f;

    [Header("Boss Death Events")]
    [Tooltip("Event triggered when boss death is handled (Kill() called in EnemyStats). Configure in Inspector to add custom actions.")]
    [SerializeField] private UnityEvent onBossDeath;

    [Header("Spawn Settings")]
    [SerializeField] private float spawnInterval = 0.1f;

    [SerializeField] private bool showDebugLogs = true;
    
    /// <summary>
    /// This field is not serialized, so it is always null when Awake runs and is always filled by
    /// GetComponent. RequireComponent keeps a Collider2D on the object.
    /// </summary>
    private Collider2D bossCollider;
    private Coroutine killEffectSpawnCoroutine;
    private Coroutine deathSoundCoroutine;
    /// <summary>
    /// Set once and never cleared, so each component instance can run the death sequence only one
    /// time.
    /// </summary>
    private bool isBossDeathSequenceActive = false;
    
    private void Awake()
    {
        if (enemyStats == null)
        {
            enemyStats = GetComponent<EnemyStats>();
        }
        // Auto-find Collider2D on this GameObject
        if (bossCollider == null)
        {
            bossCollider = GetComponent<Collider2D>();
        }
        if (enemyCleanupUtility == null)
        {
            enemyCleanupUtility = FindObjectOfType<EnemyCleanupUtility>();
            if (enemyCleanupUtility == null)
            {
                Debug.LogError($"[BossDeathController] EnemyCleanupUtility not found in scene for {gameObject.name}!");
            }
        }
        if (cameraMovement == null)
        {
            // Use singleton instance if available, otherwise find in scene
            if (CameraMovement.Instance != null)
            {
                cameraMovement = CameraMovement.Instance;
            }
            else
            {
                cameraMovement = FindObjectOfType<CameraMovement>();
            }
            if (cameraMovement == null)
            {
                Debug.LogError($"[BossDeathController] CameraMovement not found in scene for {gameObject.name}!");
            }
        }
        if (bossStateMachine == null)
        {
            bossStateMachine = GetComponent<AdvancedBossStateMachine>();
            if (bossStateMachine == null)
            {
                bossStateMachine = GetComponentInChildren<AdvancedBossStateMachine>();
            }
        }
    }

    /// <summary>
    /// Called when boss death is handled (on Kill() being called in EnemyStats).
    /// Stops patterns, triggers cleanup and camera tracking.
    /// </summary>
    public void HandleBossDeath()
    {
        // A repeated call only logs a warning, so no coroutines are started twice and the win is
        // not triggered twice.
        if (isBossDeathSequenceActive)
        {
            Debug.LogWarning($"[BossDeathController] Boss death sequence already active for {gameObject.name}");
            return;
        }

        isBossDeathSequenceActive = true;
        DebugLog($"Starting boss death sequence for {gameObject.name}");

        // Invoke configured event first
        onBossDeath?.Invoke();

        // Stop boss state machine and interrupt patterns
        StopBossStateMachineAndPatterns();

        if (enemyCleanupUtility != null)
        {
            DebugLog("Triggering CleanupEnemies(true)...");
            enemyCleanupUtility.CleanupEnemies(true);
        }
        else
        {
            Debug.LogError("[BossDeathController] Cannot cleanup enemies - EnemyCleanupUtility is null!");
        }

        // Trigger camera tracking
        if (cameraMovement != null)
        {
            DebugLog($"Setting camera target to {gameObject.name}...");
            cameraMovement.SetTarget(transform);
        }
        else
        {
            Debug.LogError("[BossDeathController] Cannot set camera target - CameraMovement is null!");
        }
        
        if (bossCollider != null)
        {
            DebugLog("Starting kill effect spawn sequence...");
            // The handle is kept so StopKillEffectSpawning can end this loop, which never ends by
            // itself.
            killEffectSpawnCoroutine = StartCoroutine(SpawnKillEffectsContinuously());
        }
        else
        {
            Debug.LogError("[BossDeathController] Cannot spawn kill effects - Collider2D is null!");
        }
        
        // Sounds start even when the collider is missing and effects cannot spawn.
        deathSoundCoroutine = StartCoroutine(PlayDeathSoundsRandomly());
        
        // Small delay before winning to ensure death effects play
        StartCoroutine(TriggerWinAfterDelay(2f));
    }
    
    private IEnumerator TriggerWinAfterDelay(float delay)
    {
        // Waits in scaled time, so the win fires after two seconds of game time no matter how the
        // effects or sounds are doing.
        yield return new WaitForSeconds(delay);
        
        if (WinCondition.Instance != null)
        {
            DebugLog("Triggering win condition...");
            WinCondition.Instance.TriggerWin();
        }
        else
        {
            Debug.LogError("[BossDeathController] Cannot trigger win - WinCondition.Instance is null!");
        }
    }

    /// <summary>
    /// Spawns kill effects continuously within the boss collider bounds.
    /// </summary>
    private IEnumerator SpawnKillEffectsContinuously()
    {
        // Checked again here because the coroutine reads the field only when it first runs.
        if (bossCollider == null)
        {
            Debug.LogError("[BossDeathController] Cannot spawn kill effects - Collider2D is null!");
            yield break;
        }

        // The loop gives up only when all three prefabs are empty. If at least one is set,
        // GetRandomKillEffect always has something to return.
        if (killEffect1 == null && killEffect2 == null && killEffect3 == null)
        {
            Debug.LogError("[BossDeathController] No kill effect prefabs assigned! Cannot spawn effects.");
            yield break;
        }

        // Spawn effects continuously until stopped externally
        while (true)
        {
            Vector3 spawnPosition = GetRandomPositionInBounds();
            GameObject selectedEffect = GetRandomKillEffect();
            if (selectedEffect != null)
            {
                Instantiate(selectedEffect, spawnPosition, Quaternion.identity);
            }
            
            yield return new WaitForSeconds(spawnInterval);
        }
    }

    /// <summary>
    /// Gets a random position within the boss collider bounds.
    /// </summary>
    private Vector3 GetRandomPositionInBounds()
    {
        if (bossCollider == null)
        {
            return transform.position;
        }

        // The world-space box that contains the collider, so points can fall in its corners
        // outside the collider's real shape.
        Bounds bounds = bossCollider.bounds;
        // The float overload of Random.Range includes both ends. With bounds from (-1,0) to (1,2),
        // x falls in [-1,1] and y in [0,2].
        float randomX = Random.Range(bounds.min.x, bounds.max.x);
        float randomY = Random.Range(bounds.min.y, bounds.max.y);
        
        // Keeps the boss's own z so the effects stay in its depth plane.
        return new Vector3(randomX, randomY, transform.position.z);
    }

    /// <summary>
    /// Gets a random kill effect prefab from available options.
    /// </summary>
    private GameObject GetRandomKillEffect()
    {
        // The list is rebuilt on every call, so changes to the prefab fields during the sequence
        // are seen at the next spawn.
        List<GameObject> availableEffects = new List<GameObject>();
        
        if (killEffect1 != null) availableEffects.Add(killEffect1);
        if (killEffect2 != null) availableEffects.Add(killEffect2);
        if (killEffect3 != null) availableEffects.Add(killEffect3);

        if (availableEffects.Count == 0)
        {
            return null;
        }

        // The int overload excludes the upper end. With two prefabs set, the index is 0 or 1, each
        // about half the time.
        int randomIndex = Random.Range(0, availableEffects.Count);
        return availableEffects[randomIndex];
    }

    /// <summary>
    /// Conditional debug logging that respects the showDebugLogs setting.
    /// </summary>
    private void DebugLog(string message)
    {
        if (showDebugLogs)
        {
            Debug.Log($"[BossDeathController] {message}");
        }
    }

    /// <summary>
    /// Stops the boss state machine and interrupts any running boss patterns immediately.
    /// </summary>
    private void StopBossStateMachineAndPatterns()
    {
        if (bossStateMachine != null)
        {
            DebugLog("Stopping AdvancedBossStateMachine...");
            // ForceDeath is called while the state machine is still enabled, and it is disabled
            // only afterwards.
            bossStateMachine.ForceDeath();
            bossStateMachine.enabled = false;
        }
        else
        {
            Debug.LogWarning($"[BossDeathController] AdvancedBossStateMachine not found on {gameObject.name} or its children");
        }

        // The true argument also finds patterns on inactive children.
        AdvancedBossPattern[] allPatterns = GetComponentsInChildren<AdvancedBossPattern>(true);
        int stoppedCount = 0;
        
        foreach (AdvancedBossPattern pattern in allPatterns)
        {
            // Only patterns reporting IsPatternRunning get StopPattern, and the count exists only
            // for the log below.
            if (pattern != null && pattern.IsPatternRunning)
            {
                DebugLog($"Interrupting pattern: {pattern.PatternName}");
                pattern.StopPattern();
                stoppedCount++;
            }
        }
        
        if (stoppedCount > 0)
        {
            DebugLog($"Stopped {stoppedCount} running pattern(s)");
        }
    }

    /// <summary>
    /// Plays random death sounds from available clips with sound manager.
    /// Continues until deathSoundDuration is reached or sequence is stopped.
    /// If deathSoundDuration is 0 or negative, plays infinitely until cancelled.
    /// </summary>
    private IEnumerator PlayDeathSoundsRandomly()
    {
        // Unlike the effects, the clip list is built once, so clips assigned after the sequence
        // starts are never played.
        List<AudioClip> availableSounds = new List<AudioClip>();
        
        if (deathSound1 != null) availableSounds.Add(deathSound1);
        if (deathSound2 != null) availableSounds.Add(deathSound2);
        if (deathSound3 != null) availableSounds.Add(deathSound3);

        if (availableSounds.Count == 0)
        {
            Debug.LogWarning("[BossDeathController] No death sound clips assigned! Cannot play sounds.");
            yield break;
        }

        float elapsedTime = 0f;
        bool playInfinite = deathSoundDuration <= 0;
        
        // With playInfinite true, elapsedTime stays 0 and the loop never ends by itself, so the
        // completion log below is reached only in timed mode.
        while (playInfinite || elapsedTime < deathSoundDuration)
        {
            int randomIndex = Random.Range(0, availableSounds.Count);
            AudioClip selectedClip = availableSounds[randomIndex];
            
            // If SoundManager.Instance is null, this step plays nothing but still counts its 0.5 s
            // toward the duration.
            if (selectedClip != null && SoundManager.Instance != null)
            {
                SoundManager.Instance.PlaySound(
                    selectedClip,
                    AudioEnums.SoundCategory.SFX,
                    1f,
                    false
                );
            }

            yield return new WaitForSeconds(0.5f);
            // Time is counted in fixed half-second steps, not measured. A duration of 10.2 allows
            // 21 plays, because 10.0 is still below 10.2.
            if (!playInfinite)
            {
                elapsedTime += 0.5f;
            }
        }
        
        DebugLog($"Death sound playback completed after {elapsedTime} seconds.");
    }

    /// <summary>
    /// Stops the kill effect spawning sequence.
    /// </summary>
    public void StopKillEffectSpawning()
    {
        // Clearing the handle after stopping makes a second call do nothing.
        if (killEffectSpawnCoroutine != null)
        {
            StopCoroutine(killEffectSpawnCoroutine);
            killEffectSpawnCoroutine = null;
            DebugLog("Kill effect spawning stopped.");
        }
    }

    /// <summary>
    /// Stops the death sound playback sequence.
    /// </summary>
    public void StopDeathSounds()
    {
        // Same pattern as StopKillEffectSpawning, so calling it more than once, or with no sound
        // coroutine started, does nothing.
        if (deathSoundCoroutine != null)
        {
            StopCoroutine(deathSoundCoroutine);
            deathSoundCoroutine = null;
            DebugLog("Death sound playback stopped.");
        }
    }

    private void OnDestroy()
    {
        // Both Stop methods check for a null handle, so this is harmless when no death sequence
        // ever started.
        StopDeathSounds();
        StopKillEffectSpawning();
    }
}
