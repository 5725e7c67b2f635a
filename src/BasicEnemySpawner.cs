// BasicEnemySpawner.cs
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Runs the base spawner's waves in order, starting from currentWaveIndex. After the last wave it
/// loops back to the first. It waits out pauses both at the top of the loop and before each wave.
/// </summary>
public class BasicEnemySpawner : BaseEnemySpawner
{   
    private void OnDisable()
    {
       
        Debug.Log($"🔄 BasicEnemySpawner {gameObject.name} OnDisable - States before base.OnDisable:");
        Debug.Log($"IsSpawning={isSpawning}, IsPaused={isPaused}, WaveIndex={currentWaveIndex}");
        
        // The state is logged before base.OnDisable runs, so the log shows the values as they were
        // at the moment of disabling.
        base.OnDisable();
    }

    protected override void OnEnable()
    {
      
        Debug.Log($"🔄 BasicEnemySpawner {gameObject.name} OnEnable - Initial States:");
        Debug.Log($"IsSpawning={isSpawning}, IsPaused={isPaused}, WaveIndex={currentWaveIndex}");

        
        // Resetting here makes a re-enabled spawner begin again from the first wave and unpaused.
        // Any stored coroutine handles are stopped so an earlier SpawnAllWaves or wave run cannot
        // keep going next to the new one.
        isSpawning = false;
        isPaused = false;
        currentWaveIndex = 0;
        elapsedWaveTime = 0;
        shouldStopCurrentWave = false;
        
        if (spawningCoroutine != null)
        {
            StopCoroutine(spawningCoroutine);
            spawningCoroutine = null;
        }
        
        if (currentWaveCoroutine != null)
        {
            StopCoroutine(currentWaveCoroutine);
            currentWaveCoroutine = null;
        }

        Debug.Log($"🔄 BasicEnemySpawner {gameObject.name} OnEnable - After Reset:");
        Debug.Log($"IsSpawning={isSpawning}, IsPaused={isPaused}, WaveIndex={currentWaveIndex}");

        // The base OnEnable runs only after the reset, so it sees the cleared state.
        base.OnEnable();
        // Spawning is started one frame later through DelayedStart, not directly from OnEnable.
        StartCoroutine(DelayedStart());
    }

    private IEnumerator DelayedStart()
    {
        // Yields one frame so StartSpawning runs after the current frame's enable calls. The log
        // below reports whether SpawnManager.Instance is set by then.
        yield return null;

        Debug.Log($"🎮 BasicEnemySpawner {gameObject.name} DelayedStart - Before StartSpawning");
        Debug.Log($"Waves Count: {waves?.Length ?? 0}");
        Debug.Log($"SpawnManager Ready: {SpawnManager.Instance != null}");

        
        // A stop requested during that frame takes priority over the automatic start.
        if (stopRequested)
        {
            Debug.Log($"⚠️ Spawner {gameObject.name} stop was requested, skipping DelayedStart");
            yield break;
        }
        
        if (!isPaused)
        {
            StartSpawning();
        }
        else
        {
            Debug.Log($"⚠️ Spawner {gameObject.name} is paused, skipping DelayedStart");
        }
        
        Debug.Log($"🎮 BasicEnemySpawner {gameObject.name} DelayedStart - After StartSpawning");
        Debug.Log($"IsSpawning={isSpawning}, IsPaused={isPaused}, WaveIndex={currentWaveIndex}");
    }

    public override void StartSpawning()
    {
        Debug.Log($"🎮 Attempting to start spawning on {gameObject.name}");
        Debug.Log($"Current States - IsSpawning:{isSpawning}, IsPaused:{isPaused}");

        // Missing or empty waves abort with an error and leave isSpawning false, so a later call
        // can try again.
        if (waves == null || waves.Length == 0)
        {
            Debug.LogError($"❌ No waves configured for spawner {gameObject.name}!");
            return;
        }

        if (isPaused)
        {
            Debug.Log($"⚠️ Spawner {gameObject.name} is paused, ignoring StartSpawning");
            return;
        }

        // The isSpawning guard turns repeated calls into no-ops while a run is active. A stale
        // handle is stopped before the new SpawnAllWaves is stored.
        if (!isSpawning)
        {
            isSpawning = true;
            shouldStopCurrentWave = false;
            
            if (spawningCoroutine != null)
                StopCoroutine(spawningCoroutine);
                
            spawningCoroutine = StartCoroutine(SpawnAllWaves());
            Debug.Log($"✅ Spawning Started on {gameObject.name}");
        }
        else
        {
            Debug.Log($"⚠️ Spawner {gameObject.name} is already spawning!");
        }
    }

    protected override IEnumerator SpawnAllWaves()
    {
        Debug.Log($"🌊 SpawnAllWaves Started - IsSpawning={isSpawning}, IsPaused={isPaused}");
        
        // The outer loop repeats the whole wave sequence for as long as isSpawning stays true.
        while (isSpawning)
        {
            Debug.Log($"🔄 Main Spawn Loop - IsPaused={isPaused}");
            
            // After a pause the loop restarts with continue, so the pause check runs again before
            // any wave begins.
            if (isPaused)
            {
                Debug.Log("⏸️ Spawner is paused, waiting...");
                yield return new WaitUntil(() => !isPaused);
                Debug.Log("▶️ Spawner resumed from pause");
                continue;
            }

            // Starting at currentWaveIndex resumes at the saved wave. For example, with 3 waves
            // and an index of 1, waves 2 and 3 run, the index is then reset to 0, and the next
            // pass runs all three.
            for (int waveIndex = currentWaveIndex; waveIndex < waves.Length && isSpawning; waveIndex++)
            {
                Debug.Log($"📝 Starting Wave {waveIndex + 1}/{waves.Length}");
                
                while (isPaused)
                {
                    Debug.Log("⏸️ Wave paused before start");
                    yield return new WaitUntil(() => !isPaused);
                    Debug.Log("▶️ Wave resumed");
                }
                
                // This is checked after the pause wait because spawning may have been stopped
                // while the spawner was paused.
                if (!isSpawning)
                {
                    Debug.Log("⚠️ Spawning stopped during wave preparation");
                    break;
                }
                
                // The index is stored before the wave starts, so a restart resumes at this wave
                // rather than the next one.
                currentWaveIndex = waveIndex;
                Debug.Log($"🎯 Beginning Wave {currentWaveIndex + 1} spawn sequence");
                
                currentWaveCoroutine = StartCoroutine(SpawnEnemies(waves[waveIndex]));
                // Yielding on the wave coroutine makes each wave finish before the next one
                // begins.
                yield return currentWaveCoroutine;
                
                Debug.Log($"✅ Completed Wave {currentWaveIndex + 1}");
            }
            
            Debug.Log("🔄 Resetting wave index");
            currentWaveIndex = 0;
        }
        
        Debug.Log("🛑 SpawnAllWaves ended");
    }
}
