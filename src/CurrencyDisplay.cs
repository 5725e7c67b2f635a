/*
 * Shows the player's currency as text on this object's TextMeshPro component. It fills the text
 * once at Start, then again each time PlayerDataHolder raises OnCurrencyChanged, and drops that
 * subscription in OnDestroy.
 */
using UnityEngine;
using TMPro;

public class CurrencyDisplay : MonoBehaviour
{
    private TextMeshProUGUI currencyText;
    private PlayerDataHolder playerDataHolder;

    void Start()
    {
        currencyText = GetComponent<TextMeshProUGUI>();
        playerDataHolder = PlayerDataHolder.Instance;

        if (currencyText != null && playerDataHolder != null)
        {
            UpdateCurrencyDisplay();
            // The handler takes no arguments, so UpdateCurrencyDisplay reads the current total
            // back from PlayerDataHolder on every change.
            playerDataHolder.OnCurrencyChanged += UpdateCurrencyDisplay;
        }
        else
        {
            Debug.LogError("CurrencyDisplay: TextMeshPro or PlayerDataHolder not set!");
        }
    }

    private void UpdateCurrencyDisplay()
    {
        int currency = playerDataHolder.GetCurrency();
        currencyText.text = currency.ToString();
    }

    void OnDestroy()
    {
        if (playerDataHolder != null)
        {
            playerDataHolder.OnCurrencyChanged -= UpdateCurrencyDisplay;
        }
    }
}
