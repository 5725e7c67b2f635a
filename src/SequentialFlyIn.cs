using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI; // Import to support LayoutGroup

/// <summary>
/// Slides and fades each child in one after another, using a per-child delay of index times
/// delayBetween; children that are not RectTransforms are skipped.
/// </summary>
public class SequentialFlyIn : MonoBehaviour, IMenuAnimatable
{
    public float xOffset = -500f;
    public float duration = 0.3f;
    public float delayBetween = 0.1f;
    public float initialDelay = 0.5f;
    public Ease easeType = Ease.OutCubic;

    // Cache for final positions
    private Vector2[] _finalPositions;

    void Start()
    {
        MoveToReadyPosition();
    }
    
    // Positions icons off-screen without animation
    public void MoveToReadyPosition()
    {
        var layoutGroup = GetComponent<LayoutGroup>();
        if (layoutGroup != null)
        {
            // Force layout rebuild
            LayoutRebuilder.ForceRebuildLayoutImmediate(layoutGroup.GetComponent<RectTransform>());
            
            // Disable the layout group to prevent it from taking control
            layoutGroup.enabled = false;
        }
        
        // Store original positions and set children off-screen
        int childCount = transform.childCount;
        // Indexed by child index, so a later change in child count makes PlayInRoutine treat the
        // cache as stale and re-read the positions.
        _finalPositions = new Vector2[childCount];
        
        for (int i = 0; i < childCount; i++)
        {
            // A non-RectTransform child keeps the default zero entry and gets no offset or alpha
            // change.
            RectTransform child = transform.GetChild(i) as RectTransform;
            if (child == null) continue;
            
            // Store original position
            Vector2 originalPos = child.anchoredPosition;
            // The position is read after the forced rebuild and before the layout group is
            // disabled from moving it again, so it is the laid-out target.
            _finalPositions[i] = originalPos;
            
            // Move off-screen
            child.anchoredPosition = new Vector2(originalPos.x + xOffset, originalPos.y);
            
            // Ensure CanvasGroup exists and set alpha to 0
            CanvasGroup canvasGroup = child.GetComponent<CanvasGroup>();
            if (canvasGroup == null)
            {
                canvasGroup = child.gameObject.AddComponent<CanvasGroup>();
            }
            
            canvasGroup.alpha = 0f;
        }
    }

    /// <summary>
    /// Returns at once; the tweens keep running after the coroutine ends, so callers cannot wait on
    /// completion here.
    /// </summary>
    public void PlayIn()
    {
        StartCoroutine(PlayInRoutine());
    }

    private IEnumerator PlayInRoutine()
    {
        // Initial delay before animation starts
        yield return new WaitForSeconds(initialDelay);
        
        // Make sure we have the final positions stored
        LayoutGroup layoutGroup = GetComponent<LayoutGroup>();
        // A cache sized to the current child count is taken to mean MoveToReadyPosition already
        // moved the children off-screen.
        bool storedPositions = _finalPositions != null && _finalPositions.Length == transform.childCount;
        
        if (!storedPositions)
        {
            // If we haven't called MoveToReadyPosition, get the final positions now
            if (layoutGroup != null)
            {
                LayoutRebuilder.ForceRebuildLayoutImmediate(layoutGroup.GetComponent<RectTransform>());
                // Disable layout group to prevent it from controlling positions
                layoutGroup.enabled = false;
            }
            
            // Fallback path: each child's current position becomes its target and it is shifted by
            // xOffset now, so it must not already be offset.
            _finalPositions = new Vector2[transform.childCount];
        }
        
        // Animate each child in sequence
        for (int i = 0; i < transform.childCount; i++)
        {
            RectTransform child = transform.GetChild(i) as RectTransform;
            if (child == null) continue;
            
            Vector2 finalPos;
            
            // With a valid cache the child is not moved here; it tweens from wherever it currently
            // is, normally the ready position.
            if (storedPositions)
            {
                finalPos = _finalPositions[i];
            }
            else
            {
                // Store final position and move child off-screen
                finalPos = child.anchoredPosition;
                _finalPositions[i] = finalPos;
                
                // Move off-screen
                child.anchoredPosition = new Vector2(finalPos.x + xOffset, finalPos.y);
            }
            
            // Delay based on index
            float delay = i * delayBetween;
            
            // Animate position to final position
            child.DOAnchorPos(finalPos, duration)
                .SetEase(easeType)
                .SetDelay(delay);
                
            // Ensure CanvasGroup exists
            CanvasGroup canvasGroup = child.GetComponent<CanvasGroup>();
            if (canvasGroup == null)
            {
                canvasGroup = child.gameObject.AddComponent<CanvasGroup>();
            }
            
            // Check if we need to make sure it's starting transparent
            if (canvasGroup.alpha > 0)
            {
                canvasGroup.alpha = 0f;
            }
                
            // Fade in as it animates
            canvasGroup.DOFade(1f, duration)
                .SetDelay(delay);
        }
    }

    /// <summary>
    /// Plays the "out" animation for this group.
    /// Moves each child off-screen and fades it out in sequence.
    /// </summary>
    public IEnumerator PlayOut()
    {
        // Children without a CanvasGroup are skipped entirely, so they neither move nor fade.
        for (int i = 0; i < transform.childCount; i++)
        {
            RectTransform child = transform.GetChild(i) as RectTransform;
            if (child == null) continue;

            CanvasGroup canvasGroup = child.GetComponent<CanvasGroup>();
            if (canvasGroup == null) continue;

            // Perform the fade/move using DOTween
            canvasGroup.DOFade(0f, duration);
            // Targets the current position plus the offset, so calling this mid-tween or twice
            // pushes the child further than one offset.
            child.DOAnchorPos(child.anchoredPosition + new Vector2(xOffset, 0), duration)
                 .SetEase(easeType);

            // Wait between each child
            yield return new WaitForSeconds(delayBetween);
        }

        // Wait until the last animation has completed
        yield return new WaitForSeconds(duration);
    }
}
