/*
 * Tests the localization and audio-ducking components against the test host. Each test builds its
 * scene in a Host.Boot callback, then advances frames with EngineHost.Step or switches
 * LocalizationSettings.SelectedLocale, and checks label text, fonts, the saved language and mixer
 * values. BootWithLocales models a first start: it wipes the shared settings file and PlayerPrefs
 * before booting. StartWithLocales boots without wiping, so a language saved by an earlier boot in
 * the same test is still there. Both register the given locale codes and their "UI"/"title"
 * entries before running the scene callback, and the tests expect the first code listed to be the
 * one selected on a fresh start.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Localization;
using UnityEngine.Localization.Components;
using UnityEngine.Localization.Settings;
using Xunit;

public class AudioLocalizationTests
{
    /// <summary>A first start: no saved settings; the scene registers the locales and the "UI" table.</summary>
    static void BootWithLocales(System.Action scene, params string[] codes)
    {
        // Clearing both stores first means a language saved by an earlier test cannot pick the
        // locale at boot.
        SettingsSaver.DeleteSharedSettingsFile();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        StartWithLocales(scene, codes);
    }

    static void StartWithLocales(System.Action scene, params string[] codes)
    {
        Host.Boot(() =>
        {
            foreach (var code in codes)
            {
                // Every locale gets a title entry reading "title in " plus its code; the
                // assertions compare against this text.
                LocalizationHost.AddLocale(code, code + " language");
                LocalizationHost.SetEntry(code, "UI", "title", "title in " + code);
            }
            // The scene's components are added only after the locales and tables exist.
            scene?.Invoke();
        });
    }

    [Fact]
    public void LocalizationManager_SetLanguage_selects_the_locale_saves_it_and_the_localized_text_follows()
    {
        string shown = null;
        LocalizeStringEventChanger changer = null;
        BootWithLocales(() =>
        {
            var label = Host.Add<LocalizeStringEvent>("Title");
            // The listener keeps the latest string the event pushes, so shown always holds what
            // the label would currently display.
            label.OnUpdateString.AddListener(s => shown = s);
            changer = label.gameObject.AddComponent<LocalizeStringEventChanger>();
            Host.Add<LocalizationManager>("Localization");
        }, "en", "ja");
        // Nothing has selected a language yet, so "title in en" shows the first registered locale
        // is the default.
        changer.ChangeStringReference("UI", "title");
        Assert.Equal("title in en", shown);

        // A single call is expected to do four things: change the selected locale, change what the
        // manager reports, refresh the label, and write "ja" through SettingsSaver.
        LocalizationManager.Instance.SetLanguage("ja");

        Assert.Equal("ja", LocalizationSettings.SelectedLocale.Identifier.Code);
        Assert.Equal("ja", LocalizationManager.Instance.GetCurrentLanguage());
        Assert.Equal("title in ja", shown);
        Assert.Equal("ja", SettingsSaver.LoadLanguage());
    }

    [Fact]
    public void TMPDisablerOnMissingLocale_hides_a_label_missing_in_the_selected_locale_and_shows_it_again_in_one_that_has_it()
    {
        TMPro.TextMeshProUGUI text = null;
        BootWithLocales(() =>
        {
            // Only "en" gets a "start" entry, so the key is missing once "ja" is selected.
            LocalizationHost.SetEntry("en", "UI", "start", "Start");
            var label = Host.Add<LocalizeStringEvent>("Start");
            text = label.gameObject.AddComponent<TMPro.TextMeshProUGUI>();
            label.gameObject.AddComponent<TMPDisablerOnMissingLocale>();
            label.OnUpdateString.AddListener(s => text.text = s);
            label.StringReference = new LocalizedString("UI", "start");
        }, "en", "ja");
        // Ten frames let the string reference resolve before the first check.
        EngineHost.Step(10);
        Assert.True(text.isActiveAndEnabled);

        LocalizationSettings.SelectedLocale = LocalizationSettings.AvailableLocales.Locales.Find(l => l.Identifier.Code == "ja");
        EngineHost.Step(10);
        Assert.False(text.isActiveAndEnabled);

        LocalizationSettings.SelectedLocale = LocalizationSettings.AvailableLocales.Locales.Find(l => l.Identifier.Code == "en");
        EngineHost.Step(10);
        Assert.Equal("Start", text.text);
        Assert.True(text.isActiveAndEnabled);
    }

    [Fact]
    public void TMPPerLocaleSettings_switches_the_font_and_size_with_the_selected_locale()
    {
        TMPPerLocaleSettings settings = null;
        var japanese = ScriptableObject.CreateInstance<TMPro.TMP_FontAsset>();
        BootWithLocales(() =>
        {
            settings = Host.Add<TMPPerLocaleSettings>("Label");
            settings.tmpText = settings.gameObject.AddComponent<TMPro.TextMeshProUGUI>();
            settings.japaneseFont = japanese;
        }, "en", "ja");

        // No frame is stepped after the switch, so the font and size must change inside the
        // locale-change notification itself. japaneseFontSize is left at its default, and the
        // assertion compares against that value.
        LocalizationSettings.SelectedLocale = LocalizationSettings.AvailableLocales.Locales.Find(l => l.Identifier.Code == "ja");

        Assert.Same(japanese, settings.tmpText.font);
        Assert.Equal(settings.japaneseFontSize, settings.tmpText.fontSize);
    }

    [Fact]
    public void LocaleSyncManager_maps_the_selected_locale_to_the_story_engine_and_a_loser_tip_follows_it()
    {
        LocaleSyncManager sync = null;
        TMPro.TextMeshProUGUI tip = null;
        BootWithLocales(() =>
        {
            Naninovel.NaninovelHost.Initialize();
            sync = Host.Add<LocaleSyncManager>("Locale Sync");
            // The single pair maps Unity's "ja" to the story engine's "jp"; the later assertion
            // reads "jp" from the story engine's localization service.
            sync.localePairs = new[] { new LocaleSyncManager.LocalePair { unityLocale = "ja", naninovelLocale = "jp" } };
            var data = ScriptableObject.CreateInstance<RandomMessageDataSO>();
            data.AddMessage("tip1");
            var tips = Host.Add<RandomMessageDisplayer>("Tips");
            tip = tips.gameObject.AddComponent<TMPro.TextMeshProUGUI>();
            // Both fields are private, so they are written through reflection. If a field is
            // renamed, GetField returns null and the SetValue call throws NullReferenceException.
            typeof(RandomMessageDisplayer).GetField("messageData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(tips, data);
            typeof(RandomMessageDisplayer).GetField("useAnimation", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(tips, false);
            // The tip key "tip1" is the message added to the data asset, looked up in the
            // "LoserTips" table of each locale.
            foreach (var code in new[] { "en", "ja" }) LocalizationHost.SetEntry(code, "LoserTips", "tip1", "tip in " + code);
        }, "en", "ja");
        EngineHost.Step(10);
        Assert.Same(sync, LocaleSyncManager.Instance);
        Assert.Equal("tip in en", tip.text);

        LocalizationSettings.SelectedLocale = LocalizationSettings.AvailableLocales.Locales.Find(l => l.Identifier.Code == "ja");
        // Two frames are enough for both the story-engine locale and the tip text to follow the
        // switch.
        EngineHost.Step(2);

        Assert.Equal("jp", Naninovel.Engine.GetService<Naninovel.ILocalizationManager>().SelectedLocale);
        Assert.Equal("tip in ja", tip.text);
    }

    [Fact]
    public void The_saved_language_is_selected_again_on_the_next_start()
    {
        BootWithLocales(() => Host.Add<LocalizationManager>("Localization"), "en", "ja");
        LocalizationManager.Instance.SetLanguage("ja");

        // This start skips the wipe, so the "ja" saved by SetLanguage above is what the manager
        // finds.
        StartWithLocales(() => Host.Add<LocalizationManager>("Localization"), "en", "ja");

        Assert.Equal("ja", LocalizationSettings.SelectedLocale.Identifier.Code);
    }

    [Fact]
    public void A_short_code_selects_its_regional_locale_and_an_unknown_code_falls_back_without_saving()
    {
        BootWithLocales(() => Host.Add<LocalizationManager>("Localization"), "en", "zh-Hans");
        var manager = LocalizationManager.Instance;

        // "zh" has no locale of its own and resolves to "zh-Hans". What gets saved is the code
        // passed in ("zh"), not the locale's code.
        manager.SetLanguage("zh");
        Assert.Equal("zh-Hans", LocalizationSettings.SelectedLocale.Identifier.Code);
        Assert.Equal("zh", SettingsSaver.LoadLanguage());

        // "fr" matches nothing: the selection falls back to the first locale, "en", and the saved
        // "zh" is left untouched.
        manager.SetLanguage("fr");
        Assert.Equal("en", LocalizationSettings.SelectedLocale.Identifier.Code);
        Assert.Equal("zh", SettingsSaver.LoadLanguage());
    }

    [Fact]
    public void AudioDuckingManager_ducks_the_music_while_a_voice_clip_plays_and_restores_it_after_the_clip()
    {
        // The exposed "MusicVolume" parameter starts at 0 dB; ducking should drive it to the
        // group's -30 and back.
        var mixer = AudioHost.CreateMixer("Main", ("MusicVolume", 0f));
        var music = AudioHost.CreateGroup("Music");
        var voice = AudioHost.CreateGroup("Voice");
        AudioSource voiceSource = null;
        Host.Boot(() =>
        {
            var ducking = Host.Add<AudioDuckingManager>("Ducking");
            ducking.audioMixer = mixer;
            ducking.voiceGroup = voice;
            ducking.duckingGroups = new[] { new DuckingGroup { audioGroup = music, duckVolume = -30f } };
            ducking.fadeTime = 0.25f;
            voiceSource = Host.Add<AudioSource>("Voice");
            voiceSource.outputAudioMixerGroup = voice;
        });
        // One frame lets the ducking manager start before any voice plays.
        EngineHost.Step();

        voiceSource.clip = AudioHost.CreateClip("line", 1f);
        voiceSource.Play();
        // At 60 frames a second, 30 frames are 0.5 s: past the 0.25 s fade but inside the 1 s
        // clip, so the music should be fully ducked.
        EngineHost.Step(30);
        Assert.True(mixer.GetFloat("MusicVolume", out float ducked));
        Assert.Equal(-30f, ducked);

        // After 60 more frames, 1.5 s have passed in all, which covers the 1 s clip plus the 0.25
        // s fade back.
        EngineHost.Step(60);
        Assert.False(voiceSource.isPlaying);
        mixer.GetFloat("MusicVolume", out float restored);
        Assert.Equal(0f, restored);
    }
}
