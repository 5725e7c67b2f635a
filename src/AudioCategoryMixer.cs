using AudioEnums;
using UnityEngine.Audio;

/// <summary>
/// Pairs a sound category with the mixer group its sources play through.
/// </summary>
[System.Serializable]
public class AudioCategoryMixer
{
    public SoundCategory category;
    public AudioMixerGroup mixerGroup;
}
