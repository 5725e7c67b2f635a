/*
 * Naninovel command that picks a destination in priority order. If the title screen reports the
 * gallery was open, it loads the Title scene and ignores both parameters. Otherwise it loads the
 * scene parameter if given, else changes to the script parameter through GameManager, else does
 * nothing. Scene loads are awaited, and a script change is awaited only when GameManager returns a
 * load operation.
 */
using Naninovel;
using UnityEngine;
using UnityEngine.SceneManagement;
using Naninovel.UI;
using Naninovel.Actors;

[CommandAlias("conditionalTransition")]
public class ConditionalSceneTransition : Command
{
    [ParameterAlias("scene")]
    public StringParameter SceneName;
    
    [ParameterAlias("script")]
    public StringParameter ScriptName;

    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // Check if we came from gallery
        bool wasFromGallery = TitleScreenManager.WasGalleryOpen();
        
        Debug.Log($"[ConditionalSceneTransition] Checking gallery state - wasFromGallery: {wasFromGallery}");
        
        if (wasFromGallery)
        {
            // If coming from gallery, return to Title scene and let gallery auto-restore
            Debug.Log("[ConditionalSceneTransition] Previous scene was gallery - transitioning to Title (gallery will auto-restore)");
            
            var loadSceneAsync = SceneManager.LoadSceneAsync("Title");
            await UniTask.WaitUntil(() => loadSceneAsync.isDone);
        }
        else if (!string.IsNullOrWhiteSpace(SceneName))
        {
            // Normal scene transition for 2D scenes - load 2D scene
            Debug.Log($"[ConditionalSceneTransition] Not from gallery - transitioning to scene: {SceneName}");
            
            // When both a scene and a script are given, the scene wins and the script parameter is
            // ignored.
            var loadSceneAsync = SceneManager.LoadSceneAsync(SceneName);
            await UniTask.WaitUntil(() => loadSceneAsync.isDone);
        }
        else if (!string.IsNullOrWhiteSpace(ScriptName))
        {
            // Transition to another AVG script using GameManager's ChangeScript
            Debug.Log($"[ConditionalSceneTransition] Not from gallery - transitioning to AVG script: {ScriptName}");
            
            if (GameManager.Instance != null)
            {
                var loadSceneAsync = GameManager.Instance.ChangeScriptWithAsync(ScriptName);
                // When GameManager returns no operation there is nothing to wait on, and the
                // command completes at once.
                if (loadSceneAsync != null) await UniTask.WaitUntil(() => loadSceneAsync.isDone);
            }
            else
            {
                // With no GameManager the command only logs and completes without any transition.
                Debug.LogError("[ConditionalSceneTransition] GameManager.Instance is null! Cannot transition to AVG script.");
            }
        }
        else
        {
            Debug.Log("[ConditionalSceneTransition] Not from gallery but no scene or script specified - no transition performed");
        }
    }

}
