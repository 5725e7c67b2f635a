/*
 * Naninovel command that loads the Unity scene named by its nameless parameter and holds script
 * execution until loading completes; a blank name only logs an error.
 */
using Naninovel;
using UnityEngine;
using UnityEngine.SceneManagement;
using Naninovel.UI;
using Naninovel.Actors;

[CommandAlias("changeScene")]
public class ChangeScene : Command
{
    [ParameterAlias("")]
    public StringParameter SceneName;

    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        if(string.IsNullOrWhiteSpace(SceneName))
        {
            Debug.LogError("Scene name is not provided for the `changeScene` command.");
            return;
        }

        // Load the specified scene
        var loadSceneAsync = SceneManager.LoadSceneAsync(SceneName);
        await UniTask.WaitUntil(() => loadSceneAsync.isDone);
    }
}
