/*
 * Shows a character's avatar texture from Naninovel's character manager in a RawImage for one
 * backlog entry. SetCharacter stores the id and then hides the image, polls until the engine's
 * character service is available, or calls UpdateAvatar directly. UpdateAvatar fetches the
 * texture. When none comes back but the manager reports a texture path, RetryAvatarLoading polls a
 * few more times with growing delays. Both coroutines read the characterId field when they run, so
 * a later SetCharacter call changes which id a pending poll loads.
 */
using UnityEngine;
using UnityEngine.UI;
using Naninovel;
using System.Collections;
using System.Linq;

public class BacklogAvatarDisplay : MonoBehaviour
{
    [Tooltip("The RawImage component that will display the avatar")]
    [SerializeField] private RawImage avatarImage;
    
    [Tooltip("The character ID to display avatar for (set by BacklogMessageUI)")]
    [SerializeField] private string characterId;
    
    private void Awake()
    {
        Debug.Log($"[BacklogAvatarDisplay] Awake called on {gameObject.name}");
        
        // Get RawImage component if not assigned
        if (avatarImage == null)
        {
            avatarImage = GetComponent<RawImage>();
            Debug.Log($"[BacklogAvatarDisplay] Auto-detected RawImage: {(avatarImage != null ? "Found" : "Not found")}");
        }
        else
        {
            Debug.Log($"[BacklogAvatarDisplay] RawImage assigned manually: {(avatarImage != null ? "Valid" : "Invalid")}");
        }
            
        if (avatarImage == null)
        {
            Debug.LogError($"[BacklogAvatarDisplay] No RawImage component found on {gameObject.name}! Please add a RawImage component.");
        }
    }
    
    public void SetCharacter(string newCharacterId)
    {
        Debug.Log($"[BacklogAvatarDisplay] SetCharacter called with: '{newCharacterId}'");
        
        // Null is turned into an empty string, so both null and "" take the hide-and-return path
        // below.
        characterId = newCharacterId ?? "";
        
        if (string.IsNullOrEmpty(characterId))
        {
            if (avatarImage != null)
            {
                avatarImage.gameObject.SetActive(false);
            }
            return;
        }
        
        // Check if Naninovel is ready first
        if (!IsNaninovelReady())
        {
            Debug.LogWarning($"[BacklogAvatarDisplay] Naninovel engine not ready yet, delaying avatar update");
            // Each such call starts its own poll, so several pending polls can each end in a call
            // to UpdateAvatar.
            StartCoroutine(DelayedAvatarUpdate());
            return;
        }
        
        UpdateAvatar();
    }
    
    /// <summary>
    /// Readiness means GetService returns a non-null character manager; any exception thrown by the
    /// lookup also counts as not ready.
    /// </summary>
    private bool IsNaninovelReady()
    {
        try
        {
            var testCharManager = Engine.GetService<ICharacterManager>();
            return testCharManager != null;
        }
        catch
        {
            return false;
        }
    }
    
    private System.Collections.IEnumerator DelayedAvatarUpdate()
    {
        // Polls every 0.1 seconds up to 50 times; for example, readiness found on the third check
        // logs 0.3s and calls UpdateAvatar once.
        int maxAttempts = 50; // 5 seconds total with 0.1s intervals
        float waitInterval = 0.1f;
        
        for (int i = 0; i < maxAttempts; i++)
        {
            yield return new WaitForSeconds(waitInterval);
            
            if (IsNaninovelReady())
            {
                Debug.Log($"[BacklogAvatarDisplay] Naninovel ready after {(i + 1) * waitInterval:F1}s, updating avatar");
                UpdateAvatar();
                yield break;
            }
        }
        
        // After the last check the image keeps whatever visibility it had; nothing is hidden on
        // this path.
        Debug.LogWarning($"[BacklogAvatarDisplay] Naninovel engine not ready after 5 seconds, skipping avatar update");
    }
    
    private void UpdateAvatar()
    {
        Debug.Log($"[BacklogAvatarDisplay] UpdateAvatar called for character: '{characterId}'");
        
        if (avatarImage == null)
        {
            Debug.LogError($"[BacklogAvatarDisplay] Cannot update avatar: RawImage component is null");
            return;
        }
            
        if (string.IsNullOrEmpty(characterId))
        {
            Debug.LogWarning($"[BacklogAvatarDisplay] Cannot update avatar: Character ID is null or empty");
            avatarImage.gameObject.SetActive(false);
            return;
        }
        
        // Get CharacterManager service
        Debug.Log($"[BacklogAvatarDisplay] Getting CharacterManager service...");
        var charManager = Engine.GetService<ICharacterManager>();
        if (charManager == null)
        {
            Debug.LogError($"[BacklogAvatarDisplay] Cannot update avatar: CharacterManager service not found");
            return;
        }
        
        Debug.Log($"[BacklogAvatarDisplay] CharacterManager found, checking avatar for '{characterId}'");
        
        // Get avatar texture
        try
        {
            // First, get the avatar texture path
            var avatarPath = charManager.GetAvatarTexturePathFor(characterId);
            Debug.Log($"[BacklogAvatarDisplay] Avatar path for '{characterId}': {avatarPath ?? "null"}");
            
            // Check if the avatar exists using AvatarTextureExists
            var avatarExists = charManager.AvatarTextureExists(characterId);
            Debug.Log($"[BacklogAvatarDisplay] Avatar texture exists for '{characterId}': {avatarExists}");
            
            Debug.Log($"[BacklogAvatarDisplay] Fetching avatar texture for character: '{characterId}'");
            // The existence check above only feeds the log, and the path matters only when no
            // texture comes back here.
            var avatarTexture = charManager.GetAvatarTextureFor(characterId);
            Debug.Log($"[BacklogAvatarDisplay] GetAvatarTextureFor result: {(avatarTexture != null ? $"Texture found ({avatarTexture.width}x{avatarTexture.height})" : "null")}");
            
            if (avatarTexture != null)
            {
                Debug.Log($"[BacklogAvatarDisplay] ✓ Avatar texture found for '{characterId}', size: {avatarTexture.width}x{avatarTexture.height}");
                avatarImage.texture = avatarTexture;
                avatarImage.enabled = true;
                // Both the component's enabled flag and the object's active flag are set, since
                // the retry branch below may have left the component disabled.
                avatarImage.gameObject.SetActive(true);
            }
            else
            {
                Debug.LogWarning($"[BacklogAvatarDisplay] ✗ No avatar texture found for character '{characterId}' - attempting retry with delay");
                
                // Let's check what characters are available
                var allActors = charManager.GetAllActors();
                // Logs the ids of every actor the manager currently holds; this does not change
                // what is shown.
                Debug.Log($"[BacklogAvatarDisplay] Available characters: {string.Join(", ", allActors.Select(c => c.Id))}");
                
                // If avatarPath exists but texture failed to load, start retry coroutine
                if (!string.IsNullOrEmpty(avatarPath))
                {
                    Debug.Log($"[BacklogAvatarDisplay] Texture path exists but texture not loaded yet, starting retry coroutine");
                    if (avatarImage.gameObject == gameObject && !gameObject.activeSelf)
                    {
                        // The coroutine needs an active object; keep the image invisible until it loads.
                        avatarImage.enabled = false;
                        gameObject.SetActive(true);
                    }
                    // The coroutine reuses the manager fetched here instead of looking it up again
                    // on each attempt.
                    StartCoroutine(RetryAvatarLoading(charManager));
                }
                else
                {
                    // With no texture and no path, the avatar is hidden and no further attempts
                    // are made.
                    avatarImage.gameObject.SetActive(false);
                }
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"[BacklogAvatarDisplay] Exception while fetching avatar: {ex.Message}\n{ex.StackTrace}");
            // Any exception from the manager hides the avatar instead of propagating to the
            // caller.
            avatarImage.gameObject.SetActive(false);
        }
    }
    
    private System.Collections.IEnumerator RetryAvatarLoading(ICharacterManager charManager)
    {
        int maxRetries = 5;
        float retryDelay = 0.1f;
        
        for (int retry = 0; retry < maxRetries; retry++)
        {
            yield return new WaitForSeconds(retryDelay);
            Debug.Log($"[BacklogAvatarDisplay] Retry {retry + 1}/{maxRetries} for character '{characterId}'");
            
            // Reads the characterId field on each attempt, so a SetCharacter call during the
            // retries switches the id being loaded.
            var avatarTexture = charManager.GetAvatarTextureFor(characterId);
            if (avatarTexture != null)
            {
                Debug.Log($"[BacklogAvatarDisplay] ✓ Avatar texture loaded on retry {retry + 1} for '{characterId}', size: {avatarTexture.width}x{avatarTexture.height}");
                avatarImage.texture = avatarTexture;
                avatarImage.enabled = true;
                avatarImage.gameObject.SetActive(true);
                yield break;
            }
            
            // Each failed attempt multiplies the next wait by 1.5, giving waits of 0.1, 0.15,
            // 0.225, 0.3375 and 0.50625 seconds, about 1.32 seconds over all five attempts.
            retryDelay *= 1.5f; // Exponential backoff
        }
        
        Debug.LogWarning($"[BacklogAvatarDisplay] ✗ Failed to load avatar after {maxRetries} retries for character '{characterId}'");
        // When the image sits on this object, hiding it here also reverses the activation done
        // before the coroutine started.
        avatarImage.gameObject.SetActive(false);
    }
    
    // Debug method to manually test avatar loading
    [ContextMenu("Test Avatar Loading")]
    public void TestAvatarLoading()
    {
        Debug.Log($"[BacklogAvatarDisplay] Manual test triggered");
        if (!string.IsNullOrEmpty(characterId))
        {
            // Calls UpdateAvatar directly, skipping the engine readiness check that SetCharacter
            // performs.
            UpdateAvatar();
        }
        else
        {
            Debug.LogWarning($"[BacklogAvatarDisplay] No character ID set for testing");
        }
    }
}
