using Naninovel;
using UnityEngine.SceneManagement;
using UnityEngine;

[CommandAlias("changeAVGScript")]
public class ChangeAVGScript : Command
{
    [ParameterAlias("")]
    public StringParameter ScriptName;

    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // An empty name logs an error and the command finishes without changing anything.
        if(string.IsNullOrWhiteSpace(ScriptName))
        {
            Debug.LogError("Script name is not provided for the `changeAVGScript` command.");
            return;
        }

        // Use GameManager's ChangeScriptWithAsync method for proper script loading
        var loadSceneAsync = GameManager.Instance.ChangeScriptWithAsync(ScriptName);
        // GameManager loads AVG in its own transition and returns no load operation to wait on.
        if (loadSceneAsync != null) await UniTask.WaitUntil(() => loadSceneAsync.isDone);
    }
}
