/*
 * Binds one stage-select button to a StageSelection: SetStageData fills its sprite, localized
 * label and status tag. Clicking the button or navigating onto it records the stage in
 * StageManager and shows it in a StagePanel. Missing references are found in Awake by searching
 * nearby in the hierarchy, while GameManagerSwitch is looked up only when PreStageRouter needs it.
 * PreStageRouter picks the next scene from the stage's pre-stage dialogue, whether it was seen,
 * and the skip flag.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;

public class StageButton : MonoBehaviour, ISelectHandler
{
    [Header("UI Components")]
    [SerializeField] private Image buttonImageComponent;
    [SerializeField] private TextMeshProUGUI stageTextComponent;
    [SerializeField] private TextMeshProUGUI newTagText;
    
    [Header("Required References")]
    [SerializeField] private StagePanel stagePanel;
    [SerializeField] private GameManagerSwitch gameManagerSwitch;
    
    /// <summary>
    /// Colors for UpdateNewTag's two visible states; the three-argument Color constructor leaves
    /// alpha at 1.
    /// </summary>
    private static readonly Color NewTagBlue = new Color(0.2f, 0.4f, 1f);
    private static readonly Color NewTagYellow = new Color(1f, 0.9f, 0.2f);

    private Button button;
    /// <summary>
    /// Null until SetStageData succeeds; the click, select, locale and routing handlers all bail
    /// out or skip work while it is null.
    /// </summary>
    private StageSelection stageData;
    private bool isStageCompleted = false;
    /// <summary>
    /// Pending delayed panel update from HandleHighlightOrSelect, kept so that a newer selection or
    /// OnDestroy can stop it.
    /// </summary>
    private Coroutine showPanelCoroutine;
    
    public bool IsStageCompleted => isStageCompleted;

    /// <summary>
    /// Resolves the Button, StagePanel and display references that SetStageData and the selection
    /// handlers rely on later.
    /// </summary>
    private void Awake()
    {
        SetupButton();
        FindStagePanel();
        ValidateComponents();
        // The event is static, so this handler stays registered until OnDestroy removes it.
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    /// <summary>
    /// Searches only when no switch was assigned; on failure it logs and leaves the field null,
    /// which PreStageRouter checks.
    /// </summary>
    private void FindGameManagerSwitch()
    {
        if (gameManagerSwitch == null)
        {
            gameManagerSwitch = FindObjectOfType<GameManagerSwitch>();
            if (gameManagerSwitch == null)
            {
                Debug.LogError("❌ GameManagerSwitch not found in scene! Scene transitions won't work.");
                return;
            }
            Debug.Log("✅ Successfully found GameManagerSwitch");
        }
    }

    private void SetupButton()
    {
        button = GetComponent<Button>();
        if (button == null)
        {
            Debug.LogError($"❌ No Button component found on {gameObject.name}!");
            return;
        }
        
        // Clicks and EventSystem selection (OnSelect) share HandleHighlightOrSelect; without a
        // Button, only selection reaches it.
        button.onClick.AddListener(OnButtonClicked);
        Debug.Log($"✅ Button setup complete for {gameObject.name}");
    }

    private void FindStagePanel()
    {
        if (stagePanel != null) return;

        // First try direct path
        Transform currentTransform = transform;
        // Walks up the ancestors, and at each level scans the parent's direct children for one
        // named exactly StagePanel that has a StagePanel component, so the nearest level wins. For
        // Canvas/Menu/Tray/Button it checks Tray's children, then Menu's, then Canvas's. Canvas
        // has no parent, so other scene-root objects are never checked, and a correctly named
        // child without the component does not stop the search.
        while (currentTransform != null)
        {
            Transform parent = currentTransform.parent;
            if (parent != null)
            {
                // Try to find StagePanel within current parent
                foreach (Transform child in parent)
                {
                    if (child.name == "StagePanel")
                    {
                        stagePanel = child.GetComponent<StagePanel>();
                        if (stagePanel != null)
                        {
                            Debug.Log($"✅ Found StagePanel at hierarchy level: {parent.name}");
                            return;
                        }
                    }
                }
            }
            currentTransform = parent;
        }

        Debug.LogError($"❌ StagePanel not found in direct hierarchy path!");
        LogHierarchy();
    }

    /// <summary>
    /// Logs the whole tree under this button's top-level ancestor, one LogError per transform, with
    /// each level indented two more spaces.
    /// </summary>
    private void LogHierarchy()
    {
        Transform root = transform;
        while (root.parent != null)
            root = root.parent;

        Debug.LogError("Current Hierarchy:");
        PrintHierarchy(root, "");
    }

    private void PrintHierarchy(Transform transform, string indent)
    {
        Debug.LogError($"{indent}└─{transform.name}");
        foreach (Transform child in transform)
        {
            PrintHierarchy(child, indent + "  ");
        }
    }

    private void ValidateComponents()
    {
        // Try to find modal panel components in the parent hierarchy
        if (buttonImageComponent == null)
        {
            // The image and label are looked up as siblings of this button under its parent, at
            // Mask/StageImage and Text, not among its own children.
            Transform maskTransform = transform.parent?.Find("Mask");
            if (maskTransform != null)
            {
                Transform imageTransform = maskTransform.Find("StageImage");
                if (imageTransform != null)
                {
                    buttonImageComponent = imageTransform.GetComponent<Image>();
                    Debug.Log($"✅ Found button image at: Mask/StageImage");
                }
            }
        }
        
        if (stageTextComponent == null)
        {
            Transform textTransform = transform.parent?.Find("Text");
            if (textTransform != null)
            {
                stageTextComponent = textTransform.GetComponent<TextMeshProUGUI>();
                Debug.Log($"✅ Found text component in Text object");
            }
        }
        
        // Validate that we have all required components
        if (buttonImageComponent == null)
        {
            Debug.LogError("❌ No Image component found in Mask/StageImage!");
        }
        
        if (stageTextComponent == null)
        {
            Debug.LogError("❌ No TextMeshProUGUI component found!");
        }

        // Find NewTag (NewStoryIndicator) - can be TextMeshProUGUI or GameObject, main menu may not have it
        if (newTagText == null)
        {
            // The tag, by contrast, is searched among this button's own children.
            // NewStoryIndicator is tried only when no NewTag child exists, and only a
            // TextMeshProUGUI is accepted.
            Transform newTagTransform = transform.Find("NewTag");
            if (newTagTransform == null)
                newTagTransform = transform.Find("NewStoryIndicator");
            
            if (newTagTransform != null)
            {
                // Try TextMeshProUGUI first
                newTagText = newTagTransform.GetComponent<TextMeshProUGUI>();
                if (newTagText != null)
                {
                    Debug.Log($"✅ Found NewTag (TextMeshProUGUI)");
                }
            }
            
            if (newTagText == null)
            {
                Debug.LogWarning("⚠️ NewTag (TextMeshProUGUI) not found. Check for NewTag or NewStoryIndicator with TMPro component.");
            }
        }
    }

    /// <summary>
    /// Called only from SetStageData after its null check, so stageData is set here; a null sprite
    /// is still assigned, leaving the Image without a sprite.
    /// </summary>
    private void UpdateButtonImage()
    {
        if (buttonImageComponent != null)
        {
            Debug.Log($"🖼️ Current sprite: {(buttonImageComponent.sprite != null ? buttonImageComponent.sprite.name : "null")}");
            Debug.Log($"🎨 Setting new sprite: {(stageData.buttonImage != null ? stageData.buttonImage.name : "null")}");
            
            // Set new sprite
            buttonImageComponent.sprite = stageData.buttonImage;
            
            if (stageData.buttonImage == null)
            {
                Debug.LogWarning($"⚠️ Button image in StageSelection '{stageData.name}' is null!");
            }
        }
    }

    private void UpdateStageText()
    {
        if (stageTextComponent != null)
        {
            Debug.Log($"📝 Setting localized text for stage: {stageData.stageText}");
            
            // The label key is stageData.stageText in the Stage string table; the lookup is
            // asynchronous, so the text changes only once it completes.
            LocalizedString localizedText = new LocalizedString 
            { 
                TableReference = "Stage", 
                TableEntryReference = stageData.stageText
            };
            
            // Each call attaches its own completion handler, so overlapping calls, such as a
            // locale change right after SetStageData, leave whichever lookup finishes last.
            localizedText.GetLocalizedStringAsync().Completed += operation => 
            {
                stageTextComponent.text = operation.Result;
            };
        }
    }

    /// <summary>
    /// Picks one of three states: completed shows a yellow Completed tag, uncompleted with an
    /// unseen story shows a blue New! tag, and uncompleted with a seen story hides the tag.
    /// Completion is checked first, so it wins over an unseen story.
    /// </summary>
    private void UpdateNewTag()
    {
        if (newTagText == null)
            return;
            
        if (stageData == null)
        {
            newTagText.text = "";
            newTagText.gameObject.SetActive(false);
            return;
        }

        // Check if story has been watched
        bool isStoryWatched = false;
        // With no pre-stage dialogue or no PlayerDataHolder, the story counts as unwatched, so an
        // uncompleted stage of that kind always shows New!.
        if (!string.IsNullOrEmpty(stageData.preStageDialogue) && PlayerDataHolder.Instance != null)
        {
            isStoryWatched = PlayerDataHolder.Instance.HasSeenStory(stageData.preStageDialogue);
        }

        // Determine tag content and color
        if (isStageCompleted)
        {
            // Stage is completed - show "Completed" in yellow
            newTagText.text = "Completed";
            newTagText.color = NewTagYellow;
            newTagText.gameObject.SetActive(true);
        }
        else if (!isStoryWatched)
        {
            // Stage is not cleared and story not watched - show "New!" in blue
            newTagText.text = "New!";
            newTagText.color = NewTagBlue;
            newTagText.gameObject.SetActive(true);
        }
        else
        {
            // Stage is not cleared but story is watched - hide tag
            newTagText.text = "";
            newTagText.gameObject.SetActive(false);
        }
    }

    private void OnButtonClicked()
    {
        HandleHighlightOrSelect();
    }

    /// <summary>
    /// Navigating onto the button acts like clicking it: both update StageManager and the panel.
    /// </summary>
    public void OnSelect(BaseEventData eventData)
    {
        HandleHighlightOrSelect();
    }
    private void HandleHighlightOrSelect()
    {
        // Verify we have stage data before proceeding
        if (stageData == null)
        {
            Debug.LogError("❌ Cannot select stage - No stage data available!");
            return;
        }

        // Set the selected stage in StageManager
        if (StageManager.Instance != null)
        {
            StageManager.Instance.SetSelectedStage(stageData);
            Debug.Log($"🎮 Updated StageManager with stage: {stageData.destinationScene}");
        }

        // Show stage panel if available
        if (stagePanel != null)
        {
            Debug.Log($"🎯 Stage button highlighted/selected: {stageData.name}");
            
            // If panel is already visible, update immediately
            if (stagePanel.gameObject.activeSelf)
            {
                stagePanel.ShowPanel(stageData, this);
            }
            // Otherwise, wait for panel to slide in first
            else
            {
                // Cancel any existing panel show coroutine
                if (showPanelCoroutine != null)
                {
                    StopCoroutine(showPanelCoroutine);
                }
                // Wait for panel animation to complete before updating content
                showPanelCoroutine = StartCoroutine(ShowPanelDelayed());
            }
        }
        else
        {
            Debug.LogError("❌ Cannot show stage panel - StagePanel reference is missing!");
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so while Time.timeScale is 0 the update waits; the
    /// references are checked again after the wait.
    /// </summary>
    private System.Collections.IEnumerator ShowPanelDelayed()
    {
        // Wait for panel to start sliding in (small delay for smooth animation)
        yield return new UnityEngine.WaitForSeconds(0.5f);
        
        // Update panel with this stage's data
        if (stagePanel != null && stageData != null)
        {
            stagePanel.ShowPanel(stageData, this);
        }
        
        showPanelCoroutine = null;
    }

    /// <summary>
    /// A null selection is rejected and leaves any previous stage data and completion flag
    /// untouched; otherwise the image, text and tag are refreshed in that order.
    /// </summary>
    public void SetStageData(StageSelection stageSelection, bool isCompleted = false)
    {
        if (stageSelection == null)
        {
            Debug.LogError("❌ StageSelection is null!");
            return;
        }

        stageData = stageSelection;
        isStageCompleted = isCompleted;
        
        Debug.Log($"🎯 Setting stage data for {gameObject.name}");
        Debug.Log($"📜 Stage Selection: {stageSelection.name}");
        
        UpdateButtonImage();
        UpdateStageText();
        UpdateNewTag();
    }

    private void OnValidate()
    {
    }

    /// <summary>
    /// Unseen pre-stage dialogue plays through AVGSwitchFade. Otherwise the route goes to
    /// destinationScene when skipCharacterSelection is set and destinationScene is non-empty, or
    /// else to CharacterSelect. For example, skipCharacterSelection true with an empty
    /// destinationScene still goes to CharacterSelect.
    /// </summary>
    public void PreStageRouter()
    {
        // Validate reference
        if (stageData == null)
        {
            Debug.LogError("❌ Cannot route pre-stage - No stage data available!");
            return;
        }

        // Ensure we have gameManagerSwitch reference
        if (gameManagerSwitch == null)
        {
            // Resolved on first use rather than in Awake; if the scene has no switch, routing
            // stops here.
            FindGameManagerSwitch();
            if (gameManagerSwitch == null)
            {
                Debug.LogError("❌ Cannot proceed - GameManagerSwitch is missing!");
                return;
            }
        }

        // If no pre-stage dialogue, go to character select
        if (string.IsNullOrEmpty(stageData.preStageDialogue))
        {
            if (stageData.skipCharacterSelection && !string.IsNullOrEmpty(stageData.destinationScene))
            {
                Debug.Log("➡️ No pre-stage dialogue set, skip character selection → going to destination scene");
                gameManagerSwitch.ChangeSceneSwitchFade(stageData.destinationScene);
                return;
            }
            Debug.Log("➡️ No pre-stage dialogue set, going to character select");
            gameManagerSwitch.ChangeSceneSwitchFade("CharacterSelect");
            return;
        }

        string preStageDialogue = stageData.preStageDialogue;
        
        // Check if this pre-stage dialogue has been seen before
        if (PlayerDataHolder.Instance.HasSeenStory(preStageDialogue))
        {
            if (stageData.skipCharacterSelection && !string.IsNullOrEmpty(stageData.destinationScene))
            {
                Debug.Log($"📖 Pre-stage dialogue '{preStageDialogue}' already seen, skip character selection → going to destination scene");
                gameManagerSwitch.ChangeSceneSwitchFade(stageData.destinationScene);
                return;
            }
            Debug.Log($"📖 Pre-stage dialogue '{preStageDialogue}' already seen, skipping to character select");
            gameManagerSwitch.ChangeSceneSwitchFade("CharacterSelect");
        }
        else
        {
            Debug.Log($"🎭 Playing pre-stage dialogue: {preStageDialogue}");
            gameManagerSwitch.AVGSwitchFade(stageData.preStageDialogue);
        }
    }

    /// <summary>
    /// Refreshes only the label; the tag strings are literals and are not re-localized.
    /// </summary>
    private void OnLocaleChanged(Locale locale)
    {
        if (stageData != null)
        {
            UpdateStageText();
        }
    }

    /// <summary>
    /// Stops the pending panel update and detaches both listeners; the locale event outlives this
    /// object, so without the removal it would keep calling a destroyed button.
    /// </summary>
    private void OnDestroy()
    {
        if (button != null)
        {
            button.onClick.RemoveListener(OnButtonClicked);
        }
        
        // Cancel any pending coroutines
        if (showPanelCoroutine != null)
        {
            StopCoroutine(showPanelCoroutine);
            showPanelCoroutine = null;
        }
        
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
    }
}
