// Jobs 6 (battle round), 7 (player units) and 10 (spawning).
using System.Linq;
using System.Reflection;
using Rewired;
using UnityEngine;
using Xunit;

public class BattleTests
{
    static void Set(object target, string field, object value)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null) { f.SetValue(target, value); return; }
        }
        throw new System.MissingFieldException(target.GetType().Name, field);
    }

    // The battle scene's core: Rewired with its player, a main camera, the CombatManager with its
    // Suspend and screens.
    static CombatManager Battle()
    {
        Host.Add<InputManager>("Rewired Input Manager");
        InputHost.DefineRewiredPlayers("Player0");
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().orthographic = true;
        var go = new GameObject("CombatManager");
        go.AddComponent<Suspend>();
        var combat = go.AddComponent<CombatManager>();
        combat.pauseScreen = new GameObject("Pause Screen");
        combat.resultsScreen = new GameObject("Results Screen");
        return combat;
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
        BaseStats.instance.currentMoveSpeed = 3f;
        InputHost.SetRewiredAxis("MovementHorizontal", 1f);
        EngineHost.Step(60);
        // 3 units a second for the 59 frames after the axis applies.
        Assert.Equal(2.95f, formation.transform.position.x, 2);
        Assert.Equal(0f, formation.transform.position.y, 3);

        combat.ChangeState(CombatManager.GameState.Dialogue);
        EngineHost.Step(60);
        Assert.Equal(2.95f, formation.transform.position.x, 2);
    }

    [Fact]
    public void GameStart_opens_the_round_and_the_Timer_running_out_starts_overtime_spawning()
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
            Set(spawner, "waves", new[] { new BaseEnemySpawner.Wave { spawnableEnemies = new[] { new BaseEnemySpawner.SpawnableEnemy { enemyPrefab = enemy, spawnPercentage = 100 } }, spawnNumber = 0, waveTime = 100 } });
            overtime = Host.Add<OvertimeSpawner>("Overtime Spawner");
            Set(overtime, "enemyPrefab", enemy);
            Set(overtime, "spawnIntervalSeconds", 1f);
            Set(overtime, "optionalSpawnPoint", new GameObject("Gate").transform);
            Set(combat, "overtimeSpawner", overtime);
            Host.Add<WinCondition>("WinCondition");
            hud = new GameObject("HUD");
            banner = new GameObject("Start Banner");
            timer = Host.Add<Timer>("Timer");
            timer.timerText = new GameObject("Timer Text").AddComponent<TMPro.TextMeshProUGUI>();
            timer.time = 2f;
            timer.events = new[] { new TimedEvent { time = 1f, unityEvent = new UnityEngine.Events.UnityEvent() } };
            timer.events[0].unityEvent.AddListener(() => oneSecondLeft++);
            start = Host.Add<GameStart>("GameStart");
            start.enemySpawner = spawner.gameObject;
            start.enemySpawnerScript = spawner;
            start.hud = hud;
            start.gameStartText = banner;
            start.timer = timer.gameObject;
            start.startGameImmediately = true;
        });
        EngineHost.Step(120);
        Assert.False(hud.activeSelf || spawner.gameObject.activeSelf);
        Assert.Equal(1f, banner.GetComponent<CanvasGroup>().alpha);

        EngineHost.Step(90);
        Assert.Equal(0f, banner.GetComponent<CanvasGroup>().alpha);
        Assert.True(hud.activeSelf && spawner.IsSpawning && timer.IsTimerActive);
        Assert.False(overtime.IsSpawning);
        Assert.Equal(0, oneSecondLeft);

        EngineHost.Step(150);
        Assert.False(timer.IsTimerActive);
        Assert.Equal("00:00", timer.timerText.text);
        Assert.Equal(1, oneSecondLeft);
        Assert.True(overtime.IsSpawning);
        Assert.InRange(overtime.SpawnedEnemies.Count, 1, 2);
    }

    static TMPro.TextMeshProUGUI Text(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        return go.AddComponent<TMPro.TextMeshProUGUI>();
    }

    [Fact]
    public void A_win_clears_the_field_saves_the_stage_currency_and_progress_and_shows_the_results()
    {
        CombatManager combat = null;
        GameObject enemy = null, winScreen = null, rows = null;
        UnityEngine.UI.Button next = null;
        int winButton = 0;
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
            new GameObject("Dim Image").AddComponent<UnityEngine.UI.Image>().transform.SetParent(combat.dimCanvas.transform);
            combat.winScreen = winScreen = new GameObject("Win Screen");
            winScreen.SetActive(false);
            combat.progression = true;
            combat.progressionString = "Stage1Clear";
            combat.unlockCharacter = "C";

            var win = Host.Add<WinCondition>("WinCondition");
            var onWinButton = new UnityEngine.Events.UnityEvent();
            onWinButton.AddListener(() => winButton++);
            Set(win, "onWinButtonPressed", onWinButton);
            enemy = new GameObject("Slime") { tag = "GroundEnemy" };

            Host.Add<ScoreManager>("Score");
            var row = EngineHost.MarkPrefab(new GameObject("Row"));
            Text("TotalDamageText", row.transform);
            rows = new GameObject("Rows");
            var screen = combat.resultsScreen.AddComponent<GameOverScreen>();
            screen.damageRecordPrefab = row;
            screen.damageRecordParent = rows.transform;
            next = Host.Add<UnityEngine.UI.Button>("Next");
            Set(screen, "nextSceneButton", next);
        });
        EngineHost.Step();
        PlayerDataHolder.Instance.InitializeNewGame();
        ScoreManager.instance.CreateNewRecord("Sword", 0f, null, null, 1f);
        ScoreManager.instance.RecordDamage("Sword", 40f, null, null);
        LevelingStat.Instance.IncreaseExperience(7);
        combat.EnemyKilled();
        EngineHost.Step(60);

        WinCondition.Instance.TriggerWin();
        EngineHost.Step(2);
        Assert.True(enemy == null);
        EngineHost.Step(60 * 4 + 10);
        Assert.True(winScreen.activeSelf);
        Assert.False(combat.resultsScreen.activeSelf);
        Assert.Equal(CombatManager.GameResult.Win, combat.currentGameResult);
        Assert.Equal(7, PlayerDataHolder.Instance.GetCurrency());
        Assert.Contains("Stage1Clear", PlayerDataHolder.Instance.PlayerData.Progress);
        Assert.Contains("C", PlayerDataHolder.Instance.PlayerData.Character);
        Assert.Equal("1", combat.gameOverEnemySlained.text);
        Assert.Equal("00:00:03", combat.gameOverTimeText.text);

        EngineHost.Step(60 * 4);
        Assert.True(combat.resultsScreen.activeSelf);
        Assert.Equal("40", rows.transform.GetChild(0).Find("TotalDamageText").GetComponent<TMPro.TextMeshProUGUI>().text);
        UnityEngine.EventSystems.ExecuteEvents.Execute(next.gameObject, new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current), UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
        Assert.Equal(1, winButton);
    }

    [Fact]
    public void Escape_pauses_and_resumes_and_a_level_up_holds_the_round_until_a_choice_is_made()
    {
        CombatManager combat = null;
        Host.Boot(() =>
        {
            combat = Battle();
            combat.rogueChoice = new GameObject("Rogue Choice");
            combat.formation = Host.Add<LevelingStat>("Formation Level");
        });
        EngineHost.Step(60);
        InputHost.SetKey(KeyCode.Escape, true);
        EngineHost.Step(2);
        InputHost.SetKey(KeyCode.Escape, false);
        EngineHost.Step(60);
        Assert.Equal(CombatManager.GameState.PauseScreen, combat.currentState);
        Assert.True(combat.pauseScreen.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        float paused = combat.GetCurrentGameTime();
        EngineHost.Step(30);
        Assert.Equal(paused, combat.GetCurrentGameTime());

        InputHost.SetRewiredButton("Pause", true);
        EngineHost.Step(2);
        InputHost.SetRewiredButton("Pause", false);
        Assert.Equal(CombatManager.GameState.Gameplay, combat.currentState);
        Assert.False(combat.pauseScreen.activeSelf);

        // The level-up sequence's last step; the choice UI returns to gameplay.
        combat.rogueChoice.SetActive(false);
        combat.RogueChoiceAvailable();
        EngineHost.Step(30);
        Assert.True(combat.rogueChoice.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        paused = combat.GetCurrentGameTime();
        combat.ChangeState(CombatManager.GameState.Gameplay);
        EngineHost.Step(30);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(combat.GetCurrentGameTime() > paused);
    }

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
        BaseStats.instance.CurrentDamageMitigation = 0.5f;
        alith.TakeDamage(30f);
        alith.TakeDamage(30f);
        Assert.Equal(100f, alith.CurrentHealth);
        EngineHost.Step();
        Assert.Equal(85f, alith.CurrentHealth);
        Assert.Equal(CharacterPortraitStateTracker.PortraitState.Hurt, CharacterPortraitStateTracker.GetState("Alith"));

        EngineHost.Step(60);
        alith.TakeDamage(10f);
        joey.TakeDamage(50f);
        EngineHost.Step();
        Assert.Equal(85f, alith.CurrentHealth);
        Assert.True(joey.IsKilled());
        Assert.False(joey.GetComponent<Collider2D>().enabled);
        Assert.Equal(CharacterPortraitStateTracker.PortraitState.Downed, CharacterPortraitStateTracker.GetState("Joey"));

        EngineHost.Step(60 * 10 + 10);
        Assert.False(joey.IsKilled());
        Assert.Equal(6f, joey.CurrentHealth, 3);
        Assert.True(joey.GetComponent<Collider2D>().enabled);
        Assert.Equal(CharacterPortraitStateTracker.PortraitState.Normal, CharacterPortraitStateTracker.GetState("Joey"));
    }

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
            range.radius = 3f;
            collector.AddComponent<PlayerCollector>().pullSpeed = 20f;
            gem = Item<ExperienceGem>("Gem", new Vector3(2.5f, 0f, 0f), true);
            gem.experienceGranted = 3;
            potion = Item<HealthPotion>("Potion", new Vector3(-2.5f, 0f, 0f), true);
            potion.healthToRestore = 30;
            orb = Item<ExpOrb>("Orb", new Vector3(0f, 6f, 0f), false);
            orb.expValue = 4;
            Set(orb, "collectSounds", new AudioClip[0]);
        });
        EngineHost.Step(2);
        unit.CurrentHealth = 50f;
        EngineHost.Step(120);
        Assert.True(gem == null && orb == null && potion == null);
        Assert.Equal(7f, LevelingStat.Instance.LevelProgress * 10f, 3);
        Assert.Equal(80f, unit.CurrentHealth);
    }

    static GameObject EnemyPrefab(string name, float health)
    {
        var data = ScriptableObject.CreateInstance<EnemyScriptableObject>();
        Set(data, "maxHealth", health);
        Set(data, "enemyName", name);
        var enemy = EngineHost.MarkPrefab(new GameObject(name) { tag = "AirEnemy" });
        enemy.AddComponent<EnemyStats>().enemyData = data;
        return enemy;
    }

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
            Set(spawner, "waves", new[] { Wave(EnemyPrefab("Bat", 10f), 4, 2f, 30) });
            Set(spawner, "maxEnemiesAllowed", 3);
        });
        EngineHost.Step(60 * 4);
        var bats = Object.FindObjectsOfType<EnemyStats>();
        Assert.Equal(3, bats.Length);
        Assert.Equal(3, spawner.CurrentEnemyCount);
        Assert.Equal(3, SpawnManager.Instance.TotalEnemiesAlive);
        var view = new Rect(-5f * 16f / 9f, -5f, 10f * 16f / 9f, 10f);
        Assert.All(bats, b => Assert.False(view.Contains(b.transform.position)));
        // One more health in ten for each 0.75 s scaling level: the third came at level 1.
        Assert.Equal(new[] { 10f, 10f, 11f }, bats.Select(b => b.maxHealth).OrderBy(h => h));

        bats[0].Kill();
        EngineHost.Step(60 * 2);
        Assert.True(bats[0] == null);
        Assert.Equal(3, spawner.CurrentEnemyCount);
        Assert.Equal(3, Object.FindObjectsOfType<EnemyStats>().Length);
    }

    [Fact]
    public void The_win_screen_shows_a_units_win_image_and_quote_and_follows_the_language()
    {
        WinLoseScreenController screen = null;
        UnityEngine.Localization.Locale japanese = null;
        var image = EngineHost.CreateSprite("Alith wins", 2, 2);
        Host.Boot(() =>
        {
            Battle();
            UnityEngine.Localization.LocalizationHost.AddLocale("en", "English");
            japanese = UnityEngine.Localization.LocalizationHost.AddLocale("ja", "Japanese");
            UnityEngine.Localization.LocalizationHost.SetEntry("en", "Characters_base", "alith_win", "We made it!");
            UnityEngine.Localization.LocalizationHost.SetEntry("ja", "Characters_base", "alith_win", "やった！");
            var unit = Unit("Alith", 100f);
            Set(unit.characterData, "winImage", image);
            Set(unit.characterData, "winQuote", "alith_win");
            unit.transform.SetParent(new GameObject("Position1").transform);
            new GameObject("Position2");
            new GameObject("Position3");
            var win = new GameObject("Win Screen");
            win.SetActive(false);
            screen = win.AddComponent<WinLoseScreenController>();
            screen.winImageDisplay = new GameObject("Win Image").AddComponent<UnityEngine.UI.Image>();
            screen.winQuoteDisplay = Text("Win Quote");
        });
        EngineHost.Step();
        screen.gameObject.SetActive(true);
        EngineHost.Step();
        Assert.Same(image, screen.winImageDisplay.sprite);
        Assert.Equal("We made it!", screen.winQuoteDisplay.text);

        UnityEngine.Localization.Settings.LocalizationSettings.SelectedLocale = japanese;
        Assert.Equal("やった！", screen.winQuoteDisplay.text);
    }

    [Fact]
    public void A_stat_display_shows_the_localized_label_with_the_value_and_follows_the_language()
    {
        CombatManager combat = null;
        UnityEngine.Localization.Locale japanese = null;
        Host.Boot(() =>
        {
            combat = Battle();
            UnityEngine.Localization.LocalizationHost.AddLocale("en", "English");
            japanese = UnityEngine.Localization.LocalizationHost.AddLocale("ja", "Japanese");
            UnityEngine.Localization.LocalizationHost.SetEntry("en", "Stats", "might", "Might ");
            UnityEngine.Localization.LocalizationHost.SetEntry("ja", "Stats", "might", "攻撃力 ");
            combat.currentMightDisplay = Text("Might");
            Host.Add<BaseStats>("BaseStats");
        });
        BaseStats.instance.CurrentMight = 1.5f;
        Assert.Equal("Might 150%", combat.currentMightDisplay.text);

        UnityEngine.Localization.Settings.LocalizationSettings.SelectedLocale = japanese;
        Assert.Equal("攻撃力 150%", combat.currentMightDisplay.text);
    }
}
