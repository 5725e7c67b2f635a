using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Advanced Boss Pattern with dimension cut effect.
/// Fades in a UI dim image, triggers animator parameter, enables random objects multiple times, then fades out.
/// </summary>
public class ABPDimensionCut : AdvancedBossPattern
{
    /// <summary>
    /// Each loop takes one entry at random without repeats, so with three loops and only two
    /// entries the third loop starts a fresh pass over both. Null entries are skipped.
    /// </summary>
    [Header("Object Configuration")]
    [SerializeField, Tooltip("List of GameObjects that can be enabled during the pattern")]
    private GameObject[] objectsToEnable = new GameObject[0];
    
    /// <summary>
    /// The Image is looked up on this object first, then on its children. Only the alpha channel is
    /// changed, so the Image's RGB colour set in the editor is kept.
    /// </summary>
    [Header("Dim UI Configuration")]
    [SerializeField, Tooltip("UI GameObject containing an Image component to fade")]
    private GameObject dimObject;
    
    /// <summary>
    /// 0.5 dims the screen halfway. The fade-in starts from alpha 0, because InitializeComponents
    /// resets the alpha when the pattern starts.
    /// </summary>
    [Header("Fade In Settings")]
    [SerializeField, Tooltip("Target alpha value for the dim image (0-1)"), Range(0f, 1f)]
    private float dimFadeInAlpha = 0.5f;
    /// <summary>
    /// A value of zero or less skips the per-frame lerp and sets the target alpha at once.
    /// </summary>
    [SerializeField, Tooltip("Time to fade in the dim image")]
    private float dimFadeInTime = 1.0f;
    
    /// <summary>
    /// If this is left empty, the Animator is looked up on this object first, then on its parents.
    /// That search happens only while the field is still null, so a found Animator is kept for
    /// later runs.
    /// </summary>
    [Header("Animator Configuration")]
    [SerializeField, Tooltip("Animator component on the boss")]
    private Animator bossAnimator;
    /// <summary>
    /// This must match an existing Animator parameter by name. If no parameter has this name, the
    /// trigger is skipped and an error is logged on every loop.
    /// </summary>
    [SerializeField, Tooltip("Animator trigger parameter name to call")]
    private string animatorTriggerParameter = "DimensionCut";
    
    /// <summary>
    /// The randomly chosen object appears this long after the trigger, so the time lines up with
    /// the animation.
    /// </summary>
    [Header("Object Enable Settings")]
    [SerializeField, Tooltip("Time delay after triggering animator before enabling an object")]
    private float delayAfterTrigger = 0.5f;
    [SerializeField, Tooltip("Time to keep the object enabled before disabling it")]
    private float objectEnableDuration = 2.0f;
    
    [Header("Loop Settings")]
    [SerializeField, Tooltip("Number of times to repeat the Animator Trigger > Enable Object loop")]
    private int loopCount = 3;
    /// <summary>
    /// Cooldown applies only between loops, not after the last one. Three loops with default
    /// timings take 3 × (0.5 + 2.0) + 2 × 1.0 = 9.5 s, plus the two fades.
    /// </summary>
    [SerializeField, Tooltip("Cooldown time between each loop iteration")]
    private float loopCooldown = 1.0f;
    
    [Header("Fade Out Settings")]
    [SerializeField, Tooltip("Time to fade out the dim image")]
    private float dimFadeOutTime = 1.0f;
    
    /// <summary>
    /// This Image is resolved from dimObject. When it is null, both fades return at once without
    /// waiting.
    /// </summary>
    private Image dimImage;
    private List<GameObject> availableObjects;
    private List<GameObject> usedObjects;
    /// <summary>
    /// This flag is set and cleared here but never read.
    /// </summary>
    private bool isCurrentlyActivePattern = false;
    
    /// <summary>
    /// Called when the pattern starts. Initialize all components.
    /// </summary>
    protected override void OnPatternStart()
    {
        isCurrentlyActivePattern = true;
        // InitializeComponents runs before the pools are built. It also zeroes the dim alpha, so
        // any leftover dimming from an earlier run is cleared before the fade-in.
        InitializeComponents();
        
        // Initialize object lists
        availableObjects = new List<GameObject>();
        // The pools are rebuilt on every start, so usage from earlier runs is not carried over.
        usedObjects = new List<GameObject>();
        
        foreach (GameObject obj in objectsToEnable)
        {
            if (obj != null)
            {
                availableObjects.Add(obj);
                // Every candidate starts hidden, so only the object chosen for the current loop is
                // ever visible.
                obj.SetActive(false);  // Ensure all objects start disabled
            }
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] ABPDimensionCut started - Objects: {availableObjects.Count}, Loops: {loopCount}");
        }
    }
    
    /// <summary>
    /// Called when the pattern ends normally.
    /// </summary>
    protected override void OnPatternEnd()
    {
        isCurrentlyActivePattern = false;
        // Disable any objects that might still be active
        DisableAllObjects();
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] ABPDimensionCut ended");
        }
    }
    
    /// <summary>
    /// Called when the pattern is interrupted.
    /// </summary>
    protected override void OnPatternInterrupt()
    {
        // An interrupt does not fade out. The dim is cleared instantly, because the running fade
        // coroutine may already be gone.
        isCurrentlyActivePattern = false;
        // Disable any objects that might still be active
        DisableAllObjects();
        
        // Immediately fade out dim
        if (dimImage != null)
        {
            Color color = dimImage.color;
            color.a = 0;
            dimImage.color = color;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] ABPDimensionCut interrupted");
        }
    }
    
    /// <summary>
    /// Main pattern execution coroutine.
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Step 1: Fade in dim image
        yield return FadeImageAlpha(dimImage, dimFadeInAlpha, dimFadeInTime);
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Dim fade in complete");
        }
        
        // Step 2: Loop the trigger animator + enable random object sequence
        for (int loop = 0; loop < loopCount; loop++)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] Starting loop {loop + 1}/{loopCount}");
            }
            
            // Trigger animator
            TriggerAnimatorParameter();
            
            // Wait before enabling object
            yield return new WaitForSeconds(delayAfterTrigger);
            
            // Enable a random unused object
            GameObject objectToEnable = GetRandomUnusedObject();
            // The result is null only when objectsToEnable held no non-null entries. The loop
            // still triggers the animation and waits.
            if (objectToEnable != null)
            {
                EnableObject(objectToEnable);
                
                // Wait for duration
                yield return new WaitForSeconds(objectEnableDuration);
                
                // Disable the object
                DisableObject(objectToEnable);
            }
            else if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] No available objects to enable in loop {loop + 1}");
            }
            
            // Apply cooldown between loops (except after last loop)
            if (loop < loopCount - 1)
            {
                // If the pattern stops during any wait here, the object currently shown is hidden
                // by DisableAllObjects in OnPatternEnd or OnPatternInterrupt.
                yield return new WaitForSeconds(loopCooldown);
            }
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] All loops completed");
        }
        
        // Step 3: Fade out dim image
        yield return StartCoroutine(FadeImageAlpha(dimImage, 0f, dimFadeOutTime));
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Dim fade out complete - Pattern finished");
        }
    }
    
    /// <summary>
    /// Initialize all pattern components.
    /// </summary>
    private void InitializeComponents()
    {
        // Find animator if not assigned
        if (bossAnimator == null)
        {
            bossAnimator = GetComponent<Animator>();
            if (bossAnimator == null)
            {
                bossAnimator = GetComponentInParent<Animator>();
            }
            
            if (enableDebugLogs)
            {
                if (bossAnimator != null)
                {
                    Debug.Log($"[{patternName}] Auto-found Animator: {bossAnimator.name}");
                }
                else
                {
                    Debug.LogWarning($"[{patternName}] Could not find Animator component on {gameObject.name} or its parents!");
                }
            }
        }
        
        // Find Image component on dim object
        if (dimObject != null)
        {
            dimImage = dimObject.GetComponent<Image>();
            if (dimImage == null)
            {
                dimImage = dimObject.GetComponentInChildren<Image>();
            }
            
            if (dimImage == null)
            {
                Debug.LogError($"[{patternName}] Dim object '{dimObject.name}' does not have an Image component!");
                // Returning here skips the alpha reset, but the Animator lookup has already
                // happened above.
                return;
            }
            
            // Set initial alpha to 0
            Color color = dimImage.color;
            color.a = 0;
            dimImage.color = color;
            
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] Found Image component on dim object: {dimObject.name}");
            }
        }
        else
        {
            Debug.LogWarning($"[{patternName}] Dim object is not assigned!");
        }
    }
    
    /// <summary>
    /// Fades an image's alpha over time.
    /// </summary>
    private IEnumerator FadeImageAlpha(Image image, float targetAlpha, float duration)
    {
        if (image == null)
        {
            Debug.LogWarning($"[{patternName}] Cannot fade - Image is null!");
            yield break;
        }
        
        Color startColor = image.color;
        float startAlpha = startColor.a;
        float elapsed = 0f;
        
        // Each fade starts from the image's current alpha, not from 0 or 1. A fade-out after an
        // interrupt or a partial fade therefore still ends at the target.
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            // Clamping stops the last frame from overshooting the target. For example, if elapsed
            // reaches 1.02 with a duration of 1.0, t is held at 1.
            float t = Mathf.Clamp01(elapsed / duration);
            
            Color newColor = startColor;
            newColor.a = Mathf.Lerp(startAlpha, targetAlpha, t);
            image.color = newColor;
            
            yield return null;
        }
        
        // Ensure final color is exactly target
        Color finalColor = startColor;
        finalColor.a = targetAlpha;
        image.color = finalColor;
    }
    
    /// <summary>
    /// Triggers the animator parameter.
    /// </summary>
    private void TriggerAnimatorParameter()
    {
        if (bossAnimator == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] Cannot trigger animator parameter - bossAnimator is null!");
            }
            return;
        }
        
        if (string.IsNullOrEmpty(animatorTriggerParameter))
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] Animator trigger parameter name is empty!");
            }
            return;
        }
        
        // Check if parameter exists
        if (!HasAnimatorParameter(bossAnimator, animatorTriggerParameter))
        {
            Debug.LogError($"[{patternName}] Animator parameter '{animatorTriggerParameter}' does not exist in animator!");
            return;
        }
        
        bossAnimator.SetTrigger(animatorTriggerParameter);
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] ✓ Triggered animator parameter: {animatorTriggerParameter}");
        }
    }
    
    /// <summary>
    /// Gets a random object that hasn't been used yet.
    /// </summary>
    private GameObject GetRandomUnusedObject()
    {
        // When every entry has been used once, the used list is moved back, so the cycle repeats
        // with no object picked twice within one pass.
        if (availableObjects.Count == 0)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"[{patternName}] All objects have been used, resetting available list");
            }
            // If all objects are used, reset pool
            availableObjects.AddRange(usedObjects);
            usedObjects.Clear();
        }
        
        if (availableObjects.Count == 0)
        {
            return null;
        }
        
        // Get random object from available pool
        int randomIndex = Random.Range(0, availableObjects.Count);
        GameObject selectedObject = availableObjects[randomIndex];
        
        // Move it to used pool
        availableObjects.RemoveAt(randomIndex);
        usedObjects.Add(selectedObject);
        
        return selectedObject;
    }
    
    /// <summary>
    /// Enables a specific object.
    /// </summary>
    private void EnableObject(GameObject obj)
    {
        if (obj == null)
        {
            Debug.LogWarning($"[{patternName}] Cannot enable null object!");
            return;
        }
        
        // Check if parent is disabled - this is important for scene inactive objects
        if (obj.transform.parent != null && !obj.transform.parent.gameObject.activeSelf)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] Parent of {obj.name} is disabled! Enabling parent first.");
            }
            obj.transform.parent.gameObject.SetActive(true);
        }
        
        obj.SetActive(true);
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] ✓ Enabled object: {obj.name}");
        }
    }
    
    /// <summary>
    /// Disables a specific object.
    /// </summary>
    private void DisableObject(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        
        obj.SetActive(false);
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] ✓ Disabled object: {obj.name}");
        }
    }
    
    /// <summary>
    /// Disables all objects in the objectsToEnable list.
    /// </summary>
    private void DisableAllObjects()
    {
        // This walks the serialized array rather than the pools, so objects that were never picked
        // are hidden as well.
        foreach (GameObject obj in objectsToEnable)
        {
            if (obj != null)
            {
                obj.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Checks if an animator has a specific parameter.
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
    
    // ============ Public Methods ============
    
    /// <summary>
    /// Sets the objects to enable dynamically.
    /// </summary>
    public void SetObjectsToEnable(GameObject[] objects)
    {
        // The pools are built only in OnPatternStart, so a new array takes effect on the next run.
        objectsToEnable = objects ?? new GameObject[0];
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Objects to enable set to {objects?.Length ?? 0} objects");
        }
    }
    
    /// <summary>
    /// Gets the current objects to enable.
    /// </summary>
    public GameObject[] GetObjectsToEnable()
    {
        return objectsToEnable;
    }
    
    /// <summary>
    /// Sets the dim object.
    /// </summary>
    public void SetDimObject(GameObject dimObj)
    {
        dimObject = dimObj;
        if (dimObject != null)
        {
            // Unlike InitializeComponents, this does not reset the new image's alpha to 0.
            dimImage = dimObject.GetComponent<Image>();
            if (dimImage == null)
            {
                dimImage = dimObject.GetComponentInChildren<Image>();
            }
        }
        
        if (enableDebugLogs)
        {
            if (dimObject != null)
            {
                Debug.Log($"[{patternName}] Dim object set to: {dimObject.name}");
                return;
            }
            Debug.Log($"[{patternName}] Dim object cleared");
        }
    }
    
    /// <summary>
    /// Sets the animator trigger parameter name.
    /// </summary>
    public void SetAnimatorTriggerParameter(string parameterName)
    {
        animatorTriggerParameter = parameterName;
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Animator trigger parameter set to '{parameterName}'");
        }
    }
    
    /// <summary>
    /// Sets the loop count dynamically.
    /// </summary>
    public void SetLoopCount(int count)
    {
        // The value is not clamped. Zero or a negative number skips the loop but still runs both
        // fades.
        loopCount = count;
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Loop count set to {count}");
        }
    }
    
    /// <summary>
    /// Logs the current pattern configuration for debugging.
    /// </summary>
    public void LogPatternConfiguration()
    {
        LogPatternInfo();
        Debug.Log($"Objects Count: {objectsToEnable.Length}");
        for (int i = 0; i < objectsToEnable.Length; i++)
        {
            Debug.Log($"  [{i}] {(objectsToEnable[i] != null ? objectsToEnable[i].name : "NULL")}");
        }
        Debug.Log($"Dim Object: {(dimObject != null ? dimObject.name : "NULL")}");
        Debug.Log($"Dim Image: {(dimImage != null ? dimImage.name : "NULL")}");
        Debug.Log($"Dim Fade In Alpha: {dimFadeInAlpha}");
        Debug.Log($"Dim Fade In Time: {dimFadeInTime}s");
        Debug.Log($"Dim Fade Out Time: {dimFadeOutTime}s");
        Debug.Log($"Animator: {(bossAnimator != null ? bossAnimator.name : "NULL")}");
        Debug.Log($"Animator Trigger Parameter: {animatorTriggerParameter}");
        Debug.Log($"Delay After Trigger: {delayAfterTrigger}s");
        Debug.Log($"Object Enable Duration: {objectEnableDuration}s");
        Debug.Log($"Loop Count: {loopCount}");
        Debug.Log($"Loop Cooldown: {loopCooldown}s");
    }
}
