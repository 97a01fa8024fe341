/*
 * Gives a moving character the same block binding as the static block controller: the T component
 * is looked up once and cached, block data is written to it, and RemoveMapBlock clears ExInfo
 * before passing the block back through SetMapBlock. SetMapBlockInit here leaves the light area
 * untouched.
 */
using Sirenix.OdinInspector;
using ZalreRen.Models.MapModels;

namespace IxmeNo
{
    public class CharacterMapBlockContrl<T> : CharacterContrl where T : MonoMapBlockInfo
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
        }

        public virtual void SetMapBlock(MapBlockInfo mapBlock)
        {
            BlockInfo.mapBlockInfo = mapBlock;
        }

        public virtual void RemoveMapBlock()
        {
            if (BlockInfo.mapBlockInfo != null)
                BlockInfo.mapBlockInfo.ExInfo = null;

            SetMapBlock(BlockInfo?.mapBlockInfo);
        }
    }
}
