using UnityEngine;
using Naninovel;

/// <summary>
/// A custom Naninovel command that calls GameStartTrigger method from GameStart script
/// Usage in Naninovel scripts: @gameStart
/// </summary>
[CommandAlias("gameStart")]
public class NaniGameStart : Command
{
    /// <summary>
    /// Completes synchronously; if GameStart.Instance is null the command does nothing and logs
    /// nothing.
    /// </summary>
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameStart.Instance?.GameStartTrigger();
        
        return UniTask.CompletedTask;
    }
}
