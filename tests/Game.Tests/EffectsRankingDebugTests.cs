// Jobs 20 (achievements), 23 (camera and screen effects), 24 (ranking, credits, showreel) and
// 25 (debug tools and cheats), through the game's own classes.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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

public class EffectsRankingDebugTests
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

    static T Get<T>(object target, string field) =>
        (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

    static T Child<T>(Component parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go.AddComponent<T>();
    }

    /// <summary>A first start with a new game in the persistent data holder, built first in the scene.</summary>
    static PlayerDataHolder BootWithNewGame(System.Action scene = null, string sceneName = null)
    {
        SaveSystem.DeletePlayerData();
        Host.Boot(() => { Host.Add<PlayerDataHolder>("PlayerData"); scene?.Invoke(); }, sceneName);
        PlayerDataHolder.Instance.InitializeNewGame();
        Host.Log.Clear();
        return PlayerDataHolder.Instance;
    }

    /// <summary>The achievements SteamAchievements was asked to unlock, in order.</summary>
    static string[] Unlocks() => Host.Log.Where(l => l.StartsWith("[SteamAchievements] Unlock "))
        .Select(l => l.Split(' ')[2]).ToArray();

    // ---------------- job 20: achievements ----------------

    [Fact]
    public void Story_shop_and_first_loss_triggers_ask_SteamAchievements_for_their_achievement_once_the_condition_is_met()
    {
        var holder = BootWithNewGame(() =>
        {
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

        holder.MarkCriteriaFulfilled("AliRoute");
        holder.UpdateShopItem("ShopMight", 3);
        Assert.Empty(Unlocks());

        holder.MarkCriteriaFulfilled("ShuRoute");
        holder.UpdateShopItem("ShopRevive", 1);
        WinCondition.Instance.TriggerLose();
        Assert.Equal(new[] { "ProgressShuStory", "Shop01", "ProgressFirstLose" }, Unlocks());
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
            timer = Child<Timer>(hud, "Timer");
            timer.timerText = timer.gameObject.AddComponent<TextMeshProUGUI>();
            timer.events = new TimedEvent[0];
            timer.time = seconds;
            hud.timer = timer;
            Host.Add<CombatAchievementMonitor>("Combat achievements");
            scene?.Invoke();
        });
        EngineHost.Step();
        timer.StartTimer();
        Host.Log.Clear();
        return timer;
    }

    [Fact]
    public void CombatAchievementMonitor_asks_for_the_quick_win_or_the_time_over_win_by_the_stage_timer()
    {
        BootStage(90f);
        EngineHost.Step(60);
        WinCondition.Instance.TriggerWin();
        Assert.Equal(new[] { "StageUnder2Min" }, Unlocks());

        BootStage(1f);
        EngineHost.Step(70);
        Assert.False(WinCondition.Instance.HasGameEnded);
        WinCondition.Instance.TriggerWin();
        Assert.Equal(new[] { "WinAtTimeOver" }, Unlocks());
    }

    [Fact]
    public void UnitLBAchievementTrigger_asks_once_when_the_units_LB_package_turns_on_during_combat()
    {
        GameObject lb = null;
        BootStage(90f, () =>
        {
            var unit = Host.Add<UnitLBAchievementTrigger>("Shu");
            Set(unit, "achievementApiName", "PowerupShu");
            lb = new GameObject("LBPackage");
            lb.transform.SetParent(unit.transform);
            lb.SetActive(false);
        });
        lb.SetActive(true);
        EngineHost.Step(3);
        Assert.Equal(new[] { "PowerupShu" }, Unlocks());

        lb.SetActive(false);
        CombatManager.instance.isGameOver = true;
        lb.SetActive(true);
        EngineHost.Step(3);
        Assert.Single(Unlocks());
    }

    // ---------------- job 24: ranking, credits and showreel ----------------

    [Fact]
    public void Rank_points_stored_in_a_won_stage_rank_the_characters_and_the_credits_load_the_first_ones_ending()
    {
        var holder = BootWithNewGame(() =>
        {
            Host.Add<CharacterRankTracker>("RankTracker");
            Host.Add<GameManager>("GameManager").gameObject.AddComponent<FadeManager>();
        }, "Stage");
        var tracker = CharacterRankTracker.Instance;
        tracker.StoreCharacterSelectorUpdate("A");
        tracker.StoreRogueBoxUpdate("T");
        tracker.StoreRogueBoxUpdate("T");
        tracker.StoreLBSwapUpdate("T");
        tracker.FinalizeRankUpdates();
        Assert.False(tracker.HasPendingUpdates());
        Assert.Equal(new[] { 2, 0, 1 }, holder.GetCharacterRanks().Find(r => r.Key == "T").Values);

        FinalCharacterRanking ranking = null;
        CreditsRankBasedSceneLoader credits = null;
        SteamFinalStageAchievementManager finalAchievement = null;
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
                { new FinalStageAchievementRule { CharacterKey = "T", AchievementApiName = "ProgressJezEnding" } });
        });
        SceneManager.LoadScene("Credits");
        EngineHost.Step();

        // (hits dealt x 5) + (hits taken x 3) + (damage taken x 2): T 2x2 + 1x5 = 9, A 1x2 + 1x3 = 5.
        Assert.Equal(new[] { "T", "A" }, ranking.RankedCharacters.Take(2).Select(r => r.CharacterKey));
        Assert.Equal(9, ranking.GetCharacterPoints("T"));
        finalAchievement.UnlockAchievementForCachedRank1();
        Assert.Equal(new[] { "ProgressJezEnding" }, Unlocks());

        credits.LoadRankBasedScene();
        EngineHost.Step(120);
        Assert.Equal("EndingT", SceneManager.GetActiveScene().name);
    }
}
