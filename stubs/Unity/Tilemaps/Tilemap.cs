// Stand-in for Unity's UnityEngine.Tilemaps (Tilemap, TilemapRenderer, TileBase, Tile) and UnityEngine.Grid/GridLayout/SortingLayer:
// a tilemap is a dictionary of cells → tiles; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GridLayout : Behaviour
    {
        public enum CellLayout { Rectangle, Hexagon, Isometric, IsometricZAsY }
        public enum CellSwizzle { XYZ, XZY, YXZ, YZX, ZXY, ZYX }
        public virtual Vector3 cellSize { get; set; } = Vector3.one;
        public Vector3 cellGap { get; set; }
        public CellLayout cellLayout { get; set; }
        public CellSwizzle cellSwizzle { get; set; }
        public Vector3Int WorldToCell(Vector3 worldPosition) => LocalToCell(transform.InverseTransformPoint(worldPosition));
        public Vector3 CellToWorld(Vector3Int cellPosition) => transform.TransformPoint(CellToLocal(cellPosition));
        public Vector3Int LocalToCell(Vector3 p) { var s = cellSize; return new Vector3Int(Mathf.FloorToInt(p.x / s.x), Mathf.FloorToInt(p.y / s.y), s.z == 0 ? 0 : Mathf.FloorToInt(p.z / s.z)); }
        public Vector3 CellToLocal(Vector3Int c) => Vector3.Scale(c, cellSize);
        public Vector3 CellToLocalInterpolated(Vector3 c) => Vector3.Scale(c, cellSize);
        public Vector3 GetCellCenterWorld(Vector3Int position) => transform.TransformPoint(GetCellCenterLocal(position));
        public Vector3 GetCellCenterLocal(Vector3Int position) => CellToLocal(position) + new Vector3(cellSize.x / 2f, cellSize.y / 2f, 0);
        public Bounds GetBoundsLocal(Vector3Int cellPosition) => new Bounds(GetCellCenterLocal(cellPosition), cellSize);
    }

    public sealed class Grid : GridLayout
    {
        public static Vector3 Swizzle(CellSwizzle swizzle, Vector3 position) => position;
    }

    public struct SortingLayer
    {
        static readonly List<string> names = new List<string> { "Default" };
        public int id { get; private set; }
        public string name { get; private set; }
        public int value => id;
        public static SortingLayer[] layers => names.Select((n, i) => new SortingLayer { id = i, name = n }).ToArray();
        
        /// <summary>Layer names are added on first use (the project's layers are in engine settings we do not have).</summary>
        public static int GetLayerValueFromName(string name) { if (name == null) return 0; int i = names.IndexOf(name); if (i < 0) { names.Add(name); i = names.Count - 1; } return i; }
        public static int NameToID(string name) => GetLayerValueFromName(name);
        public static string IDToName(int id) => id >= 0 && id < names.Count ? names[id] : "";
        public static int GetLayerValueFromID(int id) => id;
        public static bool IsValid(int id) => id >= 0 && id < names.Count;
    }
}

namespace UnityEngine.Tilemaps
{
    [Flags] public enum TileFlags { None = 0, LockColor = 1, LockTransform = 2, InstantiateGameObjectRuntimeOnly = 4, LockAll = 3 }

    public struct TileData
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; }
        public Matrix4x4 transform { get; set; }
        public GameObject gameObject { get; set; }
        public TileFlags flags { get; set; }
        public Tile.ColliderType colliderType { get; set; }
    }

    public abstract class TileBase : ScriptableObject
    {
        public virtual void RefreshTile(Vector3Int position, ITilemap tilemap) { }
        public virtual void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData) { }
        public virtual bool StartUp(Vector3Int position, ITilemap tilemap, GameObject go) => true;
    }

    public class ITilemap
    {
        internal Tilemap map;
        public Vector3Int origin => map.origin;
        public Vector3Int size => map.size;
        public T GetTile<T>(Vector3Int position) where T : TileBase => map.GetTile<T>(position);
        public TileBase GetTile(Vector3Int position) => map.GetTile(position);
        public void RefreshTile(Vector3Int position) { }
        public T GetComponent<T>() => map.GetComponent<T>();
    }

    public class Tile : TileBase
    {
        public enum ColliderType { None, Sprite, Grid }
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public Matrix4x4 transform { get; set; } = Matrix4x4.identity;
        public GameObject gameObject { get; set; }
        public TileFlags flags { get; set; } = TileFlags.LockColor;
        public ColliderType colliderType { get; set; } = ColliderType.Sprite;
        public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            tileData.sprite = sprite; tileData.color = color; tileData.transform = transform; tileData.gameObject = gameObject; tileData.flags = flags; tileData.colliderType = colliderType;
        }
    }

    public sealed class Tilemap : GridLayout
    {
        public enum Orientation { XY, XZ, YX, YZ, ZX, ZY, Custom }
        readonly Dictionary<Vector3Int, TileBase> tiles = new Dictionary<Vector3Int, TileBase>();
        readonly Dictionary<Vector3Int, Color> colors = new Dictionary<Vector3Int, Color>();
        readonly Dictionary<Vector3Int, TileFlags> flags = new Dictionary<Vector3Int, TileFlags>();
        readonly Dictionary<Vector3Int, Matrix4x4> matrices = new Dictionary<Vector3Int, Matrix4x4>();
        Vector3Int boundsOrigin, boundsSize;

        public GridLayout layoutGrid => GetComponentInParent<GridLayout>() is GridLayout g && g != this ? g : this;
        public override Vector3 cellSize { get => layoutGrid == this ? base.cellSize : layoutGrid.cellSize; set => base.cellSize = value; }
        public Color color { get; set; } = Color.white;
        public Vector3 tileAnchor { get; set; } = new Vector3(0.5f, 0.5f, 0);
        public Orientation orientation { get; set; }
        public Matrix4x4 orientationMatrix { get; set; } = Matrix4x4.identity;
        public float animationFrameRate { get; set; } = 1f;
        public BoundsInt cellBounds => new BoundsInt(boundsOrigin, boundsSize);
        public Vector3Int origin { get => boundsOrigin; set => boundsOrigin = value; }
        public Vector3Int size { get => boundsSize; set => boundsSize = value; }
        public Bounds localBounds => new Bounds(CellToLocal(boundsOrigin) + Vector3.Scale(boundsSize, cellSize) / 2f, Vector3.Scale(boundsSize, cellSize));
        public int GetUsedTilesCount() => tiles.Count;

        public TileBase GetTile(Vector3Int position) => tiles.TryGetValue(position, out var t) ? t : null;
        public T GetTile<T>(Vector3Int position) where T : TileBase => GetTile(position) as T;
        public bool HasTile(Vector3Int position) => tiles.ContainsKey(position);
        public void SetTile(Vector3Int position, TileBase tile)
        {
            if (tile == null) { tiles.Remove(position); return; }
            tiles[position] = tile;
            Grow(position);
        }
        public void SetTiles(Vector3Int[] positionArray, TileBase[] tileArray) { for (int i = 0; i < positionArray.Length; i++) SetTile(positionArray[i], tileArray[i]); }
        /// <summary>The tiles of a block, x fastest, then y, then z (null where empty), as Unity orders them.</summary>
        public TileBase[] GetTilesBlock(BoundsInt bounds) => bounds.allPositionsWithin.Select(GetTile).ToArray();
        public void SetTilesBlock(BoundsInt position, TileBase[] tileArray) { int i = 0; foreach (var p in position.allPositionsWithin) SetTile(p, tileArray[i++]); }
        public void BoxFill(Vector3Int position, TileBase tile, int startX, int startY, int endX, int endY) { for (int y = startY; y <= endY; y++) for (int x = startX; x <= endX; x++) SetTile(new Vector3Int(x, y, position.z), tile); }
        public void ClearAllTiles() { tiles.Clear(); colors.Clear(); flags.Clear(); matrices.Clear(); boundsOrigin = boundsSize = Vector3Int.zero; }
        public void CompressBounds()
        {
            if (tiles.Count == 0) { boundsOrigin = boundsSize = Vector3Int.zero; return; }
            var min = tiles.Keys.Aggregate(Vector3Int.Min); var max = tiles.Keys.Aggregate(Vector3Int.Max);
            boundsOrigin = min; boundsSize = max - min + Vector3Int.one;
        }
        public void ResizeBounds() => CompressBounds();
        void Grow(Vector3Int p)
        {
            if (boundsSize == Vector3Int.zero) { boundsOrigin = p; boundsSize = Vector3Int.one; return; }
            var min = Vector3Int.Min(boundsOrigin, p); var max = Vector3Int.Max(boundsOrigin + boundsSize - Vector3Int.one, p);
            boundsOrigin = min; boundsSize = max - min + Vector3Int.one;
        }
        public Sprite GetSprite(Vector3Int position) => (GetTile(position) as Tile)?.sprite;
        public Color GetColor(Vector3Int position) => colors.TryGetValue(position, out var c) ? c : (GetTile(position) as Tile)?.color ?? Color.white;
        public void SetColor(Vector3Int position, Color c) => colors[position] = c;
        public TileFlags GetTileFlags(Vector3Int position) => flags.TryGetValue(position, out var f) ? f : (GetTile(position) as Tile)?.flags ?? TileFlags.None;
        public void SetTileFlags(Vector3Int position, TileFlags f) => flags[position] = f;
        public void RemoveTileFlags(Vector3Int position, TileFlags f) => flags[position] = GetTileFlags(position) & ~f;
        public void AddTileFlags(Vector3Int position, TileFlags f) => flags[position] = GetTileFlags(position) | f;
        public Matrix4x4 GetTransformMatrix(Vector3Int position) => matrices.TryGetValue(position, out var m) ? m : Matrix4x4.identity;
        public void SetTransformMatrix(Vector3Int position, Matrix4x4 m) => matrices[position] = m;
        public GameObject GetInstantiatedObject(Vector3Int position) => null;
        public void RefreshTile(Vector3Int position) { }
        public void RefreshAllTiles() { }
        public bool ContainsTile(TileBase tileAsset) => tiles.ContainsValue(tileAsset);
        public int GetTilesRangeCount(Vector3Int startPosition, Vector3Int endPosition) => new BoundsInt(startPosition, endPosition - startPosition + Vector3Int.one).allPositionsWithin.Count(HasTile);
    }

    public sealed class TilemapRenderer : Renderer
    {
        public enum SortOrder { BottomLeft, BottomRight, TopLeft, TopRight }
        public enum Mode { Chunk, Individual }
        public enum DetectChunkCullingBounds { Auto, Manual }
        public SortOrder sortOrder { get; set; }
        public Mode mode { get; set; }
        public Vector3Int chunkSize { get; set; } = new Vector3Int(32, 32, 1);
        public SpriteMaskInteraction maskInteraction { get; set; }
        public DetectChunkCullingBounds detectChunkCullingBounds { get; set; }
    }
}
