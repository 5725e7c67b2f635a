/// <summary>
/// Where an enemy spawns: at the spawner's position, or at a point inside the camera view.
/// </summary>
public enum EnemySpawnBehavior { Wander, OnScreen }
