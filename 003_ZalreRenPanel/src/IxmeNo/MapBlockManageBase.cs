/*
 * Base for map block managers: keeps one controller per map location in MapBlocks, where a
 * controller's position in the list serves as its location index, and syncs the controllers with
 * MapBlockInfo data. UpdateMapBlocks clears the controllers that are absent from the new data and
 * then sets each entry; RemoveMapBlocks clears only the listed ones. Subclasses override Init to
 * fill the list and may override UpdateMapBlock to match by something other than index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalreRen.Models.MapModels;

namespace IxmeNo
{
    public class MapBlockManageBase<T,U>:Melvitor.UnityRex.RexBehaviour where T : BaseMapBlockContrl<U> where U : MonoMapBlockInfo
    {
        [HideInInspector]
        public List<T> MapBlocks = new List<T>();

        public virtual void Init() { }
        public virtual void UpdateMapBlocks(List<MapBlockInfo> mapBlocks)
        {
            if (mapBlocks == null)
            {
                return;
            }

            // Reverse walk over the controllers; each one whose LocationIndex has no matching
            // entry in mapBlocks gets RemoveMapBlock before the set pass runs.
            for (int i = MapBlocks.Count -1; i >=0 ; i--) 
            {
                if (mapBlocks.Find(o => {return o.LocationIndex == MapBlocks[i].LocationIndex; }) == null)
                {
                    MapBlocks[i].RemoveMapBlock();
                }
            }

            foreach (MapBlockInfo mapBlock in mapBlocks)
            {
                UpdateMapBlock(mapBlock);
            }
        }

        public virtual void UpdateMapBlock(MapBlockInfo mapBlock)
        {
            // Indexes at or above Count are skipped silently.
            if (mapBlock.LocationIndex < MapBlocks.Count)
            {
                MapBlocks[mapBlock.LocationIndex].SetMapBlock(mapBlock);
            }
        }

        public virtual void RemoveMapBlocks(List<MapBlockInfo> mapBlocks)
        {
            if (mapBlocks == null)
            {
                return;
            }
            foreach (MapBlockInfo mapBlock in mapBlocks)
            {
                RemoveMapBlock(mapBlock);
            }
        }

        public virtual void RemoveMapBlock(MapBlockInfo mapBlock)
        {
            if (mapBlock.LocationIndex < MapBlocks.Count)
            {
                MapBlocks[mapBlock.LocationIndex].RemoveMapBlock();
            }
        }
    }
}
