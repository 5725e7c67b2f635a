/*
 * Destroys its GameObject on the first frame its ParticleSystem is no longer alive; without a
 * ParticleSystem it stays.
 */
using UnityEngine;

public class SelfDestroyParticle : MonoBehaviour
{
    ParticleSystem particleSystemComponent;

    void Awake()
    {
        particleSystemComponent = GetComponent<ParticleSystem>();
    }

    void Update()
    {
        if (particleSystemComponent && !particleSystemComponent.IsAlive())
        {
            Destroy(gameObject);
        }
    }
}
