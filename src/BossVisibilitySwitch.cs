using UnityEngine;

/// <summary>
/// Switch component that controls CanvasGroupAlphaController.SetToDim when BossTrigger is active.
/// Place this on a GameObject with a BossTrigger component, and it will control the assigned
/// CanvasGroupAlphaController to dim when the BossTrigger is active.
/// </summary>
public class BossVisibilitySwitch : MonoBehaviour
{
    /// <summary>
    /// The controller found here is dimmed when this switch turns on and restored to max when it
    /// turns off, but only while no VisibilitySettingsManager instance exists; otherwise the
    /// manager decides.
    /// </summary>
    [Header("CanvasGroupAlphaController Reference")]
    [Tooltip("The CanvasGroupAlphaController to control. If null, will try to find one in children or parent.")]
    [SerializeField] private CanvasGroupAlphaController targetAlphaController;
    
    [Header("Boss Trigger Settings")]
    [Tooltip("The BossTrigger on the same GameObject that must be active for this switch to work. If null, will try to find one on this GameObject.")]
    [SerializeField] private BossTrigger bossTrigger;
    
    [Header("Behavior Settings")]
    [Tooltip("Should the alpha be set back to max when this component is disabled?")]
    [SerializeField] private bool restoreToMaxOnDisable = true;
    
    [Header("Auto-Find Settings")]
    [Tooltip("Search in children if target is not assigned.")]
    [SerializeField] private bool searchInChildren = true;
    [Tooltip("Search in parent if target is not assigned.")]
    [SerializeField] private bool searchInParent = true;

    /// <summary>
    /// Holds BossTrigger.enabled as seen in the previous frame. Update notifies the manager only
    /// when the value differs, so each flip is reported once rather than every frame.
    /// </summary>
    private bool lastTriggerState;

    /// <summary>
    /// Returns true if this switch is active (component enabled and BossTrigger enabled).
    /// Used by VisibilitySettingsManager to determine if at least one switch is on.
    /// </summary>
    public bool IsSwitchActive => isActiveAndEnabled && bossTrigger != null && bossTrigger.enabled;

    private void Awake()
    {
        // Try to find BossTrigger on this GameObject if not assigned
        if (bossTrigger == null)
        {
            // Only this GameObject is searched. Without a BossTrigger, IsSwitchActive stays false
            // and Update returns at once every frame.
            bossTrigger = GetComponent<BossTrigger>();
            if (bossTrigger == null)
            {
                Debug.LogWarning($"[BossVisibilitySwitch] No BossTrigger found on {gameObject.name}!");
            }
        }

        // Try to find target at runtime if not assigned
        // Use wait-and-retry approach since RenderTextureCanvas might be instantiated after this script
        if (targetAlphaController == null)
        {
            // The search runs once per frame for up to SEARCH_RETRY_COUNT frames. SetToDim and
            // SetToMax also search on demand, so a controller that appears later is still found.
            StartCoroutine(RetryFindAlphaController());
        }
    }

    private void Start()
    {
        // Seeded with the current value so the first Update does not report a change that Start
        // has already synced.
        if (bossTrigger != null)
            lastTriggerState = bossTrigger.enabled;

        // If already enabled when Start runs, manager may not have seen our enable—register and sync now
        if (isActiveAndEnabled && VisibilitySettingsManager.Instance != null)
        {
            VisibilitySettingsManager.Instance.RegisterBossSwitch(this);
            VisibilitySettingsManager.Instance.OnBossSwitchStateChanged();
        }
    }

    private void Update()
    {
        if (bossTrigger == null) return;
        // BossTrigger.enabled is polled each frame because nothing here is told when it changes.
        bool current = bossTrigger.enabled;
        if (current != lastTriggerState)
        {
            lastTriggerState = current;
            if (VisibilitySettingsManager.Instance != null)
                VisibilitySettingsManager.Instance.OnBossSwitchStateChanged();
        }
    }

    private void OnEnable()
    {
        if (VisibilitySettingsManager.Instance != null)
        {
            // Register before notifying so this switch is already counted when the manager
            // re-evaluates.
            VisibilitySettingsManager.Instance.RegisterBossSwitch(this);
            VisibilitySettingsManager.Instance.OnBossSwitchStateChanged();
        }
        else
        {
            // Fallback if manager isn't ready yet - set directly
            SetToDim();
        }
    }

    private void OnDisable()
    {
        if (VisibilitySettingsManager.Instance != null)
        {
            // Unregister before notifying so the re-evaluation no longer counts this switch.
            VisibilitySettingsManager.Instance.UnregisterBossSwitch(this);
            VisibilitySettingsManager.Instance.OnBossSwitchStateChanged();
        }
        else
        {
            // Fallback if manager isn't ready yet
            if (restoreToMaxOnDisable)
            {
                SetToMax();
            }
        }
    }

    /// <summary>
    /// Keeps a second search coroutine from running alongside the first.
    /// </summary>
    private bool isSearching = false;
    private const int SEARCH_RETRY_COUNT = 10;

    private System.Collections.IEnumerator RetryFindAlphaController()
    {
        if (isSearching)
        {
            yield break;
        }
        
        isSearching = true;
        int retryCount = 0;
        
        while (retryCount < SEARCH_RETRY_COUNT)
        {
            FindAlphaController();
            
            if (targetAlphaController != null)
            {
                isSearching = false;
                yield break; // Success!
            }
            
            // Wait one frame
            yield return null;
            // The counter advances after the yield, so the attempts are one frame apart. With 10
            // retries the search gives up after about ten frames.
            retryCount++;
        }
        
        // All retries failed
        if (targetAlphaController == null)
        {
            Debug.LogWarning($"[BossVisibilitySwitch] No CanvasGroupAlphaController found on {gameObject.name} after {SEARCH_RETRY_COUNT} retries. Please assign one in the inspector.");
        }
        
        isSearching = false;
    }

    private void FindAlphaController()
    {
        // FIRST: Try to find RenderTextureCanvas GameObject and get its CanvasGroupAlphaController
        GameObject renderTextureCanvas = GameObject.Find("RenderTextureCanvas");
        // GameObject.Find matches the exact name and returns only active objects. A match here
        // takes precedence over anything in this object's own hierarchy.
        if (renderTextureCanvas != null)
        {
            // Try to get CanvasGroupAlphaController component on this GameObject (it's a MonoBehaviour, so use GetComponent, not FindGameObjectsWithComponent)
            targetAlphaController = renderTextureCanvas.GetComponent<CanvasGroupAlphaController>();
            
            if (targetAlphaController != null)
            {
                Debug.Log($"[BossVisibilitySwitch] Found CanvasGroupAlphaController on RenderTextureCanvas GameObject");
                return; // Found it, exit
            }
        }

        // Try on same GameObject as fallback
        targetAlphaController = GetComponent<CanvasGroupAlphaController>();
        if (targetAlphaController != null)
        {
            Debug.Log($"[BossVisibilitySwitch] Found CanvasGroupAlphaController on {gameObject.name}");
            return;
        }

        // Try in children
        if (searchInChildren)
        {
            // GetComponentInChildren and GetComponentInParent also check this GameObject itself,
            // which has already been tried above.
            targetAlphaController = GetComponentInChildren<CanvasGroupAlphaController>();
            if (targetAlphaController != null)
            {
                Debug.Log($"[BossVisibilitySwitch] Found CanvasGroupAlphaController in children of {gameObject.name}");
                return;
            }
        }

        // Try in parent
        if (searchInParent)
        {
            targetAlphaController = GetComponentInParent<CanvasGroupAlphaController>();
            if (targetAlphaController != null)
            {
                Debug.Log($"[BossVisibilitySwitch] Found CanvasGroupAlphaController in parent of {gameObject.name}");
                return;
            }
        }
    }

    /// <summary>
    /// Sets the alpha to SetToDim (when BossTrigger is active/enabled).
    /// </summary>
    public void SetToDim()
    {
        if (targetAlphaController == null)
        {
            FindAlphaController();
            if (targetAlphaController == null)
            {
                Debug.LogWarning("[BossVisibilitySwitch] Cannot set to dim - targetAlphaController is null!");
                return;
            }
        }

        targetAlphaController.SetToDim(false);
        Debug.Log($"[BossVisibilitySwitch] Set CanvasGroupAlphaController to dim on {gameObject.name}");
    }

    /// <summary>
    /// Sets the alpha to SetToMax (when BossTrigger is disabled).
    /// </summary>
    public void SetToMax()
    {
        if (targetAlphaController == null)
        {
            FindAlphaController();
            if (targetAlphaController == null)
            {
                Debug.LogWarning("[BossVisibilitySwitch] Cannot set to max - targetAlphaController is null!");
                return;
            }
        }

        targetAlphaController.SetToMax(false);
        Debug.Log($"[BossVisibilitySwitch] Set CanvasGroupAlphaController to max on {gameObject.name}");
    }

    /// <summary>
    /// Manually assign the target CanvasGroupAlphaController at runtime.
    /// </summary>
    public void SetTargetAlphaController(CanvasGroupAlphaController controller)
    {
        targetAlphaController = controller;
    }

    /// <summary>
    /// Get the current target CanvasGroupAlphaController.
    /// </summary>
    public CanvasGroupAlphaController GetTargetAlphaController()
    {
        return targetAlphaController;
    }
}
