/*
 * Holds a target tilemap and a list of prefab or sprite entries with sorting data, plus a selected
 * index and paint and random-selection flags. It can check whether a cell already has a tile and
 * can delete every child of the tilemap.
 */
using UnityEngine;
using UnityEngine.Tilemaps;
using System.Collections.Generic;

public class TilemapPrefabPainter : MonoBehaviour
{
    [System.Serializable]
    public class PrefabData
    {
        public Object prefabOrSprite;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }
    
    public Tilemap targetTilemap;
    public List<PrefabData> prefabsToUse = new List<PrefabData>();
    public int selectedPrefabIndex = 0;
    public bool paintModeActive = false;
    
    // Add this to enable randomization
    public bool useRandomSelection = false;

    // Check if a position is within the tilemap
    public bool IsTileValidForPainting(Vector3Int tilePosition)
    {
        return targetTilemap.HasTile(tilePosition);
    }
    
    // New method to clear existing spawned objects
    public void ClearExistingObjects()
    {
        if (targetTilemap != null)
        {
            while (targetTilemap.transform.childCount > 0)
            {
                // Always removes child 0 and re-reads childCount; DestroyImmediate detaches it at
                // once, whereas Destroy would leave the count unchanged and the loop would never
                // end.
                GameObject.DestroyImmediate(targetTilemap.transform.GetChild(0).gameObject);
            }
        }
    }
}
