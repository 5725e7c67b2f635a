using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Scrolls the attached Scroll Rect so that the currently selected UI element is centered in view.
/// Use for dynamically generated menus (e.g. campaign list buttons) where selection can be below the viewport.
/// </summary>
public class ScrollToSelection : MonoBehaviour
{
    [Header("References")]
    [Tooltip("The Scroll Rect that contains the list.")]
    public ScrollRect scrollRect;

    [Tooltip("The content RectTransform that holds the dynamic buttons (usually scrollRect.content).")]
    public RectTransform contentPanel;

    [Header("Options")]
    [Tooltip("Extra padding from viewport edge when scrolling (keeps selection away from edge).")]
    [Min(0f)]
    public float edgePadding = 24f;

    [Tooltip("Scroll every frame while selection is out of view (handles late layout).")]
    public bool scrollUntilInView = true;

    private GameObject _lastSelected;
    private bool _isActive;

    private void OnEnable()
    {
        _isActive = scrollRect != null &&
                    scrollRect.gameObject.activeInHierarchy &&
                    scrollRect.enabled;
        _lastSelected = null;
    }

    private void LateUpdate()
    {
        // The previous frame's state is kept so a fresh activation can be spotted below.
        bool wasActive = _isActive;
        _isActive = scrollRect != null &&
                    scrollRect.gameObject.activeInHierarchy &&
                    scrollRect.enabled;

        // When the list has just become active, forget the old selection so the first frame
        // scrolls to it again.
        if (!wasActive && _isActive)
        {
            _lastSelected = null;
        }

        if (!_isActive)
        {
            return;
        }

        // Layout is forced before measuring so newly added buttons report their real positions
        // instead of zero-sized rects.
        Canvas.ForceUpdateCanvases();
        if (contentPanel != null)
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(contentPanel);
        }

        GameObject currentSelect = EventSystem.current != null ? EventSystem.current.currentSelectedGameObject : null;
        if (currentSelect == null)
        {
            return;
        }

        // Selections outside the content panel are ignored, so other menus never drive this scroll
        // view.
        bool belongsToList = contentPanel != null && currentSelect.transform.IsChildOf(contentPanel);
        if (!belongsToList)
        {
            return;
        }

        bool selectionChanged = currentSelect != _lastSelected;
        _lastSelected = currentSelect;

        // With scrollUntilInView on, this runs every frame; ScrollToTarget then returns early once
        // the target is inside the padded area.
        if (selectionChanged || scrollUntilInView)
        {
            ScrollToTarget(currentSelect.GetComponent<RectTransform>());
        }
    }

    /// <summary>
    /// Scrolls to bring target into view along the viewport's vertical area (handles anchor/pivot so it works when viewport isn't at 0,0).
    /// </summary>
    private void ScrollToTarget(RectTransform target)
    {
        if (target == null || scrollRect == null || !scrollRect.vertical)
        {
            return;
        }

        RectTransform viewport = scrollRect.viewport;
        RectTransform content = scrollRect.content;

        if (viewport == null || content == null)
        {
            return;
        }

        // Bounds of target in viewport's local space (works regardless of viewport anchor/position).
        Bounds boundsInViewport = RectTransformUtility.CalculateRelativeRectTransformBounds(viewport, target);

        Rect viewportRect = viewport.rect;
        // yMin is the lower edge in viewport space, so viewTopY is the lower bound once padding is
        // applied; the two names are swapped against screen direction.
        float viewTopY = viewportRect.yMin + edgePadding;
        float viewBottomY = viewportRect.yMax - edgePadding;

        float desiredMoveY = 0f;

        if (boundsInViewport.max.y < viewTopY)
        {
            // Negative when the target sits below the padded area; this moves content up by that
            // amount.
            desiredMoveY = boundsInViewport.min.y - viewTopY;
        }
        else if (boundsInViewport.min.y > viewBottomY)
        {
            desiredMoveY = boundsInViewport.max.y - viewBottomY;
        }
        else if (scrollUntilInView)
        {
            return;
        }

        // Moves under a hundredth of a unit are skipped to avoid jitter from float noise.
        if (Mathf.Abs(desiredMoveY) < 0.01f)
        {
            return;
        }

        float contentHeight = content.rect.height;
        float viewHeight = viewport.rect.height;
        // Clamped to 0.001 so content no taller than the viewport does not divide by zero.
        float scrollableHeight = Mathf.Max(0.001f, contentHeight - viewHeight);

        float newPositionY = Mathf.Clamp(content.anchoredPosition.y - desiredMoveY, 0f, scrollableHeight);
        // Converts anchoredPosition to a 0..1 value, e.g. scrollable 500 and position 100 give
        // 0.8.
        float normalizedPosition = 1f - newPositionY / scrollableHeight;

        scrollRect.verticalNormalizedPosition = Mathf.Clamp01(normalizedPosition);
        // Velocity is zeroed so inertia does not carry the view past the target.
        scrollRect.velocity = Vector2.zero;
    }
}
