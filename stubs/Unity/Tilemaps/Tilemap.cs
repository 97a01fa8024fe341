// Stand-in for Unity's UnityEngine.Tilemaps (Tilemap, TilemapRenderer, TileBase, Tile) and UnityEngine.Grid/GridLayout/SortingLayer:
// a tilemap is a dictionary of cells → tiles; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GridLayout : Behaviour
    {
        public virtual Vector3 cellSize { get; set; } = Vector3.one;
        public Vector3Int WorldToCell(Vector3 worldPosition) => LocalToCell(transform.InverseTransformPoint(worldPosition));
        public Vector3 CellToWorld(Vector3Int cellPosition) => transform.TransformPoint(CellToLocal(cellPosition));
        public Vector3Int LocalToCell(Vector3 p) { var s = cellSize; return new Vector3Int(Mathf.FloorToInt(p.x / s.x), Mathf.FloorToInt(p.y / s.y), s.z == 0 ? 0 : Mathf.FloorToInt(p.z / s.z)); }
        public Vector3 CellToLocal(Vector3Int c) => Vector3.Scale(c, cellSize);
        public Vector3 GetCellCenterWorld(Vector3Int position) => transform.TransformPoint(GetCellCenterLocal(position));
        public Vector3 GetCellCenterLocal(Vector3Int position) => CellToLocal(position) + new Vector3(cellSize.x / 2f, cellSize.y / 2f, 0);
    }

    public sealed class Grid : GridLayout
    {
    }

    public struct SortingLayer
    {
        static readonly List<string> names = new List<string> { "Default" };
        /// <summary>
        /// Ids here are positions in the name list, so Default is 0 and later layers count up by
        /// one. In Unity, a sorting layer's id is a unique number that is separate from its order.
        /// </summary>
        public int id { get; private set; }
        public string name { get; private set; }
        public int value => id;
        public static SortingLayer[] layers => names.Select((n, i) => new SortingLayer { id = i, name = n }).ToArray();
        
        /// <summary>Layer names are added on first use (the project's layers are in engine settings we do not have).</summary>
        public static int GetLayerValueFromName(string name) { if (name == null) return 0; int i = names.IndexOf(name); if (i < 0) { names.Add(name); i = names.Count - 1; } return i; }
        public static bool IsValid(int id) => id >= 0 && id < names.Count;
    }
}

namespace UnityEngine.Tilemaps
{
    public abstract class TileBase : ScriptableObject
    {
    }

    public class Tile : TileBase
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public Matrix4x4 transform { get; set; } = Matrix4x4.identity;
        public GameObject gameObject { get; set; }
    }

    public sealed class Tilemap : GridLayout
    {
        readonly Dictionary<Vector3Int, TileBase> tiles = new Dictionary<Vector3Int, TileBase>();
        readonly Dictionary<Vector3Int, Color> colors = new Dictionary<Vector3Int, Color>();
        readonly Dictionary<Vector3Int, Matrix4x4> matrices = new Dictionary<Vector3Int, Matrix4x4>();
        Vector3Int boundsOrigin, boundsSize;

        public GridLayout layoutGrid => GetComponentInParent<GridLayout>() is GridLayout g && g != this ? g : this;
        public override Vector3 cellSize { get => layoutGrid == this ? base.cellSize : layoutGrid.cellSize; set => base.cellSize = value; }
        public Color color { get; set; } = Color.white;
        public BoundsInt cellBounds => new BoundsInt(boundsOrigin, boundsSize);
        public Vector3Int size { get => boundsSize; set => boundsSize = value; }

        public TileBase GetTile(Vector3Int position) => tiles.TryGetValue(position, out var t) ? t : null;
        public T GetTile<T>(Vector3Int position) where T : TileBase => GetTile(position) as T;
        public bool HasTile(Vector3Int position) => tiles.ContainsKey(position);
        public void SetTile(Vector3Int position, TileBase tile)
        {
            if (tile == null) { tiles.Remove(position); return; }
            // Only the cell's entry is stored. Unity instantiates a Tile's gameObject at the cell
            // in Play mode, and that never happens here.
            tiles[position] = tile;
            Grow(position);
        }
        /// <summary>The tiles of a block, x fastest, then y, then z (null where empty), as Unity orders them.</summary>
        public TileBase[] GetTilesBlock(BoundsInt bounds) => bounds.allPositionsWithin.Select(GetTile).ToArray();
        public void ClearAllTiles() { tiles.Clear(); colors.Clear(); matrices.Clear(); boundsOrigin = boundsSize = Vector3Int.zero; }
        void Grow(Vector3Int p)
        {
            if (boundsSize == Vector3Int.zero) { boundsOrigin = p; boundsSize = Vector3Int.one; return; }
            var min = Vector3Int.Min(boundsOrigin, p); var max = Vector3Int.Max(boundsOrigin + boundsSize - Vector3Int.one, p);
            boundsOrigin = min; boundsSize = max - min + Vector3Int.one;
        }
        public void SetColor(Vector3Int position, Color c) => colors[position] = c;
        public Matrix4x4 GetTransformMatrix(Vector3Int position) => matrices.TryGetValue(position, out var m) ? m : Matrix4x4.identity;
        public void SetTransformMatrix(Vector3Int position, Matrix4x4 m) => matrices[position] = m;
    }

    public sealed class TilemapRenderer : Renderer
    {
        public enum SortOrder { BottomLeft, BottomRight, TopLeft, TopRight }
        public SortOrder sortOrder { get; set; }
    }
}
