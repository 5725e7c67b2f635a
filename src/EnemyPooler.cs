/*
 * Builds inactive copies of each tagged prefab listed in the inspector and hands them out by tag.
 * Each spawn takes the oldest object in its queue, activates and places it, and puts it straight
 * back at the tail. Once every copy has been handed out, the next spawn moves the first object
 * again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Inspector entry: the tag that keys the queue, the prefab to copy, and how many copies Awake
/// creates.
/// </summary>
[System.Serializable]
public class Pool
{
    public string tag;
    public GameObject prefab;
    public int size;
}

public class EnemyPooler : MonoBehaviour
{

    public static EnemyPooler Instance;

    public List<Pool> pools;
    public Dictionary<string, Queue<GameObject>> poolDictionary;

    private void Awake()
    {
        Instance = this;
        poolDictionary = new Dictionary<string, Queue<GameObject>>();
        foreach (Pool pool in pools)
        {
            Queue<GameObject> objPool = new Queue<GameObject>();
            for (int i = 0; i < pool.size; i++)
            {
                GameObject obj = Instantiate(pool.prefab);
                obj.SetActive(false);
                objPool.Enqueue(obj);
            }
            // Two entries with the same tag make Dictionary.Add throw here.
            poolDictionary.Add(pool.tag, objPool);
        }
    }

    public GameObject SpawnFromPool(string tag, Vector3 position, Quaternion rotation)
    {
        if (!poolDictionary.ContainsKey(tag))
        {
            Debug.LogWarning("Pool with tag " + tag + " doesn't exist.");
            return null;
        }

        GameObject objectToSpawn = poolDictionary[tag].Dequeue();

        objectToSpawn.SetActive(true);
        objectToSpawn.transform.position = position;
        objectToSpawn.transform.rotation = rotation;

        poolDictionary[tag].Enqueue(objectToSpawn);

        return objectToSpawn;
    }
}
