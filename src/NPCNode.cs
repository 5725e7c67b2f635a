using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A single waypoint; its reached-event and release flag are one-shot until ResetNode is called.
/// </summary>
public class NPCNode : MonoBehaviour
{
    /// <summary>
    /// Set by NPCNodeManager.OnValidate from the node's position in the list; manual edits are
    /// overwritten.
    /// </summary>
    public bool isLastNode = false;
    [Header("Node Settings")]
    public float arrivalDistance = 0.1f;

    [Header("Stop Settings")]
    [Tooltip("If true, NPC will stop at this node until explicitly released")]
    public bool stops = false;
    /// <summary>
    /// Runtime state only; ReleaseStop before the NPC arrives lets it pass the stop node without
    /// halting.
    /// </summary>
    private bool isReleased = false;

    [Header("Events")]
    [Tooltip("Triggered when NPC reaches this node")]
    public UnityEvent onNodeReached;
    
    /// <summary>
    /// Guards onNodeReached so that repeated arrival frames, such as while the NPC waits for the
    /// player, invoke it only once.
    /// </summary>
    private bool hasTriggeredEvents = false;

    // Method to check if NPC can proceed from this node
    public bool CanProceed()
    {
        if (!stops) return true;
        return isReleased;
    }

    // Method to release the stop (can be called from anywhere)
    public void ReleaseStop()
    {
        isReleased = true;
        Debug.Log($"🚦 Node '{gameObject.name}' released!");
    }

    /// <summary>
    /// Calling this more than once has no further effect until ResetNode clears the flag.
    /// </summary>
    public void TriggerNodeReached()
    {
        if (!hasTriggeredEvents)
        {
            hasTriggeredEvents = true;
            onNodeReached?.Invoke();
            string nodeType = stops ? "Stop Node" : "Node";
            Debug.Log($"📍 {nodeType} reached at {gameObject.name}");
        }
    }

    // Reset the hasTriggeredEvents flag if needed
    public void ResetNode()
    {
        hasTriggeredEvents = false;
        isReleased = false;
    }

    private void OnDrawGizmos()
    {
        // Normal node gizmo
        Gizmos.color = nodeColor;
        Gizmos.DrawWireSphere(transform.position, nodeRadius);

        if (isLastNode)
        {
            Gizmos.DrawWireSphere(transform.position, nodeRadius + 0.2f); // Extra circle for last node
        }

        // Stop node gizmo
        if (stops)
        {
            Gizmos.color = Color.red;
            // Draw a stop symbol (octagon)
            DrawStopSymbol();
        }

        // Event node gizmo
        if (onNodeReached.GetPersistentEventCount() > 0)
        {
            // Draw a small "!" symbol above the node
            DrawEventIndicator();
        }
    }

    private void DrawStopSymbol()
    {
        Vector3 center = transform.position;
        float size = nodeRadius * 1.5f;
        
        Vector3[] points = new Vector3[8];
        for (int i = 0; i < 8; i++)
        {
            // Eight steps of 45 degrees make a full octagon; the modulo in the next loop closes
            // the final edge.
            float angle = i * Mathf.PI / 4f;
            points[i] = center + new Vector3(Mathf.Cos(angle), Mathf.Sin(angle)) * size;
        }

        // Connect the points to form an octagon
        for (int i = 0; i < 8; i++)
        {
            Gizmos.DrawLine(points[i], points[(i + 1) % 8]);
        }
    }

    private void DrawEventIndicator()
    {
        Vector3 pos = transform.position + Vector3.up * (nodeRadius * 2f);
        float size = nodeRadius * 0.5f;
        
        // Draw a small "!" or flag symbol
        Gizmos.color = Color.cyan;
        Gizmos.DrawLine(pos + Vector3.left * size, pos + Vector3.right * size);
        Gizmos.DrawLine(pos + Vector3.left * size, pos);
        Gizmos.DrawLine(pos, pos + Vector3.right * size);
        Gizmos.DrawLine(pos + Vector3.left * size, pos + Vector3.down * (size * 2));
    }

    [Header("Gizmo Settings")]
    public Color nodeColor = Color.yellow;
    public float nodeRadius = 0.5f;
}
