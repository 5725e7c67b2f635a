/*
 * Adds each experience-gained amount from LevelingStat to a running currency total and shows that
 * total in a text field. ResetStageCurrency sets the total back to zero.
 */
using UnityEngine;
using TMPro;

public class CurrencyRecorder : MonoBehaviour
{
    [Header("UI Reference")]
    public TMP_Text currencyText;

    private int currency;

    void Start()
    {
        UpdateCurrencyText();
        // The handler is subscribed in Start, so experience gained before this object starts is
        // not counted. OnDestroy removes the handler again.
        LevelingStat.Instance.OnExperienceGained += HandleExperienceGained;
    }

    void OnDestroy()
    {
        // Unsubscribe from experience-gained event.
        if (LevelingStat.Instance != null)
        {
            LevelingStat.Instance.OnExperienceGained -= HandleExperienceGained;
        }
    }

    private void HandleExperienceGained(int amount)
    {
        currency += amount;
        UpdateCurrencyText();
    }

    private void UpdateCurrencyText()
    {
        currencyText.text = currency.ToString();
    }

    public int GetCurrentStageCurrency()
    {
        return currency;
    }

    public void ResetStageCurrency()
    {
        currency = 0;
        UpdateCurrencyText();
    }
}
