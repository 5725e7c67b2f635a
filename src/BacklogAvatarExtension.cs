using UnityEngine;
using System.Collections;

/// <summary>
/// Simple extension that monitors the Backlog's author name and updates the avatar display
/// This is a non-intrusive way to add avatar functionality to the existing Backlog system
/// </summary>
public class BacklogAvatarExtension : MonoBehaviour
{
    /// <summary>
    /// Optional; Awake falls back to the first BacklogAvatarDisplay among this object's children
    /// when left empty.
    /// </summary>
    [Tooltip("The BacklogAvatarDisplay component on the Avatar GameObject")]
    [SerializeField] private BacklogAvatarDisplay avatarDisplay;
    [Tooltip("How often to check for author changes (in seconds)")]
    [SerializeField] private float checkInterval = 0.5f;

    /// <summary>
    /// Starts empty so the first non-empty author found always counts as a change and sets the
    /// avatar.
    /// </summary>
    private string lastAuthorId = "";
    private Coroutine checkCoroutine;

    private void Awake()
    {
        // If no avatar display is assigned, try to find one
        if (avatarDisplay == null)
        {
            avatarDisplay = GetComponentInChildren<BacklogAvatarDisplay>();
        }
    }

    private void OnEnable()
    {
        // Start checking for author changes
        if (checkCoroutine != null)
        {
            // OnEnable can run again after a disable, so any previous loop is stopped first to
            // keep only one poll running.
            StopCoroutine(checkCoroutine);
        }
        checkCoroutine = StartCoroutine(CheckAuthorRoutine());
    }

    private void OnDisable()
    {
        // Stop checking when disabled
        if (checkCoroutine != null)
        {
            StopCoroutine(checkCoroutine);
            checkCoroutine = null;
        }
    }

    /// <summary>
    /// Coroutine that checks for author changes periodically
    /// </summary>
    private IEnumerator CheckAuthorRoutine()
    {
        while (true)
        {
            // Waits before the first check, so the avatar is set at the earliest one interval
            // after enable.
            yield return new WaitForSeconds(checkInterval);

            if (avatarDisplay != null)
            {
                TryGetAuthorFromUI();
            }
        }
    }

    /// <summary>
    /// Try to get the current author from the BacklogMessageUI component
    /// </summary>
    private void TryGetAuthorFromUI()
    {
        // First, try to get the BacklogMessageUI component
        var backlogUI = GetComponent<Naninovel.BacklogMessageUI>();
        if (backlogUI != null)
        {
            // Reflection on a non-public member can throw or find nothing; either way the code
            // falls through to the text fallback below.
            try
            {
                // Use reflection to access the private AuthorId property
                var authorIdProperty = typeof(Naninovel.BacklogMessageUI).GetProperty("AuthorId", 
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                
                if (authorIdProperty != null)
                {
                    string authorId = authorIdProperty.GetValue(backlogUI) as string;
                    
                    // An empty author clears the avatar, but only once per change so
                    // SetCharacter(null) is not repeated each poll.
                    if (string.IsNullOrEmpty(authorId))
                    {
                        // No author for this message (e.g., system message)
                        if (!string.IsNullOrEmpty(lastAuthorId))
                        {
                            lastAuthorId = "";
                            avatarDisplay.SetCharacter(null);
                        }
                        return;
                    }
                    
                    // SetCharacter runs only when the author differs from the last one applied, so
                    // an unchanged message costs nothing.
                    if (authorId != lastAuthorId)
                    {
                        Debug.Log($"[BacklogAvatarExtension] Found author from BacklogMessageUI: '{authorId}'");
                        lastAuthorId = authorId;
                        avatarDisplay.SetCharacter(authorId);
                    }
                    // Returning here skips the text fallback whenever the property exists, even if
                    // its value has not changed.
                    return;
                }
            }
            catch (System.Exception e)
            {
                Debug.LogWarning($"[BacklogAvatarExtension] Failed to get author from BacklogMessageUI: {e.Message}");
            }
        }

        // Fallback: Try to get the TextMeshProUGUI component directly (author name is still displayed)
        var textComponent = GetComponentInChildren<TMPro.TextMeshProUGUI>();
        if (textComponent != null)
        {
            // Reads the first TextMeshProUGUI in the children as the author name, so child order
            // decides which text is used.
            if (string.IsNullOrEmpty(textComponent.text))
            {
                // No text - clear avatar
                if (!string.IsNullOrEmpty(lastAuthorId))
                {
                    lastAuthorId = "";
                    avatarDisplay.SetCharacter(null);
                }
                return;
            }
            
            // Whitespace-only text trims to empty and is treated the same as no author.
            string newAuthor = textComponent.text.Trim();
            
            if (string.IsNullOrEmpty(newAuthor))
            {
                // Only whitespace - clear avatar
                if (!string.IsNullOrEmpty(lastAuthorId))
                {
                    lastAuthorId = "";
                    avatarDisplay.SetCharacter(null);
                }
                return;
            }
            
            // Only process if author has changed
            if (newAuthor != lastAuthorId)
            {
                Debug.Log($"[BacklogAvatarExtension] Found author from text: '{newAuthor}' (attempting character ID mapping)");
                
                // Try to map display name to character ID
                string characterIdFromName = MapDisplayNameToCharacterId(newAuthor);
                
                if (!string.IsNullOrEmpty(characterIdFromName))
                {
                    Debug.Log($"[BacklogAvatarExtension] Mapped '{newAuthor}' to character ID: '{characterIdFromName}'");
                    lastAuthorId = characterIdFromName;
                    avatarDisplay.SetCharacter(characterIdFromName);
                    return;
                }
                
                // If mapping fails, try using the display name directly as fallback
                Debug.LogWarning($"[BacklogAvatarExtension] Could not map display name '{newAuthor}' to character ID, using as-is");
                // An unmatched name is passed to SetCharacter as-is, so the display must cope with
                // IDs that match no character.
                lastAuthorId = newAuthor;
                avatarDisplay.SetCharacter(newAuthor);
                return;
            }
        }
        
        // Last resort: Check if we're in a BacklogMessage context
        string gameObjectName = gameObject.name;
        
        // If this is a BacklogMessage, don't clear the avatar - it may have been set by the log hook
        if (gameObjectName.Contains("BacklogMessage"))
        {
            // Already have avatar set from hook - don't override it
            if (!string.IsNullOrEmpty(lastAuthorId))
            {
                return;
            }
        }
        
        // Only log if we haven't found an author yet
        if (string.IsNullOrEmpty(lastAuthorId))
        {
            Debug.Log($"[BacklogAvatarExtension] No author found yet. GameObject: {gameObjectName}");
        }
    }

    /// <summary>
    /// Attempt to map a display name back to a character ID
    /// </summary>
    private string MapDisplayNameToCharacterId(string displayName)
    {
        try
        {
            // Every path returns a usable string: the matched ID, or the input name when there is
            // no manager, no match or an exception.
            var characterManager = Naninovel.Engine.GetService<Naninovel.ICharacterManager>();
            if (characterManager == null)
            {
                return displayName; // Fallback to original name
            }

            // Search through all characters to find one with matching display name
            var allCharacters = characterManager.GetAllActors();
            // First match wins, by ID or by display name, ignoring case; with duplicate names the
            // earlier actor in the list is chosen.
            foreach (var character in allCharacters)
            {
                // First check if display name matches the character ID directly (case-insensitive)
                if (string.Equals(character.Id, displayName, System.StringComparison.OrdinalIgnoreCase))
                {
                    return character.Id; // Return exact case from character ID
                }
                
                // Then check if display name matches the character's display name attribute
                string characterDisplayName = characterManager.GetDisplayName(character.Id);
                if (!string.IsNullOrEmpty(characterDisplayName) && 
                    string.Equals(characterDisplayName, displayName, System.StringComparison.OrdinalIgnoreCase))
                {
                    return character.Id;
                }
            }

            Debug.Log($"[BacklogAvatarExtension] No character mapping found for display name: '{displayName}'");
            return displayName; // Not found, return original name as fallback
        }
        catch (System.Exception e)
        {
            Debug.LogWarning($"[BacklogAvatarExtension] Error mapping display name '{displayName}': {e.Message}");
            return displayName; // Error fallback
        }
    }
}
