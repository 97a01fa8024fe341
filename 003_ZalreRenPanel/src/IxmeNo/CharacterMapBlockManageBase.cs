/*
 * Reconciles a list of character block controllers, addressed by their position in the list, with
 * block data that arrives as MapBlockInfo lists. UpdateMapBlocks first clears the controllers
 * whose location has no entry in the new list, then pushes each entry to the controller at its
 * LocationIndex. The remove methods clear controllers by the same index. MapBlocks has no
 * initializer here, so it must be assigned before any update or remove call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalreRen.Models.MapModels;

namespace IxmeNo
{
    public class CharacterMapBlockManageBase<T,U> : Melvitor.UnityRex.RexBehaviour where T: CharacterMapBlockContrl<U> where  U:MonoMapBlockInfo
    {
        [HideInInspector]
        public List<T> MapBlocks;

        public virtual void Init() { }
        public virtual void UpdateMapBlocks(List<MapBlockInfo> mapBlocks)
        {
            if (mapBlocks == null)
            {
                return;
            }

            // Walking from the end, each controller whose LocationIndex matches no incoming entry
            // is cleared; it stays in the list and only its block is removed.
            for (int i = MapBlocks.Count - 1; i >= 0; i--)
            {
                if (mapBlocks.Find(o => { return o.LocationIndex == MapBlocks[i].LocationIndex; }) == null)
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
            // Entries whose LocationIndex is not below the list size are ignored; with three
            // controllers, an entry with index 5 does nothing.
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
