/// <summary>
/// The way a warning marker fills.
/// </summary>
public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
