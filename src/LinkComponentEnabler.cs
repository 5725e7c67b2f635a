/*
 * Each frame, copies the source component's enabled state onto the target. Enabling always carries
 * over, but disabling carries over only when mirrorDisable is set, so by default the target stays
 * on once the source has been on. Does nothing while either reference is unassigned.
 */
using UnityEngine;

/// <summary>
/// 将监听组件的启用状态同步到目标组件（与被监听组件保持一致）。
/// </summary>
public class LinkComponentEnabler : MonoBehaviour
{
    [SerializeField]
    [Tooltip("Component to watch. When this becomes enabled, the target will be enabled.")]
    private Behaviour sourceComponent;

    [SerializeField]
    [Tooltip("Component to drive. Enabled when the source component is enabled.")]
    private Behaviour targetComponent;

    [SerializeField]
    [Tooltip("If true, the target is also disabled when the source is disabled.")]
    private bool mirrorDisable = false;

    private void Update()
    {
        if (sourceComponent == null || targetComponent == null)
        {
            return;
        }

        if (sourceComponent.enabled)
        {
            targetComponent.enabled = true;
        }
        else if (mirrorDisable)
        {
            targetComponent.enabled = false;
        }
    }
}
