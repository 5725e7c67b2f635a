using UnityEngine.Audio;

[System.Serializable]
public class DuckingGroup
{
    public AudioMixerGroup audioGroup;
    /// <summary>
    /// A mixer volume in decibels.
    /// </summary>
    public float duckVolume = -80f; // fully muted
    public float originalVolume = 0f; // will store the original value
}
