/*
 * Warning marker shaped as a line pointing from a spawn point toward the player; it fills along
 * its length or width over fillTime, then enables an attack child and destroys itself after
 * timeBeforeDestroy. Sizes come from spriteScale, which SetupWarningLine replaces with lineLength
 * by lineWidth. Base and fill are placed with an offset of pivotOffset times sprite bounds times
 * spriteScale. Each frame's fill is computed from the current spriteScale, so calling
 * SetupWarningLine after the enable has started the fill still changes its size.
 */
using System.Collections;
using UnityEngine;

public class WarningLine : WarningMarker
{
    public float fillTime = 1f;
    
    public float timeBeforeDestroy = 0.5f;

    public float lineLength = 3f;
    public float lineWidth = 0.5f;

    public SpriteRenderer baseSprite;
    public SpriteRenderer fillSprite;
    public GameObject attackGameObject;

    public FillDirection fillDirection;

    /// <summary>
    /// Local scale for the base sprite, x along the line and y across it.
    /// </summary>
    [SerializeField] private Vector2 spriteScale = new Vector2(1f, 1f);

    /// <summary>
    /// Fraction of the scaled sprite size subtracted from the sprites' local position; the default
    /// (0, 0.5) shifts them down by half their height.
    /// </summary>
    [SerializeField] private Vector2 pivotOffset = new Vector2(0f, 0.5f);

    private bool isInitialized;

    private void Awake()
    {
        // Auto-find Attack child if not assigned
        if (attackGameObject == null)
        {
            attackGameObject = transform.Find("Attack")?.gameObject;
        }
        
        // Applies the serialized spriteScale before any setup call, so the line shows at its
        // inspector size until SetupWarningLine runs.
        UpdateSpriteScale();
    }

    public void SetupWarningLine(Vector3 spawnPoint, Vector3 playerPosition) // New setup method
    {
        // Calculate direction towards player
        Vector3 direction = (playerPosition - spawnPoint).normalized;
        
        // Calculate rotation angle
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        
        transform.position = spawnPoint;
        // Rotating about Z points local +X at the player; a player straight above gives 90
        // degrees. If both points match, the direction is zero and Atan2(0, 0) gives 0 degrees,
        // along +X.
        transform.rotation = Quaternion.Euler(0, 0, angle);
        spriteScale = new Vector2(lineLength, lineWidth);
        UpdateSpriteScale();
    }

    private void UpdateSpriteScale()
    {
        if (baseSprite != null)
        {
            baseSprite.transform.localScale = spriteScale;
            
            // Example: sprite bounds 1 by 1, spriteScale (3, 0.5) and the default pivotOffset give
            // offset (0, -0.25).
            Vector3 offset = new Vector3(
                -pivotOffset.x * baseSprite.sprite.bounds.size.x * spriteScale.x, 
                -pivotOffset.y * baseSprite.sprite.bounds.size.y * spriteScale.y,
                0f
            );
        
            baseSprite.transform.localPosition = offset;
        }
        
        if (fillSprite != null)
            {
                // SetInitialFillSpriteScale reads baseSprite's sprite bounds, so baseSprite and
                // its sprite must be set whenever fillSprite is.
                SetInitialFillSpriteScale();
            }

    }
    
    private void SetInitialFillSpriteScale()
    {
        Vector3 fillScale;
        Vector3 fillPosition = Vector3.zero;
        
        Vector3 pivotOffsetAdjustment = new Vector3(
            -pivotOffset.x * baseSprite.sprite.bounds.size.x * spriteScale.x,
            -pivotOffset.y * baseSprite.sprite.bounds.size.y * spriteScale.y,
            0f
        );
        
        switch (fillDirection)
        {
            case FillDirection.LeftToRight:
                fillScale = new Vector3(0, spriteScale.y, 1f);
                fillPosition = new Vector3(0f, 0f, 0f) + pivotOffsetAdjustment;
                break;
            case FillDirection.RightToLeft:
                fillScale = new Vector3(0, spriteScale.y, 1f);
                fillPosition = new Vector3(
                    spriteScale.x * baseSprite.sprite.bounds.size.x, 
                    0f, 
                    0f
                ) + pivotOffsetAdjustment;
                break;
            case FillDirection.BottomToTop:
                fillScale = new Vector3(spriteScale.x, 0, 1f);
                fillPosition = new Vector3(
                    0f, 
                    -spriteScale.y * baseSprite.sprite.bounds.size.y / 2f, 
                    0f
                ) + pivotOffsetAdjustment;
                break;
            case FillDirection.TopToBottom:
                fillScale = new Vector3(spriteScale.x, 0, 1f);
                fillPosition = new Vector3(
                    0f, 
                    spriteScale.y * baseSprite.sprite.bounds.size.y / 2f, 
                    0f
                ) + pivotOffsetAdjustment;
                break;
            // Any other FillDirection value starts and fills like LeftToRight.
            default:
                fillScale = new Vector3(0, spriteScale.y, 1f);
                fillPosition = pivotOffsetAdjustment;
                break;
        }
        
        fillSprite.transform.localScale = fillScale;
        fillSprite.transform.localPosition = fillPosition;
    }

    private void OnEnable()
    {
        InitializeMarker();
    }

    private void InitializeMarker()
    {
        if (!isInitialized)
        {
            CreateCollisionBox();
            isInitialized = true;
        }

        // Turned back on because the end of the fill coroutine turns both renderers off.
        baseSprite.enabled = true;
        fillSprite.enabled = true;

        // With fillTime zero or less no coroutine starts, so the attack never fires and this
        // script never destroys the line.
        if (fillTime > 0)
        {
            StartCoroutine(FillMarkerOverTime());
        }
    }

    private IEnumerator FillMarkerOverTime()
    {
        Debug.Log($"⏳ Starting fill animation for {gameObject.name} in direction {fillDirection}");
        
        float timer = 0f;
        while (timer < fillTime)
        {
            timer += Time.deltaTime;
            float progress = timer / fillTime;
            // Progress may exceed 1 on the last pass for one frame; the call after the loop snaps
            // it to exactly 1.
            UpdateFillProgress(progress);
            yield return null;
        }
        
        // Ensure perfect completion
        UpdateFillProgress(1f);
        
        Debug.Log($"✨ Fill animation complete on {gameObject.name}");
        
        // Call our extracted method
        ActivateAttack();
        
        // Disable sprite renderers
        baseSprite.enabled = false;
        fillSprite.enabled = false;
        
        // Delay before destroying
        Debug.Log($"⏰ Starting timeBeforeDestroy wait of {timeBeforeDestroy} seconds");
        yield return new WaitForSeconds(timeBeforeDestroy);
        Destroy(gameObject);
    }

    private void UpdateFillProgress(float progress)
    {
        Vector3 fillScale;
        Vector3 fillPosition;
        
        // Calculate pivot offset adjustment
        Vector3 pivotOffsetAdjustment = new Vector3(
            -pivotOffset.x * baseSprite.sprite.bounds.size.x * spriteScale.x,
            -pivotOffset.y * baseSprite.sprite.bounds.size.y * spriteScale.y,
            0f
        );
        
        switch (fillDirection)
        {
            case FillDirection.LeftToRight:
                // Only the scale changes; the position stays at the pivot adjustment, so the fill
                // grows about its own pivot.
                fillScale = new Vector3(spriteScale.x * progress, spriteScale.y, 1f);
                fillPosition = new Vector3(
                    0, 
                    0f, 
                    0f
                ) + pivotOffsetAdjustment;
                break;
            case FillDirection.RightToLeft:
                fillScale = new Vector3(spriteScale.x * progress, spriteScale.y, 1f);
                // With L as spriteScale.x times the sprite width, the center sits at L minus L
                // times progress over 2: for L 3, progress 0, 0.5 and 1 give 3, 2.25 and 1.5,
                // keeping the right edge at 3 for a centered-pivot sprite.
                fillPosition = new Vector3(
                    spriteScale.x * baseSprite.sprite.bounds.size.x - (spriteScale.x * baseSprite.sprite.bounds.size.x * progress / 2),
                    0f,
                    0f
                ) + pivotOffsetAdjustment;
                break;
            case FillDirection.BottomToTop:
                fillScale = new Vector3(spriteScale.x, spriteScale.y * progress, 1f);
                // With H as the scaled sprite height, the center rises from -H/2 to 0 as the
                // height H times progress grows, so a centered-pivot sprite keeps its bottom edge
                // at -H/2; TopToBottom mirrors this from +H/2.
                fillPosition = new Vector3(
                    0f, 
                    -spriteScale.y * baseSprite.sprite.bounds.size.y / 2f + (spriteScale.y * baseSprite.sprite.bounds.size.y * progress / 2),
                    0f
                ) + pivotOffsetAdjustment;
                break;
            case FillDirection.TopToBottom:
                fillScale = new Vector3(spriteScale.x, spriteScale.y * progress, 1f);
                fillPosition = new Vector3(
                    0f, 
                    spriteScale.y * baseSprite.sprite.bounds.size.y / 2f - (spriteScale.y * baseSprite.sprite.bounds.size.y * progress / 2),
                    0f
                ) + pivotOffsetAdjustment;
                break;
            default:
                fillScale = new Vector3(spriteScale.x * progress, spriteScale.y, 1f);
                fillPosition = pivotOffsetAdjustment;
                break;
        }
        
        fillSprite.transform.localScale = fillScale;
        fillSprite.transform.localPosition = fillPosition;
    }

    // Method to Activate Attack
    private void ActivateAttack()
    {
        if (attackGameObject != null)
        {
            Debug.Log("Enabling Attack");
            attackGameObject.SetActive(true);
        }
        else
        {
            // A missing attack is logged as an error, while the renderers are still hidden and the
            // destroy still goes ahead.
            Debug.LogError("Attack GameObject not assigned!");
        }
    }

    // Base Method Implementations
    public override void ShowMarker()
    {
        gameObject.SetActive(true);
        InitializeMarker();
    }

    public override void HideMarker()
    {
        if (baseSprite) baseSprite.enabled = false;
        if (fillSprite) fillSprite.enabled = false;
        // Stopping coroutines also cancels any pending attack activation and Destroy, so the line
        // stays hidden in the scene.
        StopAllCoroutines();
    }

    public override void CreateCollisionBox()
    {
    }

    void OnDestroy()
    {
        StopAllCoroutines();
    }
    
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        // Draws the full line size, centered half its length along world X from the position;
        // baseSprite and its sprite must be set.
        Gizmos.DrawWireCube(
            transform.position + new Vector3(spriteScale.x * baseSprite.sprite.bounds.size.x / 2, 0f, 0f), 
            new Vector3(
                spriteScale.x * baseSprite.sprite.bounds.size.x, 
                spriteScale.y * baseSprite.sprite.bounds.size.y, 
                0.1f
            )
        );
    }
}
