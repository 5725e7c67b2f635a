// The battle round, the player units and spawning.
using System.Linq;
using Rewired;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.UI;
using Xunit;
using static Host;

public class BattleTests
{
    // The battle scene's core: Rewired with its player, a main camera, the CombatManager with its
    // Suspend and screens.
    static CombatManager Battle()
    {
        Host.Add<InputManager>("Rewired Input Manager");
        InputHost.DefineRewiredPlayers("Player0");
        // The camera is orthographic. The spawn test's view rectangle assumes its default
        // half-height of 5 and a 16:9 aspect.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().orthographic = true;
        var go = new GameObject("CombatManager");
        // Suspend sits on the same object as the CombatManager.
        go.AddComponent<Suspend>();
        var combat = go.AddComponent<CombatManager>();
        combat.pauseScreen = new GameObject("Pause Screen");
        combat.resultsScreen = new GameObject("Results Screen");
        return combat;
    }

    /// <summary>
    /// Holds the key for exactly one frame and releases it on the next, so one call is one press
    /// and two frames pass.
    /// </summary>
    static void Press(KeyCode key)
    {
        InputHost.SetKey(key, true);
        EngineHost.Step();
        InputHost.SetKey(key, false);
        EngineHost.Step();
    }

    [Fact]
    public void PlayerMovement_moves_the_formation_from_the_Rewired_axes_only_in_gameplay()
    {
        CombatManager combat = null;
        GameObject formation = null;
        Host.Boot(() =>
        {
            combat = Battle();
            formation = new GameObject("Formation");
            formation.AddComponent<Rigidbody2D>().gravityScale = 0f;
            formation.AddComponent<PlayerMovement>();
        });
        // The speed is set after boot, so this value is in force when the axis is applied.
        BaseStats.instance.currentMoveSpeed = 3f;
        InputHost.SetRewiredAxis("MovementHorizontal", 1f);
        EngineHost.Step(60);
        // 3 units a second for the 59 frames after the axis applies.
        Assert.Equal(2.95f, formation.transform.position.x, 2);
        Assert.Equal(0f, formation.transform.position.y, 3);

        // In the Dialogue state the formation should not move; the assertion below expects the
        // same x as before.
        combat.ChangeState(CombatManager.GameState.Dialogue);
        EngineHost.Step(60);
        Assert.Equal(2.95f, formation.transform.position.x, 2);
    }

    [Fact]
    public void GameStart_opens_the_round_Escape_pauses_it_and_the_Timer_running_out_starts_overtime_spawning()
    {
        GameStart start = null;
        GameObject hud = null, banner = null, enemy = null;
        BasicEnemySpawner spawner = null;
        OvertimeSpawner overtime = null;
        Timer timer = null;
        int oneSecondLeft = 0;
        Host.Boot(() =>
        {
            var combat = Battle();
            Host.Add<SpawnManager>("SpawnManager");
            enemy = EngineHost.MarkPrefab(new GameObject("Bat") { tag = "AirEnemy" });
            spawner = Host.Add<BasicEnemySpawner>("Enemy Spawner");
            // This wave asks for zero enemies with a wave time of 100, so every enemy in the test
            // comes from the overtime spawner.
            Set(spawner, "waves", new[] { Wave(enemy, 0, 0f, 100) });
            overtime = Host.Add<OvertimeSpawner>("Overtime Spawner");
            Set(overtime, "enemyPrefab", enemy);
            Set(overtime, "spawnIntervalSeconds", 1f);
            Set(overtime, "optionalSpawnPoint", new GameObject("Gate").transform);
            Set(combat, "overtimeSpawner", overtime);
            Host.Add<WinCondition>("WinCondition");
            hud = new GameObject("HUD");
            banner = new GameObject("Start Banner");
            timer = Host.Add<Timer>("Timer");
            // The timer is given 2 s with one event at its 1 s mark. The counter records how many
            // times that event fired.
            timer.timerText = Text("Timer Text");
            timer.time = 2f;
            timer.events = new[] { new TimedEvent { time = 1f, unityEvent = new UnityEvent() } };
            timer.events[0].unityEvent.AddListener(() => oneSecondLeft++);
            start = Host.Add<GameStart>("GameStart");
            start.enemySpawner = spawner.gameObject;
            start.enemySpawnerScript = spawner;
            start.hud = hud;
            start.gameStartText = banner;
            start.timer = timer.gameObject;
            start.startGameImmediately = true;
        });
        // After 2 s the opening banner is expected to be fully shown, with the HUD and spawner
        // still inactive.
        EngineHost.Step(120);
        Assert.False(hud.activeSelf || spawner.gameObject.activeSelf);
        Assert.Equal(1f, banner.GetComponent<CanvasGroup>().alpha);

        // By 3.5 s the banner has faded out and the round is running: HUD on, spawner and timer
        // active. The timer event has not fired yet, and overtime has not started.
        EngineHost.Step(90);
        Assert.Equal(0f, banner.GetComponent<CanvasGroup>().alpha);
        Assert.True(hud.activeSelf && spawner.IsSpawning && timer.IsTimerActive);
        Assert.False(overtime.IsSpawning);
        Assert.Equal(0, oneSecondLeft);

        // Escape pauses the round (the timer holds) and resumes it.
        Press(KeyCode.Escape);
        // The remaining time is captured right after the pause. After 60 paused frames it must be
        // exactly equal, not merely close.
        float left = timer.TimeRemaining;
        EngineHost.Step(60);
        Assert.Equal(CombatManager.GameState.PauseScreen, CombatManager.instance.currentState);
        Assert.True(CombatManager.instance.pauseScreen.activeSelf);
        Assert.Equal(left, timer.TimeRemaining);
        Press(KeyCode.Escape);
        Assert.Equal(CombatManager.GameState.Gameplay, CombatManager.instance.currentState);

        // 2.5 more seconds is longer than the 2 s timer. The expected result is that it ran out at
        // "00:00", fired its 1 s event exactly once, and handed over to overtime. With a 1 s
        // interval, overtime has had time for one or two spawns.
        EngineHost.Step(150);
        Assert.False(timer.IsTimerActive);
        Assert.Equal("00:00", timer.timerText.text);
        Assert.Equal(1, oneSecondLeft);
        Assert.True(overtime.IsSpawning);
        Assert.InRange(overtime.SpawnedEnemies.Count, 1, 2);
    }

    static TextMeshProUGUI Text(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        // A null parent leaves the label at the scene root.
        go.transform.SetParent(parent);
        return go.AddComponent<TextMeshProUGUI>();
    }

    [Fact]
    public void A_win_clears_the_field_saves_the_stage_currency_and_progress_and_shows_the_results()
    {
        CombatManager combat = null;
        GameObject enemy = null, winScreen = null, rows = null;
        Button next = null;
        int winButtonPresses = 0;
        Host.Boot(() =>
        {
            combat = Battle();
            Host.Add<PlayerDataHolder>("PlayerData");
            combat.formation = Host.Add<LevelingStat>("Formation Level");
            var recorder = Host.Add<CurrencyRecorder>("Currency");
            recorder.currencyText = Text("Currency Text");
            Set(combat, "currencyRecorder", recorder);
            combat.gameOverTimeText = Text("Time");
            combat.gameOverEnemySlained = Text("Slain");
            combat.gameOverFinalLevel = Text("Level");
            combat.dimCanvas = Host.Add<Canvas>("Dim");
            new GameObject("Dim Image").AddComponent<Image>().transform.SetParent(combat.dimCanvas.transform);
            combat.winScreen = winScreen = new GameObject("Win Screen");
            winScreen.SetActive(false);
            combat.progression = true;
            combat.progressionString = "Stage1Clear";
            combat.unlockCharacter = "C";

            var win = Host.Add<WinCondition>("WinCondition");
            var onWinButton = new UnityEvent();
            onWinButton.AddListener(() => winButtonPresses++);
            Set(win, "onWinButtonPressed", onWinButton);
            enemy = new GameObject("Slime") { tag = "GroundEnemy" };

            Host.Add<ScoreManager>("Score");
            var row = EngineHost.MarkPrefab(new GameObject("Row"));
            Text("TotalDamageText", row.transform);
            rows = new GameObject("Rows");
            var screen = combat.resultsScreen.AddComponent<GameOverScreen>();
            screen.damageRecordPrefab = row;
            screen.damageRecordParent = rows.transform;
            next = Host.Add<Button>("Next");
            Set(screen, "nextSceneButton", next);
        });
        EngineHost.Step();
        // A new game is started after the first frame, so the currency, progress and character
        // lists the assertions read begin from it.
        PlayerDataHolder.Instance.InitializeNewGame();
        // Records 40 damage for "Sword"; the results row later must show "40".
        ScoreManager.instance.CreateNewRecord("Sword", 0f, null, null, 1f);
        ScoreManager.instance.RecordDamage("Sword", 40f, null, null);
        LevelingStat.Instance.IncreaseExperience(7);
        // One kill, which the results must show as "1" slain.
        combat.EnemyKilled();
        EngineHost.Step(60);

        WinCondition.Instance.TriggerWin();
        // Two frames after the win, the ground enemy is expected to be destroyed.
        EngineHost.Step(2);
        Assert.True(enemy == null);
        // About four seconds later the win screen is up while the results screen is still hidden.
        // By now the game result, the currency, the stage flag and the unlocked character "C" must
        // be saved.
        EngineHost.Step(60 * 4 + 10);
        Assert.True(winScreen.activeSelf);
        Assert.False(combat.resultsScreen.activeSelf);
        Assert.Equal(CombatManager.GameResult.Win, combat.currentGameResult);
        Assert.Equal(7, PlayerDataHolder.Instance.GetCurrency());
        Assert.Contains("Stage1Clear", PlayerDataHolder.Instance.PlayerData.Progress);
        Assert.Contains("C", PlayerDataHolder.Instance.PlayerData.Character);
        Assert.Equal("1", combat.gameOverEnemySlained.text);
        Assert.Equal("00:00:03", combat.gameOverTimeText.text);

        // Four more seconds pass before the results appear. They hold one row per damage record,
        // built from the row prefab under Rows.
        EngineHost.Step(60 * 4);
        Assert.True(combat.resultsScreen.activeSelf);
        Assert.Equal("40", rows.transform.GetChild(0).Find("TotalDamageText").GetComponent<TextMeshProUGUI>().text);
        // A pointer click delivered through ExecuteEvents should run the win-button event once.
        ExecuteEvents.Execute(next.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        Assert.Equal(1, winButtonPresses);
        // Removes the player data this test saved.
        SaveSystem.DeletePlayerData();
    }

    [Fact]
    public void A_win_event_set_in_the_inspector_replaces_the_default_win_and_the_results_Next_runs_the_win_actions()
    {
        CombatManager combat = null;
        GameObject enemy = null;
        Button next = null;
        int winButtonPresses = 0;
        Host.Boot(() =>
        {
            combat = Battle();
            var win = Host.Add<WinCondition>("WinCondition");
            var onWin = new UnityEvent();
            // A persistent listener stands for a listener set in the inspector, calling
            // DisplayResults when the win fires.
            EngineHost.AddPersistentListener(onWin, combat, nameof(CombatManager.DisplayResults));
            var onWinButton = new UnityEvent();
            onWinButton.AddListener(() => winButtonPresses++);
            // The inner Set hands back win, so both private events end up on the same
            // WinCondition.
            Set(Set(win, "onWin", onWin), "onWinButtonPressed", onWinButton);
            enemy = new GameObject("Slime") { tag = "GroundEnemy" };
            next = Host.Add<Button>("Next");
            Set(combat.resultsScreen.AddComponent<GameOverScreen>(), "nextSceneButton", next);
        });
        EngineHost.Step();
        WinCondition.Instance.TriggerWin();
        EngineHost.Step();
        // One frame after the win, the field is already cleared and the results are shown through
        // the inspector event.
        Assert.True(enemy == null && combat.resultsScreen.activeSelf);
        EngineHost.Step(60 * 5);
        // Even five seconds later the result is still None, unlike the default win path, which
        // records Win.
        Assert.Equal(CombatManager.GameResult.None, combat.currentGameResult);
        Click(next);
        Assert.Equal(1, winButtonPresses);
    }

    [Fact]
    public void A_hidden_TransitionalScreen_set_as_the_win_event_fades_in_and_out_and_then_shows_the_results()
    {
        CombatManager combat = null;
        CanvasGroup screen = null;
        Host.Boot(() =>
        {
            combat = Battle();
            var win = Host.Add<WinCondition>("WinCondition");
            var transition = Host.Add<TransitionalScreen>("Transitional Screen");
            screen = transition.gameObject.AddComponent<CanvasGroup>();
            // The screen starts inactive, so ShowScreen has to activate it itself.
            transition.gameObject.SetActive(false);
            var onWin = new UnityEvent();
            EngineHost.AddPersistentListener(onWin, transition, nameof(TransitionalScreen.ShowScreen));
            Set(win, "onWin", onWin);
        });
        EngineHost.Step();
        WinCondition.Instance.TriggerWin();
        // After 2 s the screen should be fully faded in, with the results still hidden.
        EngineHost.Step(60 * 2);
        Assert.True(screen.gameObject.activeSelf);
        Assert.Equal(1f, screen.alpha);
        Assert.False(combat.resultsScreen.activeSelf);
        // About three seconds more, and it has faded out and deactivated, and only then do the
        // results show.
        EngineHost.Step(60 * 3 + 10);
        Assert.False(screen.gameObject.activeSelf);
        Assert.True(combat.resultsScreen.activeSelf);
    }

    /// <summary>
    /// Builds a "Player"-tagged unit whose box collider is the hit target. Its private character
    /// data is written through Set, and it gets a 0.5 s invincibility window after a hit.
    /// </summary>
    static UnitsStats Unit(string name, float maxHealth)
    {
        var data = ScriptableObject.CreateInstance<CharacterScriptableObject>();
        Set(data, "internalName", name);
        Set(data, "maxHealth", maxHealth);
        var go = new GameObject(name) { tag = "Player" };
        go.AddComponent<BoxCollider2D>();
        var unit = go.AddComponent<UnitsStats>();
        unit.characterData = data;
        unit.invincibilityDuration = 0.5f;
        return unit;
    }

    [Fact]
    public void Hits_on_player_units_land_at_the_frame_end_Joey_first_mitigated_and_i_framed_and_a_downed_unit_revives()
    {
        UnitsStats joey = null, alith = null;
        Host.Boot(() =>
        {
            Battle();
            Host.Add<PlayerDamageCoordinator>("Damage Coordinator");
            joey = Unit("Joey", 20f);
            alith = Unit("Alith", 100f);
        });
        EngineHost.Step(60);
        // From here on, half of each hit is mitigated.
        BaseStats.instance.CurrentDamageMitigation = 0.5f;
        // Both hits come in the same frame. Health stays at 100 until the frame ends, then drops
        // to 85: the first 30 is halved to 15, and the second lands inside the 0.5 s
        // invincibility.
        alith.TakeDamage(30f);
        alith.TakeDamage(30f);
        Assert.Equal(100f, alith.CurrentHealth);
        EngineHost.Step();
        Assert.Equal(85f, alith.CurrentHealth);
        Assert.Equal(CharacterPortraitStateTracker.PortraitState.Hurt, CharacterPortraitStateTracker.GetState("Alith"));

        // One second is more than the 0.5 s window, so both units can be hit again.
        EngineHost.Step(60);
        alith.TakeDamage(10f);
        // Joey's 50 is halved to 25, more than his 20 maximum, so he goes down. The test expects
        // Alith's 10 from the same frame not to land.
        joey.TakeDamage(50f);
        EngineHost.Step();
        Assert.Equal(85f, alith.CurrentHealth);
        Assert.True(joey.IsKilled());
        Assert.False(joey.GetComponent<Collider2D>().enabled);
        Assert.Equal(CharacterPortraitStateTracker.PortraitState.Downed, CharacterPortraitStateTracker.GetState("Joey"));

        // Ten seconds later Joey is back with 6 health, 30% of his 20, and his collider is enabled
        // again.
        EngineHost.Step(60 * 10 + 10);
        Assert.False(joey.IsKilled());
        Assert.Equal(6f, joey.CurrentHealth, 3);
        Assert.True(joey.GetComponent<Collider2D>().enabled);
        Assert.Equal(CharacterPortraitStateTracker.PortraitState.Normal, CharacterPortraitStateTracker.GetState("Joey"));
    }

    [Fact]
    public void A_slowing_shot_flies_into_a_player_unit_hurts_it_and_slows_the_formation_for_its_duration()
    {
        UnitsStats unit = null;
        Host.Boot(() =>
        {
            Battle();
            Host.Add<PlayerStatusEffectManager>("Player Status Effects");
            unit = Unit("Alith", 100f);
            // Without the spawn invincibility, the shot's hit is not blocked at the start of the
            // test.
            unit.spawnInvincibilityDuration = 0f;
            // Unity reports a trigger contact only if one of the two objects has a Rigidbody2D;
            // the shot has none of its own here.
            unit.gameObject.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            var shot = new GameObject("Web Shot");
            // The shot starts 3 units to the left and flies right, into the unit at the origin.
            shot.transform.position = new Vector3(-3f, 0f, 0f);
            shot.AddComponent<CircleCollider2D>().isTrigger = true;
            var slow = shot.AddComponent<SlowEffectProjectile>();
            slow.damage = 4;
            slow.SetDirection(Vector2.right);
        });
        // The expected slow takes 5 down to 2.5, half the speed, and back to 5 once the effect
        // ends within the following 3 s.
        BaseStats.instance.currentMoveSpeed = 5f;
        EngineHost.Step(60);
        Assert.Equal(96f, unit.CurrentHealth);
        Assert.Equal(2.5f, BaseStats.instance.CurrentMoveSpeed);
        Assert.True(GameObject.Find("Web Shot") == null);
        EngineHost.Step(60 * 3);
        Assert.Equal(5f, BaseStats.instance.CurrentMoveSpeed);
    }

    /// <summary>
    /// Makes a "Pickup"-tagged trigger of radius 0.2 at the given position, with an optional
    /// gravity-free body.
    /// </summary>
    static T Item<T>(string name, Vector3 position, bool body) where T : Component
    {
        var go = new GameObject(name) { tag = "Pickup" };
        go.transform.position = position;
        if (body) go.AddComponent<Rigidbody2D>().gravityScale = 0f;
        var shape = go.AddComponent<CircleCollider2D>();
        shape.isTrigger = true;
        shape.radius = 0.2f;
        return go.AddComponent<T>();
    }

    [Fact]
    public void The_collector_pulls_pickups_into_the_formation_which_collects_experience_and_healing()
    {
        UnitsStats unit = null;
        ExperienceGem gem = null;
        HealthPotion potion = null;
        ExpOrb orb = null;
        Host.Boot(() =>
        {
            Battle();
            var formation = new GameObject("Formation") { tag = "Formation" };
            formation.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            formation.AddComponent<LevelingStat>();
            unit = Unit("Alith", 100f);
            unit.transform.SetParent(formation.transform);
            var collector = new GameObject("Collector");
            collector.transform.SetParent(formation.transform);
            var range = collector.AddComponent<CircleCollider2D>();
            range.isTrigger = true;
            // The collection range is a 3-unit trigger around the formation's origin.
            range.radius = 3f;
            collector.AddComponent<PlayerCollector>().pullSpeed = 20f;
            // The gem and the potion lie 2.5 units out, inside the range. The orb lies 6 units up,
            // outside it, and has no body.
            gem = Item<ExperienceGem>("Gem", new Vector3(2.5f, 0f, 0f), true);
            gem.experienceGranted = 3;
            potion = Item<HealthPotion>("Potion", new Vector3(-2.5f, 0f, 0f), true);
            potion.healthToRestore = 30;
            orb = Item<ExpOrb>("Orb", new Vector3(0f, 6f, 0f), false);
            orb.expValue = 4;
            Set(orb, "collectSounds", new AudioClip[0]);
        });
        EngineHost.Step(2);
        // Health is lowered to 50, so the potion's 30 should bring it to 80.
        unit.CurrentHealth = 50f;
        EngineHost.Step(120);
        Assert.True(gem == null && orb == null && potion == null);
        // LevelProgress times 10 must come to 7: the gem's 3 plus the orb's 4.
        Assert.Equal(7f, LevelingStat.Instance.LevelProgress * 10f, 3);
        Assert.Equal(80f, unit.CurrentHealth);
    }

    [Fact]
    public void A_health_potion_heals_the_unit_that_collects_it()
    {
        UnitsStats alith = null, joey = null;
        Host.Boot(() =>
        {
            Battle();
            alith = Unit("Alith", 100f);
            alith.transform.position = new Vector3(5f, 0f, 0f);
            joey = Unit("Joey", 100f);
        });
        EngineHost.Step(2);
        alith.CurrentHealth = 50f;
        joey.CurrentHealth = 50f;
        // Dropped onto Joey.
        Item<HealthPotion>("Potion", new Vector3(0.5f, 0f, 0f), true).healthToRestore = 30;
        // The potion's 0.2 radius overlaps Joey's collider at the origin, not Alith's 5 units
        // away, so only Joey should heal.
        EngineHost.Step(10);
        Assert.True(GameObject.Find("Potion") == null);
        Assert.Equal(80f, joey.CurrentHealth);
        Assert.Equal(50f, alith.CurrentHealth);
    }

    [Fact]
    public void A_menu_panel_closed_after_its_combat_manager_is_gone_does_not_stop_the_next_battle_pausing_for_a_panel()
    {
        GameObject panel = null;
        // Boots a battle, opens an inactive panel that has a MenuSuspendTrigger, and checks that
        // opening it puts the CombatManager into Paused.
        void OpenPanelInANewBattle()
        {
            Host.Boot(() =>
            {
                Battle();
                panel = new GameObject("Effect Info", typeof(RectTransform));
                panel.SetActive(false);
                panel.AddComponent<MenuSuspendTrigger>();
            });
            EngineHost.Step();
            panel.SetActive(true);
            Assert.Equal(CombatManager.GameState.Paused, CombatManager.instance.currentState);
        }
        OpenPanelInANewBattle();
        // The scene ends with the combat manager gone before the panel closes.
        Object.Destroy(CombatManager.instance.gameObject);
        EngineHost.Step();
        panel.SetActive(false);

        // The second battle must still pause when its panel opens, even though the first panel
        // closed with no CombatManager left.
        OpenPanelInANewBattle();
    }

    /// <summary>
    /// Makes an "AirEnemy" prefab whose private data fields are written through Set. MarkPrefab
    /// lets spawners create copies of it.
    /// </summary>
    static GameObject EnemyPrefab(string name, float health)
    {
        var data = ScriptableObject.CreateInstance<EnemyScriptableObject>();
        Set(data, "maxHealth", health);
        Set(data, "enemyName", name);
        var enemy = EngineHost.MarkPrefab(new GameObject(name) { tag = "AirEnemy" });
        enemy.AddComponent<EnemyStats>().enemyData = data;
        return enemy;
    }

    /// <summary>
    /// A wave with one enemy type at 100% chance. number, duration and time fill the wave's spawn
    /// count, spawn duration and wave time.
    /// </summary>
    static BaseEnemySpawner.Wave Wave(GameObject enemy, int number, float duration, int time) => new BaseEnemySpawner.Wave
    {
        spawnableEnemies = new[] { new BaseEnemySpawner.SpawnableEnemy { enemyPrefab = enemy, spawnPercentage = 100 } },
        spawnNumber = number, spawnDuration = duration, waveTime = time,
    };

    [Fact]
    public void A_wave_spawns_scaled_enemies_outside_the_view_up_to_the_spawner_limit_and_refills_after_a_kill()
    {
        BasicEnemySpawner spawner = null;
        Host.Boot(() =>
        {
            Battle();
            new GameObject("Alith") { tag = "Player" };
            Host.Add<SpawnManager>("SpawnManager").minimumPlayerDistance = 8f;
            Host.Add<TimeEnemyScaler>("Scaler").timeInterval = 0.75f;
            spawner = Host.Add<BasicEnemySpawner>("Spawner");
            // The wave asks for 4 bats over 2 s, but the spawner allows only 3 at once.
            Set(spawner, "waves", new[] { Wave(EnemyPrefab("Bat", 10f), 4, 2f, 30) });
            Set(spawner, "maxEnemiesAllowed", 3);
        });
        // After 4 s the cap holds. The spawner's count, the spawn manager's count and the objects
        // in the scene must all agree on 3.
        EngineHost.Step(60 * 4);
        var bats = Object.FindObjectsOfType<EnemyStats>();
        Assert.Equal(3, bats.Length);
        Assert.Equal(3, spawner.CurrentEnemyCount);
        Assert.Equal(3, SpawnManager.Instance.TotalEnemiesAlive);
        // This is the camera view at the origin: half-height 5, half-width 5 × 16 / 9 ≈ 8.89.
        // Every bat has to lie outside it.
        var view = new Rect(-5f * 16f / 9f, -5f, 10f * 16f / 9f, 10f);
        Assert.All(bats, b => Assert.False(view.Contains(b.transform.position)));
        // One more health in ten for each 0.75 s scaling level: the third came at level 1.
        Assert.Equal(new[] { 10f, 10f, 11f }, bats.Select(b => b.maxHealth).OrderBy(h => h));

        // Two seconds after a kill, the dead bat is gone and a new one has brought the count back
        // to 3.
        bats[0].Kill();
        EngineHost.Step(60 * 2);
        Assert.True(bats[0] == null);
        Assert.Equal(3, spawner.CurrentEnemyCount);
        Assert.Equal(3, Object.FindObjectsOfType<EnemyStats>().Length);
    }

    [Fact]
    public void A_proximity_spawner_left_and_entered_again_within_its_trigger_cooldown_spawns_once_the_cooldown_ends()
    {
        ProximitySpawner spawner = null;
        GameObject joey = null;
        Host.Boot(() =>
        {
            Battle();
            new GameObject("Alith") { tag = "Player" };
            Host.Add<SpawnManager>("SpawnManager");
            var gate = new GameObject("Gate");
            // The gate's 4 × 4 trigger is centred on the origin, and Joey starts 10 units away,
            // outside it.
            gate.AddComponent<BoxCollider2D>().size = new Vector2(4f, 4f);
            spawner = gate.AddComponent<ProximitySpawner>();
            Set(spawner, "waves", new[] { Wave(EnemyPrefab("Bat", 10f), 4, 2f, 30) });
            joey = new GameObject("Joey");
            joey.transform.position = new Vector3(10f, 0f, 0f);
            joey.AddComponent<BoxCollider2D>();
            joey.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        });
        EngineHost.Step();
        // Enter, leave, enter, two frames each, so the whole sequence takes about a tenth of a
        // second.
        foreach (var x in new[] { 0f, 10f, 0f })
        {
            joey.transform.position = new Vector3(x, 0f, 0f);
            EngineHost.Step(2);
        }
        // The second enter came within 0.1 s of the first, so the trigger dropped it.
        EngineHost.Step(60);
        Assert.True(spawner.IsSpawning);
    }

    [Fact]
    public void A_single_wave_without_an_enemy_scaler_reports_the_wave_cleared_when_its_last_enemy_dies()
    {
        OneWaveSpawner spawner = null;
        var cleared = 0;
        Host.Boot(() =>
        {
            Battle();
            new GameObject("Alith") { tag = "Player" };
            Host.Add<SpawnManager>("SpawnManager").minimumPlayerDistance = 8f;
            spawner = Host.Add<OneWaveSpawner>("Spawner");
            Set(spawner, "waves", new[] { Wave(EnemyPrefab("Bat", 10f), 2, 1f, 30) });
        });
        // The listener is added after boot, and the wave starts only when SpawnWave is called.
        spawner.OnWaveCleared.AddListener(() => cleared++);
        spawner.SpawnWave();
        EngineHost.Step(60 * 2);
        var bats = Object.FindObjectsOfType<EnemyStats>();
        Assert.Equal(2, bats.Length);

        // Killing one of the two bats must not report the wave cleared; killing the second must
        // report it exactly once.
        bats[0].Kill();
        EngineHost.Step(60);
        Assert.Equal(0, cleared);
        bats[1].Kill();
        EngineHost.Step(60);
        Assert.Equal(1, cleared);
        Assert.True(spawner.IsWaveCleared());
    }

    [Fact]
    public void The_win_screen_shows_a_units_win_image_and_quote_and_follows_the_language()
    {
        WinLoseScreenController screen = null;
        Locale japanese = null;
        var image = EngineHost.CreateSprite("Alith wins", 2, 2);
        Host.Boot(() =>
        {
            Battle();
            LocalizationHost.AddLocale("en", "English");
            japanese = LocalizationHost.AddLocale("ja", "Japanese");
            LocalizationHost.SetEntry("en", "Characters_base", "alith_win", "We made it!");
            LocalizationHost.SetEntry("ja", "Characters_base", "alith_win", "やった！");
            var unit = Unit("Alith", 100f);
            // The unit's data gets the win image and the quote key "alith_win" in the
            // "Characters_base" table.
            Set(unit.characterData, "winImage", image);
            Set(unit.characterData, "winQuote", "alith_win");
            // The unit is placed under "Position1"; "Position2" and "Position3" exist with no unit
            // under them.
            unit.transform.SetParent(new GameObject("Position1").transform);
            new GameObject("Position2");
            new GameObject("Position3");
            var win = new GameObject("Win Screen");
            win.SetActive(false);
            screen = win.AddComponent<WinLoseScreenController>();
            screen.winImageDisplay = new GameObject("Win Image").AddComponent<Image>();
            screen.winQuoteDisplay = Text("Win Quote");
        });
        EngineHost.Step();
        // The win screen is switched on after a frame, so its image and quote get filled in as it
        // activates.
        screen.gameObject.SetActive(true);
        EngineHost.Step();
        Assert.Same(image, screen.winImageDisplay.sprite);
        Assert.Equal("We made it!", screen.winQuoteDisplay.text);

        // No frame is stepped, so the quote must change as soon as the locale does.
        LocalizationSettings.SelectedLocale = japanese;
        Assert.Equal("やった！", screen.winQuoteDisplay.text);
    }

    [Fact]
    public void Stat_displays_show_the_localized_label_with_the_value_and_follow_the_language()
    {
        CombatManager combat = null;
        Locale japanese = null;
        Host.Boot(() =>
        {
            combat = Battle();
            LocalizationHost.AddLocale("en", "English");
            japanese = LocalizationHost.AddLocale("ja", "Japanese");
            // The entries end in a space, and the value is appended after it as a percentage: 1.5
            // shows as "150%".
            LocalizationHost.SetEntry("en", "Stats", "might", "Might ");
            LocalizationHost.SetEntry("ja", "Stats", "might", "攻撃力 ");
            LocalizationHost.SetEntry("en", "Stats", "cooldown", "Cooldown ");
            LocalizationHost.SetEntry("ja", "Stats", "cooldown", "クールダウン ");
            combat.currentMightDisplay = Text("Might");
            combat.currentCooldownSpeedDisplay = Text("Cooldown");
            Host.Add<BaseStats>("BaseStats");
        });
        // The text should update as soon as the stats are set, with no frame stepped.
        BaseStats.instance.CurrentMight = 1.5f;
        BaseStats.instance.CurrentCooldownSpeed = 1.2f;
        Assert.Equal("Might 150%", combat.currentMightDisplay.text);
        Assert.Equal("Cooldown 120%", combat.currentCooldownSpeedDisplay.text);

        LocalizationSettings.SelectedLocale = japanese;
        Assert.Equal("攻撃力 150%", combat.currentMightDisplay.text);
        Assert.Equal("クールダウン 120%", combat.currentCooldownSpeedDisplay.text);
    }

    [Fact]
    public void A_custom_encounter_entered_by_the_player_ends_on_its_time_limit_after_a_dialogue_and_triggers_the_win()
    {
        CombatManager combat = null;
        CustomSpawner encounter = null;
        GameObject player = null;
        Host.Boot(() =>
        {
            combat = Battle();
            Host.Add<SpawnManager>("SpawnManager");
            Host.Add<WinCondition>("WinCondition");
            player = new GameObject("Alith") { tag = "Player" };
            // The player starts 6 units to the left of the 2 × 2 gate, and after half a second
            // moves onto it.
            player.transform.position = new Vector3(-6f, 0f, 0f);
            player.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            player.AddComponent<CircleCollider2D>().radius = 0.5f;
            var gate = new GameObject("Arena Gate");
            gate.AddComponent<BoxCollider2D>().size = new Vector2(2f, 2f);
            encounter = gate.AddComponent<CustomSpawner>();
            encounter.endBehavior = CustomSpawner.EndBehavior.TriggerWinCondition;
            Set(encounter, "waves", new[] { Wave(EnemyPrefab("Bat", 10f), 0, 0f, 100) });
            Set(encounter, "timeLimit", 3f);
        });
        EngineHost.Step(30);
        player.transform.position = Vector3.zero;
        EngineHost.Step(30);
        Assert.True(encounter.IsSpawning);
        Assert.True(CustomSpawner.IsAnyCustomSpawnerActive);

        // A dialogue suspends the encounter for a second.
        combat.ChangeState(CombatManager.GameState.Dialogue);
        EngineHost.Step(60);
        Assert.True(encounter.IsPaused);
        combat.ChangeState(CombatManager.GameState.Gameplay);
        // Four more seconds are well past the 3 s limit: the encounter triggers the win, destroys
        // itself and clears the flag for active custom spawners.
        EngineHost.Step(60 * 4);
        Assert.True(WinCondition.Instance.HasGameEnded);
        Assert.True(encounter == null);
        Assert.False(CustomSpawner.IsAnyCustomSpawnerActive);
    }

    [Fact]
    public void A_timer_based_spawner_spawns_as_the_countdown_passes_its_marks_and_again_after_its_kills()
    {
        Timer timer = null;
        Host.Boot(() =>
        {
            Battle();
            new GameObject("Alith") { tag = "Player" };
            Host.Add<SpawnManager>("SpawnManager");
            timer = Host.Add<Timer>("Timer");
            timer.timerText = Text("Timer Text");
            timer.events = new TimedEvent[0];
            // The countdown starts at 10, so it passes the 9 s initial-wait mark after 1 s. From
            // then on, spawns come every 2 s, two bats at a time, up to a cap of 2.
            timer.time = 10f;
            var spawner = Host.Add<TimerBasedSpawner>("Timer Spawner");
            Set(spawner, "timer", timer);
            Set(spawner, "initialWait", 9f);
            Set(spawner, "spawnInterval", 2f);
            Set(spawner, "timerSpawnerMaxEnemies", 2);
            Set(spawner, "entries", new[] { new TimerBasedSpawner.TimerSpawnEntry { enemyPrefab = EnemyPrefab("Bat", 10f), spawnNumber = 2 } });
        });
        EngineHost.Step();
        // The timer is started by hand after the first frame.
        timer.StartTimer();
        EngineHost.Step(60 * 2);
        var bats = Object.FindObjectsOfType<EnemyStats>();
        Assert.Equal(2, bats.Length);
        foreach (var bat in bats) bat.Kill();

        // Two seconds after both kills, the next interval brings two fresh bats. The originals are
        // destroyed.
        EngineHost.Step(60 * 2);
        Assert.Equal(2, Object.FindObjectsOfType<EnemyStats>().Length);
        Assert.True(bats[0] == null && bats[1] == null);
    }
}
