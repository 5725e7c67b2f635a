/*
 * Extends the horizontal layout so it can force an immediate rebuild of its own RectTransform:
 * once on enable, once on the first LateUpdate after enable, and on a fixed interval of game time.
 * RefreshLayout is the shared entry point and can run a global canvas update first.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Forces the HorizontalLayoutGroup to rebuild when child content changes.
/// Fixes overlapping/clipping from TMP autosize text or localized text expanding after layout.
/// </summary>
public class DynamicHorizontalLayoutGroup : HorizontalLayoutGroup
{
    [Header("Dynamic refresh")]
    [Tooltip("Rebuild layout once when this object is enabled (e.g. panel open after locale change).")]
    [SerializeField] private bool refreshOnEnable = true;

    [Tooltip("Rebuild one frame after enable (for async localized text). Cost: one extra rebuild per enable.")]
    [SerializeField] private bool refreshOneFrameLater = false;

    [Tooltip("Rebuild every N seconds (0 = disabled). Can be heavy if used.")]
    [SerializeField] private float refreshInterval = 0f;

    [Tooltip("When calling RefreshLayout(), also run full canvas update. Heavy (global); enable only if layout still wrong.")]
    [SerializeField] private bool forceCanvasUpdateOnRefresh = false;

    private RectTransform _rect;
    private float _lastRefreshTime;
    private bool _didRefreshLater;

    protected override void Awake()
    {
        base.Awake();
        _rect = GetComponent<RectTransform>();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        _lastRefreshTime = Time.time;
        // Starting this flag as true when the delayed rebuild is off means LateUpdate never takes
        // that branch; when it is on, one extra rebuild is armed for each enable.
        _didRefreshLater = !refreshOneFrameLater;
        if (refreshOnEnable)
            RefreshLayout();
    }

    private void LateUpdate()
    {
        // This early exit keeps the per-frame cost near zero when neither option is set.
        if (!refreshOneFrameLater && refreshInterval <= 0f)
            return;

        if (refreshOneFrameLater && !_didRefreshLater)
        {
            _didRefreshLater = true;
            RefreshLayout();
            return;
        }

        // The interval is counted from enable or the last interval rebuild, not from manual calls;
        // with an interval of 2 and enable at 10 s, the first rebuild comes on the frame where
        // Time.time reaches 12.
        if (refreshInterval > 0f && (Time.time - _lastRefreshTime) >= refreshInterval)
        {
            _lastRefreshTime = Time.time;
            RefreshLayout();
        }
    }

    /// <summary>
    /// Call to update this horizontal layout immediately. Optional full canvas update if forceCanvasUpdateOnRefresh is true.
    /// </summary>
    public void RefreshLayout()
    {
        if (_rect == null)
            _rect = GetComponent<RectTransform>();
        if (forceCanvasUpdateOnRefresh)
            Canvas.ForceUpdateCanvases();
        LayoutRebuilder.ForceRebuildLayoutImmediate(_rect);
    }
}
