using UnityEngine;

/// <summary>
/// Switches the Animator and every particle system, including inactive children, to unscaled time
/// so they keep playing while Time.timeScale is 0, for example on a pause menu.
/// </summary>
public class AnimatorUnscaledTime : MonoBehaviour
{
    private Animator animator;
    private ParticleSystem[] particleSystems;

    void Start()
    {
        SetAnimatorToUnscaledTime();
        SetParticleSystemsToUnscaledTime();
    }

    void SetAnimatorToUnscaledTime()
    {
        // Get the Animator component
        animator = GetComponent<Animator>();

        // If the Animator is found, set it to use unscaled time
        if (animator != null)
        {
            animator.updateMode = AnimatorUpdateMode.UnscaledTime;
        }
        else
        {
            Debug.LogWarning("⚠️ Animator component not found on: " + gameObject.name);
        }
    }

    void SetParticleSystemsToUnscaledTime()
    {
        // Get all ParticleSystem components on this GameObject and its children
        particleSystems = GetComponentsInChildren<ParticleSystem>(true); // true to include inactive ones
        
        if (particleSystems.Length > 0)
        {
            foreach (ParticleSystem particleSystem in particleSystems)
            {
                // Get the main module and set to use unscaled time
                var main = particleSystem.main;
                main.useUnscaledTime = true;
            }
            
            Debug.Log($"🎨 Set {particleSystems.Length} particle system(s) to use unscaled time on: {gameObject.name}");
        }
        else
        {
            Debug.LogWarning("⚠️ No ParticleSystem components found on: " + gameObject.name);
        }
    }
}
