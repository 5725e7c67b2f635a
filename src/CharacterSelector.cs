using UnityEngine;

/// <summary>
/// Persists across scenes and holds the chosen character into gameplay. Any later duplicate
/// instances are destroyed.
/// </summary>
public class CharacterSelector : MonoBehaviour
{
    public static CharacterSelector instance;
    public RogueCharacter selectedCharacter;

    public CharacterSelectUI characterSelectUI;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Debug.LogWarning("EXTRA " + this + " DELETED");
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Also records character usage each time it is called, so repeated calls record more than
    /// once.
    /// </summary>
    public static GameObject GetCharacterPrefab()
    {
        if (instance != null && instance.selectedCharacter != null)
        {
            

            // Track character usage when the gameplay scene is loaded
            if (CharacterRankTracker.Instance != null)
            {
                CharacterRankTracker.Instance.StoreCharacterSelectorUpdate(instance.selectedCharacter.upgradeId);
            }
            else
            {
                Debug.LogWarning("[CharacterSelector] CharacterRankTracker.Instance is null");
            }
            
            return instance.selectedCharacter.characterPrefab; // Return the character prefab of the selected character
        }

        Debug.LogWarning("No character selected or instance is null");
        return null; // Return null if no character is selected
    }

    /// <summary>
    /// Assumes character is not null, since displayName is read before any check.
    /// </summary>
    public void SelectCharacter(RogueCharacter character)
    {
        selectedCharacter = character;
        Debug.Log("Character selected: " + character.displayName);

        // Play the character's SelectVoice if it exists
        if (character.SelectVoice != null)
        {
            if (SoundManager.Instance != null)
            {
                // Using PlaySound with default values for volume, loop, etc.
                SoundManager.Instance.PlaySound(character.SelectVoice, AudioEnums.SoundCategory.Voice);
                Debug.Log("Playing select voice for: " + character.displayName);
            }
            else
            {
                Debug.LogWarning("SoundManager.Instance is null - cannot play select voice");
            }
        }
        else
        {
            Debug.LogWarning("SelectVoice audio clip is not assigned for character: " + character.displayName);
        }

        // Call the characterSelectUI directly
        if (characterSelectUI != null)
        {
            characterSelectUI.PopulateRogueBox(character);
        }
        else
        {
            Debug.LogWarning("characterSelectUI reference is not set.");
        }
    }

    /// <summary>
    /// Clears the static field before destroying, so a new selector can take over in the next
    /// scene.
    /// </summary>
    public void DestroySingleton()
    {
        instance = null;
        Destroy(gameObject); // Destroy this instance
    }
    /// <summary>
    /// The object itself stays alive. Only the character and the UI reference are dropped.
    /// </summary>
    public void ResetCharacterSelectState()
    {
        // Reset all character selection state
        selectedCharacter = null;
        characterSelectUI = null;
    }
}
