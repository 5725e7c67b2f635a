/*
 * Applies a full-screen heat-haze post effect whose strength grows with distance from the player
 * on screen, and optionally with scene depth. Each frame, OnRenderImage projects the player into
 * viewport space, sanitizes the inspector ranges, pushes them with the player centre into a
 * material built from the heat shader, and blits through it. Without a player, material or
 * supported shader it copies the frame unchanged. A separate chromatic ramp, started by
 * StartRampToPreset or StartRampToZero and advanced in Update, moves a 0-to-1 factor that
 * OnRenderImage maps between a small floor and the inspector chromatic value. OnEnable must run
 * first, since it sets up the camera, depth mode and material.
 */
using UnityEngine;

/// <summary>
/// Screen-space heat-haze near a world-space object, driven by the object's viewport position.
/// Attach to a Camera with a shader that samples _CameraDepthTexture (see DistantHeatDistortion.shader).
/// Optional chromatic ramp: set Start With Zero Strength to begin at the ramp minimum, then use StartRampToPreset / StartRampToZero.
/// </summary>
[RequireComponent(typeof(Camera))]
public class DistantHeatDistortionEffect : MonoBehaviour
{
    [Header("Refs")]
    [SerializeField] private Transform player;
    [SerializeField] private Shader heatShader;

    [Header("Radial (player)")]
    [Tooltip("Viewport units, aspect-corrected: no distortion inside this radius from the player.")]
    [SerializeField] private float innerRadius = 0.12f;
    [Tooltip("Viewport units: full radial ramp past this radius (must be >= inner).")]
    [SerializeField] private float outerRadius = 0.45f;

    [Header("Depth (optional)")]
    [Range(0f, 1f)]
    [Tooltip("0 = radial only (like vignette). 1 = also multiply by distance-from-camera ramp.")]
    [SerializeField] private float depthInfluence = 0f;
    [Tooltip("Eye-space distance (world units): depth ramp starts here when depth influence > 0.")]
    [SerializeField] private float nearDepth = 8f;
    [Tooltip("Eye-space distance: full depth ramp when depth influence > 0.")]
    [SerializeField] private float farDepth = 45f;

    [Header("Distortion")]
    [Tooltip("Max UV offset when mask is 1 (0.002–0.02 typical).")]
    [SerializeField] private float distortionStrength = 0.006f;
    [Tooltip("Screen-space noise frequency (used for sky / fallback when world blend is low).")]
    [SerializeField] private float noiseScale = 48f;
    [Tooltip("Multiplies world X/Y (or X/Z) before sin — try 0.05–3. Requires valid depth (not sky). Orthographic cameras need this path for world noise to work.")]
    [SerializeField] private float worldNoiseScale = 0.25f;
    [Range(0f, 1f)]
    [Tooltip("1 = noise follows world position (recommended when scrolling). 0 = original screen-space noise.")]
    [SerializeField] private float worldNoiseBlend = 1f;
    [Tooltip("Use XZ for noise (3D ground plane). Off = XY (2D / side-view on XY).")]
    [SerializeField] private bool useXZPlane = false;
    [Tooltip("Animation speed of the shimmer.")]
    [SerializeField] private float timeScale = 1f;
    [Range(0f, 1f)]
    [Tooltip("Blends in separate RGB samples for a slight heat shimmer (0 = off).")]
    [SerializeField] private float chromatic = 0.35f;

    [Header("Chromatic ramp")]
    [Tooltip("If true, chromatic starts at the ramp minimum until you call StartRampToPreset.")]
    [SerializeField] private bool startWithZeroStrength = false;

    [Tooltip("When the player is behind the camera, skip the effect.")]
    [SerializeField] private bool disableWhenPlayerBehindCamera = true;

    /// <summary>
    /// Floor for the effective chromatic value, so a ramp to zero leaves 0.01 instead of turning
    /// the shimmer fully off.
    /// </summary>
    private const float ChromaticRampMin = 0.01f;

    private Material _material;
    private Camera _camera;
    /// <summary>
    /// Ramp position, from 0 (ChromaticRampMin) to 1 (the inspector chromatic value). It is the
    /// only output Update changes.
    /// </summary>
    private float _chromaticRampT = 1f;
    private RampState _rampState;
    private float _rampDuration;
    private float _rampElapsed;
    /// <summary>
    /// Captured when a ramp begins, so a new ramp continues from wherever an interrupted one
    /// stopped instead of jumping.
    /// </summary>
    private float _rampFromChromaticT;

    private enum RampState
    {
        None,
        ToPreset,
        ToZero
    }

    /// <summary>
    /// Property ids are hashed once per type and shared by every instance, which avoids string
    /// lookups on each SetFloat.
    /// </summary>
    private static readonly int CenterUVId = Shader.PropertyToID("_CenterUV");
    private static readonly int InnerRadiusId = Shader.PropertyToID("_InnerRadius");
    private static readonly int OuterRadiusId = Shader.PropertyToID("_OuterRadius");
    private static readonly int NearDepthId = Shader.PropertyToID("_NearDepth");
    private static readonly int FarDepthId = Shader.PropertyToID("_FarDepth");
    private static readonly int DepthInfluenceId = Shader.PropertyToID("_DepthInfluence");
    private static readonly int DistortionId = Shader.PropertyToID("_Distortion");
    private static readonly int NoiseScaleId = Shader.PropertyToID("_NoiseScale");
    private static readonly int WorldNoiseScaleId = Shader.PropertyToID("_WorldNoiseScale");
    private static readonly int WorldNoiseBlendId = Shader.PropertyToID("_WorldNoiseBlend");
    private static readonly int UseXZPlaneId = Shader.PropertyToID("_UseXZPlane");
    private static readonly int ReversedZId = Shader.PropertyToID("_ReversedZ");
    private static readonly int OrthographicId = Shader.PropertyToID("_Orthographic");
    private static readonly int OrthoExtentsId = Shader.PropertyToID("_OrthoExtents");
    private static readonly int TimeScaleId = Shader.PropertyToID("_TimeScale");
    private static readonly int ChromaticId = Shader.PropertyToID("_Chromatic");

    private void OnEnable()
    {
        _camera = GetComponent<Camera>();
        // OR-ing in the flag makes the camera render the depth texture the shader samples, while
        // keeping any modes other components already requested.
        _camera.depthTextureMode |= DepthTextureMode.Depth;

        if (heatShader == null)
        {
            heatShader = Shader.Find("Hidden/DistantHeatDistortion");
        }

        // The material is created only when missing, so disabling and re-enabling the component
        // reuses the same instance. It is released only in OnDestroy.
        if (heatShader != null && _material == null)
        {
            _material = new Material(heatShader);
        }

        // Re-enabling resets the ramp factor and drops any ramp that was in progress.
        _chromaticRampT = startWithZeroStrength ? 0f : 1f;
        _rampState = RampState.None;
    }

    private void Update()
    {
        if (_rampState == RampState.None)
        {
            return;
        }

        // A zero or negative duration snaps straight to the target on the next frame instead of
        // dividing by zero.
        if (_rampDuration <= 0f)
        {
            _chromaticRampT = _rampState == RampState.ToPreset ? 1f : 0f;
            _rampState = RampState.None;
            return;
        }

        _rampElapsed += Time.deltaTime;
        // For example, a 2-second ramp to preset that starts from 0 gives u = 0.25 after 0.5
        // seconds, so the factor is 0.25. Reaching u = 1 ends the ramp.
        float u = Mathf.Clamp01(_rampElapsed / _rampDuration);
        if (_rampState == RampState.ToPreset)
        {
            _chromaticRampT = Mathf.Lerp(_rampFromChromaticT, 1f, u);
            if (u >= 1f)
            {
                _rampState = RampState.None;
            }
        }
        else if (_rampState == RampState.ToZero)
        {
            _chromaticRampT = Mathf.Lerp(_rampFromChromaticT, 0f, u);
            if (u >= 1f)
            {
                _rampState = RampState.None;
            }
        }
    }

    /// <summary>Smoothly ramp chromatic strength to the inspector's preset value over seconds.</summary>
    public void StartRampToPreset(float durationSeconds)
    {
        _rampFromChromaticT = _chromaticRampT;
        _rampDuration = durationSeconds;
        _rampElapsed = 0f;
        _rampState = RampState.ToPreset;
    }

    /// <summary>Smoothly ramp chromatic strength toward the ramp minimum (subtle shimmer off).</summary>
    public void StartRampToZero(float durationSeconds)
    {
        _rampFromChromaticT = _chromaticRampT;
        _rampDuration = durationSeconds;
        _rampElapsed = 0f;
        _rampState = RampState.ToZero;
    }

    private void OnDestroy()
    {
        if (_material != null)
        {
            // Destroy is deferred and only allowed while playing. In edit mode the material has to
            // be freed with DestroyImmediate.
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
        // Any missing piece falls back to a plain copy, so the camera still outputs the scene
        // image.
        if (player == null || _material == null || heatShader == null || !heatShader.isSupported)
        {
            Graphics.Blit(source, destination);
            return;
        }

        Vector3 view = _camera.WorldToViewportPoint(player.position);
        // Viewport z is the distance along the camera's forward axis. Zero or below means the
        // player is at or behind the camera, and its viewport x and y don't mark a point on
        // screen.
        if (disableWhenPlayerBehindCamera && view.z <= 0f)
        {
            Graphics.Blit(source, destination);
            return;
        }

        float innerR = Mathf.Max(0f, innerRadius);
        // Outer is kept at least 0.001 above inner so the ramp band never collapses; for example,
        // inner 0.5 with outer 0.3 becomes outer 0.501. Depth gets the same treatment with a
        // 0.5-unit gap.
        float outerR = Mathf.Max(outerRadius, innerR + 0.001f);
        float nearD = Mathf.Max(0f, nearDepth);
        float farD = Mathf.Max(farDepth, nearD + 0.5f);

        _material.SetVector(CenterUVId, new Vector4(view.x, view.y, 0f, 0f));
        _material.SetFloat(InnerRadiusId, innerR);
        _material.SetFloat(OuterRadiusId, outerR);
        _material.SetFloat(NearDepthId, nearD);
        _material.SetFloat(FarDepthId, farD);

        // Maps the ramp factor onto the chromatic range. With chromatic 0.35 and factor 0.5 this
        // gives 0.01 + 0.5 × 0.34 = 0.18.
        float chromaticEffective = Mathf.Lerp(ChromaticRampMin, chromatic, _chromaticRampT);

        _material.SetFloat(DepthInfluenceId, depthInfluence);
        _material.SetFloat(DistortionId, distortionStrength);
        _material.SetFloat(NoiseScaleId, noiseScale);
        // A floor of 0.0001 keeps the world noise scale positive even when the inspector value is
        // zero or negative.
        _material.SetFloat(WorldNoiseScaleId, Mathf.Max(0.0001f, worldNoiseScale));
        _material.SetFloat(WorldNoiseBlendId, worldNoiseBlend);
        _material.SetFloat(UseXZPlaneId, useXZPlane ? 1f : 0f);
        // Depth values run in the opposite direction on reversed-Z platforms, so the shader is
        // told which convention to use.
        _material.SetFloat(ReversedZId, SystemInfo.usesReversedZBuffer ? 1f : 0f);

        bool isOrtho = _camera.orthographic;
        _material.SetFloat(OrthographicId, isOrtho ? 1f : 0f);
        if (isOrtho)
        {
            float halfH = _camera.orthographicSize;
            // Half extents of the orthographic view in world units; for example, size 5 at aspect
            // 16:9 gives 8.89 by 5. Perspective cameras get zero here.
            float halfW = halfH * _camera.aspect;
            _material.SetVector(OrthoExtentsId, new Vector4(halfW, halfH, 0f, 0f));
        }
        else
        {
            _material.SetVector(OrthoExtentsId, Vector4.zero);
        }

        _material.SetFloat(TimeScaleId, timeScale);
        _material.SetFloat(ChromaticId, chromaticEffective);

        Graphics.Blit(source, destination, _material);
    }
}
