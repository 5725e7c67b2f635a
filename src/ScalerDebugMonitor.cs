/*
 * Keeps the latest scaling values reported to it in serialized fields on one scene-wide instance.
 * Each UpdateScalingInfo call overwrites the scaler type, the modifier and a fresh ScalingInfo
 * snapshot, so only the most recent report survives. A duplicate instance destroys its GameObject
 * in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScalerDebugMonitor : MonoBehaviour
{
    private static ScalerDebugMonitor instance;
    public static ScalerDebugMonitor Instance => instance;

    [System.Serializable]
    public class ScalingInfo
    {
        public string enemyName;
        public System.DateTime timeStamped;
        public float healthMultiplier;
        public float damageMultiplier;
        public float speedMultiplier;
        /// <summary>
        /// Unlike the other multipliers, this is a whole number.
        /// </summary>
        public int expMultiplier;
    }

    [Header("Debug Information")]
    [SerializeField] private ReadOnlyField<string> _currentScalerType;
    public ReadOnlyField<string> currentScalerType => _currentScalerType;

    [SerializeField] private ReadOnlyField<float> _currentScalerModifier;
    public ReadOnlyField<float> currentScalerModifier => _currentScalerModifier;

    [SerializeField] private ScalingInfo _lastScaledEnemy;
    public ScalingInfo lastScaledEnemy => _lastScaledEnemy;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void UpdateScalingInfo(string scalerType, float modifier, string enemyName, 
        float healthMult, float damageMult, float speedMult, int expMult)
    {
        _currentScalerType = scalerType;
        _currentScalerModifier = modifier;
        // A new object is created on each call, so a ScalingInfo fetched earlier through
        // lastScaledEnemy keeps its old values.
        _lastScaledEnemy = new ScalingInfo
        {
            enemyName = enemyName,
            timeStamped = System.DateTime.Now,
            healthMultiplier = healthMult,
            damageMultiplier = damageMult,
            speedMultiplier = speedMult,
            expMultiplier = expMult
        };
    }
}
