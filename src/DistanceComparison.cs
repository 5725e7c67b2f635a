/// <summary>
/// How a pattern compares the player's distance with its threshold.
/// </summary>
public enum DistanceComparison { GreaterThan, LessThan }
