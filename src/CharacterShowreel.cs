using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Timeline;
using System.Linq;

using UnityEngine.Localization;
using UnityEngine.Localization.Settings;


/// <summary>
/// Alternates between two reels, showing owned characters in shuffled order with localized names
/// and ranks.
/// </summary>
public class CharacterShowreel : MonoBehaviour
{
    [Header("Configure all possible characters here")]
    public List<ShowreelCharacterSetting> allReelCharacters;
    [Header("Timing")]
    public float delayBetweenReels = 0.5f;
    
    [Header("References")]
    public ShowreelReel leftReel;
    public ShowreelReel rightReel;
    
    // Internal lists and indices
    private List<ShowreelCharacterSetting> eligibleCharacters = new List<ShowreelCharacterSetting>();
    private List<ShowreelCharacterSetting> showOrder = new List<ShowreelCharacterSetting>();
    private int currentShowIndex = 0;
    
    // For localization updates
    private ShowreelCharacterSetting lastLeft;
    private int[] lastLeftRanks;
    private ShowreelCharacterSetting lastRight;
    private int[] lastRightRanks;

    private Coroutine showreelCoroutine;

    void Awake()
    {
        // Reel names follow the selected language while the showreel exists.
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }
    
    void OnEnable()
    {
        Debug.Log("CharacterShowreel OnEnable called!", this);
        // Immediately hide any visible portions of reels:
        if (leftReel != null)
            leftReel.ResetReel();
        if (rightReel != null)
            rightReel.ResetReel();
        
        // Stop any currently running coroutines on this GameObject.
        StopAllCoroutines();
        
        // Build the list of characters we actually own
        BuildEligibleList();
        
        // Shuffle them for the current "show" order
        ResetShowOrder();
        
        // Start the showreel coroutine fresh
        showreelCoroutine = StartCoroutine(ShowreelSequence());
    }
    
    void OnDisable()
    {
        // Next time the script is enabled, we don't want to show stale icons or text.

        // 1) Reset/hide visuals if possible:
        if (leftReel != null) 
            leftReel.ResetReel();
        if (rightReel != null) 
            rightReel.ResetReel();
        
        // 2) Stop the looping coroutine
        StopAllCoroutines();
        
        // 3) Optionally reset internal bookkeeping so it’s fresh
        lastLeft = null;
        lastLeftRanks = null;
        lastRight = null;
        lastRightRanks = null;     
    }

    /// <summary>
    /// Unsubscribe from the LocalizationSettings event when the script is destroyed
    /// to avoid memory leaks or null references.
    /// </summary>
    void OnDestroy()
    {
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
    }
    
    /// <summary>
    /// Collects characters that exist in our list AND are unlocked in PlayerDataHolder.
    /// </summary>
    private void BuildEligibleList()
    {
        eligibleCharacters.Clear();
        
        if (allReelCharacters == null)
        {
            Debug.LogError("Showreel: allReelCharacters is null!");
            return;
        }
        if (PlayerDataHolder.Instance == null)
        {
            Debug.LogWarning("Showreel: PlayerDataHolder.Instance is null! Maybe not yet initialized?");
            return;
        }
        
        // Retrieve unlocked characters from PlayerDataHolder
        List<string> unlocked = PlayerDataHolder.Instance.GetCharacters();
        if (unlocked == null)
        {
            Debug.LogWarning("Showreel: PlayerDataHolder.Instance.GetCharacters() is null!");
            return;
        }
        
        // Add only those that exist in allReelCharacters AND are unlocked
        eligibleCharacters = allReelCharacters
            .Where(setting => 
                setting != null && 
                !string.IsNullOrEmpty(setting.characterID) &&
                unlocked.Contains(setting.characterID)) 
            .ToList();
        
        if (eligibleCharacters.Count == 0)
        {
            Debug.LogWarning("No eligible characters found for showreel!");
        }
    }
    
    /// <summary>
    /// Randomly shuffle eligible characters, reset the index.
    /// </summary>
    private void ResetShowOrder()
    {
        // Sorting by random keys shuffles; each element gets one key during the sort.
        showOrder = eligibleCharacters
            .OrderBy(x => Random.value)
            .ToList();
        
        currentShowIndex = 0;
    }
    
    /// <summary>
    /// Returns the next character in showOrder, reshuffling if we reach the end.
    /// Ensures the first char after reshuffle isn't the same as the last char shown.
    /// </summary>
    private ShowreelCharacterSetting GetNextCharacter()
    {
        if (showOrder.Count == 0)
        {
            Debug.LogWarning("No eligible characters in showOrder!");
            return null; // Safety check
        }
        
        // If we've consumed all characters in the shuffled list...
        if (currentShowIndex >= showOrder.Count)
        {
            // Capture the last char we just showed
            var lastChar = showOrder[showOrder.Count - 1]; //-1 is last index in list

            // Shuffle till we get a different first char than last character shown
            do 
            {
                showOrder = eligibleCharacters
                    .OrderBy(x => Random.value)
                    .ToList();
            }
            while (showOrder.Count > 1 && showOrder[0] == lastChar); // prevents immediately showing the same char

            currentShowIndex = 0; 
        }
        
        // Return the next character and increment index
        return showOrder[currentShowIndex++];
    }
    
    /// <summary>
    /// The main looping logic:
    /// 1) pick next character
    /// 2) assign to reel
    /// 3) play timeline
    /// 4) wait for timeline
    /// 5) wait extra seconds
    /// 6) alternate to other reel
    /// </summary>
    private IEnumerator ShowreelSequence()
    {
        // The first character always goes to the right reel.
        bool isRightTurn = true;
        
        // Optional short initial wait
        yield return new WaitForSecondsRealtime(delayBetweenReels);
        
        while (true)
        {
            ShowreelReel currentReel = isRightTurn ? rightReel : leftReel;
            ShowreelCharacterSetting characterSetting = GetNextCharacter();
            // An empty list ends the sequence; it restarts only on the next OnEnable.
            if (characterSetting == null)
            {
                yield break;
            }

            int[] ranks = GetCharacterRanks(characterSetting.characterID);

            // Localize displayName
            var localizedString = new LocalizedString(
                "Characters_base", 
                characterSetting.displayName
            );
            var handle = localizedString.GetLocalizedStringAsync();
            // Polls each frame so the name is set before the timeline plays.
            while (!handle.IsDone)
            {
                yield return null;
            }

            currentReel.SetCharacter(
                characterSetting.portrait,
                handle.Result,
                ranks,
                rankLabelKeys
            );
            
            // Keep track of which is last on each side so we can update text on locale changes
            if (currentReel == leftReel)
            {
                lastLeft = characterSetting;
                lastLeftRanks = ranks;
            }
            else
            {
                lastRight = characterSetting;
                lastRightRanks = ranks;
            }

            currentReel.PlayTimeline();
            
            // Wait for timeline to finish
            yield return new WaitUntil(() => !currentReel.IsPlaying());
            
            // Wait a moment before next reel
            yield return new WaitForSecondsRealtime(delayBetweenReels);
            
            // Toggle side
            isRightTurn = !isRightTurn;
        }
    }

    private static readonly string[] rankLabelKeys = new[] { "launch", "first_pick", "bond" };

    private int[] GetCharacterRanks(string characterID)
    {
        var ranks = PlayerDataHolder.Instance.GetCharacterRanks();
        // Returns null when the rank list is missing or has no entry for this ID.
        var entry = ranks?.Find(c => c.Key == characterID);
        if (entry == null || entry.Values == null)
        {
            return new[] { 0, 0, 0 };
        }

        // Normalizuj na 3 hodnoty
        return entry.Values.Take(3)
            .Concat(Enumerable.Repeat(0, 3))
            .Take(3)
            .ToArray();
    }

    /// <summary>
    /// When the locale changes, update the reel texts
    /// </summary>
    private void OnLocaleChanged(Locale locale)
    {
        if (lastLeft != null)
        {
            UpdateLocalizedNameForReel(leftReel, lastLeft, lastLeftRanks);
        }
        if (lastRight != null)
        {
            UpdateLocalizedNameForReel(rightReel, lastRight, lastRightRanks);
        }
    }

    private void UpdateLocalizedNameForReel(ShowreelReel reel, ShowreelCharacterSetting character, int[] ranks)
    {
        if (character == null) return;

        // Completes asynchronously, so a later SetCharacter call can be overwritten by this
        // result.
        new LocalizedString("Characters_base", character.displayName)
            .GetLocalizedStringAsync()
            .Completed += handle =>
            {
                reel.SetCharacter(
                    character.portrait, 
                    handle.Result,
                    ranks, rankLabelKeys);
            };
    }
}
