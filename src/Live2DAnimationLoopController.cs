using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

// Live2D Animation Loop Controller
// Attach this script to a GameObject with an Animator component
// Configure the loop settings in the inspector
public class Live2DAnimationLoopController : MonoBehaviour
{
    /// <summary>
    /// Each entry names an Animator state or clip whose playback is held between a start and end
    /// time until the loop is stopped.
    /// </summary>
    [System.Serializable]
    public class AnimationLoopSettings
    {
        [Tooltip("Animation state name in the Animator (must match exactly)")]
        public string animationStateName = "";
        
        [Tooltip("Loop start time in MM:SS:mmm format (e.g., 00:01:500) or normalized time (0.0-1.0) if using normalized")]
        public string loopStartTime = "00:00:000";
        
        [Tooltip("Loop end time in MM:SS:mmm format (e.g., 00:05:000) or normalized time (0.0-1.0) if using normalized")]
        public string loopEndTime = "00:00:000";
        
        [Tooltip("If true, interprets times as normalized (0.0-1.0). If false, uses MM:SS:mmm format")]
        public bool useNormalizedTime = false;
    }
    
    [Header("Animation Settings")]
    [SerializeField] private Animator targetAnimator;
    
    [SerializeField] private List<AnimationLoopSettings> loopSettings = new List<AnimationLoopSettings>();
    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = false;
    
    // Dictionary to store loop settings by animation state name
    private Dictionary<string, AnimationLoopSettings> loopDictionary = new Dictionary<string, AnimationLoopSettings>();
    
    // Current playing animation state
    private AnimationLoopSettings currentLoop;
    
    // Track the current animation state and clip info
    private string currentStateName = "";
    /// <summary>
    /// The loop bounds are kept both as a fraction of clip length and in seconds; for example, 1.5
    /// s in a 6 s clip is 0.25 normalized.
    /// </summary>
    private float loopStartNormalized;
    private float loopEndNormalized;
    private float loopStartSeconds;
    private float loopEndSeconds;
    private float animationLength;
    private Coroutine loopCoroutine;
    private Coroutine detectionCoroutine;
    private int currentStateHash = 0;
    private bool isLooping = false;
    private AnimationClip currentAnimationClip;
    
    // Track animations that were manually stopped (by speed multiplier)
    private HashSet<string> stoppedStates = new HashSet<string>();
    
    void Awake()
    {
        if (targetAnimator == null)
        {
            targetAnimator = GetComponent<Animator>();
        }
        
        if (targetAnimator == null)
        {
            Debug.LogError("Live2DAnimationLoopController: No Animator component found!");
            return;
        }
        
        // Initialize dictionary from inspector settings
        foreach (var setting in loopSettings)
        {
            if (!string.IsNullOrEmpty(setting.animationStateName))
            {
                if (loopDictionary.ContainsKey(setting.animationStateName))
                {
                    Debug.LogWarning($"Live2DAnimationLoopController: Duplicate loop setting for animation '{setting.animationStateName}'. Using the last one.");
                }
                // Later entries overwrite earlier ones, so for a duplicated name the last entry in
                // the list wins.
                loopDictionary[setting.animationStateName] = setting;
            }
        }
    }
    
    void Start()
    {
        // Start detecting animation state changes
        if (detectionCoroutine == null)
        {
            detectionCoroutine = StartCoroutine(DetectAnimationStateChanges());
        }
    }
    
    void OnEnable()
    {
        // Resume detecting animation state changes after being disabled
        if (detectionCoroutine == null)
        {
            currentStateHash = 0;
            detectionCoroutine = StartCoroutine(DetectAnimationStateChanges());
        }
    }
    
    /// <summary>
    /// Continuously detect animation state changes
    /// </summary>
    private IEnumerator DetectAnimationStateChanges()
    {
        while (true)
        {
            // The yield comes before the check, so the first comparison happens after one frame
            // has passed.
            yield return null; // Wait one frame
            
            if (targetAnimator == null || !targetAnimator.enabled)
            {
                // A missing or disabled Animator ends detection for good; it is not restarted when
                // the Animator is enabled again.
                break;
            }
            
            AnimatorStateInfo stateInfo = targetAnimator.GetCurrentAnimatorStateInfo(0);
            int newStateHash = stateInfo.fullPathHash;
            
            // Check if animation state changed
            if (newStateHash != currentStateHash)
            {
                // Stop current loop if any
                if (isLooping)
                {
                    // Leaving a looping state ends its loop without marking it stopped, so it
                    // can loop again when it is entered later.
                    if (loopCoroutine != null)
                    {
                        StopCoroutine(loopCoroutine);
                        loopCoroutine = null;
                    }
                    isLooping = false;
                }
                
                // Update current state hash
                currentStateHash = newStateHash;
                
                // Get current animation state name
                currentStateName = GetStateName(stateInfo);
                
                if (enableDebugLogs)
                {
                    Debug.Log($"[Live2DAnimationLoopController] Animation state changed to: {currentStateName}");
                }
                
                // Check if this animation has loop settings
                if (!string.IsNullOrEmpty(currentStateName))
                {
                    // States whose name cannot be resolved, or that have no settings, simply play
                    // without any loop control.
                    if (loopDictionary.ContainsKey(currentStateName))
                    {
                        // Check if this animation was manually stopped (e.g., by speed multiplier)
                        // If so, don't start looping again
                        if (!stoppedStates.Contains(currentStateName))
                        {
                            // Start new loop if it has loop settings and wasn't stopped
                            StartLoopingForCurrentState();
                        }
                        else if (enableDebugLogs)
                        {
                            Debug.Log($"[Live2DAnimationLoopController] Animation '{currentStateName}' has been stopped. Will not loop.");
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Gets the animation state name from Animator
    /// </summary>
    private string GetStateName(AnimatorStateInfo stateInfo)
    {
        // Get the current animation clip info
        AnimatorClipInfo[] clipInfo = targetAnimator.GetCurrentAnimatorClipInfo(0);
        
        if (clipInfo.Length > 0)
        {
            // The name of the first clip on layer 0 is used as the key, so settings must be named
            // after the clip for this fast path to match.
            string clipName = clipInfo[0].clip.name;
            
            // Check if this clip name matches any loop settings
            if (loopDictionary.ContainsKey(clipName))
            {
                return clipName;
            }
        }
        
        // Fallback: Check if we have a current loop that matches
        if (currentLoop != null && !string.IsNullOrEmpty(currentLoop.animationStateName))
        {
            if (stateInfo.IsName(currentLoop.animationStateName))
            {
                return currentLoop.animationStateName;
            }
        }
        
        // Last resort: Try to match by checking all loop settings
        foreach (var kvp in loopDictionary)
        {
            if (stateInfo.IsName(kvp.Key))
            {
                return kvp.Key;
            }
        }
        
        // Can't determine state name, return empty
        return "";
    }
    
    /// <summary>
    /// Starts looping for the current animation state
    /// </summary>
    private void StartLoopingForCurrentState()
    {
        if (targetAnimator == null || string.IsNullOrEmpty(currentStateName))
            return;
        
        // Check if we have loop settings for this animation
        if (!loopDictionary.ContainsKey(currentStateName))
            return;
        
        // When the Animator reports no clips, the fallback finds a clip by matching its name to
        // the state name; if nothing matches, the previous clip reference is kept.
        currentLoop = loopDictionary[currentStateName];
        
        // Get current animation state
        AnimatorStateInfo stateInfo = targetAnimator.GetCurrentAnimatorStateInfo(0);
        
        // Get the animation clip length and reference
        AnimatorClipInfo[] clipInfo = targetAnimator.GetCurrentAnimatorClipInfo(0);
        if (clipInfo.Length > 0)
        {
            currentAnimationClip = clipInfo[0].clip;
        }
        else
        {
            // Fallback: try to find clip by name from animator controller
            if (targetAnimator.runtimeAnimatorController != null)
            {
                AnimationClip[] clips = targetAnimator.runtimeAnimatorController.animationClips;
                foreach (var clip in clips)
                {
                    if (clip.name == currentStateName)
                    {
                        currentAnimationClip = clip;
                        break;
                    }
                }
            }
        }
        
        // Convert loop times to seconds if needed
        ConvertLoopTimes(stateInfo);
        
        if (enableDebugLogs)
        {
            Debug.Log($"[Live2DAnimationLoopController] Started looping for '{currentStateName}'. Start: {loopStartNormalized:F3}, End: {loopEndNormalized:F3}. Clip: {(currentAnimationClip != null ? currentAnimationClip.name : "null")}");
        }
        
        // Mark that we're looping
        isLooping = true;
        
        // Start coroutine to monitor and loop animation
        loopCoroutine = StartCoroutine(LoopAnimation());
    }
    
    /// <summary>
    /// Converts loop times from MM:SS:mmm format to normalized time (0.0-1.0) and seconds
    /// </summary>
    private void ConvertLoopTimes(AnimatorStateInfo stateInfo)
    {
        // Get animation length from animator state info
        animationLength = stateInfo.length;
        
        // If length is 0, loop over the whole animation
        if (animationLength <= 0f)
        {
            // With no usable length the loop spans the whole clip, and the end in seconds stays at
            // that same zero or negative length.
            Debug.LogWarning($"Animation length is 0 or negative. Cannot convert time.");
            loopStartNormalized = 0f;
            loopEndNormalized = 1f;
            loopStartSeconds = 0f;
            loopEndSeconds = animationLength;
            return;
        }
        
        // If using normalized time, parse directly
        if (currentLoop.useNormalizedTime)
        {
            if (TryParseNormalized(currentLoop.loopStartTime, out float normalizedStart))
            {
                // Normalized input is clamped to 0..1; text that cannot be parsed falls back to
                // the clip start or end.
                loopStartNormalized = Mathf.Clamp01(normalizedStart);
                loopStartSeconds = loopStartNormalized * animationLength;
            }
            else
            {
                Debug.LogError($"Invalid normalized time format: {currentLoop.loopStartTime}. Use 0.0-1.0");
                loopStartNormalized = 0f;
                loopStartSeconds = 0f;
            }
            
            if (TryParseNormalized(currentLoop.loopEndTime, out float normalizedEnd))
            {
                loopEndNormalized = Mathf.Clamp01(normalizedEnd);
                loopEndSeconds = loopEndNormalized * animationLength;
            }
            else
            {
                Debug.LogError($"Invalid normalized time format: {currentLoop.loopEndTime}. Use 0.0-1.0");
                loopEndNormalized = 1f;
                loopEndSeconds = animationLength;
            }
        }
        else
        {
            // Convert MM:SS:mmm format to seconds
            // Format: MM:SS:mmm (e.g., "00:01:500" = 1 second, 500ms)
            loopStartSeconds = ConvertTimeStringToSeconds(currentLoop.loopStartTime);
            loopEndSeconds = ConvertTimeStringToSeconds(currentLoop.loopEndTime);
            
            // Ensure values are within bounds
            loopStartSeconds = Mathf.Clamp(loopStartSeconds, 0f, animationLength);
            // Times are clamped to the clip length before dividing; for example, 00:08:000 in a 6
            // s clip becomes 6 s, which is 1.0 normalized.
            loopEndSeconds = Mathf.Clamp(loopEndSeconds, 0f, animationLength);
            
            // Convert to normalized time (0.0-1.0)
            // normalizedTime = timeInSeconds / totalLengthInSeconds
            loopStartNormalized = loopStartSeconds / animationLength;
            loopEndNormalized = loopEndSeconds / animationLength;
        }
        
        // Ensure start time is before end time
        if (loopStartSeconds >= loopEndSeconds)
        {
            Debug.LogWarning($"Loop start ({loopStartSeconds:F3}s) must be before loop end ({loopEndSeconds:F3}s). Swapping values.");
            float temp = loopStartSeconds;
            loopStartSeconds = loopEndSeconds;
            loopEndSeconds = temp;
            temp = loopStartNormalized;
            loopStartNormalized = loopEndNormalized;
            loopEndNormalized = temp;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"[Live2DAnimationLoopController] Converted loop times - Start: {loopStartSeconds:F3}s ({loopStartNormalized:F3}), End: {loopEndSeconds:F3}s ({loopEndNormalized:F3}), Length: {animationLength:F3}s");
        }
    }
    
    private static bool TryParseNormalized(string text, out float value)
    {
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value)
            || float.TryParse(text, out value);
    }
    
    /// <summary>
    /// Converts MM:SS:mmm format string to seconds
    /// </summary>
    private float ConvertTimeStringToSeconds(string timeString)
    {
        // Split by colon
        string[] parts = timeString.Split(':');
        
        if (parts.Length != 3)
        {
            Debug.LogError($"Invalid time format: {timeString}. Use MM:SS:mmm");
            return 0f;
        }
        
        // Parse minutes, seconds, milliseconds
        if (!float.TryParse(parts[0], out float minutes) ||
            !float.TryParse(parts[1], out float seconds) ||
            !float.TryParse(parts[2], out float milliseconds))
        {
            Debug.LogError($"Invalid time format: {timeString}. Use MM:SS:mmm");
            return 0f;
        }
        milliseconds /= 1000f; // Convert ms to seconds
        
        // Convert to total seconds
        return (minutes * 60f) + seconds + milliseconds;
    }
    
    /// <summary>
    /// Coroutine that monitors animation time and loops it
    /// </summary>
    private IEnumerator LoopAnimation()
    {
        while (true)
        {
            yield return null; // Wait one frame
            
            if (targetAnimator == null || !targetAnimator.enabled)
            {
                break;
            }
            
            // Check if we're still playing the same animation
            AnimatorStateInfo stateInfo = targetAnimator.GetCurrentAnimatorStateInfo(0);
            // A state change ends this coroutine, but isLooping stays true until the detection
            // loop sees the change and ends the loop.
            if (stateInfo.fullPathHash != currentStateHash)
            {
                // Animation changed, stop looping
                break;
            }
            
            // Calculate current time in seconds
            // normalizedTime is 0.0 at start and 1.0 at end of one loop
            // For non-looped animations, normalizedTime goes beyond 1.0
            // The unwrapped normalizedTime is used so the end of the clip is still reached
            // Then multiply by animationLength to get seconds since the state started
            float currentTimeInSeconds = stateInfo.normalizedTime * animationLength;
            float currentNormalizedPosition = stateInfo.normalizedTime;
            
            bool shouldLoop = false;
            
            // Check if we've passed the loop end point
            if (currentLoop.useNormalizedTime)
            {
                // For normalized timing, compare against loopEndNormalized directly
                shouldLoop = currentNormalizedPosition >= loopEndNormalized;
            }
            else
            {
                // For time-based timing, use seconds comparison
                shouldLoop = currentTimeInSeconds >= loopEndSeconds;
            }
            
            if (shouldLoop)
            {
                // Reset playback to the loop start
                if (enableDebugLogs)
                {
                    Debug.Log($"[Live2DAnimationLoopController] About to loop. Current time: {currentTimeInSeconds:F3}s ({currentNormalizedPosition:F3}), Loop end: {loopEndSeconds:F3}s ({loopEndNormalized:F3})");
                }
                
                // Store the state name to replay
                string stateToPlay = currentStateName;
                int hashToPlay = currentStateHash;
                
                // Restart animation at loop start position using normalized time
                // Play method accepts normalized time (0.0-1.0)
                if (!string.IsNullOrEmpty(stateToPlay))
                {
                    // The state is played by name when one is known; the stored hash is only a
                    // fallback.
                    targetAnimator.Play(stateToPlay, 0, loopStartNormalized);
                }
                else
                {
                    targetAnimator.Play(hashToPlay, 0, loopStartNormalized);
                }
                
                // Update animator to apply change immediately
                targetAnimator.Update(0f);
                
                if (enableDebugLogs)
                {
                    // Debug: Check actual time right after setting
                    yield return null; // Wait one frame for it to update
                    AnimatorStateInfo checkState = targetAnimator.GetCurrentAnimatorStateInfo(0);
                    float actualTime = (checkState.normalizedTime % 1.0f) * animationLength;
                    Debug.Log($"[Live2DAnimationLoopController] Reset to loop start: {loopStartSeconds:F3}s ({loopStartNormalized:F3}). Actual time after reset: {actualTime:F3}s");
                }
            }
        }
    }
    
    /// <summary>
    /// Stops looping for the current animation
    /// </summary>
    public void StopLooping()
    {
        if (isLooping)
        {
            if (loopCoroutine != null)
            {
                // The state is added to stoppedStates so detection does not restart the loop when
                // it sees the same state again.
                StopCoroutine(loopCoroutine);
                loopCoroutine = null;
            }
            
            // Mark this animation as stopped so it doesn't restart looping
            if (!string.IsNullOrEmpty(currentStateName))
            {
                stoppedStates.Add(currentStateName);
                if (enableDebugLogs)
                {
                    Debug.Log($"[Live2DAnimationLoopController] Stopped looping for '{currentStateName}'. Animation will play to completion.");
                }
            }
            
            isLooping = false;
        }
    }
    
    /// <summary>
    /// Clears the stopped state for a specific animation, allowing it to loop again
    /// </summary>
    public void ClearStoppedState(string animationStateName)
    {
        if (stoppedStates.Remove(animationStateName))
        {
            if (enableDebugLogs)
            {
                Debug.Log($"[Live2DAnimationLoopController] Cleared stopped state for '{animationStateName}'. It can now loop again.");
            }
        }
    }
    
    /// <summary>
    /// Clears all stopped states, allowing all animations to loop again
    /// </summary>
    public void ClearAllStoppedStates()
    {
        stoppedStates.Clear();
        if (enableDebugLogs)
        {
            Debug.Log("[Live2DAnimationLoopController] Cleared all stopped states. All animations can now loop again.");
        }
    }
    
    /// <summary>
    /// Public method to manually set loop settings for an animation
    /// </summary>
    public void AddLoopSetting(string animationStateName, string loopStart, string loopEnd, bool useNormalized = false)
    {
        AnimationLoopSettings setting = new AnimationLoopSettings
        {
            animationStateName = animationStateName,
            loopStartTime = loopStart,
            loopEndTime = loopEnd,
            useNormalizedTime = useNormalized
        };
        
        // Settings added at runtime replace any existing entry and are only read the next time
        // that state is entered.
        loopDictionary[animationStateName] = setting;
    }
    
    /// <summary>
    /// Removes loop settings for an animation
    /// </summary>
    public void RemoveLoopSetting(string animationStateName)
    {
        // Any stopped mark is cleared only when a setting was actually removed.
        if (loopDictionary.Remove(animationStateName))
        {
            // Also remove from stopped states if it was there
            stoppedStates.Remove(animationStateName);
        }
    }
    
    /// <summary>
    /// Gets all configured loop settings
    /// </summary>
    public List<string> GetAvailableLoopSettings()
    {
        return new List<string>(loopDictionary.Keys);
    }
    
    void OnDisable()
    {
        if (loopCoroutine != null)
        {
            StopCoroutine(loopCoroutine);
            loopCoroutine = null;
        }
        
        if (detectionCoroutine != null)
        {
            StopCoroutine(detectionCoroutine);
            // Detection is started again in OnEnable when the component is re-enabled.
            detectionCoroutine = null;
        }
        
        isLooping = false;
    }
}
