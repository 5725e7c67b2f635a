/*
 * Spawns a prefab at its own position, either after a fixed delay or when the Player-tagged object
 * comes within proximityRange. After that it either repeats every repeatRate seconds or destroys
 * itself. In proximity mode with repeating on, leaving the range cancels the repeat and rearms the
 * spawner, so re-entering spawns again at once.
 */
using UnityEngine;

public class DesignatedSpawner : MonoBehaviour
{
    public GameObject prefabToSpawn;
    public float spawnDelay = 5f;
    public float repeatRate;
    public float proximityRange;   // Used only when useTimeToSpawn is off and set beyond 0.
    public bool useTimeToSpawn = true;

    private float startTime;
    private bool hasSpawned = false;
    private bool isRepeating = false;
    private GameObject player;
    private bool wasInRange = false;

    void Start()
    {
        startTime = Time.time;
        // Looked up only once, so if no Player exists at Start, proximity mode never fires.
        player = GameObject.FindGameObjectWithTag("Player");

        if (useTimeToSpawn)
            Invoke("SpawnObject", spawnDelay);
    }

    void Update()
    {
        if (!useTimeToSpawn && proximityRange > 0 && player != null)
        {
            float distance = Vector3.Distance(transform.position, player.transform.position);
            bool isInRange = distance <= proximityRange;

            if (isInRange && !hasSpawned)
            {
                SpawnObject();
                wasInRange = true;
            }
            else if (isInRange)
            {
                wasInRange = true;
            }
            else if (!isInRange && isRepeating && wasInRange)
            {
                CancelInvoke("SpawnObject");
                isRepeating = false;
                hasSpawned = false;
                wasInRange = false;
            }
            else
            {
                wasInRange = false;
            }
        }
    }

    void SpawnObject()
    {
        Instantiate(prefabToSpawn, transform.position, Quaternion.identity);
        hasSpawned = true;

        // isRepeating stops the schedule from being started twice, since each repeated call
        // re-enters this method. With repeatRate 0 the spawner destroys itself after its single
        // spawn; in timer mode the elapsed-time test holds because Invoke ran after spawnDelay.
        if (repeatRate > 0 && !isRepeating)
        {
            isRepeating = true;
            InvokeRepeating("SpawnObject", repeatRate, repeatRate);
        }
        else if (repeatRate <= 0)
        {
            if ((useTimeToSpawn && Time.time - startTime >= spawnDelay) || !useTimeToSpawn)
                Destroy(gameObject);
        }
    }

    void OnDrawGizmos()
    {
        if (!useTimeToSpawn && proximityRange > 0)
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireSphere(transform.position, proximityRange);
        }
    }
}
