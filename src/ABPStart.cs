/*
 * Plays a boss pattern that fires an animator trigger, fades a dim Image in while shaking the
 * camera, holds, and then fades the dim back out. OnPatternStart first resolves missing references
 * and clamps negative timings through InitializeComponents, and ExecutePatternCoroutine later
 * reads those values. FadeImageAlpha runs as child coroutines on this component, so
 * OnPatternInterrupt can stop every fade with StopAllCoroutines and reset the dim alpha to zero.
 * The trigger name is checked against the Animator's parameter list before it is set, and the
 * shake settings are written onto the scene's CameraShake just before it is triggered.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ABPStart : AdvancedBossPattern
{
    [Header("Animator Configuration")]
    [SerializeField]
    [Tooltip("Animator component on the boss")]
    private Animator bossAnimator;

    [SerializeField]
    [Tooltip("Animator trigger parameter name to call at the start of the pattern")]
    private string animatorTriggerParameter = "";

    [Header("Dim Image Configuration")]
    [SerializeField]
    [Tooltip("The Image object called 'Dim' to fade")]
    private Image dimImage;

    /// <summary>
    /// Alpha reached at the end of the fade in, and the starting alpha of the fade out.
    /// </summary>
    [SerializeField]
    [Tooltip("Target alpha value for the dim image (0-1)")]
    [Range(0f, 1f)]
    private float targetAlpha = 0.5f;

    [SerializeField]
    [Tooltip("Duration for fading in the dim image")]
    private float fadeInTime = 1f;

    [SerializeField]
    [Tooltip("Duration for fading out the dim image")]
    private float fadeOutTime = 1f;

    [Header("Camera Shake Configuration")]
    [SerializeField]
    [Tooltip("Duration of the camera shake")]
    private float shakeDuration = 0.5f;

    [SerializeField]
    [Tooltip("Magnitude/intensity of the camera shake")]
    private float shakeMagnitude = 0.5f;

    protected override void OnPatternStart()
    {
        InitializeComponents();

        if (enableDebugLogs)
        {
            Debug.Log($"ABPStart '{patternName}' started");
        }
    }

    protected override void OnPatternEnd()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"ABPStart '{patternName}' ended");
        }
    }

    /// <summary>
    /// StopAllCoroutines ends every coroutine started on this MonoBehaviour, including a fade in
    /// progress; without the alpha reset the dim would stay frozen at whatever partial value the
    /// fade had reached.
    /// </summary>
    protected override void OnPatternInterrupt()
    {
        // Stop all coroutines and reset state
        StopAllCoroutines();

        // Reset dim image if it exists
        if (dimImage != null)
        {
            Color color = dimImage.color;
            color.a = 0f;
            dimImage.color = color;
        }

        if (enableDebugLogs)
        {
            Debug.Log($"ABPStart '{patternName}' interrupted");
        }
    }

    /// <summary>
    /// Timing example: patternDuration 3, fadeInTime 1 and fadeOutTime 1 give 1s of fade in, a 2s
    /// hold and 1s of fade out, so the dim clears about 4s after the start. The fade out begins
    /// after patternDuration or fadeInTime, whichever is later.
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Step 1: Trigger animator parameter
        TriggerAnimatorParameter();

        // Step 2 & 3: Fade alpha to target during fadeInTime (runs in parallel with pattern)
        Coroutine fadeCoroutine = StartCoroutine(FadeImageAlpha(dimImage, 0f, targetAlpha, fadeInTime));

        // Step 5: Trigger camera shake at the same time
        TriggerCameraShake();

        // Wait for fade in to complete
        yield return fadeCoroutine;

        // Step 4: Wait for remaining time (patternDuration - fadeInTime)
        float remainingTime = patternDuration - fadeInTime;
        // Yielding the Coroutine handle above waits for the fade in to finish, so the hold is
        // measured from its end. A negative remainder, when fadeInTime exceeds patternDuration,
        // skips the hold and goes straight to the fade out.
        if (remainingTime > 0)
        {
            yield return new WaitForSeconds(remainingTime);
        }
        else if (remainingTime < 0 && enableDebugLogs)
        {
            // Unlike the other warnings in this class, this overrun warning appears only when
            // debug logs are on.
            Debug.LogWarning($"ABPStart '{patternName}': Fade in time ({fadeInTime}s) is longer than pattern duration ({patternDuration}s)!");
        }

        // Step 6: Fade alpha back to 0 during fadeOutTime
        yield return StartCoroutine(FadeImageAlpha(dimImage, targetAlpha, 0f, fadeOutTime));

        // The fade out is yielded as a started coroutine, so this log runs only once alpha is back
        // at zero.
        if (enableDebugLogs)
        {
            Debug.Log($"ABPStart '{patternName}' completed");
        }
    }

    /// <summary>
    /// Each failing check logs and returns without throwing, so a misconfigured trigger does not
    /// stop the fade and shake that follow.
    /// </summary>
    private void TriggerAnimatorParameter()
    {
        if (bossAnimator == null)
        {
            Debug.LogWarning($"ABPStart '{patternName}': Cannot trigger animation - bossAnimator is null!");
            return;
        }

        if (string.IsNullOrEmpty(animatorTriggerParameter))
        {
            Debug.LogWarning($"ABPStart '{patternName}': Animator trigger parameter name is empty!");
            return;
        }

        // Check if parameter exists
        if (!HasAnimatorParameter(bossAnimator, animatorTriggerParameter))
        {
            Debug.LogError($"ABPStart '{patternName}': Animator parameter '{animatorTriggerParameter}' does not exist in animator!");
            return;
        }

        // A trigger set here stays set until a transition consumes it.
        bossAnimator.SetTrigger(animatorTriggerParameter);
        if (enableDebugLogs)
        {
            Debug.Log($"ABPStart '{patternName}': ✓ Successfully triggered animator parameter: {animatorTriggerParameter}");
        }
    }

    /// <summary>
    /// FindObjectOfType searches the scene on every call and uses the first CameraShake it finds.
    /// The settings written here remain on that component after this shake, so later shakes reuse
    /// them unless their callers set their own.
    /// </summary>
    private void TriggerCameraShake()
    {
        CameraShake cameraShake = FindObjectOfType<CameraShake>();
        if (cameraShake == null)
        {
            Debug.LogWarning($"ABPStart '{patternName}': Cannot trigger camera shake - CameraShake component not found in scene!");
            return;
        }

        // Update camera shake settings before triggering
        cameraShake.shakeDuration = shakeDuration;
        cameraShake.shakeMagnitude = shakeMagnitude;

        cameraShake.TriggerShake();

        if (enableDebugLogs)
        {
            Debug.Log($"ABPStart '{patternName}': ✓ Successfully triggered camera shake (Duration: {shakeDuration}s, Magnitude: {shakeMagnitude})");
        }
    }

    /// <summary>
    /// Only alpha changes, and the RGB is taken from the image at the start. Alpha snaps to
    /// startAlpha first, so a fade always begins from the given value rather than from the image's
    /// current one. The targetAlpha parameter shadows the field of the same name.
    /// </summary>
    private IEnumerator FadeImageAlpha(Image image, float startAlpha, float targetAlpha, float duration)
    {
        if (image == null)
        {
            Debug.LogWarning($"ABPStart '{patternName}': Cannot fade image - image is null!");
            yield break;
        }

        // Set initial alpha
        Color startColor = image.color;
        startColor.a = startAlpha;
        image.color = startColor;

        float elapsed = 0f;

        // Example: with duration 1 and frames of 0.4s, t runs 0.4, 0.8, 1, so a fade from 0 to 0.5
        // sets alpha to 0.2, 0.4 and 0.5. A duration of 0 skips the loop, and only the final
        // assignment runs.
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            // Clamp01 stops the last frame from overshooting the target when elapsed passes
            // duration.
            float t = Mathf.Clamp01(elapsed / duration);

            Color currentColor = startColor;
            currentColor.a = Mathf.Lerp(startAlpha, targetAlpha, t);
            image.color = currentColor;

            yield return null;
        }

        // Ensure final alpha is exactly the target
        Color finalColor = startColor;
        finalColor.a = targetAlpha;
        image.color = finalColor;
    }

    /// <summary>
    /// Matches by name against every parameter of any type, so a bool or float with the trigger's
    /// name also passes this check.
    /// </summary>
    private bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        if (animator == null || string.IsNullOrEmpty(parameterName))
        {
            return false;
        }

        for (int i = 0; i < animator.parameterCount; i++)
        {
            if (animator.GetParameter(i).name == parameterName)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Runs at each pattern start. References are searched for only while they are still null, so a
    /// found Animator or Image is kept for later runs. Clamped timing values are written back into
    /// the serialized fields.
    /// </summary>
    private void InitializeComponents()
    {
        // Auto-find Animator if not assigned
        if (bossAnimator == null)
        {
            // GetComponent checks this GameObject first; GetComponentInParent then searches up
            // through its parents.
            bossAnimator = GetComponent<Animator>();
            if (bossAnimator == null)
            {
                bossAnimator = GetComponentInParent<Animator>();
            }

            if (enableDebugLogs)
            {
                if (bossAnimator != null)
                {
                    Debug.Log($"ABPStart '{patternName}': Auto-found Animator: {bossAnimator.name}");
                }
                else
                {
                    Debug.LogWarning($"ABPStart '{patternName}': Could not find Animator component on {gameObject.name} or its parents!");
                }
            }
        }

        // Auto-find Dim Image if not assigned
        if (dimImage == null)
        {
            // GameObject.Find matches the exact name among active objects only, so an inactive
            // object with this name is not found.
            GameObject dimObj = GameObject.Find("Dim");
            if (dimObj != null)
            {
                dimImage = dimObj.GetComponent<Image>();
                if (dimImage != null)
                {
                    if (enableDebugLogs)
                    {
                        Debug.Log($"ABPStart '{patternName}': Auto-found Dim Image: {dimObj.name}");
                    }
                }
            }

            if (dimImage == null)
            {
                // This warning is logged whether or not debug logs are enabled.
                Debug.LogWarning($"ABPStart '{patternName}': Dim Image is not assigned and could not be found by name 'Dim'!");
            }
        }

        // Validate animator trigger parameter name
        if (string.IsNullOrEmpty(animatorTriggerParameter))
        {
            // This only warns. TriggerAnimatorParameter checks the name again and skips the
            // trigger.
            Debug.LogWarning($"ABPStart '{patternName}': Animator trigger parameter name is not set!");
        }

        // Validate timing parameters
        if (fadeInTime < 0)
        {
            // A negative fadeInTime would make the hold longer than patternDuration, and a
            // negative fade time would skip the fade loop.
            Debug.LogWarning($"ABPStart '{patternName}': Fade in time is negative, setting to 0");
            fadeInTime = 0;
        }

        if (fadeOutTime < 0)
        {
            Debug.LogWarning($"ABPStart '{patternName}': Fade out time is negative, setting to 0");
            fadeOutTime = 0;
        }

        if (shakeDuration < 0)
        {
            Debug.LogWarning($"ABPStart '{patternName}': Shake duration is negative, setting to 0");
            shakeDuration = 0;
        }

        if (shakeMagnitude < 0)
        {
            // A negative magnitude is reset to zero before it can reach CameraShake.
            Debug.LogWarning($"ABPStart '{patternName}': Shake magnitude is negative, setting to 0");
            shakeMagnitude = 0;
        }
    }
}
