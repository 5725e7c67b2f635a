/*
 * Draws an on-screen debug panel of buttons that drive the restore-point singletons by hand and
 * log their results. Each button checks its singleton for null before calling it, so a missing
 * manager only logs a warning.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TestRestorePoint : MonoBehaviour
{
    [Header("Test Controls")]
    [SerializeField] private bool enableTestButtons = true;
    
    /// <summary>
    /// IMGUI code: OnGUI can run several times a frame, and GUILayout.Button returns true only on
    /// the event for the click, so each action fires once per click.
    /// </summary>
    private void OnGUI()
    {
        if (!enableTestButtons) return;
        
        // The panel is fixed at 300 by 200 pixels, offset 10 pixels from the top-left corner.
        GUILayout.BeginArea(new Rect(10, 10, 300, 200));
        GUILayout.Label("Restore Point Test Controls", GUI.skin.box);
        
        if (GUILayout.Button("Save Current State"))
        {
            if (RestorePointManager.Instance != null)
            {
                RestorePointManager.Instance.SaveCurrentState();
            }
            else
            {
                Debug.LogWarning("RestorePointManager not found!");
            }
        }
        
        if (GUILayout.Button("Check Restore Point Info"))
        {
            if (RestorePointManager.Instance != null)
            {
                string info = RestorePointManager.Instance.GetRestorePointInfo();
                Debug.Log($"Restore Point Info: {info}");
            }
            else
            {
                Debug.LogWarning("RestorePointManager not found!");
            }
        }
        
        if (GUILayout.Button("Clear Restore Point"))
        {
            // Clearing goes through PlayerDataHolder, not RestorePointManager, so this button
            // depends on a different singleton.
            if (PlayerDataHolder.Instance != null)
            {
                PlayerDataHolder.Instance.ClearRestorePoint();
            }
            else
            {
                Debug.LogWarning("PlayerDataHolder not found!");
            }
        }
        
        if (GUILayout.Button("Test Naninovel Commands"))
        {
            // Only prints example script lines; no command is executed.
            Debug.Log("Use these commands in your .nani scripts:");
            Debug.Log("@setRestorePoint scene=\"AVG\" script=\"Prologue\"");
            Debug.Log("@clearRestorePoint");
        }
        
        if (GUILayout.Button("Test Load Restore Point Scene"))
        {
            if (RestorePointManager.Instance != null)
            {
                // Logs true as a loaded restore point and false as the fallback scene.
                bool result = RestorePointManager.Instance.LoadRestorePointScene("Menu", true, true);
                Debug.Log($"Load Restore Point Result: {(result ? "Restore point loaded" : "Fallback scene loaded")}");
            }
            else
            {
                Debug.LogWarning("RestorePointManager not found!");
            }
        }
        
        if (GUILayout.Button("Check Has Valid Restore Point"))
        {
            if (RestorePointManager.Instance != null)
            {
                bool hasValid = RestorePointManager.Instance.HasValidRestorePoint();
                Debug.Log($"Has Valid Restore Point: {hasValid}");
            }
            else
            {
                Debug.LogWarning("RestorePointManager not found!");
            }
        }
        
        GUILayout.EndArea();
    }
}
