/*
 * Keeps the assigned ParticleSystem at this object's position and emits single particles, spaced
 * 1/emissionRate seconds apart.
 */
using UnityEngine;

public class ParticleTrail : MonoBehaviour
{
    public ParticleSystem myParticleSystem;
    public float emissionRate = 10f; // Particles per second
    private float nextEmissionTime;

    void Start()
    {
        if (myParticleSystem == null)
        {
            Debug.LogError("Particle system not assigned!");
        }
    }

    void Update()
    {
        myParticleSystem.transform.position = transform.position;

        if (Time.time >= nextEmissionTime)
        {
            myParticleSystem.Emit(1); // Emit one particle
            // At 10 per second the next emission is due 0.1 s later; a frame emits at most one
            // particle.
            nextEmissionTime = Time.time + 1f / emissionRate;
        }
    }
}
