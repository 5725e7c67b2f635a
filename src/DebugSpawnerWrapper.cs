using UnityEngine;
using System.Reflection;

/// <summary>
/// Wrapper component that hooks into the BaseEnemySpawner to provide debug tracking
/// </summary>
public class DebugSpawnerWrapper : MonoBehaviour
{
    private SpawnerDebugger debugger;
    private BaseEnemySpawner originalSpawner;
    private bool isHooked = false;
    private MethodInfo spawnAllWavesMethod;
    private FieldInfo spawningCoroutineField;
    private FieldInfo currentWaveCoroutineField;

    private void Awake()
    {
        debugger = GetComponent<SpawnerDebugger>();
        originalSpawner = GetComponent<BaseEnemySpawner>();

        if (debugger == null)
        {
            Debug.LogError($"[DebugSpawnerWrapper] No SpawnerDebugger component found on {gameObject.name}!");
            enabled = false;
            return;
        }

        if (originalSpawner == null)
        {
            Debug.LogError($"[DebugSpawnerWrapper] No BaseEnemySpawner component found on {gameObject.name}!");
            enabled = false;
            return;
        }

        // Cache reflection fields for debugging purposes
        spawnAllWavesMethod = typeof(BaseEnemySpawner).GetMethod("SpawnAllWaves",
            BindingFlags.NonPublic | BindingFlags.Instance);
        spawningCoroutineField = typeof(BaseEnemySpawner).GetField("spawningCoroutine",
            BindingFlags.NonPublic | BindingFlags.Instance);
        currentWaveCoroutineField = typeof(BaseEnemySpawner).GetField("currentWaveCoroutine",
            BindingFlags.NonPublic | BindingFlags.Instance);
    }

    private void Start()
    {
        HookIntoSpawner();
    }

    private void HookIntoSpawner()
    {
        // Nothing is patched here; spawns reach the debugger only when code calls OnEnemySpawned.
        if (isHooked) return;

        // Spawns are reported through manual calls to OnEnemySpawned
        isHooked = true;
    }

    /// <summary>
    /// Call this method whenever an enemy is spawned
    /// </summary>
    public void OnEnemySpawned(GameObject enemyGameObject)
    {
        if (debugger != null)
        {
            debugger.OnEnemySpawned(enemyGameObject);
        }
    }

    /// <summary>
    /// Convenience method that takes just the enemy name
    /// </summary>
    public void OnEnemySpawned(string enemyName)
    {
        if (debugger != null)
        {
            debugger.OnEnemySpawned(enemyName);
        }
    }
}
