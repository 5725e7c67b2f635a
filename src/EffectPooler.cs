/*
 * Keeps one scene-wide pool of inactive ParticleSystem copies of a single prefab, parented under
 * this object. Callers take one with GetPooledObject, which activates it, and hand it back with
 * ReturnToPool, which deactivates it and queues it again.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectPooler : MonoBehaviour
{
    public static EffectPooler instance;

    public ParticleSystem prefab;

    public int poolSize = 20;

    private Queue<ParticleSystem> pool;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        // The null check lets GetPooledObject build the pool early if it is called before Start,
        // and stops Start from building a second pool afterwards.
        if (pool != null) return;
        pool = new Queue<ParticleSystem>();
        for (int i = 0; i < poolSize; i++)
        {
            ParticleSystem obj = Instantiate(prefab, transform);
            obj.gameObject.SetActive(false);
            pool.Enqueue(obj);
        }
    }

    public ParticleSystem GetPooledObject()
    {
        if (pool == null) Start();
        if (pool.Count > 0)
        {
            ParticleSystem obj = pool.Dequeue();
            obj.gameObject.SetActive(true);
            return obj;
        }
        
        // When the queue is empty, an extra copy is made rather than failing.
        ParticleSystem newObj = Instantiate(prefab, transform);
        return newObj;
    }

    public void ReturnToPool(ParticleSystem obj)
    {
        obj.gameObject.SetActive(false);
        pool.Enqueue(obj);
    }
}
