/*
 * Drives one upgrade button. It reads the owned level for the asset's shopCodeName from
 * PlayerDataHolder, lights that many indicators and disables the button at maximum level. A click
 * opens the confirmation panel with the current level, and the panel's success callback re-reads
 * the level to redraw.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopUpgradeHandler : MonoBehaviour
{
    [Header("Core Data")]
    [SerializeField] private ShopUpgrade upgradeData;

    [Header("Level Indicator Setup")]
    [SerializeField] private LevelIndicator[] levelIndicators;

    [SerializeField] private ShopConfirmationPanel confirmationPanel;

    private int currentLevel;
    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(HandleUpgradeRequest);
        RefreshUpgradeState();
    }

    

    private void RefreshUpgradeState()
    {
        if (upgradeData == null)
        {
            Debug.LogError("No ShopUpgrade data assigned!");
            return;
        }

        string shopCodeName = upgradeData.shopCodeName;
        var shopItem = PlayerDataHolder.Instance.GetShopItems().Find(item => item.Key == shopCodeName);
        // A shop item with no stored entry counts as level 0.
        currentLevel = shopItem != null ? shopItem.Value : 0;

        UpdateLevelIndicators();
        // Reaching the array length means every level is bought; with 6 levels, a stored level of
        // 6 disables the button.
        bool isMaxLevel = currentLevel >= upgradeData.levels.Length;
        GetComponent<Button>().interactable = !isMaxLevel;
    }

    private void UpdateLevelIndicators()
    {
        // At most six indicators are updated even if more are assigned; indicator i lights when i
        // is below currentLevel, so level 2 lights indicators 0 and 1.
        int indicatorCount = Mathf.Min(levelIndicators.Length, 6);
        for (int i = 0; i < indicatorCount; i++)
        {
            levelIndicators[i].SetState(i < currentLevel);
        }
    }

    private void HandleUpgradeRequest()
    {
        confirmationPanel.ShowUpgrade(upgradeData, currentLevel, OnUpgradeComplete);
    }

    private void OnUpgradeComplete()
    {
        RefreshUpgradeState();
    }

    void OnDestroy()
    {
        if (TryGetComponent<Button>(out var button))
        {
            button.onClick.RemoveAllListeners();
        }
    }
}
