/*
 * Slides a row of button RectTransforms vertically into their layout positions one after another,
 * alternating the side each comes from. Even-indexed buttons enter from above and odd ones from
 * below. On the way out, each button leaves toward the opposite side. Buttons inactive in the
 * hierarchy are skipped, but indices still line up with the positions stored in Awake.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System.Collections;
    
public class InnCharacterAnimatable : MonoBehaviour, IMenuAnimatable
{
    [Header("Assign the RectTransforms of the buttons to animate, in visual order (left to right)")]
    public List<RectTransform> buttonRects = new List<RectTransform>();

    [Header("Animation Settings")]
    public float inDuration = 0.5f;
    public float outDuration = 0.35f;
    public float offset = 300f;
    public float delayBetween = 0.1f;
    public Ease inEase = Ease.Linear;
    public Ease outEase = Ease.Linear;

    private List<Vector2> originalPositions = new List<Vector2>();

    void Awake()
    {
        // Rest positions are captured only once, in Awake. Any later change to a button's layout
        // position is not seen and would be overwritten by the tweens.
        originalPositions.Clear();
        foreach (var rect in buttonRects)
        {
            originalPositions.Add(rect.anchoredPosition);
        }
    }

    void OnEnable()
    {
        // Before playing, set all buttons to their offset position
        for (int i = 0; i < buttonRects.Count; i++)
        {
            var rect = buttonRects[i];
            if (!rect.gameObject.activeInHierarchy)
                continue;
            // With offset 300, button 0 starts 300 units above its rest position and button 1
            // starts 300 units below it.
            float sign = (i % 2 == 0) ? 1f : -1f;
            Vector2 offsetPos = originalPositions[i] + new Vector2(0, sign * offset);
            rect.anchoredPosition = offsetPos;
        }
        StartCoroutine(PlayInCoroutine());
    }

    /// <summary>
    /// Unlike OnEnable, this does not reset the offset positions, so it tweens from wherever the
    /// buttons currently are.
    /// </summary>
    public void PlayIn()
    {
        StartCoroutine(PlayInCoroutine());
    }

    IEnumerator PlayInCoroutine()
    {
        for (int i = 0; i < buttonRects.Count; i++)
        {
            var rect = buttonRects[i];
            if (!rect.gameObject.activeInHierarchy)
                continue;
            rect.DOKill(); // Kill any running tweens

            rect.DOAnchorPos(originalPositions[i], inDuration).SetEase(inEase);
            yield return new WaitForSeconds(delayBetween);
        }
    }

    public IEnumerator PlayOut()
    {
        for (int i = 0; i < buttonRects.Count; i++)
        {
            var rect = buttonRects[i];
            if (!rect.gameObject.activeInHierarchy)
                continue;
            float sign = (i % 2 == 0) ? 1f : -1f;
            // The subtraction reverses the entry side: button 0 leaves to 300 below its rest
            // position, and button 1 to 300 above.
            Vector2 targetPos = originalPositions[i] - new Vector2(0, sign * offset);

            rect.DOKill(); // Kill any running tweens

            rect.DOAnchorPos(targetPos, outDuration).SetEase(outEase);
            yield return new WaitForSeconds(delayBetween);
        }
    }
}
