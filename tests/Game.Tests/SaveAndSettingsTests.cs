// Scene flow through the loading screen, first-run selection and quit; the save seen by the title
// screen; settings saved and applied again on the next start.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Host;

public class SaveAndSettingsTests
{
    /// <summary>
    /// After 60 steps no scene has loaded yet, so the fade runs first. By 120 steps Loading and
    /// then Battle have loaded, and Battle is active.
    /// </summary>
    [Fact]
    public void A_load_with_fade_goes_through_the_loading_scene_to_the_target_and_keeps_the_persistent_managers()
    {
        GameManagerSwitch stageButton = null;
        Host.Boot(() =>
        {
            Host.Add<GameManager>("GameManager");
            Host.Add<LoadingScreenManager>("LoadingScreenManager");
            Host.Add<FadeManager>("FadeManager");
            stageButton = Host.Add<GameManagerSwitch>("Confirm");
        }, "CharacterSelect");
        // Battle brings its own FadeManager, and the Single check at the end expects only one to
        // be left after the load.
        EngineHost.SetSceneContent("Battle", () => Host.Add<FadeManager>("FadeManager"));
        var loaded = new List<string>();
        // The listener is added after Boot, so the CharacterSelect load made by Boot is not
        // recorded.
        SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);
        // Both instances are taken before the load, so the Same checks prove they survived it and
        // were not replaced.
        var gameManager = GameManager.Instance;
        var loading = LoadingScreenManager.Instance;

        stageButton.LoadSceneSwitchFade("Battle");
        EngineHost.Step(60);
        Assert.Empty(loaded);

        EngineHost.Step(60);
        Assert.Equal(new[] { "Loading", "Battle" }, loaded);
        Assert.Equal("Battle", SceneManager.GetActiveScene().name);
        Assert.False(loading.IsLoading);
        // The button was part of CharacterSelect. Unity's overloaded == reports a destroyed object
        // as null, which Assert.Null would not detect.
        Assert.True(stageButton == null);
        Assert.Same(gameManager, GameManager.Instance);
        Assert.Same(loading, LoadingScreenManager.Instance);
        Assert.Single(Object.FindObjectsOfType<FadeManager>());
    }

    /// <summary>
    /// timeScale stays at 0 for the whole load, yet Inn becomes active within 60 steps, so the
    /// loading path does not wait on scaled time alone.
    /// </summary>
    [Fact]
    public void A_load_asked_for_while_the_game_is_paused_still_reaches_the_target()
    {
        Host.Boot(() => Host.Add<LoadingScreenManager>("LoadingScreenManager"), "Battle");
        EngineHost.SetSceneContent("Inn", () => new GameObject("Counter"));
        var loading = LoadingScreenManager.Instance;

        Time.timeScale = 0f;
        loading.LoadSceneWithLoadingScreen("Inn");
        EngineHost.Step(60);

        Assert.Equal("Inn", SceneManager.GetActiveScene().name);
        Assert.False(loading.IsLoading);
    }

    [Fact]
    public void A_cutscene_overlay_switches_the_battle_scene_off_and_switching_back_turns_it_on_and_resumes_combat()
    {
        SceneSwitch cutsceneTrigger = null;
        GameObject battleProp = null;
        Host.Boot(() =>
        {
            Host.Add<SceneController>("SceneController");
            Host.Add<CombatManager>("CombatManager");
            battleProp = new GameObject("Enemies");
            cutsceneTrigger = Host.Add<SceneSwitch>("CutsceneTrigger");
            Set(cutsceneTrigger, "overlaySceneName", "Cutscene");
            Set(cutsceneTrigger, "mainGameSceneName", "Battle");
        }, "Battle");
        EngineHost.Step();

        // One step after StartCutscene, Cutscene is loaded next to Battle, and the battle objects,
        // CombatManager included, are switched off.
        cutsceneTrigger.StartCutscene();
        EngineHost.Step();
        Assert.True(SceneManager.GetSceneByName("Cutscene").isLoaded);
        Assert.False(battleProp.activeSelf);
        Assert.False(CombatManager.instance.gameObject.activeSelf);

        // The switch back unloads Cutscene and turns the battle objects on again before any step.
        // Combat stays Paused at first and reaches Gameplay within 70 steps.
        cutsceneTrigger.SwitchBackToGame();
        Assert.False(SceneManager.GetSceneByName("Cutscene").isLoaded);
        Assert.True(battleProp.activeSelf);
        Assert.Equal(CombatManager.GameState.Paused, CombatManager.instance.currentState);
        EngineHost.Step(70);
        Assert.Equal(CombatManager.GameState.Gameplay, CombatManager.instance.currentState);
    }

    [Fact]
    public void TransitionManager_plays_a_matching_story_script_once_and_returns_to_the_menu_on_later_visits()
    {
        Host.Boot();
        // Any earlier save is removed, so the first visit starts from a blank progress record.
        SaveSystem.DeletePlayerData();
        void ResultScene()
        {
            Host.Add<GameManager>("GameManager");
            Host.Add<PlayerDataHolder>("PlayerData");
            var twoOfThreeBosses = ScriptableObject.CreateInstance<ProgressEventCriteriaSO>();
            twoOfThreeBosses.scriptName = "Chapter2";
            twoOfThreeBosses.criteria.AddRange(new[] { "BossA", "BossB", "BossC" });
            twoOfThreeBosses.criteriaNumber = 2;
            Host.Add<TransitionManager>("Transition").eventCriteriaList.Add(twoOfThreeBosses);
        }
        Host.Boot(ResultScene, "Result");
        // Progress is added after Boot. BossA and BossC match two of the three criteria, which
        // reaches criteriaNumber 2, so within 90 steps the AVG scene opens with Chapter2.
        PlayerDataHolder.Instance.InitializeNewGame();
        PlayerDataHolder.Instance.AddProgress("BossA");
        PlayerDataHolder.Instance.AddProgress("BossC");
        EngineHost.Step(90);
        Assert.Equal("AVG", SceneManager.GetActiveScene().name);
        Assert.Equal("Chapter2", GameManager.Instance.ScriptNameToLoad);

        // The save is not deleted before this second visit, so the script already played is
        // remembered and the same progress now leads to Inn.
        EngineHost.Reset();
        Host.Boot(ResultScene, "Result");
        EngineHost.Step(90);
        Assert.Equal("Inn", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FirstRunSceneSelector_picks_the_setup_scene_until_setup_completes_and_the_main_scene_on_the_next_start()
    {
        FirstRunSceneSelector selector = null;
        Host.Boot(() => selector = Host.Add<FirstRunSceneSelector>("Boot"), "Boot");
        // The key is removed after Boot but before CheckAndLoadScene reads it, so the first start
        // takes the setup path.
        PlayerPrefs.DeleteKey("HasSetup");
        SetupCompletionHandler setup = null;
        EngineHost.SetSceneContent("SetupScene", () => setup = Host.Add<SetupCompletionHandler>("Setup"));

        selector.CheckAndLoadScene();
        EngineHost.Step();
        Assert.Equal("SetupScene", SceneManager.GetActiveScene().name);
        setup.OnSetupComplete();
        EngineHost.Step();
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);

        // This time the key is not cleared, so the record left by OnSetupComplete must survive the
        // reset and send the start straight to MainScene.
        EngineHost.Reset();
        Host.Boot(() => selector = Host.Add<FirstRunSceneSelector>("Boot"), "Boot");
        selector.CheckAndLoadScene();
        EngineHost.Step();
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void The_exit_button_quits_the_application()
    {
        Button exit = null;
        Host.Boot(() =>
        {
            Host.Add<EventSystem>("EventSystem");
            exit = Host.Add<Button>("Exit");
            // Exit is wired as the click listener, and the test only checks that a quit was
            // requested.
            exit.onClick.AddListener(exit.gameObject.AddComponent<AppExit>().Exit);
        });
        EngineHost.Step();

        Click(exit);
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void Characters_shop_items_and_ranks_come_back_on_the_next_start_and_the_title_screen_sees_the_save_until_it_is_deleted()
    {
        Host.Boot();
        // Only data written by this test is in the save: O, A and T come from the new game and C
        // is added on top.
        SaveSystem.DeletePlayerData();
        var holder = Host.Add<PlayerDataHolder>("PlayerData");
        holder.InitializeNewGame();
        holder.AddCharacter("C");
        holder.UpdateShopItem("ShopMight", 3);
        holder.UpdateCharacterRank("A", 2, 1);
        holder.UpdateCharacterRank("A", 3, 1);
        // Both rank updates for A are finalized together before the save is read back.
        holder.FinalizeRankUpdates();
        holder.AddStoryProgress("Opening");
        holder.SetRestorePoint("Inn");

        TitleScreenManager title = null;
        Text continueLabel = null;
        GameObject loadButton = null, existingSavePopup = null;
        void TitleScene()
        {
            Host.Add<GameManager>("GameManager");
            Host.Add<FadeManager>("FadeManager");
            Host.Add<PlayerDataHolder>("PlayerData");
            Host.Add<RestorePointManager>("RestorePointManager");
            var continueButton = Host.Add<Button>("Continue");
            continueLabel = new GameObject("Label").AddComponent<Text>();
            continueLabel.transform.SetParent(continueButton.transform);
            continueButton.gameObject.AddComponent<ContinueGameButton>();
            loadButton = new GameObject("Load");
            existingSavePopup = new GameObject("ExistingSave");
            // The popup starts hidden, so CheckExistingSave is the only thing that can show it.
            existingSavePopup.SetActive(false);
            title = Host.Add<TitleScreenManager>("Title");
            Set(title, "loadGameButton", loadButton.AddComponent<Button>());
            Set(title, "existingSaveUI", existingSavePopup);
            Set(title, "gameManagerSwitch", title.gameObject.AddComponent<GameManagerSwitch>());
        }

        // The reset comes between the writes and the reads, so every value below must come back
        // from storage and not from memory.
        EngineHost.Reset();
        Host.Boot(TitleScene, "Title");
        EngineHost.Step();
        holder = PlayerDataHolder.Instance;
        Assert.Equal(new[] { "O", "A", "T", "C" }, holder.GetCharacters());
        Assert.Equal(3, holder.GetShopItem("ShopMight"));
        Assert.Equal(new[] { 0, 5, 0 }, holder.GetCharacterRanks().Find(r => r.Key == "A").Values);
        // The label names the saved restore point, Inn.
        Assert.Equal("Continue Game (Inn)", continueLabel.text);
        Assert.True(loadButton.activeSelf);
        title.CheckExistingSave();
        Assert.True(existingSavePopup.activeSelf);

        // After the save is deleted, the same title scene shows New Game, hides Load, keeps the
        // popup hidden and falls back to the three starting characters.
        holder.DeletePlayerData();
        EngineHost.Reset();
        Host.Boot(TitleScene, "Title");
        EngineHost.Step();
        Assert.Equal("New Game", continueLabel.text);
        Assert.False(loadButton.activeSelf);
        title.CheckExistingSave();
        Assert.False(existingSavePopup.activeSelf);
        Assert.Equal(new[] { "O", "A", "T" }, PlayerDataHolder.Instance.GetCharacters());
        // Without any click in the test, the title screen reaches AVG with PrologueAV within 120
        // steps.
        EngineHost.Step(120);
        Assert.Equal("AVG", SceneManager.GetActiveScene().name);
        Assert.Equal("PrologueAV", GameManager.Instance.ScriptNameToLoad);
    }

    [Fact]
    public void Settings_changed_in_the_menu_are_applied_at_once_and_again_on_the_next_start_of_a_build_that_shares_the_settings_file()
    {
        Host.Boot();
        SaveSystem.DeletePlayerData();
        UnityEngine.Audio.AudioMixer mixer = null;
        SettingsUI menu = null;
        CanvasGroup hud = null;
        void SettingsScene()
        {
            // Three display modes are offered, so the resolution dropdown has entries to choose
            // from.
            EngineHost.SetDisplayModes(new Resolution { width = 1920, height = 1080, refreshRate = 60 },
                new Resolution { width = 1280, height = 800, refreshRate = 60 }, new Resolution { width = 1280, height = 720, refreshRate = 60 });
            // The Naninovel engine is started first, because the checks after the restart ask it
            // for its audio service.
            Naninovel.NaninovelHost.Initialize();
            Host.Add<EventSystem>("EventSystem");
            Host.Add<SafeModeManager>("SafeModeManager");
            Host.Add<VisibilitySettingsManager>("VisibilitySettingsManager");
            mixer = AudioHost.CreateMixer("Mixer", ("Master Volume", 0f), ("BGM Volume", 0f), ("SFX Volume", 0f), ("Voice Volume", 0f));
            Set(Host.Add<AudioSettingsBootstrapper>("AudioSettings"), "audioMixer", mixer);
            var sync = Host.Add<AudioSettingsSync>("AudioSettingsSync");
            hud = Host.Add<CanvasGroup>("Hud");
            hud.gameObject.AddComponent<CanvasGroupAlphaController>();
            menu = Host.Add<SettingsUI>("Settings");
            Set(menu, "resolutionDropdown", Host.Add<TMPro.TMP_Dropdown>("Resolution"));
            foreach (var name in new[] { "fullscreenToggle", "safeModeToggle", "visibilityOffToggle", "visibilityBossOnlyToggle", "visibilityAlwaysOnToggle" })
                Set(menu, name, Host.Add<Toggle>(name));
            foreach (var name in new[] { "masterVolumeSlider", "bgmVolumeSlider", "sfxVolumeSlider", "voiceVolumeSlider" })
                Set(menu, name, Host.Add<Slider>(name));
            // The BGM slider is wired to AudioSettingsSync by hand, so a slider change reaches
            // both the mixer and the sync component.
            Get<Slider>(menu, "bgmVolumeSlider").onValueChanged.AddListener(sync.SetBgmVolume);
            Set(menu, "audioMixer", mixer);
        }
        // The slider value 0.5 times 0.8 gives 0.4, and 20·log10(0.4) is about −7.96 dB; both
        // starts must put this value on the mixer.
        float bgmDecibels = 20f * Mathf.Log10(0.5f * 0.8f);

        Host.Boot(SettingsScene, "Title");
        EngineHost.Step();
        Get<TMPro.TMP_Dropdown>(menu, "resolutionDropdown").value = 1;
        Click(Get<Toggle>(menu, "fullscreenToggle"));
        Get<Slider>(menu, "bgmVolumeSlider").value = 0.5f;
        Click(Get<Toggle>(menu, "safeModeToggle"));
        Click(Get<Toggle>(menu, "visibilityAlwaysOnToggle"));
        // The changes are checked right after they are made, with no step, so the menu applies
        // them at once.
        Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.True(mixer.GetFloat("BGM Volume", out float db) && Mathf.Approximately(bgmDecibels, db));
        Assert.True(SafeModeManager.Instance.IsSafeMode);
        Assert.Equal(0.5f, hud.alpha);
        EngineHost.Reset();

        // The next start is the same game installed from another store: its own PlayerPrefs, the shared settings file.
        var storePath = System.Environment.GetEnvironmentVariable(Application.PersistentDataPathVariable);
        // If storePath is X/Store/Game, otherStore is X/OtherStore/Game: the path goes two folders
        // up and then down into a sibling store folder.
        var otherStore = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(storePath)), "OtherStore", "Game");
        System.Environment.SetEnvironmentVariable(Application.PersistentDataPathVariable, otherStore);
        try
        {
            // A new process starts with ResolutionInitializer's once-per-session flag cleared.
            typeof(ResolutionInitializer).GetField("s_initialDisplayApplied", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, false);
            // ResolutionInitializer is added only in this second start, and the resolution already
            // matches when Boot returns.
            Host.Boot(() => { SettingsScene(); Host.Add<ResolutionInitializer>("Display"); }, "Title");
            Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));
            // The audio values are checked only after two steps.
            EngineHost.Step(2);
            Assert.True(mixer.GetFloat("BGM Volume", out db) && Mathf.Approximately(bgmDecibels, db));
            // The Naninovel audio manager receives the raw slider value of 0.5, not the 0.4 sent
            // to the mixer.
            Assert.Equal(0.5f, Naninovel.Engine.GetService<Naninovel.IAudioManager>().BgmVolume);
            Assert.True(SafeModeManager.Instance.IsSafeMode);
            Assert.True(Get<Toggle>(menu, "safeModeToggle").isOn);
            Assert.True(Get<Toggle>(menu, "visibilityAlwaysOnToggle").isOn);
            Assert.Equal(0.5f, hud.alpha);
        }
        finally
        {
            // The finally block resets the engine and restores the original data path even if a
            // check fails, so later tests use the first store again.
            EngineHost.Reset();
            System.Environment.SetEnvironmentVariable(Application.PersistentDataPathVariable, storePath);
        }
    }

    [Fact]
    public void The_settings_menu_applies_the_saved_volumes_in_a_scene_without_the_localization_manager()
    {
        Host.Boot();
        // The shared settings file and PlayerPrefs are cleared, so the saved BGM volume of 0.5 is
        // the only stored setting.
        SettingsSaver.DeleteSharedSettingsFile();
        PlayerPrefs.DeleteAll();
        SettingsSaver.SaveBGMVolume(0.5f);
        UnityEngine.Audio.AudioMixer mixer = null;
        Host.Boot(() =>
        {
            mixer = AudioHost.CreateMixer("Mixer", ("Master Volume", 0f), ("BGM Volume", 0f), ("SFX Volume", 0f), ("Voice Volume", 0f));
            var menu = Host.Add<SettingsUI>("Settings");
            foreach (var name in new[] { "masterVolumeSlider", "bgmVolumeSlider", "sfxVolumeSlider", "voiceVolumeSlider" })
                Set(menu, name, Host.Add<Slider>(name));
            foreach (var name in new[] { "zhTWToggle", "zhHansToggle", "enToggle" })
                Set(menu, name, Host.Add<Toggle>(name));
            Set(menu, "audioMixer", mixer);
        }, "Title");
        // The scene has language toggles but no localization manager, and the menu must still
        // apply the saved volume after one step. The mixer gets about −7.96 dB, checked to three
        // decimal places.
        EngineHost.Step();

        Assert.True(mixer.GetFloat("BGM Volume", out float db));
        Assert.Equal(20f * Mathf.Log10(0.5f * 0.8f), db, 3);
    }
}
