/*
 * Builds a lookup of path points keyed by tile coordinates from the current map's tile data, then
 * answers path queries on that grid. InitMap must run before GetWalkPath, because only InitMap
 * creates IxmeNoData.map. GetWalkPath logs a warning and returns null when either endpoint is
 * missing; otherwise it returns whatever path the shared search object holds after Move.
 */
using System.Collections.Generic;
using UnityEngine;
using ZalreRen;

namespace LanneVel
{
    public class LanneVelManager : MonoBehaviour
    {
        private AStarSrc aStar = new AStarSrc();
        public void InitMap()
        {
            // Assigning a new dictionary discards any earlier map, so calling InitMap again
            // rebuilds it from scratch.
            IxmeNoData.map = new Dictionary<Vector2, Point>();
            foreach (var tileDataList in IxmeNoData.MapData.Data[IxmeNoData.MapID].tileMapDataList)
            {
                for (int j = 0; j < tileDataList.tileInfoList.Count; j++)
                {
                    int x = tileDataList.tileInfoList[j].ipos.x;
                    int y = tileDataList.tileInfoList[j].ipos.y;
                    // Dictionary.Add throws if two tile entries, even in different tile map
                    // layers, share the same x,y.
                    IxmeNoData.map.Add(new Vector2(x, y), new Point(x, y, null));
                    // Every tile must be a LanneVelTile, or this cast throws.
                    bool walkable = ((LanneVelTile)tileDataList.tileInfoList[j].tile).walkable;
                    // Only a true value is written, so unwalkable tiles keep whatever Walkable the
                    // Point constructor set.
                    if (walkable)
                    {
                        IxmeNoData.map[new Vector2(x, y)].Walkable = walkable;
                    }
                }
            }
        }

        public List<Vector2> GetWalkPath(Vector2 start, Vector2 end)
        {
            // A start coordinate missing from the map yields null here, so the search never runs.
            if ((IxmeNoData.map.ContainsKey(start) ? IxmeNoData.map[start] : null) == null) 
            {
                Debug.LogWarning("start point not find");
                return null;
            }

            if ((IxmeNoData.map.ContainsKey(end) ? IxmeNoData.map[end] : null) == null)
            {
                Debug.LogWarning("end point not find");
                return null;
            }

            aStar.Move(start, end);
            // The same aStar instance serves every query, and its path field is returned as Move
            // left it.
            return aStar.path;
        }
    }
}
