/// <summary>
/// The rows of TimeEnemyScalerHUD that can be shown or hidden.
/// </summary>
public enum ScalingDisplayType { Health, Damage, Speed, Experience, Countdown, Level }
