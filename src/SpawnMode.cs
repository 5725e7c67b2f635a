/// <summary>
/// How ABPSummonByShootPoint spreads a wave over its shoot points: all at once, one after another,
/// or at random points.
/// </summary>
public enum SpawnMode { Simultaneous, Sequential, Random }
