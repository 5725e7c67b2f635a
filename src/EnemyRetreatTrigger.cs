/*
 * Marks an enemy as retreating once its health fraction falls to hpThreshold or it has been alive
 * retreatTimeThreshold seconds, as each check is enabled. It then sets a bool on the animator, and
 * nothing here moves the enemy. The flag only goes one way: once set, Update stops checking, and
 * the bool is cleared only on destroy.
 */
using UnityEngine;

[RequireComponent(typeof(EnemyStats))]
public class EnemyRetreatTrigger : MonoBehaviour
{
    [Header("Retreat Settings")]
    [SerializeField] private float hpThreshold = 0.3f;
    [SerializeField] private float retreatTimeThreshold = 10f;
    [SerializeField] private bool enableHpRetreat = true;
    [SerializeField] private bool enableTimeRetreat = true;
    
    [Header("Animation")]
    [SerializeField] private Animator customAnimator;
    [SerializeField] private string retreatParameterName = "IsRetreating";
    
    private EnemyStats enemyStats;
    private float spawnTime;
    private bool isRetreating;

    void Start()
    {
        enemyStats = GetComponent<EnemyStats>();
        // Time alive is measured from this first frame, not from instantiation.
        spawnTime = Time.time;
        
        if (customAnimator == null)
        {
            customAnimator = GetComponent<Animator>();
            if (customAnimator == null)
            {
                Debug.LogWarning("No Animator component found on " + gameObject.name + ". Retreat animations won't work.");
            }
        }
    }

    void Update()
    {
        if (isRetreating) return;
        
        CheckRetreatConditions();
    }

    private void CheckRetreatConditions()
    {
        if (isRetreating) return;
        
        bool shouldRetreat = false;
        
        // Check HP threshold
        if (enableHpRetreat && enemyStats != null)
        {
            // The test is inclusive, so 30 of 100 health gives 0.3, which meets the default
            // threshold of 0.3.
            float hpPercentage = enemyStats.currentHealth / enemyStats.maxHealth;
            if (hpPercentage <= hpThreshold)
            {
                shouldRetreat = true;
            }
        }

        // Check time threshold
        if (enableTimeRetreat)
        {
            // With the defaults, even an enemy at full health retreats 10 seconds after Start.
            float timeAlive = Time.time - spawnTime;
            if (timeAlive >= retreatTimeThreshold)
            {
                shouldRetreat = true;
            }
        }

        if (shouldRetreat)
        {
            StartRetreat();
        }
    }

    private void StartRetreat()
    {
        isRetreating = true;
        
        // Animation handling
        if (customAnimator != null)
        {
            customAnimator.SetBool(retreatParameterName, true);
        }
    }

    void OnDestroy()
    {
        // Cleanup animation state when destroyed
        if (customAnimator != null)
        {
            // Clears the bool so the animator is not left in the retreat state.
            customAnimator.SetBool(retreatParameterName, false);
        }
    }
}
