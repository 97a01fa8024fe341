/*
 * Copies map content between the scene and serializable records in both directions. On export,
 * tile loops walk every cell of the area bounds at z 0 and turn each layer into a TileMapData
 * record. Object exports read the children of the MapManager containers in child order. The write
 * path, WriteMapData, clears and refills the same tilemaps and reuses, creates or destroys
 * container children so their number matches the records. WriteMapExcelData then applies
 * configuration to whatever children exist, pairing records with children by index only, so both
 * sides depend on the same child order. Init must have run to fetch XYtileCenter before any method
 * that reads TileCenter; ExportMap and WriteMapData call it themselves.
 */
using Cinemachine;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.Tilemaps;
using IxmeNo;

using LanneVel;

//主要提供自定义地块系统的读取 

public class TilemapReader : MonoBehaviour
{
    /// <summary>
    /// Cell bounds scanned by every tile loop here, with xMax and yMax exclusive: xMin 0 and xMax 4
    /// visit x 0, 1, 2 and 3. Only z 0 is read or written. WriteMapData overwrites this from the
    /// record before any layer is written, and GetCurrMapExcelData reports its two spans as Width
    /// and Height.
    /// </summary>
    public BoundsInt area;//需要读取的范围

    /// <summary>
    /// Fallback background image. It shows data.mapBg only when no pooled sibling image already
    /// carries that sprite. The pool cached in bgImgs is taken from the children of this image's
    /// parent, starting at child index 1.
    /// </summary>
    public UnityEngine.UI.Image BgImg;
    /// <summary>
    /// Exported in array order and written back by the same index, so reordering this array changes
    /// which record lands on which tilemap.
    /// </summary>
    public Tilemap[] SpriteTilemaps;//精灵层
    /// <summary>
    /// First choice for the walk layer. When it is assigned, walkmap and unwalkmap are ignored both
    /// by GetWalkData and by the walk step of WriteMapData.
    /// </summary>
    public Tilemap YXmapTilemap;
    /// <summary>
    /// Second choice for the walk layer, used only when YXmapTilemap is null. Its painted cells are
    /// the walkable ones.
    /// </summary>
    public Tilemap walkmap;//可以通行
    /// <summary>
    /// Last choice for the walk layer. Its painted cells are the blocked ones, so export records
    /// its empty cells and WriteMapData inverts the walk record before painting it here.
    /// </summary>
    public Tilemap unwalkmap;//不可通行（配置错误时会发生错误）

    /// <summary>
    /// Parent of the special-area tilemaps. WriteMapData reuses, instantiates or destroys its
    /// children so their count matches funcMapDataList, pairing them by child index.
    /// </summary>
    public Transform SpecTilemapsLayer;
    /// <summary>
    /// Parent of the city-area tilemaps, kept in step with cityAreaMapDataList by WriteMapData in
    /// the same index-paired way as SpecTilemapsLayer.
    /// </summary>
    public Transform CityTilemapsLayer;

    /// <summary>
    /// Assigned only by Init. It supplies WalkTile for walk-style exports and for the inverted walk
    /// record, and the prefabs that WriteMapData instantiates. It stays null until Init has run.
    /// </summary>
    private XYtileCenter TileCenter;
    /// <summary>
    /// Pool of background images, built on the first WriteMapData and rebuilt only when null or
    /// empty, so images added under BgImg's parent after that are not picked up.
    /// </summary>
    List<UnityEngine.UI.Image> bgImgs;//已有背景

    /// <summary>
    /// Reads XYtileCenter from this same GameObject. WalkData, UnwalkData and the water, house and
    /// house-wall exports read TileCenter but do not call this, so they need an earlier Init,
    /// ExportMap or WriteMapData call.
    /// </summary>
    public void Init() {
        TileCenter = GetComponent<XYtileCenter>();
    }

    //导出地图
    public List<TileMapData> ExportMap() {

        // Only fetches TileCenter here; this export reads no asset from it and takes tiles
        // straight from the sprite layers.
        Init();

        // One record per SpriteTilemaps entry, in array order. A layer with no tiles in area still
        // yields a record, with an empty tileInfoList.
        List<TileMapData> ret = new List<TileMapData>();

        for (int j = 0; j < SpriteTilemaps.Length; j++)
        {
            var map = SpriteTilemaps[j];
            // The block is used only for the printed size. It counts every cell of the bounds,
            // empty or not, so an area of 10 by 8 by 1 prints 80 whatever is painted, and this can
            // differ from the count printed after the loop.
            var tiles = map.GetTilesBlock(area);
            print(map.name + " - Area size： " + tiles.Length);
            int count = 0;
            TileMapData tileMapData = new TileMapData();
            tileMapData.TilemapName = map.gameObject.name;
            tileMapData.TilemapColor = map.color;
            var renderer = map.GetComponent<TilemapRenderer>();
            // Stores the sorting layer's value, not its position in SortingLayer.layers.
            // WriteTliemap matches on that value when restoring.
            tileMapData.SortingLayerIndex = SortingLayer.GetLayerValueFromName(renderer.sortingLayerName);
            // The SortOrder enum is kept as its int and cast straight back by WriteTliemap.
            tileMapData.SortOrderIndex = (int)renderer.sortOrder;
            tileMapData.OrderInLayer = renderer.sortingOrder;
            tileMapData.tileInfoList = new List<TileInfo>();
            // x is the outer loop, so entries come out column by column: (0,0), (0,1) and so on,
            // then (1,0).
            for (int x = area.xMin; x < area.xMax; x++)
            {
                for (int y = area.yMin; y < area.yMax; y++)
                {
                    // Empty cells are skipped, so only painted cells produce entries and count
                    // grows only for them.
                    if (map.GetTile(new Vector3Int(x, y, 0)) == null) {
                        continue;
                    }
                    Vector3Int tilepos = new Vector3Int(x, y, 0);
                    // The as cast yields null for a tile asset not derived from Tile. The entry is
                    // still added and counted, with its position and matrix but no tile.
                    var tile = map.GetTile(tilepos) as Tile;
                    // The per-cell matrix is kept so rotation, flip or scale painted on this cell
                    // can be restored.
                    var matrix = map.GetTransformMatrix(tilepos);
                    // pos and ipos both hold the same cell.
                    tileMapData.tileInfoList.Add(new TileInfo { tile = tile, pos = tilepos, ipos = tilepos, transformMatrix = matrix });
                    count++;
                }
            }

            ret.Add(tileMapData);
            print(map.name + " - The number of tiles in the area ： " + count);
        }

        return ret;
    }

    /// <summary>
    /// Same per-layer export as ExportMap, but over mapManager.Behaviour.SpecAreaTilmaps, which
    /// WriteMapData rebuilds from funcMapDataList. It also prints each sprite name. It reads
    /// nothing from TileCenter, so it needs no Init.
    /// </summary>
    public List<TileMapData> GetSpecAreaTileMap() {

        // MapManager is taken from this same GameObject, and its Behaviour must be assigned before
        // the array can be read.
        MapManager mapManager = GetComponent<MapManager>();
        List<TileMapData> ret = new List<TileMapData>();

        for (int j = 0; j < mapManager.Behaviour.SpecAreaTilmaps.Length; j++)
        {
            var map = mapManager.Behaviour.SpecAreaTilmaps[j];
            var tiles = map.GetTilesBlock(area);
            print(map.name + " - Area size： " + tiles.Length);
            int count = 0;
            TileMapData tileMapData = new TileMapData();
            tileMapData.TilemapName = map.gameObject.name;
            tileMapData.TilemapColor = map.color;
            var renderer = map.GetComponent<TilemapRenderer>();
            tileMapData.SortingLayerIndex = SortingLayer.GetLayerValueFromName(renderer.sortingLayerName);
            tileMapData.SortOrderIndex = (int)renderer.sortOrder;
            tileMapData.OrderInLayer = renderer.sortingOrder;
            tileMapData.tileInfoList = new List<TileInfo>();
            for (int x = area.xMin; x < area.xMax; x++)
            {
                for (int y = area.yMin; y < area.yMax; y++)
                {
                    if (map.GetTile(new Vector3Int(x, y, 0)) == null)
                    {
                        continue;
                    }
                    Vector3Int tilepos = new Vector3Int(x, y, 0);
                    var tile = map.GetTile(tilepos) as Tile;
                    var matrix = map.GetTransformMatrix(tilepos);
                    // Prints tile.sprite only for a Tile that has a sprite.
                    if (tile != null && tile.sprite != null) print(tile.sprite.name);
                    tileMapData.tileInfoList.Add(new TileInfo { tile = tile, pos = tilepos, ipos = tilepos, transformMatrix = matrix });
                    count++;
                }
            }

            ret.Add(tileMapData);
            print(map.name + " - The number of tiles in the area ： " + count);
        }

        return ret;
    }

    /// <summary>
    /// Export of mapManager.Behaviour.CityAreaTilmaps, which WriteMapData rebuilds from
    /// cityAreaMapDataList. Each layer is treated exactly as in GetSpecAreaTileMap, sprite names
    /// included.
    /// </summary>
    public List<TileMapData> GetCityAreaTileMap()
    {

        MapManager mapManager = GetComponent<MapManager>();
        List<TileMapData> ret = new List<TileMapData>();

        // Array order becomes record order, and WriteMapData writes the records back onto
        // CityTilemapsLayer children by that same index.
        for (int j = 0; j < mapManager.Behaviour.CityAreaTilmaps.Length; j++)
        {
            var map = mapManager.Behaviour.CityAreaTilmaps[j];
            var tiles = map.GetTilesBlock(area);
            print(map.name + " - Area size： " + tiles.Length);
            int count = 0;
            TileMapData tileMapData = new TileMapData();
            tileMapData.TilemapName = map.gameObject.name;
            tileMapData.TilemapColor = map.color;
            var renderer = map.GetComponent<TilemapRenderer>();
            tileMapData.SortingLayerIndex = SortingLayer.GetLayerValueFromName(renderer.sortingLayerName);
            tileMapData.SortOrderIndex = (int)renderer.sortOrder;
            tileMapData.OrderInLayer = renderer.sortingOrder;
            tileMapData.tileInfoList = new List<TileInfo>();
            for (int x = area.xMin; x < area.xMax; x++)
            {
                for (int y = area.yMin; y < area.yMax; y++)
                {
                    if (map.GetTile(new Vector3Int(x, y, 0)) == null)
                    {
                        continue;
                    }
                    Vector3Int tilepos = new Vector3Int(x, y, 0);
                    var tile = map.GetTile(tilepos) as Tile;
                    var matrix = map.GetTransformMatrix(tilepos);
                    if (tile != null && tile.sprite != null) print(tile.sprite.name);
                    tileMapData.tileInfoList.Add(new TileInfo { tile = tile, pos = tilepos, ipos = tilepos, transformMatrix = matrix });
                    count++;
                }
            }

            ret.Add(tileMapData);
            print(map.name + " - The number of tiles in the area ： " + count);
        }

        return ret;
    }

    //导出行走图
    public TileMapData GetWalkData() {
        // Uses the same priority as the walk step of WriteMapData: YXmapTilemap, then walkmap,
        // then unwalkmap. This keeps an exported walk record going back onto the same kind of
        // layer.
        if (YXmapTilemap != null)
        {
            return XyWalkData();
        }
        else if(walkmap!=null)
        {
            return WalkData();
        }
        else if (unwalkmap!=null)
        {
            return UnwalkData();
        }
        // When none of the three layers is assigned, a fresh TileMapData is returned with no
        // fields set here.
        return new TileMapData();
    }

    /// <summary>
    /// Only cells that hold a tile are recorded, and each keeps the tile actually placed there
    /// (cast to LanneVelTile). No transform matrix is stored, so rotation or flip on this layer is not
    /// exported.
    /// </summary>
    private TileMapData XyWalkData() {
        TileMapData ret = new TileMapData();
        var map = YXmapTilemap;
        var tiles = map.GetTilesBlock(area);
        print(map.name + " - Area size： " + tiles.Length);
        int count = 0;
        ret.TilemapName = map.gameObject.name;
        ret.TilemapColor = map.color;
        var renderer = map.GetComponent<TilemapRenderer>();
        ret.SortingLayerIndex = SortingLayer.GetLayerValueFromName(renderer.sortingLayerName);
        ret.SortOrderIndex = (int)renderer.sortOrder;
        ret.OrderInLayer = renderer.sortingOrder;
        ret.tileInfoList = new List<TileInfo>();
        for (int x = area.xMin; x < area.xMax; x++)
        {
            for (int y = area.yMin; y < area.yMax; y++)
            {
                if (map.GetTile(new Vector3Int(x, y, 0)) == null)
                {
                    continue;
                }
                Vector3Int tilepos = new Vector3Int(x, y, 0);
                // Any other tile type casts to null, but the cell is still recorded and counted.
                var tile = map.GetTile(tilepos) as LanneVelTile;
                ret.tileInfoList.Add(new TileInfo { tile = tile, pos = tilepos, ipos = tilepos });
                count++;
            }
        }
        return ret;
    }
    /// <summary>
    /// Records each painted walkmap cell with TileCenter.WalkTile instead of the tile actually
    /// painted, so only which cells are walkable survives the export. It needs Init to have run
    /// first.
    /// </summary>
    private TileMapData WalkData()
    {
        TileMapData ret = new TileMapData();
        var map = walkmap;
        var tiles = map.GetTilesBlock(area);
        print(map.name + " - Area size： " + tiles.Length);
        int count = 0;
        ret.TilemapName = map.gameObject.name;
        ret.TilemapColor = map.color;
        var renderer = map.GetComponent<TilemapRenderer>();
        ret.SortingLayerIndex = SortingLayer.GetLayerValueFromName(renderer.sortingLayerName);
        ret.SortOrderIndex = (int)renderer.sortOrder;
        ret.OrderInLayer = renderer.sortingOrder;
        ret.tileInfoList = new List<TileInfo>();
        for (int x = area.xMin; x < area.xMax; x++)
        {
            for (int y = area.yMin; y < area.yMax; y++)
            {
                if (map.GetTile(new Vector3Int(x, y, 0)) == null) {
                    continue;
                }
                Vector3Int tilepos = new Vector3Int(x, y, 0);
                // The painted tile is fetched but not stored; every entry carries the shared
                // WalkTile.
                var tile = map.GetTile(tilepos);
                LanneVelTile lanneVelTile = TileCenter.WalkTile;
                ret.tileInfoList.Add(new TileInfo { tile = lanneVelTile, pos = tilepos,ipos = tilepos });
                count++;
            }
        }
        return ret;
    }

    /// <summary>
    /// Turns unwalkmap's blocked cells into a walkable list: every cell in area that is empty on
    /// unwalkmap gets an entry with WalkTile. An area of 3 by 2 with 2 painted cells gives 4
    /// entries. InvertWalkData performs the reverse step on write.
    /// </summary>
    private TileMapData UnwalkData() {
        TileMapData ret = new TileMapData();
        var map = unwalkmap;
        var tiles = map.GetTilesBlock(area);
        print(map.name + " - Area size： " + tiles.Length);
        int count = 0;
        ret.TilemapName = map.gameObject.name;
        ret.TilemapColor = map.color;
        var renderer = map.GetComponent<TilemapRenderer>();
        ret.SortingLayerIndex = SortingLayer.GetLayerValueFromName(renderer.sortingLayerName);
        ret.SortOrderIndex = (int)renderer.sortOrder;
        ret.OrderInLayer = renderer.sortingOrder;
        ret.tileInfoList = new List<TileInfo>();
        for (int x = area.xMin; x < area.xMax; x++)
        {
            for (int y = area.yMin; y < area.yMax; y++)
            {
                // The test is reversed from the other loops: painted, meaning blocked, cells are
                // skipped and empty cells fall through.
                if (map.GetTile(new Vector3Int(x, y, 0)) != null)
                {
                    continue;
                }
                Vector3Int tilepos = new Vector3Int(x, y, 0);
                var tile = map.GetTile(tilepos);
                LanneVelTile lanneVelTile = TileCenter.WalkTile;
                ret.tileInfoList.Add(new TileInfo { tile = lanneVelTile, pos = tilepos, ipos = tilepos });
                count++;
            }
        }
        return ret;
    }

    /// <summary>
    /// Water layer taken from the MapBehaviour on this same GameObject. Like WalkData, it keeps
    /// only which cells are painted, each with TileCenter.WalkTile, so Init must have run.
    /// </summary>
    public TileMapData GetWaterMapData()
    {
        TileMapData ret = new TileMapData();
        // WriteMapData writes this layer from walkMapDataList index 1.
        var map = GetComponent<MapBehaviour>().WaterTilmap;
        var tiles = map.GetTilesBlock(area);
        print(map.name + " - Area size： " + tiles.Length);
        int count = 0;
        ret.TilemapName = map.gameObject.name;
        ret.TilemapColor = map.color;
        var renderer = map.GetComponent<TilemapRenderer>();
        ret.SortingLayerIndex = SortingLayer.GetLayerValueFromName(renderer.sortingLayerName);
        ret.SortOrderIndex = (int)renderer.sortOrder;
        ret.OrderInLayer = renderer.sortingOrder;
        ret.tileInfoList = new List<TileInfo>();
        for (int x = area.xMin; x < area.xMax; x++)
        {
            for (int y = area.yMin; y < area.yMax; y++)
            {
                if (map.GetTile(new Vector3Int(x, y, 0)) == null)
                {
                    continue;
                }
                Vector3Int tilepos = new Vector3Int(x, y, 0);
                var tile = map.GetTile(tilepos);
                LanneVelTile lanneVelTile = TileCenter.WalkTile;
                ret.tileInfoList.Add(new TileInfo { tile = lanneVelTile, pos = tilepos, ipos = tilepos });
                count++;
            }
        }
        return ret;
    }

    /// <summary>
    /// House layer export, handled the same way as the water layer. WriteMapData writes it from
    /// walkMapDataList index 2.
    /// </summary>
    public TileMapData GetHouseMapData()
    {
        TileMapData ret = new TileMapData();
        var map = GetComponent<MapBehaviour>().HouseTilmap;
        var tiles = map.GetTilesBlock(area);
        print(map.name + " - Area size： " + tiles.Length);
        int count = 0;
        ret.TilemapName = map.gameObject.name;
        ret.TilemapColor = map.color;
        var renderer = map.GetComponent<TilemapRenderer>();
        ret.SortingLayerIndex = SortingLayer.GetLayerValueFromName(renderer.sortingLayerName);
        ret.SortOrderIndex = (int)renderer.sortOrder;
        ret.OrderInLayer = renderer.sortingOrder;
        ret.tileInfoList = new List<TileInfo>();
        for (int x = area.xMin; x < area.xMax; x++)
        {
            for (int y = area.yMin; y < area.yMax; y++)
            {
                if (map.GetTile(new Vector3Int(x, y, 0)) == null)
                {
                    continue;
                }
                Vector3Int tilepos = new Vector3Int(x, y, 0);
                var tile = map.GetTile(tilepos);
                LanneVelTile lanneVelTile = TileCenter.WalkTile;
                ret.tileInfoList.Add(new TileInfo { tile = lanneVelTile, pos = tilepos, ipos = tilepos });
                count++;
            }
        }
        return ret;
    }

    /// <summary>
    /// House-wall layer export, handled the same way as the water layer. WriteMapData writes it
    /// from walkMapDataList index 3.
    /// </summary>
    public TileMapData GetHouseWallMapData()
    {
        TileMapData ret = new TileMapData();
        var map = GetComponent<MapBehaviour>().HouseWallTilmap;
        var tiles = map.GetTilesBlock(area);
        print(map.name + " - Area size： " + tiles.Length);
        int count = 0;
        ret.TilemapName = map.gameObject.name;
        ret.TilemapColor = map.color;
        var renderer = map.GetComponent<TilemapRenderer>();
        ret.SortingLayerIndex = SortingLayer.GetLayerValueFromName(renderer.sortingLayerName);
        ret.SortOrderIndex = (int)renderer.sortOrder;
        ret.OrderInLayer = renderer.sortingOrder;
        ret.tileInfoList = new List<TileInfo>();
        for (int x = area.xMin; x < area.xMax; x++)
        {
            for (int y = area.yMin; y < area.yMax; y++)
            {
                if (map.GetTile(new Vector3Int(x, y, 0)) == null)
                {
                    continue;
                }
                Vector3Int tilepos = new Vector3Int(x, y, 0);
                var tile = map.GetTile(tilepos);
                LanneVelTile lanneVelTile = TileCenter.WalkTile;
                ret.tileInfoList.Add(new TileInfo { tile = lanneVelTile, pos = tilepos, ipos = tilepos });
                count++;
            }
        }
        return ret;
    }
    //采集区域数据
    public List<CollectAreaInfo> GetCollectAreaInfos() {

        // One CollectAreaInfo per child of collectPointManager, in child order, each holding its
        // own point children.
        List<CollectAreaInfo> ret = new List<CollectAreaInfo>();

        MapManager mapManager = GetComponent<MapManager>();
        var collectPointManager = mapManager.collectPointManager;
        int count = collectPointManager.transform.childCount;

        for (int i = 0; i < count; i++) {
            CollectAreaInfo info = new CollectAreaInfo();
            // Each child is expected to carry CollectPosGroupConfig; its area keys are stored by
            // reference, not copied.
            var child = collectPointManager.transform.GetChild(i).GetComponent<CollectPosGroupConfig>();
            info.objName = child.gameObject.name;
            info.areaKeys = child.area;
            // Every child of a group counts as a collect point and must carry CollectContrl.
            int grate = child.transform.childCount;
            info.collectPointList = new List<TileInfo>();
            for (int j = 0; j < grate; j++)
            {
                var point = child.transform.GetChild(j).GetComponent<CollectContrl>();
                // GetMapPos is given a point 0.3 world units above the object's position rather
                // than the position itself. Every object export in this class uses the same
                // offset.
                var MapPos = mapManager.GetMapPos(point.transform.position + Vector3.up * 0.3f);
                // offset and dir come from the IconGp's local position and scale. On write, a zero
                // dir is replaced by one for collect points.
                info.collectPointList.Add(new TileInfo { pos=MapPos,ipos=MapPos ,offset=point.IconGp.transform.localPosition, dir=point.IconGp.transform.localScale} );
            }

            ret.Add(info);
        }

        return ret;
    }
    //NpcPos
    public List<ObjTileInfo> GetNpcMapData() {

        // Entries follow child order. The id comes from MapNpclPointConfig.Npc and the icon data
        // from NpcMapBlockContrl, and both components must be on the same child.
        List<ObjTileInfo> ret = new List<ObjTileInfo>();

        MapManager mapManager = GetComponent<MapManager>();
        var npcPosManager = mapManager.npcPosManager;
        int count = npcPosManager.transform.childCount;

        for (int i = 0; i < count; i++) {

            var child = npcPosManager.transform.GetChild(i);
            var MapPos = mapManager.GetMapPos(child.transform.position + Vector3.up * 0.3f);
            var info = child.GetComponent<MapNpclPointConfig>();
            var mapCtrl = child.GetComponent<IxmeNo.NpcMapBlockContrl>();
            ret.Add(new ObjTileInfo {
                objName = child.gameObject.name,
                id = info.Npc,
                pos = MapPos,
                ipos = MapPos,
                offset=mapCtrl.IconGp.transform.localPosition,
                dir= mapCtrl.IconGp.transform.localScale
            });
        }

        return ret;
    }
    /// <summary>
    /// Same shape as GetNpcMapData, with the id taken from MapMonsterConfig.Monster and the icon
    /// data from MonsterMapBlockContrl.
    /// </summary>
    public List<ObjTileInfo> GetMonsterMapData() {

        List<ObjTileInfo> ret = new List<ObjTileInfo>();

        MapManager mapManager = GetComponent<MapManager>();
        var monsterPosManager = mapManager.monsterPosManager;
        int count = monsterPosManager.transform.childCount;

        for (int i = 0; i < count; i++)
        {
            var child = monsterPosManager.transform.GetChild(i);
            var MapPos = mapManager.GetMapPos(child.transform.position + Vector3.up * 0.3f);
            var info = child.GetComponent< MapMonsterConfig>();
            var mapCtrl = child.GetComponent<IxmeNo.MonsterMapBlockContrl>();
            ret.Add(new ObjTileInfo
            {
                objName = child.gameObject.name,
                id = info.Monster,
                pos = MapPos,
                ipos = MapPos,
                offset = mapCtrl.IconGp.transform.localPosition,
                dir = mapCtrl.IconGp.transform.localScale
            });
        }

        return ret;
    }
    /// <summary>
    /// Only name and cell are exported for normal points; their configuration travels separately
    /// through GetCurrMapExcelData.
    /// </summary>
    public List<ObjTileInfo> GetNormalMapData() {

        List<ObjTileInfo> ret = new List<ObjTileInfo>();

        MapManager mapManager = GetComponent<MapManager>();
        var mapNormalManager = mapManager.mapNormalManager;
        int count = mapNormalManager.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            var child = mapNormalManager.transform.GetChild(i);
            var MapPos = mapManager.GetMapPos(child.transform.position + Vector3.up * 0.3f);
            ret.Add(new ObjTileInfo
            {
                objName = child.gameObject.name,

                pos = MapPos,
                ipos = MapPos
            });
        }

        return ret;
    }
    /// <summary>
    /// Exports the key and the IsArea flag of each key point. WriteMapData restores both.
    /// </summary>
    public List<ObjTileInfo> GetKeyMapData()
    {

        List<ObjTileInfo> ret = new List<ObjTileInfo>();

        MapManager mapManager = GetComponent<MapManager>();
        var mapKeyPosManager = mapManager.mapKeyPosManager;
        int count = mapKeyPosManager.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            var child = mapKeyPosManager.transform.GetChild(i);
            var MapPos = mapManager.GetMapPos(child.transform.position + Vector3.up * 0.3f);
            var info = child.GetComponent<IxmeNo.MapKeyPosInfo>();
            ret.Add(new ObjTileInfo
            {
                objName = child.gameObject.name,
                id = info.Key,
                pos = MapPos,
                ipos = MapPos,
                isArea = info.IsArea,
            });
        }

        return ret;
    }
    //地图传送点
    public List<ObjTileInfo> GetNextMapData() {

        // Map transfer points, one entry per child of nextMapPointManager, in child order.
        List<ObjTileInfo> ret = new List<ObjTileInfo>();

        MapManager mapManager = GetComponent<MapManager>();
        var nextMapPointManager = mapManager.nextMapPointManager;
        int count = nextMapPointManager.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            var child = nextMapPointManager.transform.GetChild(i);
            var MapPos = mapManager.GetMapPos(child.transform.position + Vector3.up * 0.3f);
            var info = child.GetComponent<NextMapPointConfig>();
            // The id joins the target map and key with a dot: Map "m1" with Key "gate" gives
            // "m1.gate". WriteMapData does not read the id back.
            ret.Add(new ObjTileInfo
            {
                objName = child.gameObject.name,
                id = info.Map+"."+info.Key,
                pos = MapPos,
                ipos = MapPos
            }) ;
        }

        return ret;
    }

    //地图静态数据
    public MapConfigInfo GetCurrMapExcelData() {

        // MapID comes from the static IxmeNoData rather than from this scene, and
        // WriteMapExcelData does not apply it back.
        MapConfigInfo ret = new MapConfigInfo();
        ret.MapID = IxmeNoData.MapID;
        MapManager mapManager = GetComponent<MapManager>();
        var MapBaseInfoConfig= mapManager.GetComponent<MapBaseInfoConfig>();
        ret.MapKey = mapManager.mapKey;
        ret.Name = MapBaseInfoConfig.Name;
        // Spans of the exclusive bounds: yMin -5 and yMax 15 give a Height of 20.
        ret.Height = area.yMax - area.yMin;
        ret.Width = area.xMax - area.xMin;

        ret.CityArea = new List<CityAreaInfo>();
        // A null or empty source list leaves an empty list, never null; the same holds for MapArea
        // below.
        if (MapBaseInfoConfig.CityIDs!=null&&MapBaseInfoConfig.CityIDs.Count>0) {
            foreach (var item in MapBaseInfoConfig.CityIDs)
            {
                ret.CityArea.Add(new CityAreaInfo { City=item});
            }
        }

        ret.MapArea = new List<MapAreaInfo>();
        if (MapBaseInfoConfig.Areas != null && MapBaseInfoConfig.Areas.Count > 0)
        {
            foreach (var item in MapBaseInfoConfig.Areas)
            {
                // Area settings are copied field by field into new objects, so editing the record
                // later does not touch the config.
                ret.MapArea.Add(new MapAreaInfo { Type = item.Type,HasChangeLight=item.HasChangeLight,SunLight=item.SunLight, MoonLight = item.MoonLight,IsPlayerLightMorningShow=item.IsPlayerLightMorningShow,PlayerLight=item.PlayerLight });
            }
        }

        ret.MaterialLocations = new List<MapMaterialLocation>();
        // Every list below follows child order, which is the only link WriteMapExcelData has for
        // pairing a record with its scene child.
        for (int i = 0; i < mapManager.collectPointManager.transform.childCount; i++)
        {
            var group = mapManager.collectPointManager.transform.GetChild(i).GetComponent<CollectPosGroupConfig>();
            // PointCount is the group's current number of point children.
            ret.MaterialLocations.Add(new MapMaterialLocation { MaterialArea = group.area,PointCount=group.transform.childCount });
        }

        ret.MapNormalLocation = new List<MapNormalLocation>();
        for (int i = 0; i < mapManager.mapNormalManager.transform.childCount; i++)
        {
            var config = mapManager.mapNormalManager.transform.GetChild(i).GetComponent<MapNormalPointConfig>();
            // Events, key states and NPC list are converted by the config's own getters.
            // WriteMapExcelData wraps them back in the matching Attr and Info types.
            ret.MapNormalLocation.Add(new MapNormalLocation { 
                IsObstable=config.IsObstable,IsUnClick=config.IsUnClick,
                Icon=config.Icon,Light=config.Light,
                Event=config.GetLanneVelEvents(),Action=config.Action,AnimResCount=config.AnimCount,
                KeyState=config.GetLanneVelState(),
                NpcList=config.GetLanneVelNpcList()
            });
        }

        ret.MapNpcLocation = new List<MapNpcLocation>();
        for (int i = 0; i < mapManager.npcPosManager.transform.childCount; i++)
        {
            // Each NPC child must carry MapNpclPointConfig with both show conditions set, because
            // both are converted here.
            var config = mapManager.npcPosManager.transform.GetChild(i).GetComponent<MapNpclPointConfig>();
            ret.MapNpcLocation.Add(new MapNpcLocation { 
                Npc=config.Npc,
                Light=config.Light,
                ShowCondition =config.ShowCondition.GetLanneVelMapLimitInfo(),
                UnShowCondition = config.UnShowCondition.GetLanneVelMapLimitInfo(),
            });
        }

        ret.MapMonterLocation = new List<MapMonsterInfo>();
        for (int i = 0; i < mapManager.monsterPosManager.transform.childCount; i++)
        {
            var config = mapManager.monsterPosManager.transform.GetChild(i).GetComponent<MapMonsterConfig>();
            ret.MapMonterLocation.Add(new MapMonsterInfo
            {
                Monster = config.Monster,
                Light = config.Light,
                ShowCondition = config.ShowCondition.GetLanneVelMapLimitInfo(),
                UnShowCondition = config.UnShowCondition.GetLanneVelMapLimitInfo(),
            });
        }

        ret.MapNextMapPointLocations = new List<MapNextMapPointLocation>();
        for (int i = 0; i < mapManager.nextMapPointManager.transform.childCount; i++)
        {
            var config = mapManager.nextMapPointManager.transform.GetChild(i).GetComponent<NextMapPointConfig>();
            ret.MapNextMapPointLocations.Add(new MapNextMapPointLocation
            {
                Map = config.Map,
                Key = config.Key,
                ShowCondition = config.ShowCondition.GetLanneVelMapLimitInfo(),
                UnShowCondition = config.UnShowCondition.GetLanneVelMapLimitInfo(),
            });
        }
        // Key points contribute only their Key; IsArea is carried by the layout records from
        // GetKeyMapData instead.
        ret.MapKeyLocations = new List<MapKeyLocation>();
        for (int i = 0; i < mapManager.mapKeyPosManager.transform.childCount; i++)
        {
            var config = mapManager.mapKeyPosManager.transform.GetChild(i).GetComponent<IxmeNo.MapKeyPosInfo>();
            ret.MapKeyLocations.Add(new MapKeyLocation
            {
                Key = config.Key
            });
        }

        return ret;
    }

    //写入地图数据
    public void WriteMapData(TileMapDataList data) {

        // TileCenter is needed below for WalkTile and the prefabs.
        Init();
        // The map name is applied here, not in WriteMapExcelData.
        GetComponent<MapBaseInfoConfig>().Name = data.mapName;

        //地图背景
        if (bgImgs==null|| bgImgs.Count <= 0)
        {
            // The pool is built once and reused on later writes, as long as it is not empty.
            bgImgs = new List<UnityEngine.UI.Image>();
            // Starts at 1, so the parent's first child is left out of the pool.
            for (int i = 1; i < BgImg.transform.parent.childCount; i++)
            {
                var img = BgImg.transform.parent.GetChild(i).GetComponent<UnityEngine.UI.Image>();
                if (img!=null) {
                    bgImgs.Add(img);
                }
            }
        }
        if (data.mapBg!=null)
        {
            bool existed = false;
            for (int i = 0; i < bgImgs.Count; i++)
            {
                // Sprites are compared by reference. Every pooled image holding data.mapBg is
                // shown, and every other one is hidden.
                if (bgImgs[i].sprite==data.mapBg) {
                    bgImgs[i].gameObject.SetActive(true);
                    existed = true;
                }
                else
                {
                    bgImgs[i].gameObject.SetActive(false);
                }
            }
            
            // No pooled image carries the sprite, so BgImg shows it in white at the sprite's
            // native size.
            if (!existed)
            {
                BgImg.sprite = data.mapBg;
                BgImg.color = Color.white;
                BgImg.SetNativeSize();
                Debug.Log("WriteBg1");
            }
            else
            {
                // A pooled image already shows the sprite, so BgImg is emptied and made
                // transparent and only the pooled copy is visible.
                BgImg.sprite = null;
                BgImg.color = Color.clear;
                Debug.Log("WriteBg3");
            }
        }
        else
        {
            // With no background in the record, every pooled image is hidden and BgImg is cleared.
            for (int i = 0; i < bgImgs.Count; i++)
            {
                bgImgs[i].gameObject.SetActive(false);
            }
            BgImg.sprite = null;
            BgImg.color = Color.clear;
            Debug.Log("WriteBg2");
        }
        Debug.Log("bg:"+data.mapBg);

        // Must be assigned before the walk step, because InvertWalkData scans this area to decide
        // which cells are blocked.
        area = data.mapArea;

        //图元层
        var tileMapDataList = data.tileMapDataList;
        // Every sprite layer is cleared, and record i is written onto layer i. Three layers with
        // two records leave the third one empty; records past the layer count are ignored.
        for (int i = 0; i < SpriteTilemaps.Length; i++)
        {
            SpriteTilemaps[i].ClearAllTiles();

            if (i < tileMapDataList.Count)
            {
                WriteTliemap(SpriteTilemaps[i], tileMapDataList[i]);
            }
        }

        //行走层
        MapManager mapManager = GetComponent<MapManager>();
        var walkMapDataList = data.walkMapDataList;

        // Only the first walk record is written onto the walk layer; indexes 1 to 3 go to the
        // water and house layers below.
        if (walkMapDataList.Count > 0) {
            // Same priority as GetWalkData, so a record exported from a layer is written back onto
            // the same kind of layer.
            Tilemap theWalkMap = YXmapTilemap;
            if (theWalkMap==null)
            {
                theWalkMap = walkmap;
            }

            if (theWalkMap == null)
            {
               theWalkMap = unwalkmap;
            }

            // Assumes at least one walk layer is assigned; with all three null, theWalkMap is null
            // and this call throws.
            theWalkMap.ClearAllTiles();

            // The walk record lists walkable cells, but unwalkmap holds blocked ones, so it is
            // inverted first when unwalkmap is the target.
            WriteTliemap(theWalkMap, theWalkMap == unwalkmap ? InvertWalkData(walkMapDataList[0]) : walkMapDataList[0]);
        }

        // These three are cleared even when the walk list is too short to refill them.
        mapManager.Behaviour.WaterTilmap.ClearAllTiles();
        mapManager.Behaviour.HouseTilmap.ClearAllTiles();
        mapManager.Behaviour.HouseWallTilmap.ClearAllTiles();

        // Index 1 is water, 2 is house and 3 is house wall; anything past 3 is ignored. A list of
        // 3 fills water and house and leaves the wall layer empty.
        for (int i = 1; i < walkMapDataList.Count; i++)
        {
            switch (i)
            {
                case 1:
                    {
                        WriteTliemap(mapManager.Behaviour.WaterTilmap, walkMapDataList[i]);
                        break;
                    }
                case 2:
                    {
                        WriteTliemap(mapManager.Behaviour.HouseTilmap, walkMapDataList[i]);
                        break;
                    }
                case 3:
                    {
                        WriteTliemap(mapManager.Behaviour.HouseWallTilmap, walkMapDataList[i]);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

        }

        //采集区域层
        var collectPointManager = mapManager.collectPointManager.transform;
        var collectPointDatas = data.collectAreaDataList;
        // Surplus children are destroyed from the end backwards. DestroyImmediate drops childCount
        // at once, so the reuse test below only sees survivors; a deferred Destroy would leave the
        // doomed children counted.
        if (collectPointManager.childCount > collectPointDatas.Count)
        {
            for (int i = collectPointManager.childCount - 1; i >= collectPointDatas.Count; i--)
            {
                DestroyImmediate(collectPointManager.GetChild(i).gameObject);
            }
        }

        // Record i goes onto child i when that child exists, and a new group is created otherwise.
        for (int i = 0; i < collectPointDatas.Count; i++)
        {
            var collectPointData = collectPointDatas[i];
            if (i < collectPointManager.childCount)
            {
                var collectGroup = collectPointManager.GetChild(i).GetComponent<CollectPosGroupConfig>();
                collectGroup.gameObject.name = collectPointData.objName;
                collectGroup.area = collectPointData.areaKeys;

                // Every old point is destroyed and the points are rebuilt from the record, instead
                // of being matched one to one.
                for (int j = collectGroup.transform.childCount-1; j >=0; j--)
                {
                    DestroyImmediate(collectGroup.transform.GetChild(j).gameObject);
                }
                for (int j = 0; j < collectPointData.collectPointList.Count; j++)
                {
                    var point = collectPointData.collectPointList[j];
                    // The prefab is instantiated under the group, and its world position is then
                    // overwritten with the cell position from GetLocalToMapCellPos.
                    var collectPos = Instantiate(TileCenter.CollectObj, collectGroup.transform, false);
                    collectPos.transform.position = mapManager.GetLocalToMapCellPos(point.ipos);

                    var contrl = collectPos.transform.GetComponent<CollectContrl>();
                    contrl.IconGp.transform.localPosition = point.offset;
                    // A zero dir would give a zero scale, so it is replaced by Vector3.one.
                    contrl.IconGp.transform.localScale = point.dir.Equals(Vector3.zero)?Vector3.one:point.dir;
                }
            }
            else
            {
                // A new plain group object. SetParent keeps world position by default, so it stays
                // at the world origin.
                GameObject collectGroup = new GameObject(collectPointData.objName);
                collectGroup.transform.SetParent(collectPointManager);
                var gp= collectGroup.AddComponent<CollectPosGroupConfig>();

                gp.area = collectPointData.areaKeys;

                for (int j = 0; j < collectPointData.collectPointList.Count; j++)
                {
                    var point = collectPointData.collectPointList[j];
                    var collectPos = Instantiate(TileCenter.CollectObj, gp.transform, false);
                    collectPos.transform.position = mapManager.GetLocalToMapCellPos(point.ipos);

                    var contrl = collectPos.transform.GetComponent<CollectContrl>();
                    contrl.IconGp.transform.localPosition = point.offset;
                    contrl.IconGp.transform.localScale = point.dir.Equals(Vector3.zero) ? Vector3.one : point.dir;
                }
            }
        }

        //NPC数据层
        var npcPosManager = mapManager.npcPosManager.transform;
        var npcPosDatas = data.npcDataList;
        // Same trimming as for collect groups: surplus NPC objects are destroyed from the end.
        if (npcPosManager.childCount> npcPosDatas.Count)
        {
            for (int i = npcPosManager.childCount-1; i >= npcPosDatas.Count; i--)
            {
                DestroyImmediate(npcPosManager.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < npcPosDatas.Count; i++)
        {
            var npcPosData = npcPosDatas[i];
            if (i< npcPosManager.childCount)
            {
                var npcPosMap = npcPosManager.transform.GetChild(i).GetComponent<NpcMapBlockContrl>();
                // IsInit is raised while the fields are set and lowered afterwards. Any new writes
                // to this object belong between the two.
                npcPosMap.IsInit = true;
                npcPosMap.gameObject.name = npcPosData.objName;
                // The birth position is set from the record's cell before the transform is moved.
                npcPosMap.SetBrithPos(npcPosData.ipos);

                npcPosMap.transform.position = mapManager.GetLocalToMapCellPos(npcPosData.ipos);
                npcPosMap.IconGp.transform.localPosition = npcPosData.offset;
                // dir is applied as it stands, with no zero check.
                npcPosMap.IconGp.transform.localScale = npcPosData.dir;
                npcPosMap.IsInit = false;
            }
            else
            {
                // New NPC objects come from TileCenter.NpcObj and are parented under the
                // container.
                var npcMapBlockObj = GameObject.Instantiate(TileCenter.NpcObj, npcPosManager,false);
                var contrl = npcMapBlockObj.GetComponent<NpcMapBlockContrl>();
                contrl.IsInit = true;
                npcMapBlockObj.name = npcPosData.objName;
                contrl.SetBrithPos(npcPosData.ipos);
                contrl.IconGp.transform.localPosition = npcPosData.offset;

                // A new vector with the record's components, equivalent to assigning dir directly.
                contrl.IconGp.transform.localScale = new Vector3(npcPosData.dir.x, npcPosData.dir.y, npcPosData.dir.z);
                npcMapBlockObj.transform.position = mapManager.GetLocalToMapCellPos(npcPosData.ipos);
                contrl.IsInit = false;

            }
        }

        //怪物数据
        var monsterPosManager = mapManager.monsterPosManager.transform;
        var monsterPosDatas = data.monsterDataList;
        // Monster objects are trimmed, reused and created the same way as NPC objects.
        if (monsterPosManager.childCount > monsterPosDatas.Count)
        {
            for (int i = monsterPosManager.childCount - 1; i >= monsterPosDatas.Count; i--)
            {
                DestroyImmediate(monsterPosManager.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < monsterPosDatas.Count; i++)
        {
            // The variable name is shared with the NPC loop, but here it holds a monster record.
            var npcPosData = monsterPosDatas[i];
            if (i < monsterPosManager.childCount)
            {
                var MonsterPosMap = monsterPosManager.transform.GetChild(i).GetComponent<MonsterMapBlockContrl>();
                MonsterPosMap.IsInit = true;
                MonsterPosMap.gameObject.name = npcPosData.objName;
                MonsterPosMap.SetBrithPos(npcPosData.ipos);
                MonsterPosMap.transform.position = mapManager.GetLocalToMapCellPos(npcPosData.ipos);
                MonsterPosMap.IconGp.transform.localPosition = npcPosData.offset;
                MonsterPosMap.IconGp.transform.localScale = new Vector3(npcPosData.dir.x, npcPosData.dir.y, npcPosData.dir.z);
                MonsterPosMap.IsInit = false;
            }
            else
            {
                // New monster objects come from TileCenter.MonsterObj.
                var npcMapBlockObj = GameObject.Instantiate(TileCenter.MonsterObj, monsterPosManager, false);
                var contrl = npcMapBlockObj.GetComponent<MonsterMapBlockContrl>();
                contrl.IsInit = true;
                npcMapBlockObj.name = npcPosData.objName;
                contrl.SetBrithPos(npcPosData.ipos);
                contrl.IconGp.transform.localPosition = npcPosData.offset;
                contrl.IconGp.transform.localScale = npcPosData.dir;
                npcMapBlockObj.transform.position = mapManager.GetLocalToMapCellPos(npcPosData.ipos);
                contrl.IsInit = false;
            }
        }

        //关键点
        var mapKeyPosManager = mapManager.mapKeyPosManager.transform;
        // Key points are trimmed from the end, then reused or created by index.
        var keyPosDatas = data.keyDataList;
        if (mapKeyPosManager.childCount > keyPosDatas.Count)
        {
            for (int i = mapKeyPosManager.childCount - 1; i >= keyPosDatas.Count; i--)
            {
                DestroyImmediate(mapKeyPosManager.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < keyPosDatas.Count; i++)
        {
            var keyPosData = keyPosDatas[i];
            // Reused key points are given the record's name, position, key and IsArea flag.
            if (i < mapKeyPosManager.childCount)
            {
                // Reused key points must carry MapKeyPosInfo.
                var postMap = mapKeyPosManager.transform.GetChild(i).GetComponent<MapKeyPosInfo>();
                postMap.gameObject.name = keyPosData.objName;
                postMap.transform.position = mapManager.GetLocalToMapCellPos(keyPosData.ipos);
                postMap.Key = keyPosData.id;
                postMap.IsArea = keyPosData.isArea;
            }
            else
            {
                // New key points come from TileCenter.KeyObj, and their key and IsArea flag are
                // set on the prefab's MapKeyPosInfo.
                var keyPosMapBlockObj = GameObject.Instantiate(TileCenter.KeyObj, mapKeyPosManager, false);
                keyPosMapBlockObj.name = keyPosData.objName;
                keyPosMapBlockObj.transform.position = mapManager.GetLocalToMapCellPos(keyPosData.ipos);
                keyPosMapBlockObj.GetComponent<MapKeyPosInfo>().Key = keyPosData.id;
                keyPosMapBlockObj.GetComponent<MapKeyPosInfo>().IsArea = keyPosData.isArea;
            }
        }

        var mapNormalManager = mapManager.mapNormalManager.transform;
        // Normal points get only name and position here; their configuration is applied by
        // WriteMapExcelData.
        var normalDatas = data.normalDataList;
        if (mapNormalManager.childCount > normalDatas.Count)
        {
            for (int i = mapNormalManager.childCount - 1; i >= normalDatas.Count; i--)
            {
                DestroyImmediate(mapNormalManager.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < normalDatas.Count; i++)
        {
            var normalData = normalDatas[i];

            if (i < mapNormalManager.childCount)
            {
                // MapNormalContrl is needed only to reach the object, but it must be present on
                // the child.
                var postMap = mapNormalManager.transform.GetChild(i).GetComponent<MapNormalContrl>();
                postMap.gameObject.name = normalData.objName;
                postMap.transform.position = mapManager.GetLocalToMapCellPos(normalData.ipos);
            }
            else
            {
                // New normal points come from TileCenter.NormalObj.
                var normalObj = GameObject.Instantiate(TileCenter.NormalObj, mapNormalManager, false);
                normalObj.name = normalData.objName;
                normalObj.transform.position = mapManager.GetLocalToMapCellPos(normalData.ipos);
            }
        }

        var nextMapPosManager = mapManager.nextMapPointManager.transform;
        // Transfer points get only name and position; map, key and conditions come from
        // WriteMapExcelData.
        var nextMapPointDatas = data.nextMapDataList;
        if (nextMapPosManager.childCount > nextMapPointDatas.Count)
        {
            for (int i = nextMapPosManager.childCount - 1; i >= nextMapPointDatas.Count; i--)
            {
                DestroyImmediate(nextMapPosManager.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < nextMapPointDatas.Count; i++)
        {
            var nextMapPointData = nextMapPointDatas[i];

            if (i < nextMapPosManager.childCount)
            {
                var postMap = nextMapPosManager.transform.GetChild(i).GetComponent<NextMapPointContrl>();
                postMap.gameObject.name = nextMapPointData.objName;
                postMap.transform.position = mapManager.GetLocalToMapCellPos(nextMapPointData.ipos);
            }
            else
            {
                // New transfer points come from TileCenter.NextObj.
                var normalObj = GameObject.Instantiate(TileCenter.NextObj, nextMapPosManager, false);
                normalObj.name = nextMapPointData.objName;
                normalObj.transform.position = mapManager.GetLocalToMapCellPos(nextMapPointData.ipos);
            }
        }


        List<TileMapData> specTileMapDatas = data.funcMapDataList;
        // The array is replaced by one sized to the records and filled in the loop below, so
        // GetSpecAreaTileMap afterwards reads exactly these tilemaps.
        mapManager.Behaviour.SpecAreaTilmaps = new Tilemap[specTileMapDatas.Count];
        // Surplus special-area tilemaps are destroyed from the end, as for the object containers.
        if (SpecTilemapsLayer.childCount > specTileMapDatas.Count)
        {
            for (int i = SpecTilemapsLayer.childCount - 1; i >= specTileMapDatas.Count; i--)
            {
                DestroyImmediate(SpecTilemapsLayer.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < specTileMapDatas.Count; i++)
        {
            TileMapData cityMapData = specTileMapDatas[i];

            // An existing child tilemap is cleared and rewritten in place, keeping its GameObject.
            if (i < SpecTilemapsLayer.childCount)
            {
                Tilemap specMap = SpecTilemapsLayer.GetChild(i).GetComponent<Tilemap>();
                specMap.ClearAllTiles();
                WriteTliemap(specMap, cityMapData);
                mapManager.Behaviour.SpecAreaTilmaps[i] = specMap;
            }
            else
            {
                // Missing tilemaps are instantiated from TileCenter.BaseTliemap; WriteTliemap then
                // renames them after the record.
                Tilemap specMap = GameObject.Instantiate(TileCenter.BaseTliemap, SpecTilemapsLayer,false).GetComponent<Tilemap>(); 
                specMap.ClearAllTiles();
                WriteTliemap(specMap, cityMapData);
                mapManager.Behaviour.SpecAreaTilmaps[i] = specMap;
            }
        }

        List<TileMapData> cityAreaTileMaps = data.cityAreaMapDataList;
        // Rebuilt from the records the same way as SpecAreaTilmaps, so GetCityAreaTileMap reads
        // exactly these.
        mapManager.Behaviour.CityAreaTilmaps = new Tilemap[cityAreaTileMaps.Count];
        // Surplus city-area tilemaps are destroyed from the end.
        if (CityTilemapsLayer.childCount > cityAreaTileMaps.Count)
        {
            for (int i = CityTilemapsLayer.childCount - 1; i >= cityAreaTileMaps.Count; i--)
            {
                DestroyImmediate(CityTilemapsLayer.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < cityAreaTileMaps.Count; i++)
        {
            TileMapData cityMapData = cityAreaTileMaps[i];

            if (i < CityTilemapsLayer.childCount)
            {
                Tilemap cityMap = CityTilemapsLayer.GetChild(i).GetComponent<Tilemap>();
                cityMap.ClearAllTiles();
                WriteTliemap(cityMap, cityMapData);
                mapManager.Behaviour.CityAreaTilmaps[i] = cityMap;
            }
            else
            {
                // New city-area tilemaps also come from TileCenter.BaseTliemap.
                Tilemap cityMap = GameObject.Instantiate(TileCenter.BaseTliemap, CityTilemapsLayer, false).GetComponent<Tilemap>();
                cityMap.ClearAllTiles();
                WriteTliemap(cityMap, cityMapData);

                mapManager.Behaviour.CityAreaTilmaps[i] = cityMap;
            }
        }
    }

    /// <summary>
    /// Sorting values are restored from the record. SortOrderIndex is cast straight back to the
    /// enum. SortingLayerIndex holds a sorting layer value and is matched against
    /// SortingLayer.layers. An unknown value leaves the sorting layer as it is.
    /// </summary>
    private void WriteTliemap(Tilemap map,TileMapData mapData) {

        // The target must carry a TilemapRenderer, because its sorting fields are set below.
        var renderer = map.GetComponent<TilemapRenderer>();
        // The GameObject takes the record's name, so a reused or new tilemap ends up named as the
        // one that was exported.
        map.gameObject.name = mapData.TilemapName;
        map.color = mapData.TilemapColor;
        renderer.sortOrder = (TilemapRenderer.SortOrder)mapData.SortOrderIndex;
        renderer.sortingOrder = mapData.OrderInLayer;
        // Every sorting layer is compared against the stored value.
        foreach (var layer in SortingLayer.layers)
        {
            if (layer.value == mapData.SortingLayerIndex)
            {
                renderer.sortingLayerName = layer.name;
            }
        }

        // Tiles are placed by Map.SetTileMap only after name, color and sorting have been applied.
        Map.SetTileMap(map, mapData);
    }

    /// <summary>
    /// Turns a walk record into the blocked cells of area, for writing onto unwalkmap.
    /// </summary>
    private TileMapData InvertWalkData(TileMapData walkData)
    {
        // Example: area x 0..1 and y 0..1 with walk cells (0,0) and (1,1) gives blocked cells
        // (0,1) and (1,0).
        HashSet<Vector3Int> walkable = new HashSet<Vector3Int>();
        foreach (var info in walkData.tileInfoList)
        {
            // Keyed on ipos, z included, so an entry with z other than 0 never matches and that
            // cell comes out blocked.
            walkable.Add(info.ipos);
        }
        TileMapData ret = new TileMapData();
        // Name, color and sorting are carried over unchanged; only the tile list is inverted.
        ret.TilemapName = walkData.TilemapName;
        ret.TilemapColor = walkData.TilemapColor;
        ret.SortingLayerIndex = walkData.SortingLayerIndex;
        ret.SortOrderIndex = walkData.SortOrderIndex;
        ret.OrderInLayer = walkData.OrderInLayer;
        ret.tileInfoList = new List<TileInfo>();
        // Only cells inside area are produced, so walk entries outside it are dropped.
        for (int x = area.xMin; x < area.xMax; x++)
        {
            for (int y = area.yMin; y < area.yMax; y++)
            {
                Vector3Int tilepos = new Vector3Int(x, y, 0);
                if (!walkable.Contains(tilepos))
                {
                    // Blocked cells are painted with TileCenter.WalkTile, which needs Init;
                    // WriteMapData has already called it.
                    ret.tileInfoList.Add(new TileInfo { tile = TileCenter.WalkTile, pos = tilepos, ipos = tilepos });
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// Applies configuration onto children that already exist, normally the ones WriteMapData has
    /// just laid out, pairing record i with child i. Records past a container's child count are
    /// dropped, and children past the record count keep their old settings.
    /// </summary>
    public void WriteMapExcelData(MapConfigInfo data) {

        MapManager mapManager = GetComponent<MapManager>();
        var MapBaseInfoConfig = mapManager.GetComponent<MapBaseInfoConfig>();
        // Only the key and the lists below are applied; Name comes from WriteMapData, and MapID,
        // Height and Width are not read back.
        mapManager.mapKey = data.MapKey;

        // City IDs and areas are replaced with new lists instead of being merged with the old
        // ones.
        MapBaseInfoConfig.CityIDs = new List<string>();
        foreach (var item in data.CityArea )
        {
            MapBaseInfoConfig.CityIDs.Add(item.City);
        }

        MapBaseInfoConfig.Areas = new List<MapAreaInfo>();
        foreach (var item in data.MapArea)
        {
            MapBaseInfoConfig.Areas.Add(new MapAreaInfo { Type = item.Type, HasChangeLight = item.HasChangeLight, SunLight = item.SunLight, MoonLight = item.MoonLight, IsPlayerLightMorningShow = item.IsPlayerLightMorningShow, PlayerLight = item.PlayerLight });
        }

        // The loop runs over the children, so extra MaterialLocations records are ignored.
        // PointCount is not used here; the point count comes from WriteMapData's layout.
        for (int i = 0; i < mapManager.collectPointManager.transform.childCount; i++)
        {
            if (i< data.MaterialLocations.Count)
            {
                var group = mapManager.collectPointManager.transform.GetChild(i).GetComponent<CollectPosGroupConfig>();
                group.area = new List<string>();
                // This local named area hides the BoundsInt field inside this block; here it is
                // the record's list of area keys.
                var area = data.MaterialLocations[i].MaterialArea;
                for (int j = 0; j < area.Count; j++)
                {
                    group.area.Add(area[j]);
                }
            }
        }

        for (int i = 0; i < mapManager.mapNormalManager.transform.childCount; i++)
        {
            if (i < data.MapNormalLocation.Count)
            {
                var normalLocation= data.MapNormalLocation[i];
                var point = mapManager.mapNormalManager.transform.GetChild(i).GetComponent<MapNormalPointConfig>();
                point.IsObstable = normalLocation.IsObstable;
                point.IsUnClick = normalLocation.IsUnClick;
                point.Icon = normalLocation.Icon;
                point.Light = normalLocation.Light;
                // Events, key states and NPC lists are rebuilt by wrapping each record entry in
                // its config type, the reverse of the getters used in GetCurrMapExcelData.
                point.Events = new List<MapNormalEventInfoAttr>();
                for (int j = 0; j < normalLocation.Event.Count; j++)
                {
                    point.Events.Add(new MapNormalEventInfoAttr(normalLocation.Event[j]));
                }
                point.Action = normalLocation.Action;
                point.AnimCount = normalLocation.AnimResCount;
                point.KeyState = new List<MapNormalKeyStateInfoAttr>();
                for (int j = 0; j < normalLocation.KeyState.Count; j++)
                {
                    point.KeyState.Add(new MapNormalKeyStateInfoAttr(normalLocation.KeyState[j]));
                }
                point.NpcList = new List<MapNpcLocationInfo>();
                for (int j = 0; j < normalLocation.NpcList.Count; j++)
                {
                    point.NpcList.Add(new MapNpcLocationInfo(normalLocation.NpcList[j]));
                }
            }
        }

        for (int i = 0; i < mapManager.npcPosManager.transform.childCount; i++)
        {
            if (i < data.MapNpcLocation.Count)
            {
                var npcLocation = data.MapNpcLocation[i];
                var point =  mapManager.npcPosManager.transform.GetChild(i).GetComponent<MapNpclPointConfig>();
                point.Npc = npcLocation.Npc;
                point.Light = npcLocation.Light;
                // Each condition is wrapped in a new MapLimitInfoConfig, replacing the old object.
                point.ShowCondition = new MapLimitInfoConfig(npcLocation.ShowCondition);
                point.UnShowCondition = new MapLimitInfoConfig(npcLocation.UnShowCondition);
            }
        }

        for (int i = 0; i < mapManager.monsterPosManager.transform.childCount; i++)
        {
            if (i < data.MapMonterLocation.Count)
            {
                // The variable name is shared with the NPC loop, but it holds a monster record.
                var npcLocation = data.MapMonterLocation[i];
                var point = mapManager.monsterPosManager.transform.GetChild(i).GetComponent<MapMonsterConfig>();
                point.Monster = npcLocation.Monster;
                point.Light = npcLocation.Light;
                point.ShowCondition = new MapLimitInfoConfig(npcLocation.ShowCondition);
                point.UnShowCondition = new MapLimitInfoConfig(npcLocation.UnShowCondition);
            }
        }

        for (int i = 0; i < mapManager.nextMapPointManager.transform.childCount; i++)
        {
            if (i < data.MapNextMapPointLocations.Count)
            {
                // The same name holds a transfer-point record here.
                var npcLocation = data.MapNextMapPointLocations[i];
                var point = mapManager.nextMapPointManager.transform.GetChild(i).GetComponent<NextMapPointConfig>();
                point.Map = npcLocation.Map;
                point.Key = npcLocation.Key;
                point.ShowCondition = new MapLimitInfoConfig(npcLocation.ShowCondition);
                point.UnShowCondition = new MapLimitInfoConfig(npcLocation.UnShowCondition);
            }
        }

        for (int i = 0; i < mapManager.mapKeyPosManager.transform.childCount; i++)
        {
            if (i < data.MapKeyLocations.Count)
            {
                var keyLocation = data.MapKeyLocations[i];
                var point = mapManager.mapKeyPosManager.transform.GetChild(i).GetComponent<IxmeNo.MapKeyPosInfo>();
                // Only Key is applied; IsArea is restored by WriteMapData from the layout records.
                point.Key = keyLocation.Key;
            }
        }

    }

    public void ClearMap() {
        
    }

}
