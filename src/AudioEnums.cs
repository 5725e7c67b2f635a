namespace AudioEnums
{
    /// <summary>
    /// The audio categories SoundManager keeps a pool of sources and a mixer group for.
    /// </summary>
    public enum SoundCategory { SFX, BGM, Voice }
}
