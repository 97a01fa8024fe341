/*
 * Defines the serializable tile data for maps, held in a ScriptableObject asset that keeps one
 * TileMapDataList per map. Each map has a background sprite, integer bounds, and several layers of
 * TileMapData, each of which is a list of TileInfo entries. It also has lists of placed objects
 * (ObjTileInfo) for NPCs, monsters, normal objects, key points and next-map points, along with
 * collect areas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;
namespace LanneVel
{
    [CreateAssetMenu(fileName = "MapTileData", menuName = "LanneVel/Serialize/TileMapSerialize", order = 0)]
    public class TileMapSerialize : ScriptableObject
    {
        /// <summary>
        /// The per-map list starts empty, so entries can be appended at once.
        /// </summary>
        [SerializeField] public List<TileMapDataList> Data = new List<TileMapDataList>();
    }

    [Serializable]
    public class TileMapDataList
    {

        public string mapName;
        public Sprite mapBg;

        /// <summary>
        /// The map area is a BoundsInt, meaning integer cell bounds as used by Unity tilemaps.
        /// </summary>
        public BoundsInt mapArea;

        /// <summary>
        /// Each of the four layer groups starts as an empty list, so a map with no tiles on a layer
        /// serializes as empty instead of null.
        /// </summary>
        public List<TileMapData> tileMapDataList = new List<TileMapData>();

        public List<TileMapData> walkMapDataList = new List<TileMapData>();

        public List<TileMapData> funcMapDataList = new List<TileMapData>();

        public List<TileMapData> cityAreaMapDataList = new List<TileMapData>();

        //收集物所属的城市区域
        public List<CollectAreaInfo> collectAreaDataList = new List<CollectAreaInfo>();

        //npc信息
        public List<ObjTileInfo> npcDataList = new List<ObjTileInfo>();
        //怪信息
        public List<ObjTileInfo> monsterDataList = new List<ObjTileInfo>();
        //物件信息
        public List<ObjTileInfo> normalDataList = new List<ObjTileInfo>();
        //关键地点信息
        public List<ObjTileInfo> keyDataList = new List<ObjTileInfo>();
        //小地图范围物件信息（传送门）
        public List<ObjTileInfo> nextMapDataList = new List<ObjTileInfo>();



    }

    [Serializable]
    public class TileMapData
    {
        /// <summary>
        /// The name, colour and sorting values default to "Tilemap", white and zeros when a layer
        /// is made in code.
        /// </summary>
        public string TilemapName = "Tilemap";
        public Color TilemapColor = Color.white;
        public int SortOrderIndex = 0;
        public int SortingLayerIndex = 0;
        public int OrderInLayer = 0;
        /// <summary>
        /// Unlike the lists in TileMapDataList, the tile list has no initializer and is null until
        /// it is assigned.
        /// </summary>
        public List<TileInfo> tileInfoList;
    }

    [Serializable]
    public class TileInfo
    {
        /// <summary>
        /// Each tile keeps both a float position (pos) and an integer cell position (ipos), plus an
        /// offset and a full transform matrix, and none of these are checked against each other.
        /// </summary>
        public Tile tile;
        public Vector3 pos;
        public Vector3Int ipos;
        public Vector3 offset;
        /// <summary>
        /// dir defaults to (1,1,1) rather than zero, so an entry that never sets it keeps a
        /// unit-scale direction.
        /// </summary>
        public Vector3 dir = Vector3.one;

        public Matrix4x4 transformMatrix;
    }

    [Serializable]
    public class CollectAreaInfo
    {
        public string objName;

        /// <summary>
        /// A collect area links an object name to a list of area key strings and to the tiles used
        /// as its collect points.
        /// </summary>
        public List<string> areaKeys;

        public List<TileInfo> collectPointList;
    }

    [Serializable]
    public class ObjTileInfo
    {
        public string objName;
        public string id;
        public Vector3 pos;
        public Vector3Int ipos;
        public Vector3 offset;
        /// <summary>
        /// isArea defaults to false, and dir defaults to (1,1,1) as it does in TileInfo.
        /// </summary>
        public bool isArea = false;
        public Vector3 dir = Vector3.one;

    }
}
