using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Spawns projectile shooters in waves at random positions inside the camera view, based on defined types.
/// </summary>
public class ProjectileShooterSpawner : MonoBehaviour
{
    [Header("Spawner Settings")]
    [SerializeField] private List<ShooterType> shooterTypes = new List<ShooterType>();

    [SerializeField] private float edgeBuffer = 1.0f; // Distance from screen edges to spawn

    /// <summary>
    /// Cached once in Start; the spawn area follows wherever this camera is when each wave fires.
    /// </summary>
    private Camera mainCamera;
    private bool isSpawning = false;

    private void Start()
    {
        mainCamera = Camera.main;

        // Validate shooter types
        ValidateShooterTypes();

        // Checked after validation, so a list holding only prefab-less entries also disables the
        // spawner.
        if (shooterTypes.Count == 0)
        {
            Debug.LogError("❌ No valid shooter types defined! Disabling spawner.");
            enabled = false;
            return;
        }

        // Must be true before the coroutine starts, since SpawnRoutine loops only while it holds.
        isSpawning = true;
        StartCoroutine(SpawnRoutine());
    }

    /// <summary>
    /// Walks backwards so RemoveAt does not shift entries that have not been checked yet.
    /// </summary>
    private void ValidateShooterTypes()
    {
        for (int i = shooterTypes.Count - 1; i >= 0; i--)
        {
            if (shooterTypes[i].shooterPrefab == null)
            {
                Debug.LogError($"❌ Shooter Prefab is not assigned for type {i}! Removing from list.");
                shooterTypes.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Each type runs its own timer; the first wave of each type comes one full interval after
    /// start, not at once.
    /// </summary>
    private IEnumerator SpawnRoutine()
    {
        foreach (ShooterType shooter in shooterTypes)
        {
            // Set initial spawn time
            shooter.nextSpawnTime = Time.time + shooter.waveInterval;
        }

        // Polled every frame, so a wave can fire up to one frame after its time; with a 2 s
        // interval the next wave counts from when it actually fired.
        while (isSpawning)
        {
            foreach (ShooterType shooter in shooterTypes)
            {
                if (Time.time >= shooter.nextSpawnTime)
                {
                    SpawnWave(shooter);
                    // Rescheduled from the current time rather than the old due time, so late
                    // frames push later waves back instead of bunching them.
                    shooter.nextSpawnTime = Time.time + shooter.waveInterval;
                }
            }

            yield return null; // Wait for next frame
        }
    }

    private void SpawnWave(ShooterType shooter)
    {
        for (int i = 0; i < shooter.spawnCount; i++)
        {
            // Each shooter in a wave gets its own random spot, so shooters in one wave may
            // overlap.
            Vector2 spawnPos = GetRandomSpawnPosition();
            SpawnShooterAt(spawnPos, shooter);
        }

        Debug.Log($"🌊 Spawned wave of {shooter.name} ({shooter.spawnCount} shooters)");
    }

    /// <summary>
    /// Assumes an orthographic camera. Example: orthographicSize 5, aspect 1.6, edgeBuffer 1 gives
    /// height 10, width 16, x in [-7, 7] and y in [-4, 4] around the camera.
    /// </summary>
    private Vector2 GetRandomSpawnPosition()
    {
        // Calculate screen boundaries including buffer
        float screenHeight = 2f * mainCamera.orthographicSize;
        float screenWidth = screenHeight * mainCamera.aspect;

        // If edgeBuffer is more than half the width or height, min passes max and the range is
        // inverted.
        float minX = -screenWidth / 2 + edgeBuffer;
        float maxX = screenWidth / 2 - edgeBuffer;
        float minY = -screenHeight / 2 + edgeBuffer;
        float maxY = screenHeight / 2 - edgeBuffer;

        // Calculate random position within the buffered boundaries
        Vector2 randomPosition = new Vector2(
            Random.Range(minX, maxX),
            Random.Range(minY, maxY)
        );

        // Return world position
        return (Vector2)mainCamera.transform.position + randomPosition;
    }

    /// <summary>
    /// The VFX is optional and is spawned separately from the shooter, so it is not parented to it.
    /// </summary>
    private void SpawnShooterAt(Vector2 position, ShooterType shooter)
    {
        // Spawn VFX at spawn position
        if (shooter.spawnVFXPrefab != null)
        {
            Instantiate(shooter.spawnVFXPrefab, position, Quaternion.identity);
        }

        // Instantiate shooter
        Instantiate(shooter.shooterPrefab, position, Quaternion.identity);
    }

    /// <summary>
    /// Changes the number of shooters spawned per wave for a specific shooter type
    /// </summary>
    public void SetSpawnCount(string shooterName, int count)
    {
        // Matches the first type with this exact name; an unknown name changes nothing.
        ShooterType shooter = shooterTypes.Find(s => s.name == shooterName);
        if (shooter != null)
        {
            // Kept at one or more so a wave always spawns something.
            shooter.spawnCount = Mathf.Max(1, count);
        }
    }

    /// <summary>
    /// Changes the wave interval for a specific shooter type
    /// </summary>
    public void SetWaveInterval(string shooterName, float interval)
    {
        ShooterType shooter = shooterTypes.Find(s => s.name == shooterName);
        if (shooter != null)
        {
            // Floor of 0.1 s stops a zero or negative interval from firing a wave every frame.
            shooter.waveInterval = Mathf.Max(0.1f, interval);
        }
    }

    /// <summary>
    /// Pauses the spawner
    /// </summary>
    public void PauseSpawning()
    {
        // Stops every coroutine on this component, not only the spawn loop.
        isSpawning = false;
        StopAllCoroutines();
    }

    /// <summary>
    /// Resumes the spawner
    /// </summary>
    public void ResumeSpawning()
    {
        // The guard stops a second loop from running alongside the first; a resume restarts every
        // type's timer from a full interval.
        if (!isSpawning)
        {
            isSpawning = true;
            StartCoroutine(SpawnRoutine());
        }
    }

    #region Debug Visualization
    private void OnDrawGizmosSelected()
    {
        // Camera.main is looked up again here because Start has not run in edit mode.
        if (!mainCamera) mainCamera = Camera.main;
        if (!mainCamera) return;

        Gizmos.color = Color.yellow;

        // Calculate screen boundaries for visualization
        float screenHeight = 2f * mainCamera.orthographicSize;
        float screenWidth = screenHeight * mainCamera.aspect;

        // Draw the spawn area (smaller rectangle inside camera view)
        Vector3 cameraPos = mainCamera.transform.position;
        // Same buffered rectangle as GetRandomSpawnPosition, centred on the camera.
        Vector3 size = new Vector3(
            screenWidth - (edgeBuffer * 2),
            screenHeight - (edgeBuffer * 2),
            0
        );

        // Draw wire cube for spawn area
        Gizmos.DrawWireCube(cameraPos, size);

    }
    #endregion
}
