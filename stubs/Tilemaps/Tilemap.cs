// This project's own stand-in for Unity's Grid and Tilemaps (not Unity's code): a tilemap keeps its
// tiles per cell, and cell, local and world positions are computed from the grid's cell size and gap
// and the object's transform (rectangular layout); nothing is drawn. See README.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Tilemaps;

namespace UnityEngine
{
    public partial class GridLayout : Behaviour
    {
        /// <summary>
        /// Converts cells to local and world positions by stepping the grid's cell size plus gap,
        /// and keeps a tilemap's tiles per cell with bounds that grow as tiles are set.
        /// </summary>
        Grid Layout => this as Grid ?? GetComponentInParent<Grid>();
        public Vector3 cellSize => Layout?.cellSize ?? new Vector3(1f, 1f, 0f);
        public Vector3 cellGap => Layout?.cellGap ?? Vector3.zero;

        static float Cell(float v, float step) => step == 0f ? 0f : Mathf.Floor(v / step);
        public Vector3 CellToLocalInterpolated(Vector3 cellPosition) => Vector3.Scale(cellPosition, cellSize + cellGap);
        public Vector3 CellToLocal(Vector3Int cellPosition) => CellToLocalInterpolated(cellPosition);
        Vector3Int LocalToCell(Vector3 localPosition)
        {
            var step = cellSize + cellGap;
            return new Vector3Int((int)Cell(localPosition.x, step.x), (int)Cell(localPosition.y, step.y), (int)Cell(localPosition.z, step.z));
        }
        public Vector3 CellToWorld(Vector3Int cellPosition) => transform.TransformPoint(CellToLocal(cellPosition));
        public Vector3Int WorldToCell(Vector3 worldPosition) => LocalToCell(transform.InverseTransformPoint(worldPosition));
        Vector3 GetCellCenterLocal(Vector3Int position) => CellToLocalInterpolated(position + new Vector3(0.5f, 0.5f, 0f));
        public Vector3 GetCellCenterWorld(Vector3Int position) => transform.TransformPoint(GetCellCenterLocal(position));
        public Bounds GetBoundsLocal(Vector3Int cellPosition) => new Bounds(GetCellCenterLocal(cellPosition), cellSize);
    }

    public partial class Grid : GridLayout
    {
        /// <summary>
        /// Cell size and gap are fixed in this stub, at one by one and at zero, while Unity's Grid
        /// lets both be set.
        /// </summary>
        public new Vector3 cellSize { get; } = new Vector3(1f, 1f, 0f);
        public new Vector3 cellGap { get; }
    }
}

namespace UnityEngine.Tilemaps
{
    public partial class Tilemap : GridLayout
    {
        [NonSerialized] readonly Dictionary<Vector3Int, TileBase> tiles = new Dictionary<Vector3Int, TileBase>();
        [NonSerialized] BoundsInt used;
        public Color color { get; set; } = Color.white;
        public Grid layoutGrid => GetComponentInParent<Grid>();
        /// <summary>The cells tiles were set in: it grows with SetTile and shrinks only with CompressBounds.</summary>
        public BoundsInt cellBounds => used;
        public Bounds localBounds
        {
            get
            {
                var b = new Bounds();
                b.SetMinMax(CellToLocal(used.min), CellToLocal(used.max));
                return b;
            }
        }

        internal IEnumerable<Vector3Int> Cells() => tiles.Keys.ToArray();
        public TileBase GetTile(Vector3Int position) => tiles.TryGetValue(position, out var t) ? t : null;
        public bool HasTile(Vector3Int position) => GetTile(position) != null;
        public void SetTile(Vector3Int position, TileBase tile)
        {
            if (tile == null) { tiles.Remove(position); return; }
            tiles[position] = tile;
            if (used.size == Vector3Int.zero) used = new BoundsInt(position, Vector3Int.one);
            else
            {
                var min = new Vector3Int(Math.Min(used.xMin, position.x), Math.Min(used.yMin, position.y), Math.Min(used.zMin, position.z));
                var max = new Vector3Int(Math.Max(used.xMax, position.x + 1), Math.Max(used.yMax, position.y + 1), Math.Max(used.zMax, position.z + 1));
                used = new BoundsInt(min, max - min);
            }
        }
        public void ClearAllTiles() { tiles.Clear(); used = new BoundsInt(); }
        public void CompressBounds()
        {
            var cells = tiles.ToArray();
            used = new BoundsInt();
            foreach (var c in cells) SetTile(c.Key, c.Value);
        }
        public TileBase[] GetTilesBlock(BoundsInt bounds) => bounds.allPositionsWithin.Select(GetTile).ToArray();
    }

    public partial class TilemapRenderer : Renderer { }
    public abstract partial class TileBase : ScriptableObject { }

    public partial class Tile : TileBase { }
}
