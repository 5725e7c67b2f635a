/*
 * Runs a one-shot check of Naninovel character avatars. It asks the character manager service,
 * step by step, about one or more actor ids, logs each answer and shows any avatar texture it
 * finds on a RawImage. TestAvatarSystem resolves the RawImage and then hands off to
 * TestCharacterAvatar, which TestAllCharacters also calls in a loop. Both entry points can be
 * reached from the context menu and from the OnGUI buttons, and both share the testImage field.
 */
using UnityEngine;
using UnityEngine.UI;
using Naninovel;
using System.Linq;

/// <summary>
/// Simple avatar tester that bypasses complex systems and tests the display directly
/// </summary>
public class DirectAvatarTester : MonoBehaviour
{
    [Header("Test Settings")]
    [SerializeField] private string testCharacterId = "Joey";
    [SerializeField] private RawImage testImage;
    
    [Header("Debug Info")]
    [SerializeField] private bool showDebugInfo = true;
    [SerializeField] private bool testOnStart = true;
    
    void Start()
    {
        if (testOnStart)
        {
            // The one-second delay gives the engine time to register its services before
            // Engine.GetService is called.
            Invoke(nameof(TestAvatarSystem), 1f); // Wait a bit for Naninovel to initialize
        }
    }
    
    [ContextMenu("Test Avatar System")]
    public void TestAvatarSystem()
    {
        Debug.Log($"[DirectAvatarTester] Testing avatar system for character: '{testCharacterId}'");
        
        // Use the RawImage on this object if none is assigned
        if (testImage == null)
        {
            // The fallback result is stored in the field, so later runs skip this lookup.
            testImage = GetComponent<RawImage>();
            if (testImage == null)
            {
                Debug.LogError("[DirectAvatarTester] No RawImage component found!");
                return;
            }
        }
        
        // Test the avatar system
        TestCharacterAvatar(testCharacterId);
    }
    
    private void TestCharacterAvatar(string characterId)
    {
        try
        {
            Debug.Log($"[DirectAvatarTester] Testing avatar for '{characterId}'...");
            
            // Step 1: Check if CharacterManager is available
            var characterManager = Engine.GetService<ICharacterManager>();
            // Without the service no later step can run, so the test stops here instead of
            // throwing on a null manager.
            if (characterManager == null)
            {
                Debug.LogError("[DirectAvatarTester] CharacterManager service not found!");
                return;
            }
            Debug.Log("[DirectAvatarTester] CharacterManager service found");
            
            // Step 2: Check if character exists
            var actorExists = characterManager.ActorExists(characterId);
            Debug.Log($"[DirectAvatarTester] Character '{characterId}' exists: {actorExists}");
            
            // Step 3: Try to get avatar path
            var avatarPath = characterManager.GetAvatarTexturePathFor(characterId);
            Debug.Log($"[DirectAvatarTester] Avatar path for '{characterId}': {avatarPath ?? "null"}");
            
            // Step 4: Check if avatar exists
            var avatarExists = characterManager.AvatarTextureExists(characterId);
            Debug.Log($"[DirectAvatarTester] Avatar texture exists for '{characterId}': {avatarExists}");
            
            // Step 5: Try to load avatar texture
            var avatarTexture = characterManager.GetAvatarTextureFor(characterId);
            // Only the loaded texture decides what is shown. The earlier existence checks are
            // logged but never gate this step, so their answers can be compared with the real load
            // result.
            if (avatarTexture != null)
            {
                Debug.Log($"[DirectAvatarTester] ✓ Avatar texture found! Size: {avatarTexture.width}x{avatarTexture.height}");
                
                // Apply to test image
                testImage.texture = avatarTexture;
                testImage.gameObject.SetActive(true);
            }
            else
            {
                Debug.LogWarning($"[DirectAvatarTester] ✗ No avatar texture found for '{characterId}'");
                // Hiding acts on the whole GameObject. When testImage sits on this object, the
                // tester itself is deactivated and its OnGUI panel stops drawing.
                testImage.gameObject.SetActive(false);
            }
            
            // Step 6: List all available characters for reference
            var allActors = characterManager.GetAllActors();
            Debug.Log($"[DirectAvatarTester] All available characters: {string.Join(", ", allActors.Select(c => c.Id))}");
            
            // Step 7: Check avatar loader configuration
            var loader = characterManager.Configuration.AvatarLoader;
            Debug.Log($"[DirectAvatarTester] Avatar loader path prefix: {loader.PathPrefix}");
            
        }
        catch (System.Exception ex)
        {
            // An exception from any service call skips the remaining steps for this id.
            // TestAllCharacters still moves on to the next id, because the catch covers one call
            // at a time.
            Debug.LogError($"[DirectAvatarTester] Exception: {ex.Message}\n{ex.StackTrace}");
        }
    }
    
    [ContextMenu("Test All Characters")]
    public void TestAllCharacters()
    {
        // Every id reuses testImage, so after the loop the image shows or hides according to the
        // last id in this list.
        string[] characters = { "Joey", "Grandpa", "Shanni", "Bo", "Kiri" };
        
        foreach (var character in characters)
        {
            Debug.Log($"[DirectAvatarTester] ===== Testing {character} =====");
            TestCharacterAvatar(character);
        }
    }
    
    void OnGUI()
    {
        if (!showDebugInfo) return;
        
        // All controls are laid out inside a fixed 300 by 250 pixel area at the top-left of the
        // screen.
        GUILayout.BeginArea(new Rect(10, 10, 300, 250));
        GUILayout.Label("Direct Avatar Tester", GUI.skin.box);
        
        if (GUILayout.Button("Test Current Character"))
        {
            TestAvatarSystem();
        }
        
        if (GUILayout.Button("Test All Characters"))
        {
            TestAllCharacters();
        }
        
        GUILayout.Label($"Test Character: {testCharacterId}");
        GUILayout.Label($"RawImage: {(testImage != null ? "Found" : "Not Found")}");
        
        GUILayout.EndArea();
    }
}
