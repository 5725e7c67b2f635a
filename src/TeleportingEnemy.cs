/*
 * Moves the enemy instantly to a point on a ring around the player. An optional overlap check
 * searches nearby for a clear spot. Random teleports wait out teleportCooldown from
 * lastTeleportTime, while TeleportToPosition ignores the cooldown and leaves that time unchanged.
 * Each coroutine clears isTeleporting before its only yield, so the whole teleport finishes inside
 * the call that starts it. The auto routine waits initialDelay and then ticks every
 * teleportCooldown, and the public setters change distance, validation, effect prefab and auto
 * mode at runtime.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Enemy that teleports to random positions around the player, either on demand or on an automatic cooldown loop.
/// </summary>
public class TeleportingEnemy : EnemyMovement
{
    [Header("Teleport Settings")]
    [SerializeField] private float minTeleportDistance = 2f;
    [SerializeField] private float maxTeleportDistance = 8f;
    [SerializeField] private bool validateTeleportPosition = true;
    [SerializeField] private LayerMask collisionLayers = ~0;
    [SerializeField] private float collisionCheckRadius = 0.5f;

    [Header("Teleport Cooldown")]
    [SerializeField] private float teleportCooldown = 3f;
    [SerializeField] private float initialDelay = 1f;

    [Header("Teleport Effects")]
    [SerializeField] private GameObject teleportEffectPrefab;

    [Header("Auto Teleport")]
    [SerializeField] private bool enableAutoTeleport;

    /// <summary>
    /// This starts at 0, so no random teleport passes the cooldown until Time.time reaches
    /// teleportCooldown, for example 3 s after start by default.
    /// </summary>
    private float lastTeleportTime;
    private bool isTeleporting;
    private Coroutine autoTeleportCoroutine;

    protected override void Start()
    {
        base.Start();
        if (enableAutoTeleport)
        {
            StartAutoTeleportRoutine();
        }
    }

    protected override void OnDestroy()
    {
        if (autoTeleportCoroutine != null)
        {
            StopCoroutine(autoTeleportCoroutine);
        }
        base.OnDestroy();
    }

    protected override void Update()
    {
        // Skip movement while a teleport is in progress
        if (isTeleporting) return;
        // Movement from the base is skipped only while isTeleporting is set.
        base.Update();
    }

    public void TeleportToRandomPosition()
    {
        // For example, with a cooldown of 3 and the last teleport at 10.0, a call at 12.5 returns
        // because 2.5 < 3.
        if (isTeleporting || Time.time - lastTeleportTime < teleportCooldown) return;
        StartCoroutine(TeleportCoroutine());
    }

    public void TeleportToPosition(Vector3 position)
    {
        if (isTeleporting) return;
        StartCoroutine(TeleportToSpecificPosition(position));
    }

    private IEnumerator TeleportCoroutine()
    {
        isTeleporting = true;
        // The timestamp is taken before the position search, so the cooldown counts from the start
        // of the teleport.
        lastTeleportTime = Time.time;

        Vector3 targetPosition = GetRandomTeleportPosition();
        if (validateTeleportPosition)
        {
            targetPosition = FindValidTeleportPosition(targetPosition);
        }

        // Keep Z at -1 for proper rendering order
        targetPosition.z = -1f;
        transform.position = targetPosition;

        if (teleportEffectPrefab != null)
        {
            // The effect spawns at the final, post-validation position, with no parent.
            Instantiate(teleportEffectPrefab, transform.position, Quaternion.identity);
        }

        isTeleporting = false;
        yield return null;
    }

    private IEnumerator TeleportToSpecificPosition(Vector3 position)
    {
        isTeleporting = true;

        // The search runs only when the requested spot is blocked.
        if (validateTeleportPosition && !IsValidTeleportPosition(position))
        {
            position = FindValidTeleportPosition(position);
        }

        position.z = -1f;
        transform.position = position;

        if (teleportEffectPrefab != null)
        {
            Instantiate(teleportEffectPrefab, transform.position, Quaternion.identity);
        }

        isTeleporting = false;
        yield return null;
    }

    private Vector3 GetRandomTeleportPosition()
    {
        if (player == null) return transform.position;

        float randomAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
        // With the defaults, the point lies 2 to 8 units from the player at any angle. The
        // player's Z is carried over until the caller sets it to -1.
        float randomDistance = Random.Range(minTeleportDistance, maxTeleportDistance);

        Vector3 randomOffset = new Vector3(Mathf.Cos(randomAngle), Mathf.Sin(randomAngle), 0f);
        return player.position + randomOffset * randomDistance;
    }

    /// <summary>
    /// Find a nearby clear position if the target position is blocked
    /// </summary>
    private Vector3 FindValidTeleportPosition(Vector3 originalPosition)
    {
        if (IsValidTeleportPosition(originalPosition))
        {
            return originalPosition;
        }

        // Each attempt steps the angle by 18°. The radius starts at 1 for attempt 0, then grows by
        // 0.5 after attempts 0, 5, 10 and 15, testing 1.5 for attempts 1–5, 2.0 for 6–10, 2.5 for
        // 11–15 and 3.0 for 16–19.
        float searchRadius = 1f;
        int maxAttempts = 20;

        for (int i = 0; i < maxAttempts; i++)
        {
            // Try positions in a circle around the original position
            float angle = 360f / maxAttempts * i * Mathf.Deg2Rad;

            Vector3 testPosition = originalPosition + new Vector3(
                Mathf.Cos(angle) * searchRadius,
                Mathf.Sin(angle) * searchRadius,
                0f
            );

            if (IsValidTeleportPosition(testPosition))
            {
                return testPosition;
            }

            // Increase search radius every few attempts
            if (i % 5 == 0)
            {
                searchRadius += 0.5f;
            }
        }

        // The fallback keeps the blocked point, so the enemy can still land overlapping something.
        return originalPosition; // Return original if no clear position found
    }

    private bool IsValidTeleportPosition(Vector3 position)
    {
        // A position is valid only when no collider on collisionLayers overlaps a circle of
        // collisionCheckRadius there.
        return Physics2D.OverlapCircle(position, collisionCheckRadius, collisionLayers) == null;
    }

    public bool CanTeleport()
    {
        return !isTeleporting && Time.time - lastTeleportTime >= teleportCooldown;
    }

    public float GetRemainingCooldown()
    {
        // For example, with a cooldown of 3 and 1.2 s elapsed this returns 1.8. Once the cooldown
        // has passed it returns 0.
        return Mathf.Max(0f, teleportCooldown - (Time.time - lastTeleportTime));
    }

    public void SetTeleportDistance(float minDistance, float maxDistance)
    {
        // New values apply to the next random position and to the gizmo rings.
        minTeleportDistance = minDistance;
        maxTeleportDistance = maxDistance;
    }

    public void SetPositionValidation(bool enabled)
    {
        validateTeleportPosition = enabled;
    }

    public void SetTeleportEffectPrefab(GameObject prefab)
    {
        teleportEffectPrefab = prefab;
    }

    public void StartAutoTeleportRoutine()
    {
        if (autoTeleportCoroutine != null)
        {
            // Restarting stops any running loop, so the initialDelay wait starts over.
            StopCoroutine(autoTeleportCoroutine);
        }
        autoTeleportCoroutine = StartCoroutine(AutoTeleportRoutine());
    }

    public void StopAutoTeleportRoutine()
    {
        if (autoTeleportCoroutine != null)
        {
            StopCoroutine(autoTeleportCoroutine);
            autoTeleportCoroutine = null;
        }
    }

    public void SetAutoTeleportEnabled(bool enabled)
    {
        enableAutoTeleport = enabled;
        // Enabling leaves a loop that is already running untouched. Disabling clears the handle so
        // a later enable can start a fresh loop.
        if (enabled && autoTeleportCoroutine == null)
        {
            StartAutoTeleportRoutine();
            return;
        }
        if (!enabled)
        {
            StopAutoTeleportRoutine();
        }
    }

    private IEnumerator AutoTeleportRoutine()
    {
        yield return new WaitForSeconds(initialDelay);
        while (true)
        {
            yield return new WaitForSeconds(teleportCooldown);
            // A manual teleport between ticks resets lastTeleportTime. For example, a manual
            // teleport at t+1 makes the tick at t+3 fail, so the next auto teleport waits for the
            // tick at t+6.
            if (CanTeleport())
            {
                TeleportToRandomPosition();
            }
        }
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
        int segments = 32;
        // 32 segments give 11.25° steps, and the last step lands back on the starting point to
        // close the circle.
        float angle = 360f / segments;

        Vector3 prevPoint = center + new Vector3(radius, 0f, 0f);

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
