/*
 * Sets a menu button's label from whether a restore point exists, and on click asks
 * RestorePointManager to load that point, passing fallbackScene and the two transition flags.
 * Start fills in missing Button and Text references from this object or its children, adds the
 * click listener and sets the label; OnDestroy removes the listener. If no RestorePointManager
 * instance exists at click time, GameManager loads fallbackScene directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinueGameButton : MonoBehaviour
{
    [Header("UI References")]
    [SerializeField] private Button continueButton;
    [SerializeField] private Text continueButtonText;
    
    [Header("Continue Game Settings")]
    [SerializeField] private string fallbackScene = "Menu"; // Scene to load if no restore point exists
    /// <summary>
    /// When both flags are true, LoadFallbackSceneDirectly uses the loading screen and ignores
    /// useFade.
    /// </summary>
    [SerializeField] private bool useLoadingScreen = true;
    [SerializeField] private bool useFade = true;
    
    void Start()
    {
        // Find button components if not assigned
        if (continueButton == null)
            continueButton = GetComponent<Button>();
            
        if (continueButtonText == null)
            continueButtonText = GetComponentInChildren<Text>();
            
        // Add button click listener
        if (continueButton != null)
            continueButton.onClick.AddListener(OnContinueButtonClicked);
            
        // Update button text based on restore point availability
        UpdateButtonText();
    }
    
    /// <summary>
    /// Updates the button text to reflect whether a restore point is available
    /// </summary>
    private void UpdateButtonText()
    {
        if (continueButtonText != null)
        {
            // The label is set only from Start, so it stays the same if a restore point is created
            // or cleared later.
            if (RestorePointManager.Instance != null && RestorePointManager.Instance.HasValidRestorePoint())
            {
                // Without a PlayerDataHolder instance the script name is empty, so the label falls
                // through to the scene branch and shows "Unknown".
                string restoreScene = PlayerDataHolder.Instance?.GetRestorePointScene() ?? "Unknown";
                string restoreScript = PlayerDataHolder.Instance?.GetRestorePointScript() ?? "";
                
                // A non-empty script name takes priority over the scene name in the label.
                if (!string.IsNullOrEmpty(restoreScript))
                {
                    continueButtonText.text = $"Continue Story ({restoreScript})";
                }
                else
                {
                    continueButtonText.text = $"Continue Game ({restoreScene})";
                }
            }
            else
            {
                continueButtonText.text = "New Game";
            }
        }
    }
    
    /// <summary>
    /// Called when the continue button is clicked
    /// </summary>
    private void OnContinueButtonClicked()
    {
        if (RestorePointManager.Instance != null)
        {
            Debug.Log("🎮 Continue button clicked - attempting to load restore point...");
            // On false this component only logs and does not call LoadFallbackSceneDirectly
            // itself.
            bool success = RestorePointManager.Instance.LoadRestorePointScene(fallbackScene, useLoadingScreen, useFade);
            
            if (success)
            {
                Debug.Log("✅ Restore point loaded successfully");
            }
            else
            {
                Debug.Log("🔄 No restore point found, loading fallback scene");
            }
        }
        else
        {
            Debug.LogError("❌ RestorePointManager not found! Loading fallback scene directly.");
            LoadFallbackSceneDirectly();
        }
    }
    
    /// <summary>
    /// Loads the fallback scene directly as a last resort
    /// </summary>
    private void LoadFallbackSceneDirectly()
    {
        if (GameManager.Instance != null)
        {
            // Checked in order loading screen, fade, plain change; for example useLoadingScreen
            // false and useFade true gives a fade.
            if (useLoadingScreen)
            {
                GameManager.Instance.ChangeSceneWithLoading(fallbackScene);
            }
            else if (useFade)
            {
                GameManager.Instance.ChangeSceneWithFade(fallbackScene);
            }
            else
            {
                GameManager.Instance.ChangeScene(fallbackScene);
            }
        }
        else
        {
            Debug.LogError("❌ GameManager not found! Cannot load fallback scene.");
        }
    }
    
    /// <summary>
    /// Mirrors the AddListener in Start, so a destroyed component is not left on the button's click
    /// event.
    /// </summary>
    void OnDestroy()
    {
        // Remove button click listener
        if (continueButton != null)
            continueButton.onClick.RemoveListener(OnContinueButtonClicked);
    }
}
