using UnityEngine;
using Naninovel;
using Naninovel.Commands;

namespace BravaTec.UI
{
    /// <summary>
    /// Helper script for main menu functionality
    /// Provides easy-to-use methods for returning to main menu
    /// </summary>
    public class MainMenuHelper : MonoBehaviour
    {
        [Header("Confirmation Settings")]
        [SerializeField] 
        [Tooltip("Show confirmation dialog before returning to main menu")]
        private bool showConfirmation = true;
        
        [SerializeField] 
        [Tooltip("Custom confirmation message")]
        private string confirmationMessage = "Are you sure you want to return to the main menu?\nAny unsaved progress will be lost.";


        /// <summary>
        /// Method 1: Using ExitToTitle command directly (RECOMMENDED)
        /// </summary>
        public async void ReturnToMainMenuDirect()
        {
            // When the player declines the confirmation, nothing happens and the title screen is
            // not shown.
            if (showConfirmation && !await ShowConfirmation())
                return;

            // async void: any exception after this point is not caught by the caller, such as a UI
            // button.
            await new ExitToTitle().ExecuteAsync();
        }

        /// <summary>
        /// Method 2: Using ResetStateAsync + ShowUIAsync (Alternative approach)
        /// </summary>
        public async void ReturnToMainMenuManual()
        {
            if (showConfirmation && !await ShowConfirmation())
                return;

            // Shows the title UI by hand after the reset instead of running the exit-to-title
            // command.
            var stateManager = Engine.GetService<IStateManager>();
            var uiManager = Engine.GetService<IUIManager>();
            
            // Reset to game boot state (this resets variables, characters, etc.)
            await stateManager.ResetStateAsync();
            
            // Get the title UI and make it visible
            var titleUI = uiManager.GetUI<Naninovel.UI.ITitleUI>();
            if (titleUI != null)
            {
                titleUI.Show();
            }
        }

        /// <summary>
        /// Method 3: Script-based approach (for complex main menu logic)
        /// Creates a script that handles the main menu transition
        /// </summary>
        public void ReturnToMainMenuViaScript()
        {
            // Checks the engine first, since the service lookup below needs an initialized engine.
            if (!Engine.Initialized)
            {
                Debug.LogWarning("Cannot return to main menu - Naninovel Engine not initialized");
                return;
            }

            var scriptPlayer = Engine.GetService<IScriptPlayer>();
            
            // Create a script that goes to main menu
            var mainMenuScript = Script.FromText("ReturnToMainMenu", "@title");
            scriptPlayer.PreloadAndPlayAsync(mainMenuScript);
        }

        /// <summary>
        /// Method 4: Using a Naninovel script for main menu transition
        /// </summary>
        [ContextMenu("Return to Main Menu (Script)")]
        public void ReturnToMainMenuScript()
        {
            var scriptPlayer = Engine.GetService<IScriptPlayer>();
            // Unlike ReturnToMainMenuViaScript, this one does not check Engine.Initialized and
            // relies on the service being null instead.
            if (scriptPlayer != null)
            {
                var mainMenuScript = Script.FromText("ReturnToMainMenuScript", "@title");
                scriptPlayer.PreloadAndPlayAsync(mainMenuScript);
            }
        }

        /// <summary>
        /// Method 5: Quick exit from any Naninovel UI (Pause Menu, etc.)
        /// Call this from any UI button to return to main menu
        /// </summary>
        public void OnPauseMenuExitClicked()
        {
            // Hide pause UI first
            var pauseUI = Engine.GetService<IUIManager>().GetUI<Naninovel.UI.IPauseUI>();
            if (pauseUI != null)
            {
                // Hides the pause UI before the confirmation, so declining leaves the pause menu
                // closed.
                pauseUI.Hide();
            }

            // Then exit to title
            ReturnToMainMenuDirect();
        }

        /// <summary>
        /// Method 6: Force return to main menu even during intro/sequences
        /// Use this as an emergency exit method
        /// </summary>
        public async void EmergencyExitToMainMenu()
        {
            Debug.Log("Emergency exit to main menu triggered");
            
            // Skip any confirmation for emergency exit
            await new ExitToTitle().ExecuteAsync();
        }

        /// <summary>
        /// Method 7: Return to main menu with custom cleanup
        /// Use this if you need to perform additional cleanup before returning
        /// </summary>
        public async void ReturnToMainMenuWithCleanup()
        {
            if (showConfirmation && !await ShowConfirmation())
                return;

            // Perform any custom cleanup here
            await PerformCustomCleanup();
            
            // Then exit to title
            await new ExitToTitle().ExecuteAsync();
        }

        /// <summary>
        /// Helper method to show confirmation dialog
        /// </summary>
        private async UniTask<bool> ShowConfirmation()
        {
            var uiManager = Engine.GetService<IUIManager>();
            var confirmUI = uiManager.GetUI<Naninovel.UI.IConfirmationUI>();
            
            if (confirmUI != null)
            {
                // Returns the player's choice; without a confirmation UI the method falls back to
                // true and the exit goes ahead unasked.
                return await confirmUI.ConfirmAsync(confirmationMessage);
            }
            
            // Fallback: if no confirmation UI available, just return true
            Debug.LogWarning("No confirmation UI available, proceeding without confirmation");
            return true;
        }

        /// <summary>
        /// Helper method for custom cleanup before returning to main menu
        /// </summary>
        private async UniTask PerformCustomCleanup()
        {
            Debug.Log("Performing custom cleanup before main menu...");
            
            var stateManager = Engine.GetService<IStateManager>();
            
            // Save current progress
            if (stateManager != null)
            {
                try
                {
                    // Every call writes to the same slot name, so each cleanup exit overwrites the
                    // previous save.
                    await stateManager.SaveGameAsync("auto-save-before-exit");
                    Debug.Log("Auto-save completed before main menu exit");
                }
                catch (System.Exception e)
                {
                    // A failed save is only logged and the exit still goes ahead.
                    Debug.LogWarning($"Auto-save failed: {e.Message}");
                }
            }

            // Small delay to ensure all cleanup completes
            await UniTask.Delay(100);
        }

        /// <summary>
        /// Check if return to main menu is currently possible
        /// </summary>
        public bool CanReturnToMainMenu()
        {
            // Returns false only before the engine is initialized; once it is, the result is
            // always true.
            if (!Engine.Initialized)
                return false;

            var scriptPlayer = Engine.GetService<IScriptPlayer>();
            if (scriptPlayer != null)
            {
                _ = scriptPlayer.Playing;
                return true;
            }

            return true;
        }

        /// <summary>
        /// Get current game state info (useful for debugging or save system)
        /// </summary>
        public string GetCurrentStateInfo()
        {
            if (!Engine.Initialized)
                return "Engine not initialized";

            var scriptPlayer = Engine.GetService<IScriptPlayer>();
            if (scriptPlayer?.PlayedScript != null)
            {
                // PlayedCommand can be null, in which case the line part of the text is empty.
                return $"Currently playing: {scriptPlayer.PlayedScript.Name} at line {scriptPlayer.PlayedCommand?.PlaybackSpot.LineIndex}";
            }

            return "No script currently playing";
        }

        #region UI Button Methods
        // These methods can be directly linked to UI buttons in the inspector

        public void OnMainMenuButtonClick()
        {
            ReturnToMainMenuDirect();
        }

        public void OnQuitToTitleButtonClick()
        {
            // The quit-to-title button saves first, while the main menu button exits without
            // saving.
            ReturnToMainMenuWithCleanup();
        }

        public void OnEmergencyExitButtonClick()
        {
            EmergencyExitToMainMenu();
        }

        #endregion
    }
}
