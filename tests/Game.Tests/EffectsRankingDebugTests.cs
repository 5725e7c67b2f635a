// Achievements, camera and screen effects, ranking, credits and showreel, debug tools and cheats,
// and the player's timeline layer, through the game's own classes.
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.Timeline;
using UnityEngine.UI;
using Xunit;
using static Host;

/// <summary>
/// Most cases read achievement unlocks from Host.Log lines, so setup clears the log first and only
/// what follows is seen.
/// </summary>
public class EffectsRankingDebugTests
{
    /// <summary>A first start with a new game in the persistent data holder, built first in the scene.</summary>
    static PlayerDataHolder BootWithNewGame(System.Action scene = null, string sceneName = null)
    {
        // Any earlier save is deleted so the boot starts from no save.
        SaveSystem.DeletePlayerData();
        // The data holder is added before the scene callback runs, so other components in the
        // scene find it when they start.
        Host.Boot(() => { Host.Add<PlayerDataHolder>("PlayerData"); scene?.Invoke(); }, sceneName);
        PlayerDataHolder.Instance.InitializeNewGame();
        // The log is cleared after the new game starts, so Unlocks sees only what follows.
        Host.Log.Clear();
        return PlayerDataHolder.Instance;
    }

    /// <summary>The achievements SteamAchievements was asked to unlock, in order.</summary>
    static string[] Unlocks() => Host.Log.Where(l => l.StartsWith("[SteamAchievements] Unlock "))
        .Select(l => l.Split(' ')[2]).ToArray();

    // ---------------- achievements ----------------

    [Fact]
    public void Story_shop_LB_and_first_loss_triggers_ask_SteamAchievements_for_their_achievement_once_the_condition_is_met()
    {
        var holder = BootWithNewGame(() =>
        {
            Host.Add<CharacterRankTracker>("RankTracker");
            var lb = Host.Add<StageLBCharacterAchievementTrigger>("Stage LB achievement");
            Set(lb, "allowedCharacterId", "O");
            Set(lb, "achievementApiName", "Stage07");
            var story = Host.Add<SteamAchievementStoryTrigger>("Story achievements");
            Set(story, "rules", new List<SteamAchievementStoryTrigger.TriggerRule>
                { new SteamAchievementStoryTrigger.TriggerRule { stringToMatch = "ShuRoute", achievementApiName = "ProgressShuStory" } });
            var shop = Host.Add<SteamShopAchievementManager>("Shop achievements");
            Set(shop, "rules", new List<SteamShopAchievementManager.ShopAchievementRule>
            {
                new SteamShopAchievementManager.ShopAchievementRule
                {
                    achievementApiName = "Shop01",
                    criteria = new List<SteamShopAchievementManager.ShopThreshold>
                    {
                        new SteamShopAchievementManager.ShopThreshold { shopItemKey = "ShopMight", targetThreshold = 3 },
                        new SteamShopAchievementManager.ShopThreshold { shopItemKey = "ShopRevive", targetThreshold = 1 },
                    },
                },
            });
            Host.Add<FirstLossSteamAchievementMonitor>("First loss");
            Host.Add<WinCondition>("WinCondition");
        });
        EngineHost.Step();

        var ranks = CharacterRankTracker.Instance;
        // The first batch meets no rule: AliRoute is not the rule's ShuRoute, and ShopMight 3 is
        // only one of Shop01's two thresholds.
        holder.MarkCriteriaFulfilled("AliRoute");
        holder.UpdateShopItem("ShopMight", 3);
        ranks.StoreRogueBoxUpdate("T");
        ranks.StoreLBSwapUpdate("O");
        Assert.Empty(Unlocks());

        // The second batch completes each rule, and the expected order follows the order of these
        // calls.
        holder.MarkCriteriaFulfilled("ShuRoute");
        holder.UpdateShopItem("ShopRevive", 1);
        ranks.StoreLBSwapUpdate("T");
        // A loss with the first-loss monitor in the scene is expected to ask for
        // ProgressFirstLose.
        WinCondition.Instance.TriggerLose();
        Assert.Equal(new[] { "ProgressShuStory", "Shop01", "Stage07", "ProgressFirstLose" }, Unlocks());
    }

    /// <summary>A stage in play: CombatManager, the HUD's countdown timer of the given length, WinCondition and the monitors.</summary>
    static Timer BootStage(float seconds, System.Action scene = null)
    {
        Timer timer = null;
        Host.Boot(() =>
        {
            var combat = Host.Add<CombatManager>("CombatManager");
            combat.pauseScreen = new GameObject("Pause");
            combat.resultsScreen = new GameObject("Results");
            Host.Add<WinCondition>("WinCondition");
            var hud = Host.Add<HUDManager>("HUD");
            // The timer is a child of the HUD, with a text to write to and no timed events.
            timer = Child<Timer>(hud, "Timer");
            timer.timerText = timer.gameObject.AddComponent<TextMeshProUGUI>();
            timer.events = new TimedEvent[0];
            timer.time = seconds;
            hud.timer = timer;
            Host.Add<CombatAchievementMonitor>("Combat achievements");
            scene?.Invoke();
        });
        EngineHost.Step();
        // The timer starts after the first frame, and the log is then cleared so only unlocks from
        // play are read.
        timer.StartTimer();
        Host.Log.Clear();
        return timer;
    }

    [Fact]
    public void In_combat_a_units_LB_and_a_quick_or_time_over_win_ask_for_their_achievements()
    {
        GameObject lb = null;
        BootStage(90f, () =>
        {
            var unit = Host.Add<UnitLBAchievementTrigger>("Shu");
            Set(unit, "achievementApiName", "PowerupShu");
            lb = new GameObject("LBPackage");
            lb.transform.SetParent(unit.transform);
            // The LB package starts inactive; turning it on is what the unit's trigger is expected
            // to react to.
            lb.SetActive(false);
        });
        EngineHost.Step(60);
        lb.SetActive(true);
        EngineHost.Step(3);
        // A win about a second into a 90 s countdown is expected to give StageUnder2Min.
        WinCondition.Instance.TriggerWin();
        Assert.Equal(new[] { "PowerupShu", "StageUnder2Min" }, Unlocks());

        BootStage(1f);
        // 70 frames outlast the 1 s timer, yet the game has not ended, so the win that follows
        // counts as one at time over.
        EngineHost.Step(70);
        Assert.False(WinCondition.Instance.HasGameEnded);
        WinCondition.Instance.TriggerWin();
        Assert.Equal(new[] { "WinAtTimeOver" }, Unlocks());
    }

    // ---------------- ranking, credits and showreel ----------------

    [Fact]
    public void Rank_points_of_a_won_stage_rank_the_characters_with_the_chosen_one_first_and_the_credits_load_its_ending()
    {
        var holder = BootWithNewGame(() =>
        {
            Host.Add<CharacterRankTracker>("RankTracker");
            var chosen = ScriptableObject.CreateInstance<RogueCharacter>();
            chosen.upgradeId = "A";
            Host.Add<CharacterSelector>("CharacterSelector").selectedCharacter = chosen;
            Host.Add<GameManager>("GameManager").gameObject.AddComponent<FadeManager>();
        }, "Stage");
        // The stage spawns the chosen character; two rogue boxes and an LB swap bring T in.
        CharacterSelector.GetCharacterPrefab();
        var tracker = CharacterRankTracker.Instance;
        tracker.StoreRogueBoxUpdate("T");
        tracker.StoreRogueBoxUpdate("T");
        tracker.StoreLBSwapUpdate("T");
        // What CombatManager.GameOver does on a win.
        tracker.FinalizeRankUpdates();
        Assert.False(tracker.HasPendingUpdates());
        // T's values: two rogue boxes give 2 in the first slot and the LB swap gives 1 in the
        // third.
        Assert.Equal(new[] { 2, 0, 1 }, holder.GetCharacterRanks().Find(r => r.Key == "T").Values);

        FinalCharacterRanking ranking = null;
        CreditsRankBasedSceneLoader credits = null;
        SteamFinalStageAchievementManager finalAchievement = null;
        // Registers what the Credits scene builds when it loads, so the scene's components are
        // reached through these captured fields.
        EngineHost.SetSceneContent("Credits", () =>
        {
            ranking = Host.Add<FinalCharacterRanking>("Ranking");
            credits = Host.Add<CreditsRankBasedSceneLoader>("Continue");
            Set(credits, "characterSceneMappings", new List<CreditsRankBasedSceneLoader.CharacterSceneMapping>
            {
                new CreditsRankBasedSceneLoader.CharacterSceneMapping { characterKey = "A", sceneName = "EndingA" },
                new CreditsRankBasedSceneLoader.CharacterSceneMapping { characterKey = "T", sceneName = "EndingT" },
            });
            finalAchievement = Host.Add<SteamFinalStageAchievementManager>("Final achievements");
            Set(finalAchievement, "characterToAchievement", new List<FinalStageAchievementRule>
                { new FinalStageAchievementRule { CharacterKey = "A", AchievementApiName = "ProgressAliEnding" } });
        });
        SceneManager.LoadScene("Credits");
        EngineHost.Step();

        // Points are value 0 x 2 + value 1 x 3 + value 2 x 5: T 2x2 + 1x5 = 9, A 1x2 + 1x3 = 5, the others 0;
        // the character picked on the select screen comes first whatever its points.
        Assert.Equal(new[] { "A", "T" }, ranking.RankedCharacters.Take(2).Select(r => r.CharacterKey));
        Assert.Equal(new[] { 5, 9, 0 }, ranking.RankedCharacters.Take(3).Select(r => r.TotalPoints));
        // A ranks first, and A is the only character with a final achievement here.
        finalAchievement.UnlockAchievementForCachedRank1();
        Assert.Equal(new[] { "ProgressAliEnding" }, Unlocks());

        credits.LoadRankBasedScene();
        // Two seconds for the fade and the scene load to finish.
        EngineHost.Step(120);
        Assert.Equal("EndingA", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CharacterShowreel_shows_the_owned_characters_with_their_ranks_and_renames_them_when_the_language_changes()
    {
        GameObject panel = null;
        CharacterShowreel showreel = null;
        ShowreelReel Reel(string side)
        {
            // Each reel gets its own director, which does not play on its own and does not hold at
            // the end.
            var director = Child<PlayableDirector>(showreel, side);
            director.playableAsset = TimelineHost.CreateTimeline(side, 1);
            director.playOnAwake = false;
            director.extrapolationMode = DirectorWrapMode.None;
            return new ShowreelReel
            {
                nameText = Child<TextMeshProUGUI>(director, "Name"), rankText1 = Child<TextMeshProUGUI>(director, "Launch"),
                rankText2 = Child<TextMeshProUGUI>(director, "FirstPick"), rankText3 = Child<TextMeshProUGUI>(director, "Bond"),
                timelineDirector = director,
            };
        }
        Locale ja = null;
        var holder = BootWithNewGame(() =>
        {
            // ja ends up holding the second locale added; every key is set in both languages as
            // key-code, for example Oda-en.
            foreach (var code in new[] { "en", "ja" })
            {
                ja = LocalizationHost.AddLocale(code, code);
                foreach (var key in new[] { "Oda", "launch", "first_pick", "bond" })
                    LocalizationHost.SetEntry(code, "Characters_base", key, key + "-" + code);
            }
            panel = new GameObject("Gallery showreel");
            // The panel stays inactive until its reels are set and O's ranks written, so the
            // showreel starts with them in place.
            panel.SetActive(false);
            showreel = panel.AddComponent<CharacterShowreel>();
            showreel.allReelCharacters = new List<ShowreelCharacterSetting>
            {
                new ShowreelCharacterSetting { characterID = "X", displayName = "Xeno" },
                new ShowreelCharacterSetting { characterID = "O", displayName = "Oda" },
            };
            showreel.leftReel = Reel("Left");
            showreel.rightReel = Reel("Right");
        });
        // O is given ranks 4, 2 and 1; X gets none, and only O is expected to appear.
        holder.GetCharacterRanks().Find(r => r.Key == "O").Values = new List<int> { 4, 2, 1 };
        panel.SetActive(true);

        EngineHost.Step(40);
        var right = showreel.rightReel;
        Assert.Equal("Oda-en", right.nameText.text);
        Assert.Equal(new[] { "launch-en 4", "first_pick-en 2", "bond-en 1" }, new[] { right.rankText1.text, right.rankText2.text, right.rankText3.text });
        Assert.True(right.IsPlaying());
        // Only the right reel has a character so far.
        Assert.Equal("", showreel.leftReel.nameText.text);

        LocalizationSettings.SelectedLocale = ja;
        // Read without stepping, so the name is expected to change on the locale change itself.
        Assert.Equal("Oda-ja", right.nameText.text);
        // After 90 frames the left reel is showing O as well, in the new language.
        EngineHost.Step(90);
        Assert.Equal("Oda-ja", showreel.leftReel.nameText.text);
    }

    // ---------------- camera and screen effects ----------------

    [Fact]
    public void FadeManager_fades_to_black_blocking_input_then_calls_back_and_fades_in_to_a_hidden_canvas()
    {
        FadeManager fade = null;
        Host.Boot(() => fade = Host.Add<FadeManager>("Fade"));
        var canvas = fade.GetComponentInChildren<CanvasGroup>(true);
        // The fade canvas starts hidden.
        Assert.False(canvas.gameObject.activeSelf);
        bool covered = false;

        fade.FadeOut(() => covered = true);
        EngineHost.Step(30);
        // Half a second into the fade the alpha is near halfway.
        Assert.InRange(canvas.alpha, 0.45f, 0.55f);
        Assert.True(canvas.blocksRaycasts);
        EngineHost.Step(40);
        Assert.Equal(1f, canvas.alpha);
        // At 70 frames it is fully black but the callback has not run; it runs by 100.
        Assert.False(covered);
        EngineHost.Step(30);
        Assert.True(covered);

        fade.FadeIn();
        EngineHost.Step(30);
        Assert.InRange(canvas.alpha, 0.45f, 0.55f);
        EngineHost.Step(35);
        // After the fade in the canvas is hidden again and lets input through.
        Assert.False(canvas.gameObject.activeSelf);
        Assert.False(canvas.blocksRaycasts);
    }

    [Fact]
    public void EscalatingCameraShake_grows_over_the_following_camera_and_stops_on_the_follow_position()
    {
        CameraMovement follow = null;
        EscalatingCameraShake shake = null;
        Host.Boot(() =>
        {
            follow = Host.FollowCameraOverMap(new GameObject("Player").transform);
            shake = Host.Add<EscalatingCameraShake>("Quake");
        });
        EngineHost.Step(3);
        // The shake's size is measured from the follow position, not from the camera's raw
        // position.
        float Offset() => (follow.transform.position - follow.GetBasePosition()).magnitude;

        shake.StartShake();
        float early = 0f, late = 0f;
        for (int i = 0; i < 30; i++) { EngineHost.Step(); early = Mathf.Max(early, Offset()); }
        // Four more seconds let the intensity grow before the late offsets are measured.
        EngineHost.Step(240);
        // The target moves while shaking, so the stop has to land on the new follow position.
        follow.target.position = new Vector3(2f, 1f, 0f);
        for (int i = 0; i < 60; i++) { EngineHost.Step(); late = Mathf.Max(late, Offset()); }
        // From 0.1 the intensity rises by 0.2 a second up to 1: at most 0.2 (x 1.42) in the first half second.
        Assert.InRange(early, 0.01f, 0.29f);
        Assert.True(late > 0.4f, $"late {late}");

        shake.StopShake();
        EngineHost.Step();
        // One frame after stopping, the camera sits exactly on the target at z -10.
        Assert.Equal(new Vector3(2f, 1f, -10f), follow.transform.position);
        Assert.False(shake.IsShaking);
    }

    [Fact]
    public void AfterImageEffect_leaves_fading_copies_behind_the_moving_sprite_and_stops_on_request()
    {
        AfterImageEffect trail = null;
        SpriteRenderer runner = null;
        Host.Boot(() =>
        {
            runner = Host.Add<SpriteRenderer>("Runner");
            runner.sprite = EngineHost.CreateSprite("Run", 64, 64);
            runner.sortingOrder = 5;
            trail = runner.gameObject.AddComponent<AfterImageEffect>();
        });
        // The runner moves 0.1 a frame, 6 units a second.
        for (int i = 0; i < 21; i++) { runner.transform.position = new Vector3(i * 0.1f, 0f, 0f); EngineHost.Step(); }
        var copies = Object.FindObjectsOfType<SpriteRenderer>().Where(r => r != runner).OrderBy(r => r.transform.position.x).ToArray();
        // A copy each 0.1 s (from the 6th frame), left where the runner was, drawn just behind it and
        // fading from alpha 0.5 to 0 over 0.5 s: at 0.35 s they are 0.25, 0.15 and 0.05 s old.
        Assert.Equal(new[] { 0.5f, 1.1f, 1.7f }, copies.Select(c => (float)System.Math.Round(c.transform.position.x, 2)));
        Assert.Equal(new[] { 0.25f, 0.35f, 0.45f }, copies.Select(c => (float)System.Math.Round(c.color.a, 2)));
        // Drawn one sorting order below the runner's 5.
        Assert.All(copies, c => Assert.Equal(4, c.sortingOrder));

        trail.StopProducing();
        // 40 frames outlast the 0.5 s fade of the newest copy.
        EngineHost.Step(40);
        Assert.Empty(Object.FindObjectsOfType<SpriteRenderer>().Where(r => r != runner));
    }

    // ---------------- debug tools and cheats ----------------

    [Fact]
    public void A_cheat_toggle_saves_its_mode_and_shows_it_again_on_the_next_start()
    {
        Toggle god = null;
        // The same options scene is built for each start, so the toggle is read the same way each
        // time.
        void Options()
        {
            Host.Add<PlayerDataHolder>("PlayerData");
            Host.Add<EventSystem>("EventSystem");
            god = Host.Add<Toggle>("God mode");
            god.gameObject.AddComponent<CheatToggle>().cheatType = CheatToggle.CheatType.God;
        }
        // The first start only makes a new save; the reset and second boot then read it.
        BootWithNewGame();
        EngineHost.Reset();
        Host.Boot(Options);
        EngineHost.Step();
        Assert.False(god.isOn);

        // A pointer click through the event system, as a player's click would, which needs the
        // EventSystem added in Options.
        ExecuteEvents.Execute(god.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        Assert.True(PlayerDataHolder.Instance.GetCheatGod());
        // Only god mode changes; easy mode stays off.
        Assert.False(PlayerDataHolder.Instance.GetCheatEasy());

        EngineHost.Reset();
        Host.Boot(Options);
        EngineHost.Step();
        // After the reset and a new boot, the toggle shows the saved mode.
        Assert.True(god.isOn);
        Assert.True(PlayerDataHolder.Instance.GetCheatGod());
    }

    [Fact]
    public void OnScreenDebug_shows_the_combat_state_and_time_scale_each_frame()
    {
        OnScreenDebug debug = null;
        BootStage(90f, () =>
        {
            debug = Host.Add<OnScreenDebug>("Debug");
            debug.gameStateText = Child<TextMeshProUGUI>(debug, "State");
            debug.timeScaleText = Child<TextMeshProUGUI>(debug, "TimeScale");
            // The debug reads the stage's own CombatManager.
            debug.combatManager = Object.FindObjectOfType<CombatManager>();
        });
        EngineHost.Step();
        Assert.Equal("Game State: Gameplay", debug.gameStateText.text);
        CombatManager.instance.ChangeState(CombatManager.GameState.Paused);
        EngineHost.Step();
        Assert.Equal("Game State: Paused", debug.gameStateText.text);
        // Paused, the time scale shows as 0; the text starts with a newline.
        Assert.Equal("\nTime Scale: 0", debug.timeScaleText.text);
    }

    [Fact]
    public void SpawnerDebugger_records_each_pause_and_resume_of_its_spawner_and_counts_reported_spawns_per_wave()
    {
        SpawnerDebugger debugger = null;
        Host.Boot(() =>
        {
            Host.Add<SpawnManager>("SpawnManager");
            var spawner = Host.Add<BasicEnemySpawner>("Spawner");
            debugger = spawner.gameObject.AddComponent<SpawnerDebugger>();
        });
        EngineHost.Step(2);
        // The debugger's tracked spawner is the one it sits on.
        var spawner = (BasicEnemySpawner)debugger.GetTrackedSpawner();
        // The case adds no integration component; the debugger's object is expected to have one
        // after two frames.
        var integration = debugger.GetComponent<SpawnerDebuggerIntegration>();
        Assert.NotNull(integration);

        spawner.PauseSpawning();
        EngineHost.Step();
        spawner.ResumeSpawning();
        spawner.StopSpawning();
        EngineHost.Step();
        // Pause and resume make two entries; the stop after them adds none.
        Assert.Equal(new[] { true, false }, debugger.GetPauseHistory().Select(e => e.wasPaused));

        var bat = new GameObject("Bat(Clone)");
        integration.OnEnemySpawned(bat);
        // The same object reported twice counts twice, by name and per wave.
        integration.OnEnemySpawned(bat);
        Assert.Equal(2, debugger.GetAllTimeEnemyCounts()["Bat(Clone)"]);
        Assert.Equal(2, debugger.GetTotalCurrentWaveEnemies());
    }

    [Fact]
    public void BossDebugGUI_follows_the_boss_state_machines_events_and_draws_every_frame()
    {
        AdvancedBossStateMachine boss = null;
        BossDebugGUISetup setup = null;
        Host.Boot(() =>
        {
            boss = Host.Add<AdvancedBossStateMachine>("Boss");
            setup = Host.Add<BossDebugGUISetup>("Boss debug");
        });
        EngineHost.Step(3);
        var gui = setup.GetDebugGUI();
        Assert.NotNull(gui);

        // The boss moves to its Suspend state.
        boss.Suspend();
        EngineHost.Step(3);
        // The GUI's private lastKnownState is read through Host's Get.
        Assert.Equal("Suspend", Get<string>(gui, "lastKnownState"));
        // No exception is logged by the frames that drew it.
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void The_monitors_and_tracers_report_an_enabled_popup_a_moved_object_and_replace_a_spawned_unit()
    {
        GameObject popup = null;
        QuickStackTracer tracer = null;
        var seen = new List<string>();
        Host.Boot(() =>
        {
            popup = new GameObject("Popup");
            popup.SetActive(false);
            Set(Host.Add<GameObjectMonitor>("Popup monitor"), "targetObject", popup);
            tracer = Host.Add<QuickStackTracer>("Traced");
            var spawns = Host.Add<OptimizedObjectSpawnMonitor>("Spawn monitor");
            var mapping = new OptimizedObjectSpawnMonitor.SpawnEventMapping
                { objectName = "Shu", replaceWithPrefab = true, replacementPrefab = EngineHost.MarkPrefab(new GameObject("Awakened")) };
            mapping.onObjectSpawned.AddListener(go => seen.Add(go.name));
            spawns.spawnEvents.Add(mapping);
        });
        EngineHost.Step(2);
        popup.SetActive(true);
        tracer.transform.position = new Vector3(3f, 0f, 0f);
        var unit = new GameObject("Shu(Clone)");
        unit.transform.position = new Vector3(1f, 2f, 0f);
        // A quarter second for the monitors to see the changes.
        EngineHost.Step(15);

        Assert.Contains(Host.Log, l => l.StartsWith("[GameObjectMonitor] GameObject 'Popup' was ENABLED"));
        Assert.Equal(new Vector3(3f, 0f, 0f), Assert.Single(tracer.GetMovementLog()).newPosition);
        // The spawned unit is destroyed, and the replacement takes its position.
        Assert.True(unit == null);
        Assert.Equal(new Vector3(1f, 2f, 0f), GameObject.Find("Awakened").transform.position);
        // The listener gets the original object, so its name is still Shu(Clone).
        Assert.Equal(new[] { "Shu(Clone)" }, seen);
    }

    [Fact]
    public void StackTracerIntegration_sets_up_tracers_with_the_overlay_and_the_rotation_tracking_asked_for()
    {
        GameObject player = null, turret = null;
        Host.Boot(() =>
        {
            player = new GameObject("Player") { tag = "Player" };
            turret = new GameObject("Turret");
        });
        // The second argument turns on the tracer's overlay, which is what the showDebugUI check
        // reads.
        StackTracerIntegration.AddStackTracingToTaggedObjects("Player", true);
        var turretTracer = StackTracerIntegration.AddStackTracing(turret, trackRotation: true);
        EngineHost.Step(2);
        // Only the rotation changes, and it is logged as one movement.
        turret.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
        EngineHost.Step();

        Assert.True(Get<bool>(player.GetComponent<GameObjectStackTracer>(), "showDebugUI"));
        Assert.Equal(90f, Assert.Single(turretTracer.GetMovementLog()).newRotation.eulerAngles.z, 3);
    }

    [Fact]
    public void TransformPropertyInterceptor_does_not_name_its_own_monitoring_routine_as_the_mover()
    {
        TransformPropertyInterceptor interceptor = null;
        Host.Boot(() => interceptor = Host.Add<TransformPropertyInterceptor>("Watched"));
        EngineHost.Step(2);
        // Moved once after the monitoring has started.
        interceptor.transform.position = new Vector3(2f, 0f, 0f);
        EngineHost.Step();

        var entry = Assert.Single(interceptor.GetInterceptionLog());
        Assert.Equal("position", entry.propertyName);
        Assert.DoesNotContain("AggressivePropertyMonitoring", entry.callingComponent);
        // MoveNext is the step a coroutine's iterator runs in, so a name other than it shows the
        // mover is not the monitoring routine.
        Assert.NotEqual("MoveNext", entry.methodName);
    }

    [Fact]
    public void OptimizedObjectSpawnMonitor_reports_a_matching_child_of_a_new_object_once()
    {
        var seen = new List<string>();
        Host.Boot(() =>
        {
            var spawns = Host.Add<OptimizedObjectSpawnMonitor>("Spawn monitor");
            var mapping = new OptimizedObjectSpawnMonitor.SpawnEventMapping { objectName = "Shu" };
            mapping.onObjectSpawned.AddListener(go => seen.Add(go.name));
            spawns.spawnEvents.Add(mapping);
        });
        EngineHost.Step(2);
        var party = new GameObject("Party(Clone)");
        // The Shu child is matched even though its parent's name does not match, and it is
        // reported once.
        new GameObject("Shu").transform.SetParent(party.transform);
        EngineHost.Step(15);

        Assert.Equal(new[] { "Shu" }, seen);
    }

    [Fact]
    public void PreventDisable_brings_its_object_back_when_its_parent_is_switched_off()
    {
        GameObject hud = null;
        PreventDisable kept = null;
        Host.Boot(() =>
        {
            hud = new GameObject("HUD");
            kept = Child<PreventDisable>(hud.transform, "Party list");
        });
        EngineHost.Step();
        hud.SetActive(false);
        EngineHost.Step();

        // activeInHierarchy, not activeSelf, so the object has to be active along its whole parent
        // chain.
        Assert.True(kept.gameObject.activeInHierarchy);
    }

    // ---------------- the player's timeline layer ----------------

    [Fact]
    public void PlayerTimelineController_turns_the_players_animator_layer_1_on_for_a_timeline_and_off_after()
    {
        PlayerTimelineController player = null;
        Host.Boot(() => player = Host.Add<Animator>("Player").gameObject.AddComponent<PlayerTimelineController>());
        EngineHost.Step();
        var animator = player.GetComponent<Animator>();
        // Layer 1 starts at weight 0.
        Assert.Equal(0f, animator.GetLayerWeight(1));

        // The timeline's signals call these as it starts and ends.
        player.ActivateTimelineLayer();
        EngineHost.Step();
        // Weight 1 while a timeline plays, and 0 again after it ends.
        Assert.Equal(1f, animator.GetLayerWeight(1));
        player.DeactivateTimelineLayer();
        EngineHost.Step();
        Assert.Equal(0f, animator.GetLayerWeight(1));
    }
}
