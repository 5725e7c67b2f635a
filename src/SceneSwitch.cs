/*
 * Scene-side hooks for entering and leaving a cutscene overlay. StartCutscene deactivates the
 * CombatManager found at Start and asks SceneController to load the overlay. SwitchBackToGame
 * reactivates combat and asks SceneController to unload the overlay and restore the named main
 * scene.
 */
using UnityEngine;

public class SceneSwitch : MonoBehaviour
{
    [SerializeField]
    private string overlaySceneName; // Name of the scene to switch to
    [SerializeField]
    private string mainGameSceneName; // Name of the main game scene

    private CombatManager combatManager; // Reference to the CombatManager

    private void Start()
    {
        // Found once at Start. If it is missing, both switch methods skip the combat calls and do
        // only the scene work.
        combatManager = Object.FindObjectOfType<CombatManager>();
        if (combatManager == null)
        {
            Debug.Log("CombatManager not found in the scene.");
        }
    }

    public void SwitchBackToGame()
    {
        // Re-activate the CombatManager
        if (combatManager != null)
        {
            combatManager.Reactivate();
        }

        // mainGameSceneName is not checked here; an empty name later makes the reactivation step
        // log an error instead of restoring a scene.
        if (SceneController.Instance != null && !string.IsNullOrEmpty(overlaySceneName))
        {
            Debug.Log("Attempting to unload scene: " + overlaySceneName + " and reactivate " + mainGameSceneName);
            SceneController.Instance.UnloadOverlayScene(overlaySceneName, mainGameSceneName);
        }
        else
        {
            Debug.LogError("SceneSwitch Error: SceneController instance is null or overlay scene name is not set. Overlay Scene Name: '" + overlaySceneName + "'");
        }
    }

    public void StartCutscene()
    {
        // Pause the CombatManager
        if (combatManager != null)
        {
            combatManager.Deactivate();
        }

        // Load the overlay scene
        if (SceneController.Instance != null && !string.IsNullOrEmpty(overlaySceneName))
        {
            SceneController.Instance.LoadOverlayScene(overlaySceneName);
        }
    }
}
