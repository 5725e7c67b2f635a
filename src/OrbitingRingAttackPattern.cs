/*
 * Spawns copies of one prefab as children in rings around this object, moves them in circles every
 * frame, and after a set time shrinks and fades them before destroying this object. Start checks
 * the prefab and ring list, then SpawnAllRings places the prefabs at even angles and records each
 * one's scale, Animator and sprite colours. These lists and dictionaries are shared with the
 * update and fade steps. Update turns either whole rings by a shared ring angle or, with
 * bothDirection, each prefab by its own angle and direction. The fade is started by DurationTimer
 * after duration or early by TriggerFadeOut, and once isFading is set Update stops moving the
 * prefabs.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Custom attack pattern that creates multiple rings of orbiting prefabs
/// Each ring can have different prefab counts, orbital speed, initial angle offset, and direction
/// After a duration, triggers fade out of all prefabs
/// </summary>
public class OrbitingRingAttackPattern : MonoBehaviour
{
    [Header("Ring Configurations")]
    [Tooltip("Configure multiple rings with different settings")]
    public List<RingConfiguration> rings = new List<RingConfiguration>();
    
    [Header("Direction Settings")]
    [Tooltip("If enabled, half of each ring's prefabs orbit clockwise and half counter-clockwise (alternating). Overrides individual ring direction settings.")]
    public bool bothDirection = false;
    
    [Header("Prefab Settings")]
    [Tooltip("The prefab to spawn in the rings")]
    public GameObject prefabToSpawn;
    
    [Header("Timing Settings")]
    [Tooltip("Duration before fade out starts (in seconds)")]
    public float duration = 5f;
    
    [Tooltip("Time taken to fade out all prefabs (in seconds)")]
    public float fadeTime = 1f;
    
    [Header("Debug")]
    [Tooltip("Show gizmos in scene view")]
    public bool showGizmos = true;
    
    // Internal tracking
    private List<GameObject> spawnedPrefabs = new List<GameObject>();
    /// <summary>
    /// One angle per ring, in radians and indexed by ring. In the default mode every prefab
    /// position is derived from it plus angleStep × slot.
    /// </summary>
    private List<float> ringAngles = new List<float>();
    /// <summary>
    /// Filled only when bothDirection is on; this list, prefabDirections and prefabRingIndices are
    /// appended together, so each index lines up with spawnedPrefabs.
    /// </summary>
    private List<float> prefabAngles = new List<float>();
    private List<float> prefabDirections = new List<float>(); // -1 for clockwise, 1 for counter-clockwise
    private List<int> prefabRingIndices = new List<int>(); // Tracks which ring each prefab belongs to
    /// <summary>
    /// Set at the start of the fade. It freezes Update's orbit and makes TriggerFadeOut do nothing.
    /// </summary>
    private bool isFading = false;
    /// <summary>
    /// These dictionaries are keyed by the spawned object itself, so the fade looks up each
    /// prefab's state without relying on list positions.
    /// </summary>
    private Dictionary<GameObject, Vector3> originalScales = new Dictionary<GameObject, Vector3>();
    private Dictionary<GameObject, Animator> prefabAnimators = new Dictionary<GameObject, Animator>();
    private Dictionary<GameObject, SpriteRenderer[]> prefabSpriteRenderers = new Dictionary<GameObject, SpriteRenderer[]>();
    private Dictionary<GameObject, Color[]> originalColors = new Dictionary<GameObject, Color[]>();
    
    /// <summary>
    /// Serializable so each ring can be edited as an element of the rings list in the inspector.
    /// </summary>
    [System.Serializable]
    public class RingConfiguration
    {
        [Tooltip("Initial angle offset for this ring (in degrees)")]
        public float initialAngleOffset = 0f;
        
        [Tooltip("Number of prefabs to spawn in this ring")]
        public int prefabCount = 8;
        
        [Tooltip("Radius of this ring")]
        public float radius = 2f;
        
        [Tooltip("Orbital speed (degrees per second)")]
        public float orbitSpeed = 90f;
        
        [Tooltip("True = clockwise, False = counter-clockwise")]
        public bool clockwise = true;
    }
    
    void Start()
    {
        // This early return skips both spawning and the timer, so nothing is spawned and the
        // object never destroys itself.
        if (prefabToSpawn == null)
        {
            Debug.LogError($"[{nameof(OrbitingRingAttackPattern)}] Prefab to spawn is null on {gameObject.name}!");
            return;
        }
        
        // Like the missing-prefab case, this skips the timer as well, so the object stays in the
        // scene.
        if (rings == null || rings.Count == 0)
        {
            Debug.LogWarning($"[{nameof(OrbitingRingAttackPattern)}] No rings configured on {gameObject.name}!");
            return;
        }
        
        SpawnAllRings();
        // The timer starts only after spawning, so the fade always finds the prefabs already
        // recorded.
        StartCoroutine(DurationTimer());
    }
    
    private void SpawnAllRings()
    {
        // spawnedPrefabs and the dictionaries are not cleared here; Start is the only caller.
        ringAngles.Clear();
        prefabAngles.Clear();
        prefabDirections.Clear();
        prefabRingIndices.Clear();
        
        for (int ringIndex = 0; ringIndex < rings.Count; ringIndex++)
        {
            RingConfiguration ring = rings[ringIndex];
            // Offsets are given in degrees but stored in radians, because Mathf.Cos and Mathf.Sin
            // take radians.
            float initialAngle = ring.initialAngleOffset * Mathf.Deg2Rad;
            ringAngles.Add(initialAngle);
            
            // Even spacing: 8 prefabs give 360 / 8 = 45°, about 0.785 rad.
            float angleStep = 360f / ring.prefabCount * Mathf.Deg2Rad;
            
            for (int i = 0; i < ring.prefabCount; i++)
            {
                // With an offset of 10°, 4 prefabs and radius 2, slot 1 sits at 100°, about
                // (−0.35, 1.97) from the centre.
                float angle = initialAngle + angleStep * i;
                Vector3 offset = new Vector3(
                    Mathf.Cos(angle) * ring.radius,
                    Mathf.Sin(angle) * ring.radius,
                    0f
                );
                
                // Parenting to this transform lets later frames set localPosition relative to the
                // centre. It also means destroying this object removes the prefabs with it.
                GameObject spawnedPrefab = Instantiate(prefabToSpawn, transform.position + offset, Quaternion.identity, transform);
                
                // If bothDirection is enabled, track individual prefab angles and directions
                if (bothDirection)
                {
                    prefabAngles.Add(angle);
                    // Alternate direction: even index = clockwise (-1), odd = counter-clockwise (1)
                    float direction = (i % 2 == 0) ? -1f : 1f;
                    prefabDirections.Add(direction);
                    prefabRingIndices.Add(ringIndex); // Track which ring this prefab belongs to
                }
                
                // Store original scale
                originalScales[spawnedPrefab] = spawnedPrefab.transform.localScale;
                
                // Find animator on the prefab
                Animator animator = spawnedPrefab.GetComponent<Animator>();
                
                if (animator != null)
                {
                    prefabAnimators[spawnedPrefab] = animator;
                }
                
                // Store sprite renderers and original colors for fading
                SpriteRenderer[] renderers = spawnedPrefab.GetComponentsInChildren<SpriteRenderer>();
                // Prefabs without any SpriteRenderer get no colour entries and are only shrunk
                // during the fade.
                if (renderers != null && renderers.Length > 0)
                {
                    prefabSpriteRenderers[spawnedPrefab] = renderers;
                    Color[] colors = new Color[renderers.Length];
                    for (int j = 0; j < renderers.Length; j++)
                    {
                        colors[j] = renderers[j].color;
                    }
                    originalColors[spawnedPrefab] = colors;
                }
                
                // Prefabs are stored ring by ring, slot by slot, and the default-mode update
                // relies on that order through its running prefabIndex.
                spawnedPrefabs.Add(spawnedPrefab);
            }
        }
    }
    
    void Update()
    {
        // Once fading starts, the prefabs stop orbiting and shrink in place.
        if (isFading) return;
        
        UpdateOrbitalPositions();
    }
    
    private void UpdateOrbitalPositions()
    {
        // If bothDirection is enabled, update each prefab individually with alternating direction
        if (bothDirection)
        {
            // The loop stops at the shortest list, so indices that exist in only some lists are
            // never read.
            for (int i = 0; i < spawnedPrefabs.Count && i < prefabAngles.Count && i < prefabDirections.Count; i++)
            {
                if (i >= prefabRingIndices.Count)
                    break;
                    
                if (spawnedPrefabs[i] != null)
                {
                    int ringIndex = prefabRingIndices[i];
                    // Ring indices are checked against the current rings count because the public
                    // list can change after spawning.
                    if (ringIndex < 0 || ringIndex >= rings.Count)
                        continue;
                        
                    RingConfiguration ring = rings[ringIndex];
                    float direction = prefabDirections[i];
                    // Update angle based on ring's orbit speed and direction (-1 for clockwise, 1 for counter-clockwise)
                    prefabAngles[i] += ring.orbitSpeed * Mathf.Deg2Rad * direction * Time.deltaTime;
                    float angle = prefabAngles[i];
                    
                    Vector3 offset = new Vector3(
                        Mathf.Cos(angle) * ring.radius,
                        Mathf.Sin(angle) * ring.radius,
                        0f
                    );
                    
                    // Setting localPosition keeps the orbit centred on this object as it moves.
                    spawnedPrefabs[i].transform.localPosition = offset;
                }
            }
        }
        else
        {
            // Update rings based on their individual configurations
            int prefabIndex = 0;
            for (int ringIndex = 0; ringIndex < rings.Count; ringIndex++)
            {
                RingConfiguration ring = rings[ringIndex];
                
                // Update ring angle based on its orbital speed and direction
                float directionMultiplier = ring.clockwise ? -1f : 1f;
                // Clockwise uses −1 because, in the x/y plane, a growing angle from Cos/Sin runs
                // counter-clockwise.
                ringAngles[ringIndex] += ring.orbitSpeed * Mathf.Deg2Rad * directionMultiplier * Time.deltaTime;
                
                // The spacing stays fixed, so the whole ring turns rigidly around its shared ring
                // angle.
                float angleStep = 360f / ring.prefabCount * Mathf.Deg2Rad;
                
                for (int i = 0; i < ring.prefabCount; i++)
                {
                    // Stops if the configuration asks for more prefabs than were spawned.
                    if (prefabIndex >= spawnedPrefabs.Count) break;
                    
                    float angle = ringAngles[ringIndex] + angleStep * i;
                    Vector3 offset = new Vector3(
                        Mathf.Cos(angle) * ring.radius,
                        Mathf.Sin(angle) * ring.radius,
                        0f
                    );
                    
                    if (spawnedPrefabs[prefabIndex] != null)
                    {
                        spawnedPrefabs[prefabIndex].transform.localPosition = offset;
                    }
                    
                    // prefabIndex advances even for destroyed (null) entries, so later prefabs
                    // keep their slots.
                    prefabIndex++;
                }
            }
        }
    }
    
    private System.Collections.IEnumerator DurationTimer()
    {
        // WaitForSeconds uses scaled time, so pausing through timeScale also delays the fade.
        yield return new WaitForSeconds(duration);
        // The fade runs as its own coroutine; TriggerFadeOut's StopAllCoroutines halts this timer
        // as well.
        StartCoroutine(FadeOutAllPrefabs());
    }
    
    private System.Collections.IEnumerator FadeOutAllPrefabs()
    {
        // This is set before the first yield, so a TriggerFadeOut call during the fade is ignored.
        isFading = true;
        
        // First, disable all Animator components immediately
        foreach (GameObject prefab in spawnedPrefabs)
        {
            // Animators are disabled first so they cannot overwrite the scale or colours the fade
            // writes each frame.
            if (prefab != null && prefabAnimators.ContainsKey(prefab))
            {
                Animator anim = prefabAnimators[prefab];
                if (anim != null)
                {
                    anim.enabled = false;
                }
            }
        }
        
        float elapsedTime = 0f;
        
        // With fadeTime 1 and 0.25 s elapsed, each prefab is at 0.75 of its original scale with
        // alpha 0.75. A fadeTime of 0 or less skips the loop and goes straight to the final pass.
        while (elapsedTime < fadeTime)
        {
            // Calculate fade-out progress (0 at start, 1 at end)
            float progress = elapsedTime / fadeTime;
            
            // Scale factor goes from 1 to 0
            float scaleFactor = Mathf.Lerp(1f, 0f, progress);
            
            // Alpha goes from 1 to 0
            float alphaFactor = Mathf.Lerp(1f, 0f, progress);
            
            // Update all spawned prefabs
            foreach (GameObject prefab in spawnedPrefabs)
            {
                // Prefabs destroyed elsewhere are skipped here and in the final pass.
                if (prefab == null) continue;
                
                // Scale down from original size
                if (originalScales.ContainsKey(prefab))
                {
                    Vector3 originalScale = originalScales[prefab];
                    prefab.transform.localScale = originalScale * scaleFactor;
                }
                
                // Fade out sprite renderers
                if (prefabSpriteRenderers.ContainsKey(prefab) && originalColors.ContainsKey(prefab))
                {
                    SpriteRenderer[] renderers = prefabSpriteRenderers[prefab];
                    // This local shadows the field of the same name, which is reached through
                    // this.
                    Color[] originalColors = this.originalColors[prefab];
                    for (int j = 0; j < renderers.Length && j < originalColors.Length; j++)
                    {
                        if (renderers[j] != null)
                        {
                            // The stored original keeps the RGB values, while alpha is set
                            // outright to alphaFactor rather than multiplied by the original
                            // alpha.
                            Color color = originalColors[j];
                            color.a = alphaFactor;
                            renderers[j].color = color;
                        }
                    }
                }
            }
            
            // Time is added after applying, so the first frame shows full size and the last looped
            // frame stays just short of zero, hence the final pass below.
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        
        // Ensure all prefabs are completely faded out and scaled to zero
        foreach (GameObject prefab in spawnedPrefabs)
        {
            if (prefab != null)
            {
                if (originalScales.ContainsKey(prefab))
                {
                    // The final pass forces scale zero and alpha zero regardless of how far the
                    // last frame got.
                    prefab.transform.localScale = Vector3.zero;
                }
                
                if (prefabSpriteRenderers.ContainsKey(prefab) && originalColors.ContainsKey(prefab))
                {
                    SpriteRenderer[] renderers = prefabSpriteRenderers[prefab];
                    Color[] originalColors = this.originalColors[prefab];
                    for (int j = 0; j < renderers.Length && j < originalColors.Length; j++)
                    {
                        if (renderers[j] != null)
                        {
                            Color color = originalColors[j];
                            color.a = 0f;
                            renderers[j].color = color;
                        }
                    }
                }
            }
        }
        
        // Destroying this object also removes every parented prefab.
        Destroy(gameObject);
    }
    
    /// <summary>
    /// Manually trigger fade out (can be called externally)
    /// </summary>
    public void TriggerFadeOut()
    {
        // Does nothing once the fade is running; otherwise it stops the duration timer and starts
        // the fade immediately.
        if (!isFading)
        {
            StopAllCoroutines();
            StartCoroutine(FadeOutAllPrefabs());
        }
    }
    
    /// <summary>
    /// Draws each ring's radius while the object is selected and, in play mode, a line to its
    /// current ring angle.
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        if (!showGizmos || rings == null) return;
        
        Gizmos.color = new Color(1f, 0.5f, 0f, 0.3f); // Orange semi-transparent
        
        foreach (RingConfiguration ring in rings)
        {
            // Draw the orbital ring
            DrawCircle(transform.position, ring.radius, 32);
            
            // Draw current angle indicator (only during play mode)
            if (Application.isPlaying && ringAngles.Count > rings.IndexOf(ring))
            {
                int ringIndex = rings.IndexOf(ring);
                float currentAngle = ringAngles[ringIndex];
                Vector3 angleIndicator = new Vector3(
                    Mathf.Cos(currentAngle),
                    Mathf.Sin(currentAngle),
                    0f
                );
                Vector3 indicatorPosition = transform.position + angleIndicator * ring.radius;
                
                // The colour reflects each ring's clockwise setting. With bothDirection on,
                // ringAngles never advance, so the indicator stays at the initial offset.
                Gizmos.color = ring.clockwise ? Color.red : Color.blue;
                Gizmos.DrawLine(transform.position, indicatorPosition);
                Gizmos.DrawSphere(indicatorPosition, 0.1f);
            }
        }
    }
    
    private void DrawCircle(Vector3 center, float radius, int segments)
    {
        float angle = 0f;
        // With 32 segments, each step is 2π / 32, which is 11.25°.
        float angleStep = 2f * Mathf.PI / segments;
        Vector3 lastPoint = center + new Vector3(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius, 0f);
        
        for (int i = 0; i <= segments; i++)
        {
            angle += angleStep;
            Vector3 newPoint = center + new Vector3(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius, 0f);
            Gizmos.DrawLine(lastPoint, newPoint);
            lastPoint = newPoint;
        }
    }
}
