using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns the selected character into a formation slot once every scene load settles, then tears
/// down the selector singleton.
/// </summary>
public class SpawnCharacter : MonoBehaviour
{
    [SerializeField] private int spawnPriority = 999; // High enough to run after most loaders
    public GameObject parentObject;
    public FormationSpawnManager formationSpawnManager;

    void OnEnable()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
        // Registers with SceneLoadManager alongside the sceneLoaded hook; unregistered in
        // OnDisable so a disabled spawner is not left subscribed.
        SceneLoadManager.RegisterLoader(this, spawnPriority);
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
        SceneLoadManager.UnregisterLoader(this);
    }

    public void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Deferred through a coroutine so the spawn happens after other objects in the loaded
        // scene have initialised.
        StartCoroutine(EnsureLastSpawn());
    }

    private IEnumerator EnsureLastSpawn()
    {
        // Forcefully wait until the end of all current-frame Awake, Start, and Update calls!
        yield return new WaitForEndOfFrame();

        // Check at the very end so that buttons have assuredly registered their preset
        if (CharacterSelector.instance != null)
        {
            InstantiateCharacter(CharacterSelector.GetCharacterPrefab());
        }
        else
        {
            Debug.LogWarning("CharacterSelector instance was null during spawn! 🚫");
        }
    }

    /// <summary>
    /// Requires parentObject to be assigned even though only the formation manager places the
    /// character; without it nothing is spawned and the singleton survives.
    /// </summary>
    public void InstantiateCharacter(GameObject characterPrefab)
    {
        if (parentObject == null)
        {
            Debug.LogError("Parent object not assigned ❌");
            return;
        }

        if (formationSpawnManager != null)
        {
            formationSpawnManager.AddCharacterInAvailableSpawner(characterPrefab);
            
            // Also handle character stats
            CharacterScriptableObject characterStatsSO = characterPrefab.GetComponent<UnitsStats>().characterData;
        }
        else
        {
            Debug.LogError("FormationSpawnManager not assigned ❌");
        }

        // Make sure DDOL is destroyed so next scene is unadulterated
        CharacterSelector.instance.DestroySingleton(); 
    }
}
