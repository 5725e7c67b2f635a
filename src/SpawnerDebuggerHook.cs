using UnityEngine;

/// <summary>
/// This component hooks into any BaseEnemySpawner to track enemy spawning.
/// Attach this alongside SpawnerDebugger to enable automatic enemy tracking.
/// </summary>
public class SpawnerDebuggerHook : MonoBehaviour
{
    /// <summary>
    /// Both references are looked up on the same GameObject, so all three components must sit
    /// together.
    /// </summary>
    private SpawnerDebugger debugger;
    private BaseEnemySpawner spawner;

    void Awake()
    {
        // When either reference is missing the component is turned off, but the public methods
        // below can still be called; they only check that the debugger is not null.
        debugger = GetComponent<SpawnerDebugger>();
        spawner = GetComponent<BaseEnemySpawner>();

        if (debugger == null)
        {
            Debug.LogError($"[SpawnerDebuggerHook] No SpawnerDebugger component found on {gameObject.name}!");
            enabled = false;
            return;
        }

        if (spawner == null)
        {
            Debug.LogError($"[SpawnerDebuggerHook] No BaseEnemySpawner component found on {gameObject.name}!");
            enabled = false;
            return;
        }
    }

    void Start()
    {
        HookIntoSpawner();
    }

    private void HookIntoSpawner()
    {
    }

    // Method to be called from spawners that can be modified
    public void OnEnemySpawned(GameObject enemyGameObject)
    {
        if (debugger != null)
        {
            debugger.OnEnemySpawned(enemyGameObject);
        }
    }

    // Method to be called from spawners that can be modified
    public void OnEnemySpawned(string enemyName)
    {
        if (debugger != null)
        {
            debugger.OnEnemySpawned(enemyName);
        }
    }
}
