using UnityEngine;

/// <summary>
/// Utility class to help integrate SpawnerDebugger with the base spawner system.
/// Provides methods that can be called from spawner implementations.
/// </summary>
public class SpawnerDebuggerIntegration : MonoBehaviour
{
    /// <summary>
    /// This component is added by SpawnerDebugger.Start when it is missing, so its Awake runs at
    /// that point and finds the debugger already there.
    /// </summary>
    private SpawnerDebugger debugger;
    private BaseEnemySpawner spawner;

    void Awake()
    {
        debugger = GetComponent<SpawnerDebugger>();
        spawner = GetComponent<BaseEnemySpawner>();

        if (debugger == null)
        {
            Debug.LogError($"[SpawnerDebuggerIntegration] No SpawnerDebugger component found on {gameObject.name}!");
            enabled = false;
            return;
        }

        if (spawner == null)
        {
            Debug.LogError($"[SpawnerDebuggerIntegration] No BaseEnemySpawner component found on {gameObject.name}!");
            enabled = false;
            return;
        }
    }

    // Method that can be called from spawner implementations when enemies are spawned
    public void OnEnemySpawned(GameObject enemyGameObject)
    {
        // Unlike the string version below, a null debugger here is logged as an error and not
        // ignored in silence.
        if (debugger != null)
        {
            debugger.OnEnemySpawned(enemyGameObject);
        }
        else
        {
            Debug.LogError($"[SpawnerDebuggerIntegration] Debugger is null!");
        }
    }

    // Method that can be called from spawner implementations when enemies are spawned
    public void OnEnemySpawned(string enemyName)
    {
        if (debugger != null)
        {
            debugger.OnEnemySpawned(enemyName);
        }
    }
}
