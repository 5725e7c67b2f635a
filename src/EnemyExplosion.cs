/*
 * Explosion that damages what it touches and removes itself when its animation ends. Awake makes
 * the collider a trigger. OnTriggerEnter2D damages a Player-tagged UnitsStats or a Barrier-tagged
 * BarrierBehaviour once per entry. Update destroys the object once layer 0 reports the Explosion
 * state finished.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(Collider2D))]
public class EnemyExplosion : MonoBehaviour
{
    [Header("Damage Settings")]
    [SerializeField] private int damage = 10;

    private Animator animator;
    private Collider2D explosionCollider;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        explosionCollider = GetComponent<Collider2D>();

        // Ensure the collider acts as a trigger
        explosionCollider.isTrigger = true;
    }

    private void Update()
    {
        // Check if the animation is finished
        if (IsAnimationFinished())
            Destroy(gameObject);
    }
    
    private void OnTriggerEnter2D(Collider2D other) 
    {
        if (other.CompareTag("Player")) 
        {
            if (other.TryGetComponent<UnitsStats>(out UnitsStats unit)) 
            {
                unit.TakeDamage(damage);
            }
        }
        else if (other.CompareTag("Barrier"))
        {
            if (other.TryGetComponent<BarrierBehaviour>(out BarrierBehaviour unit))
            {
                unit.TakeDamage(damage);
            }
        }
    }

    private bool IsAnimationFinished()
    {
        // Check if the current animation state is complete
        AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
        // normalizedTime counts whole plays, so 1.0 marks the end of the first one; in any other
        // state the object stays.
        return stateInfo.IsName("Explosion") && stateInfo.normalizedTime >= 1.0f;
    }
}
