/*
 * Fills a rectangle of tilemap cells, picking each cell's tile at random and independently of the
 * others. GenerateTilemap finds or adds a Tilemap (with a renderer) on tilemapObject, clears it,
 * then asks ChooseTile for every cell from (0,0) up to mapSize minus one. ChooseTile walks
 * randomTiles in list order, adding up their probabilities, and falls back to baseTile when the
 * roll is above the running total.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

public class BaseMapGenerator : MonoBehaviour
{
    public GameObject tilemapObject;
    public TileBase baseTile;
    [System.Serializable]
    public class TileData
    {
        public TileBase tile;
        [Range(0f, 1f)]
        public float probability = 0.1f;
    }

    public Vector2Int mapSize = new Vector2Int(10, 10);
    public List<TileData> randomTiles = new List<TileData>();

    private Tilemap tilemap;

    [ContextMenu("Generate Tilemap")]
    public void GenerateTilemap()
    {
        if (tilemapObject == null)
        {
            Debug.LogError("Tilemap object not set!");
            return;
        }

        tilemap = tilemapObject.GetComponent<Tilemap>();
        if (tilemap == null)
        {
            tilemap = tilemapObject.AddComponent<Tilemap>();
            tilemapObject.AddComponent<TilemapRenderer>();
        }

        // Clearing first means cells left over from an earlier, larger mapSize do not survive a
        // regeneration.
        tilemap.ClearAllTiles();

        for (int x = 0; x < mapSize.x; x++)
        {
            for (int y = 0; y < mapSize.y; y++)
            {
                Vector3Int position = new Vector3Int(x, y, 0);
                TileBase tileToPlace = ChooseTile();
                tilemap.SetTile(position, tileToPlace);
            }
        }
    }

    private TileBase ChooseTile()
    {
        float randomValue = Random.value;
        float cumulativeProbability = 0f;

        // List order matters: with probabilities 0.1 then 0.2, a roll of 0.25 passes the first
        // total (0.1) and is caught at 0.3, so the second tile is placed; any roll above 0.3
        // yields baseTile.
        foreach (var tileData in randomTiles)
        {
            cumulativeProbability += tileData.probability;
            if (randomValue <= cumulativeProbability)
            {
                return tileData.tile;
            }
        }

        return baseTile;
    }
}
