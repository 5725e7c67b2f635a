/*
 * Provides an empty playable asset for timelines, and a component that finds the scene's
 * FormationSpawnManager once in Awake so that a character prefab can later be handed to it through
 * SpawnDesignatedCharacter.
 */
using UnityEngine;

[System.Serializable]
public class NewPlayableAsset : UnityEngine.Playables.PlayableAsset
{
    /// <summary>
    /// Returns a bare Playable with no behaviour attached, so a clip of this asset does nothing
    /// when the graph plays.
    /// </summary>
    public override UnityEngine.Playables.Playable CreatePlayable(UnityEngine.Playables.PlayableGraph graph, GameObject go)
    {
        return UnityEngine.Playables.Playable.Create(graph);
    }
}

public class P01CustomEvent : MonoBehaviour
{
    private FormationSpawnManager formationSpawnManager;
    public GameObject characterPrefab1;
    public GameObject characterPrefab2;
    public GameObject characterPrefab3;

    private void Awake()
    {
        formationSpawnManager = FindObjectOfType<FormationSpawnManager>();
        if (formationSpawnManager == null)
        {
            Debug.LogError("FormationSpawnManager not found in the scene!");
        }
    }
    
    public void SpawnDesignatedCharacter(GameObject characterPrefab)
    {
        if(characterPrefab != null)
        {
            formationSpawnManager.AddCharacterInAvailableSpawner(characterPrefab);
        }
    }
}
