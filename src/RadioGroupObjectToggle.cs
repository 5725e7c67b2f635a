using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Ensures only one GameObject from a list is active at a time (radio group behavior).
/// Useful for toggle groups where switching between mutually exclusive objects.
/// </summary>
public class RadioGroupObjectToggle : MonoBehaviour
{
    [Header("Radio Group Settings")]
    [Tooltip("List of GameObjects in this radio group. Only one can be active at a time.")]
    [SerializeField] private List<GameObject> objectList;
    
    [Header("Validation")]
    [Tooltip("Automatically enforce single active object on Start")]
    [SerializeField] private bool enforceOnStart = true;
    
    [Tooltip("Automatically enforce single active object in Update (for runtime changes)")]
    [SerializeField] private bool enforceInUpdate = true;
    
    private GameObject lastActiveObject;
    private bool isManuallyActivating = false;
    
    private void Awake()
    {
        // Initialize the list if it's null
        if (objectList == null)
        {
            objectList = new List<GameObject>();
        }
    }
    
    private void Start()
    {
        if (enforceOnStart)
        {
            ValidateAndEnforceSingleActive();
        }
    }
    
    private void Update()
    {
        // Enforcement also runs in LateUpdate, so a change made by any script's Update is settled
        // within the same frame.
        if (enforceInUpdate && !isManuallyActivating)
        {
            ValidateAndEnforceSingleActive();
        }
    }
    
    /// <summary>
    /// Late update to ensure radio group enforcement happens after all other Update calls
    /// This prevents race conditions with other components that might toggle the selected object
    /// </summary>
    private void LateUpdate()
    {
        if (enforceInUpdate && !isManuallyActivating)
        {
            ValidateAndEnforceSingleActive();
        }
    }
    
    /// <summary>
    /// Validates the object list and enforces that only one object is active at a time.
    /// </summary>
    private void ValidateAndEnforceSingleActive()
    {
        if (objectList == null || objectList.Count == 0)
        {
            return; // Nothing to validate
        }
        
        // Remove any null references from the list
        objectList.RemoveAll(obj => obj == null);
        
        // Find all active objects
        List<GameObject> activeObjects = objectList.Where(obj => obj != null && obj.activeSelf).ToList();
        
        // If more than one is active, disable all except one
        if (activeObjects.Count > 1)
        {
            Debug.LogWarning($"[RadioGroupObjectToggle] Multiple objects active in group on '{gameObject.name}'. Disabling extras.", this);
            
            // If the tracked object is still active, prefer the newly activated one
            GameObject keepActive = null;
            if (lastActiveObject != null && lastActiveObject.activeSelf && activeObjects.Contains(lastActiveObject))
            {
                // Pick the first active object that isn't the tracked one
                foreach (var obj in activeObjects)
                {
                    if (obj != lastActiveObject)
                    {
                        keepActive = obj;
                        break;
                    }
                }
            }
            
            // If we still don't have a clear winner, use the first active one
            if (keepActive == null)
            {
                // With no tracked object, list order decides, so the earliest entry stays active.
                keepActive = activeObjects[0];
            }
            
            // Disable all others
            foreach (var obj in activeObjects)
            {
                if (obj != keepActive)
                {
                    obj.SetActive(false);
                }
            }
            
            lastActiveObject = keepActive;
        }
        else if (activeObjects.Count == 1)
        {
            // Exactly one object is active, update our tracking
            GameObject activeObj = activeObjects[0];
            if (lastActiveObject != activeObj)
            {
                // Something else changed which object is active
                if (lastActiveObject != null && lastActiveObject != activeObj)
                {
                    lastActiveObject.SetActive(false); // Force disable the previous one we tracked
                }
                lastActiveObject = activeObj;
            }
        }
        else
        {
            // No objects are active
            lastActiveObject = null;
        }
    }
    
    /// <summary>
    /// Manually activate a specific object from the list by index.
    /// Deactivates all other objects in the list in the same frame to ensure clean switching.
    /// </summary>
    public void ActivateObject(int index)
    {
        // Indices follow the current list, which cleanup may have shortened by removing null
        // entries.
        if (objectList == null || index < 0 || index >= objectList.Count)
        {
            Debug.LogWarning($"[RadioGroupObjectToggle] Invalid index {index} for object list on '{gameObject.name}'.", this);
            return;
        }
        
        GameObject target = objectList[index];
        if (target == null)
        {
            Debug.LogWarning($"[RadioGroupObjectToggle] GameObject at index {index} is null on '{gameObject.name}'.", this);
            return;
        }
        
        ActivateObject(target);
    }
    
    /// <summary>
    /// Manually activate a specific GameObject (must be in the list).
    /// Deactivates all other objects in the list in the same frame to ensure clean switching.
    /// </summary>
    public void ActivateObject(GameObject targetObject)
    {
        if (targetObject == null)
        {
            Debug.LogWarning($"[RadioGroupObjectToggle] Cannot activate null GameObject on '{gameObject.name}'.", this);
            return;
        }
        
        if (objectList == null || !objectList.Contains(targetObject))
        {
            Debug.LogWarning($"[RadioGroupObjectToggle] GameObject '{targetObject.name}' is not in the object list on '{gameObject.name}'.", this);
            return;
        }
        
        // Set flag to prevent Update() from interfering
        isManuallyActivating = true;
        
        // Immediately disable all objects
        foreach (var obj in objectList)
        {
            if (obj != null)
            {
                obj.SetActive(false);
            }
        }
        
        // Then activate the target object
        targetObject.SetActive(true);
        lastActiveObject = targetObject;
        
        // Clear flag
        isManuallyActivating = false;
    }
    
    /// <summary>
    /// Deactivate all objects in the list
    /// </summary>
    public void DeactivateAll()
    {
        if (objectList == null)
        {
            return;
        }
        
        foreach (var obj in objectList)
        {
            if (obj != null)
            {
                obj.SetActive(false);
            }
        }
        
        lastActiveObject = null;
    }
    
    /// <summary>
    /// Get the currently active object from the list
    /// </summary>
    public GameObject GetActiveObject()
    {
        if (objectList == null)
        {
            return null;
        }
        
        // Returns the first active entry in list order, which matches GetActiveObjectIndex.
        return objectList.FirstOrDefault(obj => obj != null && obj.activeSelf);
    }
    
    /// <summary>
    /// Get the index of the currently active object, or -1 if none are active
    /// </summary>
    public int GetActiveObjectIndex()
    {
        if (objectList == null)
        {
            return -1;
        }
        
        for (int i = 0; i < objectList.Count; i++)
        {
            if (objectList[i] != null && objectList[i].activeSelf)
            {
                return i;
            }
        }
        
        return -1;
    }
    
    /// <summary>
    /// Validate the list - automatically called when properties are modified in inspector
    /// </summary>
    private void OnValidate()
    {
        // Clean up null references in the inspector when objects are modified
        if (objectList != null && Application.isPlaying)
        {
            var removed = objectList.RemoveAll(obj => obj == null);
            if (removed > 0)
            {
                Debug.LogWarning($"[RadioGroupObjectToggle] Removed {removed} null reference(s) from object list on '{gameObject.name}'.", this);
            }
        }
    }
}
