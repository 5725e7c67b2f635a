using System.Collections;

/// <summary>
/// A menu group MenuCentralAnimator animates: PlayIn starts the in animation, PlayOut runs as a
/// coroutine until the out animation is done.
/// </summary>
public interface IMenuAnimatable
{
    void PlayIn();
    IEnumerator PlayOut();
}
