/// <summary>
/// How an enemy moving into a wall is stopped: the axis into the wall is removed, or the move is
/// clamped by casts and slides along the wall.
/// </summary>
public enum EnemyWallMovementResponse { KillAxisIntoWall, ClampAndSlide }
