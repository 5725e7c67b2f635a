/// <summary>
/// The label NavigationArrow shows for a checkpoint (the member's name). No file names a member.
/// </summary>
public enum CheckpointIndicator { }
