/*
 * Keeps one prefab instance alive at each spawn point. Start spawns at every assigned point, and
 * each frame Update looks for slots whose instance is gone and counts down respawnDelay before
 * spawning again. The two per-slot arrays are sized once in Start, so spawnPoints must keep that
 * length afterwards.
 */
using UnityEngine;

public class SpawnPointRespawner : MonoBehaviour
{
    [Tooltip("Prefab to spawn at each spawn point.")]
    public GameObject prefab;

    [Tooltip("Spawn points. One instance will be spawned at each (world position/rotation, not parented).")]
    public Transform[] spawnPoints = new Transform[0];

    [Tooltip("Time in seconds to wait before respawning after a spawned instance is destroyed.")]
    public float respawnDelay = 3f;

    // Per-index countdown (<0 = idle, waiting to spawn)
    private float[] _respawnCountdown;
    // Per-index spawned instance (null if not currently spawned)
    private GameObject[] _spawned;

    void Start()
    {
        // With no prefab or no points the arrays stay null, so Update returns at once and nothing
        // ever spawns.
        if (prefab == null || spawnPoints == null || spawnPoints.Length == 0)
            return;

        _respawnCountdown = new float[spawnPoints.Length];
        _spawned = new GameObject[spawnPoints.Length];

        for (int i = 0; i < spawnPoints.Length; i++)
        {
            _respawnCountdown[i] = -1f;
            _spawned[i] = null;
            if (spawnPoints[i] != null)
                SpawnAt(i);
        }
    }

    void Update()
    {
        if (spawnPoints == null || _respawnCountdown == null || _spawned == null)
            return;

        for (int i = 0; i < spawnPoints.Length; i++)
        {
            if (spawnPoints[i] == null)
                continue;

            // Unity reports a destroyed object as equal to null, so this also catches instances
            // destroyed elsewhere.
            if (_spawned[i] == null)
            {
                // No instance currently: count down until next spawn
                if (_respawnCountdown[i] < 0f)
                    _respawnCountdown[i] = respawnDelay;

                _respawnCountdown[i] -= Time.deltaTime;
                // With respawnDelay 3 at 60 frames per second, this fires after about 180 frames.
                // Resetting to -1 makes the next loss start a full new delay.
                if (_respawnCountdown[i] <= 0f)
                {
                    SpawnAt(i);
                    _respawnCountdown[i] = -1f;
                }
            }
        }
    }

    private void SpawnAt(int index)
    {
        if (spawnPoints == null || index < 0 || index >= spawnPoints.Length)
            return;

        Transform t = spawnPoints[index];
        if (t == null || prefab == null)
            return;

        // The instance is not parented to the spawn point, so moving the point later leaves it in
        // place.
        GameObject instance = Instantiate(prefab, t.position, t.rotation);

        if (_spawned != null)
            _spawned[index] = instance;
    }
}
