using UnityEngine;

/// <summary>
/// Prevents a GameObject from being disabled
/// When attached, the GameObject cannot be set to inactive and will automatically re-enable if disabled
/// </summary>
public class PreventDisable : MonoBehaviour
{
    [Header("Settings")]
    [Tooltip("If true, allows temporary disabling. Set to false to completely prevent disabling")]
    [SerializeField] private bool allowTemporaryDisable = false;

    [Tooltip("If true, log a warning message when someone tries to disable this object")]
    [SerializeField] private bool logWarnings = true;

    private bool isReEnabling = false;
    private bool isDestroying = false;

    private void OnEnable()
    {
        // Make sure the GameObject itself is active
        if (!isDestroying && !isReEnabling && !gameObject.activeSelf)
        {
            // Only runs when activeSelf is false while the component is being enabled. Both flags
            // block this path during a re-enable or a teardown.
            gameObject.SetActive(true);
        }
    }

    private void OnDisable()
    {
        // If this component is being destroyed, allow the disable
        if (isDestroying)
            return;

        // If temporary disable is allowed AND we're not in the middle of re-enabling, allow the disable
        if (allowTemporaryDisable && !isReEnabling)
        {
            return;
        }

        // Otherwise, re-enable once the current deactivation has finished
        if (logWarnings)
        {
            Debug.LogWarning($"[PreventDisable] Attempted to disable '{gameObject.name}', but PreventDisable component is preventing it. Re-enabling now.", this);
        }
        
        Application.onBeforeRender -= ReEnableDeferred;
        Application.onBeforeRender += ReEnableDeferred;
    }

    private void ReEnableDeferred()
    {
        Application.onBeforeRender -= ReEnableDeferred;
        if (this == null || isDestroying)
            return;

        // The flag is set around SetActive so that the OnEnable triggered inside it skips its own
        // SetActive call.
        isReEnabling = true;
        for (Transform t = transform; t != null; t = t.parent)
        {
            if (!t.gameObject.activeSelf)
                t.gameObject.SetActive(true);
        }
        isReEnabling = false;
    }

    /// <summary>
    /// Call this to allow the next disable call to go through (one-time or temporary)
    /// </summary>
    public void AllowDisable()
    {
        // This stays set until ReEnableProtection is called, so every later disable is allowed
        // too, not just the next one.
        allowTemporaryDisable = true;
    }

    /// <summary>
    /// Call this to re-enable disable protection
    /// </summary>
    public void ReEnableProtection()
    {
        allowTemporaryDisable = false;
        
        // If already disabled, re-enable it
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Call this to completely remove protection and allow the component to be destroyed/removed
    /// </summary>
    public void RemoveProtection()
    {
        isDestroying = true;
        // isDestroying makes OnEnable and OnDisable do nothing from now on, so later disables are
        // never undone.
        allowTemporaryDisable = true;
    }

    private void OnDestroy()
    {
        isDestroying = true;
    }

    /// <summary>
    /// Check if protection is currently active
    /// </summary>
    public bool IsProtectionActive()
    {
        return !allowTemporaryDisable && !isDestroying;
    }
}
