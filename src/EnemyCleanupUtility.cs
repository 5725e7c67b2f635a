/*
 * Destroys every object carrying one of the listed tags, except those shielded by a
 * BossRoomProtected component on the object or on an ancestor. CleanupEnemies walks each tag, asks
 * IsProtected whether to spare each match, and otherwise plays a despawn effect and destroys it.
 * The superNuke flag switches IsProtected to a stricter rule set. The two context-menu entries run
 * the normal and super-nuke modes from the editor.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyCleanupUtility : MonoBehaviour
{
    [Header("Tags to Clean")]
    [SerializeField] private List<string> tagsToClean = new List<string>
    {
        "AirEnemy",
        "GroundEnemy",
        "EnemyBullet",
        "EnemyAttack"
    };

    [Header("Debug")]
    [SerializeField] private bool showDebugLogs = true;

    public void CleanupEnemies(bool superNuke = false)
    {
        int removedCount = 0;
        int protectedCount = 0;

        string cleanupMode = superNuke ? "SUPER NUKE" : "Normal";
        
        DebugLog($"Starting cleanup in {cleanupMode} mode...");

        foreach (string tag in tagsToClean)
        {
            GameObject[] objectsWithTag = GameObject.FindGameObjectsWithTag(tag);

            foreach (GameObject obj in objectsWithTag)
            {
                // A GameObject has a single tag, so no object is counted under two tags; the
                // counts feed only the closing log line.
                if (IsProtected(obj, superNuke))
                {
                    protectedCount++;
                    DebugLog($"🛡️ Protected object found: {obj.name}");
                    continue;
                }

                DebugLog($"🗑️ Destroying: {obj.name}");
                DespawnVFXManager.SpawnVFX(obj);
                Destroy(obj);
                removedCount++;
            }
        }

        DebugLog($"Cleanup complete! Destroyed: {removedCount}, Protected: {protectedCount}");
    }

    private bool IsProtected(GameObject obj, bool superNuke = false)
    {
        // In super-nuke mode the object's own component spares it only when protectFromSuperNuke
        // is set. An ancestor spares it only when both protectFromSuperNuke and
        // protectChildrenFromSuperNuke are set. The search climbs all the way to the root.
        if (superNuke)
        {
            BossRoomProtected protection = obj.GetComponent<BossRoomProtected>();
            if (protection != null && protection.protectFromSuperNuke)
            {
                return true;
            }

            Transform parent = obj.transform.parent;
            while (parent != null)
            {
                protection = parent.GetComponent<BossRoomProtected>();
                if (protection != null && protection.protectFromSuperNuke && protection.protectChildrenFromSuperNuke)
                {
                    return true;
                }
                parent = parent.parent;
            }

            return false;
        }

        // In normal mode any BossRoomProtected on the object itself spares it, whatever its flags
        // are. Ancestors count only when protectChildren is set.
        if (obj.GetComponent<BossRoomProtected>() != null)
        {
            return true;
        }

        Transform normalParent = obj.transform.parent;
        while (normalParent != null)
        {
            BossRoomProtected protection = normalParent.GetComponent<BossRoomProtected>();
            if (protection != null && protection.protectChildren)
            {
                return true;
            }
            normalParent = normalParent.parent;
        }

        return false;
    }

    private void DebugLog(string message)
    {
        if (showDebugLogs)
        {
            Debug.Log($"[EnemyCleanup] {message}");
        }
    }

    [ContextMenu("Clean Up Enemies Now")]
    private void CleanupEnemiesNow()
    {
        CleanupEnemies();
    }

    [ContextMenu("Super Nuke Enemies Now")]
    private void SuperNukeEnemiesNow()
    {
        CleanupEnemies(true);
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, 1f);
    }
}
