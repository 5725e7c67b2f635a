using UnityEngine;

/// <summary>
/// VFX Scaler that scales the entire GameObject using transform.localScale
/// instead of modifying parent-child relationships.
/// </summary>
public class VFXScaler : MonoBehaviour
{
    [Header("Scaling Settings")]
    [SerializeField] private float scaleMultiplier = 1f;
    [SerializeField] private bool scaleOnStart = false;
    
    private Vector3 originalScale;
    private bool hasBeenScaled = false;
    
    private void Start()
    {
        // Store the original scale, unless ScaleVFX already did
        if (!hasBeenScaled) originalScale = transform.localScale;
        
        if (scaleOnStart)
        {
            ScaleVFX(scaleMultiplier);
        }
    }
    
    /// <summary>
    /// Scales the entire GameObject using transform.localScale
    /// </summary>
    /// <param name="multiplier">The scale multiplier to apply</param>
    public void ScaleVFX(float multiplier)
    {
        // Reset to original scale first if already scaled
        if (hasBeenScaled)
        {
            transform.localScale = originalScale;
            ResetParticleSystems();
        }
        else originalScale = transform.localScale;
        
        // Apply the scaling using transform.localScale
        transform.localScale = originalScale * multiplier;
        
        // Also scale any particle systems to maintain visual consistency
        ScaleParticleSystems(multiplier);
        
        // The stored multiplier is the divisor for the next reset, so it must equal the factor
        // actually applied to the particles.
        scaleMultiplier = multiplier;
        hasBeenScaled = true;
    }
    
    /// <summary>
    /// Resets particle systems to their original properties
    /// </summary>
    private void ResetParticleSystems()
    {
        // Undoes ScaleParticleSystems by dividing by the last applied multiplier. For example, a
        // start size of 0.5 scaled by 2 becomes 1, and dividing by 2 brings it back to 0.5.
        ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>();
        
        foreach (ParticleSystem ps in particleSystems)
        {
            // A system on this object itself was not scaled, so it is not reset either.
            if (ps.transform == transform) continue;
            // Only the .constant value is read, and a constant MinMaxCurve is written back, so any
            // curve or random-range mode becomes a single constant value.
            var main = ps.main;
            
            // Reset start size to original value
            main.startSize = new ParticleSystem.MinMaxCurve(main.startSize.constant / scaleMultiplier);
            
            // Reset start speed to original value
            main.startSpeed = new ParticleSystem.MinMaxCurve(main.startSpeed.constant / scaleMultiplier);
            
            // Reset shape module properties
            var shape = ps.shape;
            // Modules are scaled and reset only while enabled. If a module is toggled between a
            // scale and a reset, its values no longer return to the original.
            if (shape.enabled)
            {
                shape.radius = shape.radius / scaleMultiplier;
                shape.scale = shape.scale / scaleMultiplier;
            }
            
            // Reset velocity over lifetime module
            var velocityOverLifetime = ps.velocityOverLifetime;
            if (velocityOverLifetime.enabled)
            {
                velocityOverLifetime.x = new ParticleSystem.MinMaxCurve(velocityOverLifetime.x.constant / scaleMultiplier);
                velocityOverLifetime.y = new ParticleSystem.MinMaxCurve(velocityOverLifetime.y.constant / scaleMultiplier);
                velocityOverLifetime.z = new ParticleSystem.MinMaxCurve(velocityOverLifetime.z.constant / scaleMultiplier);
            }
            
            // Reset force over lifetime module
            var forceOverLifetime = ps.forceOverLifetime;
            if (forceOverLifetime.enabled)
            {
                forceOverLifetime.x = new ParticleSystem.MinMaxCurve(forceOverLifetime.x.constant / scaleMultiplier);
                forceOverLifetime.y = new ParticleSystem.MinMaxCurve(forceOverLifetime.y.constant / scaleMultiplier);
                forceOverLifetime.z = new ParticleSystem.MinMaxCurve(forceOverLifetime.z.constant / scaleMultiplier);
            }
        }
    }
    
    /// <summary>
    /// Scales particle systems to maintain visual consistency
    /// </summary>
    /// <param name="scaleMultiplier">The scale multiplier being applied</param>
    private void ScaleParticleSystems(float scaleMultiplier)
    {
        // Also returns a ParticleSystem on this object itself; it is skipped below because the
        // transform scale already applies to it. Each child system is scaled once per call.
        ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>();
        
        foreach (ParticleSystem ps in particleSystems)
        {
            if (ps.transform == transform) continue;
            var main = ps.main;
            
            // Scale start size
            main.startSize = new ParticleSystem.MinMaxCurve(main.startSize.constant * scaleMultiplier);
            
            // Scale start speed
            main.startSpeed = new ParticleSystem.MinMaxCurve(main.startSpeed.constant * scaleMultiplier);
            
            // Scale shape module
            var shape = ps.shape;
            if (shape.enabled)
            {
                // Shape radius and scale are multiplied only for child systems; the system on
                // this object itself is skipped above.
                shape.radius = shape.radius * scaleMultiplier;
                shape.scale = shape.scale * scaleMultiplier;
            }
            
            // Scale velocity over lifetime
            var velocityOverLifetime = ps.velocityOverLifetime;
            if (velocityOverLifetime.enabled)
            {
                velocityOverLifetime.x = new ParticleSystem.MinMaxCurve(velocityOverLifetime.x.constant * scaleMultiplier);
                velocityOverLifetime.y = new ParticleSystem.MinMaxCurve(velocityOverLifetime.y.constant * scaleMultiplier);
                velocityOverLifetime.z = new ParticleSystem.MinMaxCurve(velocityOverLifetime.z.constant * scaleMultiplier);
            }
            
            // Scale force over lifetime
            var forceOverLifetime = ps.forceOverLifetime;
            if (forceOverLifetime.enabled)
            {
                forceOverLifetime.x = new ParticleSystem.MinMaxCurve(forceOverLifetime.x.constant * scaleMultiplier);
                forceOverLifetime.y = new ParticleSystem.MinMaxCurve(forceOverLifetime.y.constant * scaleMultiplier);
                forceOverLifetime.z = new ParticleSystem.MinMaxCurve(forceOverLifetime.z.constant * scaleMultiplier);
            }
        }
    }
}
