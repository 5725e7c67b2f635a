using UnityEngine;

/// <summary>
/// Repeats a cycle of speedBoostCooldown seconds at normal speed, then speedBoostDuration seconds
/// at speedMultiplier times speedBoostMultiplier.
/// </summary>
public class BurstSpeedEnemy : EnemyMovement
{
    [Header("Speed Burst Settings")]
    [SerializeField] private float speedBoostDuration = 3f;
    [SerializeField] private float speedBoostCooldown = 5f;
    [SerializeField] private float speedBoostMultiplier = 2f;
    
    private float originalSpeedMultiplier = 1f;
    private bool isSpeedBoosted = false;

    protected override void Start()
    {
        base.Start();
        // Captured after base.Start, so the boost always multiplies the starting value and boosts
        // never stack.
        originalSpeedMultiplier = speedMultiplier;
        StartCoroutine(SpeedBoostCycle());
    }

    protected override void Update()
    {
        base.Update();
    }
    
    private System.Collections.IEnumerator SpeedBoostCycle()
    {
        while (true)
        {
            // Wait for cooldown
            yield return new WaitForSeconds(speedBoostCooldown);
            
            // Start speed boost
            isSpeedBoosted = true;
            speedMultiplier = originalSpeedMultiplier * speedBoostMultiplier;
            
            // Wait for duration
            yield return new WaitForSeconds(speedBoostDuration);
            
            // End speed boost
            isSpeedBoosted = false;
            // Overwrites speedMultiplier, so any change made to it by other code during a boost is
            // lost.
            speedMultiplier = originalSpeedMultiplier;
        }
    }
}
