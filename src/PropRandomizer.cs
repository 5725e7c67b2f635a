using System.Collections.Generic;
using UnityEngine;

public class PropRandomizer : MonoBehaviour
{
    public List<GameObject> propSpawnPoints;   // List of GameObjects for prop spawn points
    public List<GameObject> propPrefabs;       // List of prefabs to randomize

    private void Start()
    {
        SpawnProps();
    }

    private void SpawnProps()
    {
        foreach (GameObject spawnPoint in propSpawnPoints)
        {
            // The int overload excludes the upper bound, so the index is always valid. An empty
            // prefab list throws here.
            int randomIndex = Random.Range(0, propPrefabs.Count);
            GameObject propInstance = Instantiate(propPrefabs[randomIndex], spawnPoint.transform.position, Quaternion.identity);

            // Set parent to keep Hierarchy tidy
            propInstance.transform.parent = spawnPoint.transform;
        }
    }
}
