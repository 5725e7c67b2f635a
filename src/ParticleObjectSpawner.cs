/*
 * When particles from the ParticleSystem on this object collide with something, spawns
 * prefabToSpawn at each contact point, facing along that particle's velocity. Awake caches the
 * system and one reusable list of collision events.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleObjectSpawner : MonoBehaviour
{
    [SerializeField] private GameObject prefabToSpawn;

    private ParticleSystem particleSystem;
    private List<ParticleCollisionEvent> collisionEvents;

    private void Awake()
    {
        particleSystem = GetComponent<ParticleSystem>();
        collisionEvents = new List<ParticleCollisionEvent>();
    }

    private void OnParticleCollision(GameObject other)
    {
        // Fills the shared list with this collision's events against other, so no new list is
        // allocated per collision.
        particleSystem.GetCollisionEvents(other, collisionEvents);

        foreach (ParticleCollisionEvent collisionEvent in collisionEvents)
        {
            Instantiate(prefabToSpawn, collisionEvent.intersection, Quaternion.LookRotation(collisionEvent.velocity));
        }
    }
}
