/*
 * Binds a map controller to the T block-info component on the same GameObject, looking it up once
 * and caching it, and writes block data into it; SetMapBlockInit also records the special-light
 * area at the current cell.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using ZalreRen.Models.MapModels;

namespace IxmeNo
{
    public class BaseMapBlockContrl<T> : BaseMapContrl where T : MonoMapBlockInfo
    {
        [ShowInInspector]
        [ReadOnly]
        public int LocationIndex => BlockInfo.LocationIndex;

        private T blockInfo;
        public T BlockInfo
        {
            get
            {
                if (blockInfo == null)
                {
                    blockInfo = GetComponent<T>();
                }

                return blockInfo;
            }
        }
        public virtual void SetMapBlockInit(MapBlockInfo mapBlock)
        {
            BlockInfo.mapBlockInfo = mapBlock;
            onLightSpecArea = mapSubSystem.GetPosChangeLightSpecAreaInfo(mapPos);
        }

        public virtual void SetMapBlock(MapBlockInfo mapBlock)
        {
            BlockInfo.mapBlockInfo = mapBlock;
        }

        public virtual void RemoveMapBlock()
        {
            if (BlockInfo.mapBlockInfo != null)
                BlockInfo.mapBlockInfo.ExInfo = null;

            // ExInfo is cleared first, then the same block is passed back through SetMapBlock, so
            // a subclass override reacts to the now-empty block.
            SetMapBlock(BlockInfo?.mapBlockInfo);
        }
    }
}
