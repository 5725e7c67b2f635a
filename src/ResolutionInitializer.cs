using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sets the saved fullscreen mode, then a 16:9 resolution, only for the first instance to wake in a
/// session.
/// </summary>
public class ResolutionInitializer : MonoBehaviour
{
    [Header("Settings")]
    [Tooltip("Enable debug logging")]
    [SerializeField] private bool debugMode = false;

    // Static flag to track if we've already applied settings
    private static bool s_initialDisplayApplied = false;

    // Display state requested this frame; Screen values may lag behind Screen.SetResolution
    private int m_targetWidth;
    private int m_targetHeight;
    private bool m_targetFullscreen;

    private void Awake()
    {
        // Only apply settings once per application session
        if (s_initialDisplayApplied)
        {
            return;
        }

        s_initialDisplayApplied = true;

        // Apply saved fullscreen setting first
        ApplySavedFullscreenSetting();

        // Then apply 16:9 resolution
        Apply16x9Resolution();
    }

    private void ApplySavedFullscreenSetting()
    {
        // Get saved fullscreen setting
        bool savedFullscreen = SettingsSaver.LoadFullscreen();
        m_targetWidth = Screen.width;
        m_targetHeight = Screen.height;
        m_targetFullscreen = Screen.fullScreen;
        if (debugMode)
        {
            Debug.Log($"[ResolutionInitializer] Loading saved fullscreen setting: {savedFullscreen}");
            Debug.Log($"[ResolutionInitializer] Current fullscreen state: {Screen.fullScreen}");
        }

        // Apply saved fullscreen setting if different from current
        if (Screen.fullScreen != savedFullscreen)
        {
            if (debugMode)
            {
                Debug.Log($"[ResolutionInitializer] Applying saved fullscreen setting: {savedFullscreen}");
            }

            // Get saved resolution (or default to current)
            Resolution savedRes = SettingsSaver.LoadResolution();

            // Apply both resolution and fullscreen
            Screen.SetResolution(savedRes.width, savedRes.height, savedFullscreen, savedRes.refreshRate);
            m_targetWidth = savedRes.width;
            m_targetHeight = savedRes.height;
            m_targetFullscreen = savedFullscreen;
        }
        else
        {
            if (debugMode)
            {
                Debug.Log($"[ResolutionInitializer] Fullscreen setting already matches saved value");
            }
        }
    }

    private void Apply16x9Resolution()
    {
        // Screen.SetResolution may only take effect on a later frame, so use the size requested
        // above rather than Screen values.
        int currentWidth = m_targetWidth;
        int currentHeight = m_targetHeight;

        // Create a Resolution object from current dimensions
        Resolution currentRes = new Resolution
        {
            width = currentWidth,
            height = currentHeight,
            refreshRate = Screen.currentResolution.refreshRate
        };

        if (debugMode)
        {
            Debug.Log($"[ResolutionInitializer] Current resolution: {currentWidth}x{currentHeight}");
            Debug.Log($"[ResolutionInitializer] Fullscreen: {Screen.fullScreen}");
        }

        // Check if current resolution is 16:9
        bool is16x9 = SettingsSaver.IsResolution16x9(currentRes);

        if (debugMode)
        {
            // A zero height gives an infinite ratio; this is only used for logging.
            float currentRatio = (float)currentWidth / currentHeight;
            Debug.Log($"[ResolutionInitializer] Current aspect ratio: {currentRatio:F3} (16:9 = 1.778)");
            Debug.Log($"[ResolutionInitializer] Is 16:9: {is16x9}");
        }

        // Only change resolution if not already 16:9
        if (!is16x9)
        {
            // Get closest 16:9 resolution
            Resolution closest16x9 = SettingsSaver.GetClosest16x9Resolution(currentRes);

            // If the closest 16:9 match is the current size, nothing is set or saved.
            if (closest16x9.width != currentWidth || closest16x9.height != currentHeight)
            {
                // Get current fullscreen state
                bool isFullscreen = m_targetFullscreen;

                if (debugMode)
                {
                    Debug.Log($"[ResolutionInitializer] Applying 16:9 resolution: {closest16x9.width}x{closest16x9.height} @{closest16x9.refreshRate}Hz (Fullscreen: {isFullscreen})");
                }

                // Apply the resolution
                Screen.SetResolution(
                    closest16x9.width,
                    closest16x9.height,
                    isFullscreen,
                    closest16x9.refreshRate
                );

                // Save this resolution to PlayerPrefs (native resolution)
                SettingsSaver.SaveResolution(closest16x9);

                //by changing resolution you need to update the layered objects camera
                if (LayeredObjectsCamera.Instance != null)
                {
                    // The render texture needs the new size; if no instance exists yet, nothing
                    // updates it here.
                    LayeredObjectsCamera.Instance.UpdateRenderTextureResolution();
                }


                if (debugMode)
                {
                    Debug.Log($"[ResolutionInitializer] Resolution applied successfully");
                }
            }
            else
            {
                if (debugMode)
                {
                    Debug.Log($"[ResolutionInitializer] Current resolution is already the closest 16:9 match");
                }
            }
        }
        else
        {
            if (debugMode)
            {
                Debug.Log($"[ResolutionInitializer] Current resolution is already 16:9, no change needed");
            }
        }
    }
}
