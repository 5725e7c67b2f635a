/// <summary>
/// A party slot; its name is the name of the scene object (Position1 to Position3) holding that unit.
/// </summary>
public enum PositionSlot { Position1, Position2, Position3 }
