using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using Naninovel;
using TMPro;

/// <summary>
/// Periodically reads the speaker of the enclosing backlog message and shows the matching avatar
/// </summary>
public class SimpleBacklogAvatarDisplay : MonoBehaviour
{
    [Header("Avatar Data")]
    [Tooltip("Assign your CharacterAvatarData ScriptableObject here")]
    [SerializeField] private CharacterAvatarData avatarData;
    
    [Header("UI Components")]
    [Tooltip("The Image component that will display the avatar")]
    [SerializeField] private Image avatarImage;
    
    [Tooltip("Optional: GameObject to show/hide when avatar is available")]
    [SerializeField] private GameObject avatarContainer;
    
    [Header("Settings")]
    [Tooltip("How often to check for character changes (in seconds)")]
    [SerializeField] private float checkInterval = 0.5f;
    
    /// <summary>
    /// Empty until the first avatar lookup, so the first non-empty speaker found always triggers an
    /// update.
    /// </summary>
    private string currentCharacter = "";
    /// <summary>
    /// Kept so a re-enable can stop the old loop before starting a new one, leaving at most one
    /// polling routine.
    /// </summary>
    private Coroutine checkCoroutine;
    
    private void Awake()
    {
        // Auto-find components if not assigned
        if (avatarImage == null)
        {
            avatarImage = GetComponent<Image>();
        }
        
        if (avatarContainer == null)
        {
            avatarContainer = gameObject;
        }
        
        // Validate components
        if (avatarImage == null)
        {
            Debug.LogError($"[SimpleBacklogAvatarDisplay] No Image component found on {gameObject.name}!");
            return;
        }
        
        // Start with avatar hidden
        avatarImage.color = new Color(1, 1, 1, 0);
        avatarImage.gameObject.SetActive(true);
        
        // Validate avatar data
        if (avatarData == null)
        {
            Debug.LogWarning($"[SimpleBacklogAvatarDisplay] No CharacterAvatarData assigned to {gameObject.name}!");
        }
    }
    
    /// <summary>
    /// Unity stops coroutines when the object is disabled, so polling has to be restarted here each
    /// time it is enabled.
    /// </summary>
    private void OnEnable()
    {
        // Start checking for character changes
        if (checkCoroutine != null)
        {
            StopCoroutine(checkCoroutine);
        }
        checkCoroutine = StartCoroutine(CheckForCharacterRoutine());
    }
    
    private void OnDisable()
    {
        // Stop checking for character changes
        if (checkCoroutine != null)
        {
            StopCoroutine(checkCoroutine);
            checkCoroutine = null;
        }
    }
    
    /// <summary>
    /// Waits before the first check, so a freshly enabled display stays blank for one
    /// checkInterval.
    /// </summary>
    private System.Collections.IEnumerator CheckForCharacterRoutine()
    {
        while (true)
        {
            // checkInterval is read on every pass, so changing it at runtime takes effect after
            // the current wait.
            yield return new WaitForSeconds(checkInterval);
            CheckForCharacter();
        }
    }
    
    private void CheckForCharacter()
    {
        // Without avatar data nothing is looked up and currentCharacter is left unchanged.
        if (avatarData == null) return;
        
        // Get character from current backlog message
        string glyphCharacter = GetCharacterFromBacklogMessage();
        
        // Only update when a character was found and it changed
        if (!string.IsNullOrEmpty(glyphCharacter) && glyphCharacter != currentCharacter)
        {
            currentCharacter = glyphCharacter;
            UpdateAvatar(glyphCharacter);
        }
        // If no character found, keep the last avatar visible (don't change anything)
    }
    
    /// <summary>
    /// Get character ID from current backlog message
    /// </summary>
    private string GetCharacterFromBacklogMessage()
    {
        // Find the backlog UI to get current speaker
        var backlogUI = GetComponentInParent<BacklogMessageUI>();
        
        if (backlogUI != null)
        {
            // Try to get the character ID from BacklogMessageUI
            try
            {
                // Use reflection to access the AuthorId property
                var authorIdProperty = typeof(BacklogMessageUI).GetProperty("AuthorId", 
                    BindingFlags.NonPublic | BindingFlags.Instance);
                
                if (authorIdProperty != null)
                {
                    // The "as string" cast yields null for a non-string value, which then counts
                    // as not found.
                    string characterId = authorIdProperty.GetValue(backlogUI) as string;
                    if (!string.IsNullOrEmpty(characterId))
                    {
                        Debug.Log($"[SimpleBacklogAvatarDisplay] Found character ID: '{characterId}'");
                        return characterId;
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.LogWarning($"[SimpleBacklogAvatarDisplay] Failed to get character ID from BacklogMessageUI: {e.Message}");
            }
        }
        
        // Fallback: try to get from display text if available
        // First try TextMeshPro
        var tmpTextComponent = GetComponentInParent<TextMeshProUGUI>();
        // GetComponentInParent also searches this GameObject itself before its ancestors.
        if (tmpTextComponent != null && !string.IsNullOrEmpty(tmpTextComponent.text))
        {
            // Trimming can leave an empty string, so emptiness is checked again after it.
            string displayText = tmpTextComponent.text.Trim();
            if (!string.IsNullOrEmpty(displayText))
            {
                Debug.Log($"[SimpleBacklogAvatarDisplay] Fallback to display text: '{displayText}'");
                return displayText;
            }
        }
        
        // Fallback to regular Unity Text component
        var textComponent = GetComponentInParent<Text>();
        if (textComponent != null && !string.IsNullOrEmpty(textComponent.text))
        {
            string displayText = textComponent.text.Trim();
            if (!string.IsNullOrEmpty(displayText))
            {
                Debug.Log($"[SimpleBacklogAvatarDisplay] Fallback to Text component: '{displayText}'");
                return displayText;
            }
        }
        
        // Last resort: return empty
        return "";
    }
    
    private void UpdateAvatar(string characterName)
    {
        Debug.Log($"[SimpleBacklogAvatarDisplay] UpdateAvatar called for: '{characterName}'");
        
        if (avatarData == null)
        {
            Debug.LogWarning("[SimpleBacklogAvatarDisplay] No avatar data assigned");
            // Hiding here also clears the container, so a missing data asset blanks the avatar.
            HideAvatar();
            return;
        }
        
        // Look up avatar for character
        Sprite avatar = avatarData.GetAvatarForCharacter(characterName);
        Debug.Log($"[SimpleBacklogAvatarDisplay] Avatar lookup result: {(avatar != null ? $"Found sprite '{avatar.name}'" : "null")}");
        
        if (avatar != null)
        {
            Debug.Log($"[SimpleBacklogAvatarDisplay] Found avatar for '{characterName}'");
            ShowAvatar(avatar);
        }
        else
        {
            Debug.Log($"[SimpleBacklogAvatarDisplay] No avatar found for '{characterName}'");
            // A speaker with no sprite hides the avatar rather than leaving the previous one
            // showing.
            HideAvatar();
        }
    }
    
    private void ShowAvatar(Sprite sprite)
    {
        if (avatarImage == null) return;
        
        Debug.Log($"[SimpleBacklogAvatarDisplay] Showing avatar: {sprite.name}");
        
        // Update the avatar image
        avatarImage.sprite = sprite;
        // White at full alpha undoes the transparent colour set in Awake and HideAvatar.
        avatarImage.color = Color.white;
        avatarImage.gameObject.SetActive(true);
        
        // Show container if it exists
        if (avatarContainer != null)
        {
            // When the container is this GameObject (the Awake default), HideAvatar leaves it
            // active so this component keeps polling.
            avatarContainer.SetActive(true);
        }
    }
    
    private void HideAvatar()
    {
        if (avatarImage == null) return;
        
        // Hide the avatar image
        if (avatarImage.gameObject != gameObject)
        {
            avatarImage.gameObject.SetActive(false);
        }
        avatarImage.color = new Color(1, 1, 1, 0);
        
        // Hide container if it exists
        if (avatarContainer != null && avatarContainer != gameObject)
        {
            avatarContainer.SetActive(false);
        }
    }
    
    /// <summary>
    /// Context menu method to test the avatar display with the first available character
    /// </summary>
    [ContextMenu("Test Avatar Display")]
    public void TestAvatarDisplay()
    {
        if (avatarData == null)
        {
            Debug.LogWarning("[SimpleBacklogAvatarDisplay] No avatar data assigned for testing");
            return;
        }
        
        string[] characterNames = avatarData.GetAllCharacterNames();
        Debug.Log($"[SimpleBacklogAvatarDisplay] Available characters: {string.Join(", ", characterNames)}");
        
        // With an empty character list nothing is shown and only the names log is written.
        if (characterNames.Length > 0)
        {
            string testCharacter = characterNames[0];
            Debug.Log($"[SimpleBacklogAvatarDisplay] Testing with character: {testCharacter}");
            UpdateAvatar(testCharacter);
        }
    }
    
    /// <summary>
    /// Method to set avatar data programmatically
    /// </summary>
    public void SetAvatarData(CharacterAvatarData newData)
    {
        // Null is accepted and turns off lookups until new data is set.
        avatarData = newData;
        if (avatarData != null)
        {
            Debug.Log($"[SimpleBacklogAvatarDisplay] Avatar data updated with {avatarData.characters.Length} characters");
        }
    }
}
