/*
 * Dims a Live2D Cubism model by putting a semi-transparent black quad in front of its ordinary
 * ("lower") parts, while cherry-picked parts are pushed above that quad in sorting order and given
 * their own alpha, and "above" parts are pushed higher still and darkened through MultiplyColor
 * instead of being covered. Update watches the two alpha fields and reapplies them through
 * ApplyAlphaValues when they change; LateUpdate reasserts sorting orders and above-part colours
 * every frame. Original alphas, local sorting orders and multiply colours are stored in
 * dictionaries the first time a renderer is handled, and RestoreOriginalValues (called from
 * OnDisable) writes them back. The quad is a child named "CubismAlphaOverlay", reused when present
 * and created otherwise. Because callbacks also run in edit mode, every destroy picks Destroy or
 * DestroyImmediate from Application.isPlaying.
 */
using System.Collections.Generic;
using System.Linq;
using Live2D.Cubism.Rendering;
using UnityEngine;

/// <summary>
/// Edit-mode execution makes Awake, OnEnable, Update and LateUpdate also run in the editor, so the
/// dimming shows without entering play mode; the execution order makes these callbacks run after
/// scripts with a lower order.
/// </summary>
[ExecuteInEditMode]
[DefaultExecutionOrder(50)]
public class CubismPartAlphaController : MonoBehaviour
{
    [Header("Cherry-Picked Objects")]
    [Tooltip("List of CubismRenderer objects to control separately (e.g. eyes — stay bright, drawn above lower overlay)")]
    [SerializeField] private List<CubismRenderer> cherryPickedObjects = new List<CubismRenderer>();

    [Header("Above Cherry-Pick (e.g. hair)")]
    [Tooltip("Parts drawn on top of cherry-picked; dimmed by controlling their MultiplyColor (same Overlay Alpha slider). Uses Unlit's color directly — no overlay.")]
    [SerializeField] private List<CubismRenderer> aboveCherryPickedObjects = new List<CubismRenderer>();

    [Header("Alpha Controls")]
    [Tooltip("Alpha value for cherry-picked objects (0.0 to 1.0)")]
    [SerializeField, Range(0f, 1f)] private float cherryPickedAlpha = 1f;

    [Tooltip("Lower overlay alpha (black dim) and dimming for above-cherry-pick parts (MultiplyColor). One slider controls both.")]
    [SerializeField, Range(0f, 1f)] private float overlayAlpha = 1f;

    [Header("Auto-Discovery")]
    [Tooltip("If enabled, automatically finds all CubismRenderer components in children on start")]
    [SerializeField] private bool autoDiscoverOnStart = true;

    [Tooltip("If enabled, includes inactive objects when auto-discovering")]
    [SerializeField] private bool includeInactive = false;

    [Header("Overlay Settings")]
    [Tooltip("Added to CubismRenderController.SortingOrder for the overlay quad (same sorting layer as the model). If no controller, used as absolute order.")]
    [SerializeField] private int overlaySortingOrder = 100;

    [Tooltip("Sorting order offset for cherry-picked objects (added to their current sorting order)")]
    [SerializeField] private int cherryPickedSortingOffset = 200;

    [Tooltip("Sorting order offset for above-cherry-pick parts (on top of cherry-picked)")]
    [SerializeField] private int aboveCherryPickedSortingOffset = 250;

    [Tooltip("How much the overlay alpha dims above-cherry-pick parts (0–1). Lower = less dark so they match the canvas-covered parts.")]
    [Range(0.01f, 1f), SerializeField] private float aboveCherryPickedDimStrength = 0.6f;

    [Tooltip("Size multiplier for the lower overlay (1.0 = covers all non-cherry-picked objects)")]
    [SerializeField] private float overlaySizeMultiplier = 1.2f;

    // Private fields
    private List<CubismRenderer> allRenderers = new List<CubismRenderer>();
    private CubismRenderController cubismRenderController;
    /// <summary>
    /// Baselines for UpdateSortingOrders, captured once per renderer, so offsets are always added
    /// to the original value and never pile up frame after frame.
    /// </summary>
    private Dictionary<CubismRenderer, int> originalLocalSortingOrders = new Dictionary<CubismRenderer, int>();
    /// <summary>
    /// Alpha each renderer had when first discovered; used to undo cherry-picked alpha on removal,
    /// clear or disable.
    /// </summary>
    private Dictionary<CubismRenderer, float> originalAlphas = new Dictionary<CubismRenderer, float>();
    /// <summary>
    /// Serialized but hidden so the reference to the quad child survives scene saves and reloads
    /// instead of a new quad being made each time.
    /// </summary>
    [SerializeField, HideInInspector] private GameObject overlayObject;
    private MeshRenderer overlayRenderer;
    private Material overlayMaterial;
    /// <summary>
    /// Filled only by ApplyTopPartsMultiplyColor, when a renderer first enters the above list, and
    /// emptied for renderers that leave it.
    /// </summary>
    private Dictionary<CubismRenderer, Color> originalMultiplyColors = new Dictionary<CubismRenderer, Color>();
    private Dictionary<CubismRenderer, bool> originalOverwriteMultiplyFlags = new Dictionary<CubismRenderer, bool>();

    /// <summary>
    /// Last alpha values pushed to the model; Update compares the fields against these to decide
    /// whether to reapply.
    /// </summary>
    private float previousCherryPickedAlpha = -1f;
    private float previousOverlayAlpha = -1f;

    void Awake()
    {
        cubismRenderController = GetComponentInChildren<CubismRenderController>();
        FindOrCreateOverlay();
        if (autoDiscoverOnStart)
        {
            DiscoverAllRenderers();
        }
        // Syncing these before applying keeps the first Update from seeing a change and applying
        // the same values again.
        previousCherryPickedAlpha = cherryPickedAlpha;
        previousOverlayAlpha = overlayAlpha;
        ApplyAlphaValues();
        UpdateSortingOrders();
    }

    void OnEnable()
    {
        if (cubismRenderController == null)
        {
            cubismRenderController = GetComponentInChildren<CubismRenderController>();
        }
        FindOrCreateOverlay();
        if (overlayRenderer != null)
        {
            // Turns the quad back on after OnDisable hid it.
            overlayRenderer.enabled = true;
        }
        // OnEnable also runs right after Awake on first enable, so rediscovery is skipped when
        // Awake already filled the list.
        if (autoDiscoverOnStart && allRenderers.Count == 0)
        {
            DiscoverAllRenderers();
        }
        previousCherryPickedAlpha = cherryPickedAlpha;
        previousOverlayAlpha = overlayAlpha;
        ApplyAlphaValues();
        UpdateSortingOrders();
    }

    void OnDisable()
    {
        // Removes alpha, sort and colour changes from the model while disabled; the overlay object
        // stays in place with its renderer turned off.
        RestoreOriginalValues();
        if (overlayRenderer != null)
        {
            overlayRenderer.enabled = false;
        }
    }

    void OnDestroy()
    {
        DestroyOverlay();
    }

    void Update()
    {
        // A 0.0001 tolerance avoids reapplying for float noise from inspector or animation writes.
        if (Mathf.Abs(cherryPickedAlpha - previousCherryPickedAlpha) > 0.0001f ||
            Mathf.Abs(overlayAlpha - previousOverlayAlpha) > 0.0001f)
        {
            previousCherryPickedAlpha = cherryPickedAlpha;
            previousOverlayAlpha = overlayAlpha;
            ApplyAlphaValues();
        }
    }

    void LateUpdate()
    {
        // Runs every frame, changed or not, so sorting and above-part colours are rewritten after
        // anything else has set them during the frame.
        UpdateSortingOrders();
        ApplyTopPartsMultiplyColor();
    }

    public void DiscoverAllRenderers()
    {
        // The baseline dictionaries are not cleared here, so a renderer seen before keeps its
        // first recorded alpha and order even if it has since been offset or dimmed.
        allRenderers.Clear();
        allRenderers = GetComponentsInChildren<CubismRenderer>(includeInactive).ToList();

        foreach (CubismRenderer renderer in allRenderers)
        {
            if (renderer != null)
            {
                if (!originalAlphas.ContainsKey(renderer))
                {
                    originalAlphas[renderer] = renderer.Color.a;
                }
                if (!originalLocalSortingOrders.ContainsKey(renderer))
                {
                    originalLocalSortingOrders[renderer] = renderer.LocalSortingOrder;
                }
            }
        }
    }

    private void FindOrCreateOverlay()
    {
        if (overlayObject != null && !overlayObject)
        {
            overlayObject = null;
            overlayRenderer = null;
            overlayMaterial = null;
        }

        // An existing quad is reused only when it is active in the hierarchy and its renderer
        // carries a material; otherwise the children are searched below.
        if (overlayObject != null && overlayObject.activeInHierarchy)
        {
            overlayRenderer = overlayObject.GetComponent<MeshRenderer>();
            if (overlayRenderer != null && overlayRenderer.sharedMaterial != null)
            {
                overlayMaterial = overlayRenderer.sharedMaterial;
                SyncOverlayToCubism();
                return;
            }
        }

        // Scene may contain duplicate orphan overlays after domain reload; keep one child only.
        List<Transform> orphans = new List<Transform>();
        // Matching is by exact child name, so only direct children named like the created quad
        // count.
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform ch = transform.GetChild(i);
            if (ch.name == "CubismAlphaOverlay")
            {
                orphans.Add(ch);
            }
        }

        // Walks down to index 1, destroying every duplicate and keeping the first match.
        for (int i = orphans.Count - 1; i >= 1; i--)
        {
            if (Application.isPlaying)
            {
                Destroy(orphans[i].gameObject);
            }
            else
            {
                DestroyImmediate(orphans[i].gameObject);
            }
        }

        // The surviving duplicate is adopted only if it has a renderer and material; otherwise
        // CreateOverlay is called.
        if (orphans.Count > 0)
        {
            overlayObject = orphans[0].gameObject;
            overlayRenderer = overlayObject.GetComponent<MeshRenderer>();
            overlayMaterial = overlayRenderer != null ? overlayRenderer.sharedMaterial : null;
            if (overlayRenderer != null && overlayMaterial != null)
            {
                SyncOverlayToCubism();
                return;
            }
        }

        CreateOverlay();
    }

    private void CreateOverlay()
    {
        // Returns at once while a live quad object is already assigned.
        if (overlayObject != null && overlayObject)
        {
            return;
        }

        // The quad is parented at the component's own origin; its real position and scale come
        // from UpdateOverlayTransform.
        overlayObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
        overlayObject.name = "CubismAlphaOverlay";
        overlayObject.transform.SetParent(transform);
        overlayObject.transform.localPosition = Vector3.zero;
        overlayObject.transform.localRotation = Quaternion.identity;

        // The primitive comes with a collider, removed so the overlay takes no part in physics or
        // raycasts.
        Collider col = overlayObject.GetComponent<Collider>();
        if (col != null)
        {
            if (Application.isPlaying)
            {
                Destroy(col);
            }
            else
            {
                DestroyImmediate(col);
            }
        }

        overlayRenderer = overlayObject.GetComponent<MeshRenderer>();
        if (overlayRenderer == null)
        {
            overlayRenderer = overlayObject.AddComponent<MeshRenderer>();
        }

        // Configures the Standard shader for alpha blending by hand: source-alpha blending, no
        // depth writes, only the alpha-blend keyword on, and the transparent render queue 3000.
        overlayMaterial = new Material(Shader.Find("Standard"));
        overlayMaterial.SetFloat("_Mode", 3);
        overlayMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
        overlayMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
        overlayMaterial.SetInt("_ZWrite", 0);
        overlayMaterial.DisableKeyword("_ALPHATEST_ON");
        overlayMaterial.EnableKeyword("_ALPHABLEND_ON");
        overlayMaterial.DisableKeyword("_ALPHAPREMULTIPLY_ON");
        overlayMaterial.renderQueue = 3000;
        // Black with alpha overlayAlpha, so at 0.5 whatever lies behind the quad shows at half
        // brightness.
        overlayMaterial.color = new Color(0f, 0f, 0f, overlayAlpha);

        overlayRenderer.material = overlayMaterial;

        SyncOverlayToCubism();
        UpdateOverlayTransform();
    }

    /// <summary>
    /// Same sorting layer as the rig so painter order matches the model; order = CubismRenderController.SortingOrder + overlaySortingOrder.
    /// Without CubismRenderController, uses overlaySortingOrder alone on the overlay MeshRenderer.
    /// </summary>
    private void SyncOverlayToCubism()
    {
        if (overlayRenderer == null)
        {
            return;
        }

        if (cubismRenderController != null)
        {
            overlayRenderer.sortingLayerID = cubismRenderController.SortingLayerId;
            // Example: a controller SortingOrder of 10 with overlaySortingOrder 100 gives the quad
            // order 110, on the model's own sorting layer.
            overlayRenderer.sortingOrder = cubismRenderController.SortingOrder + overlaySortingOrder;
        }
        else
        {
            // Without a controller the sorting layer is left as is and only the order is set.
            overlayRenderer.sortingOrder = overlaySortingOrder;
        }
    }

    /// <summary>
    /// Front-to-back order sorting makes LocalSortingOrder contribute negatively; others use positive sign.
    /// </summary>
    private int GetLocalSortOffsetSign()
    {
        if (cubismRenderController != null && cubismRenderController.SortingMode == CubismSortingMode.FrontToBackOrder)
        {
            return -1;
        }
        return 1;
    }

    private void UpdateOverlayTransform()
    {
        if (overlayObject == null)
        {
            return;
        }

        // Partitions the renderers: whatever is in neither list is a lower part, the only set the
        // quad is fitted to.
        HashSet<CubismRenderer> cherryPickedSet = new HashSet<CubismRenderer>(cherryPickedObjects.Where(r => r != null));
        HashSet<CubismRenderer> aboveSet = new HashSet<CubismRenderer>(aboveCherryPickedObjects.Where(r => r != null));
        List<CubismRenderer> lowerRendererList = allRenderers.Where(r => r != null && !cherryPickedSet.Contains(r) && !aboveSet.Contains(r)).ToList();

        if (lowerRendererList.Count == 0)
        {
            // With no lower parts the quad is shrunk to 0.01 so it covers practically nothing.
            overlayObject.transform.localScale = Vector3.one * 0.01f;
            return;
        }

        Bounds bounds = new Bounds();
        bool firstBounds = true;

        foreach (CubismRenderer renderer in lowerRendererList)
        {
            if (renderer.MeshRenderer != null)
            {
                // Zero-size bounds are skipped, and the first non-empty bounds seed the box,
                // because starting from a default Bounds would drag the origin into the
                // encapsulated area.
                if (renderer.MeshRenderer.bounds.size != Vector3.zero)
                {
                    if (firstBounds)
                    {
                        bounds = renderer.MeshRenderer.bounds;
                        firstBounds = false;
                    }
                    else
                    {
                        bounds.Encapsulate(renderer.MeshRenderer.bounds);
                    }
                }
            }
        }

        if (!firstBounds)
        {
            // Position is set in world space while scale is local; the largest axis is used so the
            // square quad covers the box. Example: bounds 4 by 6 with multiplier 1.2 give scale
            // 7.2.
            overlayObject.transform.position = bounds.center;
            Vector3 size = bounds.size;
            float maxSize = Mathf.Max(size.x, size.y, size.z);
            overlayObject.transform.localScale = Vector3.one * maxSize * overlaySizeMultiplier;
        }
        else
        {
            // Fallback size when every lower part had empty bounds.
            overlayObject.transform.localScale = Vector3.one * 10f * overlaySizeMultiplier;
        }
    }

    private void DestroyOverlay()
    {
        if (overlayObject != null)
        {
            // Only destroy the overlay while it is still our child
            if (overlayObject.transform.parent == transform)
            {
                if (Application.isPlaying)
                {
                    Destroy(overlayObject);
                }
                else
                {
                    DestroyImmediate(overlayObject);
                }
            }
            // The reference is dropped even when the quad has been reparented and so was left
            // alive.
            overlayObject = null;
        }

        // Destroys whichever material the field holds, the one made in CreateOverlay or the
        // sharedMaterial taken from a reused quad.
        if (overlayMaterial != null)
        {
            if (Application.isPlaying)
            {
                Destroy(overlayMaterial);
            }
            else
            {
                DestroyImmediate(overlayMaterial);
            }
            overlayMaterial = null;
        }

        overlayRenderer = null;
    }

    /// <summary>
    /// Dims parts in Above Cherry-Pick using CubismRenderer.MultiplyColor (Unlit color path).
    /// </summary>
    private void ApplyTopPartsMultiplyColor()
    {
        float darkness = overlayAlpha * Mathf.Clamp01(aboveCherryPickedDimStrength);
        float linearMultiply = Mathf.Clamp01(1f - darkness);
        Color target = new Color(linearMultiply, linearMultiply, linearMultiply, 1f);

        // Iterates over a copy of the keys because entries are removed inside the loop; any
        // renderer no longer in the above list gets its original colour and overwrite flag back.
        foreach (CubismRenderer r in originalMultiplyColors.Keys.ToList())
        {
            if (r == null || aboveCherryPickedObjects.Contains(r))
            {
                continue;
            }
            r.MultiplyColor = originalMultiplyColors[r];
            r.LastMultiplyColor = originalMultiplyColors[r];
            if (originalOverwriteMultiplyFlags.TryGetValue(r, out bool flag))
            {
                r.OverwriteFlagForDrawableMultiplyColors = flag;
            }
            r.ApplyMultiplyColor();
            originalMultiplyColors.Remove(r);
            originalOverwriteMultiplyFlags.Remove(r);
        }

        foreach (CubismRenderer r in aboveCherryPickedObjects)
        {
            if (r == null)
            {
                continue;
            }
            // The original is captured only once, so later frames never record an already dimmed
            // colour as the baseline.
            if (!originalMultiplyColors.ContainsKey(r))
            {
                originalMultiplyColors[r] = r.MultiplyColor;
                originalOverwriteMultiplyFlags[r] = r.OverwriteFlagForDrawableMultiplyColors;
            }
            // The overwrite flag is set before the colour is written, and ApplyMultiplyColor then
            // pushes the new colour.
            r.OverwriteFlagForDrawableMultiplyColors = true;
            r.MultiplyColor = target;
            r.LastMultiplyColor = target;
            r.ApplyMultiplyColor();
        }
    }

    private void UpdateSortingOrders()
    {
        HashSet<CubismRenderer> cherryPickedSet = new HashSet<CubismRenderer>(cherryPickedObjects.Where(r => r != null));
        HashSet<CubismRenderer> aboveSet = new HashSet<CubismRenderer>(aboveCherryPickedObjects.Where(r => r != null));

        int localOffsetSign = GetLocalSortOffsetSign();

        foreach (CubismRenderer renderer in allRenderers)
        {
            if (renderer == null) continue;

            // A renderer without a recorded baseline uses its current order, so offsets on it
            // would grow each frame.
            int baseLocal = originalLocalSortingOrders.ContainsKey(renderer)
                ? originalLocalSortingOrders[renderer]
                : renderer.LocalSortingOrder;

            if (aboveSet.Contains(renderer))
            {
                renderer.LocalSortingOrder = baseLocal + localOffsetSign * aboveCherryPickedSortingOffset;
            }
            else if (cherryPickedSet.Contains(renderer))
            {
                renderer.LocalSortingOrder = baseLocal + localOffsetSign * cherryPickedSortingOffset;
            }
            else
            {
                // Renderers in neither list go back to their baseline, which also undoes offsets
                // for parts just removed from a list.
                renderer.LocalSortingOrder = baseLocal;
            }
        }

        // Re-syncs the quad each time because the controller's sorting order or layer may have
        // changed.
        SyncOverlayToCubism();
    }

    public void ApplyAlphaValues()
    {
        // Lets ApplyAlphaValues be called before Awake has built the quad, for example from
        // OnValidate.
        if (overlayObject == null || overlayRenderer == null)
        {
            FindOrCreateOverlay();
        }

        if (allRenderers.Count == 0 && autoDiscoverOnStart)
        {
            DiscoverAllRenderers();
        }

        // Clamping writes back into the fields, so values set outside 0–1 are corrected in the
        // inspector too.
        cherryPickedAlpha = Mathf.Clamp01(cherryPickedAlpha);
        overlayAlpha = Mathf.Clamp01(overlayAlpha);

        // Only cherry-picked parts get their alpha changed; lower parts stay as they are and are
        // darkened by the quad.
        foreach (CubismRenderer renderer in cherryPickedObjects)
        {
            if (renderer != null)
            {
                ApplyAlphaToRenderer(renderer, cherryPickedAlpha);
            }
        }

        if (overlayMaterial != null)
        {
            overlayMaterial.color = new Color(0f, 0f, 0f, overlayAlpha);
        }

        UpdateOverlayTransform();
        ApplyTopPartsMultiplyColor();
    }

    private void ApplyAlphaToRenderer(CubismRenderer renderer, float alpha)
    {
        if (renderer == null) return;

        // Only the alpha channel is replaced, so the renderer's tint is kept.
        Color color = renderer.Color;
        color.a = alpha;
        renderer.Color = color;
    }

    public void SetCherryPickedAlpha(float alpha)
    {
        cherryPickedAlpha = Mathf.Clamp01(alpha);
        ApplyAlphaValues();
    }

    public void SetOverlayAlpha(float alpha)
    {
        overlayAlpha = Mathf.Clamp01(alpha);
        ApplyAlphaValues();
    }

    public void AddCherryPickedObject(CubismRenderer renderer)
    {
        if (renderer != null && !cherryPickedObjects.Contains(renderer))
        {
            cherryPickedObjects.Add(renderer);
            UpdateSortingOrders();
            ApplyAlphaValues();
        }
    }

    public void RemoveCherryPickedObject(CubismRenderer renderer)
    {
        // Remove returns false for a renderer not in the list, in which case nothing is touched.
        if (cherryPickedObjects.Remove(renderer))
        {
            // Alpha is restored only if the renderer was recorded by DiscoverAllRenderers;
            // otherwise it keeps the cherry-picked alpha.
            if (renderer != null && originalAlphas.TryGetValue(renderer, out float alpha))
            {
                ApplyAlphaToRenderer(renderer, alpha);
            }
            UpdateSortingOrders();
            ApplyAlphaValues();
        }
    }

    public void ClearCherryPickedObjects()
    {
        foreach (CubismRenderer r in cherryPickedObjects)
        {
            if (r != null && originalAlphas.TryGetValue(r, out float alpha))
            {
                ApplyAlphaToRenderer(r, alpha);
            }
        }
        cherryPickedObjects.Clear();
        UpdateSortingOrders();
        ApplyAlphaValues();
    }

    public void RestoreOriginalValues()
    {
        // The dictionaries are left intact, so re-enabling applies offsets and dimming against the
        // same baselines.
        foreach (KeyValuePair<CubismRenderer, float> kvp in originalAlphas)
        {
            if (kvp.Key != null)
            {
                ApplyAlphaToRenderer(kvp.Key, kvp.Value);
            }
        }

        foreach (KeyValuePair<CubismRenderer, int> kvp in originalLocalSortingOrders)
        {
            if (kvp.Key != null)
            {
                kvp.Key.LocalSortingOrder = kvp.Value;
            }
        }

        foreach (KeyValuePair<CubismRenderer, Color> kvp in originalMultiplyColors)
        {
            if (kvp.Key != null)
            {
                kvp.Key.MultiplyColor = kvp.Value;
                kvp.Key.LastMultiplyColor = kvp.Value;
                if (originalOverwriteMultiplyFlags.TryGetValue(kvp.Key, out bool flag))
                {
                    kvp.Key.OverwriteFlagForDrawableMultiplyColors = flag;
                }
                kvp.Key.ApplyMultiplyColor();
            }
        }
    }

    void OnValidate()
    {
        if (!(Application.isPlaying || Application.isEditor))
        {
            return;
        }
        // OnValidate runs after inspector edits, so the quad, sorting and alpha are rebuilt to
        // match the changed fields.
        if (overlayObject == null || overlayRenderer == null)
        {
            FindOrCreateOverlay();
        }
        if (overlayRenderer != null)
        {
            SyncOverlayToCubism();
        }
        UpdateSortingOrders();
        ApplyAlphaValues();
    }

    /// <summary>
    /// Assignments go through the setter, so values are clamped and applied immediately rather than
    /// waiting for Update.
    /// </summary>
    public float CherryPickedAlpha
    {
        get => cherryPickedAlpha;
        set => SetCherryPickedAlpha(value);
    }

    public float OverlayAlpha
    {
        get => overlayAlpha;
        set => SetOverlayAlpha(value);
    }

    /// <summary>
    /// The live lists are returned; edits to them reach sorting and above-part colour in the next
    /// LateUpdate, but cherry-picked alpha and the quad's bounds change only on the next
    /// ApplyAlphaValues.
    /// </summary>
    public List<CubismRenderer> CherryPickedObjects => cherryPickedObjects;
    public List<CubismRenderer> AboveCherryPickedObjects => aboveCherryPickedObjects;
    public List<CubismRenderer> AllRenderers => allRenderers;
}
