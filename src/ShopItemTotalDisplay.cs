/*
 * Each frame, sums the values of all shop items in PlayerDataHolder. When the sum changes, it
 * shows the sum, stores it as the static CurrentShopLevel and raises OnShopLevelChanged for
 * listeners such as ShopItemUnlocker.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ShopItemTotalDisplay : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI totalText;

    public static event Action OnShopLevelChanged;
    public static int CurrentShopLevel { get; private set; }

    /// <summary>
    /// Starts at -1 so the first frame publishes the sum, unless that sum is itself -1.
    /// </summary>
    private int lastSum = -1;

    private void Update()
    {
        int currentSum = GetShopItemTotal();
        if (currentSum != lastSum)
        {
            totalText.text = $"{currentSum}";
            CurrentShopLevel = currentSum;
            OnShopLevelChanged?.Invoke();
            lastSum = currentSum;
        }
    }

    private int GetShopItemTotal()
    {
        List<ShopItem> shopItems = PlayerDataHolder.Instance.GetShopItems();
        int sum = 0;
        foreach (ShopItem item in shopItems)
        {
            sum += item.Value;
        }

        return sum;
    }
}
