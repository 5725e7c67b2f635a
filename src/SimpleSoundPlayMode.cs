/// <summary>
/// What SimpleSoundPlayer does when its sound is still playing: keep it, restart it, or play another.
/// </summary>
public enum SimpleSoundPlayMode { Single, Replace, Overlap }
