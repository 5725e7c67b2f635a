using UnityEngine;

/// <summary>
/// Handles damage logic for a fire beam attack.
/// Deals damage to the player or a barrier if the beam hits them.
/// </summary>
[RequireComponent(typeof(Collider2D))]
public class FireBeamDamage : MonoBehaviour
{
    [Header("Damage Settings")]
    [SerializeField] private int damage = 15;
    [SerializeField] private float duration = 2f; // How long damage is active
    
    private Collider2D beamCollider;
    private float startTime;

    void Awake()
    {
        beamCollider = GetComponent<Collider2D>();
        // Forced to trigger so OnTriggerEnter2D fires and the beam does not physically block
        // anything.
        beamCollider.isTrigger = true;
        // Timed from Awake, so the beam is removed duration seconds after it is created.
        startTime = Time.time;
    }

    void Update()
    {
        // Destroy self after duration
        if (Time.time - startTime >= duration)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Damage applies only once per entry; a target staying inside the beam is not hit again, and
    /// OnTriggerStay2D is empty.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            if (other.TryGetComponent<UnitsStats>(out var playerStats))
            {
                playerStats.TakeDamage(damage);
                Debug.Log($"FireBeam hit player. Damage: {damage}");
            }
        }
        else if (other.CompareTag("Barrier"))
        {
            if (other.TryGetComponent<BarrierBehaviour>(out var barrier))
            {
                barrier.TakeDamage(damage);
                Debug.Log($"FireBeam hit barrier. Damage: {damage}");
            }
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
    }
}
