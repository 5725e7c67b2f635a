/*
 * Naninovel script command that finds an AudioGroupController in the scene and stops audio groups
 * in one of four modes. It checks them in a fixed order, stopAll, then quickStop, then stopExcept,
 * then category, and only the first one set runs. Fading applies only when fade is true and
 * immediate is false, and the chosen duration goes to the controller. With wait set, the command
 * delays for that duration after issuing the stop. Any exception is caught and logged, so a
 * failure never stops the script.
 */
using Naninovel;
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections.Generic;

[CommandAlias("audioGroupStop")]
public class NaniStopAudio : Command
{
    [ParameterAlias("category")]
    public StringParameter Category;

    [ParameterAlias("stopAll")]
    public BooleanParameter StopAll = false;

    [ParameterAlias("quickStop")]
    public BooleanParameter QuickStop = false;

    [ParameterAlias("stopExcept")]
    public StringParameter StopExcept;

    [ParameterAlias("fade")]
    public BooleanParameter Fade = false;

    [ParameterAlias("duration")]
    public DecimalParameter Duration = 1f;

    [ParameterAlias("immediate")]
    public BooleanParameter Immediate = false;

    [ParameterAlias("wait")]
    public BooleanParameter WaitForCompletion = false;
    
    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // The scene is searched on every execution. With no controller present, the command logs
        // an error and does nothing else, including any waiting.
        var audioController = UnityEngine.Object.FindObjectOfType<AudioGroupController>();
        if (audioController == null)
        {
            Debug.LogError("[NaniStopAudio] AudioGroupController not found in scene!");
            return;
        }

        // Determine fade and duration parameters
        bool useFade = (bool)Fade && !(bool)Immediate;
        // Worked example: fade=true, duration=2, immediate=false gives 2 seconds. Setting
        // immediate=true makes useFade false and fadeDuration 0, and that turns off the wait as
        // well.
        float fadeDuration = useFade ? Duration : 0f;

        try
        {
            // Handle different stopping modes
            if ((bool)StopAll)
            {
                // Stop all audio categories
                if (useFade)
                {
                    audioController.StopAllCategories(includeFadeOut: true, fadeDuration: fadeDuration);
                    Debug.Log($"[NaniStopAudio] Fading out all audio categories over {fadeDuration} seconds");
                }
                else
                {
                    audioController.StopAllCategories(includeFadeOut: false);
                    Debug.Log("[NaniStopAudio] Stopped all audio categories immediately");
                }
            }
            else if ((bool)QuickStop)
            {
                // Quick stop SFX and Voice with fast fade
                if (useFade)
                {
                    // QuickFadeStop takes no duration argument. Here fadeDuration is used only in
                    // the log text and by the optional wait at the end.
                    audioController.QuickFadeStop();
                    Debug.Log($"[NaniStopAudio] Quick fade stop (SFX, Voice) over {fadeDuration} seconds");
                }
                else
                {
                    audioController.QuickStop();
                    Debug.Log("[NaniStopAudio] Quick stop (SFX, Voice) immediately");
                }
            }
            else if (!string.IsNullOrEmpty(StopExcept))
            {
                // Stop all except specified categories
                var exceptCategories = ParseCategories(StopExcept);
                // An empty array means every listed name failed to parse. In that case nothing is
                // stopped, and only a warning is logged.
                if (exceptCategories.Length > 0)
                {
                    if (useFade)
                    {
                        audioController.StopAllExcept(exceptCategories, includeFadeOut: true, fadeDuration: fadeDuration);
                        Debug.Log($"[NaniStopAudio] Fading out all audio except {string.Join(", ", exceptCategories)} over {fadeDuration} seconds");
                    }
                    else
                    {
                        audioController.StopAllExcept(exceptCategories, includeFadeOut: false);
                        Debug.Log($"[NaniStopAudio] Stopped all audio except {string.Join(", ", exceptCategories)} immediately");
                    }
                }
                else
                {
                    // The wait below still runs after this warning when wait and fade are both
                    // set.
                    Debug.LogWarning("[NaniStopAudio] No valid categories found in stopExcept parameter");
                }
            }
            else if (!string.IsNullOrEmpty(Category))
            {
                // Stop specific category
                var soundCategory = ParseCategory(Category);
                // A null result means the trimmed text matched no SoundCategory name.
                if (soundCategory.HasValue)
                {
                    if (useFade)
                    {
                        audioController.StopCategory(soundCategory.Value, includeFadeOut: true, fadeDuration: fadeDuration);
                        Debug.Log($"[NaniStopAudio] Fading out {soundCategory.Value} over {fadeDuration} seconds");
                    }
                    else
                    {
                        audioController.StopCategory(soundCategory.Value, includeFadeOut: false);
                        Debug.Log($"[NaniStopAudio] Stopped {soundCategory.Value} immediately");
                    }
                }
                else
                {
                    Debug.LogError($"[NaniStopAudio] Invalid category '{Category}'. Valid categories: BGM, SFX, Voice, Ambient, HBGDub");
                }
            }
            else
            {
                Debug.LogWarning("[NaniStopAudio] No valid parameters provided. Use category, stopAll, quickStop, or stopExcept");
            }

            // Wait for completion if requested
            if ((bool)WaitForCompletion && useFade)
            {
                // This runs after whichever branch was taken, even the warning-only ones. A
                // cancelled token makes the delay throw, and the catch below logs that as an
                // error.
                await UniTask.Delay(TimeSpan.FromSeconds(fadeDuration), cancellationToken: asyncToken.CancellationToken);
            }
        }
        catch (Exception ex)
        {
            // Only the message is logged and no stack trace, so the command finishes normally
            // after any failure.
            Debug.LogError($"[NaniStopAudio] Error executing audio group control: {ex.Message}");
        }
    }

    /// <summary>
    /// The text is trimmed and then matched without regard to case. For example " voice " resolves
    /// to the Voice member. Null or empty input returns null instead of a default enum value.
    /// </summary>
    private AudioEnums.SoundCategory? ParseCategory(StringParameter categoryParam)
    {
        if (categoryParam == null || string.IsNullOrEmpty(categoryParam)) return null;
        string categoryValue = categoryParam.Value.Trim();
        if (System.Enum.TryParse(categoryValue, true, out AudioEnums.SoundCategory result)) return result;
        return null;
    }

    private AudioEnums.SoundCategory[] ParseCategories(StringParameter categoriesParam)
    {
        // A null or empty parameter returns an empty array, never null, so the caller can check
        // Length directly.
        if (categoriesParam == null || string.IsNullOrEmpty(categoriesParam)) return new AudioEnums.SoundCategory[0];
        // Entries are comma-separated. A trailing comma yields an empty entry, which fails to
        // parse and is logged as '' before being skipped.
        string[] categoryStrings = categoriesParam.Value.Split(',');
        List<AudioEnums.SoundCategory> categories = new List<AudioEnums.SoundCategory>();
        foreach (string catStr in categoryStrings)
        {
            string cleanCat = catStr.Trim();
            // For example, "BGM, sfx, foo" returns [BGM, SFX] and logs a warning for foo.
            // Duplicates are kept as given.
            if (System.Enum.TryParse(cleanCat, true, out AudioEnums.SoundCategory category))
            {
                categories.Add(category);
            }
            else
            {
                Debug.LogWarning($"[NaniStopAudio] Invalid category in stopExcept: '{cleanCat}'. Skipping.");
            }
        }
        return categories.ToArray();
    }
}
