/*
 * On Awake, detaches each particle system here or below from this object and clears its stop
 * action, so they outlive its destruction.
 */
using UnityEngine;

public class PersistentParticle : MonoBehaviour
{ // No particles destroy on game object destroy
    private void Awake()
    {
        foreach (ParticleSystem particleSystem in GetComponentsInChildren<ParticleSystem>())
        {
            ParticleSystem.MainModule mod = particleSystem.main;
            mod.stopAction = ParticleSystemStopAction.None;
            particleSystem.transform.SetParent(null);
        }
    }
}
