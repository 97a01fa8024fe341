using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace LanneVel
{
    /// <summary>
    /// Writes stored tile layers onto tilemaps and builds the path-finding grid of the current map.
    /// </summary>
    public static class Map
    {
        /// <summary>
        /// Puts every tile of the layer data onto the tilemap at its cell, with its stored transform
        /// where it has one.
        /// </summary>
        public static void SetTileMap(Tilemap map, TileMapData mapData)
        {
            if (map == null || mapData?.tileInfoList == null)
            {
                return;
            }
            foreach (var info in mapData.tileInfoList)
            {
                if (info == null)
                {
                    continue;
                }
                map.SetTile(info.ipos, info.tile);
                if (info.transformMatrix != default(Matrix4x4))
                {
                    map.SetTransformMatrix(info.ipos, info.transformMatrix);
                }
            }
        }

        /// <summary>
        /// Rebuilds IxmeNoData.map for IxmeNoData.MapID from the map's walk layer (the first entry of
        /// walkMapDataList): a cell is walkable when its tile is a walkable LanneVelTile.
        /// </summary>
        public static void InitMap()
        {
            IxmeNoData.map = new Dictionary<Vector2, Point>();
            if (IxmeNoData.MapData == null || IxmeNoData.MapID < 0 || IxmeNoData.MapID >= IxmeNoData.MapData.Data.Count)
            {
                return;
            }
            var walkLayers = IxmeNoData.MapData.Data[IxmeNoData.MapID].walkMapDataList;
            if (walkLayers == null || walkLayers.Count <= 0 || walkLayers[0].tileInfoList == null)
            {
                return;
            }
            foreach (var info in walkLayers[0].tileInfoList)
            {
                var cell = new Vector2(info.ipos.x, info.ipos.y);
                if (!IxmeNoData.map.TryGetValue(cell, out var point))
                {
                    point = new Point(info.ipos.x, info.ipos.y, null);
                    IxmeNoData.map.Add(cell, point);
                }
                point.Walkable = !(info.tile is LanneVelTile tile) || tile.walkable;
            }
        }
    }
}
