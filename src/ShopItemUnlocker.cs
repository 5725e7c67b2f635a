/*
 * Locks or unlocks one shop button by comparing ShopItemTotalDisplay's static shop level total
 * with requiredShopLevel. It refreshes when enabled and on each level change while enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShopItemUnlocker : MonoBehaviour
{
    [Header("References")] public Button shopButton;
    public GameObject lockOverlay;
    public TextMeshProUGUI lockText;

    [Header("Unlock Requirement")] public int requiredShopLevel = 10;

    private void OnEnable()
    {
        Refresh();
        ShopItemTotalDisplay.OnShopLevelChanged += Refresh;
    }

    private void OnDisable()
    {
        ShopItemTotalDisplay.OnShopLevelChanged -= Refresh;
    }

    public void Refresh()
    {
        bool unlocked = ShopItemTotalDisplay.CurrentShopLevel >= requiredShopLevel;

        shopButton.interactable = unlocked;

        // Always manage the Button's Navigation property.
        Navigation nav = shopButton.navigation;
        // Mode None takes a locked button out of keyboard and controller navigation, and Automatic
        // restores it once unlocked.
        nav.mode = unlocked ? Navigation.Mode.Automatic : Navigation.Mode.None;
        shopButton.navigation = nav;

        lockOverlay.SetActive(!unlocked);
        lockText.text = unlocked ? "" : $"{requiredShopLevel}";
    }
}
