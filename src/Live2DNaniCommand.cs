using Naninovel;

[CommandAlias("Live2D")]
public class Live2DNaniCommand : Command
{
    [ParameterAlias(NamelessParameterAlias)]
    public IntegerParameter Stage;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // A missing nameless parameter leaves the parameter unassigned, so this check keeps Stage.Value
        // from being read.
        if (!Assigned(Stage))
        {
            UnityEngine.Debug.LogError("Stage parameter is not provided for the `Live2D` command.");
            return UniTask.CompletedTask;
        }

        if (Live2DController.Instance == null)
        {
            UnityEngine.Debug.LogError("Live2DController instance not found.");
            return UniTask.CompletedTask;
        }

        Live2DController.Instance.SetAnimationStage(Stage.Value);
        return UniTask.CompletedTask;
    }
}
