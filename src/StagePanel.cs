/*
 * Fills a stage detail panel from a StageSelection asset and forwards the start button click to
 * the StageButton that opened it. ShowPanel stores the stage data and source button, sets the
 * sprites and star icons, and requests the description, objective and map size strings from the
 * "Stage" localization table. Those strings arrive asynchronously and are written as each request
 * completes. Because the last shown stage is kept, a locale change requests the same keys again,
 * so an open panel switches language. Awake fills unassigned references from fixed child paths,
 * hooks the start button and subscribes to locale changes, and OnDestroy undoes both
 * subscriptions.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;

public class StagePanel : MonoBehaviour
{
    [Header("UI Components")]
    [SerializeField] private Image stageImage;
    [SerializeField] private TextMeshProUGUI descriptionText;
    [SerializeField] private Button startStageButton;
    [SerializeField] private Image additionalImage;
    [SerializeField] private TextMeshProUGUI objectiveText;
    [SerializeField] private TextMeshProUGUI mapSizeText;
    [SerializeField] private Image[] difficultyStars;

    [Header("References")]
    [SerializeField] private GameObject panelContainer;
    /// <summary>
    /// Set by ShowPanel and read by OnStartButtonClicked; it stays null until a panel has been
    /// shown, so a click before then only logs an error.
    /// </summary>
    private StageButton currentSelectedStageButton;
    /// <summary>
    /// Kept so OnLocaleChanged can rebuild the text for the stage on display; HidePanel does not
    /// clear it, so a locale change while the panel is hidden still refreshes the texts.
    /// </summary>
    private StageSelection lastStageData;

    private GameManagerSwitch gameManagerSwitch;

    private void Awake()
    {
        ValidateComponents();
        // Runs after ValidateComponents, so a button found by its path, and not only one assigned
        // in the Inspector, gets the click listener.
        SetupStartButton();
        // This is a static event, which is why OnDestroy must unsubscribe; otherwise the settings
        // would keep a reference to this panel after it is destroyed.
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    /// <summary>
    /// Fills only fields left empty in the Inspector by looking up fixed child paths.
    /// </summary>
    private void ValidateComponents()
    {
        Debug.Log("🔍 Validating StagePanel components on " + gameObject.name);

        // Find Stage Image (direct child of Panel)
        if (stageImage == null)
        {
            // Find returns null when the path is missing, and ?. then skips GetComponent, so both
            // a missing child and a child without an Image end in the error branch below.
            stageImage = transform.Find("Panel/StageImage")?.GetComponent<Image>();
            if (stageImage == null)
            {
                Debug.LogError("❌ Stage Image not found at path: " + gameObject.name + "/Panel/StageImage");
                // The whole hierarchy is dumped again for each missing reference, so several
                // missing parts produce repeated dumps.
                LogHierarchyStructure();
            }
        }

        // Find Description Text
        if (descriptionText == null)
        {
            descriptionText = transform.Find("Panel/StageDescription")?.GetComponent<TextMeshProUGUI>();
            if (descriptionText == null)
            {
                Debug.LogError("❌ Description Text not found at path: " + gameObject.name + "/Panel/StageDescription");
                LogHierarchyStructure();
            }
        }

        // Find Confirm Button
        if (startStageButton == null)
        {
            startStageButton = transform.Find("Panel/ConfirmButton")?.GetComponent<Button>();
            if (startStageButton == null)
            {
                Debug.LogError("❌ Confirm Button not found at path: " + gameObject.name + "/Panel/ConfirmButton");
                LogHierarchyStructure();
            }
        }

        // Find Additional Image (sibling of Panel)
        if (additionalImage == null)
        {
            // Looked up directly under this object rather than under Panel.
            additionalImage = transform.Find("Additional Image")?.GetComponent<Image>();
            if (additionalImage == null)
            {
                Debug.LogError("❌ Additional Image not found at path: " + gameObject.name + "/Additional Image");
                LogHierarchyStructure();
            }
        }

        // Find Panel Container
        if (panelContainer == null)
        {
            panelContainer = transform.Find("Panel")?.gameObject;
            if (panelContainer == null)
            {
                Debug.LogError("❌ Panel container not found at path: " + gameObject.name + "/Panel");
                LogHierarchyStructure();
            }
        }

        // Find Objective Text
        if (objectiveText == null)
        {
            objectiveText = transform.Find("Panel/StageObjective")?.GetComponent<TextMeshProUGUI>();
            if (objectiveText == null)
            {
                Debug.LogError("❌ Objective Text not found at path: " + gameObject.name + "/Panel/StageObjective");
                LogHierarchyStructure();
            }
        }

        // Find Map Size Text
        if (mapSizeText == null)
        {
            mapSizeText = transform.Find("Panel/MapSize")?.GetComponent<TextMeshProUGUI>();
            if (mapSizeText == null)
            {
                // Falls back to a second child name. Unlike the other lookups, no error is logged
                // when both paths fail; UpdateLocalizedText then just skips the map size.
                mapSizeText = transform.Find("Panel/StageMapSize")?.GetComponent<TextMeshProUGUI>();
            }
        }
    }
    // Helper method to log the current hierarchy structure
    private void LogHierarchyStructure()
    {
        Debug.LogError("Expected hierarchy structure:");
        Debug.LogError(@"StagePanel (this GameObject)
        ├─Additional Image
        └─Panel
          ├─StageDescription
          ├─StageObjective
          ├─StageImage
          └─ConfirmButton");

        Debug.LogError("Actual hierarchy:");
        LogGameObjectHierarchy(transform, "");
    }

    private void LogGameObjectHierarchy(Transform parent, string indent)
    {
        // Depth-first: each node is logged before its children, with two more spaces per level.
        // For example, a child of Panel is printed as four spaces, then └─ and its name.
        Debug.LogError(indent + "└─" + parent.name);
        foreach (Transform child in parent)
        {
            LogGameObjectHierarchy(child, indent + "  ");
        }
    }


    /// <summary>
    /// If no button was assigned or found, clicks never reach OnStartButtonClicked.
    /// </summary>
    private void SetupStartButton()
    {
        if (startStageButton != null)
        {
            startStageButton.onClick.AddListener(OnStartButtonClicked);
            Debug.Log("✅ Start button setup complete");
        }
    }

    private void FindGameManagerSwitch()
    {
        gameManagerSwitch = FindObjectOfType<GameManagerSwitch>();
        if (gameManagerSwitch == null)
        {
            Debug.LogError("❌ GameManagerSwitch not found in scene! Scene transitions won't work.");
        }
        else
        {
            Debug.Log("✅ Successfully found GameManagerSwitch");
        }
    }

    /// <summary>
    /// Rebuilds the text for the stage last shown so the open panel follows a language switch.
    /// </summary>
    private void OnLocaleChanged(Locale locale)
    {
        // Before the first ShowPanel there is nothing to rebuild.
        if (lastStageData != null)
        {
            UpdateLocalizedText(lastStageData);
        }
    }

    private void UpdateLocalizedText(StageSelection stageData)
    {
        // Handle description text
        if (descriptionText != null)
        {
            // A new LocalizedString is built on each call. The stage's string fields are used as
            // entry keys in the "Stage" table, not as display text.
            LocalizedString localizedDescription = new LocalizedString
            {
                TableReference = "Stage",
                TableEntryReference = stageData.stageDescription
            };

            // The field changes only when the lookup completes, so it keeps its previous text
            // briefly after ShowPanel or a locale change.
            localizedDescription.GetLocalizedStringAsync().Completed += (handle) =>
            {
                descriptionText.text = handle.Result;
            };
        }

        // Handle objective text
        if (objectiveText != null)
        {
            LocalizedString localizedObjective = new LocalizedString
            {
                TableReference = "Stage",
                TableEntryReference = stageData.stageObjective
            };

            localizedObjective.GetLocalizedStringAsync().Completed += (handle) =>
            {
                objectiveText.text = handle.Result;
            };
        }

        // Handle map size text
        if (mapSizeText != null && !string.IsNullOrEmpty(stageData.mapSize))
        {
            LocalizedString localizedMapSize = new LocalizedString
            {
                TableReference = "Stage",
                TableEntryReference = stageData.mapSize
            };

            localizedMapSize.GetLocalizedStringAsync().Completed += (handle) =>
            {
                mapSizeText.text = handle.Result;
            };
        }
        else if (mapSizeText != null)
        {
            // An empty or null map size key clears the field instead of leaving the previous
            // stage's value on screen.
            mapSizeText.text = "";
        }
    }

    private void UpdateDifficultyStars(int starCount)
    {
        if (difficultyStars == null) return;

        for (int i = 0; i < difficultyStars.Length; i++)
        {
            if (difficultyStars[i] != null)
            {
                // Shows the first starCount stars in array order. With five stars and starCount 3,
                // indices 0 to 2 are shown and 3 to 4 hidden. Zero or a negative count hides all
                // of them, and a count above the array length shows all of them.
                bool shouldBeActive = i < starCount;
                difficultyStars[i].gameObject.SetActive(shouldBeActive);
            }
        }
    }

    public void ShowPanel(StageSelection stageData, StageButton sourceButton)
    {
        if (stageData == null)
        {
            // Returns before anything is stored, so the previously shown stage and button stay
            // selected.
            Debug.LogError("❌ Attempted to show panel with null StageSelection data!");
            return;
        }

        // Store the last stage data and source button
        lastStageData = stageData;
        // A null source button is accepted: the panel still opens, but the start button only logs
        // an error and the stage is treated as not completed.
        currentSelectedStageButton = sourceButton;

        Debug.Log($"🎯 Showing panel for stage: {stageData.name} from button: {(sourceButton != null ? sourceButton.name : "NULL")}");

        // Update stage image
        if (stageImage != null && stageData.buttonImage != null)
        {
            Debug.Log($"🖼️ Setting stage image: {stageData.buttonImage.name}");
            // When the stage has no button image, the previous sprite stays.
            stageImage.sprite = stageData.buttonImage;
        }

        // Update localized text
        UpdateLocalizedText(stageData);
        UpdateDifficultyStars(stageData.difficulties);

        // Handle additional image based on completion status
        if (additionalImage != null)
        {
            // Completion is read only from the source button; with no button, the default
            // additional image is used.
            bool isStageCompleted = sourceButton != null && sourceButton.IsStageCompleted;

            // Choose which image to show based on completion status
            Sprite imageToShow = null;

            // Example: a completed stage with only additionalImage set falls through to that
            // image, and a stage with neither sprite hides the object.
            if (isStageCompleted && stageData.additionalImageAfterClear != null)
            {
                // If stage is completed and we have a completion image, use it
                imageToShow = stageData.additionalImageAfterClear;
            }
            else if (stageData.additionalImage != null)
            {
                // Otherwise use the default additional image if available
                imageToShow = stageData.additionalImage;
            }

            // Set and show the image, or hide if no image available
            if (imageToShow != null)
            {
                additionalImage.sprite = imageToShow;
                additionalImage.gameObject.SetActive(true);
                Debug.Log($"🖼️ Setting additional image: {imageToShow.name}");
            }
            else
            {
                additionalImage.gameObject.SetActive(false);
                Debug.Log("🚫 No additional image provided, hiding additional image object");
            }
        }

        // Only activate the main gameObject, not the panelContainer
        gameObject.SetActive(true);
    }
    // Call this method when needed to hide the panel
    public void HidePanel()
    {
        Debug.Log("🔄 Hiding stage panel");
        // The extra deactivation below keeps the additional image off until ShowPanel decides
        // again whether it has a sprite to show.
        gameObject.SetActive(false);

        // Disable additional image object when panel is hidden
        if (additionalImage != null)
        {
            additionalImage.gameObject.SetActive(false);
        }
    }

    private void OnStartButtonClicked()
    {
        if (currentSelectedStageButton != null)
        {
            Debug.Log($"🎮 Start button clicked, routing to stage: {currentSelectedStageButton.name}");
            // Starting the stage is left to the StageButton that opened the panel.
            currentSelectedStageButton.PreStageRouter();
        }
        else
        {
            Debug.LogError("❌ No stage button selected!");
        }
    }

    // Warns about missing required components in the editor
    private void OnValidate()
    {
        // Runs in the editor when values change, and checks only the stage image and the
        // description.
        if (stageImage == null || descriptionText == null)
        {
            Debug.LogWarning("⚠️ Some required components are not assigned in the StagePanel!");
        }
    }

    private void OnDestroy()
    {
        if (startStageButton != null)
        {
            startStageButton.onClick.RemoveListener(OnStartButtonClicked);
        }
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
    }
}
