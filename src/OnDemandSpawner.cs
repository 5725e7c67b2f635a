/*
 * Instantiates the assigned prefab at this object's position with no rotation whenever SpawnPrefab
 * is called; with no prefab assigned it only logs a warning.
 */
using UnityEngine;

public class OnDemandSpawner : MonoBehaviour
{
    public GameObject prefabToSpawn;
    
    public void SpawnPrefab()
    {
        if (prefabToSpawn != null)
        {
            // Instantiate the prefab at the spawner's position
            GameObject spawnedObject = Instantiate(prefabToSpawn, transform.position, Quaternion.identity);
        }
        else
        {
            Debug.LogWarning("Prefab to spawn is not assigned.");
        }
    }
}
