using System.Collections;
using UnityEngine;

/// <summary>
/// Slides a mask from its own position to the base sprite's position over fillTime, then sets
/// impact.
/// </summary>
public class WarningCone : MonoBehaviour
{
    // Duplicates baseSprite & mask of WarningMarker.
    public SpriteRenderer baseSprite;
    public SpriteMask mask;
    private BoxCollider2D collisionBox;
    private float fillTime;
    private SpriteRenderer spriteRenderer;
    private Vector2 baseSize;
    public bool impact;
    
    void Awake()
    {
        // Get the SpriteRenderer
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// With fillTime at zero or below, impact is never set to true.
    /// </summary>
    public void InitializeMarker(float height, float width, float fillTime)
    {
        this.fillTime = fillTime;
        
        baseSize = new Vector2(width, height);

        // Set up the transform (scale)
        transform.localScale = new Vector3(width, height, 1f);

        // Start the fill animation ONLY if fillTime is greater than 0
        if (fillTime > 0)
        {
            StartCoroutine(FillMarkerOverTime());
        }
       
    }

    void CreateCollisionBox(float height, float width)
    {
        // Create a new collision box if one doesn't exist
        if (collisionBox == null)
        {
            collisionBox = gameObject.AddComponent<BoxCollider2D>();
        }
        
        // Configure the collision box
        collisionBox.size = new Vector2(width, height);
        collisionBox.isTrigger = true; // Set to true if you want it to trigger events without physical collision
    }

    IEnumerator FillMarkerOverTime()
    {
        // Regular fill animation for non-zero fill times
        Vector3 startPosition = mask.transform.position;  // Starting from 1/2 height
        Vector3 targetPosition = baseSprite.transform.position;  // End at full height (which is 0 in this case)
    
        float timer = 0f;
        while (timer < fillTime)
        {
            timer += Time.deltaTime;
            mask.transform.position = Vector3.Lerp(startPosition, targetPosition, timer / fillTime);
            yield return null;
        }
        mask.transform.position = targetPosition;
        // This is the only signal that the fill has finished; the cone never destroys itself.
        impact = true;
    }
}
