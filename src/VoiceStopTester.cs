/*
 * Periodically stops whatever voice is playing and logs whether GetPlayedVoicePath reports it gone
 * right afterwards. Service lookup retries every 0.1 s through Invoke until the audio manager is
 * found. Update runs the test only while enableDebugLogs is on, so turning logs off also stops the
 * automatic StopVoice calls. A context-menu action performs the same stop on demand.
 */
using Naninovel;
using UnityEngine;

/// <summary>
/// Simple test component to verify voice stopping functionality
/// </summary>
public class VoiceStopTester : MonoBehaviour
{
    [Header("Test Configuration")]
    [Tooltip("Enable debug logging")]
    public bool enableDebugLogs = true;
    
    [Tooltip("Test interval in seconds")]
    public float testInterval = 2.0f;
    
    private IAudioManager audioManager;
    private bool isInitialized = false;
    /// <summary>
    /// Starts at 0, so with testInterval 2 the first test runs once Time.time reaches about 2 s,
    /// and each later test comes at least 2 s after the previous one.
    /// </summary>
    private float lastTestTime = 0f;

    void Start()
    {
        InitializeServices();
    }

    private void InitializeServices()
    {
        if (isInitialized) return;

        try
        {
            audioManager = Engine.GetService<IAudioManager>();

            if (audioManager != null)
            {
                LogDebug("VoiceStopTester initialized successfully");
                isInitialized = true;
            }
            else
            {
                LogDebug("Services not available, retrying in 0.1s");
                Invoke(nameof(InitializeServices), 0.1f);
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"[VoiceStopTester] Failed to initialize: {ex.Message}");
            Invoke(nameof(InitializeServices), 0.1f);
        }
    }

    void Update()
    {
        if (!isInitialized || !enableDebugLogs) return;
        
        // Test voice stopping at intervals
        if (Time.time - lastTestTime >= testInterval)
        {
            TestVoiceStop();
            lastTestTime = Time.time;
        }
    }

    private void TestVoiceStop()
    {
        if (audioManager == null) return;

        string currentVoice = audioManager.GetPlayedVoicePath();
        LogDebug($"Current voice: {(string.IsNullOrEmpty(currentVoice) ? "None" : currentVoice)}");

        if (!string.IsNullOrEmpty(currentVoice))
        {
            LogDebug($"Testing StopVoice() on: {currentVoice}");
            
            // Reading the path straight after this call reports success only if the stop shows up
            // at once, within the same frame.
            audioManager.StopVoice();
            
            // Check if voice actually stopped
            string voiceAfter = audioManager.GetPlayedVoicePath();
            LogDebug($"Voice after StopVoice(): {(string.IsNullOrEmpty(voiceAfter) ? "None" : voiceAfter)}");
            
            if (!string.IsNullOrEmpty(voiceAfter))
            {
                LogDebug("❌ StopVoice() FAILED - voice still playing!");
            }
            else
            {
                LogDebug("✅ StopVoice() SUCCESS - voice stopped");
            }
        }
    }

    private void LogDebug(string message)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[VoiceStopTester] {message}");
        }
    }

    /// <summary>
    /// Manual test method
    /// </summary>
    [ContextMenu("Force Stop Voice")]
    public void ForceStopVoice()
    {
        if (audioManager != null)
        {
            // StopVoice is called even when no voice is playing; the before and after paths are
            // logged either way.
            string currentVoice = audioManager.GetPlayedVoicePath();
            LogDebug($"Force stopping voice: {(string.IsNullOrEmpty(currentVoice) ? "None" : currentVoice)}");
            audioManager.StopVoice();
            string voiceAfter = audioManager.GetPlayedVoicePath();
            LogDebug($"Voice after force stop: {(string.IsNullOrEmpty(voiceAfter) ? "None" : voiceAfter)}");
        }
    }
}
