/*
 * Logs and draws an on-screen panel describing the GameManager singleton and the Naninovel engine,
 * with buttons that call GameManager's emergency-disable and two scene-change paths. Start writes
 * a one-time snapshot to the console, while OnGUI redraws the panel on every GUI event.
 */
using UnityEngine;

public class GameManagerDebugHelper : MonoBehaviour
{
    [Header("Debug Controls")]
    public bool showDebugGUI = true;
    
    private void Start()
    {
        Debug.Log("[GameManagerDebugHelper] Starting debug helper...");
        Debug.Log($"[GameManagerDebugHelper] GameManager.Instance: {GameManager.Instance != null}");
        Debug.Log($"[GameManagerDebugHelper] Naninovel Engine.Initialized: {Naninovel.Engine.Initialized}");
        
        // The safe-mode and scene-manager queries run only when the singleton exists, so a missing
        // GameManager produces just the two log lines above.
        if (GameManager.Instance != null)
        {
            Debug.Log($"[GameManagerDebugHelper] Safe mode enabled: {GameManager.Instance.IsNaninovelSafeModeEnabled()}");
            Debug.Log(GameManager.Instance.GetSceneManagerStatus());
        }
    }
    
    private void OnGUI()
    {
        // Checked on each OnGUI call, so toggling showDebugGUI at runtime hides or shows the panel
        // from the next GUI event.
        if (!showDebugGUI) return;
        
        // Fixed 400×300 pixel area at the top-left; everything up to EndArea is laid out inside
        // it, so the Begin and End calls must stay paired.
        GUILayout.BeginArea(new Rect(10, 10, 400, 300));
        GUILayout.Label("GameManager Debug Helper", GUI.skin.box);
        
        if (GameManager.Instance == null)
        {
            GUILayout.Label("❌ GameManager.Instance is NULL!");
        }
        else
        {
            GUILayout.Label("✅ GameManager.Instance exists");
            GUILayout.Label($"Safe Mode: {GameManager.Instance.IsNaninovelSafeModeEnabled()}");
            
            if (GUILayout.Button("Emergency Disable All Naninovel Integration"))
            {
                GameManager.Instance.EmergencyDisableNaninovelIntegration();
            }
            
            if (GUILayout.Button("Test Normal Scene Change"))
            {
                // The try block logs an exception from the scene change, so it does not leave this
                // OnGUI pass before EndArea runs.
                try
                {
                    Debug.Log("[Debug] Testing normal scene change...");
                    GameManager.Instance.UnsafeChangeScene("TestScene");
                }
                catch (System.Exception e)
                {
                    Debug.LogError($"[Debug] Error in normal scene change: {e}");
                }
            }
            
            if (GUILayout.Button("Test Safe Scene Change"))
            {
                try
                {
                    Debug.Log("[Debug] Testing safe scene change...");
                    GameManager.Instance.SafeChangeScene("TestScene");
                }
                catch (System.Exception e)
                {
                    Debug.LogError($"[Debug] Error in safe scene change: {e}");
                }
            }
        }
        
        // Drawn whether or not GameManager exists, since neither value depends on it.
        GUILayout.Label($"Naninovel Initialized: {Naninovel.Engine.Initialized}");
        GUILayout.Label($"Current Scene: {UnityEngine.SceneManagement.SceneManager.GetActiveScene().name}");
        
        GUILayout.EndArea();
    }
}
