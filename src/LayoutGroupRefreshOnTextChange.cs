/*
 * Forces an immediate layout rebuild of this RectTransform on enable and, if chosen, once more in
 * the next LateUpdate. RefreshLayout can also be called directly.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class LayoutGroupRefreshOnTextChange : MonoBehaviour
{
    [Tooltip("Rebuild this object's layout once when it becomes enabled (e.g. when panel opens after locale change).")]
    [SerializeField] private bool refreshOnEnable = true;

    [Tooltip("If set, also rebuild one frame later (handles async localization updating text after Enable).")]
    [SerializeField] private bool refreshOneFrameLater = true;

    private RectTransform _rect;
    private bool _didRefreshLater;

    private void Awake()
    {
        _rect = GetComponent<RectTransform>();
    }

    private void OnEnable()
    {
        // Marking the delayed pass done when it's turned off keeps LateUpdate idle. Otherwise each
        // enable arms exactly one extra rebuild.
        _didRefreshLater = !refreshOneFrameLater;
        if (refreshOnEnable)
        {
            RefreshLayout();
        }
    }

    private void LateUpdate()
    {
        if (!refreshOneFrameLater || _didRefreshLater)
        {
            return;
        }

        _didRefreshLater = true;
        RefreshLayout();
    }

    public void RefreshLayout()
    {
        if (_rect == null)
        {
            _rect = GetComponent<RectTransform>();
        }

        // Flushing pending canvas updates first lets the rebuild measure text that changed this
        // frame.
        Canvas.ForceUpdateCanvases();
        LayoutRebuilder.ForceRebuildLayoutImmediate(_rect);
    }
}
