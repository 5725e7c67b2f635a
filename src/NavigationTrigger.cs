/*
 * Turns a 2D trigger collider into a switch for the checkpoint system. When an object tagged
 * Player enters, the configured action sets, pauses or resumes checkpoints through
 * CheckpointManager.Instance. A trigger can be made one-shot, and the editor draws its zone in a
 * colour matching its action.
 */
using UnityEngine;

public class NavigationTrigger : MonoBehaviour
{
    [Header("Trigger Settings")]
    [Tooltip("What action should this trigger perform?")]
    public TriggerAction actionType;

    [Header("Checkpoint Reference")]
    [Tooltip("Only needed if Action Type is Set Checkpoint")]
    public Checkpoint associatedCheckpoint;

    [Header("Trigger Behavior")]
    [Tooltip("Should this trigger be disabled after first use?")]
    public bool disableAfterUse = false;
    
    [Tooltip("Should this trigger show debug messages?")]
    public bool showDebugMessages = true;

    // Track if the trigger has been used (if disableAfterUse is true)
    private bool hasBeenTriggered = false;

    [System.Serializable]
    public enum TriggerAction
    {
        SetCheckpoint,
        PauseCheckpoint,
        ResumeCheckpoint
    }

    /// <summary>
    /// The used flag is set after the action runs, and only when disableAfterUse is true, so
    /// reusable triggers fire on every entry. A one-shot trigger is spent even when the action
    /// returned early because no CheckpointManager existed.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player") && !hasBeenTriggered)
        {
            ExecuteTriggerAction();
            
            if (disableAfterUse)
            {
                hasBeenTriggered = true;
            }
        }
    }

    private void ExecuteTriggerAction()
    {
        if (CheckpointManager.Instance == null)
        {
            DebugLog("❌ CheckpointManager instance not found!");
            return;
        }

        switch (actionType)
        {
            // Without an assigned checkpoint this case only logs, and the log itself appears only
            // when showDebugMessages is on.
            case TriggerAction.SetCheckpoint:
                if (associatedCheckpoint != null)
                {
                    CheckpointManager.Instance.SetCurrentCheckpoint(associatedCheckpoint);
                    DebugLog($"🎯 Set checkpoint to: {associatedCheckpoint.checkpointName}");
                }
                else
                {
                    DebugLog("⚠️ No associated checkpoint assigned!");
                }
                break;

            case TriggerAction.PauseCheckpoint:
                CheckpointManager.Instance.PauseCheckpoint();
                DebugLog("⏸️ Checkpoint system paused");
                break;

            case TriggerAction.ResumeCheckpoint:
                CheckpointManager.Instance.ResumeCheckpoint();
                DebugLog("▶️ Checkpoint system resumed");
                break;
        }
    }

    /// <summary>
    /// Prefixes each message with the component and GameObject names so that several triggers can
    /// be told apart in the console.
    /// </summary>
    private void DebugLog(string message)
    {
        if (showDebugMessages)
        {
            Debug.Log($"[NavigationTrigger] {gameObject.name}: {message}");
        }
    }

    // Helper method to visualize trigger zone in editor
    void OnDrawGizmos()
    {
        Color gizmoColor = Color.white;
        
        switch (actionType)
        {
            case TriggerAction.SetCheckpoint:
                gizmoColor = Color.green;
                break;
            case TriggerAction.PauseCheckpoint:
                gizmoColor = Color.yellow;
                break;
            case TriggerAction.ResumeCheckpoint:
                gizmoColor = Color.blue;
                break;
        }

        Gizmos.color = gizmoColor;
        // The box is centred on the transform position rather than on the collider's bounds
        // centre, and it is sized by the collider's world-space bounds. Without a Collider2D,
        // nothing is drawn.
        Collider2D col = GetComponent<Collider2D>();
        if (col != null)
        {
            Gizmos.DrawWireCube(transform.position, col.bounds.size);
        }
    }
}
