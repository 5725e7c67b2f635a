using UnityEngine;

/// <summary>
/// A persistent singleton that adds currency through PlayerDataHolder, from a button or from other
/// scripts.
/// </summary>
public class CurrencyAdder : MonoBehaviour
{
    
    // Variables
    [SerializeField] private int fixedCurrencyAmount = 100; // Currency to add

    // Static instance for global access
    public static CurrencyAdder Instance { get; private set; }

    // Initialize singleton
    private void Awake()
    {
        // The first instance survives scene loads. Any later copy destroys itself, so Instance
        // always refers to the original.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Method to add a specific currency amount
    public void AddCurrency(int amount)
    {
        if (PlayerDataHolder.Instance == null)
        {
            Debug.LogError("CurrencyAdder: PlayerDataHolder.Instance is null! Cannot add currency.");
            return;
        }

        // Update currency via PlayerDataHolder
        PlayerDataHolder.Instance.UpdateCurrency(amount);
        Debug.Log($"💰 Currency added: {amount} (Total: {PlayerDataHolder.Instance.GetCurrency()})");
    }

    // Method to add fixed currency (for button)
    public void AddFixedCurrency()
    {
        AddCurrency(fixedCurrencyAmount);
    }

    // Method to add currency globally (for other scripts)
    public static void AddCurrencyStatic(int amount)
    {
        if (Instance != null)
        {
            Instance.AddCurrency(amount);
        }
        else
        {
            Debug.LogError("CurrencyAdder: Instance is null! Make sure CurrencyAdder is in the scene.");
        }
    }
}
