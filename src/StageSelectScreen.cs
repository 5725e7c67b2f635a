using System.Collections.Generic;
using UnityEngine;

public class StageSelectScreen : MonoBehaviour
{
    [System.Serializable]
    public class StageCriteria
    {
        public string stageName;
        public List<string> stageAppearanceCriteria;
        [Tooltip("When all of these are in player data, this stage is considered completed and shown below non-completed stages.")]
        public List<string> completedCriteria;
        [Tooltip("If true, when completed criteria is fulfilled this stage is hidden from the list instead of shown in the completed section.")]
        public bool hideWhenCompleted;
        public StageSelection stageSelection;
    }

    public List<StageCriteria> allStageCriteria;
    private PlayerDataHolder playerDataHolder;

    [Header("UI References")]
    public Transform buttonContainer;
    public GameObject stageButtonPrefab;
    [SerializeField] private GameObject emptyStateObject;

    private int availableStagesCount = 0;

    /// <summary>
    /// Reads player progress once, so buttons match progress as of when this screen started and do
    /// not update later.
    /// </summary>
    private void Start()
    {
        playerDataHolder = PlayerDataHolder.Instance;
        availableStagesCount = 0;

        Debug.Log($"📋 Total Stage Criteria Count: {allStageCriteria.Count}");

        // Ensure empty state is initially hidden
        if (emptyStateObject != null)
        {
            emptyStateObject.SetActive(false);
        }

        // Collect stages that pass criteria and split by completion status
        List<StageCriteria> orderedStages = new List<StageCriteria>();

        // A stage shows when every appearance key is present. Completed stages with
        // hideWhenCompleted are dropped here and never get a button.
        foreach (StageCriteria stageCriteria in allStageCriteria)
        {
            Debug.Log($"🔍 Checking criteria for stage: {stageCriteria.stageName}");
            Debug.Log($"📑 Stage Selection assigned: {(stageCriteria.stageSelection != null ? stageCriteria.stageSelection.name : "NULL")}");

            if (CheckStageCriteria(stageCriteria))
            {
                bool isCompleted = IsStageCompleted(stageCriteria);

                // Skip completed stages that should be hidden when completed
                if (isCompleted && stageCriteria.hideWhenCompleted)
                {
                    Debug.Log($"✅ Criteria met for stage: {stageCriteria.stageName} (completed + hideWhenCompleted — skipping)");
                    continue;
                }

                Debug.Log($"✅ Criteria met for stage: {stageCriteria.stageName}");
                orderedStages.Add(stageCriteria);
            }
            else
            {
                Debug.Log($"❌ Criteria not met for stage: {stageCriteria.stageName}");
            }
        }

        // Sort: non-completed first (original order), then completed (reverse order)
        orderedStages.Sort((a, b) =>
        {
            bool aCompleted = IsStageCompleted(a);
            bool bCompleted = IsStageCompleted(b);

            if (aCompleted != bCompleted)
            {
                // Non-completed (false) comes before completed (true)
                return aCompleted.CompareTo(bCompleted);
            }

            // Within the same completion group, preserve relative order from allStageCriteria
            int aIndex = allStageCriteria.IndexOf(a);
            int bIndex = allStageCriteria.IndexOf(b);

            // Non-completed: ascending order (original), Completed: descending order (reverse)
            return aCompleted ? bIndex.CompareTo(aIndex) : aIndex.CompareTo(bIndex);
        });

        // Create buttons in the sorted order
        foreach (StageCriteria stageCriteria in orderedStages)
        {
            CreateStageButton(stageCriteria.stageSelection, IsStageCompleted(stageCriteria));
            // Counts entries even when stageSelection is null and no button is made, so the empty
            // state can stay hidden while the list shows nothing.
            availableStagesCount++;
        }

        UpdateEmptyState();
    }

    private void UpdateEmptyState()
    {
        if (emptyStateObject == null)
        {
            Debug.LogError("❌ Empty state object reference is missing!");
            return;
        }

        // Enable empty state if no stages are available
        bool shouldShowEmptyState = availableStagesCount == 0;
        emptyStateObject.SetActive(shouldShowEmptyState);

        Debug.Log(shouldShowEmptyState ? "📭 No stages available, showing empty state" :
                                       $"📬 Found {availableStagesCount} available stages, hiding empty state");
    }

    // Helper method to check if a stage is completed
    private bool IsStageCompleted(StageCriteria stageCriteria)
    {
        // If no completion criteria specified, stage is not completed
        if (stageCriteria.completedCriteria == null || stageCriteria.completedCriteria.Count == 0)
        {
            return false;
        }

        // Check if player has all required completion criteria in their data
        foreach (string criterion in stageCriteria.completedCriteria)
        {
            // GetProgress is called once per key, and the result must support Contains.
            if (!playerDataHolder.GetProgress().Contains(criterion))
            {
                return false; // Missing at least one completion requirement
            }
        }

        return true; // Has all completion requirements
    }


    private bool CheckStageCriteria(StageCriteria stageCriteria)
    {
        Debug.Log($"⚡ Checking appearance criteria for: {stageCriteria.stageName}");

        // If no appearance criteria specified, stage should be available
        if (stageCriteria.stageAppearanceCriteria == null || stageCriteria.stageAppearanceCriteria.Count == 0)
        {
            Debug.Log($"✅ No positive criteria specified for {stageCriteria.stageName}, stage is available");
            return true;
        }

        // Check required appearance criteria
        foreach (string requiredCriterion in stageCriteria.stageAppearanceCriteria)
        {
            Debug.Log($"📝 Checking positive criteria: {requiredCriterion}");
            if (!playerDataHolder.GetProgress().Contains(requiredCriterion))
            {
                Debug.Log($"❌ Missing required criteria: {requiredCriterion}");
                return false;
            }
        }

        Debug.Log($"✅ All criteria met for {stageCriteria.stageName}");
        return true;
    }

    private void CreateStageButton(StageSelection stageSelection, bool isCompleted)
    {
        if (stageSelection != null)
        {
            Debug.Log($"📜 Creating button for Stage: {stageSelection.name}");

            // Create button instance
            GameObject buttonObj = Instantiate(stageButtonPrefab, buttonContainer);

            // Log the hierarchy of the instantiated object
            Debug.Log($"🌳 Hierarchy structure of {buttonObj.name}:");
            foreach (Transform child in buttonObj.transform)
            {
                Debug.Log($"  Child: {child.name}");
            }

            // Try to find StageButton component
            StageButton stageButton = buttonObj.GetComponentInChildren<StageButton>();

            if (stageButton != null)
            {
                Debug.Log($"✅ Found StageButton component on {stageButton.gameObject.name}");
                stageButton.SetStageData(stageSelection, isCompleted);
            }
            else
            {
                Debug.LogError($"❌ No StageButton component found in children of {buttonObj.name}");

                // Additional debug info about available components
                if (buttonObj.transform.Find("Frame") != null)
                {
                    Debug.Log("🔍 Frame object exists but no StageButton component found on it");
                }
                else
                {
                    Debug.Log("❌ Frame object not found in hierarchy");
                }
            }
        }
    }
}
