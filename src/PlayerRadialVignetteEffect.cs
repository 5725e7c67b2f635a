/*
 * Darkens the screen toward an edge color in a ring centered on the player's viewport position,
 * using a material from a hidden vignette shader that is blitted in OnRenderImage. At runtime it
 * can also set the camera's depth and move one named layer onto a child overlay camera that
 * renders after this one, so that layer is not darkened. The overlay is built in Start and on
 * every later OnEnable, torn down in OnDisable and OnDestroy, and kept in step with the main
 * camera in LateUpdate.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class PlayerRadialVignetteEffect : MonoBehaviour
{
    private static readonly int CenterUVId = Shader.PropertyToID("_CenterUV");
    private static readonly int InnerRadiusId = Shader.PropertyToID("_InnerRadius");
    private static readonly int OuterRadiusId = Shader.PropertyToID("_OuterRadius");
    private static readonly int EdgeColorId = Shader.PropertyToID("_EdgeColor");
    private static readonly int StrengthId = Shader.PropertyToID("_Strength");

    [SerializeField]
    private Transform player;

    [Tooltip("Fully clear inside this radius (viewport units, aspect-corrected distance from center).")]
    [SerializeField]
    private float innerRadius = 0.12f;

    [Tooltip("Fully at edge color past this radius (must be >= inner).")]
    [SerializeField]
    private float outerRadius = 0.45f;

    [SerializeField]
    private Color edgeColor = Color.black;

    [Range(0f, 1f)]
    [SerializeField]
    private float strength = 1f;

    [Tooltip("When the player is behind the camera, skip the effect (no darkening).")]
    [SerializeField]
    private bool disableWhenPlayerBehindCamera = true;

    [Header("Render Priority")]
    [Tooltip("Applied at runtime only. Post-process effects don't support Sprite Sorting Layer directly.")]
    [SerializeField]
    private bool enforceCameraDepthAtRuntime;

    [SerializeField]
    private float cameraDepthPriority = -1f;

    [SerializeField]
    private Shader vignetteShader;

    [Header("Live2D Overlay (Runtime Only)")]
    [Tooltip("Render this Unity layer on a separate camera after this post-effect, so it is not darkened.")]
    [SerializeField]
    private bool useOverlayCameraForLive2D;

    [SerializeField]
    private string live2DLayerName = "Live2D";

    [SerializeField]
    private float live2DOverlayDepthOffset = 0.1f;

    private Material _material;
    private Camera _camera;
    private Camera _overlayCamera;
    private int _originalMainCullingMask;
    /// <summary>
    /// Set only while the main camera's culling mask holds a change, so cleanup restores the mask
    /// exactly once.
    /// </summary>
    private bool _storedMainCullingMask;
    private bool _runtimeConfigured;
    /// <summary>
    /// OnEnable runs before Start on the first enable, so that time camera setup waits for Start;
    /// after that, each re-enable does the setup from OnEnable.
    /// </summary>
    private bool _hasStarted;

    private void OnEnable()
    {
        _camera = GetComponent<Camera>();

        if (vignetteShader == null)
        {
            vignetteShader = Shader.Find("Hidden/PlayerRadialVignette");
        }

        if (vignetteShader != null && _material == null)
        {
            _material = new Material(vignetteShader);
        }

        if (_hasStarted)
        {
            ConfigureRuntimeCameras();
        }
    }

    private void Start()
    {
        _hasStarted = true;
        ConfigureRuntimeCameras();
    }

    private void ConfigureRuntimeCameras()
    {
        // Runs once per enable; OnDisable clears the flag, so re-enabling rebuilds the overlay
        // camera.
        if (_runtimeConfigured || _camera == null)
        {
            return;
        }

        if (enforceCameraDepthAtRuntime)
        {
            _camera.depth = cameraDepthPriority;
        }

        if (useOverlayCameraForLive2D)
        {
            int live2DLayer = LayerMask.NameToLayer(live2DLayerName);
            if (live2DLayer >= 0)
            {
                _originalMainCullingMask = _camera.cullingMask;
                _storedMainCullingMask = true;
                // Clears the layer's bit in the main camera's mask: for layer 8 this is mask &=
                // ~256, so only the overlay camera draws that layer.
                _camera.cullingMask &= ~(1 << live2DLayer);

                var overlayGo = new GameObject("PlayerRadialVignette_Live2DOverlayCamera");
                // These hide flags keep the generated camera out of saved scenes and builds.
                overlayGo.hideFlags = HideFlags.DontSaveInEditor | HideFlags.DontSaveInBuild;
                overlayGo.transform.SetParent(_camera.transform, false);

                _overlayCamera = overlayGo.AddComponent<Camera>();
                _overlayCamera.CopyFrom(_camera);
                // With an offset of 0.1 and a main depth of -1, the overlay gets depth -0.9, so it
                // renders after the main camera and its post-effect.
                _overlayCamera.depth = _camera.depth + live2DOverlayDepthOffset;
                // Clearing only depth keeps the already vignetted color image underneath.
                _overlayCamera.clearFlags = CameraClearFlags.Depth;
                _overlayCamera.cullingMask = 1 << live2DLayer;
                _overlayCamera.targetTexture = null;
            }
            else
            {
                Debug.LogWarning($"[PlayerRadialVignetteEffect] Layer '{live2DLayerName}' not found. Overlay camera disabled.");
            }
        }

        _runtimeConfigured = true;
    }

    private void LateUpdate()
    {
        if (_overlayCamera == null || _camera == null)
        {
            return;
        }

        // CopyFrom only copies settings at the moment it is called, so pose and projection are
        // copied every frame to keep the overlay lined up.
        _overlayCamera.transform.SetPositionAndRotation(_camera.transform.position, _camera.transform.rotation);
        _overlayCamera.orthographic = _camera.orthographic;
        _overlayCamera.orthographicSize = _camera.orthographicSize;
        _overlayCamera.fieldOfView = _camera.fieldOfView;
        _overlayCamera.nearClipPlane = _camera.nearClipPlane;
        _overlayCamera.farClipPlane = _camera.farClipPlane;
    }

    private void OnDisable()
    {
        CleanupRuntimeCameras();
        _runtimeConfigured = false;
    }

    private void CleanupRuntimeCameras()
    {
        if (_overlayCamera != null)
        {
            if (Application.isPlaying)
            {
                Destroy(_overlayCamera.gameObject);
            }
            else
            {
                DestroyImmediate(_overlayCamera.gameObject);
            }
            _overlayCamera = null;
        }

        if (_storedMainCullingMask && _camera != null)
        {
            // Puts back the mask saved before the layer bit was cleared.
            _camera.cullingMask = _originalMainCullingMask;
            _storedMainCullingMask = false;
        }
    }

    private void OnDestroy()
    {
        CleanupRuntimeCameras();

        if (_material != null)
        {
            if (Application.isPlaying)
            {
                Destroy(_material);
            }
            else
            {
                DestroyImmediate(_material);
            }
        }
    }

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (_material == null || vignetteShader == null || !vignetteShader.isSupported)
        {
            Graphics.Blit(source, destination);
            return;
        }

        // Without a player, the ring sits at screen center (0.5, 0.5) with z set to 1.
        Vector3 viewport = player != null ? _camera.WorldToViewportPoint(player.position) : new Vector3(0.5f, 0.5f, 1f);

        // A viewport z of zero or less means the player is at or behind the camera plane, so the
        // image is copied unchanged.
        if (player != null && disableWhenPlayerBehindCamera && viewport.z <= 0f)
        {
            Graphics.Blit(source, destination);
            return;
        }

        float inner = Mathf.Max(0f, innerRadius);
        // Clamps the radii: an inner of -0.2 becomes 0, and an outer of 0.05 with an inner of 0.12
        // becomes 0.121, so outer always stays larger than inner.
        float outer = Mathf.Max(outerRadius, inner + 0.001f);

        _material.SetVector(CenterUVId, new Vector4(viewport.x, viewport.y, 0f, 0f));
        _material.SetFloat(InnerRadiusId, inner);
        _material.SetFloat(OuterRadiusId, outer);
        _material.SetColor(EdgeColorId, edgeColor);
        _material.SetFloat(StrengthId, strength);

        Graphics.Blit(source, destination, _material);
    }
}
