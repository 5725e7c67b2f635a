/// <summary>
/// A spawner SpawnManager can pause and resume.
/// </summary>
public interface IEnemySpawner
{
    void PauseSpawning();
    void ResumeSpawning();
}
