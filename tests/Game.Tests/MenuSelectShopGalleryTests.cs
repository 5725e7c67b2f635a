// Pause, title gallery, menu animator and focus; character and stage select; the shop and the
// gallery, through the game's own classes.
using System.Collections.Generic;
using Naninovel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Host;

/// <summary>
/// Tests run one after another because Host turns off xUnit parallelization. Each test starts the
/// game again with Host.Boot and advances it frame by frame with EngineHost.Step. Tests that read
/// saved data delete it first, so nothing from an earlier test or run can satisfy their asserts.
/// </summary>
public class MenuSelectShopGalleryTests
{
    [Fact]
    public void A_gallery_item_from_the_saveGallery_command_and_an_unlocked_character_are_read_back_on_the_next_start_and_shown()
    {
        // Both save stores are wiped first, so anything the second start reads back can only have
        // come from this test's first half.
        GallerySaveSystem.DeleteGalleryData();
        SaveSystem.DeletePlayerData();
        // The first start holds only the two save components; no menu exists yet, so nothing is
        // shown here, only written.
        Host.Boot(() => { Host.Add<GallerySave>("GallerySave"); Host.Add<PlayerDataHolder>("PlayerData"); });
        // The script's only line is the custom saveGallery command; the later assert expects
        // CG_Ending to be the single gallery item, so running this command once must save it
        // exactly once.
        NaninovelHost.AddScript("Ending", "@saveGallery CG_Ending");
        NaninovelHost.Initialize();
        // The play call is not awaited; the single Step that follows is what lets the script reach
        // and run its command.
        Engine.GetService<IScriptPlayer>().PreloadAndPlayAsync("Ending");
        EngineHost.Step();
        // Beowulf is unlocked after the script ran; the second start's menu must show the Beowulf
        // page, so this unlock has to be saved as well.
        PlayerDataHolder.Instance.AddCharacter("Beowulf");

        // Reset throws the whole world away, so the second Boot builds every object anew and only
        // saved data links the two halves.
        EngineHost.Reset();
        GameObject notEmpty = null, beowulf = null, locked = null;
        // The second start has no PlayerDataHolder of its own; the menu still has to show the
        // Beowulf page from what was saved.
        Host.Boot(() =>
        {
            Host.Add<GallerySave>("GallerySave");
            notEmpty = Host.Add<GalleryNotEmptyController>("Gallery button").gameObject;
            beowulf = new GameObject("Beowulf page");
            locked = new GameObject("Locked page");
            // Each menu item is matched to an unlock by its activationString: "Beowulf" was
            // unlocked above, while "Grendel" never was and serves as the page that must stay off.
            Set(Host.Add<GalleryMenuActivator>("Gallery menu"), "menuItems", new List<GalleryMenuItem>
            {
                new GalleryMenuItem { menuItemObject = beowulf, activationString = "Beowulf" },
                new GalleryMenuItem { menuItemObject = locked, activationString = "Grendel" },
            });
        });
        // Five frames pass before the checks, so the menu components can do their work in Start or
        // a later Update rather than in Awake.
        EngineHost.Step(5);

        Assert.Equal(new[] { "CG_Ending" }, GallerySave.Instance.GetGalleryItems());
        Assert.True(notEmpty.activeSelf);
        Assert.True(beowulf.activeSelf);
        Assert.False(locked.activeSelf);
    }

    /// <summary>
    /// The upgrade has three levels, priced 100, 150 and 500, with modifiers 0.1, 0.2 and 0.5. Each
    /// call makes a new instance. The battle half gets a second instance, and the saved level is
    /// read under "ShopMight", so the level follows the code name, not the object.
    /// </summary>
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
        // Suspend goes on the same object, before the CombatManager is added.
        var go = new GameObject("CombatManager");
        go.AddComponent<Suspend>();
        var combat = go.AddComponent<CombatManager>();
        // The two screens are bare objects; the pause test expects the pause screen to be hidden
        // after the first frame, so the manager switches them off itself.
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
        // The material has no shader and is only an identity marker: the pips are later compared
        // to it with Assert.Same.
        var on = new Material((Shader)null);
        Host.Boot(() =>
        {
            Host.Add<EventSystem>("EventSystem");
            // A new game is set up here, before the shop components are built in the same scene.
            Host.Add<PlayerDataHolder>("PlayerData").InitializeNewGame();
            var panel = Host.Add<ShopConfirmationPanel>("Confirm panel");
            cost = Child<TMPro.TextMeshProUGUI>(panel, "Cost");
            confirm = Child<Button>(panel, "Yes");
            Set(panel, "costText", cost);
            Set(panel, "confirmButton", confirm);
            Set(panel, "cancelButton", Child<Button>(panel, "No"));
            // The panel starts hidden; clicking the upgrade button opens it and fills in the cost
            // text.
            panel.gameObject.SetActive(false);
            buy = Host.Add<Button>("Might");
            var handler = buy.gameObject.AddComponent<ShopUpgradeHandler>();
            // The upgrade has three levels but only two pips, matching the two purchases this test
            // makes.
            pips = new[] { Child<Image>(buy, "Pip1").gameObject.AddComponent<LevelIndicator>(), Child<Image>(buy, "Pip2").gameObject.AddComponent<LevelIndicator>() };
            foreach (var pip in pips) Set(pip, "onMaterial", on);
            Set(handler, "upgradeData", Might());
            Set(handler, "levelIndicators", pips);
            Set(handler, "confirmationPanel", panel);
            wallet = Host.Add<TMPro.TextMeshProUGUI>("Wallet");
            wallet.gameObject.AddComponent<CurrencyDisplay>();
            // The shop level total display is part of the scene, but its text is never checked.
            Set(Host.Add<ShopItemTotalDisplay>("Shop level"), "totalText", Host.Add<TMPro.TextMeshProUGUI>("Shop level text"));
            revive = Host.Add<ShopItemUnlocker>("Revive lock");
            // The revive button stays locked until two shop levels are bought, which the asserts
            // check before and after the purchases.
            revive.requiredShopLevel = 2;
            revive.shopButton = Child<Button>(revive, "Revive");
            revive.lockOverlay = new GameObject("Lock");
            revive.lockText = Child<TMPro.TextMeshProUGUI>(revive, "Lock text");
        });
        // The arithmetic below needs the wallet to hold 300 here: 300 − 100 − 150 = 50.
        PlayerDataHolder.Instance.UpdateCurrency(300);
        // One frame lets the displays and the revive lock read the starting data before anything
        // is clicked.
        EngineHost.Step();

        Assert.False(revive.shopButton.interactable);
        // Each buy click opens the panel at the next level's price; the confirm click pays for it.
        // The clicks are sent directly, without a frame in between.
        Click(buy);
        Assert.Equal("100", cost.text);
        Click(confirm);
        Click(buy);
        Click(confirm);
        // This frame lets the wallet display and the revive lock pick up the spending.
        EngineHost.Step();
        Assert.Equal("50", wallet.text);
        Assert.True(revive.shopButton.interactable);
        Assert.False(revive.lockOverlay.activeSelf);
        Assert.Equal(2, PlayerDataHolder.Instance.GetShopItem("ShopMight"));
        Assert.All(pips, pip => Assert.Same(on, pip.GetComponent<Image>().material));
        // The third level costs 500 while only 50 is left: the panel still shows the price, but
        // its confirm button must be disabled.
        Click(buy);
        Assert.Equal("500", cost.text);
        Assert.False(confirm.interactable);

        // The second start is the battle scene, with no shop objects, so the stats can only come
        // from the saved levels.
        EngineHost.Reset();
        Host.Boot(() =>
        {
            Host.Add<PlayerDataHolder>("PlayerData");
            AddCombatManager();
            Host.Add<BaseStats>("BaseStats");
            // The modifier gets its own Might() instance and still has to find the two saved
            // levels through the code name.
            Set(Host.Add<ShopStatsModifier>("Shop stats"), "shopUpgrades", new[] { Might() });
        });
        EngineHost.Step();
        Assert.Equal(50, PlayerDataHolder.Instance.GetCurrency());
        // 1.3 is 1 + 0.1 + 0.2: both bought levels' modifiers are added, not only the second one's
        // 0.2. Four decimal places absorb float rounding.
        Assert.Equal(1.3f, BaseStats.instance.CurrentMight, 4);
    }

    [Fact]
    public void Escape_opens_the_pause_screen_with_the_party_in_its_slots_and_stops_time_until_a_second_press()
    {
        PauseMenu[] slots = new PauseMenu[3];
        CombatManager combat = null;
        Host.Boot(() =>
        {
            // The localisation entry maps the internal name "Beowulf" to "Beowulf the Bold", so
            // the slot must show the localised name, not the internal one.
            UnityEngine.Localization.LocalizationHost.AddLocale("en", "English");
            UnityEngine.Localization.LocalizationHost.SetEntry("en", "Characters_base", "Beowulf", "Beowulf the Bold");
            // Rewired needs a manager and a defined player, or the Pause action used later cannot
            // be raised.
            Host.Add<Rewired.InputManager>("Rewired Input Manager");
            InputHost.DefineRewiredPlayers("Player0");
            Host.Add<InventoryManager>("Inventory");
            combat = AddCombatManager();
            var controller = combat.pauseScreen.AddComponent<PauseMenuController>();
            Set(controller, "skillGroup", Child<PauseSkillGroup>(controller, "Skills"));
            var positions = new[] { new GameObject("Position1"), new GameObject("Position2"), new GameObject("Position3") };
            (controller.Position1, controller.Position2, controller.Position3) = (positions[0], positions[1], positions[2]);
            // The only unit is tagged Player and placed under Position1, so only the first slot
            // has someone to show.
            var hero = new GameObject("Hero") { tag = "Player" };
            hero.transform.SetParent(positions[0].transform);
            var data = ScriptableObject.CreateInstance<CharacterScriptableObject>();
            Set(data, "internalName", "Beowulf");
            hero.AddComponent<UnitsStats>().characterData = data;
            for (int i = 0; i < 3; i++)
            {
                slots[i] = Child<PauseMenu>(controller, "Slot" + (i + 1));
                // Each slot gets the PositionSlot whose value equals the loop index, and is wired
                // into the controller's slot1 to slot3 fields by name.
                Set(slots[i], "selectedPosition", (PositionSlot)i);
                slots[i].UIPortrait = Child<Image>(slots[i], "Portrait");
                slots[i].unitName = Child<TMPro.TextMeshProUGUI>(slots[i], "Name");
                Set(controller, "slot" + (i + 1), slots[i].gameObject);
            }
        });
        EngineHost.Step();
        // After one frame the combat manager has hidden its pause screen.
        Assert.False(combat.pauseScreen.activeSelf);

        // Escape is held for exactly one frame. Because it is released before the checks, the
        // pause cannot come from the key staying down.
        InputHost.SetKey(KeyCode.Escape, true);
        EngineHost.Step();
        InputHost.SetKey(KeyCode.Escape, false);
        // The baseline time is taken after pausing. Time.time is scaled time, so at timeScale 0 it
        // must not move over the next 30 frames.
        float before = Time.time;
        EngineHost.Step(30);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(before, Time.time);
        Assert.Equal(CombatManager.GameState.PauseScreen, combat.currentState);
        Assert.True(combat.pauseScreen.activeSelf);
        Assert.Equal("Beowulf the Bold", slots[0].unitName.text);
        // Position2 holds no unit, so its slot is switched off.
        Assert.False(slots[1].gameObject.activeSelf);

        // Unpausing goes through the Rewired Pause action rather than the Escape key; two frames
        // let the press be read and acted on.
        InputHost.SetRewiredButton("Pause", true);
        EngineHost.Step(2);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Time.time > before);
        Assert.Equal(CombatManager.GameState.Gameplay, combat.currentState);
        Assert.False(combat.pauseScreen.activeSelf);
    }

    [Fact]
    public void The_title_gallery_reopens_on_its_last_page_after_a_scene_change_stays_shut_once_closed_and_is_replaced_in_safe_mode()
    {
        // Safe mode is saved as off, and the gallery's static state is reset, so nothing
        // remembered from an earlier test can reopen the panel.
        SettingsSaver.SaveSafeMode(false);
        TitleScreenManager.ResetGalleryState();
        TitleScreenManager title = null;
        GameObject panel = null, alternative = null;
        Toggle[] pages = null;
        GameObject[] backdrops = null;
        // The same builder runs on every load of Title and reassigns the captured locals. After
        // each load, title, panel, pages and backdrops therefore point at the new scene's objects.
        System.Action titleScene = () =>
        {
            title = Host.Add<TitleScreenManager>("Title");
            panel = new GameObject("Gallery");
            alternative = new GameObject("Safe mode notice");
            alternative.SetActive(false);
            var group = panel.AddComponent<ToggleGroup>();
            pages = new Toggle[3];
            backdrops = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                pages[i] = Child<Toggle>(panel.transform, "Page" + i);
                pages[i].group = group;
                // Each toggle carries its page index through GalleryPageToggleHelper.
                Set(pages[i].gameObject.AddComponent<GalleryPageToggleHelper>(), "pageIndex", i);
                backdrops[i] = new GameObject("Backdrop" + i);
            }
            // Page 0 is on at first, so reopening on page 2 can only come from remembered state.
            pages[0].isOn = true;
            panel.SetActive(false);
            Set(title, "galleryPanel", panel);
            Set(title, "safeModeAlternativeObject", alternative);
            Set(title, "galleryPageToggles", pages);
            Set(title, "galleryPageBackdrops", backdrops);
        };
        // SafeModeManager is built only at boot. SetSceneContent registers the same builder for
        // every later LoadScene("Title").
        Host.Boot(() => { Host.Add<SafeModeManager>("Safe mode"); titleScene(); }, "Title");
        EngineHost.SetSceneContent("Title", titleScene);
        EngineHost.Step();

        title.OpenGallery();
        // Picking page 2 while the gallery is open is the state that must survive the scene
        // change.
        Click(pages[2]);
        // Going to View and back destroys the title objects, so the reopened page must come from
        // state kept outside them.
        UnityEngine.SceneManagement.SceneManager.LoadScene("View");
        EngineHost.Step();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Title");
        EngineHost.Step(4);
        Assert.True(panel.activeSelf);
        Assert.True(pages[2].isOn);
        // Only the chosen page's backdrop is active.
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(backdrops, b => b.activeSelf));

        // Closing the gallery must forget it was open, so the next load leaves the panel shut.
        title.CloseGallery();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Title");
        EngineHost.Step(4);
        Assert.False(panel.activeSelf);

        // With safe mode on, opening the gallery shows the notice object instead of the panel.
        SafeModeManager.Instance.SetSafeMode(true);
        title.OpenGallery();
        Assert.False(panel.activeSelf);
        Assert.True(alternative.activeSelf);
        // The saved setting is put back so the next test starts with safe mode off.
        SettingsSaver.SaveSafeMode(false);
    }

    [Fact]
    public void MenuCentralAnimator_staggers_its_groups_in_on_enable_plays_them_out_and_in_by_their_triggers_and_disables_the_menu_after_the_out()
    {
        MenuCentralAnimator menu = null;
        CanvasGroup both = null, inOnly = null;
        bool disabled = false;
        Host.Boot(() =>
        {
            menu = Host.Add<MenuCentralAnimator>("Menu");
            // The menu is set up while inactive, so the enable at the start of the test runs with
            // all groups and settings in place.
            menu.gameObject.SetActive(false);
            // One Step is 1/60 s here (30 frames make 0.5 s), so the 0.2 s gap holds the second
            // group back for 12 frames.
            menu.delayBetween = 0.2f;
            menu.onMenuDisabled = new UnityEngine.Events.UnityEvent();
            menu.onMenuDisabled.AddListener(() => disabled = true);
            var first = Child<SequentialFadeInGroup>(menu, "Buttons");
            var second = Child<SequentialFadeInGroup>(menu, "Logo");
            both = Child<CanvasGroup>(first, "Start");
            inOnly = Child<CanvasGroup>(second, "Logo art");
            inOnly.alpha = 0f;
            menu.animatableItems.Add(new MenuAnimatableEntry { target = first });
            // The first entry uses the default trigger and is played both in and out. The second
            // is PlayInOnly: it fades in but ignores PlayAllOut.
            menu.animatableItems.Add(new MenuAnimatableEntry { target = second, trigger = MenuAnimationTrigger.PlayInOnly });
        });

        menu.gameObject.SetActive(true);
        // After 6 frames the first group is partway in, while the second has not started, since
        // its 12-frame delay has not passed.
        EngineHost.Step(6);
        Assert.InRange(both.alpha, 0.1f, 0.99f);
        Assert.Equal(0f, inOnly.alpha);
        EngineHost.Step(60);
        Assert.Equal(1f, both.alpha);
        Assert.Equal(1f, inOnly.alpha);

        // PlayAllOut fades the first group to 0 and leaves the PlayInOnly group at 1.
        menu.PlayAllOut();
        EngineHost.Step(60);
        Assert.Equal(0f, both.alpha);
        Assert.Equal(1f, inOnly.alpha);
        menu.PlayAllIn();
        EngineHost.Step(60);
        Assert.Equal(1f, both.alpha);

        // After 6 frames the menu is still active. It is disabled, and onMenuDisabled raised, only
        // once the fade out has finished.
        menu.PlayAllOutAndDisable();
        EngineHost.Step(6);
        Assert.True(menu.gameObject.activeSelf);
        EngineHost.Step(60);
        Assert.False(menu.gameObject.activeSelf);
        Assert.True(disabled);
        Assert.Equal(0f, both.alpha);
    }

    [Fact]
    public void A_UIFocusHandle_takes_focus_when_its_menu_opens_keeps_navigation_inside_it_runs_its_shortcuts_after_the_delay_and_gives_focus_back_on_close()
    {
        Button settingsButton = null, volume = null, back = null;
        GameObject settings = null;
        int resets = 0;
        Host.Boot(() =>
        {
            Host.Add<Rewired.InputManager>("Rewired Input Manager");
            InputHost.DefineRewiredPlayers("Player0");
            Host.Add<EventSystem>("EventSystem");
            var navigator = Host.Add<RewiredUINavigator>("Navigator");
            settingsButton = Child<Button>(navigator, "Settings button");
            settings = new GameObject("Settings");
            // The settings panel lies under the navigator; its UIFocusHandle owns the Volume and
            // Back buttons.
            settings.transform.SetParent(navigator.transform);
            var handle = settings.AddComponent<UIFocusHandle>();
            volume = Child<Button>(handle, "Volume");
            back = Child<Button>(handle, "Back");
            var reset = Host.Add<Button>("Reset");
            reset.onClick.AddListener(() => resets++);
            // The shortcut maps the UIReset action to a button outside the panel, and counts its
            // clicks.
            Set(handle, "shortcutMappings", new[] { new UIFocusHandle.ShortcutMapping { actionName = "UIReset", targetButton = reset } });
            // Switching the panel on later stands for opening the menu.
            settings.SetActive(false);
        });
        EngineHost.Step(3);
        // The settings button is selected before the panel opens; it is where focus must come back
        // on close.
        EventSystem.current.SetSelectedGameObject(settingsButton.gameObject);

        // No frame passes between enabling and the check, so focus is taken at once on enable.
        settings.SetActive(true);
        Assert.Same(volume.gameObject, EventSystem.current.currentSelectedGameObject);
        // UIReset is pressed right after the panel opens and then released; the final count of 0
        // shows shortcuts do nothing before their delay has passed.
        InputHost.SetRewiredButton("UIReset", true);
        EngineHost.Step();
        InputHost.SetRewiredButton("UIReset", false);
        // One frame of down on the vertical axis moves from Volume to Back.
        InputHost.SetRewiredAxis("UIVertical", -1f);
        EngineHost.Step();
        InputHost.SetRewiredAxis("UIVertical", 0f);
        EngineHost.Step();
        Assert.Same(back.gameObject, EventSystem.current.currentSelectedGameObject);
        // Down from Back wraps to Volume instead of leaving the panel for the settings button.
        InputHost.SetRewiredAxis("UIVertical", -1f);
        EngineHost.Step();
        InputHost.SetRewiredAxis("UIVertical", 0f);
        Assert.Same(volume.gameObject, EventSystem.current.currentSelectedGameObject);
        Assert.Equal(0, resets);

        // About 20 frames after the panel took focus, a new press of UIReset clicks the button
        // exactly once.
        EngineHost.Step(15);
        InputHost.SetRewiredButton("UIReset", true);
        EngineHost.Step();
        Assert.Equal(1, resets);

        // Closing the panel gives the selection back to the settings button without a frame in
        // between.
        settings.SetActive(false);
        Assert.Same(settingsButton.gameObject, EventSystem.current.currentSelectedGameObject);
    }

    [Fact]
    public void A_UIFocusHandle_that_wakes_before_the_EventSystem_still_selects_its_first_button_when_it_takes_focus()
    {
        Button volume = null;
        Host.Boot(() =>
        {
            Host.Add<Rewired.InputManager>("Rewired Input Manager");
            InputHost.DefineRewiredPlayers("Player0");
            var navigator = Host.Add<RewiredUINavigator>("Navigator");
            volume = Child<Button>(Child<UIFocusHandle>(navigator, "Settings"), "Volume");
            // The EventSystem is created after the handle, so EventSystem.current does not exist
            // yet when the handle wakes.
            Host.Add<EventSystem>("EventSystem");
        });
        // After three frames the handle must still have selected its first button.
        EngineHost.Step(3);
        Assert.Same(volume.gameObject, EventSystem.current.currentSelectedGameObject);
    }

    [Fact]
    public void A_shortcut_clicks_its_button_once_per_press_after_a_lower_priority_panel_took_and_lost_focus_in_one_frame()
    {
        GameObject settings = null, hud = null;
        int resets = 0;
        Host.Boot(() =>
        {
            Host.Add<Rewired.InputManager>("Rewired Input Manager");
            InputHost.DefineRewiredPlayers("Player0");
            Host.Add<EventSystem>("EventSystem");
            var navigator = Host.Add<RewiredUINavigator>("Navigator");
            var handle = Child<UIFocusHandle>(navigator, "Settings");
            settings = handle.gameObject;
            // Settings gets priority 100. Hud keeps its default, which is the lower priority here.
            Set(handle, "focusPriority", 100);
            var reset = Host.Add<Button>("Reset");
            reset.onClick.AddListener(() => resets++);
            Set(handle, "shortcutMappings", new[] { new UIFocusHandle.ShortcutMapping { actionName = "UIReset", targetButton = reset } });
            settings.SetActive(false);
            hud = Child<UIFocusHandle>(navigator, "Hud").gameObject;
            hud.SetActive(false);
        });
        EngineHost.Step(3);
        // Settings opens and takes focus first.
        settings.SetActive(true);
        EngineHost.Step();

        // Hud switches on and takes and loses focus in one frame. Settings must keep its shortcut
        // working without a second click.
        hud.SetActive(true);
        // Twenty frames let the shortcut delay pass before the single press.
        EngineHost.Step(20);
        InputHost.SetRewiredButton("UIReset", true);
        EngineHost.Step();
        Assert.Equal(1, resets);
    }

    [Fact]
    public void Holding_a_direction_on_the_RewiredUINavigator_moves_the_selection_again_after_the_repeat_delay()
    {
        Button[] buttons = null;
        Host.Boot(() =>
        {
            Host.Add<Rewired.InputManager>("Rewired Input Manager");
            InputHost.DefineRewiredPlayers("Player0");
            Host.Add<EventSystem>("EventSystem");
            var handle = Child<UIFocusHandle>(Host.Add<RewiredUINavigator>("Navigator"), "Menu");
            buttons = new[] { Child<Button>(handle, "A"), Child<Button>(handle, "B"), Child<Button>(handle, "C"), Child<Button>(handle, "D") };
        });
        EngineHost.Step(3);
        // The selection starts on A; holding down must walk through B, C and D.
        EventSystem.current.SetSelectedGameObject(buttons[0].gameObject);

        // The default repeat delay is 0.5 s (30 frames), then one step every 0.1 s (6 frames).
        InputHost.SetRewiredAxis("UIVertical", -1f);
        // The first move comes at once: B is selected within two frames.
        EngineHost.Step(2);
        Assert.Same(buttons[1].gameObject, EventSystem.current.currentSelectedGameObject);
        // After 27 frames the 30-frame delay has not passed, so B is still selected.
        EngineHost.Step(25);
        Assert.Same(buttons[1].gameObject, EventSystem.current.currentSelectedGameObject);
        // At 33 frames the first repeat has moved the selection to C.
        EngineHost.Step(6);
        Assert.Same(buttons[2].gameObject, EventSystem.current.currentSelectedGameObject);
        // Six frames later the next repeat reaches D.
        EngineHost.Step(6);
        Assert.Same(buttons[3].gameObject, EventSystem.current.currentSelectedGameObject);
    }

    /// <summary>
    /// Builds a selectable character: its portrait sprite and prefab are both named after the
    /// display name, and its stats data uses that name as internalName. The later checks find the
    /// sprite and the spawned unit by that name.
    /// </summary>
    static RogueCharacter Character(string id, string name)
    {
        var character = ScriptableObject.CreateInstance<RogueCharacter>();
        (character.upgradeId, character.displayName) = (id, name);
        character.FullCharacterPortrait = EngineHost.CreateSprite(name, 64, 64);
        var data = ScriptableObject.CreateInstance<CharacterScriptableObject>();
        Set(data, "internalName", name);
        character.characterPrefab = EngineHost.MarkPrefab(new GameObject(name));
        character.characterPrefab.AddComponent<UnitsStats>().characterData = data;
        return character;
    }

    [Fact]
    public void The_stage_and_the_character_picked_are_kept_and_the_battle_starts_with_them_while_the_stages_unavailable_character_is_hidden()
    {
        SaveSystem.DeletePlayerData();
        GameObject container = null, beowulfButton = null, grendelButton = null;
        StagePanel panel = null;
        Button start = null, confirm = null;
        CharacterSelectUI characterPanel = null;
        Host.Boot(() =>
        {
            // FadeManager shares the GameManager's object.
            Host.Add<GameManager>("GameManager").gameObject.AddComponent<FadeManager>();
            Host.Add<LoadingScreenManager>("Loading");
            Host.Add<PlayerDataHolder>("PlayerData").InitializeNewGame();
            Host.Add<StageManager>("StageManager");
            Host.Add<EventSystem>("EventSystem");
            Host.Add<GameManagerSwitch>("Switch");
            var canvas = new GameObject("Canvas");
            container = new GameObject("Stages");
            container.transform.SetParent(canvas.transform);
            panel = Child<StagePanel>(canvas.transform, "StagePanel");
            start = Child<Button>(panel, "Start");
            Set(panel, "startStageButton", start);
            panel.gameObject.SetActive(false);
            // Stage button prefab: a Frame child holds the Button, the StageButton and a NewTag
            // text.
            var prefab = EngineHost.MarkPrefab(new GameObject("Stage button"));
            var frame = Child<Button>(prefab.transform, "Frame");
            frame.gameObject.AddComponent<StageButton>();
            Child<TMPro.TextMeshProUGUI>(frame, "NewTag");
            var screen = Host.Add<StageSelectScreen>("Stage select");
            (screen.buttonContainer, screen.stageButtonPrefab) = (container.transform, prefab);
            screen.allStageCriteria = new List<StageSelectScreen.StageCriteria>();
            // Forest needs the "Opening" progress and Cave needs "Chapter9". Both stages mark
            // "grendel" as unavailable.
            foreach (var (scene, needs) in new[] { ("Forest", "Opening"), ("Cave", "Chapter9") })
            {
                var stage = ScriptableObject.CreateInstance<StageSelection>();
                (stage.destinationScene, stage.unavailableCharacter) = (scene, "grendel");
                screen.allStageCriteria.Add(new StageSelectScreen.StageCriteria { stageName = scene, stageAppearanceCriteria = new List<string> { needs }, stageSelection = stage });
            }
        }, "StageSelect");
        // CharacterSelect is built from this action when the game loads that scene.
        EngineHost.SetSceneContent("CharacterSelect", () =>
        {
            Host.Add<EventSystem>("EventSystem");
            Host.Add<GameManagerSwitch>("Switch");
            characterPanel = Host.Add<CharacterSelectUI>("Character panel");
            // Every public Image and TextMeshProUGUI field of the panel gets a child named after
            // the field, so none is left null.
            foreach (var field in typeof(CharacterSelectUI).GetFields())
                if (field.FieldType == typeof(Image)) field.SetValue(characterPanel, Child<Image>(characterPanel, field.Name));
                else if (field.FieldType == typeof(TMPro.TextMeshProUGUI)) field.SetValue(characterPanel, Child<TMPro.TextMeshProUGUI>(characterPanel, field.Name));
            Host.Add<CharacterSelector>("CharacterSelector").characterSelectUI = characterPanel;
            foreach (var character in new[] { Character("beowulf", "Beowulf"), Character("grendel", "Grendel") })
            {
                var button = Host.Add<Button>(character.displayName + " button");
                Set(button.gameObject.AddComponent<CharacterSelectButton>(), "character", character);
                // Each listener captures its own character, since foreach gives every pass a new
                // variable.
                button.onClick.AddListener(() => CharacterSelector.instance.SelectCharacter(character));
                if (character.upgradeId == "beowulf") beowulfButton = button.gameObject; else grendelButton = button.gameObject;
            }
            // The handler hides any character the chosen stage marks as unavailable, which here is
            // grendel.
            Host.Add<StageUnavailableCharacterHandler>("Unavailable characters");
            confirm = Host.Add<Button>("Confirm");
            Set(Host.Add<CharacterSelectManager>("Select"), "confirmButton", confirm);
        });
        // The battle scene has three spawners whose parent objects are Position1 to Position3.
        EngineHost.SetSceneContent("Forest", () =>
        {
            var formation = Host.Add<FormationSpawnManager>("Formation");
            formation.spawners = new Spawner1[3];
            for (int i = 0; i < 3; i++)
            {
                formation.spawners[i] = Host.Add<Spawner1>("Spawner" + i);
                formation.spawners[i].parentObject = new GameObject("Position" + (i + 1));
            }
            (formation.position1, formation.position2, formation.position3) = (formation.spawners[0].parentObject.transform, formation.spawners[1].parentObject.transform, formation.spawners[2].parentObject.transform);
            var spawn = Host.Add<SpawnCharacter>("Spawn");
            (spawn.parentObject, spawn.formationSpawnManager) = (formation.gameObject, formation);
        });
        // Progress is added before the first frame, so when the screen builds its buttons only
        // Forest qualifies: one child.
        PlayerDataHolder.Instance.AddProgress("Opening");
        EngineHost.Step();
        Assert.Equal(1, container.transform.childCount);

        Click(container.GetComponentInChildren<Button>());
        // 31 frames pass between clicking the stage and checking the selected stage and its panel.
        EngineHost.Step(31);
        Assert.Equal("Forest", StageManager.Instance.GetSelectedStage());
        Assert.True(panel.gameObject.activeSelf);
        Click(start);
        // 120 frames cover the fade and loading into CharacterSelect.
        EngineHost.Step(120);
        Assert.Equal("CharacterSelect", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.False(grendelButton.activeSelf);

        // Clicking Beowulf selects him and shows his portrait, whose sprite carries his name.
        Click(beowulfButton.GetComponent<Button>());
        Assert.Equal("beowulf", CharacterSelector.instance.selectedCharacter.upgradeId);
        Assert.Equal("Beowulf", characterPanel.characterPortrait.sprite.name);
        Click(confirm);
        // 300 frames cover the move from confirm into Forest.
        EngineHost.Step(300);
        Assert.Equal("Forest", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        // The spawned Beowulf must sit under Position1 and carry UnitsStats.
        Assert.NotNull(GameObject.Find("Position1").transform.Find("Beowulf").GetComponent<UnitsStats>());
        // The selector's instance is gone once the battle scene is running.
        Assert.Null(CharacterSelector.instance);
    }
}
