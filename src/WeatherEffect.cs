using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tiles one sprite over a grid, each tile sized to cover the whole camera view plus a margin, and
/// scrolls every tile by a shared offset.
/// </summary>
public class WeatherEffect : MonoBehaviour
{
    [Header("Sprite Settings")]
    [SerializeField] private Sprite weatherSprite;
    [SerializeField] private Material weatherMaterial;
    [SerializeField] private int sortingOrder = 100;
    [SerializeField] private string sortingLayerName = "Default";

    [Header("Scrolling Settings")]
    [SerializeField] private float scrollSpeedX = 0f;
    [SerializeField] private float scrollSpeedY = 2f;
    [SerializeField] private bool scrollEnabled = true;

    [Header("Sizing Settings")]
    [SerializeField] private float sizeMargin = 2.0f; // Extra units to cover camera view

    [Header("Spawning Settings")]
    [SerializeField] private float spawnThreshold = 1.0f; // Distance from edge to spawn new sprite

    private Camera mainCamera;
    /// <summary>
    /// Keys are grid cells; tiles are added as scrolling or the camera moves into new cells and
    /// removed once they are more than two cells from the cell under the camera.
    /// </summary>
    private Dictionary<Vector2Int, GameObject> activeSprites = new Dictionary<Vector2Int, GameObject>();
    private float scrollOffsetX = 0f;
    private float scrollOffsetY = 0f;
    private Transform spriteContainer;
    private float spriteWidth;
    private float spriteHeight;
    private float cameraWidth;
    private float cameraHeight;

    void Start()
    {
        Initialize();
    }

    void Initialize()
    {
        // Get main camera
        mainCamera = Camera.main;

        if (mainCamera == null)
        {
            Debug.LogError("WeatherEffect: Main camera not found!");
            enabled = false;
            return;
        }

        if (!mainCamera.orthographic)
        {
            Debug.LogWarning("WeatherEffect: Camera is not orthographic. Results may be unexpected.");
        }

        // Calculate camera dimensions
        cameraHeight = mainCamera.orthographicSize * 2.0f;
        // View size is read once here; later zoom or aspect changes leave tiles sized for the old
        // view.
        cameraWidth = cameraHeight * mainCamera.aspect;

        // Validate sprite
        if (weatherSprite == null)
        {
            Debug.LogError("WeatherEffect: Weather sprite not assigned!");
            enabled = false;
            return;
        }

        // Calculate sprite dimensions to ensure coverage
        Bounds spriteBounds = weatherSprite.bounds;
        // A sprite with zero height gives an infinite or NaN aspect and breaks all sizing below.
        float spriteAspect = spriteBounds.size.x / spriteBounds.size.y;

        // Ensure sprite is large enough to cover camera view with margin
        spriteHeight = cameraHeight + (sizeMargin * 2);
        spriteWidth = spriteHeight * spriteAspect;

        // Ensure horizontal coverage too
        if (spriteWidth < cameraWidth + (sizeMargin * 2))
        {
            spriteWidth = cameraWidth + (sizeMargin * 2);
            spriteHeight = spriteWidth / spriteAspect;
        }

        // Create container
        spriteContainer = new GameObject("WeatherSprites").transform;
        // Tiles are children of this container, so destroying it in OnDestroy removes them all.
        spriteContainer.SetParent(transform);

        // Create initial sprite
        CreateSprite(Vector2Int.zero);
    }

    void Update()
    {
        if (mainCamera == null || weatherSprite == null)
            return;

        // Update scroll position
        if (scrollEnabled)
        {
            scrollOffsetX += scrollSpeedX * Time.deltaTime;
            // Offsets grow without bound; very long runs lose float precision in tile positions.
            scrollOffsetY += scrollSpeedY * Time.deltaTime;

            // Apply scroll to all sprites
            ApplyScrolling();
        }

        // Check if we need to spawn new sprites
        CheckAndSpawnSprites();
    }

    private void ApplyScrolling()
    {
        // Tile positions are recomputed from grid cell and offset each frame rather than moved by
        // a delta, so no rounding error builds up.
        foreach (KeyValuePair<Vector2Int, GameObject> entry in activeSprites)
        {
            if (entry.Value == null)
                continue;

            if (entry.Value.activeSelf)
            {
                Vector2Int coord = entry.Key;
                GameObject sprite = entry.Value;

                Vector3 basePosition = new Vector3(
                    coord.x * spriteWidth,
                    coord.y * spriteHeight,
                    transform.position.z
                );

                // Z comes from this object, while tile x and y are world positions that ignore
                // this object's x and y.
                sprite.transform.position = basePosition + new Vector3(scrollOffsetX, scrollOffsetY, 0);
            }
        }
    }

    private void CheckAndSpawnSprites()
    {
        if (mainCamera == null)
            return;

        // Get camera world boundaries
        Vector3 cameraPos = mainCamera.transform.position;
        float cameraLeft = cameraPos.x - (cameraWidth * 0.5f);
        float cameraRight = cameraPos.x + (cameraWidth * 0.5f);
        float cameraBottom = cameraPos.y - (cameraHeight * 0.5f);
        float cameraTop = cameraPos.y + (cameraHeight * 0.5f);

        // Current sprite center coordinates
        float currentGridX = cameraPos.x - scrollOffsetX;
        float currentGridY = cameraPos.y - scrollOffsetY;

        // Calculate which grid sprite we're currently over
        int gridX = Mathf.RoundToInt(currentGridX / spriteWidth);
        int gridY = Mathf.RoundToInt(currentGridY / spriteHeight);

        // Check neighboring cells to see if we need to spawn new sprites
        CheckEdgeAndSpawn(cameraLeft, cameraRight, cameraBottom, cameraTop, gridX, gridY);

        // Remove tiles that can no longer be seen
        RemoveDistantSprites(gridX, gridY);
    }

    private void RemoveDistantSprites(int centerX, int centerY)
    {
        List<Vector2Int> toRemove = null;
        foreach (KeyValuePair<Vector2Int, GameObject> entry in activeSprites)
        {
            if (Mathf.Abs(entry.Key.x - centerX) > 2 || Mathf.Abs(entry.Key.y - centerY) > 2)
            {
                if (toRemove == null)
                    toRemove = new List<Vector2Int>();
                toRemove.Add(entry.Key);
            }
        }

        if (toRemove == null)
            return;

        foreach (Vector2Int coord in toRemove)
        {
            GameObject sprite = activeSprites[coord];
            activeSprites.Remove(coord);
            if (sprite == null)
                continue;

            SpriteRenderer renderer = sprite.GetComponent<SpriteRenderer>();
            if (renderer != null && weatherMaterial != null)
            {
                Destroy(renderer.material);
            }
            Destroy(sprite);
        }
    }

    private void CheckEdgeAndSpawn(float camLeft, float camRight, float camBottom, float camTop, int centerX, int centerY)
    {
        // Check the 3x3 grid around the current position
        for (int x = centerX - 1; x <= centerX + 1; x++)
        {
            for (int y = centerY - 1; y <= centerY + 1; y++)
            {
                Vector2Int coord = new Vector2Int(x, y);

                // Calculate sprite world position
                float spritePosX = (x * spriteWidth) + scrollOffsetX;
                float spritePosY = (y * spriteHeight) + scrollOffsetY;

                // Calculate sprite boundaries
                float spriteLeft = spritePosX - (spriteWidth * 0.5f);
                float spriteRight = spritePosX + (spriteWidth * 0.5f);
                float spriteBottom = spritePosY - (spriteHeight * 0.5f);
                float spriteTop = spritePosY + (spriteHeight * 0.5f);

                // Check if we're near any edge using the spawn threshold
                bool nearLeftEdge = (camLeft - spriteLeft) < spawnThreshold && (camLeft - spriteLeft) > -spriteWidth;
                bool nearRightEdge = (spriteRight - camRight) < spawnThreshold && (spriteRight - camRight) > -spriteWidth;
                bool nearBottomEdge = (camBottom - spriteBottom) < spawnThreshold && (camBottom - spriteBottom) > -spriteHeight;
                bool nearTopEdge = (spriteTop - camTop) < spawnThreshold && (spriteTop - camTop) > -spriteHeight;

                // Spawn adjacent sprites in the direction we're approaching
                if (nearLeftEdge)
                {
                    Vector2Int leftCoord = new Vector2Int(x - 1, y);
                    if (!activeSprites.ContainsKey(leftCoord))
                    {
                        CreateSprite(leftCoord);
                    }
                }

                if (nearRightEdge)
                {
                    Vector2Int rightCoord = new Vector2Int(x + 1, y);
                    if (!activeSprites.ContainsKey(rightCoord))
                    {
                        CreateSprite(rightCoord);
                    }
                }

                if (nearBottomEdge)
                {
                    Vector2Int bottomCoord = new Vector2Int(x, y - 1);
                    if (!activeSprites.ContainsKey(bottomCoord))
                    {
                        CreateSprite(bottomCoord);
                    }
                }

                if (nearTopEdge)
                {
                    Vector2Int topCoord = new Vector2Int(x, y + 1);
                    if (!activeSprites.ContainsKey(topCoord))
                    {
                        CreateSprite(topCoord);
                    }
                }

                // Make sure the current sprite is created if it overlaps with the camera
                if (SpriteOverlapsCamera(spriteLeft, spriteRight, spriteBottom, spriteTop, camLeft, camRight, camBottom, camTop))
                {
                    if (!activeSprites.ContainsKey(coord))
                    {
                        CreateSprite(coord);
                    }
                }
            }
        }
    }

    private bool SpriteOverlapsCamera(float spriteLeft, float spriteRight, float spriteBottom, float spriteTop,
                                     float camLeft, float camRight, float camBottom, float camTop)
    {
        // Check if sprite and camera overlap
        return !(spriteRight < camLeft ||   // Sprite is to the left of camera
                spriteLeft > camRight ||    // Sprite is to the right of camera
                spriteTop < camBottom ||    // Sprite is below camera
                spriteBottom > camTop);     // Sprite is above camera
    }

    private void CreateSprite(Vector2Int coord)
    {
        // Create sprite object
        GameObject spriteObj = new GameObject($"WeatherSprite_{coord.x}_{coord.y}");
        spriteObj.transform.SetParent(spriteContainer);

        // Add renderer
        SpriteRenderer renderer = spriteObj.AddComponent<SpriteRenderer>();
        renderer.sprite = weatherSprite;
        renderer.sortingOrder = sortingOrder;
        renderer.sortingLayerName = sortingLayerName;

        // Apply material if available
        if (weatherMaterial != null)
        {
            // Each tile gets its own material copy so renderer.material does not share edits;
            // these copies are freed when the tile is removed or in OnDestroy.
            renderer.material = new Material(weatherMaterial);
        }

        // Adjust sprite size to cover camera view plus margin
        Bounds spriteBounds = weatherSprite.bounds;
        Vector3 scale = new Vector3(
            spriteWidth / spriteBounds.size.x,
            spriteHeight / spriteBounds.size.y,
            1
        );
        spriteObj.transform.localScale = scale;

        // Position at grid coordinate plus scroll offset
        Vector3 posPosition = new Vector3(
            (coord.x * spriteWidth) + scrollOffsetX,
            (coord.y * spriteHeight) + scrollOffsetY,
            transform.position.z
        );
        spriteObj.transform.position = posPosition;

        // Store in dictionary
        activeSprites[coord] = spriteObj;
    }

    // Public methods to adjust scrolling
    public void SetScrollSpeedX(float speed)
    {
        scrollSpeedX = speed;
    }

    public void SetScrollSpeedY(float speed)
    {
        scrollSpeedY = speed;
    }

    public void SetScrollSpeed(float speedX, float speedY)
    {
        scrollSpeedX = speedX;
        scrollSpeedY = speedY;
    }

    public void SetScrollEnabled(bool enabled)
    {
        scrollEnabled = enabled;
    }

    // Clean up
    private void OnDestroy()
    {
        foreach (var kvp in activeSprites)
        {
            if (kvp.Value != null)
            {
                SpriteRenderer renderer = kvp.Value.GetComponent<SpriteRenderer>();
                // Without weatherMaterial, renderer.material is left alone here.
                if (renderer != null && renderer.material != null && weatherMaterial != null)
                {
                    Destroy(renderer.material);
                }
            }
        }

        if (spriteContainer != null)
        {
            Destroy(spriteContainer.gameObject);
        }
    }
}
