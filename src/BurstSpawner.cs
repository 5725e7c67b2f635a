using UnityEngine;

/// <summary>
/// Spawns multiple instances of a prefab when the scene starts.
/// Attach to a single GameObject in the scene (e.g. in level-1) and assign the prefab in the Inspector.
/// </summary>
public class BurstSpawner : MonoBehaviour
{
    [Tooltip("Prefab to spawn.")]
    public GameObject prefab;

    [Tooltip("Number of instances to spawn.")]
    public int spawnCount = 1;

    [Tooltip("Optional spawn points. If empty, all instances spawn at this GameObject's position/rotation. " +
             "If set, one per point (up to spawnCount); any extra use this transform.")]
    public Transform[] spawnPoints = new Transform[0];

    private void Start()
    {
        // A missing prefab, or a count of zero or less, spawns nothing.
        if (prefab == null || spawnCount <= 0)
            return;

        int pointCount = spawnPoints != null ? spawnPoints.Length : 0;
        Vector3 defaultPos = transform.position;
        Quaternion defaultRot = transform.rotation;

        for (int i = 0; i < spawnCount; i++)
        {
            Vector3 position = defaultPos;
            Quaternion rotation = defaultRot;

            // Point i is used for instance i; a null entry, or an index past the array's end,
            // falls back to this transform's pose. Points beyond spawnCount are ignored.
            if (i < pointCount && spawnPoints[i] != null)
            {
                position = spawnPoints[i].position;
                rotation = spawnPoints[i].rotation;
            }

            // Instances are not parented, so they stay in the scene if this spawner is destroyed.
            Instantiate(prefab, position, rotation);
        }
    }
}
