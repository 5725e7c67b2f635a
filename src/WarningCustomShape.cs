/*
 * Warning marker that reveals a fill sprite along one axis in the chosen direction over fillTime,
 * then destroys itself after timeBeforeDestroy. The fill's authored scale and position are
 * captured in Awake as its full state; each enable collapses the fill on one axis and the
 * coroutine grows it back frame by frame. HideMarker halts this by stopping coroutines, which also
 * cancels the destroy.
 */
using System.Collections;
using UnityEngine;

public class WarningCustomShape : WarningMarker
{
    [Header("Sprite References")]
    public SpriteRenderer baseSprite;
    public SpriteRenderer fillSprite;
    
    [Header("Timing")]
    public float fillTime = 1f;
    public float timeBeforeDestroy = 0.5f;
    
    [Header("Fill Settings")]
    public FillDirection fillDirection;
    
    /// <summary>
    /// Full-size fill state, read once in Awake before any animation changes the fill's transform.
    /// </summary>
    private Vector3 originalFillScale;
    private Vector3 originalFillPosition;

    void Awake()
    {
        // Store original fill scale and position during initialization
        if (fillSprite != null)
        {
            originalFillScale = fillSprite.transform.localScale;
            originalFillPosition = fillSprite.transform.localPosition;
        }
    }

    void OnEnable()
    {
        InitializeMarker();
    }

    private void InitializeMarker()
    {
        // Ensure sprite renderers are enabled
        if (baseSprite != null)
            baseSprite.enabled = true;
            
        if (fillSprite != null)
        {
            fillSprite.enabled = true;
            
            // Reset fill sprite based on direction
            SetInitialFillScale();
        }

        if (fillTime > 0)
        {
            StartCoroutine(FillAnimation());
        }
    }
    
    private void SetInitialFillScale()
    {
        Vector3 resetScale = originalFillScale;
        
        // Collapses only the fill axis; the other axis keeps its authored size. Position stays as
        // it is until the first UpdateFillScale call.
        switch (fillDirection)
        {
            case FillDirection.LeftToRight:
            case FillDirection.RightToLeft:
                resetScale.x = 0f;
                break;
            
            case FillDirection.BottomToTop:
            case FillDirection.TopToBottom:
                resetScale.y = 0f;
                break;
        }
        
        fillSprite.transform.localScale = resetScale;
    }

    private IEnumerator FillAnimation()
    {
        Debug.Log($"⏳ Starting fill animation for {gameObject.name} in direction {fillDirection}");
        
        float timer = 0f;
        while (timer < fillTime)
        {
            timer += Time.deltaTime;
            // Progress can pass 1 on the last pass, e.g. 1.05, for one frame; the call after the
            // loop then snaps the fill to exactly full.
            float progress = timer / fillTime;
            
            // Update fill based on direction
            UpdateFillScale(progress);
            
            yield return null;
        }
        
        // Ensure perfect completion
        UpdateFillScale(1f);
        
        Debug.Log($"✨ Fill animation complete on {gameObject.name}");
        
        Debug.Log($"⏰ Starting timeBeforeDestroy wait of {timeBeforeDestroy} seconds");
        yield return new WaitForSeconds(timeBeforeDestroy);
        
        Destroy(gameObject);
    }
    
    private void UpdateFillScale(float progress)
    {
        Vector3 newScale = originalFillScale;
        Vector3 newPosition = originalFillPosition;
        
        switch (fillDirection)
        {
            case FillDirection.LeftToRight:
                newScale.x = originalFillScale.x * progress;
                // Shifts the center so the left edge stays put for a sprite one unit wide at scale
                // 1 with a centered pivot: with scale x 4 at position 0 and progress 0.25, width
                // is 1 and center is -1.5, spanning -2 to -1.
                newPosition.x = originalFillPosition.x - (originalFillScale.x * (1 - progress) * 0.5f);
                break;
                
            case FillDirection.RightToLeft:
                newScale.x = originalFillScale.x * progress;
                // Mirror of the case above: the center moves right instead, keeping the right edge
                // fixed.
                newPosition.x = originalFillPosition.x + (originalFillScale.x * (1 - progress) * 0.5f);
                break;
                
            case FillDirection.BottomToTop:
                newScale.y = originalFillScale.y * progress;
                newPosition.y = originalFillPosition.y - (originalFillScale.y * (1 - progress) * 0.5f);
                break;
                
            case FillDirection.TopToBottom:
                newScale.y = originalFillScale.y * progress;
                newPosition.y = originalFillPosition.y + (originalFillScale.y * (1 - progress) * 0.5f);
                break;
        }
        
        fillSprite.transform.localScale = newScale;
        fillSprite.transform.localPosition = newPosition;
    }

    // Base Method Implementations
    public override void ShowMarker()
    {
        gameObject.SetActive(true);
        InitializeMarker();
    }

    public override void HideMarker()
    {
        if (baseSprite)
            baseSprite.enabled = false;
        
        if (fillSprite)
            fillSprite.enabled = false;
            
        // Stopping coroutines also cancels the pending Destroy, so a hidden marker stays in the
        // scene until shown again or destroyed elsewhere.
        StopAllCoroutines();
    }

    public override void CreateCollisionBox()
    {
    }

    void OnDestroy()
    {
        StopAllCoroutines();
    }
}
