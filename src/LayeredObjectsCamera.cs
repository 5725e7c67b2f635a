/*
 * Mirrors the main camera onto one or more extra cameras. Each extra camera culls to a chosen set
 * of layers and renders into its own screen-sized render texture. Those textures appear through
 * RawImages on canvases whose CanvasGroup alpha fades them as one unit. Initialize, called from
 * Start, picks a mode: multi-pass when cameraPasses has entries, otherwise the legacy single
 * camera with its own canvas fields or displayTargets list. Both builders fill passStates, which
 * LateUpdate, the resize coroutine, the rebind step and the property setters all walk. Resolution
 * changes, focus regains and format or depth changes all go through one end-of-frame coroutine
 * guarded by isUpdatingResolution.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// AlphaCam is a separate camera that renders specific layers to a render texture,
/// allowing for independent alpha control of certain objects (like PlayerBullet, Barrier, Summon)
/// while keeping the main camera rendering normally.
/// 
/// Works with orthographic and perspective cameras.
/// </summary>
[DefaultExecutionOrder(-10000)] // 数値が小さいほど早く実行される
public class LayeredObjectsCamera : MonoBehaviour
{
    /// <summary>
    /// When left empty, Initialize falls back to Camera.main and then to any Camera it finds. Every
    /// layered camera copies its transform and projection from this one.
    /// </summary>
    [Header("Camera Settings")]
    [Tooltip("Reference to the main game camera")]
    [SerializeField] private Camera mainCamera;

    /// <summary>
    /// Names are resolved through LayerMask.NameToLayer. A name with no matching layer is skipped
    /// with a warning; it does not fail the whole mask.
    /// </summary>
    [Header("Target Layers (shared default)")]
    [Tooltip("Used when a pass has no Target Layers Override, and for legacy single-camera mode.")]
    [SerializeField] private string[] targetLayers = { "PlayerBullet", "Barrier", "Summon" };

    /// <summary>
    /// A non-empty list switches the component into multi-pass mode, read through UseMultiPass.
    /// Each entry needs a distinct camera, or initialization disables the component.
    /// </summary>
    [Header("Multi-pass (multiple AlphaCams)")]
    [Tooltip("When non-empty, each entry is one camera + its layers + its display canvases. Legacy single camera below is ignored.")]
    [SerializeField] private List<LayeredObjectsCameraPass> cameraPasses = new List<LayeredObjectsCameraPass>();

    /// <summary>
    /// Required only in legacy mode, when cameraPasses is empty.
    /// </summary>
    [Tooltip("Legacy: single layered camera when Camera Passes list is empty.")]
    [SerializeField] private Camera layeredObjectsCamera;

    /// <summary>
    /// Multiplies the Screen size for every render texture, rounded to whole pixels: at 1920x1080
    /// and 0.5 the textures are 960x540.
    /// </summary>
    [Tooltip("Render texture resolution multiplier (1.0 = same as screen)")]
    [SerializeField] private float renderTextureScale = 1f;

    /// <summary>
    /// In legacy mode with no displayTargets, these are filled in or auto-created by
    /// SetupLegacySingleDisplay. If all three are null, no display is set up.
    /// </summary>
    [Header("UI Display — Legacy (single canvas)")]
    [SerializeField] private Canvas displayCanvas;
    [SerializeField] private CanvasGroup canvasGroup;
    [SerializeField] private RawImage displayImage;

    [Header("UI Display — Multiple canvases (legacy single pass)")]
    [Tooltip("When Camera Passes is empty: same render texture on multiple canvases. Ignored when using Camera Passes.")]
    [SerializeField] private List<LayeredObjectsDisplayTarget> displayTargets = new List<LayeredObjectsDisplayTarget>();

    /// <summary>
    /// Only used when the legacy canvas is created at runtime. canvasParent wins over
    /// parentToMainCamera; with neither, the canvas stays at the scene root.
    /// </summary>
    [Header("Canvas Parent Settings (legacy auto-create only)")]
    [SerializeField] private Transform canvasParent;
    [SerializeField] private bool parentToMainCamera = false;

    /// <summary>
    /// When false, cameras render with no target texture and every display canvas is deactivated,
    /// so the CanvasGroup alpha no longer applies to those layers.
    /// </summary>
    [Header("Render Mode")]
    [SerializeField] private bool useRenderTexture = true;
    
    /// <summary>
    /// SolidColor combines with the transparent black background set in ConfigureLayeredCamera.
    /// Each texture then starts with alpha 0 wherever no target-layer object is drawn.
    /// </summary>
    [Header("Camera Clear Settings")]
    [SerializeField] private CameraClearFlags cameraClearFlags = CameraClearFlags.SolidColor;
    
    /// <summary>
    /// Changing the format or depth through its property at runtime rebuilds the textures.
    /// depthBits is passed straight to the RenderTexture constructor.
    /// </summary>
    [Header("Render Texture Settings")]
    [SerializeField] private RenderTextureFormat renderTextureFormat = RenderTextureFormat.ARGB32;
    [SerializeField] private int depthBits = 0;
    
    /// <summary>
    /// Starting value copied into every CanvasGroup during setup. The Alpha property keeps it
    /// clamped to 0..1 afterwards.
    /// </summary>
    [Header("Alpha Control")]
    [Range(0f, 1f)]
    [SerializeField] private float alpha = 0.4f;
    
    [SerializeField] private bool debugMode = false;
    
    /// <summary>
    /// Mask for the legacy camera only; multi-pass masks are computed per pass and not stored.
    /// </summary>
    private int layerMask;

    /// <summary>
    /// Set by the first instance to run Awake; later instances destroy their own GameObject.
    /// </summary>
    public static LayeredObjectsCamera Instance { get; private set; }

    /// <summary>
    /// One entry per layered camera, in the same order as cameraPasses in multi-pass mode.
    /// RefreshLayerMask relies on that index match.
    /// </summary>
    private readonly List<LayeredRenderPassState> passStates = new List<LayeredRenderPassState>();

    private bool isInitialized = false;

    /// <summary>
    /// Runtime record per camera: the texture it renders into and every RawImage that must show it,
    /// so a recreated texture can be rebound.
    /// </summary>
    private sealed class LayeredRenderPassState
    {
        public Camera Camera;
        public RenderTexture RenderTexture;
        public readonly List<RawImage> RawImages = new List<RawImage>();
    }
    /// <summary>
    /// Screen size seen at the last build or resize, compared each LateUpdate to detect changes.
    /// </summary>
    private int lastScreenWidth;
    private int lastScreenHeight;
    /// <summary>
    /// True while the delayed resize coroutine is pending. Further resize requests in that window
    /// are ignored, so coroutines do not overlap.
    /// </summary>
    private bool isUpdatingResolution = false;

    /// <summary>
    /// Any entries in cameraPasses mean multi-pass, even if an entry later fails validation.
    /// </summary>
    private bool UseMultiPass =>
        cameraPasses != null && cameraPasses.Count > 0;

    // ========================================================================
    // パブリックプロパティ
    // ========================================================================
    
    /// <summary>
    /// カメラのアルファ（透明度）を制御
    /// </summary>
    public float Alpha
    {
        // Reads the live CanvasGroup first, so a value changed directly on a canvas is reported.
        // Falls back to the field when no canvas group exists yet.
        get
        {
            if (TryGetFirstCanvasGroup(out CanvasGroup cg))
                return cg.alpha;
            return alpha;
        }
        set
        {
            // Stored clamped, so 1.5 becomes 1 and -0.2 becomes 0, then pushed to every
            // CanvasGroup reachable in the current mode.
            alpha = Mathf.Clamp01(value);
            ApplyAlphaToAllCanvasGroups(alpha);
        }
    }

    // ========================================================================
    // Unityライフサイクル
    // ========================================================================
    
    private void Awake()
    {
        // シングルトン設定
        if (Instance != null && Instance != this)
        {
            // Destroys the whole GameObject, not just this component, so other components on a
            // duplicate go with it.
            Destroy(gameObject);
            return;
        }
        Instance = this;
        // Keeps the instance and its textures alive across scene loads. The stored main camera may
        // then be destroyed, which LateUpdate re-resolves.
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        // Runs in Start rather than Awake, so Camera.main and scene objects can be found by then.
        Initialize();
    }

    private void Initialize()
    {
        // Fallback chain: the serialized reference, then Camera.main, then the first Camera
        // FindObjectOfType returns.
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
            if (mainCamera == null)
            {
                mainCamera = FindObjectOfType<Camera>();
            }
        }

        if (mainCamera == null)
        {
            Debug.LogError("[LayeredObjectsCamera] Main camera not found!");
            // Disabling the component stops LateUpdate from running, so no layered camera follows
            // the main one.
            enabled = false;
            return;
        }

        // Validation stops at the first null or repeated camera, and then nothing is built,
        // leaving passStates empty.
        if (UseMultiPass)
        {
            if (!ValidateCameraPasses())
            {
                enabled = false;
                return;
            }

            BuildMultiPass();
        }
        else
        {
            if (layeredObjectsCamera == null)
            {
                Debug.LogError("[LayeredObjectsCamera] Layered Objects Camera (AlphaCam) not assigned, or add entries to Camera Passes.");
                enabled = false;
                return;
            }

            BuildLegacySinglePass();
        }

        // The builders skip creating textures in this mode. This step also clears any
        // targetTexture already set on the cameras and hides all display canvases.
        if (!useRenderTexture)
        {
            foreach (var pass in passStates)
            {
                if (pass.Camera != null)
                    pass.Camera.targetTexture = null;
            }
            SetAllDisplayCanvasesActive(false);
        }

        // Recorded after building, so the first LateUpdate does not treat the startup size as a
        // resize.
        lastScreenWidth = Screen.width;
        lastScreenHeight = Screen.height;
        // LateUpdate and ApplyRenderMode do nothing until this is set.
        isInitialized = true;

        if (debugMode)
        {
            int n = passStates.Count;
            Debug.Log($"[LayeredObjectsCamera] Initialized. Multi-pass: {UseMultiPass}, Pass count: {n}, Alpha: {alpha}");
        }
    }

    /// <summary>
    /// Returns false on the first problem: a null entry, a null camera, or a camera already used by
    /// an earlier entry. Two passes sharing a camera would overwrite each other's cullingMask and
    /// targetTexture.
    /// </summary>
    private bool ValidateCameraPasses()
    {
        var seen = new HashSet<Camera>();
        for (int i = 0; i < cameraPasses.Count; i++)
        {
            var pass = cameraPasses[i];
            if (pass == null || pass.layeredCamera == null)
            {
                Debug.LogError($"[LayeredObjectsCamera] Camera Passes[{i}]: layered camera is null.");
                return false;
            }

            if (!seen.Add(pass.layeredCamera))
            {
                Debug.LogError($"[LayeredObjectsCamera] Camera '{pass.layeredCamera.name}' is assigned to more than one pass. Each pass needs its own Camera.");
                return false;
            }
        }

        return true;
    }

    private void BuildMultiPass()
    {
        // Destroys textures from any earlier build before the list is dropped; clearing first
        // would lose the only references to them.
        ReleaseAllPassResources();
        passStates.Clear();

        for (int index = 0; index < cameraPasses.Count; index++)
        {
            var pass = cameraPasses[index];
            // The per-pass override wins only if it has at least one name; an empty array falls
            // back to the shared targetLayers.
            string[] names = GetLayersForPassOrShared(pass);
            int mask = BuildLayerMaskFromNames(names);
            // The pass index is the depth bias, so pass 0 sits at main depth + 1, pass 1 at + 2,
            // and so on, fixing their order after the main camera.
            ConfigureLayeredCamera(pass.layeredCamera, mask, index);

            var state = new LayeredRenderPassState { Camera = pass.layeredCamera };

            if (useRenderTexture)
            {
                // Each pass gets its own texture named with its index, e.g.
                // LayeredObjectsRenderTexture_2 for the third pass.
                state.RenderTexture = CreateNewRenderTexture($"LayeredObjectsRenderTexture_{index}");
                pass.layeredCamera.targetTexture = state.RenderTexture;
            }

            passStates.Add(state);

            // Display targets are wired only in render-texture mode. In direct mode RawImages
            // stays empty, and switching to textures later calls BuildMultiPass again.
            if (useRenderTexture && pass.displayTargets != null && pass.displayTargets.Count > 0)
            {
                foreach (var target in pass.displayTargets)
                {
                    if (target == null || target.canvas == null)
                    {
                        Debug.LogWarning($"[LayeredObjectsCamera] Pass {index}: display target skipped (null canvas).");
                        continue;
                    }

                    // Fills in a missing CanvasGroup and RawImage on the target and adds the image
                    // to this pass's list.
                    SetupSingleDisplayTarget(target, state.RawImages);
                }

                // Textures are assigned after every target is set up, so reused and newly created
                // images alike show this pass's texture.
                foreach (var raw in state.RawImages)
                {
                    if (raw != null)
                        raw.texture = state.RenderTexture;
                }
            }

            if (debugMode)
            {
                Debug.Log($"[LayeredObjectsCamera] Pass {index} '{pass.layeredCamera.name}': mask={mask}, layers={string.Join(", ", names)}");
            }
        }
    }

    private void BuildLegacySinglePass()
    {
        ReleaseAllPassResources();
        passStates.Clear();

        // Legacy mode keeps its mask in the layerMask field, which RefreshLayerMask rebuilds for
        // this mode.
        BuildLayerMask();
        // Depth bias 0 places the single camera one step above the main camera.
        ConfigureLayeredCamera(layeredObjectsCamera, layerMask, 0);

        var state = new LayeredRenderPassState { Camera = layeredObjectsCamera };

        if (useRenderTexture)
        {
            state.RenderTexture = CreateNewRenderTexture("LayeredObjectsRenderTexture");
            layeredObjectsCamera.targetTexture = state.RenderTexture;
        }

        passStates.Add(state);

        // When displayTargets has entries, it replaces the single-canvas fields entirely. Here,
        // targets without a canvas are skipped without a warning.
        if (useRenderTexture && ShouldSetupUiDisplayLegacy())
        {
            if (displayTargets != null && displayTargets.Count > 0)
            {
                foreach (var target in displayTargets)
                {
                    if (target == null || target.canvas == null)
                        continue;
                    SetupSingleDisplayTarget(target, state.RawImages);
                }
            }
            else
            {
                // May create the canvas, CanvasGroup and RawImage, and stores them back into the
                // serialized fields for later builds.
                SetupLegacySingleDisplay(state.RawImages);
            }

            foreach (var raw in state.RawImages)
            {
                if (raw != null)
                    raw.texture = state.RenderTexture;
            }
        }

        if (debugMode)
        {
            Debug.Log($"[LayeredObjectsCamera] Legacy pass: mask={layerMask}");
        }
    }

    private string[] GetLayersForPassOrShared(LayeredObjectsCameraPass pass)
    {
        if (pass.targetLayersOverride != null && pass.targetLayersOverride.Length > 0)
            return pass.targetLayersOverride;
        return targetLayers;
    }

    /// <summary>
    /// Legacy UI is built if the target list has entries or any single-canvas field is set. With
    /// nothing configured, the texture is rendered but not shown by this component.
    /// </summary>
    private bool ShouldSetupUiDisplayLegacy()
    {
        if (displayTargets != null && displayTargets.Count > 0)
            return true;
        return displayCanvas != null || displayImage != null || canvasGroup != null;
    }

    /// <summary>
    /// Visits every pass's targets in multi-pass mode, or the legacy displayTargets list otherwise.
    /// The legacy single-canvas fields are never passed to the action, so callers handle them
    /// separately. Null entries reach the action, which must reject them.
    /// </summary>
    private void ForEachDisplayTarget(System.Action<LayeredObjectsDisplayTarget> action)
    {
        if (UseMultiPass)
        {
            foreach (var pass in cameraPasses)
            {
                if (pass?.displayTargets == null) continue;
                foreach (var t in pass.displayTargets)
                    action(t);
            }
            return;
        }

        if (displayTargets != null && displayTargets.Count > 0)
        {
            foreach (var t in displayTargets)
                action(t);
        }
    }

    private bool TryGetFirstCanvasGroup(out CanvasGroup cg)
    {
        // Keeps the group from the first target that yields one. The found check turns later calls
        // into no-ops, since the loop cannot be broken from inside the lambda.
        CanvasGroup found = null;
        ForEachDisplayTarget(t =>
        {
            if (found != null || t == null || t.canvas == null) return;
            found = t.canvasGroup != null ? t.canvasGroup : t.canvas.GetComponent<CanvasGroup>();
        });
        if (found != null)
        {
            cg = found;
            return true;
        }

        cg = null;
        // The legacy single-canvas fields are consulted only after the list, and only outside
        // multi-pass mode.
        if (!UseMultiPass)
        {
            if (canvasGroup != null)
            {
                cg = canvasGroup;
                return true;
            }
            if (displayCanvas != null)
            {
                cg = displayCanvas.GetComponent<CanvasGroup>();
                return cg != null;
            }
        }

        return false;
    }

    private void ApplyAlphaToAllCanvasGroups(float a)
    {
        // A target whose canvas has no CanvasGroup is skipped rather than given one.
        ForEachDisplayTarget(t =>
        {
            if (t == null || t.canvas == null) return;
            var cg = t.canvasGroup != null ? t.canvasGroup : t.canvas.GetComponent<CanvasGroup>();
            if (cg != null)
                cg.alpha = a;
        });

        // The legacy canvasGroup is set separately because ForEachDisplayTarget never visits it.
        if (!UseMultiPass && canvasGroup != null)
            canvasGroup.alpha = a;
    }

    private void SetAllDisplayCanvasesActive(bool active)
    {
        ForEachDisplayTarget(t =>
        {
            if (t != null && t.canvas != null)
                t.canvas.gameObject.SetActive(active);
        });

        // The legacy display canvas is also outside ForEachDisplayTarget, so it is toggled here,
        // only outside multi-pass.
        if (!UseMultiPass && displayCanvas != null)
            displayCanvas.gameObject.SetActive(active);
    }

    /// <summary>
    /// A null or empty layer name keeps the canvas's current sorting layer. sortingOrder is written
    /// only when applySortingOrder is true.
    /// </summary>
    private void ApplySortingToCanvas(Canvas canvas, string sortingLayerName, int sortingOrder, bool applySortingOrder)
    {
        if (canvas == null) return;

        if (!string.IsNullOrEmpty(sortingLayerName))
            canvas.sortingLayerID = SortingLayer.NameToID(sortingLayerName);

        if (applySortingOrder)
            canvas.sortingOrder = sortingOrder;
    }

    private void BuildLayerMask()
    {
        layerMask = BuildLayerMaskFromNames(targetLayers);
    }

    /// <summary>
    /// Sets one bit per resolved layer index: layers 8 and 10 give (1&lt;&lt;8)|(1&lt;&lt;10) =
    /// 1280. Unknown names are warned about and skipped. A null or empty list, or no resolved
    /// names, yields 0, which culls every layer.
    /// </summary>
    private int BuildLayerMaskFromNames(string[] layers)
    {
        if (layers == null || layers.Length == 0)
        {
            Debug.LogError("[LayeredObjectsCamera] No target layer names configured.");
            return 0;
        }

        int mask = 0;

        foreach (string layerName in layers)
        {
            int layerIndex = LayerMask.NameToLayer(layerName);
            if (layerIndex != -1)
            {
                mask |= (1 << layerIndex);
                if (debugMode)
                {
                    Debug.Log($"[LayeredObjectsCamera] Added layer '{layerName}' (index {layerIndex}) to culling mask");
                }
            }
            else
            {
                Debug.LogWarning($"[LayeredObjectsCamera] Layer '{layerName}' not found! Please create it in Project Settings > Tags and Layers.");
            }
        }

        if (mask == 0)
        {
            Debug.LogError("[LayeredObjectsCamera] No valid layers found! Camera will not render anything.");
        }

        return mask;
    }

    /// <summary>
    /// Copies position, rotation and projection from the main camera. LateUpdate keeps position,
    /// rotation and size or field of view in sync afterwards; the clip planes and the orthographic
    /// flag are copied only here.
    /// </summary>
    private void ConfigureLayeredCamera(Camera cam, int mask, int depthBias)
    {
        cam.cullingMask = mask;
        // Transparent clear colour, so with SolidColor clearing, untouched pixels keep alpha 0.
        cam.backgroundColor = new Color(0, 0, 0, 0);
        cam.clearFlags = cameraClearFlags;

        // With main depth -1, pass 0 gets depth 1 and pass 2 gets depth 3; higher depth renders
        // later.
        cam.depth = mainCamera.depth + 1f + depthBias;

        cam.transform.position = mainCamera.transform.position;
        cam.transform.rotation = mainCamera.transform.rotation;

        cam.orthographic = mainCamera.orthographic;
        cam.orthographicSize = mainCamera.orthographicSize;
        cam.fieldOfView = mainCamera.fieldOfView;
        cam.nearClipPlane = mainCamera.nearClipPlane;
        cam.farClipPlane = mainCamera.farClipPlane;
    }

    private RenderTexture CreateNewRenderTexture(string textureName)
    {
        // Size follows Screen, not the main camera's viewport rect.
        int width = Mathf.RoundToInt(Screen.width * renderTextureScale);
        int height = Mathf.RoundToInt(Screen.height * renderTextureScale);

        RenderTexture rt = new RenderTexture(width, height, depthBits, renderTextureFormat);
        rt.name = textureName;

        if (debugMode)
        {
            Debug.Log($"[LayeredObjectsCamera] Created {textureName}: {width}x{height}");
        }

        return rt;
    }

    /// <summary>
    /// Requires t.canvas to be non-null, which callers check. Writes the found or created
    /// CanvasGroup and RawImage back into the target, so later builds reuse them instead of adding
    /// new images.
    /// </summary>
    private void SetupSingleDisplayTarget(LayeredObjectsDisplayTarget t, List<RawImage> rawImageSink)
    {
        ApplySortingToCanvas(t.canvas, t.sortingLayerName, t.sortingOrder, t.applySortingOrder);

        CanvasGroup cg = t.canvasGroup;
        if (cg == null)
        {
            cg = t.canvas.GetComponent<CanvasGroup>();
            if (cg == null)
                cg = t.canvas.gameObject.AddComponent<CanvasGroup>();
            t.canvasGroup = cg;
        }
        cg.alpha = alpha;
        // Display canvases never take input or block raycasts, so UI beneath them stays clickable.
        cg.interactable = false;
        cg.blocksRaycasts = false;

        RawImage img = t.rawImage;
        if (img == null)
        {
            // Full-stretch child: anchors 0..1 with zero size delta make the image cover the whole
            // canvas rect.
            var imgGo = new GameObject("LayeredObjectsDisplayImage");
            imgGo.transform.SetParent(t.canvas.transform, false);
            RectTransform imgRect = imgGo.AddComponent<RectTransform>();
            imgRect.anchorMin = Vector2.zero;
            imgRect.anchorMax = Vector2.one;
            imgRect.sizeDelta = Vector2.zero;
            imgRect.anchoredPosition = Vector2.zero;
            img = imgGo.AddComponent<RawImage>();
            t.rawImage = img;
        }

        rawImageSink.Add(img);
    }

    /// <summary>
    /// Legacy counterpart of SetupSingleDisplayTarget, using the component's own fields instead of
    /// a target object.
    /// </summary>
    private void SetupLegacySingleDisplay(List<RawImage> rawImageSink)
    {
        if (displayCanvas == null)
        {
            GameObject canvasGo = new GameObject("LayeredObjectsDisplayCanvas");

            Transform finalCanvasParent = null;
            if (canvasParent != null)
                finalCanvasParent = canvasParent;
            else if (parentToMainCamera && mainCamera != null)
                finalCanvasParent = mainCamera.transform;

            canvasGo.transform.SetParent(finalCanvasParent);

            displayCanvas = canvasGo.AddComponent<Canvas>();
            // Overlay canvas with sorting order 1000, drawn above overlay canvases with lower
            // orders.
            displayCanvas.renderMode = RenderMode.ScreenSpaceOverlay;
            displayCanvas.sortingOrder = 1000;

            CanvasScaler scaler = canvasGo.AddComponent<CanvasScaler>();
            scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            // Reference resolution with a 0.5 width/height match; the full-stretch image covers
            // the canvas at any scale.
            scaler.referenceResolution = new Vector2(1920, 1080);
            scaler.matchWidthOrHeight = 0.5f;
        }

        if (canvasGroup == null)
        {
            canvasGroup = displayCanvas.GetComponent<CanvasGroup>();
            if (canvasGroup == null)
                canvasGroup = displayCanvas.gameObject.AddComponent<CanvasGroup>();
        }

        canvasGroup.alpha = alpha;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;

        if (displayImage == null)
        {
            GameObject imageGo = new GameObject("LayeredObjectsDisplayImage");
            imageGo.transform.SetParent(displayCanvas.transform, false);

            RectTransform rectTransform = imageGo.AddComponent<RectTransform>();
            rectTransform.anchorMin = Vector2.zero;
            rectTransform.anchorMax = Vector2.one;
            rectTransform.sizeDelta = Vector2.zero;
            rectTransform.anchoredPosition = Vector2.zero;

            displayImage = imageGo.AddComponent<RawImage>();
        }

        rawImageSink.Add(displayImage);
    }

    // ========================================================================
    // カメラ追従
    // ========================================================================
    
    private void LateUpdate()
    {
        // After a scene load, a destroyed main camera compares equal to null. It is looked up from
        // Camera.main each frame until one exists.
        if (isInitialized && mainCamera == null)
            mainCamera = Camera.main;
        if (!isInitialized || mainCamera == null || passStates.Count == 0)
            return;

        // Resize detection pauses while the coroutine is pending; the coroutine records the new
        // size itself.
        if (!isUpdatingResolution)
        {
            if (Screen.width != lastScreenWidth || Screen.height != lastScreenHeight)
            {
                if (debugMode)
                {
                    Debug.Log($"[LayeredObjectsCamera] Resolution changed to {Screen.width}x{Screen.height}");
                }

                if (useRenderTexture)
                    UpdateRenderTextureResolution();
                else
                {
                    // Without textures there is nothing to rebuild, so only the stored size is
                    // updated.
                    lastScreenWidth = Screen.width;
                    lastScreenHeight = Screen.height;
                }
            }
        }

        // Runs in LateUpdate, so this frame's movement of the main camera is already applied
        // before it is copied.
        for (int i = 0; i < passStates.Count; i++)
        {
            Camera cam = passStates[i].Camera;
            if (cam == null) continue;

            cam.transform.position = mainCamera.transform.position;
            cam.transform.rotation = mainCamera.transform.rotation;

            // Only the value matching the main camera's projection is copied each frame.
            if (mainCamera.orthographic)
                cam.orthographicSize = mainCamera.orthographicSize;
            else
                cam.fieldOfView = mainCamera.fieldOfView;
        }
    }

    /// <summary>
    /// Public entry for a resize. It is ignored before initialization, in direct mode, or while a
    /// resize is already pending.
    /// </summary>
    public void UpdateRenderTextureResolution()
    {
        if (!isInitialized || !useRenderTexture || isUpdatingResolution)
            return;

        StartCoroutine(UpdateRenderTextureResolutionDelayed());
    }

    private System.Collections.IEnumerator UpdateRenderTextureResolutionDelayed()
    {
        isUpdatingResolution = true;
        // Resumes after the frame's rendering has finished, so textures are replaced between
        // frames rather than mid-render.
        yield return new WaitForEndOfFrame();

        lastScreenWidth = Screen.width;
        lastScreenHeight = Screen.height;

        int width = Mathf.RoundToInt(Screen.width * renderTextureScale);
        int height = Mathf.RoundToInt(Screen.height * renderTextureScale);

        foreach (var pass in passStates)
        {
            // A pass without a texture gets a new one at the current size, and its images are
            // rebound to it.
            if (pass.RenderTexture == null)
            {
                if (useRenderTexture && pass.Camera != null)
                {
                    pass.RenderTexture = CreateNewRenderTexture("LayeredObjectsRT");
                    pass.Camera.targetTexture = pass.RenderTexture;

                    pass.RawImages.RemoveAll(img => img == null);
                    foreach (var img in pass.RawImages)
                    {
                        if (img != null)
                            img.texture = pass.RenderTexture;
                    }
                }
                continue;
            }

            // Rebuilds only when the size, format or depth differs. A focus regain at the same
            // size with unchanged settings keeps the existing textures.
            if (pass.RenderTexture.width != width ||
                pass.RenderTexture.height != height ||
                pass.RenderTexture.format != renderTextureFormat ||
                pass.RenderTexture.depth != depthBits)
            {
                // The replacement keeps the old name.
                string name = pass.RenderTexture.name;
                // Release frees the GPU memory and Destroy removes the object.
                // CreateNewRenderTexture then reads the current scale, format and depth.
                pass.RenderTexture.Release();
                Destroy(pass.RenderTexture);
                pass.RenderTexture = CreateNewRenderTexture(name);

                if (pass.Camera != null)
                    pass.Camera.targetTexture = pass.RenderTexture;

                // Drops images destroyed elsewhere, so the list does not collect dead references.
                pass.RawImages.RemoveAll(img => img == null);
                foreach (var img in pass.RawImages)
                {
                    if (img != null)
                        img.texture = pass.RenderTexture;
                }
            }
        }

        // A final pass over every image also rebinds passes whose texture was kept.
        RebindAllPassTextures();

        isUpdatingResolution = false;
    }

    private void RebindAllPassTextures()
    {
        foreach (var pass in passStates)
        {
            if (pass.RenderTexture == null) continue;

            pass.RawImages.RemoveAll(img => img == null);
            foreach (var img in pass.RawImages)
            {
                if (img != null)
                    img.texture = pass.RenderTexture;
            }
        }

        // In legacy mode, the display image field is bound to the single pass's texture directly
        // as well.
        if (!UseMultiPass && displayImage != null && passStates.Count > 0 && passStates[0].RenderTexture != null)
            displayImage.texture = passStates[0].RenderTexture;
    }

    /// <summary>
    /// Setting a different format triggers the delayed rebuild, which compares each texture's
    /// format with this field.
    /// </summary>
    public RenderTextureFormat RenderTextureFormat
    {
        get => renderTextureFormat;
        set
        {
            if (renderTextureFormat != value)
            {
                renderTextureFormat = value;
                if (isInitialized && useRenderTexture)
                    UpdateRenderTextureResolution();
            }
        }
    }

    public int DepthBits
    {
        get => depthBits;
        set
        {
            if (depthBits != value)
            {
                // Clamped to 0..24 before storing, so 32 is stored as 24.
                depthBits = Mathf.Clamp(value, 0, 24);
                if (isInitialized && useRenderTexture)
                    UpdateRenderTextureResolution();
            }
        }
    }

    public CameraClearFlags CameraClearFlags
    {
        get => cameraClearFlags;
        set
        {
            if (cameraClearFlags != value)
            {
                // Applied to the live cameras at once; clear flags need no texture rebuild.
                cameraClearFlags = value;
                foreach (var pass in passStates)
                {
                    if (pass.Camera != null)
                        pass.Camera.clearFlags = cameraClearFlags;
                }
                if (!UseMultiPass && layeredObjectsCamera != null)
                    layeredObjectsCamera.clearFlags = cameraClearFlags;
            }
        }
    }

    /// <summary>
    /// Rebuilds culling masks from the current layer-name arrays without touching textures or
    /// canvases. Multi-pass pairs cameraPasses with passStates by index and stops at the shorter
    /// list.
    /// </summary>
    public void RefreshLayerMask()
    {
        if (UseMultiPass)
        {
            for (int i = 0; i < cameraPasses.Count && i < passStates.Count; i++)
            {
                int m = BuildLayerMaskFromNames(GetLayersForPassOrShared(cameraPasses[i]));
                passStates[i].Camera.cullingMask = m;
            }
        }
        else
        {
            BuildLayerMask();
            if (layeredObjectsCamera != null)
                layeredObjectsCamera.cullingMask = layerMask;
        }
    }

    public bool UseRenderTexture
    {
        get => useRenderTexture;
        set
        {
            if (useRenderTexture != value)
            {
                useRenderTexture = value;
                // Before initialization only the flag is stored, and Initialize reads it later.
                ApplyRenderMode();
            }
        }
    }

    private void ApplyRenderMode()
    {
        if (!isInitialized) return;

        if (useRenderTexture)
        {
            // Switching on rebuilds every pass from scratch, destroying the old textures and
            // creating new ones.
            if (UseMultiPass)
                BuildMultiPass();
            else
                BuildLegacySinglePass();

            // Canvases were deactivated when switching off, so they are reactivated before
            // textures are rebound.
            SetAllDisplayCanvasesActive(true);
            RebindAllPassTextures();

            if (debugMode)
                Debug.Log("[LayeredObjectsCamera] Switched to Render Texture mode");
        }
        else
        {
            // Switching off only detaches textures from the cameras and keeps them allocated;
            // switching on again replaces them.
            foreach (var pass in passStates)
            {
                if (pass.Camera != null)
                    pass.Camera.targetTexture = null;
            }

            SetAllDisplayCanvasesActive(false);

            if (debugMode)
                Debug.Log("[LayeredObjectsCamera] Switched to Direct Rendering mode");
        }
    }

    /// <summary>
    /// Leaves passStates entries in place with null textures; callers clear the list themselves.
    /// </summary>
    private void ReleaseAllPassResources()
    {
        foreach (var pass in passStates)
        {
            if (pass.RenderTexture != null)
            {
                pass.RenderTexture.Release();
                Destroy(pass.RenderTexture);
                pass.RenderTexture = null;
            }
        }
    }

    private void OnDestroy()
    {
        // Also runs for a duplicate destroyed in Awake; its passStates is empty, so nothing is
        // released.
        ReleaseAllPassResources();
        passStates.Clear();
    }

    private void OnApplicationFocus(bool hasFocus)
    {
        // Regaining focus requests a resize check; the coroutine rebuilds only textures whose
        // size, format or depth differ.
        if (hasFocus)
        {
            UpdateRenderTextureResolution();
        }
    }
}
