// Weapons, enemies, level-up and rogue choices, on a battle scene built as the
// stage's scene holds it: CombatManager with its Suspend and screens, ScoreManager, EffectPooler, BaseStats.
using System.Collections.Generic;
using System.Linq;
using Rewired;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.UI;
using TMPro;
using Xunit;
using static Host;

/// <summary>
/// Each case builds its scene inside the callback given to Host.Boot, then advances frames with
/// EngineHost.Step before asserting; the worked numbers below read steps at 60 a second, so
/// Step(30) is half a second and Step(60 * 31) is 31 s.
/// </summary>
public class CombatTests
{
    /// <summary>
    /// Creates the asset and fills each named field through Host's Set, in the order given, so
    /// serialized fields can be filled as the inspector would; with no pairs the asset keeps its
    /// defaults.
    /// </summary>
    static T Asset<T>(params (string field, object value)[] fields) where T : ScriptableObject
    {
        var asset = ScriptableObject.CreateInstance<T>();
        foreach (var (field, value) in fields) Set(asset, field, value);
        return asset;
    }

    // The stage scene's managers; the player's stats: might 2, front-back 0.5, no crits.
    static CombatManager Battle()
    {
        // Enemy puts every enemy on layer 9, so that layer is named before any enemy is made.
        EngineHost.DefineLayer(9, "GroundEnemy");
        var combat = new GameObject("CombatManager");
        combat.AddComponent<Suspend>();
        var manager = combat.AddComponent<CombatManager>();
        manager.pauseScreen = new GameObject("Pause");
        manager.resultsScreen = new GameObject("Results");
        manager.rogueChoice = new GameObject("RogueChoice");
        // The rogue choice object starts inactive; the level-up case later asserts it is inactive
        // again after a pick, so this is the state the screen must return to.
        manager.rogueChoice.SetActive(false);
        Host.Add<ScoreManager>("ScoreManager");
        // The hit effect is marked as a prefab and handed to the pooler as its ParticleSystem; the
        // hit-effect case later reads the pooled copies as the pooler's children.
        var hit = EngineHost.MarkPrefab(new GameObject("HitEffect"));
        Host.Add<EffectPooler>("EffectPooler").prefab = hit.AddComponent<ParticleSystem>();
        var stats = Host.Add<BaseStats>("BaseStats");
        // Might 2 and front-back 0.5 are the two factors in the 16-a-hit figure, and crit chance 0
        // keeps every hit at exactly that value so exact health asserts such as 84 can hold.
        stats.currentMight = 2f;
        stats.currentFrontBack = 0.5f;
        stats.currentCritChance = 0f;
        stats.currentProjectileSpeed = 1f;
        stats.currentDuration = 1f;
        return manager;
    }

    /// <summary>
    /// Builds a ground enemy on the tag and layer Battle names, with a 0.5 radius body for bullets
    /// to touch. disableScaling is set so the asserted health figures start from the health
    /// argument itself, for example 100 going to 84 after one 16 damage hit.
    /// </summary>
    static EnemyStats Enemy(Vector3 position, float health)
    {
        var go = new GameObject("Enemy") { tag = "GroundEnemy", layer = 9 };
        go.transform.position = position;
        go.AddComponent<CircleCollider2D>().radius = 0.5f;
        var enemy = go.AddComponent<EnemyStats>();
        enemy.enemyData = Asset<EnemyScriptableObject>(("maxHealth", health), ("enemyName", "Slime"));
        enemy.disableScaling = true;
        return enemy;
    }

    [Fact]
    public void QuickShot_bullets_reach_an_enemy_through_the_trigger_lower_its_health_by_the_scaled_damage_and_kill_it()
    {
        // Declared outside the Boot callback so the asserts can reach the enemy the callback
        // creates.
        EnemyStats enemy = null;
        Host.Boot(() =>
        {
            Battle();
            QuickShotWeapon();
            enemy = Enemy(new Vector3(3f, 0f, 0f), 100f);
        });

        // Half a second: bullets leave the weapon at the origin at 10 units a second and meet the
        // enemy's 0.5 radius about 2.5 units away, so only the first shot has landed by now.
        EngineHost.Step(30);
        // 10 damage x might 2 x (1 - front-back 0.5 x 0.4) = 16 a hit.
        Assert.Equal(84f, enemy.currentHealth, 3);
        // Exactly one damage record is expected, since Quick Shot is the only weapon; its name
        // comes from weaponDisplayName.
        var record = Assert.Single(ScoreManager.instance.GetSortedDamageRecords());
        Assert.Equal(("Quick Shot", 16f), (record.WeaponDisplayName, record.TotalDamage));

        // Four more seconds. 100 health takes 7 hits of 16 (6 hits leave 4), and the final asserts
        // expect 112 = 7 x 16 in the record and one kill.
        EngineHost.Step(240);
        // Compared with == rather than Assert.Null because a destroyed Unity object equals null
        // only through UnityEngine.Object's overloaded operator; the C# reference itself stays
        // set.
        Assert.True(enemy == null);
        Assert.Equal(1, CombatManager.instance.enemiesKilled);
        // The record read before the extra steps is expected to show the later hits too, so the
        // same record keeps adding up.
        Assert.Equal(112f, record.TotalDamage, 3);
    }

    /// <summary>A Quick Shot weapon whose bullets deal 10 damage and last 2 s.</summary>
    static void QuickShotWeapon()
    {
        // The bullet carries the trigger and a kinematic Rigidbody2D because 2D trigger contacts
        // need a rigidbody on one side, and the enemy has none.
        var bullet = EngineHost.MarkPrefab(new GameObject("Bullet"));
        var collider = bullet.AddComponent<CircleCollider2D>();
        collider.radius = 0.1f;
        collider.isTrigger = true;
        bullet.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        var shot = bullet.AddComponent<QuickShotBehaviour>();
        shot.destroyAfterSeconds = 2f;
        // The weapon data points back at the bullet as its prefab, so the controller fires copies
        // of this same object; speed 10 and cooldown 0.5 give the timings traced in the first
        // case.
        shot.weaponData = Asset<WeaponScriptableObject>(("weaponDisplayName", "Quick Shot"), ("prefab", bullet),
            ("range", 10f), ("damage", 10f), ("speed", 10f), ("amount", 1), ("cooldownDuration", 0.5f));
        // The controller and the bullet share one weaponData asset, so the damage and display name
        // a hit records match what the controller fires.
        Host.Add<QuickShotController>("Weapon").weaponData = shot.weaponData;
    }

    [Fact]
    public void A_hit_effect_goes_back_to_the_pool_when_it_ends_though_the_bullet_that_played_it_is_gone()
    {
        Host.Boot(() =>
        {
            Battle();
            QuickShotWeapon();
            // With 16 health the first 16 damage hit kills, so the bullet and its effect both end
            // at the first contact.
            Enemy(new Vector3(3f, 0f, 0f), 16f);
        });
        EngineHost.Step(30);
        // Taken with includeInactive true and kept, so the same pooled effects can be checked
        // again once they are switched off.
        var effects = EffectPooler.instance.GetComponentsInChildren<ParticleSystem>(true);
        // A 16 damage hit kills the enemy; the bullet ends there and its hit effect plays for 5 s.
        Assert.Contains(effects, e => e.gameObject.activeSelf);

        // Eight seconds outlast both the 2 s bullet life and the 5 s effect, so every bullet is
        // gone and each effect taken earlier is expected to be inactive again; being inactive
        // rather than destroyed is what returns it to the pool.
        EngineHost.Step(60 * 8);
        Assert.Empty(Object.FindObjectsOfType<QuickShotBehaviour>());
        Assert.DoesNotContain(effects, e => e.gameObject.activeSelf);
    }

    [Fact]
    public void A_ghost_bullet_starts_at_its_weapon_speed_and_speeds_up_by_its_acceleration()
    {
        GhostBulletFrontBehaviour bullet = null;
        Host.Boot(() =>
        {
            Battle();
            var prefab = EngineHost.MarkPrefab(new GameObject("Ghost Bullet"));
            var ghost = prefab.AddComponent<GhostBulletFrontBehaviour>();
            ghost.destroyAfterSeconds = 5f;
            ghost.weaponData = Asset<WeaponScriptableObject>(("weaponDisplayName", "Ghost"), ("damage", 5f), ("speed", 4f));
            // Instantiate on the component clones the prefab's whole GameObject and returns the
            // clone's GhostBulletFrontBehaviour.
            bullet = Object.Instantiate(ghost);
            // Gives the copy its direction; Vector3.right keeps all movement on x, which the y
            // assert checks.
            bullet.DirectionChecker(Vector3.right);
        });

        // One second. Since the speed is updated frame by frame, the position lands near 6.5
        // rather than exactly on it, so a range is asserted.
        EngineHost.Step(60);
        // 4 units a second, gaining 5 a second: about 4 + 2.5 units in the first second.
        Assert.InRange(bullet.transform.position.x, 6f, 7f);
        Assert.Equal(0f, bullet.transform.position.y, 3);
    }

    [Fact]
    public void Vulnerable_and_burn_on_an_enemy_take_effect_through_StatusEffectManager_and_end_after_their_durations()
    {
        EnemyStats enemy = null;
        StatusFX fx = null;
        Host.Boot(() =>
        {
            Battle();
            enemy = Enemy(Vector3.zero, 100f);
            fx = enemy.gameObject.AddComponent<StatusFX>();
            // Each status sprite is a child of the enemy, so their activeSelf shows which effect
            // is on.
            GameObject Sprite() { var s = new GameObject("Sprite"); s.transform.SetParent(fx.transform); return s; }
            (fx.slowEffectSprite, fx.poisonEffectSprite, fx.burningEffectSprite, fx.stunEffectSprite, fx.vulnerableEffectSprite)
                = (Sprite(), Sprite(), Sprite(), Sprite(), Sprite());
        });
        // The case adds no StatusEffectManager itself; it reads the one on the enemy after the
        // first frame.
        EngineHost.Step();
        var effects = enemy.GetComponent<StatusEffectManager>();
        // Vulnerable for 0.8 s with a 0.5 modifier, which turns a 10 burn tick into 15.
        effects.ApplyEffect(Asset<VulnerableEffect>(("effectName", "Weak"), ("duration", 0.8f), ("damageModifier", 0.5f)));
        effects.ApplyEffect(Asset<BurnEffect>(("effectName", "Burn"), ("duration", 2f), ("damagePerTick", 10f), ("tickInterval", 0.5f)));

        // Burn ticks at 0, 0.5, 1 and 1.5 s; the first two land while the enemy takes 50 % more.
        EngineHost.Step(18);
        Assert.Equal(85f, enemy.currentHealth, 3);
        Assert.True(fx.burningEffectSprite.activeSelf && fx.vulnerableEffectSprite.activeSelf);
        // At 1.2 s the 0.5 s tick (15, still vulnerable) and the 1 s tick (10, vulnerable ended at
        // 0.8 s) have landed too: 85 - 15 - 10 = 60.
        EngineHost.Step(54);
        Assert.Equal(60f, enemy.currentHealth, 3);
        Assert.False(fx.vulnerableEffectSprite.activeSelf);
        // At 3.2 s the 1.5 s tick takes 10 more, 50, and the 2 s burn has ended, so no further
        // ticks.
        EngineHost.Step(120);
        Assert.Equal(50f, enemy.currentHealth, 3);
        Assert.False(fx.burningEffectSprite.activeSelf);
    }

    [Fact]
    public void A_Shooter_enemys_projectile_flies_at_the_player_and_lowers_the_units_health()
    {
        UnitsStats unit = null;
        Shooter shooter = null;
        Host.Boot(() =>
        {
            Battle();
            // The Rewired input manager and its player come first, for the formation's
            // PlayerMovement.
            Host.Add<InputManager>("Rewired Input Manager");
            InputHost.DefineRewiredPlayers("Player0");
            // An orthographic camera 10 units back, looking at the plane the units and enemies
            // share.
            var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            camera.transform.position = new Vector3(0f, 0f, -10f);
            camera.orthographic = true;
            var formation = new GameObject("Formation");
            formation.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            formation.AddComponent<PlayerMovement>();
            // The unit sits under the formation, tagged Player, with a 0.5 radius body and 100
            // maximum health.
            unit = new GameObject("Unit") { tag = "Player" }.AddComponent<UnitsStats>();
            unit.transform.SetParent(formation.transform);
            unit.gameObject.AddComponent<CircleCollider2D>().radius = 0.5f;
            unit.characterData = Asset<CharacterScriptableObject>(("maxHealth", 100f));
            // Spawn invincibility is zeroed so the hit about a second in is counted.
            unit.spawnInvincibilityDuration = 0f;

            var projectile = EngineHost.MarkPrefab(new GameObject("Arrow"));
            projectile.AddComponent<CircleCollider2D>().isTrigger = true;
            // The arrow carries the kinematic Rigidbody2D because the unit has none and a trigger
            // contact needs one.
            projectile.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            projectile.AddComponent<EnemyProjectile>();
            var enemy = Enemy(new Vector3(4f, 2f, 0f), 100f);
            shooter = enemy.gameObject.AddComponent<Shooter>();
            // Set returns its target, so the two private fields are set by nesting one call in the
            // other.
            Set(Set(shooter, "useDoTProjectile", false), "regularProjectilePrefab", projectile);
            shooter.shootPoint = enemy.transform;
            shooter.projectileSpeed = 5f;
        });
        // A few frames first so the components have started before the shot is fired.
        EngineHost.Step(10);
        // The shoot animation's event fires the shot.
        shooter.SendMessage("ShootProjectile");
        // The arrow starts at (4, 2), about 4.5 units from the unit at the origin, and at speed 5
        // arrives after about 0.9 s; 1.5 s leaves room, and one hit takes 100 to 90.
        EngineHost.Step(90);
        Assert.Equal(90f, unit.currentHealth, 3);
    }

    [Fact]
    public void A_MissileAttack_flies_out_along_its_firing_direction_until_it_starts_homing()
    {
        GameObject missile = null;
        Host.Boot(() =>
        {
            Battle();
            // A Player-tagged unit above the missile gives it something to home on, so the y
            // assert shows it has not turned yet.
            new GameObject("Unit") { tag = "Player" }.transform.position = new Vector3(0f, 5f, 0f);
            var prefab = EngineHost.MarkPrefab(new GameObject("Missile"));
            prefab.AddComponent<MissileAttack>();
            // As the pattern spawners fire one: a direction and a speed right after it is made.
            missile = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
            missile.GetComponent<MissileAttack>().SetInitialDirection(Vector2.right, 4f);
        });
        // A quarter of the 0.5 s start delay at 4 units a second.
        EngineHost.Step(15);
        // 4 units a second for 0.25 s puts it near x = 1.
        Assert.InRange(missile.transform.position.x, 0.9f, 1.1f);
        Assert.Equal(0f, missile.transform.position.y, 3);
    }

    [Fact]
    public void A_TwoStageProjectile_spawned_inside_its_deceleration_distance_pauses_at_its_destination_then_flies_at_the_formation()
    {
        GameObject shot = null;
        // The formation's position is kept so later distances are measured from it.
        var formation = new Vector3(3f, 0f, 0f);
        Host.Boot(() =>
        {
            new GameObject("Formation").transform.position = formation;
            shot = new GameObject("Shot");
            shot.transform.position = formation;
            // No Battle here: only a Formation object and the projectile are made, and the
            // destination distance is 1.
            Set(shot.AddComponent<TwoStageProjectile>(), "initialDestinationDistance", 1f);
        });
        // Half a second in: paused at its destination, 1 unit from Formation.
        EngineHost.Step(30);
        Assert.Equal(1f, Vector3.Distance(shot.transform.position, formation), 3);
        // After the 1 s pause it flies through Formation at 20 units a second.
        EngineHost.Step(90);
        // Over 10 units past the formation once the pause is over.
        Assert.True(Vector3.Distance(shot.transform.position, formation) > 10f);
    }

    [Fact]
    public void A_ThrowingStarBehaviourE_leaves_its_poison_star_where_it_ends_but_none_when_the_stage_scene_unloads()
    {
        Host.Boot(() =>
        {
            Battle();
            var poison = EngineHost.MarkPrefab(new GameObject("PoisonStar"));
            // Two stars, one ending after 0.5 s and one after 5 s, sharing the poison star prefab.
            foreach (var lifetime in new[] { 0.5f, 5f })
                Set(Host.Add<ThrowingStarBehaviourE>("Star"), "poisonStarPrefab", poison).destroyAfterSeconds = lifetime;
        });
        // Counts by the name Instantiate gives copies, so the prefab itself is never counted.
        int PoisonStars() => Object.FindObjectsOfType<Transform>().Count(t => t.name == "PoisonStar(Clone)");
        // After 1 s only the 0.5 s star has ended, so one poison star is expected.
        EngineHost.Step(60);
        Assert.Equal(1, PoisonStars());

        // The 5 s star is still alive when the stage unloads, and the count of zero shows no
        // poison star is left after it, including the earlier one.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        EngineHost.Step();
        Assert.Equal(0, PoisonStars());
    }

    // A rogue box prefab whose image and text fields each hold a child, as the card's prefab does,
    // and whose button calls the card's pick method (set in the inspector).
    static GameObject Box<T>(string pick) where T : BaseRogueBoxInteraction
    {
        // The prefab is named after the card type.
        var box = EngineHost.MarkPrefab(new GameObject(typeof(T).Name));
        var card = box.AddComponent<T>();
        // A persistent listener, as the inspector would wire, so each Instantiate copy of the box
        // calls its own card's pick method.
        EngineHost.AddPersistentListener(box.AddComponent<Button>().onClick, card, pick);
        // GetFields() returns public fields only; each public Image or TextMeshProUGUI field gets
        // a child holding that component, so card code that writes to those fields finds them set.
        foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(Image) || f.FieldType == typeof(TextMeshProUGUI)))
        {
            var child = new GameObject(f.Name);
            child.transform.SetParent(box.transform);
            f.SetValue(card, child.AddComponent(f.FieldType));
        }
        return box;
    }

    // Steps through a level-up's screen and clicks its one card.
    static T Pick<T>() where T : BaseRogueBoxInteraction
    {
        // One second for the level-up screen to come up.
        EngineHost.Step(60);
        // Exactly one card of that type is expected on the screen.
        var card = Assert.Single(Object.FindObjectsOfType<T>());
        Click(card);
        // Two frames for the pick to finish before the caller reads state.
        EngineHost.Step(2);
        return card;
    }

    [Fact]
    public void Of_two_TempStatsBoostManagers_in_the_scene_one_stays_and_raises_the_might_after_its_interval()
    {
        Host.Boot(() =>
        {
            Battle();
            Host.Add<TempStatsBoostManager>("Boosts");
            Host.Add<TempStatsBoostManager>("Boosts (1)");
        });
        // 31 s: one past the 30 s interval, while the boost lasts.
        EngineHost.Step(60 * 31);
        // Of the two managers only one is expected to remain.
        Assert.Single(Object.FindObjectsOfType<TempStatsBoostManager>());
        // Might 2 + 0.5 for the 10 s that follow the 30 s interval.
        Assert.Equal(2.5f, BaseStats.instance.CurrentMight, 3);
    }

    [Fact]
    public void Level_ups_offer_a_new_skill_then_its_upgrade_and_picking_them_spawns_and_levels_the_passive()
    {
        CombatManager combat = null;
        Host.Boot(() =>
        {
            combat = Battle();
            Host.Add<PlayerDataHolder>("PlayerDataHolder");
            combat.formation = Host.Add<LevelingStat>("Formation");
            var inventory = Host.Add<InventoryManager>("Inventory");
            // Six empty passive slots for a picked passive to go into.
            inventory.passiveItemSlots.AddRange(new PassiveItem[6]);
            Host.Add<FormationSpawnManager>("FormationSpawnManager").inventory = inventory;

            // Spinach adds 20 % might at level 1 and 10 % more at level 2.
            GameObject Passive(int level, float multiplier, GameObject next)
            {
                var passive = EngineHost.MarkPrefab(new GameObject("Spinach " + level));
                passive.AddComponent<DamagePassive>().passiveItemData = Asset<PassiveItemScriptableObject>(("skillId", "S01"),
                    ("skillName", "Spinach"), ("multiplier", multiplier), ("level", level), ("nextLevelPrefab", next));
                return passive;
            }
            // The level 1 passive's nextLevelPrefab is the level 2 one, which is how the upgrade
            // finds its next prefab.
            var skill = Asset<RogueSkill>(("upgradeId", "S01"), ("systemName", "Spinach"), ("skillController", Passive(1, 20f, Passive(2, 10f, null))),
                ("levels", new[] { new SkillLevelDetail { levelId = 1 }, new SkillLevelDetail { levelId = 2 } }));
            var pool = Asset<RogueSkillPool>(("skills", new List<RogueSkillPool.SkillEntry>
                { new RogueSkillPool.SkillEntry { Id = "S01", SkillUpgrade = skill } }));
            // The pool holds only S01, so the first offer must be it as a new skill and the next
            // its upgrade.
            Set(Host.Add<RogueChoiceManager>("RogueChoiceManager"), "skillPoolAsset", pool);

            // The level-up screen: the randomizer picks the choice screen, whose cards sit under a parent.
            var screen = new GameObject("ChoiceScreen");
            screen.transform.SetParent(combat.rogueChoice.transform);
            // The choice screen starts inactive under the rogue choice object; the randomizer is
            // handed it to show.
            screen.SetActive(false);
            var choices = screen.AddComponent<RogueChoiceWeaponController>();
            (choices.rogueBoxNewSkill, choices.rogueBoxSkillUpgrade) = (Box<NewSkillRogueBox>(nameof(NewSkillRogueBox.InstantiateSkillPrefab)),
                Box<SkillUpRogueBox>(nameof(SkillUpRogueBox.UpdateSkillPrefab)));
            choices.rogueBoxParent = new GameObject("Cards").transform;
            choices.rogueBoxParent.SetParent(screen.transform);
            combat.rogueChoice.AddComponent<RogueInitializeRandomizer>().rogueChoiceScreen = screen;
        });
        EngineHost.Step(10);
        // 12 experience: one level-up, with 2 carried over, as the later (2, 2) assert expects.
        LevelingStat.Instance.IncreaseExperience(12);
        EngineHost.Step();
        Assert.Equal(CombatManager.GameState.Paused, combat.currentState);

        // Might goes from 2 to 2.2 after the level 1 passive and to 2.3 after level 2: 0.2, then
        // 0.1 more.
        Pick<NewSkillRogueBox>();
        Assert.Equal((2, 2), (LevelingStat.Instance.level, LevelingStat.Instance.GetExperience()));
        Assert.Equal(CombatManager.GameState.Gameplay, combat.currentState);
        Assert.False(combat.rogueChoice.activeSelf);
        Assert.Equal(2.2f, BaseStats.instance.currentMight, 3);

        // The 2 carried over plus 8 make 10, enough for the second level-up, which offers the
        // upgrade card.
        LevelingStat.Instance.IncreaseExperience(8);
        var upgrade = Pick<SkillUpRogueBox>();
        Assert.Equal("Level 1 > 2", upgrade.skillLevel.text);
        // ChosenRogue counts the skill's level: 2 after the upgrade.
        Assert.Equal((3, 2), (LevelingStat.Instance.level, RogueChoiceManager.Instance.ChosenRogue["S01"]));
        Assert.Equal(2.3f, BaseStats.instance.currentMight, 3);
        Assert.Equal(CombatManager.GameState.Gameplay, combat.currentState);
    }

    [Fact]
    public void A_large_experience_gain_levels_up_once_per_cap_and_the_batch_display_counts_down_the_picks()
    {
        TextMeshProUGUI text = null;
        Host.Boot(() =>
        {
            LocalizationHost.AddLocale("en", "English");
            // The batch display's format fills {0} with the start level, {1} with the level
            // reached and {2} with the picks left.
            LocalizationHost.SetEntry("en", "Combat", "LevelUpBatchFormat", "Lv {0} > {1} ({2} left)");
            // Caps start at 10 and grow by 5 for each of 99 level-ups.
            Battle().formation = Set(Set(Host.Add<LevelingStat>("Formation"), "baseExperienceCap", 10), "levelIncrements",
                new List<LevelingStat.LevelIncrement> { new LevelingStat.LevelIncrement { incrementAmount = 5, levelsWithIncrement = 99 } });
            text = Host.Add<LevelUpBatchDisplay>("Batch").GetComponent<TextMeshProUGUI>();
            RogueChoices();
        });
        EngineHost.Step(10);
        // Caps 10, 15 and 20 take all 45: three level-ups, each waiting for a card's pick.
        LevelingStat.Instance.IncreaseExperience(45);
        var shown = new List<string>();
        for (int i = 0; i < 3; i++)
        {
            EngineHost.Step(60);
            shown.Add(text.text);
            // No card is clicked; setting the state back to Gameplay lets the next level-up come.
            CombatManager.instance.ChangeState(CombatManager.GameState.Gameplay);
        }
        EngineHost.Step(60);
        Assert.Equal(new[] { "Lv 1 > 4 (3 left)", "Lv 1 > 4 (2 left)", "Lv 1 > 4 (1 left)" }, shown);
        Assert.Equal((4, 0, 25), (LevelingStat.Instance.level, LevelingStat.Instance.GetExperience(), LevelingStat.Instance.GetExperienceCap()));
        // After the last pick the display is turned off.
        Assert.False(text.enabled);
    }

    [Fact]
    public void Each_cap_increment_is_added_for_as_many_level_ups_as_it_is_configured()
    {
        Host.Boot(() =>
        {
            // +5 for two level-ups, then +100 for one: caps 10, 15, 20, then 120.
            Battle().formation = Set(Set(Host.Add<LevelingStat>("Formation"), "baseExperienceCap", 10), "levelIncrements",
                new List<LevelingStat.LevelIncrement> { new LevelingStat.LevelIncrement { incrementAmount = 5, levelsWithIncrement = 2 },
                    new LevelingStat.LevelIncrement { incrementAmount = 100, levelsWithIncrement = 1 } });
            RogueChoices();
        });
        EngineHost.Step(10);
        // Caps 10, 15 and 20 take all 45, as the batch counts them: +5 twice, then +100.
        LevelingStat.Instance.IncreaseExperience(45);
        for (int i = 0; i < 3; i++)
        {
            EngineHost.Step(60);
            CombatManager.instance.ChangeState(CombatManager.GameState.Gameplay);
        }
        // 45 is used up exactly at level 4; the cap after the third level-up is 20 + 100 = 120.
        Assert.Equal((4, 0, 120), (LevelingStat.Instance.level, LevelingStat.Instance.GetExperience(), LevelingStat.Instance.GetExperienceCap()));
    }

    [Fact]
    public void The_level_cap_is_set_once_the_rogue_choices_run_out()
    {
        Host.Boot(() =>
        {
            Battle().formation = Host.Add<LevelingStat>("Formation");
            // No skill pool is given here.
            Host.Add<RogueChoiceManager>("RogueChoiceManager");
        });
        EngineHost.Step();
        Assert.False(LevelingStat.Instance.IsLevelCapped);

        RogueChoiceManager.Instance.AddToChosenRogue("S01");

        // No frames are stepped between the call and the assert, so the cap is set during
        // AddToChosenRogue.
        Assert.True(LevelingStat.Instance.IsLevelCapped);
    }

    [Fact]
    public void Level_ups_go_on_in_a_scene_without_a_combat_manager()
    {
        CombatManager.instance = null; // as in a fresh start, not the destroyed one of an earlier test
        Host.Boot(() =>
        {
            Host.Add<LevelingStat>("Formation");
            RogueChoices();
        });
        // Each 10 experience meets the cap of 10 at that level, and each gets a second for its
        // screen.
        EngineHost.Step(10);
        for (int i = 0; i < 2; i++)
        {
            LevelingStat.Instance.IncreaseExperience(10);
            EngineHost.Step(60);
        }
        Assert.Equal(3, LevelingStat.Instance.level);
    }

    [Fact]
    public void A_capped_level_up_that_rolls_the_yield_bonus_raises_it()
    {
        CappedLevelUpManager capped = null;
        Host.Boot(() =>
        {
            Battle();
            // YieldBonus is the only stat on the list, so the roll can land only on it.
            capped = Set(Host.Add<CappedLevelUpManager>("CappedLevelUpManager"), "availableStats", new List<string> { "YieldBonus" });
        });
        EngineHost.Step();
        // Minimum and maximum both 0.2, so the roll is fixed and the bonus goes from 1 to 1.2.
        capped.SetStatRange("YieldBonus", 0.2f, 0.2f);
        capped.ProcessCappedLevelUp();
        Assert.Equal(1.2f, BaseStats.instance.CurrentYieldBonus, 3);
    }

    /// <summary>The run's rogue choices: one skill to offer, so level-ups are not capped.</summary>
    static void RogueChoices()
    {
        Host.Add<PlayerDataHolder>("PlayerDataHolder");
        // One skill with two levels in the pool, so a level-up has something to offer.
        Set(Host.Add<RogueChoiceManager>("RogueChoiceManager"), "skillPoolAsset",
            Asset<RogueSkillPool>(("skills", new List<RogueSkillPool.SkillEntry> { SkillEntry("S01", 2) })));
    }

    /// <summary>
    /// Builds an entry whose skill has the given number of levels, numbered from 1, each with the
    /// description id_level, for example S01_2.
    /// </summary>
    static RogueSkillPool.SkillEntry SkillEntry(string id, int levels) => new RogueSkillPool.SkillEntry
    {
        Id = id,
        SkillUpgrade = Asset<RogueSkill>(("upgradeId", id), ("displayName", id),
            ("levels", Enumerable.Range(1, levels).Select(l => new SkillLevelDetail { levelId = l, description = id + "_" + l }).ToArray())),
    };

    [Fact]
    public void A_skill_upgrade_card_at_the_last_level_shows_MAX_with_no_description()
    {
        var entry = SkillEntry("S01", 4);
        Host.Boot(() => Host.Add<RogueChoiceManager>("RogueChoiceManager"));
        EngineHost.Step();
        var card = Object.Instantiate(Box<SkillUpRogueBox>(nameof(SkillUpRogueBox.UpdateSkillPrefab))).GetComponent<SkillUpRogueBox>();
        // Four choices of a four-level skill put it at its last level.
        for (int i = 0; i < 4; i++) RogueChoiceManager.Instance.AddToChosenRogue("S01");

        // A description is set first so an empty text afterwards shows that PopulateRogueBox
        // cleared it.
        card.description.text = "S01_4";
        card.PopulateRogueBox(entry);

        Assert.Equal("Level 4 > MAX", card.skillLevel.text);
        Assert.Equal("", card.description.text);
    }

    [Fact]
    public void Resetting_the_rogue_pools_for_a_new_run_holds_each_skill_and_limit_break_once()
    {
        Host.Boot(() =>
        {
            Host.Add<PlayerDataHolder>("PlayerDataHolder");
            var manager = Host.Add<RogueChoiceManager>("RogueChoiceManager");
            Set(manager, "skillPoolAsset", Asset<RogueSkillPool>(("skills", new List<RogueSkillPool.SkillEntry> { SkillEntry("S01", 1) })));
            Set(manager, "lbPoolAsset", Asset<RogueLBPool>(("lb", new List<RogueLBPool.LBEntry> { new RogueLBPool.LBEntry { lbId = "LB01" } })));
        });
        // Half a second for the manager to build its pools.
        EngineHost.Step(30);
        Assert.Single(RogueChoiceManager.Instance.SkillPool);

        // Called after the pools are already built, so a single entry in each shows the reset does
        // not add duplicates.
        RogueChoiceManager.Instance.ResetPool();

        Assert.Equal("S01", Assert.Single(RogueChoiceManager.Instance.SkillPool).Id);
        Assert.Equal("LB01", Assert.Single(RogueChoiceManager.Instance.LBPool).lbId);
    }
}
