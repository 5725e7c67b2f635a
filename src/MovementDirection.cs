/// <summary>
/// The way ABPSimpleMovement moves the boss.
/// </summary>
public enum MovementDirection { TowardsPlayer, AwayFromPlayer, Random }
