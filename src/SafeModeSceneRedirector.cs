/*
 * Sets up a one-shot startup check that waits two frames and 0.1 scaled seconds, logs the
 * safe-mode value from PlayerPrefs and from both SettingsSaver loaders, then sends the scene
 * change through GameManagerSwitch. Only SafeModeManager.Instance.IsSafeMode picks the target
 * scene; the other values are only logged. When safe mode is on the target is fallbackSceneName,
 * otherwise unsafeSceneName, and the switch waits sceneSwitchDelay in a second coroutine. No
 * switch happens when there is no manager instance or no gameManagerSwitch. F5 flips the manager's
 * flag and runs the same check again, so every press schedules another switch.
 */
using System.Collections;
using UnityEngine;

public class SafeModeSceneRedirector : MonoBehaviour
{
    [Tooltip("Drag your GameManagerSwitch object here.")]
    public GameManagerSwitch gameManagerSwitch;
    
    [Tooltip("Name of the safe scene to switch to when Safe Mode is on.")]
    public string fallbackSceneName = "MainMenu";
    
    [Tooltip("Name of the unsafe scene to switch to when Safe Mode is off.")]
    public string unsafeSceneName = "UnsafeScene";
    
    [Tooltip("Delay in seconds before switching scenes.")]
    public float sceneSwitchDelay = 1.0f; // wait before switching

    void Start()
    {
        // Runs as a coroutine so the check can yield frames instead of reading state during Start.
        StartCoroutine(CheckSafeModeAfterInitialization());
    }
    
    IEnumerator CheckSafeModeAfterInitialization()
    {
        // Wait for SafeModeManager to initialize
        yield return null;
        yield return null; // Wait an extra frame to be safe
        
        // WaitForSeconds uses scaled time, so this wait only advances while Time.timeScale is
        // above zero.
        yield return new WaitForSeconds(0.1f);
        
        // Check ALL possible sources of safe mode state
        int rawPref = PlayerPrefs.GetInt("SafeMode", -1);
        Debug.Log($"[SafeModeSceneRedirector] Raw PlayerPrefs SafeMode value: {rawPref} (0=OFF, 1=ON, -1=not set)");
        
        bool hasKey = PlayerPrefs.HasKey("SafeMode");
        Debug.Log($"[SafeModeSceneRedirector] PlayerPrefs has SafeMode key: {hasKey}");
        
        // These SettingsSaver results are logged only; the branch below never reads them.
        bool settingsSaverState = SettingsSaver.LoadSafeMode();
        Debug.Log($"[SafeModeSceneRedirector] SettingsSaver.LoadSafeMode() returns: {settingsSaverState}");
        bool standaloneFallback = SettingsSaver.LoadSafeModeWithFallback(fallbackValue: true);
        Debug.Log($"[SafeModeSceneRedirector] SettingsSaver.LoadSafeModeWithFallback(true) returns: {standaloneFallback}");

        // Check if SafeModeManager exists
        if (SafeModeManager.Instance != null)
        {
            Debug.Log($"[SafeModeSceneRedirector] SafeModeManager.Instance.IsSafeMode returns: {SafeModeManager.Instance.IsSafeMode}");
            
            if (gameManagerSwitch != null)
            {
                // Use the existing GameManagerSwitch to switch scenes safely
                if (SafeModeManager.Instance.IsSafeMode)
                {
                    Debug.LogWarning($"[SafeMode] Timeline scene is unsafe, switching to: {fallbackSceneName} via GameManagerSwitch after {sceneSwitchDelay} seconds.");
                    // The delay runs in its own coroutine, so this check finishes at once while
                    // the switch is still pending.
                    StartCoroutine(SwitchSceneWithDelay(fallbackSceneName));
                }
                else
                {
                    Debug.LogWarning($"[SafeMode] Safe mode is off, switching to: {unsafeSceneName} via GameManagerSwitch after {sceneSwitchDelay} seconds.");
                    StartCoroutine(SwitchSceneWithDelay(unsafeSceneName));
                }
            }
            else
            {
                Debug.LogError($"[SafeMode] GameManagerSwitch reference is missing! Cannot switch scene.");
            }
        }
        else
        {
            Debug.LogWarning("[SafeMode] SafeModeManager.Instance is null. Scene will play as normal.");
        }
    }
    
    // Coroutine to switch scenes after delay
    IEnumerator SwitchSceneWithDelay(string sceneName)
    {
        // Scaled time again; with the default 1.0 and the 0.1 s wait above, the change comes about
        // 1.1 s plus two frames after Start.
        yield return new WaitForSeconds(sceneSwitchDelay);
        gameManagerSwitch.ChangeSceneSwitch(sceneName);
    }
    
    void Update()
    {
        // Press F5 to toggle safe mode and see immediate changes
        if (Input.GetKeyDown(KeyCode.F5))
        {
            ToggleSafeModeForTesting();
        }
    }
    
    void ToggleSafeModeForTesting()
    {
        if (SafeModeManager.Instance != null)
        {
            bool currentSafeMode = SafeModeManager.Instance.IsSafeMode;
            bool newSafeMode = !currentSafeMode;
            
            // The check restarted below reads IsSafeMode again, so the new value chooses the
            // scene: after toggling on, the fallback scene is loaded.
            SafeModeManager.Instance.SetSafeMode(newSafeMode);
            Debug.Log($"[SafeModeSceneRedirector] 🧪 TEST: Safe Mode toggled from {currentSafeMode} to {newSafeMode}");
            
            // Recheck immediately after toggling
            StartCoroutine(CheckSafeModeAfterInitialization());
        }
        else
        {
            Debug.LogError("[SafeModeSceneRedirector] Cannot toggle safe mode - SafeModeManager.Instance is null!");
        }
    }
}
