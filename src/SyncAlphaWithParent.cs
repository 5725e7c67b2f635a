using UnityEngine;
using UnityEngine.Tilemaps;

/// <summary>
/// Syncs the SpriteRenderer or Tilemap alpha with its parent's SpriteRenderer alpha.
/// Attach this to the child object's SpriteRenderer or Tilemap component.
/// </summary>
public class SyncAlphaWithParent : MonoBehaviour
{
    [Header("Configuration")]
    [SerializeField] private bool searchUpHierarchy = true; // Search up hierarchy if direct parent doesn't have SpriteRenderer
    [SerializeField] private bool updateEveryFrame = true; // Update alpha every frame (useful for dynamic changes)

    private SpriteRenderer spriteRenderer;
    private Tilemap tilemap;
    private SpriteRenderer parentSpriteRenderer;

    void Awake()
    {
        // Get SpriteRenderer or Tilemap on this object
        spriteRenderer = GetComponent<SpriteRenderer>();
        tilemap = GetComponent<Tilemap>();

        // Check if we have at least one renderer
        if (spriteRenderer == null && tilemap == null)
        {
            Debug.LogError($"❌ SyncAlphaWithParent: No SpriteRenderer or Tilemap found on {gameObject.name}!");
            enabled = false;
            return;
        }

        // Find parent's SpriteRenderer
        FindParentSpriteRenderer();

        // The component disables itself without a source alpha, so LateUpdate never runs for it
        // until re-enabled.
        if (parentSpriteRenderer == null)
        {
            Debug.LogError($"❌ SyncAlphaWithParent: No parent SpriteRenderer found for {gameObject.name}!");
            enabled = false;
            return;
        }
    }

    void FindParentSpriteRenderer()
    {
        // First try direct parent
        if (transform.parent != null)
        {
            // The result is overwritten here, so a refresh can lose a previously found renderer.
            parentSpriteRenderer = transform.parent.GetComponent<SpriteRenderer>();
        }

        // If not found and searchUpHierarchy is enabled, search up the hierarchy
        if (parentSpriteRenderer == null && searchUpHierarchy)
        {
            // The walk restarts at the direct parent, so it checks that parent once more before
            // going higher.
            Transform current = transform.parent;
            while (current != null)
            {
                parentSpriteRenderer = current.GetComponent<SpriteRenderer>();
                if (parentSpriteRenderer != null)
                {
                    Debug.Log($"SyncAlphaWithParent: Found SpriteRenderer on ancestor '{current.name}'");
                    break;
                }
                current = current.parent;
            }
        }
    }

    /// <summary>
    /// Update alpha every frame to sync with parent (works during playback)
    /// </summary>
    void LateUpdate()
    {
        // With per-frame updates off, alpha changes only when SyncAlpha is called.
        if (!updateEveryFrame)
            return;

        if (parentSpriteRenderer == null)
            return;

        // Only alpha is copied; the child's RGB stays its own.
        float parentAlpha = parentSpriteRenderer.color.a;

        // Update SpriteRenderer if present
        if (spriteRenderer != null)
        {
            Color currentColor = spriteRenderer.color;
            // Only update if alpha changed (to avoid unnecessary processing)
            if (Mathf.Abs(currentColor.a - parentAlpha) > 0.001f)
            {
                currentColor.a = parentAlpha;
                spriteRenderer.color = currentColor;
            }
        }

        // Update Tilemap if present
        if (tilemap != null)
        {
            Color tilemapColor = tilemap.color;
            if (Mathf.Abs(tilemapColor.a - parentAlpha) > 0.001f)
            {
                tilemapColor.a = parentAlpha;
                tilemap.color = tilemapColor;
            }
        }
    }

    /// <summary>
    /// Manually sync alpha (can be called externally if needed)
    /// </summary>
    public void SyncAlpha()
    {
        // Unlike LateUpdate, this writes alpha without the tolerance check and regardless of
        // updateEveryFrame.
        if (parentSpriteRenderer == null)
            return;

        float parentAlpha = parentSpriteRenderer.color.a;

        // Update SpriteRenderer if present
        if (spriteRenderer != null)
        {
            Color currentColor = spriteRenderer.color;
            currentColor.a = parentAlpha;
            spriteRenderer.color = currentColor;
        }

        // Update Tilemap if present
        if (tilemap != null)
        {
            Color tilemapColor = tilemap.color;
            tilemapColor.a = parentAlpha;
            tilemap.color = tilemapColor;
        }
    }

    /// <summary>
    /// Refresh parent reference (useful if hierarchy changes at runtime)
    /// </summary>
    public void RefreshParentReference()
    {
        // Does not re-enable a component that Awake disabled for lack of a parent renderer.
        FindParentSpriteRenderer();
    }
}
