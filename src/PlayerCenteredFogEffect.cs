/*
 * Each frame, passes the player's position, fog color, distance range and strength to a material
 * built from a hidden fog shader, then blits the camera image through it. It asks the camera for a
 * depth texture. While enabled in play mode, it switches off the scene's built-in fog and restores
 * the earlier setting when disabled.
 */
using UnityEngine;

/// <summary>
/// Fullscreen distance fog centered on the player's world position.
/// </summary>
[RequireComponent(typeof(Camera))]
public class PlayerCenteredFogEffect : MonoBehaviour
{
    /// <summary>
    /// Property IDs are looked up once and reused every frame instead of passing names.
    /// </summary>
    private static readonly int PlayerWorldPosId = Shader.PropertyToID("_PlayerWorldPos");
    private static readonly int FogColorId = Shader.PropertyToID("_FogColor");
    private static readonly int FogStartId = Shader.PropertyToID("_FogStart");
    private static readonly int FogEndId = Shader.PropertyToID("_FogEnd");
    private static readonly int FogStrengthId = Shader.PropertyToID("_FogStrength");
    private static readonly int ReversedZId = Shader.PropertyToID("_ReversedZ");

    [SerializeField]
    private Transform player;

    [SerializeField]
    private Color fogColor = new Color(0.04f, 0.045f, 0.06f, 1f);

    [Tooltip("World units from player where fog begins to increase.")]
    [SerializeField]
    private float fogStartDistance = 8f;

    [Tooltip("World units from player where fog reaches full strength (before _FogStrength).")]
    [SerializeField]
    private float fogEndDistance = 45f;

    [Range(0f, 1f)]
    [SerializeField]
    private float fogStrength = 0.85f;

    [SerializeField]
    private Shader fogShader;

    [SerializeField]
    private bool disableBuiltInFogWhileEnabled = true;

    private Material _material;
    private Camera _camera;
    private bool _storedFog;
    /// <summary>
    /// True only between a play-mode OnEnable that saved RenderSettings.fog and the next OnDisable,
    /// so OnDisable never writes back a value it never read.
    /// </summary>
    private bool _capturedBuiltInFog;

    private void OnEnable()
    {
        _camera = GetComponent<Camera>();
        // The OR keeps any depth modes that other code has already requested.
        _camera.depthTextureMode |= DepthTextureMode.Depth;

        if (fogShader == null)
        {
            fogShader = Shader.Find("Hidden/PlayerCenteredFog");
        }

        if (fogShader != null && _material == null)
        {
            _material = new Material(fogShader);
        }

        if (disableBuiltInFogWhileEnabled && Application.isPlaying)
        {
            _storedFog = RenderSettings.fog;
            _capturedBuiltInFog = true;
            RenderSettings.fog = false;
        }
    }

    private void OnDisable()
    {
        if (disableBuiltInFogWhileEnabled && _capturedBuiltInFog)
        {
            RenderSettings.fog = _storedFog;
            _capturedBuiltInFog = false;
        }
    }

    private void OnDestroy()
    {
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
        // If any piece is missing, the image is copied unchanged so that it still reaches the
        // destination.
        if (player == null || _material == null || fogShader == null || !fogShader.isSupported)
        {
            Graphics.Blit(source, destination);
            return;
        }

        _material.SetVector(PlayerWorldPosId, player.position);
        _material.SetColor(FogColorId, fogColor);

        float start = fogStartDistance;
        // Keeps the range at least 0.01 wide: start 50 and end 45 give end 50.01, so the shader
        // never receives an empty or inverted range.
        float end = Mathf.Max(fogEndDistance, start + 0.01f);
        _material.SetFloat(FogStartId, start);
        _material.SetFloat(FogEndId, end);
        _material.SetFloat(FogStrengthId, fogStrength);
        // Tells the shader whether the platform stores depth reversed, so it can read the depth
        // texture correctly either way.
        _material.SetFloat(ReversedZId, SystemInfo.usesReversedZBuffer ? 1f : 0f);

        Graphics.Blit(source, destination, _material);
    }
}
