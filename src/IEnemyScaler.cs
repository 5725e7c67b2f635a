/// <summary>
/// Scales the stats of spawned enemies; spawners tell it when a new wave starts.
/// </summary>
public interface IEnemyScaler
{
    void OnNewWave(int waveNumber);
    void ApplyScaling(EnemyStats enemyStats);
}
