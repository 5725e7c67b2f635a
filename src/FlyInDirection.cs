/// <summary>
/// The side items of LayoutGroupFlyInAnimatable fly in from.
/// </summary>
public enum FlyInDirection { Right, Left, Up, Down }
