/*
 * Switches lists of Behaviours and GameObjects on when the object tagged Player comes within a
 * flat 2D radius, optionally only with line of sight, and then invokes the configured events.
 * Awake turns everything off and Start finds the player. After that, Update compares the in-range
 * test with isTriggered and acts only when the two differ, so events fire once per entry. With
 * stayOnWhenTriggered set, isTriggered stays true until ResetTrigger is called. A Suspend.OnResume
 * handler re-checks the components after an unpause.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

public class ProximityTrigger : MonoBehaviour
{
    [Header("Managed Elements")]
    [SerializeField] private List<ManagedComponent> managedComponents = new List<ManagedComponent>();
    [SerializeField] private List<ManagedObject> managedObjects = new List<ManagedObject>();
    
    [Header("Trigger Settings")]
    [Tooltip("Optional events to invoke when the trigger is activated (player enters range).")]
    [SerializeField] private UnityEvent[] onTriggeredEvents = new UnityEvent[0];
    
    [SerializeField] private float triggerRadius = 5f;
    [SerializeField] private LayerMask targetLayer;
    [SerializeField] private bool showTriggerRange = true;
    [SerializeField] private bool stayOnWhenTriggered = true;
    [SerializeField] private bool requireLineOfSight = false;
    
    /// <summary>
    /// Tracks the last state acted on; Update, HandleGameResume, ResetTrigger and the gizmo colour
    /// all read it.
    /// </summary>
    private bool isTriggered = false;
    private Transform playerTransform;

    [System.Serializable]
    public class ManagedComponent
    {
        public Behaviour component;
        public bool startEnabled;
    }

    [System.Serializable]
    public class ManagedObject
    {
        public GameObject gameObject;
        public bool startActive;
        [Tooltip("Optional description for this managed object")]
        public string description;
    }

    void Awake()
    {
        // Disable all managed elements at start - both components and objects
        DisableAllElements();
    }
    
    /// <summary>
    /// Skips null entries, so empty slots in the inspector lists are allowed.
    /// </summary>
    void DisableAllElements()
    {
        // Disable all components
        foreach (var managed in managedComponents)
        {
            if (managed.component != null)
                managed.component.enabled = false;
        }
        
        // Disable all objects
        foreach (var managed in managedObjects)
        {
            if (managed.gameObject != null)
                managed.gameObject.SetActive(false);
        }
    }
    
    void EnableAllElements()
    {
        // Enable all components
        foreach (var managed in managedComponents)
        {
            if (managed.component != null)
                managed.component.enabled = true;
        }
        
        // Enable all objects
        foreach (var managed in managedObjects)
        {
            if (managed.gameObject != null)
                managed.gameObject.SetActive(true);
        }
    }
    
    void Start()
    {
        // Find player if not assigned
        if (playerTransform == null)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null)
                playerTransform = player.transform;
        }
    }
    
    void OnEnable()
    {
        // Subscribing in OnEnable and unsubscribing in OnDisable keeps a disabled or destroyed
        // trigger from receiving resume callbacks.
        Suspend.OnResume += HandleGameResume;
    }

    void OnDisable()
    {
        Suspend.OnResume -= HandleGameResume;
    }

    /// <summary>
    /// IsPlayerInRange is reached only when isTriggered is true, and that state needs a found
    /// player, so playerTransform is not null there. Managed objects are left as they are; only
    /// components are switched off.
    /// </summary>
    void HandleGameResume(string caller)
    {
        // Re-evaluate elements after game unpause
        if (!isTriggered || (!stayOnWhenTriggered && !IsPlayerInRange()))
        {
            DisableAllComponents();
        }
    }
    
    /// <summary>
    /// Entering range switches on managed components and objects; leaving range switches off
    /// only components.
    /// </summary>
    void Update()
    {
        // With no tagged player found in Start, the trigger never fires, and this guard also keeps
        // IsPlayerInRange from using a null transform.
        if (playerTransform == null) return;
        
        // Because Update acts only on a change, calling ResetTrigger while the player is still in
        // range re-triggers on the next frame and fires the events again.
        bool shouldBeTriggered = IsPlayerInRange();
        
        if (shouldBeTriggered != isTriggered)
        {
            if (shouldBeTriggered)
            {
                // Player entered range - enable all components and objects
                isTriggered = true;
                EnableAllElements();
                InvokeTriggeredEvents();
                Debug.Log($"🎯 {gameObject.name}: Components enabled due to proximity");
            }
            else if (!stayOnWhenTriggered)
            {
                // Player left range and not staying on - disable all components
                isTriggered = false;
                DisableAllComponents();
                Debug.Log($"💤 {gameObject.name}: Components disabled due to distance");
            }
        }
    }
    
    bool IsPlayerInRange()
    {
        // Vector2.Distance ignores z, so only x and y count. The test is inclusive: with a radius
        // of 5, a player offset by (3, 4) gives a distance of 5 and counts as in range.
        float distance = Vector2.Distance(transform.position, playerTransform.position);
        
        if (distance <= triggerRadius)
        {
            if (requireLineOfSight)
            {
                return CheckLineOfSight();
            }
            return true;
        }
        
        return false;
    }
    
    bool CheckLineOfSight()
    {
        Vector2 direction = (playerTransform.position - transform.position).normalized;
        // The ray stops at the first collider on targetLayer within triggerRadius. If that
        // collider is not tagged Player, line of sight fails even when the player is further along
        // the ray.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, direction, triggerRadius, targetLayer);
        return hit.collider != null && hit.collider.CompareTag("Player");
    }
    
    void EnableAllComponents()
    {
        foreach (var managed in managedComponents)
        {
            if (managed.component != null)
                managed.component.enabled = true;
        }
    }
    
    void DisableAllComponents()
    {
        foreach (var managed in managedComponents)
        {
            if (managed.component != null)
                managed.component.enabled = false;
        }
    }
    
    void InvokeTriggeredEvents()
    {
        if (onTriggeredEvents == null) return;
        
        for (int i = 0; i < onTriggeredEvents.Length; i++)
        {
            // Null entries in the array are skipped.
            onTriggeredEvents[i]?.Invoke();
        }
    }
    
    public bool IsTriggered()
    {
        return isTriggered;
    }
    
    public void ResetTrigger()
    {
        // Unlike leaving range, a reset also deactivates the managed objects.
        isTriggered = false;
        DisableAllComponents();
        
        // Disable all managed objects
        foreach (var managed in managedObjects)
        {
            if (managed.gameObject != null)
                managed.gameObject.SetActive(false);
        }
        
        Debug.Log($"🔄 {gameObject.name}: Trigger manually reset");
    }
    
    void OnDrawGizmos()
    {
        if (!showTriggerRange) return;
        
        // Draw trigger range
        Gizmos.color = isTriggered ? Color.green : Color.yellow;
        // A 3D wire sphere marks the range, but the test itself uses 2D distance.
        Gizmos.DrawWireSphere(transform.position, triggerRadius);
        
        // Draw line of sight if required
        if (requireLineOfSight && playerTransform != null && isTriggered)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawLine(transform.position, playerTransform.position);
        }
    }
    
    /// <summary>
    /// Runs in the editor when inspector values change. It only logs, and nothing is changed or
    /// removed.
    /// </summary>
    void OnValidate()
    {
        // Warn about missing components
        foreach (var managed in managedComponents)
        {
            if (managed.component != null && managed.component.gameObject != gameObject)
            {
                Debug.LogWarning("⚠️ Managed components should be on the same GameObject!");
            }
        }
        
        // Warn about objects that might be related
        foreach (var managed in managedObjects)
        {
            if (managed.gameObject == gameObject)
            {
                Debug.LogError("⛔ Cannot manage the GameObject this script is attached to!");
            }
        }
    }
}
