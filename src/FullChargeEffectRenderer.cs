/*
 * Builds a set of ring visuals as children of this object and animates them for a fixed lifetime.
 * Each ring is drawn either as a LineRenderer circle or as a SpriteRenderer that cycles through
 * frames. Start creates the children and then calls Play, which resets the shared clock and starts
 * EffectLoop. Each frame that loop advances currentTime and applies rotation, radius pulse, sprite
 * frame and alpha to every ring. When the loop ends, through the lifetime running out or through
 * Stop, a short fade runs, then the whole object is destroyed and OnDestroy removes the children.
 */
using System.Collections;
using UnityEngine;

public class FullChargeEffectRenderer : MonoBehaviour
{
    [System.Serializable]
    public class RingEffect
    {
        [Header("Ring Properties")]
        public float radius = 1.24f;
        public float width = 0.1f;
        public int segments = 64;
        public Color color = Color.white;
        /// <summary>
        /// Fractional swing of the radius, used only when pulseSpeed is above zero: with 0.1 the
        /// radius moves between 0.9 and 1.1 times its base value.
        /// </summary>
        public float pulseAmount = 0.1f;
        
        /// <summary>
        /// Degrees per second about Z, applied as an absolute angle from elapsed time. Zero leaves
        /// the rotation untouched.
        /// </summary>
        public float rotationSpeed = 0f;
        /// <summary>
        /// Pulses per second. Zero or a negative value keeps the circle static, because both
        /// UpdateRingPoints and EffectLoop pulse only when this is above zero.
        /// </summary>
        public float pulseSpeed = 0f;
        [Header("Animation")]
        public float fadeInDuration = 0.1f;
        public float fadeOutDuration = 0.1f;
        
        /// <summary>
        /// Evaluated at lifetime progress from 0 to 1 and used as the ring's alpha. The default
        /// curve holds alpha at 1 throughout.
        /// </summary>
        public AnimationCurve alphaOverLifetime = AnimationCurve.Linear(0, 1, 1, 1);
        
        /// <summary>
        /// Takes effect only when spriteFrames holds at least one entry; otherwise the ring falls
        /// back to a LineRenderer.
        /// </summary>
        public bool useAnimatedSprites = false;
        
        [Header("Sprite Animation (if useAnimatedSprites is true)")]
        public Sprite[] spriteFrames;
        
        [Header("Emission Simulation")]
        public float emissionRate = 5.93f;
        /// <summary>
        /// Sprite frames advanced per second. With 12 and 4 frames, the sequence wraps every third
        /// of a second.
        /// </summary>
        public float frameRate = 12f;
        
        [HideInInspector] public LineRenderer lineRenderer;
        [HideInInspector] public SpriteRenderer spriteRenderer;
        [HideInInspector] public GameObject effectObject;
    }
    
    [Header("Effect Settings")]
    public RingEffect[] ringEffects;
    
    [Header("Material Settings")]
    public Material ringMaterial;
    
    private float currentTime;
    /// <summary>
    /// Cleared by Stop and checked by EffectLoop once per frame.
    /// </summary>
    private bool isPlaying;
    
    /// <summary>
    /// An empty value keeps each renderer on its default sorting layer.
    /// </summary>
    public string sortingLayerName = ""; 
    /// <summary>
    /// Base order; ring i draws at sortingOrder + i, so later rings in the array draw above earlier
    /// ones.
    /// </summary>
    public int sortingOrder = 1;
    
    /// <summary>
    /// Seconds that EffectLoop runs before fading and self-destruction; also the divisor for
    /// normalizedTime. At zero or below, the loop body never runs and the object goes straight to
    /// the fade.
    /// </summary>
    public float lifetime = 5f;

    private void Start()
    {
        // Must come before Play, because EffectLoop reads the renderers created here.
        InitializeEffects();
        Play();
    }
    
    private void InitializeEffects()
    {
        // With no rings, nothing is created; Start still calls Play afterwards.
        if (ringEffects == null || ringEffects.Length == 0)
        {
            Debug.LogWarning("No ring effects defined!");
            return;
        }
        
        // Falls back to a new material on the built-in Sprites/Default shader. A single material
        // instance is shared by every ring.
        Material materialToUse = ringMaterial != null ? ringMaterial : new Material(Shader.Find("Sprites/Default"));
        
        for (int i = 0; i < ringEffects.Length; i++)
        {
            RingEffect effect = ringEffects[i];
            
            // Each child is named by its index and parented here with zero local offset and
            // rotation, so it follows this object.
            effect.effectObject = new GameObject($"RingEffect_{i}");
            effect.effectObject.transform.SetParent(transform);
            effect.effectObject.transform.localPosition = Vector3.zero;
            effect.effectObject.transform.localRotation = Quaternion.identity;
            
            if (effect.useAnimatedSprites && effect.spriteFrames != null && effect.spriteFrames.Length > 0)
            {
                effect.spriteRenderer = effect.effectObject.AddComponent<SpriteRenderer>();
                effect.spriteRenderer.sprite = effect.spriteFrames[0];
                effect.spriteRenderer.material = materialToUse;
                effect.spriteRenderer.color = effect.color;
                
                if (!string.IsNullOrEmpty(sortingLayerName))
                {
                    effect.spriteRenderer.sortingLayerName = sortingLayerName;
                }
                
                effect.spriteRenderer.sortingOrder = sortingOrder + i;
                
                if (effect.spriteRenderer.sprite != null)
                {
                    float spriteWidth = effect.spriteRenderer.sprite.bounds.size.x;
                    // Scales the sprite so its width equals the ring's diameter: radius 1.24 with
                    // a sprite 2 units wide gives a scale of 1.24. Only the first frame's width is
                    // measured, and later frames keep that scale.
                    float requiredScale = (effect.radius * 2f) / spriteWidth;
                    effect.effectObject.transform.localScale = Vector3.one * requiredScale;
                }
            }
            else
            {
                effect.lineRenderer = effect.effectObject.AddComponent<LineRenderer>();
                // Local-space points move and rotate with the child object; loop joins the last
                // point back to the first.
                effect.lineRenderer.useWorldSpace = false;
                effect.lineRenderer.loop = true;
                effect.lineRenderer.startWidth = effect.width;
                effect.lineRenderer.endWidth = effect.width;
                effect.lineRenderer.material = materialToUse;
                effect.lineRenderer.startColor = effect.color;
                effect.lineRenderer.endColor = effect.color;
                
                if (!string.IsNullOrEmpty(sortingLayerName))
                {
                    effect.lineRenderer.sortingLayerName = sortingLayerName;
                }
                
                effect.lineRenderer.sortingOrder = sortingOrder + i;
                
                // Draws the initial circle. currentTime is still 0 here, so sin gives 0 and the
                // base radius is used.
                UpdateRingPoints(effect);
            }
        }
    }
    
    /// <summary>
    /// Places segments + 1 points evenly around the circle, and the last point repeats angle 2π.
    /// Any pulse scales every point by the same factor, 1 + sin(2π·t·pulseSpeed)·pulseAmount. For
    /// example, pulseSpeed 1, pulseAmount 0.1 and t 0.25 give 1.1.
    /// </summary>
    private void UpdateRingPoints(RingEffect effect)
    {
        // Sprite rings have no LineRenderer, so there are no points to set.
        if (effect.lineRenderer == null) return;
        
        effect.lineRenderer.positionCount = effect.segments + 1;
        
        for (int i = 0; i <= effect.segments; i++)
        {
            float angle = (float)i / effect.segments * 2f * Mathf.PI;
            float currentRadius = effect.radius;
            
            if (effect.pulseSpeed > 0)
            {
                float pulse = 1f + Mathf.Sin(currentTime * effect.pulseSpeed * Mathf.PI * 2) * effect.pulseAmount;
                currentRadius *= pulse;
            }
            
            Vector3 point = new Vector3(
                Mathf.Cos(angle) * currentRadius,
                Mathf.Sin(angle) * currentRadius,
                0f
            );
            
            effect.lineRenderer.SetPosition(i, point);
        }
    }
    
    /// <summary>
    /// Resets the clock shared by every ring and starts a new EffectLoop coroutine each time it is
    /// called.
    /// </summary>
    public void Play()
    {
        isPlaying = true;
        currentTime = 0f;
        StartCoroutine(EffectLoop());
    }
    
    public void Stop()
    {
        // The loop exits at its next check, but the fade and the destruction still follow.
        isPlaying = false;
    }
    
    private IEnumerator EffectLoop()
    {
        while (isPlaying && currentTime < lifetime)
        {
            currentTime += Time.deltaTime;
            // With a lifetime of 5 and currentTime 2.5 this gives 0.5. On the final frame it can
            // slightly exceed 1.
            float normalizedTime = currentTime / lifetime;
            
            for (int i = 0; i < ringEffects.Length; i++)
            {
                RingEffect effect = ringEffects[i];
                
                if (effect.lineRenderer != null)
                {
                    if (effect.rotationSpeed != 0)
                    {
                        // Rotation at 90 degrees per second after 2 seconds gives 180 degrees.
                        effect.effectObject.transform.localRotation = Quaternion.Euler(0, 0, currentTime * effect.rotationSpeed);
                    }
                    
                    if (effect.pulseSpeed > 0)
                    {
                        // Points are rebuilt only while pulsing; a static ring keeps the points
                        // set during initialization.
                        UpdateRingPoints(effect);
                    }
                    
                    float alpha = effect.alphaOverLifetime.Evaluate(normalizedTime);
                    Color c = effect.color;
                    // The curve value replaces the configured colour's own alpha.
                    c.a = alpha;
                    effect.lineRenderer.startColor = c;
                    effect.lineRenderer.endColor = c;
                }
                else if (effect.spriteRenderer != null)
                {
                    if (effect.spriteFrames != null && effect.spriteFrames.Length > 0)
                    {
                        // At t 0.5 with frameRate 12 and 4 frames, 6 % 4 gives index 2. The modulo
                        // keeps the index in range for non-negative time.
                        int frameIndex = Mathf.FloorToInt((currentTime * effect.frameRate) % effect.spriteFrames.Length);
                        effect.spriteRenderer.sprite = effect.spriteFrames[frameIndex];
                    }
                    
                    float alpha = effect.alphaOverLifetime.Evaluate(normalizedTime);
                    Color c = effect.color;
                    c.a = alpha;
                    effect.spriteRenderer.color = c;
                    
                    if (effect.rotationSpeed != 0)
                    {
                        effect.effectObject.transform.localRotation = Quaternion.Euler(0, 0, currentTime * effect.rotationSpeed);
                    }
                }
            }
            
            yield return null;
        }
        
        // Waits for the fade to complete before destroying the object.
        yield return StartCoroutine(FadeOut());
        // Destroying this object triggers OnDestroy, which removes the ring children.
        Destroy(gameObject);
    }
    
    /// <summary>
    /// Fades linearly over a fixed 0.1 s, independent of the per-ring fade settings. It keeps each
    /// renderer's current RGB and overwrites only alpha.
    /// </summary>
    private IEnumerator FadeOut()
    {
        float fadeTime = 0.1f;
        float elapsed = 0f;
        
        while (elapsed < fadeTime)
        {
            elapsed += Time.deltaTime;
            // At elapsed 0.05, alpha is 0.5. The last frame can push alpha to zero or below.
            float alpha = 1f - (elapsed / fadeTime);
            
            for (int i = 0; i < ringEffects.Length; i++)
            {
                RingEffect effect = ringEffects[i];
                
                if (effect.lineRenderer != null)
                {
                    Color c = effect.lineRenderer.startColor;
                    c.a = alpha;
                    effect.lineRenderer.startColor = c;
                    effect.lineRenderer.endColor = c;
                }
                else if (effect.spriteRenderer != null)
                {
                    Color c = effect.spriteRenderer.color;
                    c.a = alpha;
                    effect.spriteRenderer.color = c;
                }
            }
            
            yield return null;
        }
    }
    
    /// <summary>
    /// Destroys each ring's child object when this component is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        if (ringEffects != null)
        {
            for (int i = 0; i < ringEffects.Length; i++)
            {
                if (ringEffects[i].effectObject != null)
                {
                    Destroy(ringEffects[i].effectObject);
                }
            }
        }
    }
}
