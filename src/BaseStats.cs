/*
 * Holds the player's stat multipliers in one scene-wide component and keeps their on-screen labels
 * in step with the values. Each property setter stores a new value only when it differs from the
 * old one. It then formats the value and passes a localized label plus that text to
 * UpdateStatDisplay, which writes the combat UI text once the async lookup completes. The health
 * bonus setter also pushes the change into every UnitsStats object in the scene. Further methods
 * build tooltip strings for a temporary boost: the plain value, an orange "+X (Y)" form, and a
 * blue "-" value equal to 40% of the boosted total. A locale change re-sends every label.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;

public class BaseStats : MonoBehaviour
{
    /// <summary>
    /// Backing field for the singleton, set either by Awake or by the lazy getter below.
    /// </summary>
    private static BaseStats _instance;
    /// <summary>
    /// These fields are public and serialized, so writing them directly skips the property setters,
    /// and the on-screen display is then not refreshed.
    /// </summary>
    public float currentMoveSpeed = 5f;
    public float currentMight = 1f;
    public float currentProjectileSpeed = 10f;
    public float currentHealPower = 1f;
    public float currentHealSpeed = 1f;
    public float currentCooldownSpeed = 1f;
    public float currentYieldBonus = 1f;
    public float currentCritChance = 5f;
    public float currentCritDamage = 2f;
    public float currentFrontBack = 2f;
    public float currentDuration = 5f;
    public float currentAttackSize = 1f;
    public float currentDamageMitigation = 0f;
    public float currentHealthBonus = 1f;
    public float currentHealBonus = 1f;
    public float currentEvasion = 5f;

    /// <summary>
    /// When true, Update listens for F12 and OnGUI draws a warning banner.
    /// </summary>
    public bool instaCheatEnabled = false;

    // Localized strings for stat labels
    private LocalizedString moveSpeedLabel = new LocalizedString("Stats", "moveSpeed");
    /// <summary>
    /// Each label is a key in the "Stats" table, and its resolved text is put directly in front of
    /// the formatted value.
    /// </summary>
    private LocalizedString mightLabel = new LocalizedString("Stats", "might");
    private LocalizedString cdSpeedLabel = new LocalizedString("Stats", "cooldown");
    private LocalizedString frontBackLabel = new LocalizedString("Stats", "frontBack");
    private LocalizedString yieldBonusLabel = new LocalizedString("Stats", "yieldBonus");
    private LocalizedString critChanceLabel = new LocalizedString("Stats", "critChance");
    private LocalizedString critDamageLabel = new LocalizedString("Stats", "critDamage");
    private LocalizedString durationLabel = new LocalizedString("Stats", "duration");
    private LocalizedString attackSizeLabel = new LocalizedString("Stats", "attackSize");
    private LocalizedString damageMitigationLabel = new LocalizedString("Stats", "damageMitigation");
    private LocalizedString healthBonusLabel = new LocalizedString("Stats", "healthBonus");
    private LocalizedString healBonusLabel = new LocalizedString("Stats", "healBonus");
    private LocalizedString evasionLabel = new LocalizedString("Stats", "evasion");

    public static BaseStats instance
    {
        get
        {
            // The instance is resolved lazily: first any BaseStats already in the scene, otherwise
            // a new GameObject is created. During AddComponent the new component's Awake runs and
            // sets _instance to itself before this assignment completes.
            if (_instance == null)
            {
                _instance = FindObjectOfType<BaseStats>();
                if (_instance == null)
                {
                    _instance = new GameObject("BaseStats").AddComponent<BaseStats>();
                }
            }
            return _instance;
        }
    }

    // STATS
    public float CurrentMoveSpeed
    {
        get => currentMoveSpeed;
        set 
        {
            // The equality check skips UI work when the value is unchanged. Every setter that
            // updates a display reads CombatManager.instance, so that object must exist by the
            // time a value changes.
            if (currentMoveSpeed != value)
            {
                currentMoveSpeed = value;
                // F1 keeps one decimal place, e.g. 5 becomes "5.0".
                UpdateStatDisplay(moveSpeedLabel, CombatManager.instance.currentMoveSpeedDisplay, currentMoveSpeed.ToString("F1"));
            }
        }
    }
    public float CurrentMight
    {
        get => currentMight;
        set
        {
            if (currentMight != value)
            {
                currentMight = value;
                // Shown unrounded as a percentage, e.g. 1.5 becomes "150%".
                UpdateStatDisplay(mightLabel, CombatManager.instance.currentMightDisplay, (currentMight * 100f).ToString() + "%");
            }    
        }
    }
    /// <summary>
    /// Unlike the others, this setter always assigns the value and updates no display.
    /// </summary>
    public float CurrentProjectileSpeed
    {
        get => currentProjectileSpeed;
        set
        {
            currentProjectileSpeed = value;
        }
    }

    public float CurrentHealBonus
    {
        get => currentHealBonus;
        set
        {
            if (currentHealBonus != value)
            {
                currentHealBonus = value;
                // The shown percentage is 10 plus the raw value, rounded, so a value of 1 displays
                // "11%".
                UpdateStatDisplay(healBonusLabel, CombatManager.instance.currentHealBonusDisplay,
                    Mathf.RoundToInt(10f + currentHealBonus).ToString() + "%");
            }
        }
    }

    public float CurrentCooldownSpeed
    {
        get => currentCooldownSpeed;
        set
        {
            if (currentCooldownSpeed != value)
            {
                currentCooldownSpeed = value;
                // Scaled to a whole percentage, e.g. 0.9 becomes "90%".
                UpdateStatDisplay(cdSpeedLabel, CombatManager.instance.currentCooldownSpeedDisplay,
                    Mathf.RoundToInt(currentCooldownSpeed * 100f).ToString() + "%");
            }
        }
    }

    public float CurrentYieldBonus
    {
        get => currentYieldBonus;
        set
        {
            if (currentYieldBonus != value)
            {
                currentYieldBonus = value;
                UpdateStatDisplay(yieldBonusLabel, CombatManager.instance.currentYieldBonusDisplay, (currentYieldBonus * 100f).ToString() + "%");
            }
        }
    }
    public float CurrentCritChance
    {
        get => currentCritChance;
        set
        {
            if (currentCritChance != value)
            {
                currentCritChance = value;
                UpdateStatDisplay(critChanceLabel, CombatManager.instance.currentCritChanceDisplay, (currentCritChance * 100f).ToString() + "%");
            }
        }
    }
    public float CurrentCritDamage
    {
        get => currentCritDamage;
        set
        {
            if (currentCritDamage != value)
            {
                currentCritDamage = value;
                // Crit damage is shown as the raw multiplier, e.g. 2 becomes "2".
                UpdateStatDisplay(critDamageLabel, CombatManager.instance.currentCritDamageDisplay, currentCritDamage.ToString());
            }
        }
    }
    public float CurrentFrontBack
    {
        get => currentFrontBack;
        set
        {
            if (currentFrontBack != value)
            {
                currentFrontBack = value;
                UpdateStatDisplay(frontBackLabel, CombatManager.instance.currentFrontBackDisplay, (currentFrontBack * 100f).ToString() + "%");
            }
        }
    }
    public float CurrentDuration
    {
        get => currentDuration;
        set
        {
            if (currentDuration != value)
            {
                currentDuration = value;
                UpdateStatDisplay(durationLabel, CombatManager.instance.currentDurationDisplay,
                    Mathf.RoundToInt(currentDuration * 100f).ToString() + "%");
            }
        }
    }
    public float CurrentAttackSize
    {
        get => currentAttackSize;
        set
        {
            if (currentAttackSize != value)
            {
                currentAttackSize = value;
                UpdateStatDisplay(attackSizeLabel, CombatManager.instance.currentAttackSizeDisplay,
                    Mathf.RoundToInt(currentAttackSize * 100f).ToString() + "%");
            }
        }
    }
    public float CurrentDamageMitigation
    {
        get => currentDamageMitigation;
        set
        {
            if (currentDamageMitigation != value)
            {
                currentDamageMitigation = value;
                UpdateStatDisplay(damageMitigationLabel, CombatManager.instance.currentDamageMitigationDisplay,
                    Mathf.RoundToInt(currentDamageMitigation * 100f).ToString() + "%");
            }
        }
    }
    public float CurrentHealthBonus
    {
        get => currentHealthBonus;
        set
        {
            if (currentHealthBonus != value)
            {
                // The old value is captured before the field is overwritten so that the delta can
                // be applied to units.
                float oldBonus = currentHealthBonus;
                currentHealthBonus = value;

                ApplyHealthBonusDeltaToAllUnits(oldBonus, currentHealthBonus);

                // Only the part above 1 is shown, e.g. 1.25 becomes "25%".
                UpdateStatDisplay(healthBonusLabel, CombatManager.instance.currentHealthBonusDisplay,
                    Mathf.RoundToInt((currentHealthBonus - 1f) * 100f).ToString() + "%");
            }
        }
    }

    /// <summary>
    /// Adds MaxHealth times the change in bonus to each unit's current health and clamps the result
    /// to between 0 and ModifiedMaxHealth. For example, with MaxHealth 200 and a bonus going from 1
    /// to 1.25, the delta is 0.25 and the unit gains 50 health. Lowering the bonus removes health
    /// the same way, and the clamp stops it at zero.
    /// </summary>
    private void ApplyHealthBonusDeltaToAllUnits(float oldBonus, float newBonus)
    {
        float delta = newBonus - oldBonus;
        // A change too small to register as different ends the method here, without searching the
        // scene.
        if (Mathf.Approximately(delta, 0f)) return;

        // The true argument also collects units on inactive GameObjects, so hidden units get the
        // adjustment too.
        var allUnits = FindObjectsOfType<UnitsStats>(true);
        foreach (var unit in allUnits)
        {
            // Destroyed entries and units without character data have no MaxHealth to scale, so
            // they are skipped.
            if (unit == null || unit.characterData == null)
                continue;

            float oldHealthBonus = unit.characterData.MaxHealth * delta;
            float newCurrentHealth = unit.CurrentHealth + oldHealthBonus;

            unit.CurrentHealth = Mathf.Clamp(
                newCurrentHealth,
                0f,
                unit.ModifiedMaxHealth
            );
        }
    }

    public float CurrentEvasion
    {
        get => currentEvasion;
        set
        {
            if (currentEvasion != value)
            {
                currentEvasion = value;
                UpdateStatDisplay(evasionLabel, CombatManager.instance.currentEvasionDisplay,
                    Mathf.RoundToInt(currentEvasion * 100f).ToString() + "%");
            }
        }
    }

    // Stat modifier from temporary boost tome (for UI display)
    private const string StatModifierOrangeHex = "#FFA500"; // Orange for "+X (Y)" display
    private const string StatPlaceholderBlueHex = "#0080FF"; // Blue for "-X" placeholder

    /// <summary>
    /// Gets the display string for a stat value (formatted as shown in stat tooltips).
    /// </summary>
    public string GetStatDisplayValue(TempStatsBoostManager.StatType statType)
    {
        // Uses the same formatting as the matching setters, so tooltip text agrees with the stat
        // panel. Projectile speed, heal power and heal speed have no panel entry here and use one
        // decimal place. Any type not listed returns a dash.
        switch (statType)
        {
            case TempStatsBoostManager.StatType.MoveSpeed:
                return currentMoveSpeed.ToString("F1");
            case TempStatsBoostManager.StatType.Might:
                return (currentMight * 100f).ToString() + "%";
            case TempStatsBoostManager.StatType.ProjectileSpeed:
                return currentProjectileSpeed.ToString("F1");
            case TempStatsBoostManager.StatType.HealPower:
                return currentHealPower.ToString("F1");
            case TempStatsBoostManager.StatType.HealSpeed:
                return currentHealSpeed.ToString("F1");
            case TempStatsBoostManager.StatType.CooldownSpeed:
                return Mathf.RoundToInt(currentCooldownSpeed * 100f).ToString() + "%";
            case TempStatsBoostManager.StatType.YieldBonus:
                return (currentYieldBonus * 100f).ToString() + "%";
            case TempStatsBoostManager.StatType.CritChance:
                return (currentCritChance * 100f).ToString() + "%";
            case TempStatsBoostManager.StatType.CritDamage:
                return currentCritDamage.ToString();
            case TempStatsBoostManager.StatType.FrontBack:
                return (currentFrontBack * 100f).ToString() + "%";
            case TempStatsBoostManager.StatType.Duration:
                return Mathf.RoundToInt(currentDuration * 100f).ToString() + "%";
            case TempStatsBoostManager.StatType.AttackSize:
                return Mathf.RoundToInt(currentAttackSize * 100f).ToString() + "%";
            case TempStatsBoostManager.StatType.DamageMitigation:
                return Mathf.RoundToInt(currentDamageMitigation * 100f).ToString() + "%";
            case TempStatsBoostManager.StatType.HealthBonus:
                return Mathf.RoundToInt((currentHealthBonus - 1f) * 100f).ToString() + "%";
            case TempStatsBoostManager.StatType.HealBonus:
                return Mathf.RoundToInt(10f + currentHealBonus).ToString() + "%";
            case TempStatsBoostManager.StatType.Evasion:
                return Mathf.RoundToInt(currentEvasion * 100f).ToString() + "%";
            default:
                return "—";
        }
    }

    /// <summary>
    /// Gets the display string for a stat value with a modifier (formatted as "+X (Y)" in orange).
    /// </summary>
    public string GetStatDisplayValueWithModifier(TempStatsBoostManager.StatType statType, float modifier)
    {
        // A zero modifier needs no "+X (Y)" form, so the plain value is returned.
        if (modifier == 0f)
        {
            return GetStatDisplayValue(statType);
        }

        // Most cases treat the modifier as percentage points added to value×100, and the total is
        // cut to an int. For example, Might 1.2 with modifier 15 gives "+15% (135%)".
        int rounded = Mathf.RoundToInt(modifier);
        switch (statType)
        {
            case TempStatsBoostManager.StatType.MoveSpeed:
            {
                // Flat stats add the modifier directly, e.g. 5 + 1.5 gives "+1.5 (6.5)".
                float total = currentMoveSpeed + modifier;
                return $"+{modifier:F1} (<color={StatModifierOrangeHex}>{total:F1}</color>)";
            }
            case TempStatsBoostManager.StatType.Might:
            {
                float pct = currentMight * 100f;
                return $"+{rounded}% (<color={StatModifierOrangeHex}>{(int)(pct + modifier)}%</color>)";
            }
            case TempStatsBoostManager.StatType.ProjectileSpeed:
            {
                float total = currentProjectileSpeed + modifier;
                return $"+{modifier:F1} (<color={StatModifierOrangeHex}>{total:F1}</color>)";
            }
            case TempStatsBoostManager.StatType.HealPower:
            case TempStatsBoostManager.StatType.HealSpeed:
            {
                float total = statType == TempStatsBoostManager.StatType.HealPower ? currentHealPower : currentHealSpeed;
                // For these two stats the modifier is divided by 100 before it is added to the
                // total, but the "+" part shows it undivided.
                return $"+{modifier:F1} (<color={StatModifierOrangeHex}>{total + modifier / 100f:F1}</color>)";
            }
            case TempStatsBoostManager.StatType.CooldownSpeed:
            {
                float pct = currentCooldownSpeed * 100f;
                return $"+{rounded}% (<color={StatModifierOrangeHex}>{(int)(pct + modifier)}%</color>)";
            }
            case TempStatsBoostManager.StatType.YieldBonus:
            {
                float pct = currentYieldBonus * 100f;
                return $"+{rounded}% (<color={StatModifierOrangeHex}>{(int)(pct + modifier)}%</color>)";
            }
            case TempStatsBoostManager.StatType.CritChance:
            {
                float pct = currentCritChance * 100f;
                return $"+{rounded}% (<color={StatModifierOrangeHex}>{(int)(pct + modifier)}%</color>)";
            }
            case TempStatsBoostManager.StatType.CritDamage:
            {
                // Crit damage stays a multiplier, e.g. 2 with modifier 50 gives "+50% (2.5)".
                float total = currentCritDamage + modifier / 100f;
                return $"+{rounded}% (<color={StatModifierOrangeHex}>{total:F1}</color>)";
            }
            case TempStatsBoostManager.StatType.FrontBack:
            {
                float pct = currentFrontBack * 100f;
                return $"+{rounded}% (<color={StatModifierOrangeHex}>{(int)(pct + modifier)}%</color>)";
            }
            case TempStatsBoostManager.StatType.Duration:
            {
                float pct = currentDuration * 100f;
                return $"+{rounded}% (<color={StatModifierOrangeHex}>{(int)(pct + modifier)}%</color>)";
            }
            case TempStatsBoostManager.StatType.AttackSize:
            {
                float pct = currentAttackSize * 100f;
                return $"+{rounded}% (<color={StatModifierOrangeHex}>{(int)(pct + modifier)}%</color>)";
            }
            case TempStatsBoostManager.StatType.DamageMitigation:
            {
                float pct = currentDamageMitigation * 100f;
                return $"+{rounded}% (<color={StatModifierOrangeHex}>{(int)(pct + modifier)}%</color>)";
            }
            case TempStatsBoostManager.StatType.HealthBonus:
            {
                float pct = (currentHealthBonus - 1f) * 100f;
                // A modifier strictly between -1 and 1 is read as a fraction and scaled by 100, so
                // 0.2 and 20 both mean 20 points. For example, a bonus of 1.1 with modifier 0.2
                // gives "+20% (30%)".
                float modifierPct = modifier > -1f && modifier < 1f ? modifier * 100f : modifier;
                return $"+{Mathf.RoundToInt(modifierPct)}% (<color={StatModifierOrangeHex}>{(int)(pct + modifierPct)}%</color>)";
            }
            case TempStatsBoostManager.StatType.HealBonus:
            {
                float pct = 10f + currentHealBonus;
                float modifierPct = modifier > -1f && modifier < 1f ? modifier * 100f : modifier;
                return $"+{Mathf.RoundToInt(modifierPct)}% (<color={StatModifierOrangeHex}>{(int)(pct + modifierPct)}%</color>)";
            }
            case TempStatsBoostManager.StatType.Evasion:
            {
                float pct = currentEvasion * 100f;
                return $"+{rounded}% (<color={StatModifierOrangeHex}>{(int)(pct + modifier)}%</color>)";
            }
            default:
                return GetStatDisplayValue(statType);
        }
    }

    /// <summary>
    /// Gets the total numeric value (base + modifier) for placeholder calculation.
    /// </summary>
    public float GetStatTotalNumericValue(TempStatsBoostManager.StatType statType, float modifier)
    {
        // Returns the same boosted totals as GetStatDisplayValueWithModifier, as numbers rather
        // than text. Percentage stats are in points, e.g. Might 1.0 with modifier 20 gives 120.
        // Flat stats return the raw sum, and heal power, heal speed and crit damage stay
        // multipliers. Any type not listed returns 0.
        switch (statType)
        {
            case TempStatsBoostManager.StatType.MoveSpeed: return currentMoveSpeed + modifier;
            case TempStatsBoostManager.StatType.Might: return (currentMight * 100f) + modifier;
            case TempStatsBoostManager.StatType.ProjectileSpeed: return currentProjectileSpeed + modifier;
            case TempStatsBoostManager.StatType.HealPower: return currentHealPower + modifier / 100f;
            case TempStatsBoostManager.StatType.HealSpeed: return currentHealSpeed + modifier / 100f;
            case TempStatsBoostManager.StatType.CooldownSpeed: return (currentCooldownSpeed * 100f) + modifier;
            case TempStatsBoostManager.StatType.YieldBonus: return (currentYieldBonus * 100f) + modifier;
            case TempStatsBoostManager.StatType.CritChance: return (currentCritChance * 100f) + modifier;
            case TempStatsBoostManager.StatType.CritDamage: return currentCritDamage + modifier / 100f;
            case TempStatsBoostManager.StatType.FrontBack: return (currentFrontBack * 100f) + modifier;
            case TempStatsBoostManager.StatType.Duration: return (currentDuration * 100f) + modifier;
            case TempStatsBoostManager.StatType.AttackSize: return (currentAttackSize * 100f) + modifier;
            case TempStatsBoostManager.StatType.DamageMitigation: return (currentDamageMitigation * 100f) + modifier;
            case TempStatsBoostManager.StatType.HealthBonus:
                float modifierPctH = modifier > -1f && modifier < 1f ? modifier * 100f : modifier;
                return (currentHealthBonus - 1f) * 100f + modifierPctH;
            case TempStatsBoostManager.StatType.HealBonus:
                float modifierPctHb = modifier > -1f && modifier < 1f ? modifier * 100f : modifier;
                return 10f + currentHealBonus + modifierPctHb;
            case TempStatsBoostManager.StatType.Evasion: return (currentEvasion * 100f) + modifier;
            default: return 0f;
        }
    }

    /// <summary>
    /// Formats a stat value for the placeholder display with "-" prefix.
    /// </summary>
    public string FormatStatValueForPlaceholder(TempStatsBoostManager.StatType statType, float value)
    {
        // Listed types are rounded to a whole number and given a "%" sign. Move speed, crit damage
        // and any unlisted type fall through to one decimal place.
        switch (statType)
        {
            case TempStatsBoostManager.StatType.Might:
            case TempStatsBoostManager.StatType.ProjectileSpeed:
            case TempStatsBoostManager.StatType.HealPower:
            case TempStatsBoostManager.StatType.HealSpeed:
            case TempStatsBoostManager.StatType.CooldownSpeed:
            case TempStatsBoostManager.StatType.YieldBonus:
            case TempStatsBoostManager.StatType.CritChance:
            case TempStatsBoostManager.StatType.DamageMitigation:
            case TempStatsBoostManager.StatType.FrontBack:
            case TempStatsBoostManager.StatType.Duration:
            case TempStatsBoostManager.StatType.AttackSize:
            case TempStatsBoostManager.StatType.HealBonus:
            case TempStatsBoostManager.StatType.Evasion:
            case TempStatsBoostManager.StatType.HealthBonus:
                return $"{Mathf.RoundToInt(value)}%";
            default:
                return value.ToString("F1");
        }
    }

    /// <summary>
    /// Gets the stat total and formats it for the 40% slot with "-" in blue (e.g. "-20%").
    /// </summary>
    public string GetStatTotalFormattedWithBlue(TempStatsBoostManager.StatType statType, float modifier)
    {
        // Takes 40% of the boosted total and adds a minus sign. For example, Might 1.0 with
        // modifier 20 gives a total of 120, then 48, then "-48%" in blue.
        float total = GetStatTotalNumericValue(statType, modifier);
        float fortyPercent = total * 0.4f;
        string formatted = FormatStatValueForPlaceholder(statType, fortyPercent);
        string placeholder = "-" + formatted;
        return $"<color={StatPlaceholderBlueHex}>{placeholder}</color>";
    }

    private void UpdateStatDisplay(LocalizedString label, TMP_Text ui, string value)
    {
        // A missing UI field quietly skips the update, so stats without a text element assigned
        // cause no error.
        if (ui == null) return;

        // The text is set only when the async lookup completes, so the label may briefly show
        // older text after a change.
        label.GetLocalizedStringAsync().Completed += handle =>
        {
            ui.text = handle.Result + value;
        };
    }

    /// <summary>
    /// Re-sends every labelled stat whether or not it changed. OnLocaleChanged calls it so the
    /// labels switch language.
    /// </summary>
    public void UpdateAllStatDisplays()
    {
        UpdateStatDisplay(moveSpeedLabel, CombatManager.instance.currentMoveSpeedDisplay,
            currentMoveSpeed.ToString("F1"));
        UpdateStatDisplay(mightLabel, CombatManager.instance.currentMightDisplay,
            (currentMight * 100f).ToString() + "%");
        UpdateStatDisplay(cdSpeedLabel, CombatManager.instance.currentCooldownSpeedDisplay,
            Mathf.RoundToInt(currentCooldownSpeed * 100f).ToString() + "%");
        UpdateStatDisplay(frontBackLabel, CombatManager.instance.currentFrontBackDisplay,
            (currentFrontBack * 100f).ToString() + "%");
        UpdateStatDisplay(yieldBonusLabel, CombatManager.instance.currentYieldBonusDisplay,
            (currentYieldBonus * 100f).ToString() + "%");
        UpdateStatDisplay(critChanceLabel, CombatManager.instance.currentCritChanceDisplay,
            (currentCritChance * 100f).ToString() + "%");
        UpdateStatDisplay(critDamageLabel, CombatManager.instance.currentCritDamageDisplay,
            currentCritDamage.ToString());
        UpdateStatDisplay(durationLabel, CombatManager.instance.currentDurationDisplay,
            Mathf.RoundToInt(currentDuration * 100f).ToString() + "%");
        UpdateStatDisplay(attackSizeLabel, CombatManager.instance.currentAttackSizeDisplay,
            Mathf.RoundToInt(currentAttackSize * 100f).ToString() + "%");
        UpdateStatDisplay(damageMitigationLabel, CombatManager.instance.currentDamageMitigationDisplay,
            Mathf.RoundToInt(currentDamageMitigation * 100f).ToString() + "%");
        UpdateStatDisplay(healthBonusLabel, CombatManager.instance.currentHealthBonusDisplay,
            Mathf.RoundToInt((currentHealthBonus - 1f) * 100f).ToString() + "%");
        UpdateStatDisplay(healBonusLabel, CombatManager.instance.currentHealBonusDisplay,
            Mathf.RoundToInt(10f + currentHealBonus).ToString() + "%");
        UpdateStatDisplay(evasionLabel, CombatManager.instance.currentEvasionDisplay,
            Mathf.RoundToInt(currentEvasion * 100f).ToString() + "%");
    }

    private void Awake()
    {
        // A second BaseStats destroys its own GameObject, so only the first instance is kept and
        // subscribed to locale changes.
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
        // The locale event is static and outlives this object, which is why OnDestroy removes the
        // handler again.
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    private void Update()
    {
        // F12 applies the cheat only while the flag is on, and GetKeyDown fires once per press.
        if (instaCheatEnabled && Input.GetKeyDown(KeyCode.F12))
        {
            ApplyInstaCheat();
        }
    }

    private void OnDestroy()
    {
        // Unsubscribe from locale changed event
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
    }

    void OnLocaleChanged(UnityEngine.Localization.Locale locale)
    {
        UpdateAllStatDisplays();
    }

    void ApplyInstaCheat()
    {
        // Assigning through the properties rather than the fields also refreshes the UI. Damage
        // mitigation 1 shows as "100%".
        CurrentMight = 10f;
        CurrentDamageMitigation = 1f;
        CurrentMoveSpeed = 10f;
    }

    void OnGUI()
    {
        if (instaCheatEnabled)
        {
            // The colour is reset after the label so later GUI drawing in the same pass is not
            // tinted yellow.
            GUI.color = Color.yellow;
            GUI.Label(new Rect(10, 10, 300, 30), "INSTA CHEAT ENABLED - Press F12 to activate");
            GUI.color = Color.white;
        }
    }

}
