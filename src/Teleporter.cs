using UnityEngine;

/// <summary>
/// Enemy that plays a teleport animation at random intervals; the move itself happens when the
/// animation calls PerformTeleport.
/// </summary>
public class Teleporter : EnemyMovement
{
    [Header("Teleport Settings")]
    [SerializeField] private float minTeleportInterval = 2f;
    [SerializeField] private float maxTeleportInterval = 4f;
    [SerializeField] private float minTeleportDistance = 2f;
    [SerializeField] private float maxTeleportDistance = 8f;
    
    [Header("Animator")]
    [SerializeField] private string startTeleportTriggerName = "StartTeleport";
    [SerializeField] private string teleportCompleteTriggerName = "TeleportComplete";
    
    private Coroutine teleportCoroutine;
    
    protected override void Start()
    {
        base.Start();
        
        // Start teleport coroutine
        teleportCoroutine = StartCoroutine(TeleportRoutine());
    }
    
    /// <summary>
    /// StopCoroutine runs before base.OnDestroy so the routine cannot fire during teardown.
    /// </summary>
    protected override void OnDestroy()
    {
        // Stop coroutine when destroyed
        if (teleportCoroutine != null)
        {
            StopCoroutine(teleportCoroutine);
        }
        
        // Call base OnDestroy to properly release collider
        base.OnDestroy();
    }

    protected override void Update()
    {
        // Call base Update to handle movement
        base.Update();
    }
    
    private System.Collections.IEnumerator TeleportRoutine()
    {
        // Calculate first teleport time
        float firstTeleportTime = Random.Range(minTeleportInterval, maxTeleportInterval);
        // The first wait is random, so enemies spawned together do not teleport in step.
        yield return new WaitForSeconds(firstTeleportTime);
        
        while (true)
        {
            // When blocked, this cycle is skipped and not retried, and the next random wait
            // starts.
            if (!IsStunned && !isStopped && knockbackDuration <= 0)
            {
                TriggerTeleportAnimation();
            }
            
            // Calculate time for next teleport
            float nextTime = Random.Range(minTeleportInterval, maxTeleportInterval);
            yield return new WaitForSeconds(nextTime);
        }
    }
    
    private void TriggerTeleportAnimation()
    {
        if (animator != null && !string.IsNullOrEmpty(startTeleportTriggerName))
        {
            // Only trigger the animation, we'll teleport when the animation calls us back
            animator.SetTrigger(startTeleportTriggerName);
        }
    }

    // Called by animation event to execute the actual teleport
    public void PerformTeleport()
    {
        if (player == null)
        {
            return;
        }
        
        // Calculate a random position around the player
        Vector3 newPosition = GetRandomTeleportPosition();
        
        // Ensure Z position stays at -1 for proper rendering order
        newPosition.z = -1;
        
        // Teleport the enemy
        transform.position = newPosition;
        
        // Trigger teleport complete animation
        if (animator != null && !string.IsNullOrEmpty(teleportCompleteTriggerName))
        {
            animator.SetTrigger(teleportCompleteTriggerName);
        }
    }
    
    private Vector3 GetRandomTeleportPosition()
    {
        // Random angle
        float randomAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
        
        // Random distance between min and max
        float randomDistance = Random.Range(minTeleportDistance, maxTeleportDistance);
        
        // Calculate random position around player
        Vector3 randomOffset = new Vector3(
            Mathf.Cos(randomAngle),
            Mathf.Sin(randomAngle),
            0f
        );
        
        // Return position around player
        return player.position + randomOffset * randomDistance;
    }
    
    private void OnDrawGizmosSelected()
    {
        // Draw teleport range visualization
        if (player != null)
        {
            Gizmos.color = Color.yellow;
            DrawWireCircle(player.position, minTeleportDistance);
            
            Gizmos.color = Color.red;
            DrawWireCircle(player.position, maxTeleportDistance);
        }
    }
    
    // Helper method to draw a circle in the editor
    private void DrawWireCircle(Vector3 center, float radius)
    {
        // 32 segments give a step of 11.25 degrees. The last point returns to the start angle and
        // closes the circle.
        int segments = 32;
        float angle = 360f / segments;
        
        Vector3 prevPoint = center + new Vector3(radius, 0, 0);
        
        for (int i = 1; i <= segments; i++)
        {
            float theta = i * angle * Mathf.Deg2Rad;
            Vector3 point = center + new Vector3(
                Mathf.Cos(theta) * radius,
                Mathf.Sin(theta) * radius,
                0f
            );
            
            Gizmos.DrawLine(prevPoint, point);
            prevPoint = point;
        }
    }
} 
