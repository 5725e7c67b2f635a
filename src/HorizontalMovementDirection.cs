/// <summary>
/// The way a projectile group spirals: not at all, or turning left or right.
/// </summary>
public enum HorizontalMovementDirection { None, Left, Right }
