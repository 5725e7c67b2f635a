/// <summary>
/// The states of AdvancedBossStateMachine.
/// </summary>
public enum BossState { Ready, ChoosePattern, ExecutePattern, Cooldown, Suspend, Death, Custom }
