/*
 * Holds the ordered list of path nodes that NPCAutoPilot walks by index, keeps each node's
 * isLastNode flag matching its position, and draws the path between consecutive nodes in the scene
 * view.
 */
using System.Collections.Generic;
using UnityEngine;

public class NPCNodeManager : MonoBehaviour
{
    [Header("Node Management")]
    [SerializeField] private List<NPCNode> pathNodes = new List<NPCNode>();

    public int NodeCount => pathNodes.Count;

    private void OnValidate()
    {
        // Update last node flag when nodes are changed in inspector
        for (int i = 0; i < pathNodes.Count; i++)
        {
            if (pathNodes[i] != null)
            {
                // Only the entry at the final index is flagged true; if that entry is null, no
                // node ends up flagged.
                pathNodes[i].isLastNode = (i == pathNodes.Count - 1);
            }
        }
    }

    public NPCNode GetNodeAtIndex(int index)
    {
        // Out-of-range indices, including any index on an empty list, log a warning and return
        // null, which callers treat as no node.
        if (index < 0 || index >= pathNodes.Count)
        {
            Debug.LogWarning($"⚠️ Attempted to access invalid node index: {index}");
            return null;
        }
        return pathNodes[index];
    }

    public void AddNode(NPCNode node)
    {
        // A node already in the list is ignored, so duplicates never enter the path.
        if (!pathNodes.Contains(node))
        {
            pathNodes.Add(node);
            OnValidate(); // Update last node flags
        }
    }

    public void RemoveNode(NPCNode node)
    {
        if (pathNodes.Contains(node))
        {
            pathNodes.Remove(node);
            OnValidate(); // Update last node flags
        }
    }

    private void OnDrawGizmos()
    {
        if (pathNodes.Count < 2) return;

        Gizmos.color = Color.blue;
        for (int i = 0; i < pathNodes.Count - 1; i++)
        {
            if (pathNodes[i] != null && pathNodes[i + 1] != null)
            {
                Gizmos.DrawLine(pathNodes[i].transform.position, pathNodes[i + 1].transform.position);
            }
        }
    }
}
