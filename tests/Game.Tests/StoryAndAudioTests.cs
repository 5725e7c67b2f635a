// The story commands, the story's hooks into the scenes, audio, cutscenes and timelines.
using System.Linq;
using System.Reflection;
using Naninovel;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Localization;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using Xunit;
using static Host;

public class StoryAndAudioTests
{
    static IScriptPlayer Play(string text)
    {
        // The first step lets the booted scene start. The script is registered before the engine
        // initializes, and the play call is not awaited, so the last step lets it run to its first
        // printed line before the caller checks state.
        EngineHost.Step();
        NaninovelHost.AddScript("Story", text);
        NaninovelHost.Initialize();
        var player = Engine.GetService<IScriptPlayer>();
        player.PreloadAndPlayAsync("Story");
        EngineHost.Step();
        return player;
    }

    /// <summary>The player clicks past a printed line.</summary>
    static void Continue()
    {
        // Press and release fall on separate steps, so each call is a fresh press and two calls in
        // a row advance two lines.
        NaninovelHost.SetInput("Continue", true);
        EngineHost.Step();
        NaninovelHost.SetInput("Continue", false);
        EngineHost.Step();
    }

    [Fact]
    public void Battle_story_commands_pause_and_resume_combat_drive_Live2D_and_trigger_scene_events()
    {
        CombatManager combat = null;
        CanvasGroup hud = null;
        Animator live2D = null;
        // One counter per event index of the Stage trigger.
        int[] fired = new int[2];
        Host.Boot(() =>
        {
            combat = Host.Add<CombatManager>("Combat");
            combat.gameObject.AddComponent<Suspend>();
            Set(combat, "pauseScreen", new GameObject("Pause"));
            Set(combat, "resultsScreen", new GameObject("Results"));
            var uiCam = Host.Add<Camera>("UI Cam");
            // The CanvasGroup on the UI camera's object is the HUD whose alpha the pause and
            // resume commands are checked against.
            hud = uiCam.gameObject.AddComponent<CanvasGroup>();
            live2D = Host.Add<Animator>("Live2D");
            live2D.runtimeAnimatorController = EngineHost.AnimatorController("L2D",
                new[] { new AnimatorControllerParameter { name = "Part", type = AnimatorControllerParameterType.Int } });
            live2D.gameObject.AddComponent<Live2DController>();
            var trigger = Host.Add<CustomEventTrigger>("Stage");
            var events = new[] { new UnityEvent(), new UnityEvent() };
            events[0].AddListener(() => fired[0]++);
            events[1].AddListener(() => fired[1]++);
            Set(trigger, "events", events);
        });

        // The script stops at Paused. after the pause, Live2D and event commands, then at Frozen.
        // after @resumeGame and @stopTime, and it ends after @resumeTime and @setAutoPlay.
        var player = Play("@pauseGame\n@Live2D 2\n@triggerEvent Stage index:1\n@triggerEvent Stage\n@triggerEvent Stage delay:0.5\nPaused.\n"
            + "@resumeGame\n@stopTime\nFrozen.\n@resumeTime\n@setAutoPlay true");
        // At the first printed line, combat is in Dialogue and the HUD is hidden.
        Assert.Equal(CombatManager.GameState.Dialogue, combat.currentState);
        Assert.Equal(0f, hud.alpha);
        Assert.Equal(2, live2D.GetInteger("Part"));
        // Worked: index:1 gives [0, 1]; the trigger with no index fires both events, giving [1,
        // 2]; the trigger with delay:0.5 has not fired yet.
        Assert.Equal(new[] { 1, 2 }, fired);

        Continue();
        Assert.Equal(1f, hud.alpha);
        // After @resumeGame and @stopTime, the HUD alpha is back at 1 and the state is Paused,
        // with Gameplay recorded as the previous state.
        Assert.Equal(CombatManager.GameState.Paused, combat.currentState);
        Assert.Equal(CombatManager.GameState.Gameplay, combat.previousState);

        Continue();
        Assert.Equal(CombatManager.GameState.Gameplay, combat.currentState);
        // @setAutoPlay true has taken effect, and the script has run out of lines.
        Assert.True(player.AutoPlayActive);
        Assert.False(player.Playing);
        EngineHost.Step(30);
        // Within 30 steps the half-second delayed trigger fires both events once more, giving [2,
        // 3].
        Assert.Equal(new[] { 2, 3 }, fired);
    }

    [Fact]
    public void Story_commands_set_and_clear_the_restore_point_flag_the_loss_streak_save_a_gallery_item_and_show_a_hint()
    {
        // Stored player and gallery data are deleted first, so data left by an earlier run cannot
        // satisfy the checks.
        SaveSystem.DeletePlayerData();
        GallerySaveSystem.DeleteGalleryData();
        TMPro.TextMeshProUGUI hintText = null;
        CanvasGroup hintPanel = null;
        Host.Boot(() =>
        {
            LocalizationHost.AddLocale("en", "English");
            // An English entry mapping hint.jump to "Press jump" lets the hint text be checked
            // after localization.
            LocalizationHost.SetEntry("en", "Stage", "hint.jump", "Press jump");
            Host.Add<PlayerDataHolder>("PlayerData");
            Host.Add<GallerySave>("Gallery");
            var hints = Host.Add<HintSystem>("Hints");
            hintText = new GameObject("Text").AddComponent<TMPro.TextMeshProUGUI>();
            hintText.transform.SetParent(hints.transform);
            hintPanel = hintText.gameObject.AddComponent<CanvasGroup>();
            // HintMessage is a private nested type. It is built and filled by reflection, then
            // added to the private hintMessages list, pairing the id Jump with the key hint.jump.
            var message = System.Activator.CreateInstance(typeof(HintSystem).GetNestedType("HintMessage", BindingFlags.NonPublic));
            Set(message, "messageID", "Jump");
            Set(message, "messageKey", "hint.jump");
            var list = (System.Collections.IList)typeof(HintSystem).GetField("hintMessages", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hints);
            list.Add(message);
            Set(hints, "hintText", hintText);
        });
        // A new game is set up after boot and before the script, and the script's commands then
        // write into its player data.
        PlayerDataHolder.Instance.InitializeNewGame();

        // The first segment runs up to Saved.; the second runs after one Continue.
        Play("@setRestorePoint scene:AVG script:Chapter1\n@setConsecutiveLossReached\n@saveGallery CG01\n@showHint Jump\nSaved.\n"
            + "@clearRestorePoint\n@showHint stop:true");
        EngineHost.Step(60);
        var holder = PlayerDataHolder.Instance;
        Assert.True(holder.HasValidRestorePoint());
        Assert.Equal("Chapter1", holder.GetRestorePointScript());
        // ConsecutiveLossReached is read from the class, not from the holder instance.
        Assert.True(PlayerDataHolder.ConsecutiveLossReached);
        // The gallery item is read back from the saved gallery data, not from the component.
        Assert.Contains("CG01", GallerySaveSystem.LoadGalleryData().GalleryItems);
        Assert.Equal("Press jump", hintText.text);
        Assert.Equal(1f, hintPanel.alpha);

        Continue();
        // The second segment clears the restore point, and @showHint stop:true takes the panel
        // alpha back to 0.
        Assert.False(holder.HasValidRestorePoint());
        Assert.Equal(0f, hintPanel.alpha);
    }

    [Fact]
    public void Presentation_commands_shake_the_camera_flash_the_screen_pause_a_timeline_and_crossfade_the_bgm()
    {
        Camera camera = null;
        PlayableDirector intro = null;
        Host.Boot(() =>
        {
            camera = Host.Add<Camera>("Main Camera");
            // @cameraShake acts on the camera's local position, which is checked below.
            camera.gameObject.AddComponent<CameraShake>();
            intro = Host.Add<PlayableDirector>("Intro");
            intro.playableAsset = TimelineHost.CreateTimeline("Intro", 10);
        });
        NaninovelHost.Initialize();
        // Title starts before the script so @changeBgm has a track to crossfade from.
        Engine.GetService<IAudioManager>().PlayBgmAsync("Title");

        // wait:true holds the script on the 0.5 s shake, so the timeline pause, the flash and the
        // BGM change run only after the shake.
        var player = Play("@cameraShake duration:0.5 magnitude:0.4 wait:true\n@controlTimeline Intro control:pause\n"
            + "@flash type:color color:red duration:1 intensity:0.8\n@changeBgm Battle\nShown.\n@controlTimeline control:resume");
        EngineHost.Step(10);
        Assert.NotEqual(Vector3.zero, camera.transform.localPosition);
        // Ten steps in, the shake is under way and the intro has not yet been paused.
        Assert.Equal(PlayState.Playing, intro.state);

        // By 60 steps (1 s), the shake has ended with the camera back at zero, the intro is
        // paused, and the flash shows red with the 0.8 intensity as its alpha.
        EngineHost.Step(50);
        Assert.Equal(Vector3.zero, camera.transform.localPosition);
        Assert.Equal(PlayState.Paused, intro.state);
        var flash = GameObject.Find("FlashImage").GetComponent<UnityEngine.UI.Image>();
        Assert.Equal(new Color(1, 0, 0, 0.8f), flash.color);

        // At 125 steps the 1 s flash is gone while Title and Battle both still play in the
        // crossfade; by 245 steps only Battle remains.
        EngineHost.Step(65);
        Assert.Null(GameObject.Find("FlashImage"));
        Assert.Equal(new[] { "Title", "Battle" }, NaninovelHost.PlayingBgm());
        EngineHost.Step(120);
        Assert.Equal(new[] { "Battle" }, NaninovelHost.PlayingBgm());

        // @controlTimeline with no name resumes the intro that the earlier command paused, and the
        // script then ends.
        Continue();
        Assert.Equal(PlayState.Playing, intro.state);
        Assert.False(player.Playing);
    }

    [Fact]
    public void cameraShake_setParams_changes_only_the_values_the_script_gives()
    {
        CameraShake shake = null;
        Host.Boot(() => shake = Host.Add<Camera>("Main Camera").gameObject.AddComponent<CameraShake>());

        // The continuous shake sets intensity 0.6 and frequency 3. setParams gives only frequency
        // 2, so the intensity must stay at 0.6.
        Play("@cameraShake type:continuous intensity:0.6 frequency:3 transition:0\n@cameraShake type:setParams frequency:2 transition:0");
        EngineHost.Step(5);
        Assert.Equal(0.6f, shake.ContinuousIntensity, 3);
        Assert.Equal(2f, shake.ContinuousFrequency, 3);
    }

    [Fact]
    public void controlTimeline_pause_waits_for_a_named_timeline_that_has_not_started_yet_and_pauses_it()
    {
        PlayableDirector intro = null;
        Host.Boot(() =>
        {
            intro = Host.Add<PlayableDirector>("Intro");
            // With playOnAwake off, the intro has not started when the pause command runs.
            intro.playOnAwake = false;
            intro.playableAsset = TimelineHost.CreateTimeline("Intro", 10);
        });

        Play("@controlTimeline Intro control:pause\nShown.");
        EngineHost.Step(10);
        // It starts only after the command. Two steps later it must be paused with its graph still
        // valid, so the pause neither stopped it nor destroyed the graph.
        intro.Play();
        EngineHost.Step(2);
        Assert.Equal(PlayState.Paused, intro.state);
        Assert.True(intro.playableGraph.IsValid());
    }

    [Fact]
    public void A_voice_stopper_disabled_and_enabled_again_still_stops_the_voice_when_the_next_line_prints()
    {
        SimpleVoiceStop stopper = null;
        Host.Boot(() =>
        {
            NaninovelHost.Initialize();
            stopper = Host.Add<SimpleVoiceStop>("VoiceStop");
        });

        Play("First.\nSecond.");
        // Disabling and enabling a step apart checks that the stopper still acts on the next
        // printed line after the cycle.
        stopper.enabled = false;
        EngineHost.Step();
        stopper.enabled = true;
        EngineHost.Step();
        NaninovelHost.PlayVoice("Voice/First");
        Continue();
        // The voice played on First. must be stopped once Continue prints Second.
        Assert.Null(Engine.GetService<IAudioManager>().GetPlayedVoicePath());
    }

    [Fact]
    public void RobustVoiceStop_force_stops_a_voice_that_plays_past_its_longest_length()
    {
        Host.Boot(() =>
        {
            NaninovelHost.Initialize();
            Host.Add<RobustVoiceStop>("VoiceStop");
        });
        EngineHost.Step();
        NaninovelHost.PlayVoice("Voice/Long");
        // At about 1/60 s per step, the voice is still playing at about 9.5 s here and stopped by
        // about 11 s below, so the forced stop falls between.
        EngineHost.Step(570);
        Assert.Equal("Voice/Long", Engine.GetService<IAudioManager>().GetPlayedVoicePath());
        EngineHost.Step(90);
        Assert.Null(Engine.GetService<IAudioManager>().GetPlayedVoicePath());
    }

    [Fact]
    public void Stage_story_commands_start_the_round_resume_the_boss_control_the_puzzle_and_spawn_a_companion()
    {
        GameObject hud = null, banner = null;
        AdvancedBossStateMachine boss = null;
        Spawner1 slot = null;
        bool puzzleStarted = false;
        Host.Boot(() =>
        {
            var start = Host.Add<GameStart>("GameStart");
            start.hud = hud = new GameObject("HUD");
            start.gameStartText = banner = new GameObject("Banner");
            boss = Host.Add<AdvancedBossStateMachine>("Boss");
            // There are two phases, the second named Phase 2; SetPhase(1) below moves the boss to
            // it.
            Set(boss, "phases", new[] { new AdvancedBossState(), new AdvancedBossState { phaseName = "Phase 2" } });
            // The monitor's object is named BossRoomMonitor, the name that @bossResume gives.
            Host.Add<BossPhaseMonitor>("BossRoomMonitor");
            var puzzle = Host.Add<SequentialPuzzleManager>("DefaultPuzzle");
            puzzle.onPuzzleStart = new UnityEvent();
            puzzle.onPuzzleStart.AddListener(() => puzzleStarted = true);

            var data = ScriptableObject.CreateInstance<CharacterScriptableObject>();
            Set(data, "internalName", "Alith");
            var alith = EngineHost.MarkPrefab(new GameObject("AlithPrefab"));
            // The prefab's character data carries internalName Alith, the value later checked as
            // the spawner's UnitCharacter. The PrefabManager entry is found by the name Alith.
            alith.AddComponent<UnitsStats>().characterData = data;
            var prefabs = Host.Add<PrefabManager>("Prefabs");
            prefabs.prefabsList = new System.Collections.Generic.List<PrefabManager.PrefabEntry> { new PrefabManager.PrefabEntry { name = "Alith", prefab = alith } };
            var formation = Host.Add<FormationSpawnManager>("Formation");
            formation.spawners = new Spawner1[3];
            for (int i = 0; i < 3; i++)
            {
                formation.spawners[i] = new GameObject("Spawner" + i).AddComponent<Spawner1>();
                formation.spawners[i].parentObject = formation.spawners[i].gameObject;
            }
            var spawners = formation.spawners;
            (formation.position1, formation.position2, formation.position3) = (spawners[0].transform, spawners[1].transform, spawners[2].transform);
            slot = formation.spawners[0];
        });
        EngineHost.Step();
        boss.SetPhase(1);
        EngineHost.Step(40);
        // Forty steps after the phase change, the boss is suspended and the HUD hidden, which is
        // the state @bossResume and @gameStart must end.
        Assert.Equal(BossState.Suspend, boss.CurrentState);
        Assert.False(hud.activeSelf);

        Play("@gameStart\n@puzzleControl\n@puzzleControl state:start\n@spawnCharAli\n@bossResume BossRoomMonitor");
        // @puzzleControl with no state must log an unknown-state line, while state:start raises
        // onPuzzleStart.
        Assert.Contains(Host.Log, l => l.StartsWith("[Naninovel] Unknown puzzle control state"));
        // @gameStart shows the banner at full alpha at once.
        Assert.Equal(1f, banner.GetComponent<CanvasGroup>().alpha);
        Assert.True(puzzleStarted);
        Assert.Equal("Alith", slot.UnitCharacter);
        Assert.NotNull(slot.transform.Find("Alith"));
        Assert.NotEqual(BossState.Suspend, boss.CurrentState);
        Assert.False(Object.FindObjectOfType<BossPhaseMonitor>().IsTransitionInProgress);

        // After 95 more steps the banner has faded to 0 and the HUD is shown.
        EngineHost.Step(95);
        Assert.True(hud.activeSelf);
        Assert.Equal(0f, banner.GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void Walking_into_a_DialogueTrigger_plays_its_script_with_the_UI_back_input_gated_and_the_voice_stopped_on_dismissal()
    {
        CombatManager combat = null;
        Rigidbody2D player = null;
        GameObject settings = null;
        Host.Boot(() =>
        {
            NaninovelHost.Initialize();
            NaninovelHost.AddScript("Meet", "Hello.\n@addProgress id:Met\nBye.");
            Host.Add<PlayerDataHolder>("PlayerData");
            combat = Host.Add<CombatManager>("Combat");
            combat.gameObject.AddComponent<Suspend>();
            Set(combat, "pauseScreen", new GameObject("Pause"));
            Set(combat, "resultsScreen", new GameObject("Results"));
            // The UI hider, input gate and voice stop are added before the trigger, so story UI
            // and input can be shown to be off outside dialogue and on inside it.
            Host.Add<NaninovelUIHider>("UIHider");
            Host.Add<NaninovelDialogueInputGate>("InputGate");
            Host.Add<VoiceStopOnDismissal>("VoiceStop");
            var trigger = Host.Add<DialogueTrigger>("Meeting");
            trigger.ScriptName = "Meet";
            // The trigger BoxCollider2D at x 5 is what the player walks into.
            trigger.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
            trigger.transform.position = new Vector3(5, 0, 0);
            player = Host.Add<Rigidbody2D>("Player");
            player.gameObject.tag = "Player";
            // Gravity 0 keeps the player moving in a straight line toward the trigger.
            player.gravityScale = 0f;
            player.gameObject.AddComponent<CircleCollider2D>();
            settings = new GameObject("Settings");
            // Settings starts inactive; activating it later must block story input while it is
            // shown.
            settings.SetActive(false);
            settings.AddComponent<NaninovelInputBlockerWhenActive>();
        });
        PlayerDataHolder.Instance.InitializeNewGame();
        var input = Engine.GetService<IInputManager>();
        var script = Engine.GetService<IScriptPlayer>();
        EngineHost.Step(30);
        // Before any dialogue, story UI is not rendered and story input is off.
        Assert.False(Engine.GetService<ICameraManager>().RenderUI);
        Assert.False(input.ProcessInput);

        // Worked: at 10 units/s the player covers 5 units in 30 steps and reaches the trigger at x
        // 5.
        player.velocity = new Vector2(10, 0);
        EngineHost.Step(30);
        Assert.Equal(CombatManager.GameState.Dialogue, combat.currentState);
        Assert.Equal("Meet", script.PlayedScript?.Name);
        Assert.True(Engine.GetService<ICameraManager>().RenderUI);
        Assert.True(input.ProcessInput);

        NaninovelHost.PlayVoice("Voice/Hello");
        // While settings is shown, Continue must not advance, so no progress is recorded and the
        // voice keeps playing.
        settings.SetActive(true);
        EngineHost.Step();
        Continue();
        Assert.False(input.ProcessInput);
        Assert.Empty(PlayerDataHolder.Instance.PlayerData.Story);
        Assert.Equal("Voice/Hello", Engine.GetService<IAudioManager>().GetPlayedVoicePath());

        // With settings hidden again, Continue runs @addProgress and prints Bye., and dismissing
        // Hello. stops the voice.
        settings.SetActive(false);
        EngineHost.Step();
        Continue();
        Assert.Equal(new[] { "Met" }, PlayerDataHolder.Instance.PlayerData.Story);
        Assert.Null(Engine.GetService<IAudioManager>().GetPlayedVoicePath());
    }

    [Fact]
    public void ChangeAVGScript_opens_the_AVG_scene_in_novel_mode_with_that_script_and_conditionalTransition_returns_to_adventure_mode()
    {
        // Saved player data is removed so the new game below starts from nothing.
        SaveSystem.DeletePlayerData();
        Camera naninovelCamera = null, adventureCamera = null, fieldCamera = null;
        Host.Boot(() =>
        {
            Host.Add<GameManager>("GameManager");
            Host.Add<PlayerDataHolder>("PlayerData");
            naninovelCamera = Host.Add<Camera>("NaniCamera(Clone)");
            // The Naninovel camera is kept across scene loads and disabled before the change, so
            // it can only be enabled later by the switch into novel mode.
            Object.DontDestroyOnLoad(naninovelCamera.gameObject);
            NaninovelHost.SetCamera(naninovelCamera);
            NaninovelHost.AddScript("Chapter2", "@addProgress id:Ch2\nWelcome.\n@conditionalTransition scene:Field");
        }, "Battle");
        PlayerDataHolder.Instance.InitializeNewGame();
        naninovelCamera.enabled = false;
        EngineHost.SetSceneContent("AVG", () =>
        {
            // A 0.1 s dependency timeout keeps SetupAVG from holding up the steps.
            Set(Host.Add<SetupAVG>("Setup"), "dependencyWaitTimeout", 0.1f);
            adventureCamera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        });
        EngineHost.SetSceneContent("Field", () =>
        {
            fieldCamera = Host.Add<Camera>("Main Camera");
            // The field camera starts disabled, so finding it enabled later shows that the return
            // to adventure mode turned it on.
            fieldCamera.enabled = false;
            Host.Add<SetupGame>("Setup");
        });

        Play("@changeAVGScript Chapter2");
        // After 200 steps the AVG scene is active in novel mode: the adventure camera is off, the
        // Naninovel camera is on, and Chapter2's first command has recorded Ch2.
        EngineHost.Step(200);
        Assert.Equal("AVG", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.False(adventureCamera.enabled);
        Assert.True(naninovelCamera.enabled);
        Assert.Equal(new[] { "Ch2" }, PlayerDataHolder.Instance.PlayerData.Story);

        // Continue moves past Welcome. to @conditionalTransition scene:Field, which loads Field,
        // gives the view back to its camera, turns story input off and ends the script.
        Continue();
        EngineHost.Step(20);
        Assert.Equal("Field", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.True(fieldCamera.enabled);
        Assert.False(naninovelCamera.enabled);
        Assert.False(Engine.GetService<IInputManager>().ProcessInput);
        Assert.False(Engine.GetService<IScriptPlayer>().Playing);
    }

    [Fact]
    public void An_adventure_command_in_a_script_cuts_story_input_stops_the_script_and_resets_the_story_state()
    {
        Host.Boot();
        // @adventure runs before Never. prints, so the script stops without printing it; the null
        // PlayedScript shows that the story state was reset.
        var player = Play("@adventure\nNever.");
        EngineHost.Step(5);
        Assert.False(Engine.GetService<IInputManager>().ProcessInput);
        Assert.False(player.Playing);
        Assert.Null(player.PlayedScript);
    }

    [Fact]
    public void BGMController_pause_holds_the_track_and_resume_plays_it_on_from_where_it_stopped()
    {
        BGMController bgm = null;
        Host.Boot(() =>
        {
            // One BGM pool with two sources.
            AddSoundManager((AudioEnums.SoundCategory.BGM, AudioHost.CreateGroup("BGM"), 2));
            bgm = Host.Add<BGMController>("BGM");
            Set(bgm, "defaultTrackName", "Theme");
            Set(bgm, "bgmTracks", new System.Collections.Generic.List<BGMController.BGMTrack> { new BGMController.BGMTrack
                { name = "Theme", clip = AudioHost.CreateClip("theme", 10f), useNormalLoop = true } });
        });
        EngineHost.Step(60);
        // After about 1 s of play, exactly one source is playing the Theme.
        var playing = Object.FindObjectsOfType<AudioSource>().Single(s => s.isPlaying);

        bgm.PauseBGM();
        // The pause lasts 30 steps, about 0.5 s.
        EngineHost.Step(30);
        Assert.DoesNotContain(Object.FindObjectsOfType<AudioSource>(), s => s.isPlaying);

        bgm.ResumeBGM();
        EngineHost.Step();
        // Resume must use the same source and continue from about 1 s, so the paused half second
        // did not advance the track.
        Assert.Same(playing, Object.FindObjectsOfType<AudioSource>().Single(s => s.isPlaying));
        Assert.InRange(playing.time, 0.9f, 1.2f);
    }

    [Fact]
    public void BGMController_plays_a_track_added_with_the_default_loop_end_to_the_clips_end_and_loops_back_to_its_start()
    {
        BGMController bgm = null;
        Host.Boot(() =>
        {
            AddSoundManager((AudioEnums.SoundCategory.BGM, AudioHost.CreateGroup("BGM"), 1));
            bgm = Host.Add<BGMController>("BGM");
        });
        // The loop start is 2 s with no loop end given, so the loop ends at the clip's 10 s end.
        bgm.AddBGMTrack("FirstPick", AudioHost.CreateClip("first", 10f), "00:02:000");
        bgm.PlayBGM("FirstPick");
        EngineHost.Step(60);
        var playing = Object.FindObjectsOfType<AudioSource>().Single(s => s.isPlaying);
        Assert.InRange(playing.time, 0.9f, 1.1f);

        EngineHost.Step(600);
        Assert.True(playing.isPlaying);
        // Worked: 60 + 600 steps ≈ 11 s; passing the 10 s end wraps to 2 s, and the remaining 1 s
        // gives about 3 s.
        Assert.InRange(playing.time, 2.9f, 3.1f);
    }

    /// <summary>A SoundManager with a pool of sources per category, as its inspector sets it.</summary>
    static SoundManager AddSoundManager(params (AudioEnums.SoundCategory category, AudioMixerGroup group, int sources)[] pools)
    {
        var sound = Host.Add<SoundManager>("SoundManager");
        // AudioSourceGroup is a private nested type. An array of it is created by reflection, one
        // element per pool holding its category, mixer group and source count, and assigned
        // together with a marked source prefab.
        var groupType = typeof(SoundManager).GetNestedType("AudioSourceGroup", BindingFlags.NonPublic);
        var groups = System.Array.CreateInstance(groupType, pools.Length);
        for (int i = 0; i < pools.Length; i++)
        {
            var group = System.Activator.CreateInstance(groupType);
            Set(group, "audioCategoryMixer", new AudioCategoryMixer { category = pools[i].category, mixerGroup = pools[i].group });
            Set(group, "sourceCount", pools[i].sources);
            groups.SetValue(group, i);
        }
        Set(sound, "audioSourceGroups", groups);
        Set(sound, "audioSourcePrefab", EngineHost.MarkPrefab(new GameObject("Source")).AddComponent<AudioSource>());
        return sound;
    }

    [Fact]
    public void SoundManager_plays_by_category_at_its_volume_from_pooled_sources_BGM_loops_between_its_points_and_audioGroupStop_fades_a_category()
    {
        // Shared settings and PlayerPrefs are cleared, so the SFX volume saved below is the only
        // one in effect.
        SettingsSaver.DeleteSharedSettingsFile();
        PlayerPrefs.DeleteAll();
        var sfx = AudioHost.CreateGroup("SFX");
        var hit = AudioHost.CreateClip("hit", 1f);
        var click = AudioHost.CreateClip("click", 0.2f);
        Button button = null;
        Host.Boot(() =>
        {
            AddSoundManager((AudioEnums.SoundCategory.SFX, sfx, 2), (AudioEnums.SoundCategory.BGM, AudioHost.CreateGroup("BGM"), 1));
            Host.Add<AudioGroupController>("AudioGroups");
            var bgm = Host.Add<BGMController>("BGM");
            Set(bgm, "defaultTrackName", "Theme");
            Set(bgm, "bgmTracks", new System.Collections.Generic.List<BGMController.BGMTrack> { new BGMController.BGMTrack
                { name = "Theme", clip = AudioHost.CreateClip("theme", 10f), loopStartTime = "00:02:000", loopEndTime = "00:05:000" } });
            Host.Add<EventSystem>("EventSystem");
            var ui = Host.Add<UISoundController>("UI");
            ui.buttonSounds = new UISoundController.ButtonSounds { defaultClick = click };
            button = new GameObject("Start").AddComponent<Button>();
            button.transform.SetParent(ui.transform);
        });
        EngineHost.Step(10);
        SettingsSaver.SaveSFXVolume(0.5f);
        var sound = SoundManager.Instance;

        var first = sound.PlaySound(hit, AudioEnums.SoundCategory.SFX, 0.8f);
        var second = sound.PlaySound(AudioHost.CreateClip("slash", 1f), AudioEnums.SoundCategory.SFX);
        Assert.True(first.isPlaying);
        // Worked: the requested 0.8 × the saved 0.5 SFX volume = 0.4.
        Assert.Equal(0.4f, first.volume, 3);
        Assert.Same(sfx, first.outputAudioMixerGroup);
        Assert.NotSame(first, second);
        // With both SFX sources busy, a third request comes back on the first source.
        Assert.Same(first, sound.PlaySound(hit, AudioEnums.SoundCategory.SFX));

        EngineHost.Step(70);
        // By 70 steps the 1 s hit has ended.
        Assert.False(first.isPlaying);
        // A pointer click on a button under the UISoundController plays its default click, the one
        // SFX sound playing now.
        ExecuteEvents.Execute(button.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        var groups = Object.FindObjectOfType<AudioGroupController>();
        Assert.Equal(1, groups.GetPlayingCount(AudioEnums.SoundCategory.SFX));
        var theme = sound.GetComponentsInChildren<AudioSource>().Single(s => s.name.StartsWith("BGM"));
        // The theme has played for about 80 steps, roughly 1.3 s, which is before its 2 s loop
        // start.
        Assert.InRange(theme.time, 1.2f, 1.5f);

        EngineHost.Step(240);
        Assert.True(theme.isPlaying);
        // Worked: 1.3 + 4 = 5.3 s passes the 5 s loop end and wraps to 2 s, giving about 2.3 s.
        Assert.InRange(theme.time, 2.2f, 2.8f);

        // Played at volume 1, this source sounds at 0.5 under the saved SFX volume.
        var last = sound.PlaySound(hit, AudioEnums.SoundCategory.SFX, 1f, false, false, 0, true);
        var player = Play("@audioGroupStop category:SFX fade:true duration:0.5 wait:true");
        EngineHost.Step(15);
        // Fifteen steps into the 0.5 s fade, the 0.5 volume has fallen to between 0.1 and 0.4, and
        // wait:true keeps the script playing.
        Assert.InRange(last.volume, 0.1f, 0.4f);
        Assert.True(player.Playing);
        EngineHost.Step(20);
        Assert.False(last.isPlaying);
        // Once stopped, the source's volume is back at 0.5, the BGM category was left playing, and
        // the script finished with the fade.
        Assert.Equal(0.5f, last.volume, 3);
        Assert.True(theme.isPlaying);
        Assert.False(player.Playing);
    }

    [Fact]
    public void A_cutscene_suspends_combat_switches_camera_mutes_music_pauses_the_other_timeline_and_gives_everything_back_when_it_ends()
    {
        CombatManager combat = null;
        Camera main = null, cutsceneCamera = null;
        PlayableDirector intro = null, cutscene = null;
        CutsceneController controller = null;
        // The mixer's BGM Volume starts at -5, the value that must come back after the cutscene.
        var mixer = AudioHost.CreateMixer("Main", ("BGM Volume", -5f));
        bool completed = false;
        Host.Boot(() =>
        {
            combat = Host.Add<CombatManager>("Combat");
            combat.gameObject.AddComponent<Suspend>();
            Set(combat, "pauseScreen", new GameObject("Pause"));
            Set(combat, "resultsScreen", new GameObject("Results"));
            main = Host.Add<Camera>("Main Camera");
            main.tag = "MainCamera";
            main.transform.position = new Vector3(1, 2, -10);
            intro = Host.Add<PlayableDirector>("Intro");
            var cameraTrack = ScriptableObject.CreateInstance<AnimationTrack>();
            intro.playableAsset = TimelineHost.CreateTimeline("Intro", 10, cameraTrack);
            intro.SetGenericBinding(cameraTrack, main.transform);
            // The intro carries an animation track bound to the main camera and is started by
            // OneTimeTimeline; TimelineManager must pause it when the cutscene plays.
            Set(Host.Add<OneTimeTimeline>("IntroStarter"), "timeline", intro);
            Host.Add<TimelineManager>("Timelines");

            var root = new GameObject("Cutscene");
            cutsceneCamera = new GameObject("CutsceneCamera").AddComponent<Camera>();
            cutsceneCamera.transform.SetParent(root.transform);
            cutscene = new GameObject("Director").AddComponent<PlayableDirector>();
            cutscene.transform.SetParent(root.transform);
            cutscene.playableAsset = TimelineHost.CreateTimeline("Cutscene", 3);
            cutscene.playOnAwake = false;
            // Wrap mode None lets the 3 s cutscene end instead of holding or looping.
            cutscene.extrapolationMode = DirectorWrapMode.None;
            controller = Host.Add<CutsceneController>("CutsceneController");
            var done = new UnityEvent();
            done.AddListener(() => completed = true);
            foreach (var (field, value) in new (string, object)[] { ("cutsceneObject", root), ("timeline", cutscene), ("mainCamera", main),
                         ("cutsceneCamera", cutsceneCamera), ("muteMixerChannelsDuringCutscene", true), ("audioMixer", mixer), ("onCutsceneFullyCompleted", done) })
                Set(controller, field, value);
        });
        EngineHost.Step();
        Assert.Equal(PlayState.Playing, intro.state);
        // Registering the cutscene with the manager is what makes its playing pause the intro.
        TimelineManager.Instance.RegisterTimeline(cutscene);

        controller.PlayCutscene();
        EngineHost.Step();
        // One step after PlayCutscene, combat is in Dialogue and suspended, the main camera has
        // given way to the cutscene camera, the intro is paused and BGM Volume is muted to -80.
        Assert.Equal(CombatManager.GameState.Dialogue, combat.currentState);
        Assert.True(Suspend.instance.IsSuspended());
        Assert.False(main.enabled);
        Assert.True(cutsceneCamera.enabled && cutsceneCamera.gameObject.activeInHierarchy);
        Assert.Equal(PlayState.Playing, cutscene.state);
        Assert.Equal(PlayState.Paused, intro.state);
        mixer.GetFloat("BGM Volume", out float muted);
        Assert.Equal(-80f, muted);

        // The main camera is moved during the cutscene to check that its earlier position is put
        // back.
        main.transform.position = Vector3.zero;
        // 190 steps, about 3.2 s, pass the 3 s cutscene: cameras, position and the -5 mixer value
        // are restored, but the full-completion event has not yet fired.
        EngineHost.Step(190);
        Assert.True(main.enabled);
        Assert.False(cutsceneCamera.gameObject.activeInHierarchy);
        Assert.Equal(new Vector3(1, 2, -10), main.transform.position);
        mixer.GetFloat("BGM Volume", out float restored);
        Assert.Equal(-5f, restored);
        Assert.False(completed);

        // About 2 s later the completion event fires, the suspension lifts and combat returns to
        // Gameplay.
        EngineHost.Step(125);
        Assert.True(completed);
        Assert.False(Suspend.instance.IsSuspended());
        Assert.Equal(CombatManager.GameState.Gameplay, combat.currentState);
    }

    [Fact]
    public void MenuTimelineController_plays_show_on_enable_and_hides_after_the_hide_timeline_and_TimelineControl_pauses_where_it_was()
    {
        GameObject menu = null;
        PlayableDirector menuDirector = null, walk = null;
        TimelineControl control = null;
        TimelineAsset show = null, hide = null;
        Host.Boot(() =>
        {
            show = TimelineHost.CreateTimeline("Show", 0.5);
            hide = TimelineHost.CreateTimeline("Hide", 1);
            menu = new GameObject("Menu");
            menuDirector = menu.AddComponent<PlayableDirector>();
            var menuTimelines = menu.AddComponent<MenuTimelineController>();
            foreach (var (field, value) in new (string, object)[] { ("director", menuDirector), ("showTimeline", show), ("hideTimeline", hide) })
                Set(menuTimelines, field, value);
            control = Host.Add<TimelineControl>("Walker");
            control.director = walk = control.gameObject.AddComponent<PlayableDirector>();
            walk.playableAsset = TimelineHost.CreateTimeline("Walk", 5);
        });
        EngineHost.Step();
        // Enabling the menu at boot loads and plays the show timeline.
        Assert.Same(show, menuDirector.playableAsset);
        Assert.Equal(PlayState.Playing, menuDirector.state);

        // Pausing at (3, 4, 0), moving away and resuming checks that ResumeTimeline puts the
        // object back where the pause happened.
        control.transform.position = new Vector3(3, 4, 0);
        control.PauseTimeline();
        control.transform.position = Vector3.zero;
        EngineHost.Step(30);
        Assert.Equal(PlayState.Paused, walk.state);
        control.ResumeTimeline();
        Assert.Equal(PlayState.Playing, walk.state);
        Assert.Equal(new Vector3(3, 4, 0), control.transform.position);

        // Hide plays the 1 s hide timeline; at 0.5 s the menu is still active, and at about 1.08 s
        // it has been deactivated.
        menu.GetComponent<MenuTimelineController>().Hide();
        EngineHost.Step(30);
        Assert.Same(hide, menuDirector.playableAsset);
        Assert.True(menu.activeSelf);
        EngineHost.Step(35);
        Assert.False(menu.activeSelf);

        // Reactivating starts the show timeline again within SetActive, with no step in between.
        menu.SetActive(true);
        Assert.Same(show, menuDirector.playableAsset);
        Assert.Equal(PlayState.Playing, menuDirector.state);
    }

    /// <summary>Plays a script and checks that the timeline is held while it plays and runs on once
    /// the player has clicked past its lines.</summary>
    static void AssertTimelineHeldWhileScriptPlays(PlayableDirector timeline, string text, int lines)
    {
        var player = Play(text);
        // Ten steps let the script start and the timeline be paused; after the lines are clicked
        // past, ten more let it be resumed.
        EngineHost.Step(10);
        Assert.Equal(PlayState.Paused, timeline.state);
        for (int i = 0; i < lines; i++) Continue();
        EngineHost.Step(10);
        Assert.False(player.Playing);
        Assert.Equal(PlayState.Playing, timeline.state);
    }

    [Fact]
    public void TimelineDialogueManager_holds_its_timeline_while_a_script_plays_and_resumes_it_when_the_script_ends()
    {
        PlayableDirector timeline = null;
        Host.Boot(() =>
        {
            timeline = Host.Add<PlayableDirector>("Walk-in");
            timeline.playableAsset = TimelineHost.CreateTimeline("Walk-in", 20);
            // Added on the director's own object, with no timelineDirectors list assigned.
            timeline.gameObject.AddComponent<TimelineDialogueManager>();
        });
        NaninovelHost.Initialize();
        EngineHost.Step(10);

        AssertTimelineHeldWhileScriptPlays(timeline, "Look!\nThere.", 2);

        // A one-line script reports full progress in its first and only progress event.
        AssertTimelineHeldWhileScriptPlays(timeline, "Look!", 1);
    }

    [Fact]
    public void TimelineDialogueManager_monitors_again_after_its_object_is_deactivated_and_reactivated()
    {
        PlayableDirector timeline = null;
        TimelineDialogueManager manager = null;
        Host.Boot(() =>
        {
            timeline = Host.Add<PlayableDirector>("Walk-in");
            timeline.playableAsset = TimelineHost.CreateTimeline("Walk-in", 20);
            manager = Host.Add<TimelineDialogueManager>("Dialogue");
            // Here the directors are listed on a separate object.
            manager.timelineDirectors = new[] { timeline };
        });
        NaninovelHost.Initialize();
        EngineHost.Step(10);
        // A deactivate and reactivate cycle, a step apart, before any script plays.
        manager.gameObject.SetActive(false);
        EngineHost.Step();
        manager.gameObject.SetActive(true);

        AssertTimelineHeldWhileScriptPlays(timeline, "Look!\nThere.", 2);
    }

    [Fact]
    public void TimelineManager_pauses_again_a_timeline_resumed_after_it_paused_it()
    {
        PlayableDirector intro = null, cutscene = null;
        Host.Boot(() =>
        {
            intro = Host.Add<PlayableDirector>("Intro");
            intro.playableAsset = TimelineHost.CreateTimeline("Intro", 10);
            cutscene = Host.Add<PlayableDirector>("Cutscene");
            cutscene.playableAsset = TimelineHost.CreateTimeline("Cutscene", 3);
            cutscene.playOnAwake = false;
            Host.Add<TimelineManager>("Timelines");
        });
        EngineHost.Step();
        TimelineManager.Instance.RegisterTimeline(cutscene);

        cutscene.Play();
        // Playing a registered timeline pauses the intro at once, without a step.
        Assert.Equal(PlayState.Paused, intro.state);
        cutscene.Stop();
        // The intro is resumed by hand after the cutscene stops; the manager must pause it again
        // when the cutscene plays again.
        intro.Resume();
        cutscene.Play();
        Assert.Equal(PlayState.Paused, intro.state);
    }
}
