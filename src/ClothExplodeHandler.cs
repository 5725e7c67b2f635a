/*
 * Pauses combat and turns off the camera named "UI Cam" while this object is enabled, then
 * switches back to gameplay and turns the camera on again when it is disabled.
 */
using UnityEngine;

public class ClothExplodeHandler : MonoBehaviour
{
    private Camera uiCamera;

    private void Awake()
    {
        // Find the UI camera by its GameObject name
        GameObject uiCamObj = GameObject.Find("UI Cam");
        // The camera is looked up only once, in Awake. If it is missing, enabling and disabling
        // still change the combat state.
        uiCamera = uiCamObj != null ? uiCamObj.GetComponent<Camera>() : null;

        if (uiCamera == null)
        {
            Debug.LogWarning("⚠️ UI Cam not found in the scene!");
        }
    }

    private void OnEnable()
    {
        if (CombatManager.instance != null)
            CombatManager.instance.ChangeState(CombatManager.GameState.Paused);

        if (uiCamera != null)
        {
            uiCamera.enabled = false;
            Debug.Log("UI Camera disabled");
        }
    }

    private void OnDisable()
    {
        if (CombatManager.instance != null)
            CombatManager.instance.ChangeState(CombatManager.GameState.Gameplay);

        if (uiCamera != null)
        {
            uiCamera.enabled = true;
            Debug.Log("UI Camera re-enabled");
        }
    }
}
