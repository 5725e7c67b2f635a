/*
 * Shows a two-button dialogue that lets the player pick between a gallery scene and a replay
 * scene, and reports the choice through a callback from the caller. A caller passes both names and
 * a callback to ShowDialogue, which stores them in fields. A button click hands the matching name
 * to that callback, and HideDialogue then clears the stored state. The visible part is
 * dialoguePanel when it is assigned, otherwise this GameObject itself; Awake and HideDialogue
 * choose that target the same way. isShowing and hasInitialized keep Awake from hiding a dialogue
 * that ShowDialogue has just activated.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class SceneChoiceDialogue : MonoBehaviour
{
    [Header("UI Elements")]
    [Tooltip("The main panel/dialogue box GameObject")]
    [SerializeField] private GameObject dialoguePanel;
    
    [Tooltip("Button for Gallery option")]
    [SerializeField] private Button galleryButton;
    
    [Tooltip("Button for Replay option")]
    [SerializeField] private Button replayButton;

    /// <summary>
    /// Callback from the latest ShowDialogue call; HideDialogue sets it back to null only while
    /// isShowing is true.
    /// </summary>
    private Action<string> onSceneSelected;
    private string currentGalleryScene;
    private string currentReplayScene;
    /// <summary>
    /// Set by ShowDialogue before it activates the object, so an Awake triggered by that activation
    /// sees true and leaves the dialogue visible.
    /// </summary>
    private bool isShowing = false;
    /// <summary>
    /// Makes the start-hidden step in Awake run once; HideDialogue also checks it before
    /// deactivating the whole GameObject.
    /// </summary>
    private bool hasInitialized = false;

    /// <summary>
    /// On first activation, hides the dialogue unless a ShowDialogue call caused the activation.
    /// Example: with the object inactive in the scene, ShowDialogue sets isShowing to true and then
    /// SetActive(true) runs Awake, which skips the hiding.
    /// </summary>
    void Awake()
    {
        SetupButtons();
        
        // Always start with panel hidden (unless we're showing it)
        // Only disable if we haven't been explicitly shown
        if (!hasInitialized)
        {
            // Check if panel should be hidden (not currently showing)
            if (!isShowing)
            {
                if (dialoguePanel != null)
                {
                    dialoguePanel.SetActive(false);
                }
                else
                {
                    // With no separate panel the whole GameObject is the dialogue, so it is
                    // deactivated here; that also runs OnDisable, which resets isShowing.
                    gameObject.SetActive(false);
                }
            }
            // Mark as initialized AFTER setup
            hasInitialized = true;
        }
    }

    void SetupButtons()
    {
        // Setup button listeners in Awake
        if (galleryButton != null)
        {
            // Runtime listeners are cleared before adding, so a later setup does not stack a
            // second handler on the same click.
            galleryButton.onClick.RemoveAllListeners();
            galleryButton.onClick.AddListener(OnGalleryButtonClicked);
            Debug.Log("SceneChoiceDialogue: Gallery button listener added.");
        }
        else
        {
            Debug.LogWarning("SceneChoiceDialogue: Gallery button is null in SetupButtons!");
        }

        if (replayButton != null)
        {
            replayButton.onClick.RemoveAllListeners();
            replayButton.onClick.AddListener(OnReplayButtonClicked);
            Debug.Log("SceneChoiceDialogue: Replay button listener added.");
        }
        else
        {
            Debug.LogWarning("SceneChoiceDialogue: Replay button is null in SetupButtons!");
        }
    }

    /// <summary>
    /// Shows the dialogue with Gallery and Replay scene names.
    /// </summary>
    /// <param name="gallerySceneName">Name of the gallery scene.</param>
    /// <param name="replaySceneName">Name of the replay scene.</param>
    /// <param name="onSelected">Callback invoked with the selected scene name.</param>
    public void ShowDialogue(string gallerySceneName, string replaySceneName, Action<string> onSelected)
    {
        // Both names are required; on a null or empty name nothing is stored and the dialogue
        // stays in whatever state it was in.
        if (string.IsNullOrEmpty(gallerySceneName) || string.IsNullOrEmpty(replaySceneName))
        {
            Debug.LogError("SceneChoiceDialogue: Cannot show dialogue - Gallery or Replay scene name is empty!");
            return;
        }

        currentGalleryScene = gallerySceneName;
        currentReplayScene = replaySceneName;
        onSceneSelected = onSelected;
        // Must be set before the activation below, so that an Awake running for the first time
        // keeps the dialogue open.
        isShowing = true;
            
        Debug.Log($"SceneChoiceDialogue: ShowDialogue called with Gallery: '{gallerySceneName}', Replay: '{replaySceneName}', Callback: {(onSelected != null ? "SET" : "NULL")}");

        // Ensure GameObject is active
        if (!gameObject.activeSelf)
        {
            // An inactive object leaves the buttons unclickable; if this is its first activation,
            // Awake runs here and sees isShowing as true.
            gameObject.SetActive(true);
        }

        // Show panel if we have a separate dialogue panel
        if (dialoguePanel != null)
        {
            dialoguePanel.SetActive(true);
        }
        
        // Ensure EventSystem exists for button interactions
        if (EventSystem.current == null)
        {
            // Only logged; the dialogue still opens, but clicks cannot reach the buttons without
            // an EventSystem.
            Debug.LogError("SceneChoiceDialogue: No EventSystem found in scene! Buttons will not work without an EventSystem.");
        }
        
        // Ensure buttons are interactable and active
        if (galleryButton != null)
        {
            // Each show forces the button into a clickable state: interactable, active, and with
            // its target graphic receiving raycasts, since UI clicks are found by raycasting
            // against that graphic.
            galleryButton.interactable = true;
            if (!galleryButton.gameObject.activeSelf)
            {
                galleryButton.gameObject.SetActive(true);
            }
            // Ensure the button has a valid target graphic
            var graphic = galleryButton.targetGraphic;
            if (graphic != null)
            {
                graphic.raycastTarget = true;
            }
            // Re-register listener each time to ensure it's active
            galleryButton.onClick.RemoveAllListeners();
            // Re-registering replaces the runtime listeners on the button, so after every show a
            // click reaches exactly one OnGalleryButtonClicked.
            galleryButton.onClick.AddListener(OnGalleryButtonClicked);
            Debug.Log($"SceneChoiceDialogue: Gallery button setup complete. Interactable: {galleryButton.interactable}, Active: {galleryButton.gameObject.activeSelf}, RaycastTarget: {(graphic != null ? graphic.raycastTarget.ToString() : "N/A")}");
        }
        else
        {
            Debug.LogError("SceneChoiceDialogue: Gallery button is null!");
        }
        
        // Same preparation as the gallery button above, wired to OnReplayButtonClicked.
        if (replayButton != null)
        {
            replayButton.interactable = true;
            if (!replayButton.gameObject.activeSelf)
            {
                replayButton.gameObject.SetActive(true);
            }
            // Ensure the button has a valid target graphic
            var graphic = replayButton.targetGraphic;
            if (graphic != null)
            {
                graphic.raycastTarget = true;
            }
            // Re-register listener each time to ensure it's active
            replayButton.onClick.RemoveAllListeners();
            replayButton.onClick.AddListener(OnReplayButtonClicked);
            Debug.Log($"SceneChoiceDialogue: Replay button setup complete. Interactable: {replayButton.interactable}, Active: {replayButton.gameObject.activeSelf}, RaycastTarget: {(graphic != null ? graphic.raycastTarget.ToString() : "N/A")}");
        }
        else
        {
            Debug.LogError("SceneChoiceDialogue: Replay button is null!");
        }
    }

    /// <summary>
    /// Shows the dialogue using SceneChoiceData.
    /// </summary>
    /// <param name="sceneData">The scene choice data containing both scene names.</param>
    /// <param name="onSelected">Callback invoked with the selected scene name.</param>
    public void ShowDialogue(SceneChoiceData sceneData, Action<string> onSelected)
    {
        // Checks the data object first, then forwards its two names to the string overload; a null
        // or invalid object is logged and ignored.
        if (sceneData == null)
        {
            Debug.LogError("SceneChoiceDialogue: Cannot show dialogue - SceneChoiceData is null!");
            return;
        }

        if (!sceneData.IsValid())
        {
            Debug.LogError("SceneChoiceDialogue: Cannot show dialogue - SceneChoiceData is invalid (missing scene names)!");
            return;
        }

        ShowDialogue(sceneData.GallerySceneName, sceneData.ReplaySceneName, onSelected);
    }

    /// <summary>
    /// Hides the dialogue.
    /// </summary>
    public void HideDialogue()
    {
        // State is cleared only while showing, but the visual target is hidden either way, so a
        // second call just hides it again.
        if (isShowing)
        {
            isShowing = false;
            currentGalleryScene = null;
            currentReplayScene = null;
            onSceneSelected = null;
        }

        // Hide panel if we have a separate dialogue panel
        if (dialoguePanel != null)
        {
            dialoguePanel.SetActive(false);
        }
        else if (hasInitialized)
        {
            // Disable entire GameObject if no separate panel and we're initialized
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Gets whether the dialogue is currently showing.
    /// </summary>
    public bool IsShowing => isShowing && (dialoguePanel != null ? dialoguePanel.activeSelf : gameObject.activeSelf);

    /// <summary>
    /// Deactivation from any source drops the showing flag but keeps the stored names and callback;
    /// IsShowing also reads false whenever the visual target is inactive.
    /// </summary>
    void OnDisable()
    {
        isShowing = false;
    }

    /// <summary>
    /// Hands the stored gallery name to the callback, then closes. An exception from the callback
    /// is caught and logged, so HideDialogue still runs. With an empty name nothing is invoked and
    /// the dialogue stays open.
    /// </summary>
    void OnGalleryButtonClicked()
    {
        Debug.Log($"SceneChoiceDialogue: Gallery button clicked!");
        Debug.Log($"SceneChoiceDialogue: Current gallery scene: '{currentGalleryScene}'");
        Debug.Log($"SceneChoiceDialogue: Callback is {(onSceneSelected != null ? "SET" : "NULL")}");
        
        if (!string.IsNullOrEmpty(currentGalleryScene))
        {
            if (onSceneSelected != null)
            {
                Debug.Log($"SceneChoiceDialogue: Invoking callback with scene: '{currentGalleryScene}'");
                try
                {
                    onSceneSelected.Invoke(currentGalleryScene);
                    Debug.Log($"SceneChoiceDialogue: Callback invoked successfully");
                }
                catch (Exception ex)
                {
                    Debug.LogError($"SceneChoiceDialogue: Error invoking callback: {ex.Message}\n{ex.StackTrace}");
                }
            }
            else
            {
                Debug.LogError($"SceneChoiceDialogue: Callback is null! Scene will not load.");
            }
            // Runs after the callback, so the callback still sees the stored state; it also runs
            // when the callback was null or threw.
            HideDialogue();
        }
        else
        {
            Debug.LogError($"SceneChoiceDialogue: Gallery scene name is not set!");
        }
    }

    /// <summary>
    /// Mirrors OnGalleryButtonClicked with the stored replay name; the same catch, null-callback
    /// and empty-name paths apply.
    /// </summary>
    void OnReplayButtonClicked()
    {
        Debug.Log($"SceneChoiceDialogue: Replay button clicked!");
        Debug.Log($"SceneChoiceDialogue: Current replay scene: '{currentReplayScene}'");
        Debug.Log($"SceneChoiceDialogue: Callback is {(onSceneSelected != null ? "SET" : "NULL")}");
        
        if (!string.IsNullOrEmpty(currentReplayScene))
        {
            if (onSceneSelected != null)
            {
                Debug.Log($"SceneChoiceDialogue: Invoking callback with scene: '{currentReplayScene}'");
                try
                {
                    onSceneSelected.Invoke(currentReplayScene);
                    Debug.Log($"SceneChoiceDialogue: Callback invoked successfully");
                }
                catch (Exception ex)
                {
                    Debug.LogError($"SceneChoiceDialogue: Error invoking callback: {ex.Message}\n{ex.StackTrace}");
                }
            }
            else
            {
                Debug.LogError($"SceneChoiceDialogue: Callback is null! Scene will not load.");
            }
            HideDialogue();
        }
        else
        {
            Debug.LogError($"SceneChoiceDialogue: Replay scene name is not set!");
        }
    }

    /// <summary>
    /// Clears the buttons' runtime listeners, including the two handlers added here, so the buttons
    /// hold no references to this component after it is destroyed.
    /// </summary>
    void OnDestroy()
    {
        if (galleryButton != null)
        {
            galleryButton.onClick.RemoveAllListeners();
        }
        if (replayButton != null)
        {
            replayButton.onClick.RemoveAllListeners();
        }
    }
}
