/*
 * Fades a HUD CanvasGroup down while the object named "Formation" sits near the bottom of the
 * screen, and back to full opacity when it rises again. Start caches the main camera, the
 * Formation transform and the assigned CanvasGroup, and disables the component if any of them is
 * missing. Update projects the Formation position into screen space every frame and compares its
 * normalized height with fadeThresholdY. Only when the result switches sides does it start a
 * FadeTo coroutine, first stopping any fade still running so two fades never compete for the
 * alpha. FadeTo lerps from the current alpha to the target over fadeDuration and logs if the final
 * value differs from the one it set.
 */
using UnityEngine;

public class HudFader : MonoBehaviour
{
    [Header("Settings")]
    [Range(0f, 1f)]
    public float fadeThresholdY = 0.2f; // 20% from bottom of screen
    /// <summary>
    /// fadeDuration is in seconds; a value of zero or less skips the lerp loop in FadeTo and snaps
    /// straight to the target.
    /// </summary>
    public float fadeDuration = 0.3f;
    /// <summary>
    /// Alpha used while below the threshold; fading back always targets 1.
    /// </summary>
    public float minAlpha = 0.15f;

    [Header("References")]
    public CanvasGroup hudCanvasGroup;

    private Transform player;
    private Camera mainCamera;
    private Coroutine fadeCoroutine;
    /// <summary>
    /// Starts false, so a Formation that begins above the threshold causes no fade on the first
    /// frame, while one that begins below it fades to minAlpha at once.
    /// </summary>
    private bool isBelowThreshold;

    void Start()
    {
        Debug.Log("[HudFader] Start() called");
        
        // Get main camera
        mainCamera = Camera.main;
        if (mainCamera == null)
        {
            Debug.LogError("[HudFader] Main Camera not found!");
            // Disabling stops Update from running, so the HUD keeps whatever alpha it had.
            enabled = false;
            return;
        }

        Debug.Log($"[HudFader] Found Main Camera: {mainCamera.name}");

        // Find Formation object
        GameObject formationObj = GameObject.Find("Formation");
        if (formationObj != null)
        {
            player = formationObj.transform;
            Debug.Log($"[HudFader] Found 'Formation' object at position: {player.position}");
        }
        else
        {
            Debug.LogError("[HudFader] Could not find 'Formation' object!");
            enabled = false;
            return;
        }

        // Get CanvasGroup
        if (hudCanvasGroup == null)
        {
            Debug.LogError("[HudFader] hudCanvasGroup is null! Please assign it in the inspector.");
            enabled = false;
            return;
        }
        
        Debug.Log($"[HudFader] Initialized - CanvasGroup: '{hudCanvasGroup.gameObject.name}', Threshold: {fadeThresholdY} ({fadeThresholdY * 100f:F1}% from bottom), MinAlpha: {minAlpha}, FadeDuration: {fadeDuration}s, Current alpha: {hudCanvasGroup.alpha:F2}");
    }

    void Update()
    {
        if (player == null || mainCamera == null || hudCanvasGroup == null)
            return;

        // Convert player world position to screen position
        Vector3 playerScreenPos = mainCamera.WorldToScreenPoint(player.position);

        // Skip if player is behind camera (z < 0)
        if (playerScreenPos.z < 0)
        {
            if (Time.frameCount % 60 == 0) // Log occasionally
                Debug.LogWarning($"[HudFader] Player is behind camera (z: {playerScreenPos.z:F2}), skipping update");
            return;
        }

        // Calculate normalized Y position (0 = bottom, 1 = top)
        float normalizedY = playerScreenPos.y / Screen.height;
        
        // Log every 30 frames for debugging
        if (Time.frameCount % 30 == 0)
        {
            Debug.Log($"[HudFader] Player - World: {player.position}, Screen: ({playerScreenPos.x:F1}, {playerScreenPos.y:F1}), " +
                     $"Normalized Y: {normalizedY:F3} ({normalizedY * 100f:F1}%), Threshold: {fadeThresholdY:F3} ({fadeThresholdY * 100f:F1}%), " +
                     $"Below threshold: {normalizedY < fadeThresholdY}, Current alpha: {hudCanvasGroup.alpha:F2}");
        }

        // Check if player is below threshold (closer to bottom of screen)
        bool currentBelowThreshold = normalizedY < fadeThresholdY;

        // Detect threshold crossing
        if (currentBelowThreshold != isBelowThreshold)
        {
            isBelowThreshold = currentBelowThreshold;
            Debug.Log($"[HudFader] Threshold crossed! Normalized Y: {normalizedY:F3}, Now below threshold: {isBelowThreshold}, Current alpha: {hudCanvasGroup.alpha:F2}");
            
            // Stop any existing fade
            if (fadeCoroutine != null)
            {
                Debug.Log("[HudFader] Stopping previous fade coroutine");
                StopCoroutine(fadeCoroutine);
            }

            // Target alpha based on threshold
            float targetAlpha = isBelowThreshold ? minAlpha : 1f;
            Debug.Log($"[HudFader] Starting fade to alpha: {targetAlpha:F2}");
            
            // Start fade to target alpha
            fadeCoroutine = StartCoroutine(FadeTo(targetAlpha));
        }
    }

    System.Collections.IEnumerator FadeTo(float targetAlpha)
    {
        if (hudCanvasGroup == null)
        {
            Debug.LogError("[HudFader] FadeTo called but hudCanvasGroup is null!");
            yield break;
        }
            
        // Starting from the live alpha rather than from 1 or minAlpha lets an interrupted fade
        // reverse smoothly from wherever it stopped.
        float startAlpha = hudCanvasGroup.alpha;
        Debug.Log($"[HudFader] FadeTo started: {startAlpha:F2} -> {targetAlpha:F2} over {fadeDuration}s");
        Debug.Log($"[HudFader] CanvasGroup: '{hudCanvasGroup.gameObject.name}', InstanceID: {hudCanvasGroup.GetInstanceID()}");
        
        float timer = 0f;
        int frameCount = 0;

        while (timer < fadeDuration)
        {
            timer += Time.deltaTime;
            // t runs from 0 to 1 over the duration; fading from 1 to 0.15 with t = 0.5 gives
            // 0.575.
            float t = Mathf.Clamp01(timer / fadeDuration);
            float newAlpha = Mathf.Lerp(startAlpha, targetAlpha, t);
            hudCanvasGroup.alpha = newAlpha;
            
            // Log every 10 frames to see if it's being overridden
            if (frameCount % 10 == 0)
            {
                float actualAlpha = hudCanvasGroup.alpha;
                if (!Mathf.Approximately(newAlpha, actualAlpha))
                {
                    Debug.LogWarning($"[HudFader] Alpha mismatch during fade! Set: {newAlpha:F4}, Actual: {actualAlpha:F4} - something may be overriding it!");
                }
            }
            frameCount++;
            
            yield return null;
        }

        // Covers the case where the loop never ran because fadeDuration is zero or negative.
        hudCanvasGroup.alpha = targetAlpha;
        float finalAlpha = hudCanvasGroup.alpha;
        Debug.Log($"[HudFader] FadeTo complete. Target: {targetAlpha:F2}, Final alpha: {finalAlpha:F2}");
        
        if (!Mathf.Approximately(targetAlpha, finalAlpha))
        {
            Debug.LogError($"[HudFader] WARNING: Alpha was set to {targetAlpha:F2} but is now {finalAlpha:F2}! Another script may be overriding the CanvasGroup alpha on '{hudCanvasGroup.gameObject.name}'!");
        }
    }
}
