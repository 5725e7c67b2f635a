/// <summary>
/// One state of a summoned wolf; WolfBehaviour calls ExitState on the old state and EnterState on the
/// new one when it changes state, and UpdateState every frame.
/// </summary>
public interface IWolfState
{
    void EnterState(WolfBehaviour wolf);
    void UpdateState(WolfBehaviour wolf);
    void ExitState(WolfBehaviour wolf);
}
