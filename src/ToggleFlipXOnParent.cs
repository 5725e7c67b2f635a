/*
 * Keeps this sprite mirrored opposite to the nearest ancestor that has a SpriteRenderer. Start
 * walks up the parent chain to find that renderer and sets this object's flipX to the inverse of
 * the ancestor's. Update rewrites it only when the ancestor's flipX differs from the last value
 * seen.
 */
using UnityEngine;

public class ToggleFlipXOnParent : MonoBehaviour
{
    private SpriteRenderer parentSpriteRenderer;
    private SpriteRenderer childSpriteRenderer;
    private bool lastParentFlipX;

    void Start()
    {
        Transform checkParent = transform.parent;
        // Checks ancestors from the direct parent upward and stops at the first one with a
        // SpriteRenderer; this object's own renderer is never considered.
        while (checkParent != null)
        {
            parentSpriteRenderer = checkParent.GetComponent<SpriteRenderer>();
            if (parentSpriteRenderer != null)
            {
                Debug.Log($"ToggleFlipXOnParent: Found SpriteRenderer on ancestor '{checkParent.name}'");
                break;
            }
            checkParent = checkParent.parent;
        }
        
        if (parentSpriteRenderer == null)
        {
            Debug.LogError("ToggleFlipXOnParent: No ancestor with SpriteRenderer found!");
            return;
        }
        
        childSpriteRenderer = GetComponent<SpriteRenderer>();
        if (childSpriteRenderer == null)
        {
            Debug.LogError("ToggleFlipXOnParent: This object has no SpriteRenderer!");
            return;
        }
        
        lastParentFlipX = parentSpriteRenderer.flipX;
        
        childSpriteRenderer.flipX = !lastParentFlipX;
    }

    void Update()
    {
        // If either lookup in Start failed, this guard keeps the component inert every frame.
        if (parentSpriteRenderer == null || childSpriteRenderer == null)
            return;

        // The child is written only when the parent's flipX changes, so anything else that sets
        // the child's flipX between parent flips is left alone.
        if (parentSpriteRenderer.flipX != lastParentFlipX)
        {
            childSpriteRenderer.flipX = !parentSpriteRenderer.flipX;
            lastParentFlipX = parentSpriteRenderer.flipX;
        }
    }
}
