/*
 * Flies the active children of a layout group into place one after another, and flies them out
 * again in reverse order, optionally fading each through a CanvasGroup. PlayIn waits for the end
 * of the frame, rebuilds the item list from the direct children, records each child's laid-out
 * position as its target and offsets it backwards. It then turns the layout group off so the
 * layout cannot snap items back while they tween. Out sequences take the items' current positions
 * as their start, push each one flyOutDistance along the fly-in direction, raise
 * onOutAnimationComplete, and restore the layout group's earlier enabled state. All tweens and
 * waits use unscaled time, so they keep running when Time.timeScale is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;
using UnityEngine.Events;

public class LayoutGroupFlyInAnimatable : MonoBehaviour, IMenuAnimatable
{
    [Header("References")]
    public LayoutGroup layoutGroup;
    /// <summary>
    /// Indices here must match finalPositions; both lists are rebuilt together before each
    /// sequence.
    /// </summary>
    public List<RectTransform> items;

    [Header("Animation Settings")]
    public float flyDistance = 400f;
    public float flyInDuration = 0.5f;
    public float flyOutDistance = 300f;
    public float flyOutDuration = 0.4f;
    public float fadeDuration = 0.3f;
    public float delayBetweenItems = 0.07f;
    public bool animateAlpha = true;

    [Header("Fly-in Direction")]
    public FlyInDirection flyInDirection;

    [Header("Events")]
    public UnityEvent onOutAnimationComplete;

    private List<Vector2> finalPositions = new List<Vector2>();
    /// <summary>
    /// Holds the enabled state the layout group had when PlayInSequence disabled it, and is
    /// restored by every sequence's end.
    /// </summary>
    private bool layoutWasEnabled = true;

    public void RefreshItemList()
    {
        if (items == null)
            items = new List<RectTransform>();
        else
            items.Clear();

        foreach (Transform child in transform)
        {
            // Only direct children that are active themselves and carry a RectTransform are
            // collected, in sibling order.
            if (child is RectTransform rt && child.gameObject.activeSelf)
                items.Add(rt);
        }
        Debug.Log($"[LayoutGroupFlyInAnimatable] Refreshed items list: {items.Count} items found.");
    }

    /// <summary>
    /// With Right and distance 400 the result is (400, 0). Fly-in passes -flyDistance, so items
    /// start 400 units to the left and move right; fly-out passes +flyOutDistance, so they keep
    /// moving right. An unset direction gives no offset at all.
    /// </summary>
    private Vector2 GetOffset(float distance)
    {
        switch (flyInDirection)
        {
            case FlyInDirection.Right: return new Vector2(distance, 0);
            case FlyInDirection.Left: return new Vector2(-distance, 0);
            case FlyInDirection.Up: return new Vector2(0, distance);
            case FlyInDirection.Down: return new Vector2(0, -distance);
            default: return Vector2.zero;
        }
    }

    void Awake()
    {
        Debug.Log("[LayoutGroupFlyInAnimatable] Awake on " + gameObject.name);
        if (layoutGroup == null)
            layoutGroup = GetComponent<LayoutGroup>();
    }

    /// <summary>
    /// Clearing on disable makes the next PlayIn or out sequence rebuild the list from the current
    /// children.
    /// </summary>
    void OnDisable()
    {
        if (items != null)
            items.Clear();
    }

    #region Public API (IMenuAnimatable)
    public void PlayIn()
    {
        Debug.Log("[LayoutGroupFlyInAnimatable] PlayIn called");
        StartCoroutine(PlayInWithRefresh());
    }

    public IEnumerator PlayOut()
    {
        Debug.Log("[LayoutGroupFlyInAnimatable] PlayOut called");
        // Runs the sequence inside the caller's coroutine, so a caller yielding on PlayOut resumes
        // after the last item has been started and the event has fired.
        yield return PlayOutSequence();
    }
    #endregion

    #region Internal Sequences
    IEnumerator PlayInSequence()
    {
        Debug.Log("[LayoutGroupFlyInAnimatable] PlayInSequence started");
        // Ensure layout group is up-to-date
        Canvas.ForceUpdateCanvases();

        // Targets are read after the forced canvas update, so they are the layout's positions
        // before any offset is applied.
        finalPositions.Clear();
        foreach (var item in items)
        {
            finalPositions.Add(item.anchoredPosition);

            // Move items to the opposite direction of fly-in
            item.anchoredPosition += GetOffset(-flyDistance);

            // Set alpha to 0 if requested
            if (animateAlpha)
            {
                var cg = item.GetComponent<CanvasGroup>();
                if (cg == null)
                    cg = item.gameObject.AddComponent<CanvasGroup>();
                cg.alpha = 0f;
            }
            Debug.Log($"[LayoutGroupFlyInAnimatable] Prepared item {item.gameObject.name} for fly-in");
        }

        // Disable layout group during animation
        if (layoutGroup != null)
        {
            // Without disabling the layout group, it could rebuild mid-animation and pull items
            // back to their slots.
            layoutWasEnabled = layoutGroup.enabled;
            layoutGroup.enabled = false;
        }

        // Animate each item
        for (int i = 0; i < items.Count; i++)
        {
            var item = items[i];
            Debug.Log($"[LayoutGroupFlyInAnimatable] Animating item {item.gameObject.name} to {finalPositions[i]}");
            item.DOAnchorPos(finalPositions[i], flyInDuration).SetEase(Ease.OutCubic).SetUpdate(true);

            if (animateAlpha)
            {
                var cg = item.GetComponent<CanvasGroup>();
                cg.DOFade(1f, fadeDuration).SetUpdate(true);
            }

            // Items start delayBetweenItems apart; the loop does not wait for each tween to
            // finish.
            yield return new WaitForSecondsRealtime(delayBetweenItems);
        }

        // Restore layout group state
        if (layoutGroup != null)
            layoutGroup.enabled = layoutWasEnabled;
    }

    IEnumerator PlayOutSequence()
    {
        Debug.Log("[LayoutGroupFlyInAnimatable] PlayOutSequence started");
        // Capture current positions as the starting point
        EnsureFinalPositionsPopulated();

        // Reverse order makes the last item leave first.
        for (int i = items.Count - 1; i >= 0; i--)
        {
            var item = items[i];
            Debug.Log($"[LayoutGroupFlyInAnimatable] Animating out item {item.gameObject.name}");
            item.DOAnchorPos(finalPositions[i] + GetOffset(flyOutDistance), flyOutDuration)
                .SetEase(Ease.InCubic)
                .SetUpdate(true);

            if (animateAlpha)
            {
                var cg = item.GetComponent<CanvasGroup>();
                cg.DOFade(0f, fadeDuration).SetUpdate(true);
            }

            yield return new WaitForSecondsRealtime(delayBetweenItems);
        }
        // Fires after the last item's stagger delay; the final item's move and fade tweens may
        // still be running.
        onOutAnimationComplete?.Invoke();

        // Restore layout group state
        if (layoutGroup != null)
            layoutGroup.enabled = layoutWasEnabled;
    }

    public IEnumerator PlayOutExcept(RectTransform exceptThis)
    {
        Debug.Log("[LayoutGroupFlyInAnimatable] PlayOutExcept called, except: " + exceptThis?.gameObject.name);
        EnsureFinalPositionsPopulated();

        for (int i = items.Count - 1; i >= 0; i--)
        {
            var item = items[i];
            // The kept item is skipped but its index is still used, so the other items keep
            // matching finalPositions entries.
            if (item == exceptThis)
                continue;
            Debug.Log($"[LayoutGroupFlyInAnimatable] Animating out item {item.gameObject.name} (excepted: {exceptThis?.gameObject.name})");
            item.DOAnchorPos(finalPositions[i] + GetOffset(flyOutDistance), flyOutDuration)
                .SetEase(Ease.InCubic)
                .SetUpdate(true);

            if (animateAlpha)
            {
                var cg = item.GetComponent<CanvasGroup>();
                cg.DOFade(0f, fadeDuration).SetUpdate(true);
            }

            yield return new WaitForSecondsRealtime(delayBetweenItems);
        }
        onOutAnimationComplete?.Invoke();

        // Restore layout group state
        if (layoutGroup != null)
            layoutGroup.enabled = layoutWasEnabled;
    }
    #endregion

    #region Helpers
    private IEnumerator PlayInWithRefresh()
    {
        yield return DelayedRefresh();
        yield return PlayInSequence();
    }

    private IEnumerator DelayedRefresh()
    {
        // Waiting for the end of the frame lets newly activated children become active and laid
        // out before the list is rebuilt.
        yield return new WaitForEndOfFrame();
        RefreshItemList();
    }

    /// <summary>
    /// Ensures finalPositions values correspond exactly to the items list order and contents.
    /// </summary>
    private void EnsureFinalPositionsPopulated()
    {
        // Clean up null entries first
        items.RemoveAll(item => item == null);

        // Refresh list if it's obviously stale (e.g. empty or has stale entries)
        if (items.Count == 0 || items.Any(item => item == null))
        {
            Debug.Log("[LayoutGroupFlyInAnimatable] Items list appears stale, refreshing...");
            RefreshItemList();
        }

        Debug.Log($"[LayoutGroupFlyInAnimatable] Ensuring finalPositions populated for {items.Count} items");
        // Positions are the items' current ones, so out offsets are measured from wherever items
        // stand now, not from the last fly-in target.
        finalPositions.Clear();
        foreach (var item in items)
        {
            if (item != null)
                finalPositions.Add(item.anchoredPosition);
        }
    }
    #endregion
}
