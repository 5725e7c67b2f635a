/*
 * Shows this object only while the stored "ShopPassive" shop item value is above zero, checking at
 * Start and on each enable.
 */
using UnityEngine;

public class ShopPassiveConditionalDisplay : MonoBehaviour
{
    private void Start()
    {
        Refresh();
    }

    private void OnEnable()
    {
        Refresh();
    }

    public void Refresh()
    {
        if (PlayerDataHolder.Instance == null)
        {
            Debug.LogWarning("ShopPassiveConditionalDisplay: PlayerDataHolder.Instance is null!");
            return;
        }

        int shopPassiveValue = PlayerDataHolder.Instance.GetShopItem("ShopPassive");
        bool shouldBeEnabled = shopPassiveValue > 0;

        // Once the object deactivates itself, OnEnable cannot fire again until something else
        // activates it.
        gameObject.SetActive(shouldBeEnabled);
    }
}
