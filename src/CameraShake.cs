/*
 * Shakes a camera by feeding small random or Perlin-noise X/Y offsets every frame. A one-time
 * burst decays to zero, while a continuous shake runs until stopped, with its strength and speed
 * shaped by curves over a repeating cycle. When the camera carries a CameraMovement component,
 * every offset goes through its SetShakeOffset, which adds the offset to the follow position.
 * Otherwise the offset is written to the camera's local position, relative to the position
 * captured in Start. Start must run first, because both shake coroutines exit when cameraTransform
 * is unset. Each running coroutine is kept in its own field so it can be stopped and the offset
 * cleared.
 */
using UnityEngine;
using System.Collections;

public class CameraShake : MonoBehaviour
{
    [Header("One-Time Shake Settings")]
    public float shakeDuration = 0.5f;
    public float shakeMagnitude = 0.5f;
    public float dampingSpeed = 1f;

    [Header("Continuous Shake Settings")]
    [SerializeField] private bool isContinuousShake = false;
    [SerializeField, Range(0f, 1f)] private float continuousIntensity = 0.2f;
    [SerializeField, Range(0f, 5f)] private float continuousFrequency = 1f;
    
    [Header("Advanced Continuous Settings")]
    [SerializeField] private AnimationCurve intensityOverTime = AnimationCurve.Linear(0, 1, 1, 1);
    [SerializeField] private AnimationCurve frequencyOverTime = AnimationCurve.Linear(0, 1, 1, 1);
    /// <summary>
    /// Length in seconds of one pass through intensityOverTime and frequencyOverTime; the curves
    /// are sampled with progress from 0 to 1 across this span, and then the pass starts over.
    /// </summary>
    [SerializeField] private float cycleDuration = 5f; // Time for a full intensity/frequency cycle
    
    [Header("Camera Reference")]
    [SerializeField] private Camera targetCamera;
    
    /// <summary>
    /// Baseline that offsets are added to on the direct path. It stays zero when CameraMovement
    /// handles the shake, because there the offset is already relative to its base position.
    /// </summary>
    private Vector3 initialPosition;
    private Transform cameraTransform;
    private CameraMovement cameraMovement;
    private bool isShaking = false;
    private Coroutine shakeCoroutine;
    private Coroutine continuousShakeCoroutine;
    private Coroutine intensityTransitionCoroutine;
    private Coroutine frequencyTransitionCoroutine;

    // Public properties for the continuous shake parameters
    public float ContinuousIntensity
    {
        get { return continuousIntensity; }
        // Clamped to the same 0..1 range as the inspector slider.
        set { continuousIntensity = Mathf.Clamp(value, 0f, 1f); }
    }

    public float ContinuousFrequency
    {
        get { return continuousFrequency; }
        set { continuousFrequency = Mathf.Clamp(value, 0f, 5f); }
    }

    void Start()
    {
        // Auto-find camera if not assigned
        if (targetCamera == null)
        {
            targetCamera = Camera.main;
            if (targetCamera == null)
            {
                // Falls back to any camera in the scene when none is tagged as main.
                targetCamera = FindObjectOfType<Camera>();
            }
        }
        
        if (targetCamera != null)
        {
            cameraTransform = targetCamera.transform;
            cameraMovement = targetCamera.GetComponent<CameraMovement>();
            
            // Store initial position (world space if using CameraMovement, local space otherwise)
            if (cameraMovement != null)
            {
                // When using CameraMovement, we shake relative to its base position
                // Store zero initial offset since we'll apply to basePosition
                initialPosition = Vector3.zero;
            }
            else
            {
                // Without CameraMovement, the local position at startup becomes the rest point
                // that ApplyShakeOffset and ResetCameraPosition return to.
                initialPosition = cameraTransform.localPosition;
            }
            
            if (isContinuousShake)
            {
                StartContinuousShake();
            }
        }
        else
        {
            Debug.LogError("CameraShake: No camera found to shake!");
        }
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
        // Stops every coroutine and clears the offset, so a disabled shaker does not leave the
        // camera displaced.
        StopAllShaking();
    }

    /// <summary>
    /// Sets whether the camera should be in continuous shake mode.
    /// </summary>
    public void SetContinuousShake(bool enable)
    {
        isContinuousShake = enable;
        if (enable)
        {
            StartContinuousShake();
        }
        else
        {
            StopContinuousShake();
        }
    }

    /// <summary>
    /// Updates shake parameters with smooth lerping
    /// </summary>
    public void SetShakeParameters(float intensity, float frequency, float transitionDuration = 0.5f)
    {
        // Running transitions are stopped first, so two coroutines never write the same field in
        // one frame.
        if (intensityTransitionCoroutine != null)
            StopCoroutine(intensityTransitionCoroutine);
        if (frequencyTransitionCoroutine != null)
            StopCoroutine(frequencyTransitionCoroutine);

        // The lambdas read and write the backing fields directly, so the transition values do not
        // pass through the property clamps.
        intensityTransitionCoroutine = StartCoroutine(
            TransitionParameter(() => continuousIntensity, value => continuousIntensity = value, intensity, transitionDuration)
        );
        frequencyTransitionCoroutine = StartCoroutine(
            TransitionParameter(() => continuousFrequency, value => continuousFrequency = value, frequency, transitionDuration)
        );
    }

    /// <summary>
    /// Triggers a one-time shake effect.
    /// </summary>
    public void TriggerShake()
    {
        // Restarting replaces any burst in progress, so the magnitude starts again from
        // shakeMagnitude.
        if (shakeCoroutine != null)
        {
            StopCoroutine(shakeCoroutine);
        }
        shakeCoroutine = StartCoroutine(Shake());
    }

    [System.Obsolete("This is a temporary test method")]
    void Update()
    {
        // Temporary test input
        if (Input.GetKeyDown(KeyCode.T))
        {
            TriggerShake();
        }
    }

    public void StartContinuousShake()
    {
        // The null check keeps a single continuous coroutine; a second call while one is running
        // does nothing.
        if (continuousShakeCoroutine == null)
        {
            continuousShakeCoroutine = StartCoroutine(ContinuousShake());
        }
    }

    public void StopContinuousShake()
    {
        if (continuousShakeCoroutine != null)
        {
            StopCoroutine(continuousShakeCoroutine);
            continuousShakeCoroutine = null;
            // The offset is cleared only when a continuous shake was actually running.
            ResetCameraPosition();
        }
    }

    public void StopAllShaking()
    {
        StopContinuousShake();
        if (shakeCoroutine != null)
        {
            StopCoroutine(shakeCoroutine);
            shakeCoroutine = null;
        }
        
        if (intensityTransitionCoroutine != null)
        {
            StopCoroutine(intensityTransitionCoroutine);
            intensityTransitionCoroutine = null;
        }
        
        if (frequencyTransitionCoroutine != null)
        {
            StopCoroutine(frequencyTransitionCoroutine);
            frequencyTransitionCoroutine = null;
        }
        
        ResetCameraPosition();
    }
    
    private System.Collections.IEnumerator TransitionParameter(System.Func<float> getter, System.Action<float> setter, float targetValue, float duration)
    {
        // The start value is read once, when the coroutine begins, so the lerp runs from whatever
        // the field held then. With a duration of zero or less, the loop is skipped and the target
        // is set at once. Example: going from 0.2 to 0.6 over 0.5 s, after 0.25 s t is 0.5 and the
        // value is 0.4.
        float startValue = getter();
        float elapsed = 0f;
        
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            float t = elapsed / duration;
            setter(Mathf.Lerp(startValue, targetValue, t));
            yield return null;
        }
        
        setter(targetValue);
    }

    IEnumerator Shake()
    {
        if (cameraTransform == null) yield break;

        float elapsed = 0.0f;
        float currentShakeMagnitude = shakeMagnitude;

        while (elapsed < shakeDuration)
        {
            float x = Random.Range(-1f, 1f) * currentShakeMagnitude;
            float y = Random.Range(-1f, 1f) * currentShakeMagnitude;
            
            Vector3 offset = new Vector3(x, y, 0f);
            ApplyShakeOffset(offset);

            elapsed += Time.deltaTime;
            // The magnitude falls linearly from shakeMagnitude to zero; with 0.5 and a 0.5 s
            // duration it is 0.25 after 0.25 s. Each frame's offset uses the magnitude computed at
            // the end of the previous frame.
            currentShakeMagnitude = Mathf.Lerp(shakeMagnitude, 0f, (elapsed / shakeDuration));

            yield return null;
        }

        // Removes the offset first, then clears the handle so TriggerShake and StopAllShaking see
        // no running burst.
        ResetCameraPosition();
        shakeCoroutine = null;
    }

    IEnumerator ContinuousShake()
    {
        if (cameraTransform == null)
        {
            Debug.LogError("ContinuousShake: cameraTransform is null, exiting");
            yield break;
        }

        float timeInCycle = 0f;

        while (true)
        {
            timeInCycle += Time.deltaTime;
            // Wrapping to zero keeps cycleProgress within 0..1 for curve sampling; any overshoot
            // past cycleDuration is dropped, not carried over.
            if (timeInCycle > cycleDuration)
            {
                timeInCycle = 0f;
            }

            float cycleProgress = timeInCycle / cycleDuration;
            
            // Calculate current intensity and frequency based on curves
            float currentIntensity = continuousIntensity * intensityOverTime.Evaluate(cycleProgress);
            // Both values scale the base settings by the curve sample, so the default flat curves
            // at 1 leave the settings unchanged.
            float currentFrequency = continuousFrequency * frequencyOverTime.Evaluate(cycleProgress);

            // Sample Perlin noise along separate axes for horizontal and vertical
            // Scale by frequency to control speed of shake
            float timeScale = Time.time * currentFrequency;
            
            // Horizontal (X-axis)
            float noiseX = Mathf.PerlinNoise(timeScale, 0f);
            
            // Vertical (Y-axis)
            float noiseY = Mathf.PerlinNoise(0f, timeScale);
            
            // Convert from [0,1] range to [-1,1] range for equal shake in both directions
            float shakeX = (noiseX * 2f - 1f) * currentIntensity;
            // Example: a noise value of 0.75 becomes 0.5, and times an intensity of 0.2 that gives
            // an offset of 0.1. The sample point is Time.time times frequency, so a change in
            // frequency moves the sample position itself, not only its speed.
            float shakeY = (noiseY * 2f - 1f) * currentIntensity;

            Vector3 offset = new Vector3(shakeX, shakeY, 0f);
            ApplyShakeOffset(offset);
            
            yield return null;
        }
    }

    private void ApplyShakeOffset(Vector3 offset)
    {
        // If CameraMovement is available, use it to apply shake offset
        if (cameraMovement != null)
        {
            // CameraMovement adds this offset to its stored base position, writes the camera
            // position at once, and keeps adding the offset on each of its own updates, so
            // following and shaking combine.
            cameraMovement.SetShakeOffset(offset);
        }
        else
        {
            // Fallback: if not using CameraMovement, apply directly (but this might conflict)
            if (cameraTransform != null)
            {
                Vector3 newPosition = initialPosition + offset;
                // Writes localPosition directly, so anything else moving this transform in the
                // same frame either overrides the shake or is overridden by it.
                cameraTransform.localPosition = newPosition;
            }
            else
            {
                Debug.LogError("ApplyShakeOffset: cameraTransform is null!");
            }
        }
    }

    private void ResetCameraPosition()
    {
        // Lazy lookup if cameraMovement was null in Start (e.g. execution order)
        if (cameraMovement == null)
        {
            // Covers the case where Start found no CameraMovement on the camera, by using the
            // static instance that CameraMovement registers in its Start.
            cameraMovement = CameraMovement.Instance;
        }
        if (cameraMovement != null)
        {
            // A zero offset leaves the camera at CameraMovement's base position.
            cameraMovement.SetShakeOffset(Vector3.zero);
        }
        else if (cameraTransform != null)
        {
            cameraTransform.localPosition = initialPosition;
        }
    }
}
