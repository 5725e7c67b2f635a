using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Controls the alpha of the TMP text on this GameObject based on the target object's visibility.
/// When the target is disabled (or its Image has no alpha), this TMP is hidden (alpha 0).
/// When the target is active/visible, this TMP shows at visibleAlpha.
/// </summary>
[RequireComponent(typeof(TMP_Text))]
public class TMPVisibilityByTarget : MonoBehaviour
{
    /// <summary>
    /// With no target set, the text is always treated as visible.
    /// </summary>
    [SerializeField]
    [Tooltip("When this object/Image is disabled or Image alpha is 0, the TMP on this GameObject will be hidden (alpha = 0).")]
    private GameObject target;

    [SerializeField]
    [Tooltip("Optional. If set, only this Image is checked. Otherwise the first Image on the target is used.")]
    private Image targetImage;

    [SerializeField]
    [Tooltip("Alpha to use when the target is visible. Default 1.")]
    [Range(0f, 1f)]
    private float visibleAlpha = 1f;

    private TMP_Text _text;
    private Color _visibleColor;
    /// <summary>
    /// Starts as true, so text that begins visible is not rewritten on the first frame.
    /// </summary>
    private bool _lastWasVisible = true;

    void Awake()
    {
        _text = GetComponent<TMP_Text>();
        if (_text != null)
        {
            // The visible colour is captured once, so later changes to the text colour are
            // overwritten when it becomes visible again.
            _visibleColor = _text.color;
            _visibleColor.a = visibleAlpha;
        }
    }

    void OnEnable()
    {
        RefreshVisibility();
    }

    void Update()
    {
        RefreshVisibility();
    }

    private void RefreshVisibility()
    {
        if (_text == null) return;

        bool isVisible = IsTargetVisible();
        // The colour is written only when visibility changes, leaving other colour edits alone
        // between changes.
        if (isVisible == _lastWasVisible) return;

        _lastWasVisible = isVisible;
        if (isVisible)
        {
            _text.color = _visibleColor;
        }
        else
        {
            SetTMPAlpha(0f);
        }
    }

    /// <summary>
    /// True when the target is active in hierarchy and its Image (if any) has alpha > 0.
    /// </summary>
    private bool IsTargetVisible()
    {
        if (target == null)
        {
            return true;
        }

        if (!target.activeInHierarchy)
        {
            return false;
        }

        // An assigned targetImage is checked even if it does not belong to the target.
        Image img = targetImage != null ? targetImage : target.GetComponent<Image>();
        if (img == null)
        {
            return true;
        }

        if (!img.enabled)
        {
            return false;
        }

        Color c = img.color;
        if (c.a <= 0f)
        {
            return false;
        }

        return true;
    }

    private void SetTMPAlpha(float alpha)
    {
        Color c = _text.color;
        c.a = alpha;
        _text.color = c;
    }
}
