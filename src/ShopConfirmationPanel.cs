/*
 * Shows a purchase prompt for one level of a ShopUpgrade. ShowUpgrade stores the upgrade, level
 * and callback, fills the tooltip and price, and activates the panel. Confirm checks the player's
 * currency again, deducts the price, raises the stored shop item level by one, saves, and runs the
 * callback before hiding; cancel only hides. The tooltip is fetched asynchronously from the "Shop"
 * table and fetched again when the locale changes.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.UI;

public class ShopConfirmationPanel : MonoBehaviour
{
    [Header("UI Elements")]
    [SerializeField] private TextMeshProUGUI tooltipText;
    [SerializeField] private TextMeshProUGUI costText;
    [SerializeField] private Button confirmButton;
    [SerializeField] private Button cancelButton;

   

    /// <summary>
    /// Supplied by the caller and run only after a successful purchase; ShopUpgradeHandler passes a
    /// method that redraws its level.
    /// </summary>
    private Action onPurchaseComplete;
    private ShopUpgrade currentUpgrade;
    private int currentLevel;
    private bool canAfford;
    private ShopUpgrade.UpgradeLevel currentLevelData;

    private void Awake()
    {
        SetupButtons();
        // The subscription lasts until OnDestroy, so hiding the panel does not stop tooltip
        // refreshes.
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    private void SetupButtons()
    {
        cancelButton.onClick.AddListener(() => Hide());
        confirmButton.onClick.AddListener(HandlePurchase);
    }

    public void ShowUpgrade(ShopUpgrade upgrade, int currentLevel, Action onComplete)
    {
        currentUpgrade = upgrade;
        this.currentLevel = currentLevel;
        onPurchaseComplete = onComplete;
        
        Debug.Log("ShopUpgrade.name: " + upgrade.shopCodeName + " currentLevel: " + currentLevel.ToString());

        // currentLevel is both the count of levels already bought and the index of the next one;
        // with six levels, 0 to 5 open the panel and 6 is rejected as fully upgraded.
        if (currentLevel >= 0 && currentLevel < upgrade.levels.Length)
        {
            currentLevelData = upgrade.levels[currentLevel];
            // canAfford is only a snapshot for the button state and price colour; HandlePurchase
            // checks the currency again.
            canAfford = PlayerDataHolder.Instance.GetCurrency() >= currentLevelData.price;

            Debug.Log("Retrieving data for Level " + (currentLevel + 1).ToString() + ": " + currentLevelData.tooltip);
            SetupUI(upgrade, currentLevelData);
            ShowPanel();
            
        }
        else
        {
            Debug.LogWarning("Invalid upgrade level provided.");
            Hide();
        }
    }

    private void SetupUI(ShopUpgrade upgrade, ShopUpgrade.UpgradeLevel nextLevel)
    {
         Debug.Log("nextLevel.price: " + nextLevel.price.ToString() + " costText before: " + costText.text);
        UpdateLocalizedTooltip(nextLevel);
        costText.text = nextLevel.price.ToString();
        
        
        confirmButton.interactable = canAfford;
        costText.color = canAfford ? Color.white : Color.red;  
    }

    private void HandlePurchase()
    {
        // Checked again because currency may have changed since the panel was opened.
        if (PlayerDataHolder.Instance.GetCurrency() >= currentLevelData.price)
        {
            // Update currency
            PlayerDataHolder.Instance.UpdateCurrency(-currentLevelData.price);

            // Update units or shopitems
            PlayerDataHolder.Instance.UpdateShopItem(currentUpgrade.shopCodeName, currentLevel + 1);

            // Save the game
            PlayerDataHolder.Instance.SaveGame();

            // Execute the completion callback
            onPurchaseComplete?.Invoke();
        }
        // Runs whether or not the purchase happened, so confirming without enough currency just
        // closes the panel.
        Hide();
    }

    private void UpdateLocalizedTooltip(ShopUpgrade.UpgradeLevel levelData)
    {
        if (tooltipText != null && levelData != null)
        {
            var localizedString = new LocalizedString("Shop", levelData.tooltip);
            // The tooltip field is used as the key in the Shop table, and the label keeps its old
            // text until the lookup completes.
            localizedString.GetLocalizedStringAsync().Completed += handle =>
            {
               
                    tooltipText.text = handle.Result;
                
            };
        }
    }

    private void OnLocaleChanged(Locale locale)
    {
        Debug.Log("Locale changed to: " + locale.Identifier.Code);
        // currentLevelData stays null until the first valid ShowUpgrade, so no lookup happens
        // before then.
        if (currentLevelData != null)
        {
           
            UpdateLocalizedTooltip(currentLevelData);
        }
    }

    

    private void ShowPanel()
    {
        gameObject.SetActive(true);
    }

    private void Hide()
    {
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        // Remove event listeners
        confirmButton.onClick.RemoveAllListeners();
        cancelButton.onClick.RemoveAllListeners();
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
      
    }
}
