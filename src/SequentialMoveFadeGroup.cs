using System.Collections;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Moves and fades the whole object as one unit, from originalPosition plus moveOffset back to
/// originalPosition.
/// </summary>
public class SequentialMoveFadeGroup : MonoBehaviour, IMenuAnimatable
{
    // Define how far off-screen to the left the group moves.
    public Vector2 moveOffset = new Vector2(-500f, 0f);
    public float duration = 0.3f;
    public Ease easeIn = Ease.OutCubic;
    public Ease easeOut = Ease.InCubic;

    private RectTransform rectTransform;
    private CanvasGroup canvasGroup;
    private Vector2 originalPosition;

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        if (rectTransform == null)
        {
            Debug.LogError("SequentialMoveFadeGroup requires a RectTransform.");
        }

        canvasGroup = GetComponent<CanvasGroup>();
        if (canvasGroup == null)
        {
            canvasGroup = gameObject.AddComponent<CanvasGroup>();
        }
        // Captured once in Awake, so later layout changes to the resting position are not picked
        // up.
        originalPosition = rectTransform.anchoredPosition;
    }

    /// <summary>
    /// Every re-enable replays the entrance from the offset position.
    /// </summary>
    void OnEnable()
    {
        PlayIn();
    }

    public void PlayIn()
    {
        // Stops an earlier in-routine so its wait does not overlap the new run.
        StopAllCoroutines();
        StartCoroutine(PlayInRoutine());
    }

    public IEnumerator PlayOut()
    {
        yield return StartCoroutine(PlayOutRoutine());
    }

    private IEnumerator PlayInRoutine()
    {
        // Instantly set the group off-screen and transparent.
        rectTransform.anchoredPosition = originalPosition + moveOffset;
        // Position and alpha are set before DOKill, so a running tween stopped here cannot
        // overwrite the reset values.
        canvasGroup.alpha = 0f;

        // Make sure any existing tweens are stopped.
        canvasGroup.DOKill();
        rectTransform.DOKill();

        // Animate in: move to the original position and fade in.
        rectTransform.DOAnchorPos(originalPosition, duration)
                     .SetEase(easeIn);
        canvasGroup.DOFade(1f, duration);

        yield return new WaitForSeconds(duration);
    }

    private IEnumerator PlayOutRoutine()
    {
        // Stops a running entrance so two position tweens do not compete; the exit starts from the
        // current position and alpha.
        rectTransform.DOKill();
        canvasGroup.DOKill();

        // Animate out: move off-screen to the left and fade out.
        rectTransform.DOAnchorPos(originalPosition + moveOffset, duration)
                     .SetEase(easeOut);
        canvasGroup.DOFade(0f, duration);

        yield return new WaitForSeconds(duration);
    }
}
