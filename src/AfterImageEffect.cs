using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Creates after-image/motion trail effects at regular intervals.
/// Supports both SpriteRenderer and UI Image components for performance.
/// </summary>
public class AfterImageEffect : MonoBehaviour
{
    [Header("After Image Settings")]
    [Tooltip("How often (in seconds) to create a new after-image. Higher values = fewer spawns = better performance.")]
    [SerializeField] private float spawnInterval = 0.1f;
    
    [Tooltip("How long (in seconds) it takes for each after-image to fade out completely")]
    [SerializeField] private float fadeDuration = 0.5f;
    
    [Tooltip("Color tint applied to after-images")]
    [SerializeField] private Color afterImageColor = new Color(1f, 1f, 1f, 0.5f);
    
    [Tooltip("Whether the effect is currently active")]
    [SerializeField] private bool isActive = true;
    
    [Header("Advanced Settings")]
    [Tooltip("Maximum number of after-images that can exist at once. Lower = better performance. Each after-image = 1 draw call.")]
    [SerializeField] private int maxAfterImages = 10;
    
    [Tooltip("Use object pooling for better performance")]
    [SerializeField] private bool useObjectPooling = true;
    
    [Tooltip("Initial pool size if using object pooling")]
    [SerializeField] private int poolSize = 20;
    
    [Tooltip("Sorting order offset relative to original sprite (negative = behind, positive = in front)")]
    [SerializeField] private int sortingOrderOffset = -1;
    
    [Tooltip("Override sorting layer name (leave empty to use original sprite's layer)")]
    [SerializeField] private string overrideSortingLayerName = "";

    [Tooltip("Optional Unity Layer (Tags & Layers) for after-image GameObjects. Leave empty to leave the default layer.")]
    [SerializeField] private string afterImageLayerName = "";

    [Tooltip("Parent object to hold all after-images (optional, creates one if null)")]
    [SerializeField] private Transform afterImageParent;
    
    [Tooltip("Enable debug logging to see when after-images are created")]
    [SerializeField] private bool enableDebugLogging = false;

    // Performance optimization: Cache components
    private SpriteRenderer spriteRenderer;
    private UnityEngine.UI.Image imageComponent;

    private List<AfterImageInstance> activeAfterImages = new List<AfterImageInstance>();
    private Queue<GameObject> objectPool = new Queue<GameObject>();

    private float lastSpawnTime;
    /// <summary>Logs the invalid layer name warning once per component instead of every spawn.</summary>
    private bool afterImageLayerNameInvalidLogged;
    /// <summary>True when the parent was created in Awake and belongs to this component.</summary>
    private bool ownsAfterImageParent;

    private void Awake()
    {
        // Cache components
        spriteRenderer = GetComponent<SpriteRenderer>();
        imageComponent = GetComponent<UnityEngine.UI.Image>();
        
        if (spriteRenderer == null && imageComponent == null)
        {
            Debug.LogWarning("AfterImageEffect requires either a SpriteRenderer or Image component!");
            enabled = false;
            return;
        }

        // Create parent if not set
        if (afterImageParent == null)
        {
            GameObject parentObj = new GameObject("AfterImageParent_" + gameObject.name);
            afterImageParent = parentObj.transform;
            // UI copies must live under a canvas to render at the source position.
            if (spriteRenderer == null && imageComponent != null && imageComponent.canvas != null)
            {
                afterImageParent.SetParent(imageComponent.canvas.transform);
            }
            afterImageParent.position = Vector3.zero;
            ownsAfterImageParent = true;
        }

        // Initialize object pool if enabled
        if (useObjectPooling)
        {
            InitializePool();
        }
    }

    private void Update()
    {
        UpdateAfterImages();

        // Fading runs before this check, so after-images already on screen keep fading and get
        // recycled even while spawning is turned off.
        if (!isActive) return;

        // Check if it's time to spawn a new after-image
        if (Time.time - lastSpawnTime >= spawnInterval)
        {
            // When the cap is reached this tick is skipped rather than delayed, so with
            // fadeDuration 0.5 and spawnInterval 0.1 a cap of 10 is never reached, while a cap of
            // 3 drops spawns.
            if (activeAfterImages.Count < maxAfterImages)
            {
                CreateAfterImage();
            }
            // Always update lastSpawnTime to maintain consistent intervals, even if limit reached
            lastSpawnTime = Time.time;
        }
    }

    /// <summary>
    /// Creates a new after-image instance
    /// </summary>
    private void CreateAfterImage()
    {
        Sprite currentSprite = null;
        
        // Get current sprite from whichever component is available
        if (spriteRenderer != null && spriteRenderer.sprite != null)
        {
            currentSprite = spriteRenderer.sprite;
        }
        else if (imageComponent != null && imageComponent.sprite != null)
        {
            currentSprite = imageComponent.sprite;
        }

        // With no sprite on either component nothing is spawned, but lastSpawnTime still advances
        // in Update, so the next try waits a full interval.
        if (currentSprite == null) return;

        GameObject afterImageObj;
        SpriteRenderer afterImageSR = null;
        UnityEngine.UI.Image afterImageImg = null;

        // Pooled objects were built from the component type found in Awake, so a pooled copy
        // carries either a SpriteRenderer or an Image, never both.
        if (useObjectPooling && objectPool.Count > 0)
        {
            // Reuse from pool
            afterImageObj = objectPool.Dequeue();
            afterImageObj.SetActive(true);
            // An object reused after the parent was swapped is moved under the current
            // afterImageParent.
            afterImageObj.transform.SetParent(afterImageParent);
            afterImageSR = afterImageObj.GetComponent<SpriteRenderer>();
            afterImageImg = afterImageObj.GetComponent<UnityEngine.UI.Image>();
            
            // Update sprite if needed
            if (afterImageSR != null)
            {
                afterImageSR.sprite = currentSprite;
            }
            else if (afterImageImg != null)
            {
                afterImageImg.sprite = currentSprite;
                // Update canvas sorting for UI images
                Canvas afterImageCanvas = afterImageObj.GetComponent<Canvas>();
                // Pooled UI copies get their Canvas in InitializePool, so only the order needs
                // refreshing here.
                if (afterImageCanvas != null)
                {
                    // For UI Canvas, we can set sorting order directly (relative to parent canvas)
                    afterImageCanvas.sortingOrder = sortingOrderOffset;
                }
            }
        }
        else
        {
            // Create new after-image
            afterImageObj = new GameObject("AfterImage");
            afterImageObj.transform.SetParent(afterImageParent);
            
            // Add appropriate component based on source
            if (spriteRenderer != null)
            {
                afterImageSR = afterImageObj.AddComponent<SpriteRenderer>();
            }
            else if (imageComponent != null)
            {
                afterImageImg = afterImageObj.AddComponent<UnityEngine.UI.Image>();
                // Attach a Canvas component so it renders within the UI system,
                // matching the original image's rendering path.
                Canvas afterImageCanvas = afterImageObj.GetComponent<Canvas>();
                // A fresh GameObject carries no Canvas, so this branch always runs;
                // overrideSorting is needed for sortingOrder to take effect.
                if (afterImageCanvas == null)
                {
                    afterImageCanvas = afterImageObj.AddComponent<Canvas>();
                    afterImageCanvas.overrideSorting = true;
                    afterImageCanvas.sortingOrder = sortingOrderOffset;
                }
                else
                {
                    afterImageCanvas.sortingOrder = sortingOrderOffset;
                }
            }
        }

        ApplyAfterImageLayer(afterImageObj);

        // Copy sprite and settings
        if (afterImageSR != null)
        {
            afterImageSR.sprite = currentSprite;
            afterImageSR.color = afterImageColor;
            
            // Match sorting order if SpriteRenderer
            if (spriteRenderer != null)
            {
                // Use override if provided, otherwise match original
                if (!string.IsNullOrEmpty(overrideSortingLayerName))
                {
                    afterImageSR.sortingLayerName = overrideSortingLayerName;
                }
                else
                {
                    afterImageSR.sortingLayerName = spriteRenderer.sortingLayerName;
                }
                // The offset is relative to the source, so with order 5 and the default offset of
                // -1 the copy draws at 4, just behind it.
                afterImageSR.sortingOrder = spriteRenderer.sortingOrder + sortingOrderOffset;
                afterImageSR.flipX = spriteRenderer.flipX;
                afterImageSR.flipY = spriteRenderer.flipY;
            }
        }
        
        if (afterImageImg != null)
        {
            afterImageImg.sprite = currentSprite;
            afterImageImg.color = afterImageColor;
            // Note: UI Images use Canvas for sorting, which we've already set up above
        }

        // Copy transform
        Vector3 _prevPos = transform.position;
        Quaternion _prevRot = transform.rotation;
        // lossyScale is applied as localScale, which matches the world size only while
        // afterImageParent has unit scale.
        Vector3 _prevScale = transform.lossyScale;
        afterImageObj.transform.SetParent(afterImageParent);
        afterImageObj.transform.position = _prevPos;
        afterImageObj.transform.rotation = _prevRot;
        // Position, rotation and scale are taken at spawn time and never updated, so the copy
        // stays where the source was.
        afterImageObj.transform.localScale = _prevScale;

        // Create instance data
        AfterImageInstance instance = new AfterImageInstance(
            afterImageObj, 
            afterImageSR, 
            afterImageImg, 
            fadeDuration, 
            afterImageColor
        );
        activeAfterImages.Add(instance);

        // Debug logging
        if (enableDebugLogging)
        {
            string layerInfo = afterImageSR != null 
                ? $"Layer: {afterImageSR.sortingLayerName}, Order: {afterImageSR.sortingOrder}"
                : "Image Component";
            Debug.Log($"[AfterImageEffect] Created after-image at {afterImageObj.transform.position}. {layerInfo}");
        }
    }

    /// <summary>
    /// Updates all active after-images (fade and cleanup)
    /// </summary>
    private void UpdateAfterImages()
    {
        // Iterate backwards to safely remove items
        for (int i = activeAfterImages.Count - 1; i >= 0; i--)
        {
            AfterImageInstance instance = activeAfterImages[i];
            
            // Copies destroyed from outside, for example with their parent, are dropped from
            // tracking here instead of being touched.
            if (instance.gameObject == null)
            {
                activeAfterImages.RemoveAt(i);
                continue;
            }

            // Calculate fade progress
            float elapsed = Time.time - instance.spawnTime;
            // A fadeDuration of zero makes progress infinite or NaN on the first pass; infinity
            // fails the check below and is recycled at once.
            float progress = elapsed / instance.fadeDuration;

            // Each copy keeps the duration and color it was spawned with, so changing them later
            // only affects new copies.
            if (progress >= 1f)
            {
                // Fade complete - remove or return to pool
                if (useObjectPooling)
                {
                    instance.gameObject.SetActive(false);
                    objectPool.Enqueue(instance.gameObject);
                }
                else
                {
                    Destroy(instance.gameObject);
                }
                
                activeAfterImages.RemoveAt(i);
            }
            else
            {
                // Update fade
                float alpha = Mathf.Lerp(instance.startColor.a, 0f, progress);
                Color fadeColor = instance.startColor;
                fadeColor.a = alpha;

                // Apply fade to appropriate component
                if (instance.spriteRenderer != null)
                {
                    instance.spriteRenderer.color = fadeColor;
                }
                else if (instance.imageComponent != null)
                {
                    instance.imageComponent.color = fadeColor;
                }
            }
        }
    }

    /// <summary>
    /// Initializes the object pool for performance
    /// </summary>
    private void InitializePool()
    {
        // Determine component type from original source
        Sprite sourceSprite = spriteRenderer != null ? spriteRenderer.sprite : 
                             (imageComponent != null ? imageComponent.sprite : null);
        // Without a sprite at Awake no pool is built and CreateAfterImage creates objects on
        // demand; they still join the pool when their fade ends, so it fills up lazily.
        if (sourceSprite == null) return;
        
        // The pool is a starting stock, not a limit; finished copies are always enqueued, so it
        // can grow past poolSize.
        for (int i = 0; i < poolSize; i++)
        {
            GameObject poolObj = new GameObject("PooledAfterImage");
            poolObj.transform.SetParent(afterImageParent);
            poolObj.SetActive(false);
            
            // Add appropriate component
            if (spriteRenderer != null)
            {
                SpriteRenderer pooledSR = poolObj.AddComponent<SpriteRenderer>();
                pooledSR.sprite = sourceSprite;
                // Match sorting settings
                if (!string.IsNullOrEmpty(overrideSortingLayerName))
                {
                    pooledSR.sortingLayerName = overrideSortingLayerName;
                }
                else
                {
                    pooledSR.sortingLayerName = spriteRenderer.sortingLayerName;
                }
                pooledSR.sortingOrder = spriteRenderer.sortingOrder + sortingOrderOffset;
            }
            else if (imageComponent != null)
            {
                UnityEngine.UI.Image pooledImg = poolObj.AddComponent<UnityEngine.UI.Image>();
                pooledImg.sprite = sourceSprite;
                // Add Canvas for UI rendering
                Canvas pooledCanvas = poolObj.AddComponent<Canvas>();
                pooledCanvas.overrideSorting = true;
                pooledCanvas.sortingOrder = sortingOrderOffset;
            }
            
            ApplyAfterImageLayer(poolObj);
            
            objectPool.Enqueue(poolObj);
        }
    }

    /// <summary>
    /// Sets the Unity Layer on the after-image root if a valid layer name is configured.
    /// </summary>
    /// <param name="afterImageObj">After-image root GameObject.</param>
    private void ApplyAfterImageLayer(GameObject afterImageObj)
    {
        if (string.IsNullOrEmpty(afterImageLayerName)) return;

        int layerIndex = LayerMask.NameToLayer(afterImageLayerName);
        if (layerIndex < 0)
        {
            // The flag keeps the warning to one per component, since this runs for every pooled
            // and spawned object.
            if (!afterImageLayerNameInvalidLogged)
            {
                afterImageLayerNameInvalidLogged = true;
                Debug.LogWarning(
                    $"AfterImageEffect on '{gameObject.name}': Layer '{afterImageLayerName}' was not found. Add it under Edit > Project Settings > Tags and Layers, or clear After Image Layer Name.",
                    this);
            }
            return;
        }

        afterImageObj.layer = layerIndex;
    }

    /// <summary>
    /// Enables after-image spawning
    /// </summary>
    public void Enable()
    {
        isActive = true;
    }

    /// <summary>
    /// Disables after-image spawning (stops creating new ones, existing ones will fade)
    /// </summary>
    public void Disable()
    {
        isActive = false;
    }

    /// <summary>
    /// Stops production of new after-images
    /// </summary>
    public void StopProducing()
    {
        isActive = false;
    }

    /// <summary>
    /// Resumes production of after-images
    /// </summary>
    public void Resume()
    {
        isActive = true;
    }

    /// <summary>
    /// Sets the spawn interval
    /// </summary>
    public void SetSpawnInterval(float interval)
    {
        // The 0.01 s floor keeps a zero or negative interval from spawning on every frame.
        spawnInterval = Mathf.Max(0.01f, interval);
    }

    /// <summary>
    /// Sets the fade duration
    /// </summary>
    public void SetFadeDuration(float duration)
    {
        // The 0.1 s floor keeps the fade progress division away from zero.
        fadeDuration = Mathf.Max(0.1f, duration);
    }

    /// <summary>
    /// Sets the after-image color
    /// </summary>
    public void SetAfterImageColor(Color color)
    {
        afterImageColor = color;
    }

    /// <summary>
    /// Clears all active after-images
    /// </summary>
    public void ClearAllAfterImages()
    {
        foreach (var instance in activeAfterImages)
        {
            if (instance.gameObject != null)
            {
                // Copies go back to the pool inactive, so a later Update does not fade or remove
                // them twice.
                if (useObjectPooling)
                {
                    instance.gameObject.SetActive(false);
                    objectPool.Enqueue(instance.gameObject);
                }
                else
                {
                    Destroy(instance.gameObject);
                }
            }
        }
        activeAfterImages.Clear();
    }

    private void OnDestroy()
    {
        // Active copies go back to the pool first; pooled objects and the parent created in
        // Awake are then destroyed here.
        ClearAllAfterImages();
        while (objectPool.Count > 0)
        {
            GameObject pooled = objectPool.Dequeue();
            if (pooled != null) Destroy(pooled);
        }
        if (ownsAfterImageParent && afterImageParent != null)
        {
            Destroy(afterImageParent.gameObject);
        }
    }

    /// <summary>
    /// Data class for after-image instances
    /// </summary>
    private class AfterImageInstance
    {
        public GameObject gameObject;
        public SpriteRenderer spriteRenderer;
        public UnityEngine.UI.Image imageComponent;
        public float spawnTime;
        public float fadeDuration;
        public Color startColor;

        public AfterImageInstance(GameObject obj, SpriteRenderer sr, UnityEngine.UI.Image img, float duration, Color color)
        {
            gameObject = obj;
            spriteRenderer = sr;
            imageComponent = img;
            spawnTime = Time.time;
            fadeDuration = duration;
            startColor = color;
        }
    }
}
