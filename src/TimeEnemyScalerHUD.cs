/*
 * Shows enemy-scaling stats from the TimeEnemyScaler singleton: four multipliers, the current
 * level, and a countdown to the next scaling step. Start checks the required text references and
 * disables the component if any is missing; otherwise it marks itself initialized and applies the
 * per-section visibility flags. Each frame, Update rereads the scaler and rewrites every text,
 * skipping frames while the scaler is absent or not yet initialized. The show flags are shared
 * state: Start applies them once, and the public setters change a flag and its parent object
 * together, so ToggleDisplay can flip from the stored value.
 */
using UnityEngine;
using TMPro;

/// <summary>
/// HUD component that displays TimeEnemyScaler information.
/// Attach this to a GameObject with TextMeshPro components to show scaling stats.
/// </summary>
public class TimeEnemyScalerHUD : MonoBehaviour
{
    [Header("UI References")]
    [SerializeField] private TMP_Text healthScalingText;
    [SerializeField] private TMP_Text damageScalingText;
    [SerializeField] private TMP_Text speedScalingText;
    [SerializeField] private TMP_Text expScalingText;
    [SerializeField] private TMP_Text countdownText;
    [SerializeField] private TMP_Text levelText;
    
    [Header("Parent Object References")]
    [SerializeField] private GameObject healthScalingParent;
    [SerializeField] private GameObject damageScalingParent;
    [SerializeField] private GameObject speedScalingParent;
    [SerializeField] private GameObject expScalingParent;
    [SerializeField] private GameObject countdownParent;
    [SerializeField] private GameObject levelParent;
    
    [Header("Display Settings")]
    [SerializeField] private bool showAsPercentage = true;
    /// <summary>
    /// In percentage mode, chooses one decimal or a whole number; in multiplier mode, chooses two
    /// decimals or one.
    /// </summary>
    [SerializeField] private bool showDecimalPlaces = true;
    [SerializeField] private string scalingPrefix = "x";
    [SerializeField] private string percentageSymbol = "%";
    
    [Header("Visibility Toggles")]
    [SerializeField] private bool showHealthScaling = true;
    [SerializeField] private bool showDamageScaling = true;
    [SerializeField] private bool showSpeedScaling = true;
    [SerializeField] private bool showExpScaling = true;
    [SerializeField] private bool showCountdown = true;
    [SerializeField] private bool showLevel = true;
    
    [Header("Color Settings")]
    [SerializeField] private Color normalColor = Color.white;
    [SerializeField] private Color warningColor = Color.yellow;
    [SerializeField] private Color criticalColor = Color.red;
    /// <summary>
    /// warningColor only appears if this is above criticalThreshold, because UpdateCountdownDisplay
    /// checks the critical threshold first.
    /// </summary>
    [SerializeField] private float warningThreshold = 10f; // seconds
    [SerializeField] private float criticalThreshold = 3f; // seconds
    
    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = false;
    
    /// <summary>
    /// Stays false when Start finds a missing reference; Update and RefreshDisplay do nothing until
    /// it is true.
    /// </summary>
    private bool isInitialized = false;
    
    private void Start()
    {
        InitializeHUD();
    }
    
    /// <summary>
    /// Nothing is cached between frames, so each frame reads fresh values from the scaler.
    /// </summary>
    private void Update()
    {
        if (!isInitialized)
            return;
            
        // The scaler may appear or finish initializing after this HUD starts; until then each
        // frame is skipped, with a warning every frame when debug logs are on.
        if (TimeEnemyScaler.Instance == null || !TimeEnemyScaler.IsInitialized)
        {
            if (enableDebugLogs)
                Debug.LogWarning("TimeEnemyScalerHUD: TimeEnemyScaler not available");
            return;
        }
        
        UpdateDisplay();
    }
    
    /// <summary>
    /// Only these five texts are required; levelText and every parent object are optional and are
    /// null-checked where they are used.
    /// </summary>
    private void InitializeHUD()
    {
        // Validate references
        bool isValid = true;
        
        if (healthScalingText == null)
        {
            Debug.LogError("TimeEnemyScalerHUD: Health scaling text reference is missing!");
            isValid = false;
        }
        
        if (damageScalingText == null)
        {
            Debug.LogError("TimeEnemyScalerHUD: Damage scaling text reference is missing!");
            isValid = false;
        }
        
        if (speedScalingText == null)
        {
            Debug.LogError("TimeEnemyScalerHUD: Speed scaling text reference is missing!");
            isValid = false;
        }
        
        if (expScalingText == null)
        {
            Debug.LogError("TimeEnemyScalerHUD: EXP scaling text reference is missing!");
            isValid = false;
        }
        
        if (countdownText == null)
        {
            Debug.LogError("TimeEnemyScalerHUD: Countdown text reference is missing!");
            isValid = false;
        }
        
        if (!isValid)
        {
            // Disabling the component stops Update, so an incomplete HUD does not run
            // UpdateDisplay from the frame loop.
            enabled = false;
            return;
        }
        
        // Visibility is applied once from here; a setter called before Start has already stored
        // its flag, so that choice is applied again now.
        isInitialized = true;
        
        // Apply initial visibility settings
        ApplyVisibilitySettings();
        
        if (enableDebugLogs)
            Debug.Log("TimeEnemyScalerHUD: Initialized successfully");
    }
    
    /// <summary>
    /// Reads the four multipliers, formats each into its text, then writes the level and the
    /// countdown. Texts are rewritten even when their parent section is hidden.
    /// </summary>
    private void UpdateDisplay()
    {
        var scaler = TimeEnemyScaler.Instance;
        
        // Get current multipliers
        float healthMultiplier = scaler.GetCurrentHealthMultiplier();
        float damageMultiplier = scaler.GetCurrentDamageMultiplier();
        float speedMultiplier = scaler.GetCurrentSpeedMultiplier();
        float expMultiplier = scaler.GetCurrentExpMultiplier();
        
        // Update scaling values
        UpdateScalingText(healthScalingText, healthMultiplier);
        UpdateScalingText(damageScalingText, damageMultiplier);
        UpdateScalingText(speedScalingText, speedMultiplier);
        UpdateScalingText(expScalingText, expMultiplier);
        
        // Update level display
        if (levelText != null)
        {
            // levelText is optional, so only this write is null-checked here; the other texts were
            // checked in InitializeHUD.
            levelText.text = $"Level: {scaler.GetCurrentLevel()}";
        }
        
        // Update countdown
        UpdateCountdownDisplay(scaler);
    }
    
    private void UpdateScalingText(TMP_Text textComponent, float multiplier)
    {
        if (textComponent == null)
            return;
            
        string displayText;
        
        // Example: a multiplier of 1.5 gives 50, shown as +50.0% with decimals or +50% without; in
        // raw mode 1.5 shows as x1.50 or x1.5.
        if (showAsPercentage)
        {
            // Convert multiplier to percentage increase (e.g., 1.5 becomes +50%)
            float percentage = (multiplier - 1.0f) * 100f;
            if (showDecimalPlaces)
            {
                displayText = $"+{percentage:F1}{percentageSymbol}";
            }
            else
            {
                // Mathf.RoundToInt rounds halves to the nearest even integer, so 12.5 is shown as
                // +12%.
                displayText = $"+{Mathf.RoundToInt(percentage)}{percentageSymbol}";
            }
        }
        else
        {
            // Show raw multiplier
            if (showDecimalPlaces)
            {
                displayText = $"{scalingPrefix}{multiplier:F2}";
            }
            else
            {
                displayText = $"{scalingPrefix}{multiplier:F1}";
            }
        }
        
        textComponent.text = displayText;
    }
    
    private void UpdateCountdownDisplay(TimeEnemyScaler scaler)
    {
        if (countdownText == null)
            return;
            
        float timeRemaining = scaler.GetTimeToNextScaling();
        
        // If at max scaling, show no scaling indicator
        if (scaler.IsAtMaxScaling())
        {
            // At max scaling the countdown is replaced by MAX in normalColor, so no warning or
            // critical color is left over from the last step.
            countdownText.text = "MAX";
            countdownText.color = normalColor;
            return;
        }
        
        // Format time as MM:SS
        int minutes = Mathf.FloorToInt(timeRemaining / 60f);
        // Example: 125.7 seconds gives 2 minutes and FloorToInt(5.7) = 5 seconds, shown as 02:05;
        // the 00 format pads each part to two digits, and minutes above 99 simply grow wider.
        int seconds = Mathf.FloorToInt(timeRemaining % 60f);
        countdownText.text = $"{minutes:00}:{seconds:00}";
        
        // Update color based on time remaining
        if (timeRemaining <= criticalThreshold)
        {
            // With the default thresholds, 2.5 seconds is shown in red, 7 in yellow and 12 in
            // white; a value exactly at a threshold takes that threshold's color.
            countdownText.color = criticalColor;
        }
        else if (timeRemaining <= warningThreshold)
        {
            countdownText.color = warningColor;
        }
        else
        {
            countdownText.color = normalColor;
        }
    }
    
    /// <summary>
    /// Called in Start() to properly apply GameObject visibility for all parents.
    /// This uses SetActive() to actually hide/show the parent GameObjects.
    /// </summary>
    private void ApplyVisibilitySettings()
    {
        // Apply parent object visibility using SetActive() to actually hide/show parent GameObjects
        if (healthScalingParent != null)
            healthScalingParent.SetActive(showHealthScaling);
            
        if (damageScalingParent != null)
            damageScalingParent.SetActive(showDamageScaling);
            
        if (speedScalingParent != null)
            speedScalingParent.SetActive(showSpeedScaling);
            
        if (expScalingParent != null)
            expScalingParent.SetActive(showExpScaling);
            
        if (countdownParent != null)
            countdownParent.SetActive(showCountdown);
            
        if (levelParent != null)
            levelParent.SetActive(showLevel);
            
        if (enableDebugLogs)
            Debug.Log($"TimeEnemyScalerHUD: Applied visibility settings - Health:{showHealthScaling}, Damage:{showDamageScaling}, Speed:{showSpeedScaling}, EXP:{showExpScaling}, Countdown:{showCountdown}, Level:{showLevel}");
    }
    
    /// <summary>
    /// Public method to manually refresh the display.
    /// Useful for external systems that want to force an update.
    /// </summary>
    public void RefreshDisplay()
    {
        // Does nothing until InitializeHUD has succeeded; it lets a caller show new values at once
        // instead of waiting for the next Update.
        if (isInitialized)
        {
            UpdateDisplay();
        }
    }
    
    /// <summary>
    /// Enables or disables the entire HUD display.
    /// </summary>
    /// <param name="enable">Whether to show or hide the HUD</param>
    public void SetHUDEnabled(bool enable)
    {
        // Deactivating the GameObject also stops Update, so the texts stop refreshing until it is
        // reactivated; the per-section flags are not changed.
        gameObject.SetActive(enable);
        
        if (enableDebugLogs)
            Debug.Log($"TimeEnemyScalerHUD: {(enable ? "Enabled" : "Disabled")}");
    }
    
    /// <summary>
    /// Individual visibility control methods for parent GameObjects.
    /// Use these to toggle specific scaling displays on/off using SetActive().
    /// </summary>
    public void SetHealthScalingVisible(bool visible)
    {
        // The flag is stored even when no parent is assigned, so ToggleDisplay flips from the
        // requested state, and a call made before Start is applied again by Start.
        showHealthScaling = visible;
        if (healthScalingParent != null)
            healthScalingParent.SetActive(visible);
    }
    
    public void SetDamageScalingVisible(bool visible)
    {
        showDamageScaling = visible;
        if (damageScalingParent != null)
            damageScalingParent.SetActive(visible);
    }
    
    public void SetSpeedScalingVisible(bool visible)
    {
        showSpeedScaling = visible;
        if (speedScalingParent != null)
            speedScalingParent.SetActive(visible);
    }
    
    public void SetExpScalingVisible(bool visible)
    {
        showExpScaling = visible;
        if (expScalingParent != null)
            expScalingParent.SetActive(visible);
    }
    
    public void SetCountdownVisible(bool visible)
    {
        showCountdown = visible;
        if (countdownParent != null)
            countdownParent.SetActive(visible);
    }
    
    public void SetLevelVisible(bool visible)
    {
        showLevel = visible;
        if (levelParent != null)
            levelParent.SetActive(visible);
    }
    
    /// <summary>
    /// Convenience method to set all visibility toggles at once using SetActive().
    /// </summary>
    public void SetAllVisibility(bool health, bool damage, bool speed, bool exp, bool countdown, bool level)
    {
        // Each call updates one flag and its parent on its own; a missing parent only skips that
        // section's SetActive.
        SetHealthScalingVisible(health);
        SetDamageScalingVisible(damage);
        SetSpeedScalingVisible(speed);
        SetExpScalingVisible(exp);
        SetCountdownVisible(countdown);
        SetLevelVisible(level);
    }
    
    /// <summary>
    /// Toggles the visibility of a specific scaling display using SetActive().
    /// </summary>
    /// <param name="displayType">Which scaling display to toggle</param>
    public void ToggleDisplay(ScalingDisplayType displayType)
    {
        // Flips each section from its stored flag, not from the parent's activeSelf; an enum value
        // outside these six cases changes nothing.
        switch (displayType)
        {
            case ScalingDisplayType.Health:
                SetHealthScalingVisible(!showHealthScaling);
                break;
            case ScalingDisplayType.Damage:
                SetDamageScalingVisible(!showDamageScaling);
                break;
            case ScalingDisplayType.Speed:
                SetSpeedScalingVisible(!showSpeedScaling);
                break;
            case ScalingDisplayType.Experience:
                SetExpScalingVisible(!showExpScaling);
                break;
            case ScalingDisplayType.Countdown:
                SetCountdownVisible(!showCountdown);
                break;
            case ScalingDisplayType.Level:
                SetLevelVisible(!showLevel);
                break;
        }
    }
}
