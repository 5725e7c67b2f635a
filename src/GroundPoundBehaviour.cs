using UnityEngine;

/// <summary>
/// Spawns a shockwave child that damages the player on trigger contact and hides this object once
/// the "Shockwave" animation has played through once.
/// </summary>
public class GroundPoundBehaviour : MonoBehaviour
{
    public GameObject shockwave; // Reference to the Shockwave GameObject
    public int damage = 0;
    private Collider2D shockwaveCollider; // Collider component of the child
    private Animator shockwaveAnimator;   // Animator component of the child

    void Start()
    {
        if (shockwave != null)
        {
            // Get the Collider component from the child and assign it
            shockwaveCollider = shockwave.GetComponent<Collider2D>();
            if (shockwaveCollider != null)
            {
                shockwaveCollider.isTrigger = true; // Ensure it's a trigger for collision detection
                // The helper is added at runtime because trigger callbacks fire on the object that
                // owns the collider, not on this parent; it forwards them back here.
                shockwaveCollider.gameObject.AddComponent<TriggerEventHelper>().SetParent(this.gameObject, this);
            }
            else
            {
                Debug.LogError("Collider component not found on the shockwave GameObject!");
            }

            // Get the Animator component from the child
            shockwaveAnimator = shockwave.GetComponent<Animator>();
            if (shockwaveAnimator == null)
            {
                Debug.LogError("Animator component not found on the shockwave GameObject!");
                // Returning here leaves shockwaveAnimator null, so Update never hides the object
                // and it stays active.
                return;
            }
        }
        else
        {
            Debug.LogError("Shockwave GameObject not assigned!");
        }
    }

    /// <summary>
    /// Despite the name, this only deactivates the object, so it can be reused by re-enabling it.
    /// </summary>
    public void DestroyObject()
    {
        // Disable the GameObject
        gameObject.SetActive(false);
    }


    void Update()
    {
        // Check if the shockwave animation has finished
        if (shockwaveAnimator != null && IsAnimationFinished())
        {
            // Destroy the ground pound object after the animation finishes
            DestroyObject();
        }
    }

    public void HandleTriggerEnter(Collider2D other)
    {
        // Check if the collided object is the player
        if (other.CompareTag("Player"))
        {
            UnitsStats playerHealth = other.GetComponent<UnitsStats>();

            if (playerHealth != null)
            {
                // Damage defaults to 0, so contact hurts only if the value is set in the inspector
                // or by the spawner.
                playerHealth.TakeDamage(damage);
            }
        }
    }

    /// <summary>
    /// Layer 0 only; a state with another name never counts as finished, and normalizedTime reaches
    /// 1.0 at the end of the first loop.
    /// </summary>
    private bool IsAnimationFinished()
    {
        // Get the current animation state information
        AnimatorStateInfo stateInfo = shockwaveAnimator.GetCurrentAnimatorStateInfo(0);

        // Return true if the shockwave animation has finished playing
        return stateInfo.IsName("Shockwave") && stateInfo.normalizedTime >= 1.0f;
    }

    // Nested helper class to forward trigger events from the shockwave
    private class TriggerEventHelper : MonoBehaviour
    {
        private GameObject parent;
        private GroundPoundBehaviour behaviour;

        public void SetParent(GameObject parent, GroundPoundBehaviour behaviour)
        {
            this.parent = parent;
            this.behaviour = behaviour;
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            if (behaviour != null)
            {
                behaviour.HandleTriggerEnter(other);
            }
        }
    }
}
