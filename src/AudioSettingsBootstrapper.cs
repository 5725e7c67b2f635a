using System.Collections;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

/// <summary>
/// Single persistent instance that re-applies saved volumes to the mixer for a short burst after
/// startup and after each scene load.
/// </summary>
public class AudioSettingsBootstrapper : MonoBehaviour
{
    [SerializeField] private AudioMixer audioMixer;
    [Header("Mixer Parameter Names (must match exactly!)")]
    public string masterParam = "Master Volume";
    public string bgmParam    = "BGM Volume";
    public string sfxParam    = "SFX Volume";
    public string voiceParam  = "Voice Volume";   // ← ensure this matches your mixer param exactly
    public string ambientParam= "Ambient Volume";
    public string hbgDubParam = "HBGDub Volume";

    [Header("Mixer Groups (for components that play SFX with local AudioSource)")]
    [Tooltip("Assign the SFX AudioMixerGroup from your mixer so UI/combat sounds that don't use SoundManager still respect SFX volume.")]
    [SerializeField] private AudioMixerGroup sfxMixerGroup;

    private const float Epsilon       = 0.1f;
    private const float EnforceInterval = 0.1f;  // check every 0.1s
    /// <summary>
    /// With the 0.1s interval, this gives about 20 re-applies per burst, besides the first one.
    /// </summary>
    private const float EnforceDuration = 2f;    // total time to enforce after load

    public static AudioSettingsBootstrapper Instance { get; private set; }

    // Toggled true by MenuMixerChannels when main-menu copies (BGM/voice/SE-button) drive master,
    // so we don't overwrite player volumes. Reset before saved settings are applied.
    public static bool MixerOverrideActive { get; private set; }

    public static void SetMixerOverride(bool active) => MixerOverrideActive = active;

    void Awake()
    {
        // A second copy, e.g. from reloading the scene holding this one, destroys itself so only
        // one burst runs per load.
        if (Instance && Instance != this) { Destroy(gameObject); return; }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    void Start()
    {
        // Keep trying to enforce settings for a short while after startup
        StartCoroutine(ShortBurstEnforceRoutine());
    }

    // Called every time a new scene is loaded
    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Stop any existing enforcement coroutine and start a new short burst
        StopAllCoroutines();
        StartCoroutine(ShortBurstEnforceRoutine());
    }

    // Routine to enforce saved settings for a short time
    private IEnumerator ShortBurstEnforceRoutine()
    {
        // Wait until we have a valid mixer reference
        while (audioMixer == null)
        {
            Debug.LogWarning("[Bootstrapper] Waiting for AudioMixer asset...");
            yield return null;
        }

        // Wait for mixer parameters to be available
        bool canRead = false;
        do
        {
            // GetFloat fails until the mixer exposes the parameter, so this also waits while the
            // name is wrong.
            canRead = audioMixer.GetFloat(masterParam, out _);
            if (!canRead)
            {
                yield return new WaitForSeconds(0.1f);
            }
        } while (!canRead);

        Debug.Log("[Bootstrapper] Enforcing mixer settings for 2 seconds after scene load.");

        ApplySavedVolumes();

        Debug.Log("[Bootstrapper] Applied saved volume settings on startup");

        for (float elapsed = 0; elapsed < EnforceDuration; elapsed += EnforceInterval)
        {
            ApplySavedVolumes();
            yield return new WaitForSeconds(EnforceInterval);
        }

        Debug.Log("[Bootstrapper] Finished enforcing mixer settings after scene load. 🟢");
    }

    /// <summary>
    /// Push saved settings into the AudioMixer.
    /// </summary>
    public void ApplySavedVolumes()
    {
        if (MixerOverrideActive) return;
        // Values are expected in 0..1; SetMixerVolume turns them into decibels.
        float master = SettingsSaver.LoadMasterVolume(); // 0..1
        float bgm    = SettingsSaver.LoadBGMVolume();    // 0..1
        float sfx    = SettingsSaver.LoadSFXVolume();    // 0..1

        // Set mixer volumes with safety scaling
        SetMixerVolume(masterParam, master);
        // The 0.8 factor is about -1.9 dB below the saved level.
        SetMixerVolume(bgmParam,    bgm  * 0.8f);  // 🔊 BGM safety scale
        float sfxScaled = sfx  * 0.8f;
        SetMixerVolume(sfxParam,    sfxScaled);
        // Ambient and "HBGDub sound" share the same saved SFX volume
        SetMixerVolume(ambientParam, sfxScaled);
        SetMixerVolume(hbgDubParam, sfxScaled);

        float voice = SettingsSaver.LoadVoiceVolume();
        if (voice <= 0f)
        {
            Debug.LogWarning($"[AudioSettingsBootstrapper] Applying saved Voice Volume = {voice} (muted). " +
                             "If voice disappeared mid-game, raise the Voice slider in Settings.");
        }
        SetMixerVolume(voiceParam, voice);
    }

    private void SetMixerVolume(string param, float volume)
    {
        if (audioMixer == null) return;
        // Convert linear 0..1 → decibels
        float db = volume > 0.0001f ? Mathf.Log10(volume) * 20f : -80f;
        bool ok = audioMixer.SetFloat(param, db);
        if (!ok)
        {
            // Only warn for paths that matter usually (SFX/Master).
            if (param == sfxParam || param == masterParam)
                Debug.LogWarning($"[AudioSettingsBootstrapper] SetFloat(\"{param}\") failed. Check that your Audio Mixer has an exposed parameter with this exact name (case-sensitive), and that the same mixer asset is assigned here and to SoundManager's SFX group.");
        }
    }

    /// <summary>
    /// Optional accessors if other systems want explicit mixer groups.
    /// </summary>
    public AudioMixerGroup GetSFXMixerGroup() => sfxMixerGroup;
}
