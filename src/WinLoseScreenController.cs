using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;
using TMPro;
using System.Collections.Generic;
using UnityEngine.ResourceManagement.AsyncOperations;

public class WinLoseScreenController : MonoBehaviour
{
    [Header("UI References")]
    public Image winImageDisplay;
    public TextMeshProUGUI winQuoteDisplay;

    [Header("Display Settings")]
    public bool isWinScreen = true; // Toggle this to switch between win and lose displays

    /// <summary>
    /// This list fills in Start and is never cleared, so each random pick draws from every unit
    /// found in the three position objects.
    /// </summary>
    private List<UnitsStats> unitsStatsList = new List<UnitsStats>();
    private CharacterScriptableObject lastSelectedCharacter;

    void Start()
    {
        FindAndCollectUnitsStats();
        DisplayRandomContent();
    }

    /// <summary>
    /// Finds Position1, Position2, Position3 objects and collects UnitsStats from all their children
    /// </summary>
    private void FindAndCollectUnitsStats()
    {
        // Find the position objects
        GameObject position1 = GameObject.Find("Position1");
        GameObject position2 = GameObject.Find("Position2");
        GameObject position3 = GameObject.Find("Position3");

        // If any one of the three positions is missing, nothing is collected at all, and the
        // display methods then only log a warning.
        if (position1 == null || position2 == null || position3 == null)
        {
            Debug.LogError("Could not find one or more Position objects (Position1, Position2, Position3)");
            return;
        }

        // Search through all children of each position object for UnitsStats
        SearchForUnitsStatsInChildren(position1);
        SearchForUnitsStatsInChildren(position2);
        SearchForUnitsStatsInChildren(position3);

        Debug.Log($"Found {unitsStatsList.Count} UnitsStats objects");
    }

    /// <summary>
    /// Recursively searches for UnitsStats components in all children of a parent object
    /// </summary>
    private void SearchForUnitsStatsInChildren(GameObject parent)
    {
        if (parent == null) return;

        // GetComponentsInChildren also includes the parent and active children at any depth. Units
        // without characterData are skipped so that the random pick is always displayable.
        UnitsStats[] unitsStats = parent.GetComponentsInChildren<UnitsStats>();
        foreach (UnitsStats stats in unitsStats)
        {
            if (stats != null && stats.characterData != null)
            {
                unitsStatsList.Add(stats);
                Debug.Log($"Added UnitsStats from {stats.gameObject.name} with character: {stats.characterData.CharacterId}");
            }
        }
    }

    /// <summary>
    /// Displays content (win or lose) for a random unit
    /// </summary>
    private void DisplayRandomContent()
    {
        if (isWinScreen)
        {
            DisplayRandomWinContent();
        }
        else
        {
            DisplayRandomLoseContent();
        }
    }

    /// <summary>
    /// Displays win content for a random unit
    /// </summary>
    private void DisplayRandomWinContent()
    {
        if (unitsStatsList.Count == 0)
        {
            Debug.LogWarning("No UnitsStats found to display win content");
            return;
        }

        // Get random unit
        int randomIndex = Random.Range(0, unitsStatsList.Count);
        UnitsStats selectedUnit = unitsStatsList[randomIndex];
        
        Debug.Log($"Selected random unit for win: {selectedUnit.gameObject.name}");

        // Get character data
        CharacterScriptableObject characterData = selectedUnit.characterData;
        if (characterData == null)
        {
            Debug.LogError($"Character data is null for selected unit: {selectedUnit.gameObject.name}");
            return;
        }
        // Store the last selected character for language change updates
        lastSelectedCharacter = characterData;

        // Set win image
        if (winImageDisplay != null && characterData.WinImage != null)
        {
            winImageDisplay.sprite = characterData.WinImage;
            Debug.Log($"Set win image for character: {characterData.CharacterId}");
        }
        else
        {
            Debug.LogWarning($"Win image display or character win image is null");
        }

        // Set win quote using localization
        if (winQuoteDisplay != null && !string.IsNullOrEmpty(characterData.WinQuote))
        {
            // The table name is fixed, and WinQuote is used as the entry key, not as the text. The
            // text is set later when the async lookup completes, so it can still show the old
            // quote for a moment.
            LocalizedString localizedWinQuote = new LocalizedString("Characters_base", characterData.WinQuote);
            localizedWinQuote.GetLocalizedStringAsync().Completed += (handle) => 
            {
                winQuoteDisplay.text = handle.Result;
            };
            Debug.Log($"Set localized win quote for character: {characterData.CharacterId}");
        }
        else
        {
            Debug.LogWarning($"Win quote display or character win quote is null/empty");
        }

        // Play win voice
        if (characterData.WinVoice != null)
        {
            PlayVoiceAudio(characterData.WinVoice);
            Debug.Log($"Playing win voice for character: {characterData.CharacterId}");
        }
        else
        {
            Debug.LogWarning($"Win voice is null for character: {characterData.CharacterId}");
        }
    }

    /// <summary>
    /// Displays lose content for a random unit
    /// </summary>
    private void DisplayRandomLoseContent()
    {
        if (unitsStatsList.Count == 0)
        {
            Debug.LogWarning("No UnitsStats found to display lose content");
            return;
        }

        // Get random unit
        int randomIndex = Random.Range(0, unitsStatsList.Count);
        UnitsStats selectedUnit = unitsStatsList[randomIndex];
        
        Debug.Log($"Selected random unit for lose: {selectedUnit.gameObject.name}");

        // Get character data
        CharacterScriptableObject characterData = selectedUnit.characterData;
        if (characterData == null)
        {
            Debug.LogError($"Character data is null for selected unit: {selectedUnit.gameObject.name}");
            return;
        }
        // Store the last selected character for language change updates
        lastSelectedCharacter = characterData;

        // Set lose image
        if (winImageDisplay != null && characterData.LoseImage != null)
        {
            // Lose content reuses the win image and quote fields, so both modes share one set of
            // UI elements.
            winImageDisplay.sprite = characterData.LoseImage;
            Debug.Log($"Set lose image for character: {characterData.CharacterId}");
        }
        else
        {
            Debug.LogWarning($"Lose image display or character lose image is null");
        }

        // Set lose quote using localization
        if (winQuoteDisplay != null && !string.IsNullOrEmpty(characterData.LoseQuote))
        {
            LocalizedString localizedLoseQuote = new LocalizedString("Characters_base", characterData.LoseQuote);
            localizedLoseQuote.GetLocalizedStringAsync().Completed += (handle) => 
            {
                winQuoteDisplay.text = handle.Result;
            };
            Debug.Log($"Set localized lose quote for character: {characterData.CharacterId}");
        }
        else
        {
            Debug.LogWarning($"Lose quote display or character lose quote is null/empty");
        }

        // Play lose voice
        if (characterData.LoseVoice != null)
        {
            PlayVoiceAudio(characterData.LoseVoice);
            Debug.Log($"Playing lose voice for character: {characterData.CharacterId}");
        }
        else
        {
            Debug.LogWarning($"Lose voice is null for character: {characterData.CharacterId}");
        }
    }
    
    /// <summary>
    /// Switches to win content for a random unit
    /// </summary>
    public void SwitchToWinContent()
    {
        isWinScreen = true;
        DisplayRandomWinContent();
    }
    
    /// <summary>
    /// Switches to lose content for a random unit
    /// </summary>
    public void SwitchToLoseContent()
    {
        isWinScreen = false;
        DisplayRandomLoseContent();
    }
    
    /// <summary>
    /// Toggles between win and lose content for a random unit
    /// </summary>
    public void ToggleContent()
    {
        isWinScreen = !isWinScreen;
        DisplayRandomContent();
    }

    void OnEnable()
    {
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    void OnDisable()
    {
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
    }

    /// <summary>
    /// Called when the language changes to update the displayed text
    /// </summary>
    private void OnLocaleChanged(UnityEngine.Localization.Locale newLocale)
    {
        // Only the quote is reloaded. The image and voice stay the same, and no new random unit is
        // chosen.
        if (lastSelectedCharacter != null)
        {
            if (isWinScreen)
            {
                DisplayLocalizedWinQuote();
            }
            else
            {
                DisplayLocalizedLoseQuote();
            }
        }
    }

    /// <summary>
    /// Displays the localized win quote for the current character
    /// </summary>
    private void DisplayLocalizedWinQuote()
    {
        if (winQuoteDisplay != null && !string.IsNullOrEmpty(lastSelectedCharacter.WinQuote))
        {
            LocalizedString localizedWinQuote = new LocalizedString("Characters_base", lastSelectedCharacter.WinQuote);
            localizedWinQuote.GetLocalizedStringAsync().Completed += (handle) => 
            {
                winQuoteDisplay.text = handle.Result;
            };
        }
    }

    /// <summary>
    /// Displays the localized lose quote for the current character
    /// </summary>
    private void DisplayLocalizedLoseQuote()
    {
        if (winQuoteDisplay != null && !string.IsNullOrEmpty(lastSelectedCharacter.LoseQuote))
        {
            LocalizedString localizedLoseQuote = new LocalizedString("Characters_base", lastSelectedCharacter.LoseQuote);
            localizedLoseQuote.GetLocalizedStringAsync().Completed += (handle) => 
            {
                winQuoteDisplay.text = handle.Result;
            };
        }
    }

    /// <summary>
    /// Plays the voice audio for the currently displayed character
    /// </summary>
    public void PlayCurrentCharacterVoice()
    {
        if (lastSelectedCharacter == null)
        {
            Debug.LogWarning("No character selected to play voice for");
            return;
        }

        AudioClip voiceClip = isWinScreen ? lastSelectedCharacter.WinVoice : lastSelectedCharacter.LoseVoice;
        string voiceType = isWinScreen ? "win" : "lose";
        
        if (voiceClip != null)
        {
            PlayVoiceAudio(voiceClip);
            Debug.Log($"Playing {voiceType} voice for character: {lastSelectedCharacter.CharacterId}");
        }
        else
        {
            Debug.LogWarning($"No {voiceType} voice assigned for character: {lastSelectedCharacter.CharacterId}");
        }
    }

    /// <summary>
    /// Manually plays the win voice for the current character
    /// </summary>
    public void PlayWinVoice()
    {
        if (lastSelectedCharacter == null)
        {
            Debug.LogWarning("No character selected to play win voice for");
            return;
        }

        if (lastSelectedCharacter.WinVoice != null)
        {
            PlayVoiceAudio(lastSelectedCharacter.WinVoice);
            Debug.Log($"Playing win voice for character: {lastSelectedCharacter.CharacterId}");
        }
        else
        {
            Debug.LogWarning($"No win voice assigned for character: {lastSelectedCharacter.CharacterId}");
        }
    }

    /// <summary>
    /// Manually plays the lose voice for the current character
    /// </summary>
    public void PlayLoseVoice()
    {
        if (lastSelectedCharacter == null)
        {
            Debug.LogWarning("No character selected to play lose voice for");
            return;
        }

        if (lastSelectedCharacter.LoseVoice != null)
        {
            PlayVoiceAudio(lastSelectedCharacter.LoseVoice);
            Debug.Log($"Playing lose voice for character: {lastSelectedCharacter.CharacterId}");
        }
        else
        {
            Debug.LogWarning($"No lose voice assigned for character: {lastSelectedCharacter.CharacterId}");
        }
    }

    /// <summary>
    /// Plays voice audio using the SoundManager with Voice category
    /// </summary>
    private void PlayVoiceAudio(AudioClip voiceClip)
    {
        if (voiceClip != null && SoundManager.Instance != null)
        {
            // Use SoundManager with Voice category to ensure proper mixer group routing
            AudioSource audioSource = SoundManager.Instance.PlaySound(voiceClip, AudioEnums.SoundCategory.Voice);
            
            // A null return is treated as a failure, and the clip is then played through a
            // temporary AudioSource.
            if (audioSource == null)
            {
                Debug.LogError($"[WinLoseScreenController] Failed to play voice clip: {voiceClip.name} - No audio source available for Voice category");
                
                // Fallback: Play directly from this script with manual mixer group setup
                PlayVoiceAudioFallback(voiceClip);
            }
        }
        else
        {
            Debug.LogWarning($"Voice clip is null or SoundManager instance is not available");
        }
    }

    /// <summary>
    /// Fallback method to play voice audio directly if SoundManager fails
    /// </summary>
    private void PlayVoiceAudioFallback(AudioClip voiceClip)
    {
        // Create a temporary GameObject with audio source for this clip
        GameObject tempAudioObject = new GameObject("TempVoiceAudio");
        AudioSource audioSource = tempAudioObject.AddComponent<AudioSource>();
        
        // Try to find the Voice mixer group from SoundManager
        var soundManager = SoundManager.Instance;
        // The output group is taken from the first child AudioSource whose name contains "Voice".
        // soundManager is not null-checked here, but PlayVoiceAudio only calls this after checking
        // SoundManager.Instance.
        AudioSource voiceAudioSource = System.Array.Find(soundManager.GetComponentsInChildren<AudioSource>(), 
            source => source.name.Contains("Voice"));
        
        if (voiceAudioSource != null)
        {
            audioSource.outputAudioMixerGroup = voiceAudioSource.outputAudioMixerGroup;
        }
        else
        {
            Debug.LogWarning("[WinLoseScreenController] Could not find Voice mixer group, playing without mixer");
        }
        
        audioSource.volume = 1f;
        audioSource.PlayOneShot(voiceClip);
        
        // Destroy the temporary GameObject after the audio finishes
        Destroy(tempAudioObject, voiceClip.length + 1f);
    }

    void Update()
    {
    }
}
