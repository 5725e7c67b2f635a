/*
 * Turns on a confirm button when StageManager already holds a selected stage, and on click loads
 * that stage through GameManagerSwitch with a fade. Setup runs once from Start. If no
 * GameManagerSwitch is found, setup stops before the click handler is attached.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CharacterSelectManager : MonoBehaviour
{
    [Header("UI References")]
    [SerializeField] private Button confirmButton;

    [Header("Debug")]
    [SerializeField] private bool showDebugLogs = true;

    private GameManagerSwitch gameManagerSwitch;

    private void Start()
    {
        InitializeComponents();
    }

    private void InitializeComponents()
    {
        // Find GameManagerSwitch
        gameManagerSwitch = FindObjectOfType<GameManagerSwitch>();
        if (gameManagerSwitch == null)
        {
            Debug.LogError("❌ GameManagerSwitch not found in scene!");
            return;
        }

        // Setup confirm button
        if (confirmButton != null)
        {
            confirmButton.onClick.AddListener(OnConfirmButtonClicked);
            
            // Set initial button state - disabled until scene is selected
            string currentScene = StageManager.Instance?.GetSelectedStage();
            // The interactable state is computed once, from the selection at Start. Nothing in
            // this class updates it when the selection changes later.
            confirmButton.interactable = !string.IsNullOrEmpty(currentScene);
        }
        else
        {
            Debug.LogError("❌ Confirm button not assigned!");
        }
    }

    private void OnConfirmButtonClicked()
    {
        // The selection is read again at click time instead of being cached, so the stage loaded
        // is whatever StageManager holds at that moment.
        string currentScene = StageManager.Instance?.GetSelectedStage();
        if (!string.IsNullOrEmpty(currentScene))
        {
            if (showDebugLogs)
            {
                Debug.Log($"🎮 Loading stage: {currentScene}");
            }

            // Load the selected stage using GameManagerSwitch
            gameManagerSwitch.LoadSceneSwitchFade(currentScene);
        }
        else
        {
            Debug.LogError("❌ No stage selected!");
        }
    }

    private void OnDestroy()
    {
        // Unsubscribe from events
        if (confirmButton != null)
        {
            confirmButton.onClick.RemoveListener(OnConfirmButtonClicked);
        }
    }
}
