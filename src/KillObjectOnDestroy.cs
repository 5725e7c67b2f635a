/*
 * When this object is destroyed, calls Kill on each EnemyStats on the active objects of the
 * assigned hierarchy, root included. Nothing happens if no hierarchy is assigned.
 */
using UnityEngine;

public class KillObjectOnDestroy : MonoBehaviour
{
    [Header("Target Hierarchy")]
    [Tooltip("The GameObject whose hierarchy will be searched for EnemyStats components when this object is destroyed.")]
    public GameObject targetHierarchy;

    private void OnDestroy()
    {
        if (targetHierarchy == null) return;

        var stats = targetHierarchy.GetComponentsInChildren<EnemyStats>();
        foreach (var s in stats)
        {
            if (s != null)
                s.Kill();
        }
    }
}
