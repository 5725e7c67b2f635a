using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class ObjectSpawnEvent : UnityEngine.Events.UnityEvent<GameObject> { }

/// <summary>
/// Polls the whole scene every pollingInterval seconds and checks each GameObject's instance ID
/// once. A name match fires events and may destroy or replace the object. The static list lets
/// NotifyObjectSpawned reach every live monitor.
/// </summary>
public class OptimizedObjectSpawnMonitor : MonoBehaviour
{
    // Static list to track active monitors
    private static List<OptimizedObjectSpawnMonitor> activeMonitors = new List<OptimizedObjectSpawnMonitor>();
    
    [Tooltip("List of object names to monitor for spawning")]
    public List<string> objectNamesToMonitor = new List<string>();
    
    [Tooltip("Should we use exact name matching?")]
    public bool exactNameMatch = false;
    
    [Tooltip("Should we check inactive children?")]
    public bool checkInactiveChildren = false;
    
    [Tooltip("Should we destroy matching objects after they're found?")]
    public bool destroyObjectsOnMatch = false;
    
    [Tooltip("Should we stop monitoring after the first match is found?")]
    public bool stopAfterFirstMatch = false;
    
    [Tooltip("How deep to search in the hierarchy (-1 = unlimited)")]
    public int maxSearchDepth = -1;
    
    [Tooltip("Should we check children after instantiation?")]
    public bool checkChildren = true;
    
    [Tooltip("Events to trigger when objects with specific names are spawned")]
    public List<SpawnEventMapping> spawnEvents = new List<SpawnEventMapping>();
    
    [Header("Rogue choice cleanup on character replacement")]
    [Tooltip("Assign a GameObject from the scene that has the RogueChoiceManager component. If unset, uses RogueChoiceManager.Instance.")]
    [SerializeField]
    private RogueChoiceManager rogueChoiceManager;
    
    [Tooltip("When a character is replaced or removed, these weapon pool item names (upgradeIds) are removed from the Weapon Pool in RogueChoiceManager.")]
    [SerializeField]
    private List<string> weaponPoolItemNamesToRemoveOnReplacement = new List<string>();
    
    // Class to associate object names with events
    [System.Serializable]
    public class SpawnEventMapping
    {
        public string objectName;
        [Tooltip("Only trigger for direct objects, not children")]
        public bool directMatchOnly = false;
        [Tooltip("Should we destroy this specific object when matched?")]
        public bool destroyOnMatch = false;
        [Tooltip("Prefab to replace the matched object with")]
        public GameObject replacementPrefab;
        [Tooltip("Should we replace the matched object with the prefab?")]
        public bool replaceWithPrefab = false;
        public ObjectSpawnEvent onObjectSpawned = new ObjectSpawnEvent();
        [Tooltip("Custom name for the replacement object (if empty, will use prefab name)")]
        public string replacementObjectName = "";
    }
    
    // Backup event for compatibility with existing code
    public ObjectSpawnEvent onAnyMappedObjectSpawned = new ObjectSpawnEvent();
    
    // Private state tracking
    private HashSet<int> knownObjectIds = new HashSet<int>();
    private bool hasFoundMatch = false;
    public float pollingInterval = 0.2f;
    private float checkTimer = 0f;

    void Awake()
    {
        // Register this monitor
        if (!activeMonitors.Contains(this))
        {
            // The Contains check keeps a monitor from being registered twice.
            activeMonitors.Add(this);
        }
    }
    
    void OnDestroy()
    {
        // Unregister on destruction
        activeMonitors.Remove(this);
    }
    
    // Method to reset and check again
    public void ResetMonitor()
    {
        hasFoundMatch = false;
        Debug.Log("🔄 Object spawn monitor reset: " + gameObject.name);
    }
    
    void Update()
    {
        // Stop checking if we've found a match and are configured to stop
        if (stopAfterFirstMatch && hasFoundMatch)
            return;
            
        checkTimer += Time.deltaTime;
        if (checkTimer >= pollingInterval)
        {
            // The timer resets to zero instead of subtracting the interval, so overshoot is
            // dropped. With an interval of 0.2 and frames ending at 0.15 and 0.31, one check runs
            // and the next count starts from 0.
            checkTimer = 0f;
            CheckForNewObjects();
        }
    }
    
    private void CheckForNewObjects()
    {
        // Skip if we've already found a match and are configured to stop
        if (stopAfterFirstMatch && hasFoundMatch)
            return;
            
        // Check for any new objects
        GameObject[] allObjects = FindObjectsOfType<GameObject>(checkInactiveChildren);
        
        // FindObjectsOfType lists children too; a nested object already checked through its
        // parent is known by then and skipped here.
        foreach (GameObject obj in allObjects)
        {
            int objId = obj.GetInstanceID();
            
            // If this is a new object we haven't seen before
            if (!knownObjectIds.Contains(objId))
            {
                // The ID is recorded before checking and never removed, so polling never checks a
                // destroyed or unmatched object again. CheckObject records what it checks as well,
                // so an object passed through NotifyObjectSpawned is not checked again by a poll.
                knownObjectIds.Add(objId);
                CheckObject(obj);
                
                // Stop checking remaining objects if we found a match and are configured to stop
                if (stopAfterFirstMatch && hasFoundMatch)
                    break;
            }
        }
    }
    
    // New method that can be called from OnSceneObjectSpawned
    public void CheckObject(GameObject obj, bool isRootObject = true)
    {
        // Skip if we've already found a match and are configured to stop
        if (stopAfterFirstMatch && hasFoundMatch)
            return;
            
        // Check if this object matches any of our target names
        bool root = CheckSingleObject(obj, isRootObject);
        
        // Skip children check if this object will be destroyed
        if (root && (destroyObjectsOnMatch || 
                     (isRootObject && (FindMatchingMapping(obj.name)?.destroyOnMatch == true ||
                                       (FindMatchingMapping(obj.name)?.replaceWithPrefab == true &&
                                        FindMatchingMapping(obj.name)?.replacementPrefab != null)))))
        {
            // Destroy runs at the end of the frame, so the children would still be found. Skipping
            // them keeps events from firing for a hierarchy about to disappear.
            return;
        }
        
        // Check children recursively
        if (checkChildren && obj.transform.childCount > 0)
        {
            CheckChildrenRecursively(obj.transform, 1, false);
        }
    }
    
    // Helper to find the matching mapping for an object name
    private SpawnEventMapping FindMatchingMapping(string objectName)
    {
        // The first mapping in list order wins when several names match.
        foreach (var mapping in spawnEvents)
        {
            bool isMatch = exactNameMatch ? 
                (objectName == mapping.objectName) : 
                objectName.Contains(mapping.objectName);
                
            if (isMatch)
                return mapping;
        }
        return null;
    }
    
    
    
    // Remove the spawned character's mapped upgrades and weapon pool entries from the Rogue Choice pools.
    private void RemoveCharacterFromRoguePool(GameObject obj)
    {
        // The serialized reference takes priority over the singleton. With neither, nothing is
        // removed from the pools.
        RogueChoiceManager manager = rogueChoiceManager != null ? rogueChoiceManager : RogueChoiceManager.Instance;
        if (manager == null) return;
        
        // Remove all upgrades whose weapon associated with this character is in UpgradePool
        manager.RemoveCharacterAndUpgradesFromPool(obj);
        
        // Remove from Weapon Pool by item names (weapon Pool stores upgradeId)
        foreach (string weaponItemId in weaponPoolItemNamesToRemoveOnReplacement)
        {
            if (!string.IsNullOrEmpty(weaponItemId))
            {
                // Blank entries are skipped so no empty id reaches the manager.
                manager.RemoveFromList("ActualWeaponPool", weaponItemId);
            }
        }
    }
    
    // Check a single object against all our criteria
    private bool CheckSingleObject(GameObject obj, bool isRootObject, SpawnEventMapping specificMapping = null)
    {
        // Skip if not active and not checking inactive
        if (!checkInactiveChildren && !obj.activeInHierarchy)
            return false;
            
        // Record the object so later polls do not check it again
        knownObjectIds.Add(obj.GetInstanceID());
        
        // Check if name matches our target list
        if (IsObjectNameMatched(obj.name))
        {
            // A child rejected by a directMatchOnly mapping returns before the match is recorded.
            var mapping = specificMapping ?? FindMatchingMapping(obj.name);
            if (mapping != null && !isRootObject && mapping.directMatchOnly)
                return false;
            
            hasFoundMatch = true;
            Debug.Log($"Object match found: {obj.name} (isRoot: {isRootObject})");
            
            // Trigger the backup event
            onAnyMappedObjectSpawned.Invoke(obj);
            
            // Save this now since we might destroy the object
            bool shouldDestroy = destroyObjectsOnMatch;
            
            // Variable to store replacement prefab if we find one
            GameObject replacementPrefab = null;
            
            // The mapping found above decides events, destruction and replacement
            
            // shouldDestroy starts from the global flag, so a mapping can add destruction but
            // never cancel it. Events fire for roots, and for children only when the mapping
            // allows indirect matches.
            if (mapping != null)
            {
                // Check for direct match only
                if (!(isRootObject == false && mapping.directMatchOnly))
                {
                    // Invoke the specific event for this object name
                    mapping.onObjectSpawned.Invoke(obj);
                    Debug.Log("Triggered event for: " + mapping.objectName);
                    
                    // Check if this mapping also needs destruction
                    if (mapping.destroyOnMatch)
                        shouldDestroy = true;
                        
                    // Check if this mapping needs replacement
                    if (mapping.replaceWithPrefab && mapping.replacementPrefab != null)
                        replacementPrefab = mapping.replacementPrefab;
                }
                // For direct match only, we return false if this is a child and mapping requires direct match
                else if (!isRootObject && mapping.directMatchOnly)
                {
                    // A false result lets the caller search this child's own descendants.
                    return false;
                }
            }
            
            // Replace the object if needed
            if (replacementPrefab != null && mapping != null)
            {
                // Pool cleanup runs first, while the original is still intact.
                RemoveCharacterFromRoguePool(obj);
                // Get the object's transform info before destroying
                Vector3 position = obj.transform.position;
                Vector3 scale = obj.transform.localScale;
                Transform parent = obj.transform.parent;
                
                // Instantiate the replacement prefab at the same position
                GameObject replacement = Instantiate(replacementPrefab, position, Quaternion.identity, parent);
                // Rotation is not copied. The replacement uses identity rotation, the world
                // position and the original's local scale under the same parent. It is recorded
                // as known, so polling does not replace it again.
                replacement.transform.localScale = scale;
                knownObjectIds.Add(replacement.GetInstanceID());
                
                // Check if we have a custom name to use
                if (!string.IsNullOrEmpty(mapping.replacementObjectName))
                {
                    replacement.name = mapping.replacementObjectName;
                }
                else
                {
                    replacement.name = replacementPrefab.name;
                }
                
                Debug.Log("🔄 Replaced object " + obj.name + " with prefab " + replacementPrefab.name + 
                          " (new name: " + replacement.name + ")");
                
                // Now destroy the original object
                Destroy(obj);
                
                // Return true to indicate we handled this object
                return true;
            }
            
            // Handle regular destruction if no replacement
            if (shouldDestroy)
            {
                RemoveCharacterFromRoguePool(obj);
                Debug.Log("🗑️ Destroying matched object: " + obj.name);
                Destroy(obj);
            }
                
            // True means the name matched, whether or not anything was destroyed.
            return true;
        }
        
        return false;
    }
    
    // Check children objects recursively
    private void CheckChildrenRecursively(Transform parent, int currentDepth, bool isRootObject)
    {
        // Check depth limit
        if (maxSearchDepth != -1 && currentDepth > maxSearchDepth)
            return;
            
        // Skip if we're configured to stop after match and already found one
        if (stopAfterFirstMatch && hasFoundMatch)
            return;
            
        // Direct children are depth 1. A maxSearchDepth of 2 reaches grandchildren, and 0 checks
        // no children.
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            
            // Skip inactive objects if configured to do so
            if (!checkInactiveChildren && !child.gameObject.activeInHierarchy)
                continue;
                
            // Check if this child matches
            bool childMatched = !knownObjectIds.Contains(child.gameObject.GetInstanceID()) &&
                                CheckSingleObject(child.gameObject, false);
            
            // Stop checking remaining children if we found a match and are configured to stop
            if (stopAfterFirstMatch && hasFoundMatch)
                return;
                
            // Skip further child checks if this child was destroyed or will be destroyed
            if (childMatched && (destroyObjectsOnMatch || 
                                (FindMatchingMapping(child.gameObject.name)?.destroyOnMatch == true)))
            {
                // Descendants of a destroyed child are skipped for the same reason as in
                // CheckObject.
                continue;
            }
                
            // Continue checking deeper if needed
            if (child.childCount > 0)
            {
                CheckChildrenRecursively(child, currentDepth + 1, false);
                
                // Exit recursion if we've found a match and should stop
                if (stopAfterFirstMatch && hasFoundMatch)
                    return;
            }
        }
    }
    
    // Helper method to check if object name matches our target list
    private bool IsObjectNameMatched(string objectName)
    {
        // Check simple name list first
        foreach (string targetName in objectNamesToMonitor)
        {
            // The plain name list is checked first. A name matched only there fires
            // onAnyMappedObjectSpawned but no mapping event.
            if (exactNameMatch)
            {
                if (objectName == targetName)
                    return true;
            }
            else
            {
                if (objectName.Contains(targetName))
                    return true;
            }
        }
        
        // Check event mappings too
        foreach (var mapping in spawnEvents)
        {
            if (exactNameMatch)
            {
                if (objectName == mapping.objectName)
                    return true;
            }
            else
            {
                if (objectName.Contains(mapping.objectName))
                    return true;
            }
        }
        
        return false;
    }
    
    // This method can be called from OnSceneObjectSpawned
    public static void NotifyObjectSpawned(GameObject obj)
    {
        // For each active monitor, check if we should process this object
        foreach (var monitor in activeMonitors)
        {
            // Skip monitors that are configured to stop and have already found a match
            if (monitor.stopAfterFirstMatch && monitor.hasFoundMatch)
                continue;
                
            // Check with this monitor
            monitor.CheckObject(obj);
        }
    }
} 
