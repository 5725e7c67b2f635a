/*
 * Overrides global fog and, optionally, ambient intensity while this component is enabled. When
 * restoring is on, OnEnable snapshots the current RenderSettings before applying the serialized
 * values. OnDisable writes that snapshot back and clears the stored flag, so each enable and
 * disable pair returns the values seen at enable time.
 */
using UnityEngine;

/// <summary>
/// Applies scene-wide atmosphere via <see cref="RenderSettings"/> when this component is enabled.
/// </summary>
public class SceneAtmosphereController : MonoBehaviour
{
    [Header("Fog")]
    [SerializeField]
    private bool fogEnabled = true;

    [SerializeField]
    private Color fogColor = new Color(0.06f, 0.07f, 0.1f, 1f);

    [SerializeField]
    private FogMode fogMode = FogMode.ExponentialSquared;

    [Tooltip("For Exponential / ExponentialSquared.")]
    [SerializeField]
    private float fogDensity = 0.015f;

    [Tooltip("For Linear fog: near clip of the fade.")]
    [SerializeField]
    private float fogStartDistance = 15f;

    [Tooltip("For Linear fog: far clip of the fade.")]
    [SerializeField]
    private float fogEndDistance = 120f;

    [Header("Ambient (optional)")]
    [SerializeField]
    private bool adjustAmbientIntensity;

    [Tooltip("Sets RenderSettings.ambientIntensity when adjust is enabled.")]
    [SerializeField]
    private float ambientIntensity = 0.35f;

    [Header("Lifecycle")]
    [Tooltip("When enabled, saves current RenderSettings on enable and restores them on disable.")]
    [SerializeField]
    private bool restorePreviousWhenDisabled = true;

    /// <summary>
    /// Set by StoreCurrent and cleared by RestoreStored. It prevents a restore when no snapshot was
    /// taken, for example if restoring was switched on after the component was enabled.
    /// </summary>
    private bool _stored;
    private bool _prevFog;
    private Color _prevFogColor;
    private FogMode _prevFogMode;
    private float _prevFogDensity;
    private float _prevFogStart;
    private float _prevFogEnd;
    private float _prevAmbientIntensity;

    private void OnEnable()
    {
        if (restorePreviousWhenDisabled)
        {
            StoreCurrent();
        }

        Apply();
    }

    private void OnDisable()
    {
        if (restorePreviousWhenDisabled && _stored)
        {
            RestoreStored();
        }
    }

    /// <summary>
    /// Writes every fog field whatever fogMode is, so both the density and the linear distances are
    /// set. Ambient intensity is only touched when its flag is on; otherwise the scene's value is
    /// left as is.
    /// </summary>
    public void Apply()
    {
        RenderSettings.fog = fogEnabled;
        RenderSettings.fogColor = fogColor;
        RenderSettings.fogMode = fogMode;
        RenderSettings.fogDensity = fogDensity;
        RenderSettings.fogStartDistance = fogStartDistance;
        RenderSettings.fogEndDistance = fogEndDistance;

        if (adjustAmbientIntensity)
        {
            RenderSettings.ambientIntensity = ambientIntensity;
        }
    }

    /// <summary>
    /// Updates exponential/exponential-squared fog density and applies immediately.
    /// </summary>
    public void SetFogDensity(float density)
    {
        // The field is always updated, so the next Apply (for example on re-enable) uses it.
        // RenderSettings changes now only while fog is on and this component is active and
        // enabled.
        fogDensity = density;
        if (fogEnabled && isActiveAndEnabled)
        {
            RenderSettings.fogDensity = density;
        }
    }

    /// <summary>
    /// Ambient intensity is saved even when adjustAmbientIntensity is off, and RestoreStored writes
    /// it back unconditionally.
    /// </summary>
    private void StoreCurrent()
    {
        _prevFog = RenderSettings.fog;
        _prevFogColor = RenderSettings.fogColor;
        _prevFogMode = RenderSettings.fogMode;
        _prevFogDensity = RenderSettings.fogDensity;
        _prevFogStart = RenderSettings.fogStartDistance;
        _prevFogEnd = RenderSettings.fogEndDistance;
        _prevAmbientIntensity = RenderSettings.ambientIntensity;
        _stored = true;
    }

    private void RestoreStored()
    {
        RenderSettings.fog = _prevFog;
        RenderSettings.fogColor = _prevFogColor;
        RenderSettings.fogMode = _prevFogMode;
        RenderSettings.fogDensity = _prevFogDensity;
        RenderSettings.fogStartDistance = _prevFogStart;
        RenderSettings.fogEndDistance = _prevFogEnd;
        RenderSettings.ambientIntensity = _prevAmbientIntensity;
        _stored = false;
    }
}
