using UnityEngine;

/// <summary>
/// Keeps the map chunk the formation is in; ChunkTrigger sets and clears it.
/// </summary>
public class MapController : MonoBehaviour
{
    public GameObject currentChunk;
}
