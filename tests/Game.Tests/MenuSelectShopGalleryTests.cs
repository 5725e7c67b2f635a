// Jobs 4 (pause, title gallery, menu animator, focus), 5 (character and stage select), 13 (shop) and
// 14 (gallery), through the game's own classes.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Naninovel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuSelectShopGalleryTests
{
    // Sets a serialized field as the inspector would.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    static void Click(Component target) =>
        ExecuteEvents.Execute(target.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);

    static T Child<T>(Component parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go.AddComponent<T>();
    }

    [Fact]
    public void A_gallery_item_from_the_saveGallery_command_and_an_unlocked_character_are_read_back_on_the_next_start_and_shown()
    {
        GallerySaveSystem.DeleteGalleryData();
        SaveSystem.DeletePlayerData();
        Host.Boot(() => { Host.Add<GallerySave>("GallerySave"); Host.Add<PlayerDataHolder>("PlayerData"); });
        NaninovelHost.AddScript("Ending", "@saveGallery CG_Ending");
        Engine.GetService<IScriptPlayer>().PreloadAndPlayAsync("Ending");
        EngineHost.Step();
        PlayerDataHolder.Instance.AddCharacter("Beowulf");

        EngineHost.Reset();
        GameObject notEmpty = null, beowulf = null, locked = null;
        Host.Boot(() =>
        {
            Host.Add<GallerySave>("GallerySave");
            notEmpty = Host.Add<GalleryNotEmptyController>("Gallery button").gameObject;
            beowulf = new GameObject("Beowulf page");
            locked = new GameObject("Locked page");
            Set(Host.Add<GalleryMenuActivator>("Gallery menu"), "menuItems", new List<GalleryMenuItem>
            {
                new GalleryMenuItem { menuItemObject = beowulf, activationString = "Beowulf" },
                new GalleryMenuItem { menuItemObject = locked, activationString = "Grendel" },
            });
        });
        EngineHost.Step(5);

        Assert.Equal(new[] { "CG_Ending" }, GallerySave.Instance.GetGalleryItems());
        Assert.True(notEmpty.activeSelf);
        Assert.True(beowulf.activeSelf);
        Assert.False(locked.activeSelf);
    }

    static ShopUpgrade Might()
    {
        var upgrade = ScriptableObject.CreateInstance<ShopUpgrade>();
        upgrade.shopCodeName = "ShopMight";
        upgrade.levels = new[]
        {
            new ShopUpgrade.UpgradeLevel { price = 100, modifier = 0.1f, tooltip = "might1" },
            new ShopUpgrade.UpgradeLevel { price = 150, modifier = 0.2f, tooltip = "might2" },
            new ShopUpgrade.UpgradeLevel { price = 500, modifier = 0.5f, tooltip = "might3" },
        };
        return upgrade;
    }

    /// <summary>A battle scene's combat manager with the screens it turns off.</summary>
    static CombatManager AddCombatManager()
    {
        var go = new GameObject("CombatManager");
        go.AddComponent<Suspend>();
        var combat = go.AddComponent<CombatManager>();
        combat.pauseScreen = new GameObject("PauseScreen");
        combat.resultsScreen = new GameObject("Results");
        return combat;
    }

    [Fact]
    public void Buying_shop_levels_spends_currency_saves_the_level_and_the_next_battle_adds_the_levels_modifiers_to_the_stats()
    {
        SaveSystem.DeletePlayerData();
        Button buy = null, confirm = null;
        TMPro.TextMeshProUGUI cost = null, wallet = null;
        ShopItemUnlocker revive = null;
        LevelIndicator[] pips = null;
        var on = new Material((Shader)null);
        Host.Boot(() =>
        {
            Host.Add<EventSystem>("EventSystem");
            Host.Add<PlayerDataHolder>("PlayerData").InitializeNewGame();
            var panel = Host.Add<ShopConfirmationPanel>("Confirm panel");
            cost = Child<TMPro.TextMeshProUGUI>(panel, "Cost");
            confirm = Child<Button>(panel, "Yes");
            Set(panel, "costText", cost);
            Set(panel, "confirmButton", confirm);
            Set(panel, "cancelButton", Child<Button>(panel, "No"));
            panel.gameObject.SetActive(false);
            buy = Host.Add<Button>("Might");
            var handler = buy.gameObject.AddComponent<ShopUpgradeHandler>();
            pips = new[] { Child<Image>(buy, "Pip1").gameObject.AddComponent<LevelIndicator>(), Child<Image>(buy, "Pip2").gameObject.AddComponent<LevelIndicator>() };
            foreach (var pip in pips) Set(pip, "onMaterial", on);
            Set(handler, "upgradeData", Might());
            Set(handler, "levelIndicators", pips);
            Set(handler, "confirmationPanel", panel);
            wallet = Host.Add<TMPro.TextMeshProUGUI>("Wallet");
            wallet.gameObject.AddComponent<CurrencyDisplay>();
            Set(Host.Add<ShopItemTotalDisplay>("Shop level"), "totalText", Host.Add<TMPro.TextMeshProUGUI>("Shop level text"));
            revive = Host.Add<ShopItemUnlocker>("Revive lock");
            revive.requiredShopLevel = 2;
            revive.shopButton = Child<Button>(revive, "Revive");
            revive.lockOverlay = new GameObject("Lock");
            revive.lockText = Child<TMPro.TextMeshProUGUI>(revive, "Lock text");
        });
        PlayerDataHolder.Instance.UpdateCurrency(300);
        EngineHost.Step();

        Assert.False(revive.shopButton.interactable);
        Click(buy);
        Assert.Equal("100", cost.text);
        Click(confirm);
        Click(buy);
        Click(confirm);
        EngineHost.Step();
        Assert.Equal("50", wallet.text);
        Assert.True(revive.shopButton.interactable);
        Assert.False(revive.lockOverlay.activeSelf);
        Assert.Equal(2, PlayerDataHolder.Instance.GetShopItem("ShopMight"));
        Assert.All(pips, pip => Assert.Same(on, pip.GetComponent<Image>().material));
        Click(buy);
        Assert.Equal("500", cost.text);
        Assert.False(confirm.interactable);

        EngineHost.Reset();
        Host.Boot(() =>
        {
            Host.Add<PlayerDataHolder>("PlayerData");
            AddCombatManager();
            Host.Add<BaseStats>("BaseStats");
            Set(Host.Add<ShopStatsModifier>("Shop stats"), "shopUpgrades", new[] { Might() });
        });
        EngineHost.Step();
        Assert.Equal(50, PlayerDataHolder.Instance.GetCurrency());
        Assert.Equal(1.3f, BaseStats.instance.CurrentMight, 4);
    }
}
