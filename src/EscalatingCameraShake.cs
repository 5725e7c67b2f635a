using System.Collections;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Camera shake that escalates from a start intensity to a maximum over time.
/// Uses Perlin noise for smooth motion. Can start, stop, or be triggered from other scripts/events.
/// Supports snapping the camera to a designated world center position when the shake starts.
/// Works with CameraMovement (our game's camera). Add CameraMovement to the camera if you want player-follow;
/// this script will use it so only the offset is shaken while movement still works.
/// </summary>
public class EscalatingCameraShake : MonoBehaviour
{
    [Header("Shake Center")]
    [Tooltip("If true, when shake starts the camera snaps to Shake Center Position and shakes around it.")]
    [SerializeField] private bool useShakeCenterPosition;
    [Tooltip("World position to use as the center of the shake when Use Shake Center Position is true.")]
    [SerializeField] private Vector3 shakeCenterPosition = Vector3.zero;

    [Header("Camera")]
    [SerializeField] private Camera targetCamera;

    [Header("Intensity")]
    [Tooltip("Shake intensity at the start.")]
    [SerializeField] private float startIntensity = 0.1f;
    [Tooltip("Maximum shake intensity (clamped).")]
    [SerializeField] private float maxIntensity = 1f;
    [Tooltip("How fast intensity increases per second.")]
    [SerializeField] private float intensityIncreasePerSecond = 0.2f;

    [Header("Noise")]
    [Tooltip("Scale of Perlin noise for smoother shake (higher = faster variation).")]
    [SerializeField] private float noiseFrequency = 8f;

    [Header("Shake Motion")]
    [Tooltip("How fast the camera moves during the shake (e.g. \"1\", \"2\", \"0.5\"). Not affected by intensity time. Parsed as float; invalid values use 1.")]
    [SerializeField] private string shakeSpeed = "1";
    /// <summary>
    /// Holds the parsed Shake Speed; refreshed only when StartShake runs, so edits to Shake Speed
    /// during a shake take effect on the next start.
    /// </summary>
    private float cachedShakeSpeedMultiplier = 1f;

    private Transform cameraTransform;
    private CameraMovement cameraMovement;
    /// <summary>
    /// With CameraMovement this stays zero and is unused; otherwise it is the resting position the
    /// offset is added to and restored on stop.
    /// </summary>
    private Vector3 initialPosition;
    /// <summary>
    /// Latched at start so a shake started in world-center mode restores in world space even if Use
    /// Shake Center Position changes mid-shake.
    /// </summary>
    private bool shakeUsesWorldCenter;
    private Coroutine shakeCoroutine;
    private bool isShaking;

    public float StartIntensity { get => startIntensity; set => startIntensity = Mathf.Max(0f, value); }
    public float MaxIntensity { get => maxIntensity; set => maxIntensity = Mathf.Max(0f, value); }
    public float IntensityIncreasePerSecond { get => intensityIncreasePerSecond; set => intensityIncreasePerSecond = Mathf.Max(0f, value); }
    public bool IsShaking => isShaking;
    /// <summary>
    /// Null becomes "1"; other text is kept as is and only checked when a shake starts.
    /// </summary>
    public string ShakeSpeed { get => shakeSpeed; set => shakeSpeed = value ?? "1"; }
    public bool UseShakeCenterPosition { get => useShakeCenterPosition; set => useShakeCenterPosition = value; }
    public Vector3 ShakeCenterPosition { get => shakeCenterPosition; set => shakeCenterPosition = value; }

    private void Start()
    {
        CacheCameraAndMovement();
    }

    private void OnDisable()
    {
        StopShake();
    }

    private void CacheCameraAndMovement()
    {
        // Falls back to Camera.main, then to any camera in the scene, only when no camera was
        // assigned.
        if (targetCamera == null)
        {
            targetCamera = Camera.main;
            if (targetCamera == null)
                targetCamera = FindObjectOfType<Camera>();
        }

        if (targetCamera == null)
        {
            Debug.LogError("EscalatingCameraShake: No camera found.");
            return;
        }

        cameraTransform = targetCamera.transform;
        cameraMovement = targetCamera.GetComponent<CameraMovement>();
        // With CameraMovement, shake is applied as an offset (so follow still works). Otherwise use transform.
        initialPosition = cameraMovement != null ? Vector3.zero : cameraTransform.localPosition;
    }

    /// <summary>
    /// Starts the escalating shake. Call from button, event, or another script.
    /// If Use Shake Center Position is true, camera snaps to shakeCenterPosition then shakes around it.
    /// </summary>
    public void StartShake()
    {
        // Start may not have run yet when another script calls StartShake on the same frame, so
        // caching is retried here.
        if (cameraTransform == null)
        {
            CacheCameraAndMovement();
        }

        if (cameraTransform == null)
            return;

        // Stops a running shake without resetting, so a restart continues from the current camera
        // state rather than snapping back first.
        if (shakeCoroutine != null)
        {
            StopCoroutine(shakeCoroutine);
        }

        ParseShakeSpeed();

        if (useShakeCenterPosition)
        {
            SnapToShakeCenterIfRequested();
        }
        else if (cameraMovement == null)
        {
            // Recaptures the resting position at each start so any movement between shakes is
            // kept.
            initialPosition = cameraTransform.localPosition;
        }
        shakeUsesWorldCenter = useShakeCenterPosition;
        isShaking = true;
        shakeCoroutine = StartCoroutine(EscalatingShakeRoutine());
    }

    /// <summary>
    /// Parses shakeSpeed string to float (culture-invariant, e.g. "1" or "2"). Invalid or "1" becomes 1.
    /// </summary>
    private void ParseShakeSpeed()
    {
        cachedShakeSpeedMultiplier = 1f;
        if (string.IsNullOrEmpty(shakeSpeed))
            return;
        if (float.TryParse(shakeSpeed.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed))
        {
            // Clamped to at least 0.001 so zero or negative text can never freeze or reverse the
            // noise motion; e.g. "-2" becomes 0.001 and "abc" stays 1.
            cachedShakeSpeedMultiplier = Mathf.Max(0.001f, parsed);
        }
    }

    /// <summary>
    /// Snaps the camera (or its tracking anchor) to shakeCenterPosition so the shake is centered there.
    /// </summary>
    private void SnapToShakeCenterIfRequested()
    {
        if (!useShakeCenterPosition)
            return;

        if (cameraMovement != null)
        {
            // The snap sets the camera transform but the follow script may move it again; only the
            // offset is handed to CameraMovement afterwards.
            cameraTransform.position = shakeCenterPosition;
        }
        else
        {
            initialPosition = shakeCenterPosition;
            cameraTransform.position = shakeCenterPosition;
        }
    }

    /// <summary>
    /// Stops the shake and restores the camera to its initial position.
    /// </summary>
    public void StopShake()
    {
        isShaking = false;
        if (shakeCoroutine != null)
        {
            StopCoroutine(shakeCoroutine);
            shakeCoroutine = null;
        }
        ResetCameraPosition();
    }

    private IEnumerator EscalatingShakeRoutine()
    {
        float currentIntensity = startIntensity;
        // Random noise origins keep repeated shakes from tracing the same path.
        float noiseOffsetX = UnityEngine.Random.Range(0f, 100f);
        float noiseOffsetY = UnityEngine.Random.Range(0f, 100f);
        // Drives Perlin sampling so motion is faster/slower; does not affect the intensity ramp.
        float motionSpeed = noiseFrequency * cachedShakeSpeedMultiplier;

        while (isShaking && cameraTransform != null)
        {
            float t = Time.time;
            // PerlinNoise returns roughly 0..1, so this maps it to roughly -1..1 before scaling by
            // intensity; e.g. 0.75 gives 0.5.
            float dx = (Mathf.PerlinNoise(noiseOffsetX + t * motionSpeed, 0f) * 2f - 1f);
            float dy = (Mathf.PerlinNoise(0f, noiseOffsetY + t * motionSpeed) * 2f - 1f);
            Vector3 offset = new Vector3(dx * currentIntensity, dy * currentIntensity, 0f);

            ApplyShakeOffset(offset);

            // Ramp is per real frame time and capped; with start 0.1, rate 0.2 and max 1, the cap
            // is reached after 4.5 seconds.
            currentIntensity = Mathf.Min(currentIntensity + intensityIncreasePerSecond * Time.deltaTime, maxIntensity);

            yield return null;
        }

        // Cleared here too so a loop that ends because the camera was destroyed does not leave a
        // stale handle.
        shakeCoroutine = null;
    }

    private void ApplyShakeOffset(Vector3 offset)
    {
        if (cameraMovement != null)
        {
            cameraMovement.SetShakeOffset(offset);
        }
        else if (cameraTransform != null)
        {
            if (shakeUsesWorldCenter)
            {
                cameraTransform.position = initialPosition + offset;
            }
            else
            {
                cameraTransform.localPosition = initialPosition + offset;
            }
        }
    }

    private void ResetCameraPosition()
    {
        // Falls back to the shared instance, so a reset issued before caching still clears the
        // follow offset.
        if (cameraMovement == null)
            cameraMovement = CameraMovement.Instance;
        if (cameraMovement != null)
        {
            cameraMovement.SetShakeOffset(Vector3.zero);
        }
        else if (cameraTransform != null)
        {
            if (shakeUsesWorldCenter)
            {
                cameraTransform.position = initialPosition;
            }
            else
            {
                cameraTransform.localPosition = initialPosition;
            }
        }
    }
}
