using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Manages checkpoints in a stage. Handles:
/// - Switching between checkpoints
/// - Reactivating checkpoints when needed
/// - Navigation arrow visibility
/// </summary>
public class CheckpointManager : MonoBehaviour
{
    public static CheckpointManager Instance { get; private set; }

    public List<Checkpoint> checkpoints = new List<Checkpoint>();
    public int defaultCheckpointIndex = 0; // Default start at the first checkpoint

    private Checkpoint currentCheckpoint;
    private int checkpointPauseRefCount = 0;
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        InitializeCheckpoints();
    }

    /// <summary>
    /// Ensures all checkpoints are deactivated and sets the default checkpoint.
    /// </summary>
    private void InitializeCheckpoints()
    {
        // When FrogNavigation exists, it picks the starting checkpoint in its own Start, so the
        // default index here is skipped.
        if (FrogNavigation.Instance != null)
        {
            return;
        }

        DeactivateAllCheckpoints();

        if (checkpoints.Count > 0)
        {
            // Keeps an out-of-range Inspector value in bounds. With 3 checkpoints, an index of 5
            // becomes 2.
            defaultCheckpointIndex = Mathf.Clamp(defaultCheckpointIndex, 0, checkpoints.Count - 1);
            SetCurrentCheckpoint(checkpoints[defaultCheckpointIndex]);
        }
        else
        {
            Debug.LogWarning("No checkpoints defined in CheckpointManager.");
        }
    }

    /// <summary>
    /// Deactivates all checkpoints (hides them).
    /// </summary>
    private void DeactivateAllCheckpoints()
    {
        foreach (Checkpoint checkpoint in checkpoints)
        {
            checkpoint.Deactivate();
        }
    }


    /// <summary>
    /// Sets a specific checkpoint as the current one.
    /// </summary>
    public void SetCurrentCheckpoint(Checkpoint checkpoint)
    {
        // Setting the same checkpoint again does nothing, so its pulse is not restarted. A null
        // checkpoint that differs from the current one would throw at Activate.
        if (checkpoint != currentCheckpoint)
        {
            DeactivateAllCheckpoints();
            currentCheckpoint = checkpoint;
            currentCheckpoint.Activate();
            Debug.Log($"Switched to checkpoint: {currentCheckpoint.checkpointName}");
        }
    }

    /// <summary>
    /// Returns the current checkpoint
    /// </summary>
    public Checkpoint GetCurrentCheckpoint()
    {
        // While paused, callers get null so guidance stops, but currentCheckpoint is kept for
        // ResumeCheckpoint.
        return checkpointPauseRefCount > 0 ? null : currentCheckpoint; // Return null but keep the checkpoint state intact
    }

    /// <summary>
    /// Pauses checkpoint functionality. The current checkpoint remains stored but its visual state is hidden.
    /// </summary>
    public void PauseCheckpoint()
    {
        checkpointPauseRefCount++;

        // Counted pauses: only the first pause hides the checkpoint and only the last resume shows
        // it again, so nested pausers do not cancel each other.
        if (checkpointPauseRefCount == 1 && currentCheckpoint != null)
        {
            currentCheckpoint.Deactivate();
            Debug.Log($"Paused checkpoint: {currentCheckpoint.checkpointName}");
        }
    }

    /// <summary>
    /// Resumes checkpoint functionality, restoring visual state of the last active checkpoint.
    /// </summary>
    public void ResumeCheckpoint()
    {
        // Extra resumes are ignored, so the count never goes below zero.
        if (checkpointPauseRefCount <= 0)
            return;

        checkpointPauseRefCount--;

        if (checkpointPauseRefCount == 0 && currentCheckpoint != null)
        {
            currentCheckpoint.Activate();
            Debug.Log($"Resumed checkpoint: {currentCheckpoint.checkpointName}");
        }
    }

    /// <summary>
    /// Clears the current checkpoint and resets pause state.
    /// </summary>
    public void ClearCheckpoint()
    {
        DeactivateAllCheckpoints();
        currentCheckpoint = null;
        // Resets the count, so any resumes still pending after this return early.
        checkpointPauseRefCount = 0;

        Debug.Log("Cleared current checkpoint");
    }
}
