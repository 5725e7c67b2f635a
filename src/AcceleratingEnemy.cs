using UnityEngine;

/// <summary>
/// Speed ramps from speedAtPhaseStart up to maxSpeed over accelerationTime seconds, and each hit
/// restarts the ramp from a lower speed.
/// </summary>
public class AcceleratingEnemy : EnemyMovement
{
    [Header("Acceleration Settings")]
    [SerializeField] private float maxSpeed = 10f;
    [SerializeField] private float accelerationTime = 2f;
    [SerializeField, Range(0f, 1f)] private float damageSpeedMultiplier = 0.8f;

    private float currentAccelerationTime = 0f;
    private float baseSpeed;
    private float speedAtPhaseStart;
    private bool isAccelerating = false;
    private EnemyStats enemyStats;
    private float lastHealthValue;

    protected override void Start()
    {
        base.Start();
        enemyStats = GetComponent<EnemyStats>();
        baseSpeed = enemyStats.currentMoveSpeed;
        speedAtPhaseStart = baseSpeed;
        lastHealthValue = enemyStats.currentHealth;
    }

    protected override void Update()
    {
        // While stunned, stopped or knocked back, health changes are not checked, so damage taken
        // then is never detected later.
        if (!IsStunned && !isStopped && knockbackDuration <= 0)
        {
            // Check for damage
            if (enemyStats.currentHealth < lastHealthValue)
            {
                // Calculate new speed based on damage
                float reducedSpeed = Mathf.Max(baseSpeed, enemyStats.currentMoveSpeed * damageSpeedMultiplier);

                // Set the current speed directly to our new calculated speed
                speedAtPhaseStart = reducedSpeed;
                enemyStats.currentMoveSpeed = reducedSpeed;
                currentAccelerationTime = 0f;
                isAccelerating = true;
            }
            lastHealthValue = enemyStats.currentHealth;

            AccelerateMovement();
        }
        base.Update();
    }

    private void AccelerateMovement()
    {
        if (!isAccelerating)
        {
            currentAccelerationTime = 0f;
            isAccelerating = true;
        }

        // Once the ramp is done, speed stays at maxSpeed until the next hit restarts it.
        if (currentAccelerationTime < accelerationTime)
        {
            currentAccelerationTime += Time.deltaTime;
            // With accelerationTime 2, one second in gives a ratio of 0.5, halfway to maxSpeed.
            float speedRatio = currentAccelerationTime / accelerationTime;

            // Always accelerate to max speed
            enemyStats.currentMoveSpeed = Mathf.Lerp(speedAtPhaseStart, maxSpeed, speedRatio);
        }
    }

    // Resets speed to the base value
    private void ResetSpeed()
    {
        enemyStats.currentMoveSpeed = baseSpeed;
        speedAtPhaseStart = baseSpeed;
        currentAccelerationTime = 0f;
        isAccelerating = false;
    }
}
