// Bosses; checkpoints, restore points, navigation and hints; the map and environment.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using TMPro;
using Naninovel;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Xunit;
using static Host;

/// <summary>
/// Each test builds its scene inside a Host.Boot callback, then advances time with EngineHost.Step
/// and checks positions, states and UI. The step counts read as 60 steps a second, which is how the
/// timings in the comments convert: 2.5 s becomes 150 steps.
/// </summary>
public class BossAndWorldTests
{
    /// <summary>
    /// Creates the component first and only then writes each named field through Set. The values
    /// are therefore in place before the component's first frame runs, but not during anything
    /// AddComponent itself triggers.
    /// </summary>
    static T Add<T>(GameObject go, params (string field, object value)[] fields) where T : Component
    {
        var c = go.AddComponent<T>();
        foreach (var (field, value) in fields) Set(c, field, value);
        return c;
    }

    /// <summary>
    /// Every object sits at z = 0, so all bodies and triggers in these tests share one 2D plane.
    /// The tag defaults to Untagged, so only the player, the formation and the enemies carry a
    /// meaningful tag.
    /// </summary>
    static GameObject Thing(string name, float x, float y, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0f);
        return go;
    }

    // A body that walks along x at the given speed, as the player or the formation does.
    static GameObject Walker(string name, float x, float speed, string tag)
    {
        // Kinematic, so gravity and collisions never change the velocity set here and the path is
        // a straight line: a walker from x = -6 at 5 units a second reaches x = -2.5 after 0.7 s.
        // The 0.5 radius means it touches a trigger half a unit before its centre reaches the
        // trigger's edge.
        var go = Thing(name, x, 0f, tag);
        go.AddComponent<CircleCollider2D>().radius = 0.5f;
        var body = go.AddComponent<Rigidbody2D>();
        body.bodyType = RigidbodyType2D.Kinematic;
        body.velocity = new Vector2(speed, 0f);
        return go;
    }

    // A boss as the inspector builds one: its stats read an enemy asset of the given health.
    static EnemyStats Boss(GameObject go, float health, string name = "Boss")
    {
        // Each call makes a fresh asset instance, so no two bosses share enemy data. The name
        // given here matches the entry key looked up in the boss HUD test's NamedEnemies table.
        var data = ScriptableObject.CreateInstance<EnemyScriptableObject>();
        Set(data, "maxHealth", health);
        Set(data, "enemyName", name);
        var stats = go.AddComponent<EnemyStats>();
        stats.enemyData = data;
        stats.disableScaling = true;
        stats.enableDespawn = false;
        return stats;
    }

    /// <summary>
    /// Phase "Two" begins at 50 health. Setting health to 40 after the first pattern must move the
    /// machine to phase index 1, run the monitor's action for that index once, and hold the boss in
    /// Suspend until the monitor releases it.
    /// </summary>
    [Fact]
    public void AdvancedBossStateMachine_runs_its_pattern_and_BossPhaseMonitor_suspends_it_at_a_phase_change()
    {
        GameObject boss = null;
        AdvancedBossStateMachine machine = null;
        BossPhaseMonitor monitor = null;
        // Counts calls of the listener for phase index 1. The later check expects exactly one call
        // even though 40 frames pass in the new phase.
        var actions = 0;
        Host.Boot(() =>
        {
            Thing("Player", 10f, 0f, "Player");
            boss = Thing("Boss", 0f, 0f);
            Boss(boss, 100f);
            machine = Add<AdvancedBossStateMachine>(boss, ("phases", new[]
            {
                new AdvancedBossState { phaseName = "One", hpThreshold = 100f, phaseCooldown = 1f, availablePatterns = new[] { "Walk" } },
                new AdvancedBossState { phaseName = "Two", hpThreshold = 50f, phaseCooldown = 1f, availablePatterns = new[] { "Walk" } },
            }));
            // The pattern is found by its patternName, which must match the "Walk" entry in each
            // phase's availablePatterns.
            Add<ABPSimpleMovement>(boss, ("patternName", "Walk"), ("patternDuration", 1f), ("moveSpeed", 2f),
                ("movementDirection", MovementDirection.TowardsPlayer), ("chooseCriteria", new PatternChooseCriteria()));
            var action = new PhaseAction { phaseIndex = 1, onActionExecuted = new UnityEngine.Events.UnityEvent() };
            action.onActionExecuted.AddListener(() => actions++);
            monitor = Add<BossPhaseMonitor>(Thing("Monitor", 0f, 0f), ("phaseActions", new[] { action }));
        });
        // Ready 1 s, choosing 0.5 s, then one second of walking at 2 units a second towards the player.
        EngineHost.Step(60 * 5 / 2 + 10);
        // Walking ends at 2.5 s and the 1 s cooldown runs until 3.5 s, so 160 steps (about 2.67 s)
        // lands inside it.
        Assert.Equal(BossState.Cooldown, machine.CurrentState);
        // The player is at (10, 0), straight along +x. One second at 2 units a second leaves the
        // boss near x = 2, with y still 0.
        Assert.InRange(boss.transform.position.x, 1.9f, 2.1f);
        Assert.Equal(0f, boss.transform.position.y, 3);

        // 40 is below phase "Two"'s threshold of 50 while still above zero.
        boss.GetComponent<EnemyStats>().currentHealth = 40f;
        EngineHost.Step(40);
        Assert.Equal(1, machine.CurrentPhaseIndex);
        Assert.Equal(BossState.Suspend, machine.CurrentState);
        Assert.Equal(1, actions);
        monitor.CompletePhaseTransition();
        // Completing the transition returns the machine to Ready at once, with no further steps.
        Assert.Equal(BossState.Ready, machine.CurrentState);
    }

    // A boss whose only pattern walks towards a player at x = 10 for one second at 2 units a
    // second; it starts walking after 1 s of Ready and 0.5 s of choosing. A second phase starts at
    // half health.
    static AdvancedBossStateMachine WalkingBoss(out GameObject boss, bool withMonitor = false)
    {
        // A lambda cannot use an out parameter, so the boss is captured in this local and copied
        // out after Boot.
        GameObject made = null;
        AdvancedBossStateMachine machine = null;
        Host.Boot(() =>
        {
            Thing("Player", 10f, 0f, "Player");
            made = Thing("Boss", 0f, 0f);
            Boss(made, 100f);
            machine = Add<AdvancedBossStateMachine>(made, ("phases", new[]
            {
                new AdvancedBossState { phaseName = "One", hpThreshold = 100f, phaseCooldown = 1f, availablePatterns = new[] { "Walk" } },
                new AdvancedBossState { phaseName = "Two", hpThreshold = 50f, phaseCooldown = 1f, availablePatterns = new[] { "Walk" } },
            }));
            Add<ABPSimpleMovement>(made, ("patternName", "Walk"), ("patternDuration", 1f), ("moveSpeed", 2f),
                ("movementDirection", MovementDirection.TowardsPlayer), ("chooseCriteria", new PatternChooseCriteria()));
            // A monitor with no phase actions, used by the test that completes its transition
            // early.
            if (withMonitor) Add<BossPhaseMonitor>(Thing("Monitor", 0f, 0f));
        });
        boss = made;
        return machine;
    }

    /// <summary>
    /// Suspend must stop the running pattern's movement, not only change the reported state.
    /// </summary>
    [Fact]
    public void A_pattern_stopped_by_suspending_the_boss_stops_moving_it()
    {
        // 120 steps is 2 s: 1 s of Ready and 0.5 s of choosing put the boss half-way through its 1
        // s walk.
        var machine = WalkingBoss(out var boss);
        EngineHost.Step(60 * 2);
        Assert.Equal(BossState.ExecutePattern, machine.CurrentState);
        machine.Suspend();
        // Taken after Suspend. If the pattern kept moving, 30 more steps at 2 units a second would
        // add about 1 unit, far beyond the 3 decimal places allowed.
        var x = boss.transform.position.x;
        EngineHost.Step(30);
        Assert.Equal(x, boss.transform.position.x, 3);
    }

    [Fact]
    public void StopForcedPattern_during_a_chosen_pattern_lets_the_boss_attack_again()
    {
        var machine = WalkingBoss(out var boss);
        EngineHost.Step(60 * 2);
        Assert.Equal(BossState.ExecutePattern, machine.CurrentState);
        // The pattern running here was chosen by the machine, not forced, yet stopping it must
        // still hand the boss to Cooldown at once.
        machine.StopForcedPattern();
        var x = boss.transform.position.x;
        Assert.Equal(BossState.Cooldown, machine.CurrentState);
        // 1 s of cooldown, 1 s of Ready and 0.5 s of choosing, then half a second of walking.
        EngineHost.Step(60 * 3);
        Assert.Equal(BossState.ExecutePattern, machine.CurrentState);
        // At 3 s after the stop the boss is 0.5 s into its next walk, so about 1 unit further
        // along; the range allows 0.2 either way.
        Assert.InRange(boss.transform.position.x, x + 0.8f, x + 1.2f);
    }

    [Fact]
    public void BossPhaseMonitor_completed_before_its_delay_ends_leaves_the_boss_running()
    {
        var machine = WalkingBoss(out var boss, withMonitor: true);
        var monitor = Object.FindObjectOfType<BossPhaseMonitor>();
        // Two steps let the machine start before health drops. Five more are enough for it to
        // register phase index 1 while the monitor's transition is still in progress.
        EngineHost.Step(2);
        boss.GetComponent<EnemyStats>().currentHealth = 40f;
        EngineHost.Step(5);
        Assert.Equal(1, machine.CurrentPhaseIndex);
        Assert.True(monitor.IsTransitionInProgress);
        // The monitor is completed early, and the 60 steps that follow are where a suspend left
        // over from its delay would show.
        monitor.CompletePhaseTransition();
        EngineHost.Step(60);
        Assert.NotEqual(BossState.Suspend, machine.CurrentState);
    }

    /// <summary>
    /// The activator is turned off while the phase changes, so it misses the change, yet switching
    /// it back on must show phase two's objects. The last part disables the boss first, after which
    /// enabling the activator leaves both sets hidden.
    /// </summary>
    [Fact]
    public void BossPhaseObjectsActivator_switched_back_on_shows_the_phase_reached_while_it_was_off()
    {
        var machine = WalkingBoss(out var boss);
        var one = Thing("PhaseOne", 0f, 0f);
        var two = Thing("PhaseTwo", 0f, 0f);
        var activator = Add<BossPhaseObjectsActivator>(Thing("Activator", 0f, 0f), ("bossStateMachine", machine), ("phaseObjects", new[]
        {
            new BossPhaseObjectsActivator.PhaseObjectsEntry { phaseIndex = 0, objects = new[] { one } },
            new BossPhaseObjectsActivator.PhaseObjectsEntry { phaseIndex = 1, objects = new[] { two } },
        }));
        // Two steps let the activator start and show only phase 0's object.
        EngineHost.Step(2);
        Assert.True(one.activeSelf && !two.activeSelf);
        activator.enabled = false;
        boss.GetComponent<EnemyStats>().currentHealth = 40f;
        EngineHost.Step(2);
        Assert.Equal(1, machine.CurrentPhaseIndex);
        activator.enabled = true;
        EngineHost.Step(2);
        Assert.True(!one.activeSelf && two.activeSelf);
        activator.enabled = false;
        // The boss object is inactive when the activator comes back on, and the check expects
        // neither phase's objects to remain.
        boss.SetActive(false);
        activator.enabled = true;
        EngineHost.Step(2);
        Assert.False(one.activeSelf || two.activeSelf);
    }

    /// <summary>
    /// With disableWhenPhaseEnds off for phase 0, its object stays on when phase 1 begins. A manual
    /// RefreshFromBoss must keep that rule rather than reduce the shown set to the current phase's
    /// objects.
    /// </summary>
    [Fact]
    public void BossPhaseObjectsActivator_refreshed_mid_fight_keeps_an_earlier_phase_object_set_to_stay()
    {
        var machine = WalkingBoss(out var boss);
        var one = Thing("PhaseOne", 0f, 0f);
        var two = Thing("PhaseTwo", 0f, 0f);
        var activator = Add<BossPhaseObjectsActivator>(Thing("Activator", 0f, 0f), ("bossStateMachine", machine), ("phaseObjects", new[]
        {
            new BossPhaseObjectsActivator.PhaseObjectsEntry { phaseIndex = 0, objects = new[] { one }, disableWhenPhaseEnds = false },
            new BossPhaseObjectsActivator.PhaseObjectsEntry { phaseIndex = 1, objects = new[] { two } },
        }));
        EngineHost.Step(2);
        boss.GetComponent<EnemyStats>().currentHealth = 40f;
        EngineHost.Step(2);
        Assert.True(one.activeSelf && two.activeSelf);
        activator.RefreshFromBoss();
        Assert.True(one.activeSelf && two.activeSelf);
    }

    /// <summary>
    /// Both patterns use the custom state criteria, but only Flee requires the custom state, so
    /// leaving Custom for ChoosePattern must pick Flee. Its AwayFromPlayer direction sends the boss
    /// towards negative x, which tells the two patterns apart.
    /// </summary>
    [Fact]
    public void A_boss_sent_from_its_custom_state_to_choose_picks_the_pattern_that_needs_the_custom_state()
    {
        GameObject boss = null;
        AdvancedBossStateMachine machine = null;
        Host.Boot(() =>
        {
            Thing("Player", 10f, 0f, "Player");
            boss = Thing("Boss", 0f, 0f);
            Boss(boss, 100f);
            machine = Add<AdvancedBossStateMachine>(boss, ("phases", new[]
            {
                new AdvancedBossState { phaseName = "One", hpThreshold = 100f, phaseCooldown = 1f, availablePatterns = new[] { "Walk", "Flee" } },
            }));
            Add<ABPSimpleMovement>(boss, ("patternName", "Walk"), ("patternDuration", 1f), ("moveSpeed", 2f),
                ("movementDirection", MovementDirection.TowardsPlayer), ("chooseCriteria", new PatternChooseCriteria { useCustomStateCriteria = true }));
            Add<ABPSimpleMovement>(boss, ("patternName", "Flee"), ("patternDuration", 1f), ("moveSpeed", 2f),
                ("movementDirection", MovementDirection.AwayFromPlayer), ("chooseCriteria", new PatternChooseCriteria { useCustomStateCriteria = true, requireCustomState = true }));
        });
        // One step lets the components start before the state is changed by hand.
        EngineHost.Step();
        machine.ChangeState(BossState.Custom);
        machine.ChangeState(BossState.ChoosePattern);
        // Half a second of choosing, then half a second running away from the player.
        EngineHost.Step(60);
        // 60 steps give 0.5 s of choosing, then 0.5 s away from the player at x = 10 at 2 units a
        // second, so x ≈ -1.
        Assert.InRange(boss.transform.position.x, -1.2f, -0.8f);
    }

    [Fact]
    public void Locomotion_on_a_walking_boss_gives_its_animator_the_speed_in_units_a_second()
    {
        var machine = WalkingBoss(out var boss);
        // The animator and Locomotion are added after Boot, with the boss already in the scene.
        // The controller declares only the MoveSpeed float.
        var animator = boss.AddComponent<Animator>();
        animator.runtimeAnimatorController = EngineHost.AnimatorController("Boss",
            new[] { new AnimatorControllerParameter { name = "MoveSpeed", type = AnimatorControllerParameterType.Float } });
        boss.AddComponent<Locomotion>();
        EngineHost.Step(60 * 2);
        Assert.Equal(BossState.ExecutePattern, machine.CurrentState);
        // At 2 s the boss is walking at its moveSpeed of 2, and the value is checked to one
        // decimal place.
        Assert.Equal(2f, animator.GetFloat("MoveSpeed"), 1);
    }

    [Fact]
    public void BossFightSetup_called_twice_still_gives_the_player_back_its_colliders_at_the_fight()
    {
        BossFightSetup setup = null;
        BoxCollider2D body = null, hitbox = null;
        Host.Boot(() =>
        {
            var player = Thing("Player", 0f, 0f, "Player");
            body = player.AddComponent<BoxCollider2D>();
            // Child comes from Host through the static import. The hitbox is a second collider, on
            // a child of the player.
            hitbox = Child<BoxCollider2D>(body, "Hitbox");
            setup = Host.Add<BossFightSetup>("BossFightSetup");
            Set(setup, "teleportPosition", Thing("Arena", 5f, 0f).transform);
        });
        EngineHost.Step(2);
        setup.SetupBossFight();
        // The second call runs with both colliders already off. The checks that follow want them
        // off until StartFight and on after it.
        setup.SetupBossFight();
        Assert.False(body.enabled || hitbox.enabled);
        setup.StartFight();
        Assert.True(body.enabled && hitbox.enabled);
    }

    [Fact]
    public void AreaBombardier_set_to_attack_on_start_throws_its_first_bombs_at_once()
    {
        Host.Boot(() =>
        {
            var warning = EngineHost.MarkPrefab(new GameObject("Warning"));
            var bombardier = Add<AreaBombardier>(Thing("Bombardier", 0f, 0f));
            bombardier.warningPrefab = warning;
            // Three warnings with no spacing between them; the count checked below matches
            // projectilesPerAttack.
            bombardier.projectilesPerAttack = 3;
            bombardier.projectileSpacing = 0f;
        });
        EngineHost.Step(5);
        // Instantiated copies are named after the prefab with "(Clone)" appended, so StartsWith
        // counts them.
        Assert.Equal(3, Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith("Warning")));
    }

    [Fact]
    public void BossController_runs_its_initial_pattern_then_the_next_after_the_cooldown()
    {
        GameObject boss = null;
        Host.Boot(() =>
        {
            // The boss walks towards this object along +x, as the rising x values checked below
            // show.
            Thing("Formation", 10f, 0f);
            boss = Thing("Boss", 0f, 0f);
            Boss(boss, 100f);
            var move = Add<BossSimpleMove>(boss, ("moveDuration", 1f), ("moveSpeed", 2f));
            // The initial and default names both point at the one "Move" entry, whose only next
            // pattern is itself, so the boss keeps alternating between walking and cooldown.
            Add<BossController>(boss, ("initialPatternName", "Move"), ("defaultPatternName", "Move"), ("patternSequence", new[]
            {
                new PatternConfig { patternName = "Move", pattern = move, cooldown = 1f,
                    possibleNextPatterns = new[] { new PatternTransition { targetPatternName = "Move" } } },
            }));
        });
        // One second walking at 2 units a second, one second of cooldown, then walking again.
        EngineHost.Step(60 + 5);
        // 65 steps give about 1 s of walking at 2 units a second, so x ≈ 2.
        Assert.InRange(boss.transform.position.x, 1.9f, 2.05f);
        EngineHost.Step(50);
        // At 115 steps, about 1.9 s, the 1 s cooldown is still running, so the boss has not moved.
        Assert.InRange(boss.transform.position.x, 1.9f, 2.05f);
        EngineHost.Step(30);
        // At 145 steps, about 2.4 s, the second walk has run for some 0.3 to 0.45 s, putting x
        // between 2.6 and 2.9.
        Assert.InRange(boss.transform.position.x, 2.6f, 2.9f);
    }

    [Fact]
    public void BossTrigger_shows_the_boss_on_BossHUD_and_BossDeathController_wins_the_stage_after_the_death()
    {
        GameObject bossHud = null, timer = null;
        EnemyStats stats = null;
        BossHUD hud = null;
        Host.Boot(() =>
        {
            // The two locales hold different NamedEnemies entries for Golem, so the later locale
            // switch has a visible effect on the name.
            LocalizationHost.AddLocale("en", "English");
            LocalizationHost.AddLocale("ja", "Japanese");
            LocalizationHost.SetEntry("en", "NamedEnemies", "Golem", "Golem");
            LocalizationHost.SetEntry("ja", "NamedEnemies", "Golem", "Goremu");
            bossHud = new GameObject("BossHUD");
            // The HUD starts inactive. The first checks show that the trigger turned it on and
            // turned the timer off.
            bossHud.SetActive(false);
            hud = Add<BossHUD>(bossHud);
            hud.bossNameText = Thing("Name", 0f, 0f).AddComponent<TextMeshProUGUI>();
            hud.bossHealthBar = Thing("Bar", 0f, 0f).AddComponent<Image>();
            timer = Thing("Timer", 0f, 0f);
            var t = Add<Timer>(timer);
            t.timerText = timer.AddComponent<TextMeshProUGUI>();
            var manager = Host.Add<HUDManager>("HUD");
            manager.bossHUD = bossHud;
            manager.timer = t;
            Host.Add<WinCondition>("WinCondition");

            var boss = Thing("Golem", 0f, 0f);
            stats = Boss(boss, 100f, "Golem");
            boss.AddComponent<BoxCollider2D>();
            // Marked as the stage's win condition; the final checks watch WinCondition after the
            // kill.
            boss.AddComponent<BossTrigger>().winCondition = true;
            boss.AddComponent<BossDeathController>();
        });
        EngineHost.Step(10);
        Assert.True(bossHud.activeSelf);
        Assert.False(timer.activeSelf);
        Assert.Equal("Golem", hud.bossNameText.text);
        // Locales[1] is "ja", the second locale added, and the name text follows the switch
        // without any stepping.
        LocalizationSettings.SelectedLocale = LocalizationSettings.AvailableLocales.Locales[1];
        Assert.Equal("Goremu", hud.bossNameText.text);

        stats.currentHealth = 25f;
        EngineHost.Step(120);
        // 25 of 100 health. The 120 steps give the bar time before it is checked to two decimals.
        Assert.Equal(0.25f, hud.bossHealthBar.fillAmount, 2);

        stats.Kill();
        EngineHost.Step(60);
        // One second after the kill the stage has not ended, and by three seconds it has, so the
        // win lands between the two.
        Assert.False(WinCondition.Instance.HasGameEnded);
        EngineHost.Step(120);
        Assert.True(WinCondition.Instance.HasGameEnded);
    }

    [Fact]
    public void A_boss_disabled_and_enabled_again_during_the_fight_rejoins_the_BossHUD_health_bar()
    {
        GameObject boss = null;
        EnemyStats stats = null;
        BossHUD hud = null;
        Host.Boot(() =>
        {
            var bossHud = new GameObject("BossHUD");
            bossHud.SetActive(false);
            hud = Add<BossHUD>(bossHud);
            hud.bossNameText = Thing("Name", 0f, 0f).AddComponent<TextMeshProUGUI>();
            hud.bossHealthBar = Thing("Bar", 0f, 0f).AddComponent<Image>();
            var timer = Thing("Timer", 0f, 0f);
            var t = Add<Timer>(timer);
            t.timerText = timer.AddComponent<TextMeshProUGUI>();
            var manager = Host.Add<HUDManager>("HUD");
            manager.bossHUD = bossHud;
            manager.timer = t;

            boss = Thing("Golem", 0f, 0f);
            stats = Boss(boss, 100f, "Golem");
            // No winCondition and no death controller here; only the HUD's link to the boss is
            // under test.
            boss.AddComponent<BossTrigger>();
        });
        EngineHost.Step(10);
        // The boss is off for two steps after the HUD has taken it up, and it comes back before
        // its health changes.
        boss.SetActive(false);
        EngineHost.Step(2);
        boss.SetActive(true);
        EngineHost.Step(10);

        stats.currentHealth = 25f;
        EngineHost.Step(120);
        Assert.Equal(0.25f, hud.bossHealthBar.fillAmount, 2);
    }

    // A main camera of the given half height over the origin, as the boss room frames it.
    static Camera MainCamera(float size)
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.orthographic = true;
        // A size of 3 shows 6 units of height; the width follows the camera's aspect.
        camera.orthographicSize = size;
        return camera;
    }

    [Fact]
    public void DashBurst_with_no_clear_side_ends_at_once_and_BossController_moves_on_to_its_next_pattern()
    {
        GameObject boss = null;
        Host.Boot(() =>
        {
            // Three dashes of 3 units either way would leave this small view.
            MainCamera(3f);
            Thing("Formation", 10f, 0f);
            boss = Thing("Boss", 0f, 0f);
            Boss(boss, 100f);
            // DashBurst and BossSimpleMove share the boss, and the controller picks between them
            // by the names in patternSequence.
            var dash = Add<DashBurst>(boss);
            var move = Add<BossSimpleMove>(boss, ("moveDuration", 1f), ("moveSpeed", 2f));
            Add<BossController>(boss, ("initialPatternName", "Dash"), ("defaultPatternName", "Move"), ("patternSequence", new[]
            {
                new PatternConfig { patternName = "Dash", pattern = dash, cooldown = 1f,
                    possibleNextPatterns = new[] { new PatternTransition { targetPatternName = "Move" } } },
                new PatternConfig { patternName = "Move", pattern = move, cooldown = 1f },
            }));
        });
        // The dash is skipped, one second of cooldown, then half a second walking at 2 units a
        // second towards the formation.
        EngineHost.Step(60 + 35);
        // About 0.58 s remain after the 1 s cooldown. The 0.8 to 1.2 range allows a few frames
        // either side of 0.5 s of walking at 2 units a second.
        Assert.InRange(boss.transform.position.x, 0.8f, 1.2f);
    }

    /// <summary>
    /// The checkpoint's name is also its object's name, so checks can use either.
    /// </summary>
    static Checkpoint Point(string name, float x, float y)
    {
        var cp = Thing(name, x, y).AddComponent<Checkpoint>();
        cp.checkpointName = name;
        return cp;
    }

    [Fact]
    public void FixedBossRoom_starts_when_the_player_walks_in_and_when_its_boss_is_gone_runs_its_event_sequence_and_finishes()
    {
        GameObject boss = null, minion = null, gate = null;
        Checkpoint point = null;
        FixedBossRoom room = null;
        Host.Boot(() =>
        {
            // The exit checkpoint starts visible, must hide while the fight runs, and must show
            // again once the boss is gone.
            point = Point("Exit", 30f, 0f);
            Host.Add<CheckpointManager>("Checkpoints").checkpoints.Add(point);
            // The boss and the minion share the GroundEnemy tag. Only the boss is listed in
            // existingEnemies, and the minion is expected to be destroyed once the room starts.
            boss = Thing("Boss", 1f, 0f, "GroundEnemy");
            Boss(boss, 100f);
            boss.AddComponent<BoxCollider2D>();
            minion = Thing("Minion", 2f, 1f, "GroundEnemy");
            gate = Thing("Gate", -3f, 0f);
            gate.SetActive(false);
            var zone = Thing("Room", 0f, 0f);
            // A 4 x 4 box centred at the origin, so its left edge is at x = -2.
            zone.AddComponent<BoxCollider2D>().size = new Vector2(4f, 4f);
            room = zone.AddComponent<FixedBossRoom>();
            room.existingEnemies = new List<GameObject> { boss };
            room.objectsToToggle = new List<GameObject> { gate };
            room.endBehavior = FixedBossRoom.EndBehavior.ResumeAllSpawners;
            // The inspector's completion event: the game holds paused for its 1 s delay, then the
            // listener signals that the sequence is done.
            room.onBossRoomComplete = new UnityEngine.Events.UnityEvent();
            EngineHost.AddPersistentListener(room.onBossRoomComplete, room, nameof(FixedBossRoom.SignalEventCompletion));
            Set(room, "eventDelay", 1f);
            Host.Add<Suspend>("CombatManager");
            // Starting at x = -6 at 5 units a second, the player's 0.5 radius reaches the room's
            // edge after 3.5 units. That takes 0.7 s, or 42 steps, well within the 62 steps before
            // the second check.
            Walker("Player", -6f, 5f, "Player");
        });
        EngineHost.Step(2);
        // Before the player enters, the boss's collider is off.
        Assert.False(boss.GetComponent<Collider2D>().enabled);
        Assert.True(point.gameObject.activeSelf);

        EngineHost.Step(60);
        Assert.True(room.HasBeenTriggered);
        Assert.True(gate.activeSelf);
        Assert.True(boss.GetComponent<Collider2D>().enabled);
        // Unity's == reports a destroyed object as null, which is how this checks that the minion
        // was removed.
        Assert.True(minion == null);
        Assert.False(point.gameObject.activeSelf);

        Object.Destroy(boss);
        // 70 steps cover the room noticing the boss is gone and starting its completion event. The
        // event's 1 s delay holds the game suspended with the room still enabled.
        EngineHost.Step(70);
        Assert.False(gate.activeSelf);
        Assert.True(point.gameObject.activeSelf);
        Assert.True(Suspend.instance.IsSuspended() && room.enabled);
        EngineHost.Step(60);
        // After the delay the listener signals completion, the suspend is lifted, and the room
        // ends up disabled.
        Assert.False(Suspend.instance.IsSuspended() || room.enabled);
    }

    [Fact]
    public void A_NavigationTrigger_switches_the_checkpoint_that_the_arrow_and_the_distance_point_at()
    {
        Checkpoint east = null, south = null;
        NavigationArrow arrow = null;
        CanvasGroup group = null;
        TextMeshProUGUI distance = null;
        Host.Boot(() =>
        {
            // An orthographic camera at the origin; the formation also sits at the origin and does
            // not move.
            var cam = Thing("UI Cam", 0f, 0f);
            cam.transform.position = new Vector3(0f, 0f, -10f);
            var camera = cam.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 5f;
            Thing("Formation", 0f, 0f);
            east = Point("East", 30f, 0f);
            // Only the current checkpoint is shown: south starts hidden, and east hides once south
            // takes over.
            south = Point("South", 0f, -40f);
            Host.Add<CheckpointManager>("Checkpoints").checkpoints.AddRange(new[] { east, south });
            var canvas = Host.Add<Canvas>("Canvas");
            ((RectTransform)canvas.transform).sizeDelta = new Vector2(1920f, 1080f);
            group = canvas.gameObject.AddComponent<CanvasGroup>();
            var arrowObject = new GameObject("Arrow");
            arrowObject.transform.SetParent(canvas.transform, false);
            arrowObject.AddComponent<Image>();
            arrow = arrowObject.AddComponent<NavigationArrow>();
            var label = new GameObject("Distance");
            label.transform.SetParent(canvas.transform, false);
            distance = label.AddComponent<TextMeshProUGUI>();
            label.AddComponent<NavigationDistance>();

            // The trigger uses the default 1 x 1 box, so its left edge is at x = 2.5. The player,
            // starting at x = -2 at 5 units a second, touches it at x = 2 after 0.8 s, or 48
            // steps.
            var zone = Thing("Turn", 3f, 0f);
            zone.AddComponent<BoxCollider2D>().isTrigger = true;
            var turn = zone.AddComponent<NavigationTrigger>();
            turn.actionType = NavigationTrigger.TriggerAction.SetCheckpoint;
            turn.associatedCheckpoint = south;
            Walker("Player", -2f, 5f, "Player");
        });
        EngineHost.Step(3);
        Assert.False(south.gameObject.activeSelf);
        // East is 30 units from the origin and south is 40. The texts match distances measured
        // from where the formation and the camera sit, not from the player, who starts at x = -2.
        Assert.Equal("30m", distance.text);
        Assert.True(group.alpha >= 0.5f);
        // An angle of 0 points along +x towards east. After the switch, 270 points down towards
        // south at (0, -40), and the arrow sits in the lower part of the canvas.
        Assert.Equal(0f, arrow.transform.rotation.eulerAngles.z, 1);

        EngineHost.Step(60);
        Assert.Same(south, CheckpointManager.Instance.GetCurrentCheckpoint());
        Assert.False(east.gameObject.activeSelf);
        Assert.Equal("40m", distance.text);
        Assert.Equal(270f, arrow.transform.rotation.eulerAngles.z, 1);
        Assert.True(((RectTransform)arrow.transform).anchoredPosition.y < -100f);
    }

    [Fact]
    public void HintTrigger_shows_its_hint_which_follows_the_locale_and_ends_on_a_suspend()
    {
        TextMeshProUGUI text = null;
        CanvasGroup panel = null;
        Suspend suspend = null;
        Host.Boot(() =>
        {
            LocalizationHost.AddLocale("en", "English");
            LocalizationHost.AddLocale("ja", "Japanese");
            LocalizationHost.SetEntry("en", "Stage", "HINT_DASH", "Dash!");
            LocalizationHost.SetEntry("ja", "Stage", "HINT_DASH", "Dasshu!");
            var hints = new GameObject("Hints");
            panel = new GameObject("Panel").AddComponent<CanvasGroup>();
            panel.transform.SetParent(hints.transform);
            text = panel.gameObject.AddComponent<TextMeshProUGUI>();
            var system = Add<HintSystem>(hints, ("hintText", text));
            // HintMessage is a private nested type, so the entry is made and filled through
            // reflection.
            var message = System.Activator.CreateInstance(typeof(HintSystem).GetNestedType("HintMessage", BindingFlags.NonPublic));
            Set(message, "messageID", "Dash");
            Set(message, "messageKey", "HINT_DASH");
            // Cast to the non-generic IList so the message can be added without naming its private
            // type.
            var list = (System.Collections.IList)typeof(HintSystem).GetField("hintMessages", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(system);
            list.Add(message);
            var zone = Thing("Hint zone", 2f, 0f);
            zone.AddComponent<BoxCollider2D>().isTrigger = true;
            // Only a hint ID is given. The text comes from the message whose messageID is Dash,
            // through its key HINT_DASH in the Stage table.
            Add<HintTrigger>(zone, ("settings", new HintTrigger.TriggerSettings { hintID = "Dash", triggerType = HintTrigger.TriggerType.Collider }));
            // The default 1 x 1 trigger at x = 2 has its left edge at 1.5. The player, starting at
            // x = -1, touches it at x = 1 after 0.4 s, or 24 steps.
            Walker("Player", -1f, 5f, "Player");
            suspend = Host.Add<Suspend>("Suspend");
        });
        EngineHost.Step(2);
        // Two steps in, the player has not reached the zone and the panel is still hidden.
        Assert.Equal(0f, panel.alpha);
        EngineHost.Step(60);
        Assert.Equal("Dash!", text.text);
        Assert.Equal(1f, panel.alpha);

        LocalizationSettings.SelectedLocale = LocalizationSettings.AvailableLocales.Locales[1];
        Assert.Equal("Dasshu!", text.text);
        // NonFreezePause hides the hint, which shows as the panel's alpha dropping to 0.
        suspend.NonFreezePause();
        Assert.Equal(0f, panel.alpha);
    }

    [Fact]
    public void A_restore_point_set_by_the_story_is_loaded_by_RestorePointManager_after_a_restart()
    {
        // Saved data is deleted first, so any restore point found after the restart comes from
        // this run.
        SaveSystem.DeletePlayerData();
        Host.Boot(() => Host.Add<PlayerDataHolder>("PlayerData"));
        PlayerDataHolder.Instance.InitializeNewGame();
        NaninovelHost.AddScript("Camp", "@setRestorePoint scene:Forest");
        NaninovelHost.Initialize();
        // The story script runs the restore-point command, and one step lets it execute before the
        // engine is reset.
        Engine.GetService<IScriptPlayer>().PreloadAndPlayAsync("Camp");
        EngineHost.Step();

        EngineHost.Reset();
        // The second boot makes a new PlayerDataHolder in a Title scene, so the restore point
        // reaches it only through data left by the first run.
        Host.Boot(() =>
        {
            Host.Add<PlayerDataHolder>("PlayerData");
            Host.Add<GameManager>("GameManager");
            Host.Add<FadeManager>("Fade");
            Host.Add<LoadingScreenManager>("Loading");
            Host.Add<RestorePointManager>("RestorePoints");
        }, "Title");
        Assert.True(RestorePointManager.Instance.LoadRestorePointScene());
        // 300 steps, or 5 s, give the fade and the loading screen time to bring in the scene.
        EngineHost.Step(300);
        Assert.Equal("Forest", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// A trigger box of the given width and 4 units tall, centred at (x, 0), so a walker along y =
    /// 0 passes through it.
    /// </summary>
    static GameObject Zone(string name, float x, float width)
    {
        var zone = Thing(name, x, 0f);
        var box = zone.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, 4f);
        box.isTrigger = true;
        return zone;
    }

    [Fact]
    public void The_map_follows_the_formation_through_its_chunks_and_ambient_effects_rise_from_the_wall_tiles_in_view()
    {
        MapController map = null;
        GameObject west = null, east = null, effects = null;
        Host.Boot(() =>
        {
            var cam = Thing("Main Camera", 0f, 0f, "MainCamera");
            cam.transform.position = new Vector3(0f, 0f, -10f);
            var camera = cam.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 5f;
            map = Host.Add<MapController>("Map");
            west = new GameObject("West chunk");
            east = new GameObject("East chunk");
            // The west edge covers x from -2 to 2 and the east edge from 4 to 8; between 2 and 4
            // the formation is in neither.
            Zone("West edge", 0f, 4f).AddComponent<ChunkTrigger>().targetMap = west;
            Zone("East edge", 6f, 4f).AddComponent<ChunkTrigger>().targetMap = east;
            // From x = 0 at 3 units a second with radius 0.5: at 10 steps (x = 0.5) it is in the
            // west zone, at 60 steps (x = 3, spanning 2.5 to 3.5) it is in neither, and at 130
            // steps (x = 6.5) it is in the east zone.
            Walker("Formation", 0f, 3f, "Formation");

            var wall = new GameObject("Wall");
            wall.transform.SetParent(new GameObject("Grid").AddComponent<Grid>().transform);
            var tiles = wall.AddComponent<Tilemap>();
            var tile = ScriptableObject.CreateInstance<Tile>();
            // Wall cells span x -10 to 9 and y 2 to 3. With the Grid's default cell size of 1,
            // cell (x, y) covers x to x+1 and y to y+1, which gives the ranges checked below.
            for (int x = -10; x < 10; x++) for (int y = 2; y < 4; y++) tiles.SetTile(new Vector3Int(x, y, 0), tile);
            // A single cell at x = 40, well outside the view centred on the origin.
            tiles.SetTile(new Vector3Int(40, 2, 0), tile);
            effects = new GameObject("Effects");
            Add<AmbientEffectGenerator>(new GameObject("Ambient"), ("vfxPrefabs", new[] { EngineHost.MarkPrefab(new GameObject("Spark")) }),
                ("targetTilemap", tiles), ("spawnParent", effects.transform), ("spawnsPerCycle", 4), ("cycleDurationSeconds", 2f));
        });
        EngineHost.Step(10);
        Assert.Same(west, map.currentChunk);
        EngineHost.Step(50);
        Assert.Null(map.currentChunk);
        EngineHost.Step(70);
        Assert.Same(east, map.currentChunk);

        // Four in each two seconds, on the wall cells in view (-10..10, 2..4), none on the one far east.
        Assert.Equal(5, effects.transform.childCount);
        // 130 steps, about 2.17 s, is more than one 2 s cycle, which is why the count has passed
        // four. Each spark must sit inside the wall area in view.
        foreach (Transform spark in effects.transform)
        {
            Assert.InRange(spark.position.x, -10f, 10f);
            Assert.InRange(spark.position.y, 2f, 4f);
        }
    }

    [Fact]
    public void A_WebAmbush_stopped_during_its_movement_recovery_or_before_it_gives_the_player_back_full_speed()
    {
        WebAmbush ambush = null;
        Host.Boot(() =>
        {
            // Suspend and CombatManager share one object named CombatManager, which is given plain
            // objects as its pause and results screens.
            var screens = new GameObject("CombatManager");
            screens.AddComponent<Suspend>();
            Add<CombatManager>(screens, ("pauseScreen", new GameObject("Pause")), ("resultsScreen", new GameObject("Results")));
            // With waveSpawnDelay at 0, eventDuration 2 and movementRecoveryTime 1 put the
            // recovery in the event's final second.
            ambush = Add<WebAmbush>(new GameObject("Web Ambush"), ("eventDuration", 2f), ("movementRecoveryTime", 1f), ("waveSpawnDelay", 0f));
        });
        // Recovery runs over the event's last second; the stop comes half-way through it.
        ambush.StartEvent();
        EngineHost.Step(90);
        // At 1.5 s the recovery is half-way, and the speed reads 2.5 of the full 5 to one decimal.
        Assert.Equal(2.5f, BaseStats.instance.CurrentMoveSpeed, 1);
        ambush.StopEvent();
        EngineHost.Step(60);
        // One second after the stop, the full speed of 5 is back.
        Assert.Equal(5f, BaseStats.instance.CurrentMoveSpeed);

        // Stopped before its recovery was due: recovery starts at the stop.
        ambush.StartEvent();
        EngineHost.Step(30);
        // Half a second in, before recovery is due, the player is stopped entirely.
        Assert.Equal(0f, BaseStats.instance.CurrentMoveSpeed);
        ambush.StopEvent();
        EngineHost.Step(30);
        // Half a second after the stop, half of the 1 s recovery, the speed is 2.5 again.
        Assert.Equal(2.5f, BaseStats.instance.CurrentMoveSpeed, 1);

        // Started again while that recovery runs: its end still restores the full speed.
        ambush.StartEvent();
        // 150 steps, or 2.5 s, pass the 2 s end of the event with some margin, and the recovery
        // from the previous stop must not leave a lower speed behind.
        EngineHost.Step(150);
        Assert.False(ambush.IsEventActive);
        Assert.Equal(5f, BaseStats.instance.CurrentMoveSpeed);
    }

    [Fact]
    public void SpriteBasedParticleSystem_with_the_inspector_default_gradient_fades_its_particles_in_the_start_colour()
    {
        SpriteBasedParticleSystem sparks = null;
        // startColor is red, and new Gradient() is what a freshly added inspector field holds.
        Host.Boot(() => sparks = Add<SpriteBasedParticleSystem>(new GameObject("Sparks"), ("startColor", Color.red), ("colorOverLifetime", new Gradient())));
        // Ten a second for half a second, each living one second.
        EngineHost.Step(30);
        var shown = sparks.GetComponentsInChildren<SpriteRenderer>();
        // 30 steps at ten a second give about five particles, and 4 to 6 allows for an emission at
        // either end. All are still alive, since each lives one second.
        Assert.InRange(shown.Length, 4, 6);
        // The colour channels must stay exactly red while alpha has fallen below 1. The message
        // prints the colour when a particle fails.
        Assert.All(shown, r => Assert.True(r.color.r == 1f && r.color.g == 0f && r.color.b == 0f && r.color.a < 1f, r.color.ToString()));
    }

    [Fact]
    public void WeatherEffect_scrolling_for_long_keeps_only_the_tiles_near_the_camera()
    {
        WeatherEffect rain = null;
        Host.Boot(() =>
        {
            var cam = Thing("Main Camera", 0f, 0f, "MainCamera");
            var camera = cam.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 5f;
            // A 256 x 256 sprite with a Sprites/Default material; the negative scrollSpeedY
            // scrolls downwards.
            rain = Add<WeatherEffect>(new GameObject("Rain"), ("weatherSprite", EngineHost.CreateSprite("Rain", 256, 256)),
                ("weatherMaterial", new Material(Shader.Find("Sprites/Default"))), ("scrollSpeedY", -14f));
        });
        // 1800 steps is 30 s of scrolling.
        EngineHost.Step(60 * 30);

        // Tiles more than two cells from the camera's cell (5 x 5 cells) are gone; one still covers the view.
        Transform tiles = GameObject.Find("WeatherSprites").transform;
        // At least one tile remains, and at most 25, the 5 x 5 cells around the camera's cell.
        Assert.InRange(tiles.childCount, 1, 25);
        float halfWidth = Get<float>(rain, "spriteWidth") * 0.5f, halfHeight = Get<float>(rain, "spriteHeight") * 0.5f;
        // A tile covering the origin lies within half a sprite of it on both axes. spriteWidth and
        // spriteHeight are read from the effect's private fields with Get.
        Assert.Contains(tiles.Cast<Transform>(), t => Mathf.Abs(t.position.x) < halfWidth && Mathf.Abs(t.position.y) < halfHeight);
    }
}
