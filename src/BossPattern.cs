using UnityEngine;

/// <summary>
/// Base class for all boss attack patterns
/// Provides common functionality and interface
/// </summary>
public abstract class BossPattern : MonoBehaviour
{
    // Pattern timing
    [Header("Pattern Timing")]
    [SerializeField] protected float duration = 5f;
    [SerializeField] protected float cooldown = 2f;
    
    // References
    protected EnemyStats stats;
    /// <summary>
    /// No null check here, unlike the other references.
    /// </summary>
    protected EnemyAnimator enemyAnimator;
    protected Transform formationTransform;
    protected BossController bossController;
    
    // Properties
    public float Duration => duration;
    public float Cooldown => cooldown;
    /// <summary>
    /// Subclasses return true to have their step driven from FixedUpdate instead of Update.
    /// </summary>
    public virtual bool UseFixedUpdateForPatternStep => false;
    
    /// <summary>
    /// Initialize pattern with references
    /// </summary>
    public virtual void Initialize(EnemyStats stats, EnemyAnimator enemyAnimator, Transform formation, BossController controller)
    {
        // Logs errors for missing references but keeps them; subclasses must still handle null
        // themselves.
        Debug.Log("Initializing pattern: " + GetType().Name);
        this.stats = stats;
        this.enemyAnimator = enemyAnimator;
        this.formationTransform = formation;
        this.bossController = controller;
        
        // Verify references were set correctly
        if (this.stats == null) Debug.LogError("Stats is null!");
        if (this.formationTransform == null) Debug.LogError("Formation is null!");
        if (this.bossController == null) Debug.LogError("Controller is null!");
    }
    
    /// <summary>
    /// Start executing the pattern
    /// </summary>
    public abstract void StartPattern();
    
    /// <summary>
    /// Update called every frame while pattern is active
    /// </summary>
    public abstract void UpdatePattern();
    
    /// <summary>
    /// Called when the pattern should end
    /// </summary>
    public abstract void EndPattern();
    
    /// <summary>
    /// Check if the pattern has completed all its actions
    /// </summary>
    public abstract bool IsPatternComplete();
}
