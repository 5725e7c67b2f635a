/*
 * Keeps two volume systems in step: Naninovel's IAudioManager and SoundManager's per-category
 * volumes. Each setter stores its value in a matching last* field, then pushes it to whichever of
 * the two targets exists at that moment. Start launches a coroutine that polls for the
 * IAudioManager service. Once the service is found, the stored values are replayed, so settings
 * made before it existed still reach it. The getters read only from IAudioManager and report 1
 * while it is absent.
 */
using System.Collections;
using UnityEngine;
using Naninovel;
using NaninovelAudioEnums = AudioEnums.SoundCategory;

public class AudioSettingsSync : MonoBehaviour
{
    private IAudioManager audioManager;
    /// <summary>
    /// Stored values default to 1, and ApplyAllToNaninovel pushes them once the service appears.
    /// </summary>
    private float lastMaster = 1f, lastBgm = 1f, lastSfx = 1f, lastVoice = 1f;

    void Awake()
    {
        Debug.Log("[AudioSettingsSync] Awake called. Will wait for IAudioManager in Start().");
    }

    void Start()
    {
        StartCoroutine(WaitForAudioManager());
    }

    private IEnumerator WaitForAudioManager()
    {
        // The loop exits only after the service is found; until then it waits 0.5 seconds per try,
        // with no limit on the number of tries.
        while (audioManager == null)
        {
            audioManager = Engine.GetService<IAudioManager>();
            if (audioManager == null)
            {
                Debug.LogWarning("[AudioSettingsSync] IAudioManager not found, retrying in 0.5s...");
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                Debug.Log("[AudioSettingsSync] IAudioManager found and assigned!");
                // Replays values set before the service was found: SetBgmVolume(0.3) called at
                // startup is kept in lastBgm and applied here.
                ApplyAllToNaninovel();
            }
        }
    }

    void ApplyAllToNaninovel()
    {
        if (audioManager != null)
        {
            audioManager.MasterVolume = lastMaster;
            audioManager.BgmVolume = lastBgm;
            audioManager.SfxVolume = lastSfx;
            audioManager.VoiceVolume = lastVoice;
            Debug.Log("[AudioSettingsSync] All volumes applied to Naninovel IAudioManager.");
        }
    }

    public void SetMasterVolume(float value)
    {
        lastMaster = value;
        Debug.Log($"[AudioSettingsSync] SetMasterVolume called with value: {value}");
        // Each target is checked on its own, so with neither present the value still lands in
        // lastMaster for the later replay.
        if (audioManager != null)
        {
            audioManager.MasterVolume = value;
            Debug.Log($"[AudioSettingsSync] Naninovel MasterVolume set to {value}");
        }
        // SoundManager gets the master value through SetAllCategoriesVolume rather than a separate
        // master setting, unlike the Naninovel side, which has MasterVolume.
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.SetAllCategoriesVolume(value);
            Debug.Log($"[AudioSettingsSync] SoundManager SetAllCategoriesVolume set to {value}");
        }
    }

    public void SetBgmVolume(float value)
    {
        lastBgm = value;
        Debug.Log($"[AudioSettingsSync] SetBgmVolume called with value: {value}");
        if (audioManager != null)
        {
            audioManager.BgmVolume = value;
            Debug.Log($"[AudioSettingsSync] Naninovel BgmVolume set to {value}");
        }
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.SetVolume(NaninovelAudioEnums.BGM, value);
            Debug.Log($"[AudioSettingsSync] SoundManager BGM volume set to {value}");
        }
    }

    public void SetSfxVolume(float value)
    {
        lastSfx = value;
        Debug.Log($"[AudioSettingsSync] SetSfxVolume called with value: {value}");
        if (audioManager != null)
        {
            audioManager.SfxVolume = value;
            Debug.Log($"[AudioSettingsSync] Naninovel SfxVolume set to {value}");
        }
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.SetVolume(NaninovelAudioEnums.SFX, value);
            Debug.Log($"[AudioSettingsSync] SoundManager SFX volume set to {value}");
        }
    }

    public void SetVoiceVolume(float value)
    {
        lastVoice = value;
        Debug.Log($"[AudioSettingsSync] SetVoiceVolume called with value: {value}");
        if (audioManager != null)
        {
            audioManager.VoiceVolume = value;
            Debug.Log($"[AudioSettingsSync] Naninovel VoiceVolume set to {value}");
        }
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.SetVolume(NaninovelAudioEnums.Voice, value);
            Debug.Log($"[AudioSettingsSync] SoundManager Voice volume set to {value}");
        }
    }

    public float GetMasterVolume()
    {
        // Reads the live service value, not lastMaster, so before the service is found this
        // returns 1 even after SetMasterVolume(0.5).
        float result = audioManager != null ? audioManager.MasterVolume : 1f;
        Debug.Log($"[AudioSettingsSync] GetMasterVolume returns {result}");
        return result;
    }
    public float GetBgmVolume()
    {
        float result = audioManager != null ? audioManager.BgmVolume : 1f;
        Debug.Log($"[AudioSettingsSync] GetBgmVolume returns {result}");
        return result;
    }
    public float GetSfxVolume()
    {
        float result = audioManager != null ? audioManager.SfxVolume : 1f;
        Debug.Log($"[AudioSettingsSync] GetSfxVolume returns {result}");
        return result;
    }
    public float GetVoiceVolume()
    {
        float result = audioManager != null ? audioManager.VoiceVolume : 1f;
        Debug.Log($"[AudioSettingsSync] GetVoiceVolume returns {result}");
        return result;
    }
} 
