using UnityEngine;

public class EnemyParticleTrigger : MonoBehaviour
{
    public ParticleSystem childParticle;

    public void PlayChildParticle()
    {
        if (childParticle != null)
        {
            // Ensure the particle system is active before playing
            if (!childParticle.gameObject.activeInHierarchy)
                childParticle.gameObject.SetActive(true);

            // Stopping first restarts the effect from the beginning when it is triggered again
            // mid-play.
            childParticle.Stop(); // Reset if already playing
            childParticle.Play();
        }
    }

    public void StopChildParticle()
    {
        if (childParticle != null)
        {
            childParticle.Stop();
        }
    }

}
