/*
 * One reel slot for showing a character. SetCharacter fills the portrait, name and three localized
 * rank lines, PlayTimeline replays the timeline from the start, and ResetReel clears the UI and
 * rewinds the timeline.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Playables;
using UnityEngine.Localization;

[System.Serializable]
public class ShowreelReel
{
    public Image portraitImage;
    public TMP_Text nameText;
    public TMP_Text rankText1;
    public TMP_Text rankText2;
    public TMP_Text rankText3;
    public PlayableDirector timelineDirector;

    public void SetCharacter(Sprite portrait, string name, int[] ranks, string[] rankLabelKeys)
    {
        if (portraitImage) portraitImage.sprite = portrait;
        if (nameText) nameText.text = name;

        // rankLabelKeys needs at least three keys, while missing or short ranks fall back to 0;
        // for example, ranks {5} shows 5, 0 and 0.
        UpdateRankText(rankText1, rankLabelKeys[0], (ranks != null && ranks.Length > 0) ? ranks[0] : 0);
        UpdateRankText(rankText2, rankLabelKeys[1], (ranks != null && ranks.Length > 1) ? ranks[1] : 0);
        UpdateRankText(rankText3, rankLabelKeys[2], (ranks != null && ranks.Length > 2) ? ranks[2] : 0);
    }

    private void UpdateRankText(TMP_Text rankText, string labelKey, int rankValue)
    {
        // Looks up the label in the "Characters_base" table; the text is unchanged until the
        // lookup completes, then becomes the label, a space and the value.
        var locString = new LocalizedString("Characters_base", labelKey);
        locString.GetLocalizedStringAsync().Completed += handle =>
        {
            rankText.text = $"{handle.Result} {rankValue}";
        };
    }

    public void PlayTimeline()
    {
        if (timelineDirector)
        {
            // Rewinding first makes every call play from the beginning, not from where the last
            // play stopped.
            timelineDirector.time = 0;
            timelineDirector.Play();
        }
    }

    public bool IsPlaying()
    {
        return timelineDirector && timelineDirector.state == PlayState.Playing;
    }

    public void ResetReel()
    {
        // Clear UI elements
        if (portraitImage != null)
        {
            portraitImage.sprite = null;
        }

        if (nameText != null)
        {
            nameText.text = "";
        }

        if (rankText1 != null)
        {
            rankText1.text = "";
        }
        if (rankText2 != null)
        {
            rankText2.text = "";
        }
        if (rankText3 != null)
        {
            rankText3.text = "";
        }

        // Reset timeline
        if (timelineDirector != null)
        {
            timelineDirector.Stop();
            timelineDirector.time = 0;
            // Evaluate applies the frame at time zero immediately, so animated objects return to
            // their starting pose even though the director is stopped.
            timelineDirector.Evaluate();
        }
    }
}
