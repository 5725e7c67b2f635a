/*
 * Applies the player's purchased shop upgrades, plus any easy or god cheat flags, as additive
 * bonuses to the shared BaseStats instance once, when the object starts. Start indexes the
 * inspector-assigned upgrades by shopCodeName, then reads saved item levels from PlayerDataHolder.
 * For each saved item that matches an upgrade, it sums the per-level modifiers up to that level.
 * That sum is added to the one BaseStats property chosen by the code name. Cheat bonuses are
 * applied afterwards, on top of the shop bonuses.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopStatsModifier : MonoBehaviour
{
    /// <summary>
    /// An entry only has an effect if its shopCodeName matches both a saved shop item key and one
    /// of the switch cases in ApplyAccumulatedModifiers.
    /// </summary>
    [SerializeField] ShopUpgrade[] shopUpgrades;
    BaseStats baseStats;

    /// <summary>
    /// Filled in Start; if two upgrades share a shopCodeName, the later array entry replaces the
    /// earlier one.
    /// </summary>
    Dictionary<string, ShopUpgrade> upgradeMap = new Dictionary<string, ShopUpgrade>();

    void Start()
    {
        Debug.Log("🚀 ShopStatsModifier: Starting initialization...");
        
        // Check if shopUpgrades is assigned
        if (shopUpgrades == null || shopUpgrades.Length == 0)
        {
            Debug.LogError("⚠️ ShopUpgrades array is empty or null! Please assign ShopUpgrades in inspector.");
            // Returning here leaves baseStats unassigned, so neither shop nor cheat bonuses are
            // applied.
            return;
        }
        
        // Create a dictionary for faster lookup
        foreach (var upgrade in shopUpgrades)
        {
            if (upgrade != null)
            {
                upgradeMap[upgrade.shopCodeName] = upgrade;
                Debug.Log("📝 Registered ShopUpgrade: " + upgrade.shopCodeName);
            }
            else
            {
                Debug.LogError("⚠️ Found null ShopUpgrade in shopUpgrades array!");
            }
        }

        baseStats = BaseStats.instance;
        
        if (baseStats != null)
        {
            Debug.Log("✅ BaseStats instance found, applying modifiers...");
            // Shop bonuses go first and cheats second; both add to the current values, so each
            // final stat is the sum of both.
            ApplyShopModifiers();
            ApplyCheatModifiers();
        }
        else
        {
            Debug.LogError("❌ ShopStatsModifier: BaseStats instance is null!");
        }
    }

    void ApplyShopModifiers()
    {
        var shopItems = PlayerDataHolder.Instance.GetShopItems();

        if (shopItems == null || shopItems.Count == 0)
        {
            Debug.LogWarning("⚠️ No shop items found in PlayerDataHolder!");
            return;
        }

        Debug.Log($"📋 Processing {shopItems.Count} shop items...");
        
        foreach (var shopItem in shopItems)
        {
            Debug.Log($"🔍 Checking shop item: {shopItem.Key} (Level: {shopItem.Value})");
            
            // Saved items whose key matches no registered upgrade are skipped without any log.
            if (upgradeMap.TryGetValue(shopItem.Key, out var upgrade))
            {
                // Clamps the saved level to the number of defined levels, e.g. saved level 5 on an
                // upgrade with 3 levels gives 3, so the loop below never indexes past the end of
                // levels. A zero or negative level passes through and is rejected in
                // ApplyAccumulatedModifiers.
                int playerLevel = Mathf.Min(shopItem.Value, upgrade.levels.Length);
                Debug.Log($"📊 Applying {upgrade.upgradeName} - Requested Level: {shopItem.Value}, Actual Level: {playerLevel}");

                ApplyAccumulatedModifiers(upgrade, playerLevel);
            }
        }
    }

    void ApplyAccumulatedModifiers(ShopUpgrade upgrade, int playerLevel)
    {
        // Guards against a zero or negative saved level, which would otherwise add nothing while
        // still logging as applied.
        if (playerLevel <= 0)
        {
            Debug.LogWarning($"⚠️ Skipping {upgrade.upgradeName} - Invalid level: {playerLevel}");
            return;
        }

        // Levels are cumulative: with per-level modifiers 0.1, 0.15 and 0.25 at level 2, the total
        // is 0.1 + 0.15 = 0.25.
        float totalModifier = 0f;

        Debug.Log($"🔢 Calculating modifiers for {upgrade.upgradeName}:");
        // Sum all modifiers up to the player's level (cumulative)
        for (int levelIndex = 0; levelIndex < playerLevel; levelIndex++)
        {
            float levelModifier = upgrade.levels[levelIndex].modifier;
            totalModifier += levelModifier;
            Debug.Log($"  Level {levelIndex + 1}: +{levelModifier}");
        }

        Debug.Log($"💪 Total {upgrade.upgradeName} modifier: +{totalModifier}");

        // Apply the accumulated modifier to the stat
        float oldValue, newValue;
        
        // Each case adds the total to its own BaseStats property; a code name not listed here logs
        // an error and changes no stat.
        switch (upgrade.shopCodeName)
        {
            case "ShopMight":
                oldValue = baseStats.CurrentMight;
                baseStats.CurrentMight += totalModifier;
                newValue = baseStats.CurrentMight;
                Debug.Log($"💪 MIGHT: {oldValue} → {newValue} (+{totalModifier})");
                break;
            case "ShopHealth":
                oldValue = baseStats.CurrentHealthBonus;
                baseStats.CurrentHealthBonus += totalModifier;
                newValue = baseStats.CurrentHealthBonus;
                Debug.Log($"❤️ HEALTH: {oldValue} → {newValue} (+{totalModifier})");
                break;
            case "ShopCooldown":
                oldValue = baseStats.CurrentCooldownSpeed;
                baseStats.CurrentCooldownSpeed += totalModifier;
                newValue = baseStats.CurrentCooldownSpeed;
                Debug.Log($"⚡ COOLDOWN: {oldValue} → {newValue} (+{totalModifier})");
                break;
            case "ShopMoveSpeed":
                Debug.Log($"🏃 SHOP_SPEED_DEBUG: Applying shop speed modifier of {totalModifier}");
                oldValue = baseStats.CurrentMoveSpeed;
                baseStats.CurrentMoveSpeed += totalModifier;
                newValue = baseStats.CurrentMoveSpeed;
                Debug.Log($"🏃 MOVE SPEED: {oldValue} → {newValue} (+{totalModifier})");
                break;
            case "ShopCritChance":
                oldValue = baseStats.CurrentCritChance;
                baseStats.CurrentCritChance += totalModifier;
                newValue = baseStats.CurrentCritChance;
                Debug.Log($"🎯 CRIT CHANCE: {oldValue} → {newValue} (+{totalModifier})");
                break;
            case "ShopYield":
                oldValue = baseStats.CurrentYieldBonus;
                baseStats.CurrentYieldBonus += totalModifier;
                newValue = baseStats.CurrentYieldBonus;
                Debug.Log($"💰 YIELD: {oldValue} → {newValue} (+{totalModifier})");
                break;
            default:
                Debug.LogError($"❌ Unknown shop code name: {upgrade.shopCodeName}");
                break;
        }
    }

    void ApplyCheatModifiers()
    {
        if (PlayerDataHolder.Instance == null)
        {
            Debug.LogWarning("⚠️ PlayerDataHolder.Instance is null, cannot apply cheat modifiers!");
            return;
        }

        // Both flags are checked independently, so with both set, damage mitigation rises by 0.2 +
        // 1 = 1.2 in total.
        if (PlayerDataHolder.Instance.GetCheatEasy())
        {
            // large amount of Might, Cooldown
            float oldMight = baseStats.CurrentMight;
            baseStats.CurrentMight += 0.5f;
            Debug.Log($"🎮 EASY MODE - MIGHT: {oldMight} → {baseStats.CurrentMight} (+0.5)");
            
            float oldCooldown = baseStats.CurrentCooldownSpeed;
            baseStats.CurrentCooldownSpeed += 0.2f;
            Debug.Log($"🎮 EASY MODE - COOLDOWN: {oldCooldown} → {baseStats.CurrentCooldownSpeed} (+0.2)");
            
            float oldMitigation = baseStats.CurrentDamageMitigation;
            baseStats.CurrentDamageMitigation += 0.2f;
            Debug.Log($"🎮 EASY MODE - DAMAGE MITIGATION: {oldMitigation} → {baseStats.CurrentDamageMitigation} (+0.2)");
        }

        if (PlayerDataHolder.Instance.GetCheatGod())
        {
            float oldMitigation = baseStats.CurrentDamageMitigation;
            baseStats.CurrentDamageMitigation += 1;
            Debug.Log($"🎮 GOD MODE - DAMAGE MITIGATION: {oldMitigation} → {baseStats.CurrentDamageMitigation} (+1.0)");
        }
    }
}
