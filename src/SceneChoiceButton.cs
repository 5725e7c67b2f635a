using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// SceneChoiceButton - Simplified button component that opens a panel to choose between two scenes
/// Just attach this to any button and drag this component to the button's OnClick() event
/// Configure scene names and dialogue settings in the Inspector
/// </summary>
[RequireComponent(typeof(Button))]
public class SceneChoiceButton : MonoBehaviour
{
    
    [Header("Scene Names")]
    [Tooltip("The scene name for the Gallery option")]
    [SerializeField] private string gallerySceneName;
    [Tooltip("The scene name (or script name if Replay Is Script is checked) for the Replay option")]
    [SerializeField] private string replaySceneName;
    [Tooltip("If true, Replay uses the name above as a Naninovel script: loads scene 'AVG' and plays that script. If false, loads it as a Unity scene.")]
    [SerializeField] private bool replayIsScript;
    
    [Header("Scene Choice Data (Optional)")]
    [Tooltip("Optional: SceneChoiceData asset. If set, will override the scene names above.")]
    [SerializeField] private SceneChoiceData sceneChoiceData;
    
    [Header("Dialogue Reference")]
    [Tooltip("Reference to the SceneChoiceDialogue component. If null, will search in scene.")]
    [SerializeField] private SceneChoiceDialogue dialoguePanel;
    
    /// <summary>
    /// Cached in Awake and looked up again at selection time, because the instance may not exist
    /// yet during Awake.
    /// </summary>
    private GameManager gameManager;
    /// <summary>
    /// Stored when the dialogue opens so the callback can tell Replay from Gallery by name alone;
    /// the dialogue reports only the chosen name.
    /// </summary>
    private string lastReplaySceneName;
    private bool lastReplayIsScript;

    private void Awake()
    {
        // Get GameManager instance
        gameManager = GameManager.Instance;
        if (gameManager == null)
        {
            Debug.LogWarning($"SceneChoiceButton: GameManager instance not found. Scene loading may not work properly.");
        }
    }

    /// <summary>
    /// Public method to attach to button's OnClick event
    /// This method opens the scene choice dialogue
    /// </summary>
    public void OpenSceneChoiceDialogue()
    {
        Debug.Log($"SceneChoiceButton: OpenSceneChoiceDialogue called on {gameObject.name}");
        
        // Find dialogue panel if not assigned
        if (dialoguePanel == null)
        {
            dialoguePanel = FindObjectOfType<SceneChoiceDialogue>();
            if (dialoguePanel == null)
            {
                Debug.LogError($"SceneChoiceButton on {gameObject.name}: SceneChoiceDialogue is not found in scene!");
                return;
            }
        }

        // Check if dialogue is already showing (prevent re-clicking same button)
        if (dialoguePanel.IsShowing)
        {
            Debug.Log($"SceneChoiceButton: Dialogue is already showing, ignoring click.");
            return;
        }

        // Determine scene names to use
        string useGallerySceneName = null;
        string useReplaySceneName = null;

        // The asset is used only when both of its names are set; otherwise the inspector fields
        // are used as a whole, never mixed with the asset.
        if (sceneChoiceData != null && sceneChoiceData.IsValid())
        {
            // Use data from ScriptableObject
            useGallerySceneName = sceneChoiceData.GallerySceneName;
            useReplaySceneName = sceneChoiceData.ReplaySceneName;
        }
        else
        {
            // Use data from inspector
            useGallerySceneName = gallerySceneName;
            useReplaySceneName = replaySceneName;
        }

        // Validate scene names
        if (string.IsNullOrEmpty(useGallerySceneName) || string.IsNullOrEmpty(useReplaySceneName))
        {
            Debug.LogError($"SceneChoiceButton on {gameObject.name}: Gallery Scene Name or Replay Scene Name is not set!");
            return;
        }

        // Remember replay setting for this dialogue instance
        lastReplaySceneName = useReplaySceneName;
        // Must use the same source as the names above, or a script flag could be paired with the
        // wrong scene name.
        lastReplayIsScript = (sceneChoiceData != null && sceneChoiceData.IsValid()) ? sceneChoiceData.ReplayIsScript : replayIsScript;

        // Show dialogue and wait for player's choice
        dialoguePanel.ShowDialogue(useGallerySceneName, useReplaySceneName, OnSceneSelected);
    }

    /// <summary>
    /// Called when player selects a scene from the dialogue
    /// </summary>
    private void OnSceneSelected(string sceneName)
    {
        Debug.Log($"SceneChoiceButton: OnSceneSelected called with scene: '{sceneName}'");

        if (string.IsNullOrEmpty(sceneName))
        {
            Debug.LogError($"SceneChoiceButton: Selected scene name is empty!");
            return;
        }

        // If GameManager is null, try to find it again
        if (gameManager == null)
        {
            Debug.LogWarning($"SceneChoiceButton: GameManager was null, attempting to find it again...");
            gameManager = GameManager.Instance;
        }

        Debug.Log($"SceneChoiceButton: GameManager is {(gameManager != null ? "FOUND" : "NULL")}");

        // Load the selected scene using GameManager if available
        Debug.Log($"SceneChoiceButton: Attempting to load scene: '{sceneName}'");
        
        if (gameManager != null)
        {
            // Choose Unity scene vs Naninovel script: Replay only uses script when "Replay Is Script" is checked; all other cases use Unity scene
            bool sceneNameMatchesReplay = !string.IsNullOrEmpty(lastReplaySceneName) && sceneName == lastReplaySceneName;
            // For any name other than Replay, the script route is taken only if the name ends in
            // ".nani".
            bool useScriptRoute = sceneNameMatchesReplay ? lastReplayIsScript : sceneName.EndsWith(".nani");

            if (sceneNameMatchesReplay)
            {
                Debug.Log($"SceneChoiceButton: Replay selected - {(lastReplayIsScript ? "script" : "scene")} '{sceneName}'");
            }
            else
            {
                Debug.Log($"SceneChoiceButton: Gallery selected - {(useScriptRoute ? "script" : "scene")} '{sceneName}'");
            }

            // Exceptions are logged and not rethrown, so a failed load leaves the current scene
            // running and the button usable.
            try
            {
                if (useScriptRoute)
                {
                    // Trigger GameManager's transition to AVG and then play the selected script
                    Debug.Log($"SceneChoiceButton: Calling SafeChangeSceneWithScriptAndFade('{sceneName}')");
                    gameManager.SafeChangeSceneWithScriptAndFade(sceneName);
                    Debug.Log($"SceneChoiceButton: SafeChangeSceneWithScriptAndFade called successfully");
                }
                else
                {
                    // Use GameManager's fade-enabled scene change
                    Debug.Log($"SceneChoiceButton: Calling SafeChangeSceneWithFade('{sceneName}')");
                    gameManager.SafeChangeSceneWithFade(sceneName);
                    Debug.Log($"SceneChoiceButton: SafeChangeSceneWithFade called successfully");
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogError($"SceneChoiceButton: Exception when calling GameManager scene change: {ex.Message}\n{ex.StackTrace}");
            }
        }
        else
        {
            // If GameManager is unavailable, show warning message and use direct scene loading
            Debug.LogWarning($"SceneChoiceButton: GameManager not available, using direct scene loading.");
            try
            {
                // This fallback always loads a Unity scene; a script name or a Replay marked as a
                // script is passed to it unchanged.
                SceneManager.LoadScene(sceneName);
                Debug.Log($"SceneChoiceButton: Direct scene load called for '{sceneName}'");
            }
            catch (System.Exception ex)
            {
                Debug.LogError($"SceneChoiceButton: Exception when loading scene directly: {ex.Message}\n{ex.StackTrace}");
            }
        }
    }

    /// <summary>
    /// Public method to update scene names at runtime
    /// </summary>
    public void SetSceneNames(string galleryScene, string replayScene)
    {
        // Ignored whenever a valid SceneChoiceData is assigned, since the asset takes priority at
        // click time.
        gallerySceneName = galleryScene;
        replaySceneName = replayScene;
    }

    /// <summary>
    /// Public method to set SceneChoiceData at runtime
    /// </summary>
    public void SetSceneChoiceData(SceneChoiceData data)
    {
        // Changes take effect on the next click; a dialogue that is already open keeps the names
        // it was given.
        sceneChoiceData = data;
    }
}
