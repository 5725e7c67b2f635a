using System.Linq;
using Naninovel;
using UnityEngine;
using UnityEngine.Playables;

/// <summary>
/// Naninovel script command registered as controlTimeline that finds a PlayableDirector in the
/// loaded scenes, either by GameObject name or by current play state, and then plays, pauses, stops
/// or resumes it.
/// </summary>
[CommandAlias("controlTimeline")]
public class ControlTimelineCommand : Command
{
    /// <summary>
    /// Holds one or more GameObject names separated by comma, pipe or semicolon; earlier names take
    /// priority when several directors qualify.
    /// </summary>
    [ParameterAlias(NamelessParameterAlias)]
    public StringParameter TimelinePath;
    /// <summary>
    /// Compared after lowercasing, so "Pause" and "PAUSE" both select the pause branch.
    /// </summary>
    [ParameterAlias("control")]
    public StringParameter ControlType;

    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // Without a control value nothing is looked up and the command ends after logging.
        if (!ControlType.HasValue || string.IsNullOrWhiteSpace(ControlType.Value))
        {
            Debug.LogError("controlTimeline: Missing required parameter 'control' (play|pause|stop|resume).");
            return;
        }

        var controlLower = ControlType.Value.ToLowerInvariant();
        PlayableDirector director = null;

        if (TimelinePath.HasValue && !string.IsNullOrWhiteSpace(TimelinePath.Value))
        {
            var names = ParseTimelineNames(TimelinePath.Value);
            if (names.Length == 0)
            {
                Debug.LogError("controlTimeline: Timeline name parameter was empty after parsing.");
                return;
            }

            // The first pass only accepts directors whose GameObject is active in the hierarchy
            // and whose component is enabled; the second pass drops that filter and accepts any
            // director whose state fits.
            director = ResolveDirectorFromAllowList(names, controlLower, preferActiveOnly: true, out var reason);
            if (director == null)
            {
                director = ResolveDirectorFromAllowList(names, controlLower, preferActiveOnly: false, out reason);
                if (director != null)
                    Debug.LogWarning($"controlTimeline: No active/enabled match; using fallback ({reason}).");
                // For pause, a last pass uses "pause-wait", which matches a named director in any
                // state, so EnsurePauseAsync can wait for a director that has not started playing
                // yet.
                if (director == null && controlLower == "pause")
                    director = ResolveDirectorFromAllowList(names, "pause-wait", preferActiveOnly: false, out reason);
            }

            if (director == null)
            {
                Debug.LogError(
                    $"controlTimeline: No matching PlayableDirector for names [{string.Join(", ", names)}] and control '{controlLower}' (need active timeline in correct PlayState).");
                return;
            }

            // The resolved name is only logged when several names were given, because then the
            // choice between them is not obvious.
            if (names.Length > 1)
                Debug.Log($"controlTimeline: Resolved {controlLower} → '{director.gameObject.name}' ({reason}).");
        }
        else
        {
            // The scene-wide search logs its own error for every failure case, so a null result
            // here just ends the command.
            director = ResolveDirectorSceneWide(controlLower);
            if (director == null)
                return;
        }

        if (director == null)
        {
            Debug.LogError("controlTimeline: Internal error — no director resolved.");
            return;
        }

        switch (controlLower)
        {
            case "play":
                ApplyPlayOrResume(director);
                break;
            case "pause":
                await EnsurePauseAsync(director, asyncToken);
                break;
            case "stop":
                // A failing Stop is logged rather than rethrown, so the script keeps running.
                try
                {
                    director.Stop();
                }
                catch (System.Exception ex)
                {
                    Debug.LogError($"controlTimeline: Stop failed on '{director.gameObject.name}': {ex.Message}");
                }
                break;
            case "resume":
                ApplyResume(director);
                break;
            default:
                Debug.LogError(
                    $"controlTimeline: Unknown control type '{ControlType}'. Use 'play', 'pause', 'stop', or 'resume'.");
                break;
        }
    }

    /// <summary>
    /// Example: "IntroA, IntroB|;Outro" becomes ["IntroA", "IntroB", "Outro"]. The empty piece
    /// between '|' and ';' is dropped, and each piece is trimmed.
    /// </summary>
    private static string[] ParseTimelineNames(string raw)
    {
        if (string.IsNullOrWhiteSpace(raw)) return System.Array.Empty<string>();

        return raw.Split(new[] { ',', '|', ';' }, System.StringSplitOptions.RemoveEmptyEntries)
            .Select(s => s.Trim())
            .Where(s => s.Length > 0)
            .ToArray();
    }

    /// <summary>List order = script order; instance ID order breaks ties within the same name.</summary>
    private static PlayableDirector ResolveDirectorFromAllowList(string[] orderedNames, string controlLower,
        bool preferActiveOnly, out string reason)
    {
        reason = null;
        foreach (var name in orderedNames)
        {
            // Each name triggers a fresh scan of all directors, and sorting by instance ID makes
            // the pick repeatable among GameObjects that share a name.
            var candidates = FindAllDirectorsByExactGameObjectName(name).OrderBy(x => x.gameObject.GetInstanceID())
                .ToList();
            foreach (var d in candidates)
            {
                if (d == null) continue;
                // An inactive GameObject or a disabled component is skipped only in the
                // active-only pass.
                if (preferActiveOnly && (!d.gameObject.activeInHierarchy || !d.enabled))
                    continue;

                if (!MatchesControlState(d, controlLower))
                    continue;

                // This reason is used only in log messages by the caller.
                reason =
                    $"name '{name}', activeInHierarchy={d.gameObject.activeInHierarchy}, enabled={d.enabled}, state={d.state}";
                return d;
            }
        }

        return null;
    }

    /// <summary>
    /// States that qualify per control: pause needs Playing; play and resume need Paused; stop
    /// needs Playing or Paused; pause-wait accepts any state. Unknown controls match nothing, so
    /// the name lookup returns null for them.
    /// </summary>
    private static bool MatchesControlState(PlayableDirector d, string controlLower)
    {
        switch (controlLower)
        {
            case "pause":
                return d.state == PlayState.Playing;
            case "pause-wait":
                return true;
            case "play":
            case "resume":
                return d.state == PlayState.Paused;
            case "stop":
                return d.state == PlayState.Playing || d.state == PlayState.Paused;
            default:
                return false;
        }
    }

    /// <summary>
    /// Used when no name is given. The first director that Unity returns in a matching state is
    /// chosen. Unlike the named path, there is no active-only pass and no sorting.
    /// </summary>
    private static PlayableDirector ResolveDirectorSceneWide(string controlLower)
    {
        PlayableDirector[] found = null;
        if (controlLower == "pause")
        {
            // Passing true includes directors on inactive GameObjects.
            found = Object.FindObjectsOfType<PlayableDirector>(true).Where(d =>
                    d != null && d.state == PlayState.Playing)
                .ToArray();
            if (found.Length == 0)
                Debug.LogError(
                    "controlTimeline: No timeline name specified and no timeline is currently playing (required for pause).");
        }
        else if (controlLower == "resume" || controlLower == "play")
        {
            found = Object.FindObjectsOfType<PlayableDirector>(true).Where(d =>
                    d != null && d.state == PlayState.Paused)
                .ToArray();
            if (found.Length == 0)
                Debug.LogError(
                    "controlTimeline: No timeline name specified and no timeline is currently paused (required for resume/play).");
        }
        else if (controlLower == "stop")
        {
            found = Object.FindObjectsOfType<PlayableDirector>(true).Where(d =>
                    d != null && (d.state == PlayState.Playing || d.state == PlayState.Paused))
                .ToArray();
            if (found.Length == 0)
                Debug.LogError(
                    "controlTimeline: No timeline name specified and no timeline is playing or paused (required for stop).");
        }
        else
        {
            // Unknown control types stop here, before any scene search.
            Debug.LogError($"controlTimeline: Unknown control type '{controlLower}'. Use 'play', 'pause', 'stop', or 'resume'.");
            return null;
        }

        if (found == null || found.Length == 0)
            return null;
        if (found.Length > 1)
            Debug.LogWarning(
                $"controlTimeline: Multiple timelines match (unnamed); controlling the first one ('{found[0].gameObject.name}').");
        return found[0];
    }

    /// <summary>
    /// All directors on loaded scene objects whose GameObject name matches (including inactive and duplicates).
    /// </summary>
    private static System.Collections.Generic.List<PlayableDirector> FindAllDirectorsByExactGameObjectName(string objectName)
    {
        // Includes inactive GameObjects. The match is exact and case-sensitive on the GameObject
        // name.
        var all = Object.FindObjectsOfType<PlayableDirector>(true);
        var list = new System.Collections.Generic.List<PlayableDirector>();
        foreach (var d in all)
        {
            if (d == null) continue;
            if (d.gameObject.name == objectName)
                list.Add(d);
        }

        // The warning fires on every lookup of a duplicated name, including the second pass for
        // the same name.
        if (list.Count > 1)
            Debug.LogWarning(
                $"controlTimeline: Multiple PlayableDirectors on GameObjects named '{objectName}' in loaded scenes; trying in instance order.");
        return list;
    }

    /// <summary>Play a paused director without Stop() when the graph still holds frozen time; otherwise Play().</summary>
    private static void ApplyPlayOrResume(PlayableDirector director)
    {
        if (director == null) return;

        // A paused director with a live graph continues through Resume. Any other non-playing
        // state goes to Play below.
        if (director.state == PlayState.Paused && director.playableGraph.IsValid())
        {
            director.Resume();
            return;
        }

        // Playing directors are left untouched, so repeated play commands do not restart them.
        if (director.state == PlayState.Playing)
        {
            Debug.LogWarning($"controlTimeline: '{director.gameObject.name}' is already playing; play ignored.");
            return;
        }

        try
        {
            director.Play();
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"controlTimeline: Play failed on '{director.gameObject.name}': {ex.Message}");
        }
    }

    /// <summary>Continue from Paused via Resume(). Avoid Play() here — Play after Pause often resets to the first frame.</summary>
    private static void ApplyResume(PlayableDirector director)
    {
        if (director == null) return;

        // Resume is used only when there is a paused, valid graph to continue from.
        if (director.state == PlayState.Paused && director.playableGraph.IsValid())
        {
            try
            {
                director.Resume();
            }
            catch (System.Exception ex)
            {
                Debug.LogError($"controlTimeline: Resume failed on '{director.gameObject.name}': {ex.Message}");
            }

            return;
        }

        // In this fallback the Resume branch of ApplyPlayOrResume cannot match, so the director
        // either is reported as already playing or gets Play().
        Debug.LogWarning(
            $"controlTimeline: '{director.gameObject.name}' state={director.state}, graphValid={director.playableGraph.IsValid()}; trying Play as fallback.");
        ApplyPlayOrResume(director);
    }

    /// <summary>
    /// Whichever limit is hit first ends the wait. At 60 fps, 600 frames take 10 s, so the 5 s
    /// limit comes first; at 200 fps, 600 frames take 3 s, so the frame limit comes first.
    /// </summary>
    private const float PauseWaitTimeoutSeconds = 5f;
    private const int PauseWaitMaxFrames = 600;

    /// <summary>Waits until PlayableDirector is actually playing before pausing.</summary>
    private static async UniTask EnsurePauseAsync(PlayableDirector director, AsyncToken asyncToken)
    {
        if (director == null) return;

        if (director.state == PlayState.Playing)
        {
            ApplyPause(director);
            return;
        }

        // A director that is already paused with a valid graph needs no further action, so a
        // repeated pause does nothing.
        if (director.state == PlayState.Paused && director.playableGraph.IsValid())
            return;

        var frames = 0;
        var start = Time.realtimeSinceStartup;
        // Polls once per Update until the director reports Playing. This covers directors that
        // start later, for example through Play On Awake or another script.
        while (director.state != PlayState.Playing)
        {
            if (frames >= PauseWaitMaxFrames ||
                Time.realtimeSinceStartup - start >= PauseWaitTimeoutSeconds)
            {
                Debug.LogError(
                    $"controlTimeline: Timed out waiting for '{director.gameObject.name}' to start playing. Director may be stopped, disabled, or not yet started. Pause aborted — fix Play On Awake / start order vs Naninovel.");
                return;
            }

            frames++;
            // The command's async token is passed to each yield, so the wait is tied to the
            // command's cancellation.
            await UniTask.Yield(PlayerLoopTiming.Update, asyncToken);
        }

        ApplyPause(director);
    }

    private static void ApplyPause(PlayableDirector director)
    {
        if (director == null) return;
        // Time.timeScale is set to 1 for the Pause call if it was 0. The finally block always
        // restores the earlier value, even when Pause throws.
        var savedScale = Time.timeScale;
        try
        {
            if (Time.timeScale == 0f)
                Time.timeScale = 1f;
            director.Pause();
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"controlTimeline: Pause failed on '{director.gameObject.name}': {ex.Message}");
        }
        finally
        {
            Time.timeScale = savedScale;
        }
    }
}
