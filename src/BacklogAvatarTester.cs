/*
 * Checks that the character manager service answers avatar texture queries and drives an assigned
 * BacklogAvatarDisplay with a test character ID. Start runs the service check only when
 * showDebugInfo is set. The two public test methods can be run from the component's context menu
 * or from the buttons OnGUI draws while showDebugInfo is on. Results go to the console; apart from
 * the display's SetCharacter call, nothing else is changed.
 */
using UnityEngine;
using Naninovel;

/// <summary>
/// Simple test script for the Backlog avatar system
/// Attach this to any GameObject to test avatar functionality
/// </summary>
public class BacklogAvatarTester : MonoBehaviour
{
    [Header("Test Settings")]
    [SerializeField] private string testCharacterId = "Joey";
    [SerializeField] private BacklogAvatarDisplay testAvatarDisplay;
    
    [Header("Debug Info")]
    [SerializeField] private bool showDebugInfo = true;

    private void Start()
    {
        if (showDebugInfo)
        {
            Debug.Log("[BacklogAvatarTester] Tester started");
            CheckNaninovelServices();
        }
    }

    /// <summary>
    /// Check if Naninovel services are available
    /// </summary>
    private void CheckNaninovelServices()
    {
        // Any exception from the service lookup or texture query is caught and logged, so Start
        // still completes.
        try
        {
            var characterManager = Engine.GetService<ICharacterManager>();
            if (characterManager != null)
            {
                Debug.Log($"[BacklogAvatarTester] CharacterManager service found");
                
                // Test getting a character
                var texture = characterManager.GetAvatarTextureFor(testCharacterId);
                // A null texture means no avatar for that ID and is logged as a warning, not an
                // error.
                if (texture != null)
                {
                    Debug.Log($"[BacklogAvatarTester] Avatar texture found for '{testCharacterId}': {texture.width}x{texture.height}");
                }
                else
                {
                    Debug.LogWarning($"[BacklogAvatarTester] No avatar texture found for '{testCharacterId}'");
                }
            }
            else
            {
                Debug.LogError("[BacklogAvatarTester] CharacterManager service not found");
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError($"[BacklogAvatarTester] Error checking services: {e.Message}");
        }
    }

    /// <summary>
    /// Test method to load an avatar
    /// </summary>
    [ContextMenu("Test Avatar Loading")]
    public void TestAvatarLoading()
    {
        Debug.Log($"[BacklogAvatarTester] Testing avatar loading for '{testCharacterId}'");
        
        if (testAvatarDisplay != null)
        {
            testAvatarDisplay.SetCharacter(testCharacterId);
        }
        else
        {
            Debug.LogWarning("[BacklogAvatarTester] No test avatar display assigned");
        }
    }

    /// <summary>
    /// Check avatar textures for all known characters
    /// </summary>
    [ContextMenu("Check All Character Avatars")]
    public void CheckAllCharacterAvatars()
    {
        try
        {
            var characterManager = Engine.GetService<ICharacterManager>();
            // If the service is null nothing is logged here, unlike the startup check.
            if (characterManager != null)
            {
                Debug.Log($"[BacklogAvatarTester] Checking all character avatars...");
                
                // Fixed list, independent of testCharacterId; a character not named here is not
                // checked.
                string[] characters = { "Joey", "Grandpa", "Shanni", "Bo", "Kiri" };
                foreach (var character in characters)
                {
                    var texture = characterManager.GetAvatarTextureFor(character);
                    if (texture != null)
                    {
                        Debug.Log($"[BacklogAvatarTester] ✓ '{character}': {texture.width}x{texture.height}");
                    }
                    else
                    {
                        Debug.LogWarning($"[BacklogAvatarTester] ✗ '{character}': No avatar found");
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError($"[BacklogAvatarTester] Error checking avatars: {e.Message}");
        }
    }

    /// <summary>
    /// Display debug info on screen
    /// </summary>
    private void OnGUI()
    {
        // GUILayout.Button returns true only on the pass where it is clicked, so each click runs
        // its test once.
        if (!showDebugInfo) return;

        // Fixed 300 by 200 pixel area at the top left of the screen.
        GUILayout.BeginArea(new Rect(10, 10, 300, 200));
        GUILayout.Label("Backlog Avatar Tester", GUI.skin.box);
        
        if (GUILayout.Button("Test Avatar Loading"))
        {
            TestAvatarLoading();
        }
        
        if (GUILayout.Button("Check All Avatars"))
        {
            CheckAllCharacterAvatars();
        }
        
        GUILayout.Label($"Test Character: {testCharacterId}");
        GUILayout.EndArea();
    }
}
