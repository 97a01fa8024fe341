using System.Collections.Generic;
using System.Linq;
using IxmeNo;
using LanneVel;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Tilemaps;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.ViewModels;

/// <summary>
/// The map's cell layers and what is read from them (walkable, obstacle, house, special area,
/// city), path finding between cells, and the two ways the player is moved: a tap on the map walks
/// the player there (and marks a tapped NPC, monster, object or exit as the walk's target), and a
/// DataManager.PlayerMoveEvent reloads the map with the player on the event's target point.
/// It sits beside MapManager, which reaches it as Behaviour.
/// </summary>
public class MapBehaviour : RexBehaviour
{
    /// <summary>
    /// Walk layer: a character can stand on the cells that hold a tile.
    /// </summary>
    public Tilemap tilemap;
    public Tilemap WaterTilmap;
    public Tilemap HouseTilmap;
    public Tilemap HouseWallTilmap;
    /// <summary>
    /// Special area layers, in the order of the map's MapArea list (TilemapReader.WriteMapData).
    /// </summary>
    public Tilemap[] SpecAreaTilmaps = new Tilemap[0];
    /// <summary>
    /// City area layers, in the order of the map config's CityArea list.
    /// </summary>
    public Tilemap[] CityAreaTilmaps = new Tilemap[0];

    MapManager _mapManager;
    MapManager MapManager
    {
        get
        {
            if (_mapManager == null)
            {
                _mapManager = GetComponent<MapManager>();
            }
            return _mapManager;
        }
    }

    /// <summary>
    /// The move event this map load was started for; cleared once the map is shown again.
    /// </summary>
    MoveToEvent _loadingMove;

    void Start()
    {
        // A map load that was started with a move event pending (for example the first load after
        // login) already put the player on the event's target: the event is done with this load.
        Listeners += Rexes.InitSceneComplete.AsRexListener().Subscribe(_ =>
        {
            var move = Get<DataManager>()?.PlayerMoveEvent;
            if (move != null && (string.IsNullOrEmpty(move.TargetMap) || move.TargetMap == MapManager.mapKey))
            {
                _loadingMove = move;
            }
        });
        // A gathering action chosen on a tapped gathering point walks the player to it; the
        // gathering starts where the walk ends.
        Listeners += Rexes.CollectMove.AsRexListener().Subscribe(move =>
        {
            if (move && _collect != null && !MapManager.IsInit)
            {
                var player = MapManager.Player.GetComponent<PlayerContrl>();
                Walk(player, GetPath(player.mapPos, _collect.mapPos));
            }
        });
        // A walk to a drop picks it up where it ends.
        Listeners += Rexes.PathFindEnd.AsRexListener().Subscribe(end =>
        {
            if (_drop != null)
            {
                _drop = null;
                Rexes.PickUpRexes.Invoke(end.Arg1);
            }
        });
    }

    /// <summary>
    /// The gathering point tapped last (its actions are shown) and the drop walked to.
    /// </summary>
    CollectContrl _collect;
    CollectDropBlockContrl _drop;

    /// <summary>
    /// Called when the map's blocks are set up: takes the walk layer TilemapReader wrote the map
    /// into and builds the path-finding grid of the map.
    /// </summary>
    public void Init()
    {
        var reader = GetComponent<TilemapReader>();
        if (reader != null)
        {
            // The same choice of layer as TilemapReader.WriteMapData makes.
            if (reader.YXmapTilemap != null)
            {
                tilemap = reader.YXmapTilemap;
            }
            else if (reader.walkmap != null)
            {
                tilemap = reader.walkmap;
            }
            else if (reader.unwalkmap != null)
            {
                tilemap = reader.unwalkmap;
            }
        }
        Map.InitMap();
    }

    void Update()
    {
        var mapManager = MapManager;
        if (mapManager == null || mapManager.IsInit)
        {
            return;
        }
        var data = Get<DataManager>();
        if (data == null)
        {
            return;
        }

        if (data.PlayerMoveEvent != null)
        {
            OnPlayerMoveEvent(data, data.PlayerMoveEvent);
            return;
        }

        if (Input.GetMouseButtonUp(0) && (EventSystem.current == null || !EventSystem.current.IsPointerOverGameObject()))
        {
            var cam = Camera.main;
            if (cam != null)
            {
                // The tapped point on the map's plane (z 0; the camera stands in front of it).
                var world = cam.ScreenToWorldPoint(Input.mousePosition);
                world.z = 0;
                MoveTo(mapManager.GetMapPos(world));
            }
        }
    }

    /// <summary>
    /// A move event reloads the target map (the current one when it names none): MapManager puts
    /// the player on the target point while the map is built. Once the map is shown the event is
    /// cleared, the player's new cell is reported as a walk's end reports it (no request names the
    /// point, so the server keeps the old cell otherwise) and its finish dialog, if any, is opened.
    /// </summary>
    void OnPlayerMoveEvent(DataManager data, MoveToEvent move)
    {
        if (_loadingMove == move)
        {
            _loadingMove = null;
            data.PlayerMoveEvent = null;
            Rexes.PathFindStart.Invoke(new Future<EmptyResult>());
            MapManager.Player.GetComponent<PlayerContrl>().DataUpdate();
            var dialog = move.GetFinishDialogObject();
            if (dialog != null)
            {
                UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new OpenParam() { dialogBase = dialog });
            }
            return;
        }
        _loadingMove = move;
        MapManager.ChangeMap(string.IsNullOrEmpty(move.TargetMap) ? MapManager.mapKey : move.TargetMap);
    }

    /// <summary>
    /// What a tap on a map cell does: the path-start listeners drop their old targets, a block
    /// standing on the cell becomes the walk's target (so reaching it starts the talk, the fight,
    /// the map object's events or the map change), and the player walks there.
    /// </summary>
    public void MoveTo(Vector3Int cell)
    {
        var mapManager = MapManager;
        var data = Get<DataManager>();
        if (mapManager.IsInit || mapManager.IsOnTalk || mapManager.IsOnCollect || data.IsUpdatePosData)
        {
            return;
        }
        var player = mapManager.Player.GetComponent<PlayerContrl>();
        Rexes.PathFindStart.Invoke(new Future<EmptyResult>());

        var npc = BlockAt(mapManager.npcPosManager.MapBlocks, cell);
        var monster = BlockAt(mapManager.monsterPosManager.MapBlocks, cell);
        var normal = BlockAt(mapManager.mapNormalManager.MapBlocks, cell);
        var next = BlockAt(mapManager.nextMapPointManager.MapBlocks, cell);
        var drop = BlockAt(mapManager.dropPointManager.MapBlocks, cell);
        _collect = BlockAt(mapManager.collectPointManager.MapBlocks, cell);
        _drop = null;
        if (drop != null)
        {
            drop.TargetDropBlock();
            _drop = drop;
        }
        else if (_collect != null)
        {
            // A tapped gathering point shows its actions; the walk starts with the chosen one.
            _collect.TargetCollect();
            return;
        }
        if (npc != null)
        {
            npc.TargetNpcBlock();
        }
        else if (monster != null)
        {
            monster.TargetMonsterBlock();
        }
        else if (normal != null)
        {
            normal.TargetMapBlock();
        }
        else if (next != null)
        {
            next.TargetMapBlock();
        }

        var path = GetPath(player.mapPos, cell);
        if (monster != null && path.Count > 0 && path[path.Count - 1] == cell)
        {
            // A monster is walked up to: its fight starts from a cell next to it.
            path.RemoveAt(path.Count - 1);
        }
        Walk(player, path);
    }

    /// <summary>
    /// The player walks the path. With nothing to walk (tapped the own cell, or no way there) the
    /// walk ends where it is, so a target on this cell is reached at once.
    /// </summary>
    void Walk(PlayerContrl player, List<Vector3Int> path)
    {
        player.SetPath(path, tilemap, false);
        if (path.Count <= 0)
        {
            Rexes.PathFindEnd.Invoke(new Future<EmptyResult>());
        }
    }

    /// <summary>
    /// Cells from the first step after start up to end, going around obstacles; empty when end
    /// cannot be reached. An obstacle on end itself (an object that blocks its cell) is walked up to:
    /// the path stops on the cell before it.
    /// </summary>
    public List<Vector3Int> GetPath(Vector3Int start, Vector3Int end)
    {
        var aStar = new AStarSrc(cell =>
        {
            var p = new Vector3Int((int)cell.x, (int)cell.y, start.z);
            return p == end || !isObstacle(p);
        });
        aStar.Move(new Vector2(start.x, start.y), new Vector2(end.x, end.y));
        var result = aStar.path.Select(v => new Vector3Int((int)v.x, (int)v.y, start.z)).ToList();
        if (result.Count > 0 && result[result.Count - 1] == end && isObstacle(end))
        {
            result.RemoveAt(result.Count - 1);
        }
        return result;
    }

    /// <summary>
    /// True when the cell belongs to no layer of the map at all.
    /// </summary>
    public bool isNothingSpaces(Vector3Int mapPos)
    {
        return !HasTile(tilemap, mapPos) && !HasTile(WaterTilmap, mapPos) && !HasTile(HouseTilmap, mapPos) && !HasTile(HouseWallTilmap, mapPos);
    }

    /// <summary>
    /// True when no character can stand on the cell: it is off the walk layer or a house wall.
    /// </summary>
    public bool UnWalk(Vector3Int mapPos)
    {
        return !HasTile(tilemap, mapPos) || HasTile(HouseWallTilmap, mapPos);
    }

    /// <summary>
    /// True when the cell cannot be walked on or a blocking map object stands on it.
    /// </summary>
    public bool isObstacle(Vector3Int mapPos)
    {
        if (UnWalk(mapPos))
        {
            return true;
        }
        var normals = MapManager?.mapNormalManager?.MapBlocks;
        return normals != null && normals.Any(o => o != null && o.gameObject.activeSelf && o.BlockInfo?.ExInfo != null && o.BlockInfo.ExInfo.IsObstable && o.mapPos == mapPos);
    }

    /// <summary>
    /// For putting or moving a thing of the given location type: the cell is an obstacle, or a
    /// thing of that type already stands on it.
    /// </summary>
    public bool isObstacle(Vector3Int mapPos, MapLocationType type)
    {
        if (isObstacle(mapPos))
        {
            return true;
        }
        var mapManager = MapManager;
        if (mapManager == null)
        {
            return false;
        }
        return AllBlocks(mapManager).Any(o => o != null && o.gameObject.activeSelf && o.mapPos == mapPos
            && o.GetComponent<MonoMapBlockInfo>() is MonoMapBlockInfo info && info.mapBlockInfo != null && info.LocationType == type);
    }

    public bool IsHouse(Vector3Int mapPos)
    {
        return HasTile(HouseTilmap, mapPos);
    }

    public bool IsSpecAreaPos(int index, Vector3Int mapPos)
    {
        return SpecAreaTilmaps != null && index >= 0 && index < SpecAreaTilmaps.Length && HasTile(SpecAreaTilmaps[index], mapPos);
    }

    /// <summary>
    /// Every cell of the special area at index.
    /// </summary>
    public List<Vector3Int> GetSpecAreaPosList(int index)
    {
        var list = new List<Vector3Int>();
        if (SpecAreaTilmaps == null || index < 0 || index >= SpecAreaTilmaps.Length || SpecAreaTilmaps[index] == null)
        {
            return list;
        }
        var map = SpecAreaTilmaps[index];
        foreach (var p in map.cellBounds.allPositionsWithin)
        {
            if (map.HasTile(p))
            {
                list.Add(p);
            }
        }
        return list;
    }

    /// <summary>
    /// Key of the city whose area holds the cell ("" outside every city).
    /// </summary>
    public string GetCityByMapPos(Vector3Int mapPos)
    {
        var cities = MapManager?.Config?.CityArea;
        if (cities == null || CityAreaTilmaps == null)
        {
            return "";
        }
        for (int i = 0; i < CityAreaTilmaps.Length && i < cities.Count; i++)
        {
            if (HasTile(CityAreaTilmaps[i], mapPos))
            {
                return cities[i].City;
            }
        }
        return "";
    }

    static bool HasTile(Tilemap map, Vector3Int mapPos)
    {
        return map != null && map.HasTile(mapPos);
    }

    static T BlockAt<T>(List<T> blocks, Vector3Int cell) where T : BaseMapContrl
    {
        return blocks?.FirstOrDefault(o => o != null && o.gameObject.activeSelf && o.mapPos == cell);
    }

    static IEnumerable<BaseMapContrl> AllBlocks(MapManager m)
    {
        IEnumerable<BaseMapContrl> all = Enumerable.Empty<BaseMapContrl>();
        if (m.collectPointManager != null) all = all.Concat(m.collectPointManager.MapBlocks);
        if (m.dropPointManager != null) all = all.Concat(m.dropPointManager.MapBlocks);
        if (m.npcPosManager != null) all = all.Concat(m.npcPosManager.MapBlocks);
        if (m.monsterPosManager != null) all = all.Concat(m.monsterPosManager.MapBlocks);
        if (m.mapKeyPosManager != null) all = all.Concat(m.mapKeyPosManager.MapBlocks);
        if (m.mapNormalManager != null) all = all.Concat(m.mapNormalManager.MapBlocks);
        if (m.nextMapPointManager != null) all = all.Concat(m.nextMapPointManager.MapBlocks);
        return all;
    }
}
