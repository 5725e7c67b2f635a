using UnityEngine;

/// <summary>
/// Adds subtle horizontal and vertical breathing (sinusoidal) motion to the camera.
/// Runs in LateUpdate so it overlays on top of other camera movement (e.g. bounds, player following).
/// Uses applied offset tracking so total motion stays bounded and time-driven.
/// </summary>
[DefaultExecutionOrder(100)]
public class CameraBreathing : MonoBehaviour
{
    [Header("Breathing Motion")]
    [Tooltip("Amplitude of horizontal breathing (world units).")]
    [SerializeField, Min(0f)]
    private float amplitudeX = 0.03f;

    [Tooltip("Amplitude of vertical breathing (world units).")]
    [SerializeField, Min(0f)]
    private float amplitudeY = 0.04f;

    /// <summary>
    /// Cycles per second, e.g. 0.25 gives one full sway every 4 seconds.
    /// </summary>
    [Tooltip("Breaths per second (frequency). ~0.2 = slow, ~0.5 = natural.")]
    [SerializeField, Range(0.05f, 2f)]
    private float frequency = 0.25f;

    [Tooltip("Phase offset between X and Y for a more organic feel (radians).")]
    [SerializeField, Range(-Mathf.PI, Mathf.PI)]
    private float phaseOffsetY = 0.5f;

    [Header("Optional")]
    [Tooltip("When true, breathing is applied from scene start. Toggle at runtime to enable/disable.")]
    [SerializeField]
    private bool enableBreathing = true;

    [Tooltip("Duration over which the camera eases back to neutral when stopping breathing.")]
    [SerializeField, Min(0.01f)]
    private float stopEaseDuration = 0.5f;

    /// <summary>
    /// The offset added last frame; it is subtracted before anything new is added, so offsets never
    /// pile up even when other scripts move the camera.
    /// </summary>
    private Vector3 _lastBreathingOffset;
    private bool _isEasingBack;
    private Vector3 _easeStartOffset;
    private float _easeElapsed;

    private void OnEnable()
    {
        // Assumes no offset is applied on enable; OnDisable has already removed it.
        _lastBreathingOffset = Vector3.zero;
    }

    private void LateUpdate()
    {
        if (_isEasingBack)
        {
            // Remove last breathing offset we applied
            transform.position -= _lastBreathingOffset;

            // Advance ease progress
            _easeElapsed += Time.deltaTime;
            // The ease always runs from _easeStartOffset, so removing the offset applied last
            // frame first keeps the position from drifting.
            float t = Mathf.Clamp01(_easeElapsed / stopEaseDuration);
            // Smooth ease in/out (cubic)
            t = t * t * (3f - 2f * t);

            // Lerp current offset back toward zero
            _lastBreathingOffset = Vector3.Lerp(_easeStartOffset, Vector3.zero, t);

            // Apply eased offset
            transform.position += _lastBreathingOffset;

            // When finished, snap to neutral and stop breathing
            if (t >= 1f)
            {
                _lastBreathingOffset = Vector3.zero;
                _isEasingBack = false;
                // Easing ends with breathing turned off; call SetEnabled(true) to start again.
                enableBreathing = false;
            }

            return;
        }

        if (!enableBreathing)
        {
            // Remove last applied offset when disabled
            if (_lastBreathingOffset != Vector3.zero)
            {
                transform.position -= _lastBreathingOffset;
                _lastBreathingOffset = Vector3.zero;
            }
            return;
        }

        // Remove last frame's breathing offset so we have the "true" position for this frame
        transform.position -= _lastBreathingOffset;

        // Apply new breathing offset
        float phase = Time.time * frequency * Mathf.PI * 2f;
        // Time.time drives the phase, so resuming jumps to the current phase instead of starting
        // from zero.
        float x = Mathf.Sin(phase) * amplitudeX;
        float y = Mathf.Sin(phase + phaseOffsetY) * amplitudeY;
        _lastBreathingOffset = new Vector3(x, y, 0f);

        transform.position += _lastBreathingOffset;
    }

    private void OnDisable()
    {
        if (_lastBreathingOffset != Vector3.zero)
        {
            transform.position -= _lastBreathingOffset;
            _lastBreathingOffset = Vector3.zero;
        }
    }

    /// <summary>
    /// Ease the camera back to its neutral position before stopping breathing.
    /// Use a SignalReceiver (Signal Emitter) from ChapterIntro and call this method.
    /// The ease duration is controlled by the Stop Ease Duration field.
    /// </summary>
    public void StopBreathing()
    {
        // Does nothing when breathing is already off and no ease is running.
        if (!enableBreathing && !_isEasingBack)
        {
            return;
        }

        if (_isEasingBack)
        {
            // Already easing out; let it finish
            return;
        }

        // Start easing the last applied offset back to zero
        _isEasingBack = true;
        // Starting from the offset currently applied avoids a jump at the start of the ease.
        _easeStartOffset = _lastBreathingOffset;
        _easeElapsed = 0f;
    }

    /// <summary>Toggle breathing at runtime (e.g. for cutscenes or settings).</summary>
    public void SetEnabled(bool enabled)
    {
        if (enabled)
        {
            // Resume breathing; cancel any in-progress ease-back
            _isEasingBack = false;
            // Cancelling mid-ease keeps the partly eased offset in _lastBreathingOffset; the next
            // frame removes it before applying full breathing.
            enableBreathing = true;
        }
        else
        {
            // Ease back to neutral instead of hard-stop
            StopBreathing();
        }
    }

    /// <summary>Set amplitude at runtime (e.g. to reduce motion intensity).</summary>
    public void SetAmplitude(float x, float y)
    {
        amplitudeX = Mathf.Max(0f, x);
        amplitudeY = Mathf.Max(0f, y);
    }

    /// <summary>Set breathing frequency at runtime.</summary>
    public void SetFrequency(float freq)
    {
        // Same 0.05 to 2 range as the Inspector slider.
        frequency = Mathf.Clamp(freq, 0.05f, 2f);
    }
}
