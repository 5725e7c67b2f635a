/*
 * Drives player data through the story engine's custom script commands and the save system. Each
 * test starts with no save file so earlier tests leave nothing behind, boots a scene holding
 * PlayerDataHolder, then plays small inline scripts or calls the holder directly. EngineHost.Step
 * advances frames, which is how waits on scene loads, engine startup and audio fades are observed
 * partway and after completion.
 */
using Naninovel;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StoryTests
{
    /// <summary>A fresh start with no save on disk and the persistent data holder in the first scene.</summary>
    static PlayerDataHolder BootWithoutSave()
    {
        // Deleting first keeps a save written by an earlier test from being loaded by the holder.
        SaveSystem.DeletePlayerData();
        Host.Boot(() => Host.Add<PlayerDataHolder>("PlayerData"));
        return PlayerDataHolder.Instance;
    }

    [Fact]
    public void NewGame_and_addProgress_commands_played_from_a_script_change_the_player_data()
    {
        BootWithoutSave();
        // Script lines are separated by newlines, and each @ line runs one command in order.
        NaninovelHost.AddScript("Prologue", "@newGame\n@addProgress id:PrologueSeen");
        NaninovelHost.Initialize();
        Engine.GetService<IScriptPlayer>().PreloadAndPlayAsync("Prologue");
        EngineHost.Step();

        var data = PlayerDataHolder.Instance.PlayerData;
        // A new game sets the character list to O, A, T, and the story progress holds only the
        // single id added after it.
        Assert.Equal(new[] { "O", "A", "T" }, data.Character);
        Assert.Equal(new[] { "PrologueSeen" }, data.Story);
    }

    [Fact]
    public void ChangeScene_command_holds_the_script_until_the_scene_has_loaded()
    {
        BootWithoutSave().InitializeNewGame();
        NaninovelHost.AddScript("ToBattle", "@changeScene Battle\n@addProgress id:Arrived");
        NaninovelHost.Initialize();
        var player = Engine.GetService<IScriptPlayer>();
        player.PreloadAndPlayAsync("ToBattle");
        // Right after play starts the line after @changeScene has not run, because the script
        // waits for the scene load.
        Assert.Empty(PlayerDataHolder.Instance.PlayerData.Story);

        EngineHost.Step(2);
        Assert.Equal("Battle", SceneManager.GetActiveScene().name);
        Assert.Equal(new[] { "Arrived" }, PlayerDataHolder.Instance.PlayerData.Story);
        // Two frames are enough for the load, the remaining line, and the player stopping.
        Assert.False(player.Playing);
    }

    [Fact]
    public void SetupAVG_in_a_scene_where_the_story_engine_has_not_started_starts_it_and_plays_its_script()
    {
        SaveSystem.DeletePlayerData();
        Host.Boot(() =>
        {
            Host.Add<PlayerDataHolder>("PlayerData");
            NaninovelHost.AddScript("Opening", "@newGame\n@addProgress id:OpeningSeen");
            var setup = Host.Add<SetupAVG>("Setup");
            setup.ScriptName = "Opening";
            // A 0.1-second dependencyWaitTimeout lets SetupAVG give up waiting quickly and start
            // the engine itself within the stepped frames.
            Host.Set(setup, "dependencyWaitTimeout", 0.1f);
            Host.Add<Camera>("NaniCamera(Clone)");
        });
        // The engine is not running after boot, so the later script result comes from SetupAVG
        // starting it.
        Assert.False(Engine.Initialized);

        EngineHost.Step(480);
        Assert.Equal(new[] { "OpeningSeen" }, PlayerDataHolder.Instance.PlayerData.Story);
    }

    [Fact]
    public void A_new_game_with_currency_and_story_progress_is_read_back_after_a_restart_and_is_gone_after_a_delete()
    {
        var holder = BootWithoutSave();
        holder.InitializeNewGame();
        holder.UpdateCurrency(250);
        holder.AddStoryProgress("Chapter1");

        // Resetting and booting again models a restart, so the values below must come back from
        // the save file.
        EngineHost.Reset();
        Host.Boot(() => Host.Add<PlayerDataHolder>("PlayerData"));
        var data = PlayerDataHolder.Instance.PlayerData;
        Assert.Equal(250, data.Currency);
        Assert.Equal(new[] { "Chapter1" }, data.Story);
        Assert.Equal(new[] { "O", "A", "T" }, data.Character);

        SaveSystem.DeletePlayerData();
        // After deletion the loader returns null rather than an empty record.
        Assert.Null(SaveSystem.LoadPlayerData());
    }

    [Fact]
    public void FadeBgm_with_wait_ramps_the_bgm_volume_over_its_time_before_the_script_goes_on()
    {
        BootWithoutSave().InitializeNewGame();
        NaninovelHost.AddScript("Fade", "@fadeBgm to:0 time:1 wait:true\n@addProgress id:Faded");
        NaninovelHost.Initialize();
        Engine.GetService<IScriptPlayer>().PreloadAndPlayAsync("Fade");
        var audio = Engine.GetService<IAudioManager>();

        EngineHost.Step(30);
        // Midway through the one-second fade the volume is expected near half, and wait:true keeps
        // @addProgress from running yet.
        Assert.InRange(audio.BgmVolume, 0.4f, 0.6f);
        Assert.Empty(PlayerDataHolder.Instance.PlayerData.Story);

        // Thirty-two more frames pass the end of the fade, so the volume reaches exactly 0 and the
        // script continues.
        EngineHost.Step(32);
        Assert.Equal(0f, audio.BgmVolume);
        Assert.Equal(new[] { "Faded" }, PlayerDataHolder.Instance.PlayerData.Story);
    }
}
