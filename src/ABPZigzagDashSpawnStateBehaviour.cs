/*
 * Lets an Animator state, instead of an animation event, call SpawnSlash on the boss pattern when
 * the state is entered or exited, chosen by spawnTiming. It finds the ABPZigzagDashSpawn component
 * from the animator's object on first use and keeps it; SpawnSlash itself still refuses to spawn
 * while the pattern is inactive.
 */
using UnityEngine;

/// <summary>
/// StateMachineBehaviour that spawns the ABPZigzagDashSpawn prefab during animation state transitions.
/// Attach this to your animation state in the Animator Controller.
/// </summary>
public class ABPZigzagDashSpawnStateBehaviour : StateMachineBehaviour
{
    [Header("Configuration")]
    [SerializeField] 
    [Tooltip("Reference to the ABPZigzagDashSpawn component")]
    private ABPZigzagDashSpawn zigzagDashSpawn;
    
    [SerializeField]
    [Tooltip("When to spawn the prefab")]
    private SpawnTiming spawnTiming = SpawnTiming.OnStateEnter;
    
    [SerializeField]
    [Tooltip("Enable debug logs")]
    private bool enableDebugLogs = true;
    
    private enum SpawnTiming
    {
        OnStateEnter,
        OnStateExit
    }
    
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Only one of the two callbacks acts, depending on spawnTiming.
        if (spawnTiming == SpawnTiming.OnStateEnter)
        {
            SpawnPrefab(animator, "OnStateEnter");
        }
    }
    
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (spawnTiming == SpawnTiming.OnStateExit)
        {
            SpawnPrefab(animator, "OnStateExit");
        }
    }
    
    /// <summary>
    /// Spawns the prefab by calling SpawnSlash method on the ABPZigzagDashSpawn component.
    /// </summary>
    private void SpawnPrefab(Animator animator, string timing)
    {
        // Auto-find zigzagDashSpawn if not assigned
        if (zigzagDashSpawn == null)
        {
            zigzagDashSpawn = animator.GetComponent<ABPZigzagDashSpawn>();
            if (zigzagDashSpawn == null)
            {
                zigzagDashSpawn = animator.GetComponentInParent<ABPZigzagDashSpawn>();
            }
            if (zigzagDashSpawn == null)
            {
                zigzagDashSpawn = animator.GetComponentInChildren<ABPZigzagDashSpawn>();
            }
        }
        
        if (zigzagDashSpawn != null)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"[StateMachineBehaviour] Calling SpawnSlash from {timing} at frame {Time.frameCount}");
            }
            zigzagDashSpawn.SpawnSlash();
        }
        else
        {
            // The warning shows only with debug logs on; the lookup is retried at the next enter
            // or exit.
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[StateMachineBehaviour] ABPZigzagDashSpawn component not found! Cannot spawn prefab.");
            }
        }
    }
}
